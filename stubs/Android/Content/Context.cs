// Stand-in for Mono.Android's android.content.Context (Android.Content): the app's services on this device
// (its sensor manager among the system services).
// Every context of the app shares one sandbox (Stubs.Sandbox): its folders, its package, its assets,
// resources and preferences. Only the app's own package is installed here. Stubs.UriGrants keeps the URI
// permissions the app grants to other packages.
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content.PM;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Content
{
	[Register("android/content/Context", DoNotGenerateAcw = true)]
	public abstract class Context : Java.Lang.Object
	{
		static readonly Dictionary<string, SharedPreferences> _preferences = new Dictionary<string, SharedPreferences>();
		static PackageManager _packageManager;
		static AssetManager _assets;
		static Resources _resources;
		static Android.Hardware.SensorManager _sensorManager;

		public const string SensorService = "sensor";

		readonly Resources _ownResources;
		ContentResolver _contentResolver;

		protected Context() { }

		Context(Resources resources) { _ownResources = resources; }

		public virtual Context ApplicationContext => Android.App.Application.Context;

		public virtual string PackageName => Stubs.Sandbox.PackageName;

		public virtual PackageManager PackageManager => _packageManager ??= new PackageManager();

		public virtual AssetManager Assets => _assets ??= new AssetManager(Stubs.Sandbox.AssetsFolder);

		public virtual Resources Resources => _ownResources ?? (_resources ??= new Resources(new Configuration()));

		public virtual ContentResolver ContentResolver => _contentResolver ??= new ContentResolver(this);

		public virtual Java.IO.File FilesDir => new Java.IO.File(Stubs.Sandbox.FilesFolder);

		public virtual Java.IO.File CacheDir => new Java.IO.File(Stubs.Sandbox.CacheFolder);

		// The device's system services: its sensors.
		public virtual Java.Lang.Object GetSystemService(string name)
			=> name == SensorService ? _sensorManager ??= new Android.Hardware.SensorManager() : null;

		// One preferences object per file for the whole app, kept in shared_prefs/<name>.xml.
		public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
		{
			string path = Path.Combine(Stubs.Sandbox.SharedPrefsFolder, name + ".xml");
			lock (_preferences)
			{
				if (!_preferences.TryGetValue(path, out SharedPreferences prefs))
				{
					prefs = new SharedPreferences(path);
					_preferences[path] = prefs;
				}
				return prefs;
			}
		}

		// Android starts the activity after the caller returns to the main loop.
		public virtual void StartActivity(Intent intent)
		{
			if (intent?.Component == null)
				throw new ActivityNotFoundException("No Activity found to handle " + intent?.Action);
			Stubs.MainThread.Post(() => Stubs.Activities.Start(intent));
		}

		// Android keeps the grant for the package (installed or not) until it is revoked.
		public virtual void GrantUriPermission(string toPackage, Android.Net.Uri uri, ActivityFlags modeFlags)
		{
			if (uri == null) throw new ArgumentNullException(nameof(uri));
			Stubs.UriGrants.All.Add(new Stubs.UriGrant(toPackage, uri.ToString(), modeFlags));
		}

		public virtual Context CreatePackageContext(string packageName, PackageContextFlags flags)
		{
			if (packageName != PackageName)
				throw new PackageManager.NameNotFoundException(packageName);
			return new PackageContext(null);
		}

		public virtual Context CreateConfigurationContext(Configuration overrideConfiguration)
			=> new PackageContext(new Resources(new Configuration(overrideConfiguration)));

		sealed class PackageContext : Context
		{
			public PackageContext(Resources resources) : base(resources) { }
		}
	}

	[Flags]
	public enum ActivityFlags
	{
		GrantReadUriPermission = 0x1,
		GrantWriteUriPermission = 0x2,
		SingleTop = 0x20000000,
		LaunchedFromHistory = 0x100000,
	}

	public enum FileCreationMode
	{
		Private = 0,
	}

	[Flags]
	public enum PackageContextFlags
	{
		IgnoreSecurity = 2,
	}
}

namespace Stubs
{
	using Android.Content;

	public sealed record UriGrant(string Package, string Uri, ActivityFlags Mode);

	// The URI permissions granted on this device (Android's URI grants), in the order made. A new install
	// starts with none.
	public static class UriGrants
	{
		public static List<UriGrant> All { get; } = new List<UriGrant>();
	}
}
