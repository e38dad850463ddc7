// Stand-in for what Android gives an installed app: its sandbox (the installed package's assets, resources and
// manifest; the private data folder) and the looper of its main thread. The device sets the folders before
// starting the app, runs posted work on the main thread each frame and advances the frame clock.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Stubs
{
	public static class Sandbox
	{
		static string _appFolder;
		static string _dataFolder;
		static string _packageName;
		static XDocument _manifest;

		// The installed package: holds Assets/, Resources/values/strings.xml and Properties/AndroidManifest.xml.
		public static string AppFolder
		{
			get => _appFolder ?? throw new InvalidOperationException("Stubs.Sandbox.AppFolder is not set");
			set { _appFolder = Path.GetFullPath(value); _manifest = null; _packageName = null; }
		}

		// The app's private data folder (/data/data/<package>): files/, cache/, shared_prefs/.
		public static string DataFolder
		{
			get => _dataFolder ?? throw new InvalidOperationException("Stubs.Sandbox.DataFolder is not set");
			set => _dataFolder = Path.GetFullPath(value);
		}

		public static string AssetsFolder => Path.Combine(AppFolder, "Assets");
		public static string FilesFolder => Folder("files");
		public static string CacheFolder => Folder("cache");
		public static string SharedPrefsFolder => Folder("shared_prefs");

		static string Folder(string name)
		{
			string path = Path.Combine(DataFolder, name);
			Directory.CreateDirectory(path);
			return path;
		}

		// Properties/AndroidManifest.xml of the installed package.
		public static XDocument Manifest => _manifest ??= XDocument.Load(Path.Combine(AppFolder, "Properties", "AndroidManifest.xml"));

		public static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

		public static string PackageName => _packageName ??= (string)Manifest.Root.Attribute("package");

		// The package's classes (those built against the stand-ins), among them the components the manifest names.
		public static IEnumerable<Type> AppTypes => AppDomain.CurrentDomain.GetAssemblies()
			.Where(a => !a.IsDynamic && a.GetReferencedAssemblies().Any(r => r.Name == "Stubs"))
			.SelectMany(a => a.GetExportedTypes());

		// The screen of the device, in pixels, and its density.
		public static int ScreenWidth = 1024;
		public static int ScreenHeight = 768;
		public static float ScreenDpi = 160f;

		// The WAV file the device's microphone hears, over and over; null: it hears silence.
		public static string MicrophoneFile;

		// Seconds of frames run so far; players measure their time on it.
		public static double Clock { get; private set; }

		internal static event Action ClockAdvanced;

		// Called by the device on the main thread after each frame.
		public static void AdvanceClock(double seconds)
		{
			Clock += seconds;
			ClockAdvanced?.Invoke();
		}
	}

	// The main thread's looper: work posted from any thread runs there when the device calls RunPending.
	public static class MainThread
	{
		static readonly ConcurrentQueue<Action> _pending = new ConcurrentQueue<Action>();
		static int _mainThreadId = -1;

		// The device calls this once from the thread that runs the frames.
		public static void Bind() => _mainThreadId = Environment.CurrentManagedThreadId;

		public static bool IsMainThread => Environment.CurrentManagedThreadId == _mainThreadId;

		public static void Post(Action action) => _pending.Enqueue(action ?? throw new ArgumentNullException(nameof(action)));

		public static void RunPending()
		{
			int count = _pending.Count;
			while (count-- > 0 && _pending.TryDequeue(out Action action))
				action();
		}
	}
}
