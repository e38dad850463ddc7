// Stand-in for Mono.Android's android.content.ContentResolver (Android.Content): file:// URIs open the file;
// content:// URIs name a provider of another app, and no other app is installed on this device.
using System;
using System.IO;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
	[Register("android/content/ContentResolver", DoNotGenerateAcw = true)]
	public class ContentResolver : Java.Lang.Object
	{
		internal ContentResolver() { }

		public Stream OpenInputStream(Android.Net.Uri uri) => Open(uri);

		public ParcelFileDescriptor OpenFileDescriptor(Android.Net.Uri uri, string mode)
		{
			if (mode != "r")
				throw new Java.IO.FileNotFoundException("Only read mode is supported here: " + mode);
			return new ParcelFileDescriptor(new Java.IO.FileDescriptor(Open(uri)));
		}

		static FileStream Open(Android.Net.Uri uri)
		{
			if (uri == null) throw new ArgumentNullException(nameof(uri));
			string text = uri.ToString();
			if (!text.StartsWith("file://", StringComparison.Ordinal))
				throw new Java.IO.FileNotFoundException("No content provider: " + text);
			string path = System.Uri.UnescapeDataString(text.Substring("file://".Length));
			if (!System.IO.File.Exists(path))
				throw new Java.IO.FileNotFoundException(path + ": open failed: ENOENT (No such file or directory)");
			return new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
		}
	}
}
