// Stand-in for Mono.Android's android.os.Parcelable, Parcel and Parcelable write flags (Android.OS): the types
// the RevenueCat binding's parcelable models name in WriteToParcel.
using System;
using Android.Runtime;

namespace Android.OS
{
	[Register("android/os/Parcelable")]
	public interface IParcelable : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		int DescribeContents();
		void WriteToParcel(Parcel dest, [GeneratedEnum] ParcelableWriteFlags flags);
	}

	[Register("android/os/Parcel", DoNotGenerateAcw = true)]
	public sealed class Parcel : Java.Lang.Object
	{
	}

	[Flags]
	public enum ParcelableWriteFlags
	{
	}
}
