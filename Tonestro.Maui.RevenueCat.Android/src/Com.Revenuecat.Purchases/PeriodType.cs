/*
 * Binds the Java enum com/revenuecat/purchases/PeriodType to C#, exposing its INTRO, NORMAL,
 * PREPAID and TRIAL constants as static properties. Each property reads the Java static field anew
 * through the shared _members table and wraps it as a PeriodType. ValueOf and Values forward to
 * the enum's static Java methods, using the same string and array marshaling as the other enum
 * wrappers.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Revenuecat.Purchases;

/// <summary>
/// Specifies a 'period' in a duration. For example, 1 year has a PeriodType of NORMAL, while 1 introductory
/// month has a PeriodType of INTRO and 1 trial week has a PeriodType of TRIAL
/// </summary>
[Register ("com/revenuecat/purchases/PeriodType", DoNotGenerateAcw = true)]
public sealed class PeriodType : Java.Lang.Enum {

	/// <summary>
	/// Period type is introductory.
	/// </summary>
	[Register ("INTRO")]
	public static PeriodType Intro {
		// Reads the INTRO static field by its JNI name and type signature. The ! tells the
		// compiler that the wrapped result is non-null.
		get {
			return GetObject<PeriodType> (_members.StaticFields.GetObjectValue ("INTRO.Lcom/revenuecat/purchases/PeriodType;").Handle, JniHandleOwnership.TransferLocalRef)!;
		}
	}

	/// <summary>
	/// Period type is normal.
	/// </summary>
	[Register ("NORMAL")]
	public static PeriodType Normal {
		get {
			return GetObject<PeriodType> (_members.StaticFields.GetObjectValue ("NORMAL.Lcom/revenuecat/purchases/PeriodType;").Handle, JniHandleOwnership.TransferLocalRef)!;
		}
	}

	/// <summary>
	/// Period type is prepaid.
	/// </summary>
	[Register ("PREPAID")]
	public static PeriodType Prepaid {
		get {
			return GetObject<PeriodType> (_members.StaticFields.GetObjectValue ("PREPAID.Lcom/revenuecat/purchases/PeriodType;").Handle, JniHandleOwnership.TransferLocalRef)!;
		}
	}

	/// <summary>
	/// Period type is trial.
	/// </summary>
	[Register ("TRIAL")]
	public static PeriodType Trial {
		get {
			// Like the other constants, TRIAL is fetched through JNI on every access rather than
			// held in a managed field.
			return GetObject<PeriodType> (_members.StaticFields.GetObjectValue ("TRIAL.Lcom/revenuecat/purchases/PeriodType;").Handle, JniHandleOwnership.TransferLocalRef)!;
		}
	}

/// <summary>
/// Returns the Java class handle stored in _members for this enum.
/// </summary>
internal static new IntPtr class_ref {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
	protected override IntPtr ThresholdClass {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}


	/// <summary>
	/// Wraps Java handles of this enum, where transer says how the given reference is owned.
	/// </summary>
	internal PeriodType (IntPtr javaReference, JniHandleOwnership transer) : base (javaReference, transer)
	{
	}

	/// <summary>
	/// Lookup table for the Java class. Each field name and signature string passed to it must
	/// match the Java declaration.
	/// </summary>
	static readonly JniPeerMembers _members =  new XAPeerMembers ("com/revenuecat/purchases/PeriodType", typeof (PeriodType));


	/// <summary>
	/// Creates a temporary Java string for name and calls the static valueOf. The finally block
	/// deletes the string whether or not the call throws.
	/// </summary>
	[Register ("valueOf", "(Ljava/lang/String;)Lcom/revenuecat/purchases/PeriodType;", "")]
	public static unsafe global::Com.Revenuecat.Purchases.PeriodType? ValueOf (string name)
	{
		IntPtr native_name = JNIEnv.NewString (name);
		try {
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_name);
			var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/revenuecat/purchases/PeriodType;", __args);
			return GetObject<global::Com.Revenuecat.Purchases.PeriodType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			JNIEnv.DeleteLocalRef (native_name);
		}
	}

	/// <summary>
	/// Converts the Java array returned by values into a managed PeriodType array, taking ownership
	/// of its local reference.
	/// </summary>
	[Register ("values", "()[Lcom/revenuecat/purchases/PeriodType;", "")]
	public static unsafe global::Com.Revenuecat.Purchases.PeriodType[]? Values ()
	{
		return (global::Com.Revenuecat.Purchases.PeriodType[]?) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/revenuecat/purchases/PeriodType;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Revenuecat.Purchases.PeriodType));
	}
}
