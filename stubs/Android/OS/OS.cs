// Stand-in for Mono.Android's android.os types the game uses (Android.OS): Build for a tablet at SDK 34,
// Bundle, and ParcelFileDescriptor over an open file.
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

		public virtual Java.IO.FileDescriptor FileDescriptor { get; }

		public virtual void Close() => FileDescriptor.Close();
	}
}
