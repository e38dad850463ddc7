// The device: the host's part of the phone the app in BriroVia runs on. It installs the package (its folder is
// baked in at build time), lays out the app's sandbox, starts the launcher activity as Android does and runs the
// engine's frames at a fixed 1/60 s, paced to the wall clock, on one main thread that also runs the work posted
// to it. The user's touches, back button, tilt, leaving and coming back, and dialog buttons come from Program's script
// or from a test, and so do the intents of the sibling apps it plays. The app's log (logcat) goes to standard
// output and is kept in Log.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Hardware;
using Android.Runtime;
using CocosSharp;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace Stubs
{
	public class Device
	{
		const string AppAssembly = "BriroVia";
		const double FrameSeconds = 1 / 60.0;

		static Logcat logcat;
		static Dictionary<FieldInfo, object> statics;
		static readonly List<List<object>> lastRuns = new List<List<object>>();

		readonly Stopwatch wallClock = new Stopwatch();
		double nextFrameAt;
		int logStart;
		int touchId;

		public Device(string dataFolder)
		{
			DataFolder = dataFolder ?? throw new ArgumentNullException(nameof(dataFolder));
		}

		// The installed package: Assets/, Resources/ and Properties/AndroidManifest.xml.
		public static string AppFolder => typeof(Device).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>()
			.Single(a => a.Key == "AppFolder").Value;

		// The app's private data folder: files/, cache/, shared_prefs/.
		public string DataFolder { get; }

		// The WAV file the microphone hears, over and over (a sound playing by the device); null: silence.
		public string Microphone { get; set; }

		// What was logged since this device started.
		public string Log => logcat.Since(logStart);

		// Installs the app and starts its launcher activity, with the extras a sibling app or launcher puts on its
		// intent; the calling thread becomes the main thread.
		public void Start(IDictionary<string, string> extras = null)
		{
			if (logcat == null)
			{
				logcat = new Logcat(Console.Out);
				Console.SetOut(logcat);
			}
			logStart = logcat.Length;
			MainThread.Bind();
			Sandbox.AppFolder = AppFolder;
			Sandbox.DataFolder = DataFolder;
			Sandbox.MicrophoneFile = Microphone;
			Directory.CreateDirectory(DataFolder);
			UriGrants.All.Clear();
			CCContentManager.AssetsFolder = Sandbox.AssetsFolder;
			CCApplication.ScreenSizeInPixels = new CCSize(Sandbox.ScreenWidth, Sandbox.ScreenHeight);

			string version = (string)Sandbox.Manifest.Root.Attribute(Sandbox.AndroidNs + "versionName");
			Assembly app = Assembly.Load(AppAssembly);
			NewProcess(app);
			Type launcher = app.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
			Console.WriteLine("I/Device: " + Sandbox.PackageName + " " + version + " from " + Sandbox.AppFolder + ", data in " + DataFolder);
			Console.WriteLine("I/Device: starting " + launcher.FullName);
			wallClock.Restart();
			nextFrameAt = 0;
			var intent = new Intent(Application.Context, launcher);
			foreach (KeyValuePair<string, string> extra in extras ?? new Dictionary<string, string>())
				intent.PutExtra(extra.Key, extra.Value);
			Activities.Start(intent);
		}

		// A later start in this process (a test's) begins as in a new process: the last run's app is closed and its
		// engine gone, and the app's static fields get back the values they had before its first start.
		static void NewProcess(Assembly app)
		{
			if (statics == null)
			{
				statics = new Dictionary<FieldInfo, object>();
				foreach (Type type in app.GetTypes().Where(t => !t.ContainsGenericParameters))
				{
					RuntimeHelpers.RunClassConstructor(type.TypeHandle);
					foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (!field.IsInitOnly && !field.IsLiteral)
							statics[field] = field.GetValue(null);
					}
				}
				return;
			}
			try
			{
				Activities.Quit();
			}
			catch (Exception e)
			{
				Console.WriteLine("I/Device: the last run's app closed with " + e.GetType());
			}
			CCApplication.SharedApplication?.Dispose();
			// The last run's garbage is finalized while its app's state stands; what that run still holds is kept,
			// never finalized against the next run's state (in its own process it would have gone with it).
			GC.Collect();
			GC.WaitForPendingFinalizers();
			lastRuns.Add(statics.Keys.Select(field => field.GetValue(null)).ToList());
			foreach (KeyValuePair<FieldInfo, object> field in statics)
				field.Key.SetValue(null, field.Value);
		}

		// One frame: posted work, the engine's step, the frame clock; then waits for the next frame's time.
		void Frame()
		{
			MainThread.RunPending();
			CCApplication.SharedApplication?.StepFrame((float)FrameSeconds);
			Sandbox.AdvanceClock(FrameSeconds);
			nextFrameAt += FrameSeconds;
			double ahead = nextFrameAt - wallClock.Elapsed.TotalSeconds;
			if (ahead > 0)
				Thread.Sleep(TimeSpan.FromSeconds(ahead));
			else
				nextFrameAt -= ahead;    // late: the next frame is due a frame from now
		}

		public void Wait(double seconds)
		{
			for (long n = (long)Math.Round(seconds / FrameSeconds); n > 0; n--)
				Frame();
		}

		// Screen pixels, origin at the top left.
		public void Tap(float x, float y)
		{
			int id = ++touchId;
			TouchPanel.AddTouch(id, TouchLocationState.Pressed, x, y);
			Frame();
			TouchPanel.AddTouch(id, TouchLocationState.Released, x, y);
			Frame();
		}

		public void Drag(float x1, float y1, float x2, float y2, double seconds = 0.5)
		{
			int id = ++touchId;
			int steps = Math.Max(1, (int)Math.Round(seconds / FrameSeconds));
			TouchPanel.AddTouch(id, TouchLocationState.Pressed, x1, y1);
			Frame();
			for (int i = 1; i <= steps; i++)
			{
				float f = (float)i / steps;
				TouchPanel.AddTouch(id, TouchLocationState.Moved, x1 + (x2 - x1) * f, y1 + (y2 - y1) * f);
				Frame();
			}
			TouchPanel.AddTouch(id, TouchLocationState.Released, x2, y2);
			Frame();
		}

		public void Back()
		{
			GamePad.PressBack();
			Frame();
		}

		// The user holds the device so that its accelerometer reads x, y, z (m/s², as Android reports it).
		public void Tilt(float x, float y, float z)
		{
			SensorManager.Tilt(x, y, z);
			Frame();
		}

		// The user leaves the app (home button) and comes back to it.
		public void Background()
		{
			Activities.Background();
			Frame();
		}

		public void Foreground()
		{
			Activities.Foreground();
			Frame();
		}

		// Presses button n (0 = leftmost) of the alert dialog on screen.
		public void Dialog(int n)
		{
			AlertDialog dialog = AlertDialog.Showing ?? throw new InvalidOperationException("no dialog on screen");
			dialog.Press(n);
			Frame();
		}

		// A sibling app (package) sends the app the setup handshake as the siblings do: ACTION_SEND of type
		// application/setup with launchData, started for a result. Returns the result (none: null) and the URI
		// grants made meanwhile.
		public (Result? Code, Intent Data, List<UriGrant> Grants) Setup(string package, string launchData)
		{
			int granted = UriGrants.All.Count;
			var sibling = new Sibling(package);
			var intent = new Intent(Intent.ActionSend).SetType("application/setup");
			intent.PutExtra("launchData", launchData);
			sibling.StartActivityForResult(intent, 1);
			for (int i = 0; i < 60 && sibling.Returned == null; i++)
				Frame();
			return (sibling.Returned, sibling.ReturnedData, UriGrants.All.Skip(granted).ToList());
		}

		// A sibling app (package) reads a URI of the app through its content resolver, as that package: the bytes,
		// or the refusal (Java.Lang.SecurityException) or absence (Java.IO.FileNotFoundException) thrown.
		public byte[] Read(string package, string uri)
		{
			using Stream stream = new Sibling(package).ContentResolver.OpenInputStream(Android.Net.Uri.Parse(uri));
			var bytes = new MemoryStream();
			stream.CopyTo(bytes);
			return bytes.ToArray();
		}

		// What the last frame drew, in draw order; nothing of the app while it is in the background.
		public List<CCDrawnItem> Screen()
		{
			if (Activities.InBackground || CCApplication.SharedApplication == null)
				return new List<CCDrawnItem>();
			return CCApplication.SharedApplication.MainWindow.Screen;
		}

		// An exception escaped the main thread: as Android does before the process dies, the app's unhandled-exception
		// handlers hear of it, first at the Java boundary, then the domain's.
		public void Crash(Exception e)
		{
			AndroidEnvironment.RaiseUnhandled(e);
			ExceptionHandling.RaiseAppDomainUnhandledExceptionEvent(e);
		}

		// The app is closed: its activities are paused, stopped and destroyed.
		public void Quit()
		{
			Activities.Quit();
			MainThread.RunPending();
		}

		// Standard output, kept as the device's log.
		sealed class Logcat : TextWriter
		{
			readonly TextWriter output;
			readonly StringBuilder text = new StringBuilder();

			public Logcat(TextWriter output) { this.output = output; }

			public override Encoding Encoding => output.Encoding;

			public int Length { get { lock (text) return text.Length; } }

			public string Since(int start) { lock (text) return text.ToString(start, text.Length - start); }

			public override void Write(char value)
			{
				lock (text)
				{
					text.Append(value);
					output.Write(value);
				}
			}

			public override void Write(string value)
			{
				lock (text)
				{
					text.Append(value);
					output.Write(value);
				}
			}

			public override void Flush() => output.Flush();
		}
	}
}
