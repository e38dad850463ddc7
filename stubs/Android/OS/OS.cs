// Stand-in for Mono.Android's android.os types the game uses (Android.OS): Build for a tablet at SDK 34,
// Bundle, and ParcelFileDescriptor over an open file.
using System.IO;
using Android.Runtime;

namespace Android.OS
{
	public static class Build
	{
		public static string Manufacturer => "Google";
		public static string Model => "Pixel Tablet";

		public static class VERSION
		{
			public static BuildVersionCodes SdkInt => BuildVersionCodes.UpsideDownCake;
		}
	}

	public enum BuildVersionCodes
	{
		JellyBeanMr1 = 17,
		Oreo = 26,
		UpsideDownCake = 34,
	}

	// Saved instance state: the device starts activities fresh, so they receive none.
	[Register("android/os/Bundle", DoNotGenerateAcw = true)]
	public sealed class Bundle : Java.Lang.Object
	{
	}

	[Register("android/os/ParcelFileDescriptor", DoNotGenerateAcw = true)]
	public class ParcelFileDescriptor : Java.Lang.Object
	{
		internal ParcelFileDescriptor(Java.IO.FileDescriptor fd) { FileDescriptor = fd; }

		public static ParcelFileDescriptor Open(Java.IO.File file, ParcelFileMode mode)
		{
			if (!System.IO.File.Exists(file.AbsolutePath))
				throw new Java.IO.FileNotFoundException(file.AbsolutePath + ": open failed: ENOENT (No such file or directory)");
			var stream = new FileStream(file.AbsolutePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
			return new ParcelFileDescriptor(new Java.IO.FileDescriptor(stream));
		}

		public virtual Java.IO.FileDescriptor FileDescriptor { get; }

		public virtual void Close() => FileDescriptor.Close();
	}

	public enum ParcelFileMode
	{
		ReadOnly = 0x10000000,
	}
}
