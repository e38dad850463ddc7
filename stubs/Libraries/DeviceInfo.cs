// Stand-in for Xamarin.Essentials.DeviceInfo: the device's maker, model and Android version, read from
// Android.OS.Build as Essentials does (AndroidActivity puts them in the crash reporter's description).
using System;
using Android.OS;

namespace Xamarin.Essentials
{
	public static class DeviceInfo
	{
		public static string Manufacturer
		{
			get { return Build.Manufacturer; }
		}

		public static string Model
		{
			get { return Build.Model; }
		}

		// Essentials parses Build.VERSION.Release; the Android stand-in keeps the SDK level, so the release
		// follows from it (Android 10 is level 29, 12 is 31 and 32, 13 and later are level - 20).
		public static Version Version
		{
			get
			{
				int sdk = (int)Build.VERSION.SdkInt;
				return new Version(sdk >= 33 ? sdk - 20 : sdk >= 31 ? 12 : sdk - 19, 0);
			}
		}
	}
}
