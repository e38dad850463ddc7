// Stand-in for Mono.Android's android.net.Uri (Android.Net) and java.net.URL (Java.Net): a URI kept as its string.
using System;
using Android.Runtime;

namespace Android.Net
{
	[Register("android/net/Uri", DoNotGenerateAcw = true)]
	public class Uri : Java.Lang.Object
	{
		readonly string _text;

		protected Uri(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		Uri(string text) { _text = text; }

		public static Uri Parse(string uriString) => new Uri(uriString ?? throw new ArgumentNullException(nameof(uriString)));

		public virtual string Authority => new System.Uri(_text).Authority;

		public virtual string Path => new System.Uri(_text).AbsolutePath;

		public override string ToString() => _text ?? base.ToString();
	}
}

namespace Java.Net
{
	[Register("java/net/URL", DoNotGenerateAcw = true)]
	public sealed class URL : Java.Lang.Object
	{
		internal URL(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}
}
