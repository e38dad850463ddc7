// Stand-in for Mono.Android's android.util (Android.Util): logcat is the device's standard output; display
// metrics are what a display fills in.
using System;
using Android.Runtime;

namespace Android.Util
{
	public static class Log
	{
		public static int Debug(string tag, string msg)
		{
			string line = "D/" + tag + ": " + msg;
			Console.Out.WriteLine(line);
			return line.Length;
		}
	}

	[Register("android/util/DisplayMetrics", DoNotGenerateAcw = true)]
	public class DisplayMetrics : Java.Lang.Object
	{
		public DisplayMetrics() { }

		public int WidthPixels { get; set; }
		public int HeightPixels { get; set; }
		public float Xdpi { get; set; }
		public float Ydpi { get; set; }
	}
}
