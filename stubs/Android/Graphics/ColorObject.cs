// Stand-in for Mono.Android's android.graphics.Color object (Android.Graphics.ColorObject): a peer the RevenueCat
// binding's PaywallColor passes through by handle.
using System;
using Android.Runtime;

namespace Android.Graphics
{
	[Register("android/graphics/Color", DoNotGenerateAcw = true)]
	public class ColorObject : Java.Lang.Object
	{
		protected ColorObject(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}
}
