// The device's command line: dotnet run --project stubs/Device -- [--data DIR] [--extra KEY=VALUE]... [--mic WAV]
// [SCRIPT]. Starts the app with its data in DIR (default: a new temp folder), the extras on the launcher's intent
// and a microphone that hears the WAV file over and over (default: silence), and
// plays the commands of SCRIPT (or standard input), one a line: wait S, tap X Y, drag X1 Y1 X2 Y2 [S], back,
// tilt X Y Z, background, foreground, dialog N, screen, setup PACKAGE LAUNCHDATA, read PACKAGE URI, quit.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Android.App;
using CocosSharp;

namespace Stubs
{
	static class Program
	{
		static int Main(string[] args)
		{
			string data = null, script = null, mic = null;
			var extras = new Dictionary<string, string>();
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "--data" && i + 1 < args.Length)
					data = args[++i];
				else if (args[i] == "--extra" && i + 1 < args.Length && args[i + 1].Contains('='))
				{
					string[] extra = args[++i].Split('=', 2);
					extras[extra[0]] = extra[1];
				}
				else if (args[i] == "--mic" && i + 1 < args.Length)
					mic = args[++i];
				else if (script == null && !args[i].StartsWith("--"))
					script = args[i];
				else
				{
					Console.Error.WriteLine("usage: Device [--data DIR] [--extra KEY=VALUE]... [--mic WAV] [SCRIPT]");
					return 2;
				}
			}
			data ??= Directory.CreateTempSubdirectory("brirovia-").FullName;
			TextReader input = script == null ? Console.In : new StreamReader(script);

			var device = new Device(data) { Microphone = mic };
			try
			{
				device.Start(extras);
				string line;
				while ((line = input.ReadLine()) != null)
				{
					line = line.Trim();
					if (line.Length == 0 || line.StartsWith("#"))
						continue;
					Console.WriteLine("> " + line);
					try
					{
						if (!Run(device, line.Split(' ', StringSplitOptions.RemoveEmptyEntries)))
							return 0;
					}
					catch (CommandException e)
					{
						Console.WriteLine(e.Message);
					}
				}
				device.Quit();
				return 0;
			}
			catch (Exception e)
			{
				device.Crash(e);
				Console.WriteLine("E/AndroidRuntime: FATAL EXCEPTION: main\n" + e);
				return 1;
			}
		}

		// A badly written command line: the device says why and reads the next one (the game's own exceptions crash it).
		class CommandException : Exception
		{
			public CommandException(string message) : base(message) { }
		}

		// Runs one command; false after quit.
		static bool Run(Device device, string[] w)
		{
			switch (w[0])
			{
				case "wait": device.Wait(Number(w, 1)); break;
				case "tap": device.Tap(Number(w, 1), Number(w, 2)); break;
				case "drag": device.Drag(Number(w, 1), Number(w, 2), Number(w, 3), Number(w, 4), w.Length > 5 ? Number(w, 5) : 0.5); break;
				case "back": device.Back(); break;
				case "tilt": device.Tilt(Number(w, 1), Number(w, 2), Number(w, 3)); break;
				case "background": device.Background(); break;
				case "foreground": device.Foreground(); break;
				case "dialog":
					if (AlertDialog.Showing == null)
						Console.WriteLine("no dialog on screen");
					else
						device.Dialog((int)Number(w, 1));
					break;
				case "screen": PrintScreen(device); break;
				case "setup": PrintSetup(device, Word(w, 1), Word(w, 2)); break;
				case "read": PrintRead(device, Word(w, 1), Word(w, 2)); break;
				case "quit": device.Quit(); return false;
				default: Console.WriteLine("unknown command: " + string.Join(" ", w)); break;
			}
			return true;
		}

		static float Number(string[] w, int i)
		{
			if (i >= w.Length || !float.TryParse(w[i], NumberStyles.Float, CultureInfo.InvariantCulture, out float value))
				throw new CommandException("'" + string.Join(" ", w) + "' needs a number at place " + i);
			return value;
		}

		static string Word(string[] w, int i)
		{
			if (i >= w.Length)
				throw new CommandException("'" + string.Join(" ", w) + "' needs a word at place " + i);
			return w[i];
		}

		// The sibling's result (code and data) and the URI permissions granted meanwhile, one a line.
		static void PrintSetup(Device device, string package, string launchData)
		{
			var (code, data, grants) = device.Setup(package, launchData);
			Console.WriteLine(code == null ? "  no result" : "  result " + code + " \"" + data?.DataString + "\"");
			foreach (UriGrant grant in grants)
				Console.WriteLine("  granted " + grant.Package + " " + grant.Uri + " (" + grant.Mode + ")");
		}

		// The size and first bytes (hex and text) the sibling read, or why it could not.
		static void PrintRead(Device device, string package, string uri)
		{
			try
			{
				byte[] bytes = device.Read(package, uri);
				byte[] first = bytes.Take(16).ToArray();
				Console.WriteLine("  " + bytes.Length + " bytes: " + BitConverter.ToString(first).Replace('-', ' ')
					+ "  |" + new string(first.Select(b => b >= 32 && b < 127 ? (char)b : '.').ToArray()) + "|");
			}
			catch (Java.Lang.Exception e) when (e is Java.Lang.SecurityException || e is Java.IO.FileNotFoundException)
			{
				Console.WriteLine("  " + e.GetType().FullName + ": " + e.Message);
			}
		}

		// The app's view that drew the item: the nearest of the node and its parents that is not an engine type.
		static string ViewType(CCNode node)
		{
			for (CCNode n = node; n != null; n = n.Parent)
			{
				if (n.GetType().Assembly != typeof(CCNode).Assembly)
					return n.GetType().Name;
			}
			return node.GetType().Name;
		}

		// One line per drawn view: type, frame on screen (x y width height, pixels from the top left), image, text.
		static void PrintScreen(Device device)
		{
			if (Activities.InBackground)
				Console.WriteLine("  (the home screen: the app is in the background)");
			Console.WriteLine("  view                    x      y  width height  image \"text\"");
			foreach (CCDrawnItem item in device.Screen())
			{
				CCRect f = item.ScreenFrame;
				Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0,-19}{1,6:0} {2,6:0} {3,6:0} {4,6:0}  {5}{6}",
					ViewType(item.Node), f.Origin.X, f.Origin.Y, f.Size.Width, f.Size.Height,
					item.TextureName ?? "", item.Text == null ? "" : " \"" + item.Text + "\""));
			}
			AlertDialog dialog = AlertDialog.Showing;
			if (dialog != null)
				Console.WriteLine("  AlertDialog \"" + dialog.Title + "\" \"" + dialog.Message + "\" buttons: " + string.Join(" | ", dialog.Buttons));
		}
	}
}
