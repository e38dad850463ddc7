using System;
using System.Collections.Generic;
using System.IO;
using Android.App;
using Android.Content;
using Claunia.PropertyList;

namespace BriroVia
{
	// The game's helpers: log, random numbers, preferences, assets, dialogs, texts and the area check.
	public static class Utils
	{
		const string PrefsName = "brirovia";	// backed up by PrefsBackupAgent with "old"

		static readonly object logLock = new object();
		static Android.App.AlertDialog dialog;

		// What DHHouse.SHA answers for an area once it is bought.
		static readonly Dictionary<string, uint> boughtAreas = new Dictionary<string, uint>
		{
			{ "houses", 0x1019BF14 },
			{ "stores", 0x1070EB12 },
			{ "school", 0x0F39685A },
			{ "hospital", 0x78A77C01 },
			{ "mall", 0x0B885DDE },
			{ "mallfood", 0x3259F266 },
		};

		public static void Log(string message)
		{
			Android.Util.Log.Debug("BriroVia", message ?? "");
			lock (logLock)
			{
				try
				{
					File.AppendAllText(Application.Context.CacheDir.AbsolutePath + "/log.txt", DateTime.Now.ToString("HH:mm:ss.fff") + " " + message + "\n");
				}
				catch (IOException)
				{
				}
			}
		}

		public static int arc4random()
		{
			return Random.Shared.Next();
		}

		static ISharedPreferences Prefs()
		{
			return Application.Context.GetSharedPreferences(PrefsName, FileCreationMode.Private);
		}

		public static void SetIntPref(string key, int value)
		{
			Prefs().Edit().PutInt(key, value).Apply();
		}

		public static int GetIntPref(string key)
		{
			return Prefs().GetInt(key, 0);
		}

		public static void SetBoolPref(string key, bool value)
		{
			Prefs().Edit().PutBoolean(key, value).Apply();
		}

		public static bool GetBoolPref(string key)
		{
			return Prefs().GetBoolean(key, false);
		}

		public static string GetStringPref(string key)
		{
			return Prefs().GetString(key, null);
		}

		// An asset of the app, or null when there is none.
		public static Stream getAsset(string path)
		{
			try
			{
				return Application.Context.Assets.Open(path);
			}
			catch (Exception)
			{
				return null;
			}
		}

		public static long AssetSize(string path)
		{
			try
			{
				var fd = Application.Context.Assets.OpenFd(path);
				long size = fd.Length;
				fd.Close();
				return size;
			}
			catch (Exception)
			{
				return 0;
			}
		}

		public static string GetSavePath()
		{
			return Application.Context.FilesDir.AbsolutePath;
		}

		// One OK button; the action runs when it is pressed.
		public static void AlertDialog(string message, string title, Action action = null)
		{
			Activity activity = DHHouse.Activity;
			activity.RunOnUiThread(() =>
			{
				Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder(activity);
				builder.SetTitle(title);
				builder.SetMessage(message);
				builder.SetPositiveButton("OK", (sender, e) =>
				{
					dialog = null;
					action?.Invoke();
				});
				dialog = builder.Create();
				dialog.Show();
			});
		}

		public static void CancelDialog()
		{
			Android.App.AlertDialog shown = dialog;
			dialog = null;
			if (shown != null)
			{
				DHHouse.Activity.RunOnUiThread(() => shown.Dismiss());
			}
		}

		// The text for the device language from { "en": …, "de": … }, else English, else the first one.
		public static string i18n(NSDictionary texts)
		{
			if (texts == null || texts.Count == 0)
				return "";
			string language = Java.Util.Locale.Default.Language;
			if (language != null && texts.ContainsKey(language))
				return texts.ObjectForKey(language).StringValue();
			if (texts.ContainsKey("en"))
				return texts.ObjectForKey("en").StringValue();
			foreach (string key in texts.Keys)
			{
				return texts.ObjectForKey(key).StringValue();
			}
			return "";
		}

		// area is a random letter followed by the area name: the answer equals DHHouse.SHA(name) only when that area is bought.
		public static uint Sha(string area)
		{
			uint bought;
			if (area == null || area.Length < 2 || !boughtAreas.TryGetValue(area.Substring(1), out bought))
				return 0;
			return bought;
		}

		public static bool isTablet()
		{
			return DHHouse.IsTablet();
		}
	}
}
