/*
 * Exposes the constants of the Java enum com/revenuecat/purchases/OwnershipType to C#. Each
 * constant property reads the matching Java static field through JNI on every access and wraps it
 * as an OwnershipType. ValueOf and Values forward to the enum's static Java methods, and all
 * lookups go through the shared _members table.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Revenuecat.Purchases;

[Register ("com/revenuecat/purchases/OwnershipType", DoNotGenerateAcw = true)]
public sealed class OwnershipType : Java.Lang.Enum {

	/// <summary>
	/// Reads the FAMILY_SHARED static field by its JNI name and type signature each time. The
	/// trailing ! asserts to the compiler that the wrapped value is non-null.
	/// </summary>
	[Register ("FAMILY_SHARED")]
	public static global::Com.Revenuecat.Purchases.OwnershipType FamilyShared {
		get {
			return GetObject<global::Com.Revenuecat.Purchases.OwnershipType> (_members.StaticFields.GetObjectValue ("FAMILY_SHARED.Lcom/revenuecat/purchases/OwnershipType;").Handle, JniHandleOwnership.TransferLocalRef)!;
		}
	}

	[Register ("PURCHASED")]
	public static global::Com.Revenuecat.Purchases.OwnershipType Purchased {
		get {
			return GetObject<global::Com.Revenuecat.Purchases.OwnershipType> (_members.StaticFields.GetObjectValue ("PURCHASED.Lcom/revenuecat/purchases/OwnershipType;").Handle, JniHandleOwnership.TransferLocalRef)!;
		}
	}

	[Register ("UNKNOWN")]
	public static global::Com.Revenuecat.Purchases.OwnershipType Unknown {
		get {
			return GetObject<global::Com.Revenuecat.Purchases.OwnershipType> (_members.StaticFields.GetObjectValue ("UNKNOWN.Lcom/revenuecat/purchases/OwnershipType;").Handle, JniHandleOwnership.TransferLocalRef)!;
		}
	}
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
	/// Wraps an existing Java enum constant, where transer says how the given reference is owned.
	/// </summary>
	internal OwnershipType (IntPtr javaReference, JniHandleOwnership transer) : base (javaReference, transer)
	{
	}

	/// <summary>
	/// Holds the JNI class and the member lookups, keyed by signature string, that the static
	/// fields and methods here depend on.
	/// </summary>
	static readonly JniPeerMembers _members =  new XAPeerMembers ("com/revenuecat/purchases/OwnershipType", typeof (OwnershipType));


	/// <summary>
	/// Passes name to the Java valueOf as a temporary Java string, which the finally block deletes,
	/// and wraps the returned constant.
	/// </summary>
	[Register ("valueOf", "(Ljava/lang/String;)Lcom/revenuecat/purchases/OwnershipType;", "")]
	public static unsafe global::Com.Revenuecat.Purchases.OwnershipType? ValueOf (string name)
	{
		IntPtr native_name = JNIEnv.NewString (name);
		try {
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_name);
			var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/revenuecat/purchases/OwnershipType;", __args);
			return GetObject<global::Com.Revenuecat.Purchases.OwnershipType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			JNIEnv.DeleteLocalRef (native_name);
		}
	}

	/// <summary>
	/// Calls the Java values method and converts the returned Java array into a managed
	/// OwnershipType array, taking ownership of its local reference.
	/// </summary>
	[Register ("values", "()[Lcom/revenuecat/purchases/OwnershipType;", "")]
	public static unsafe global::Com.Revenuecat.Purchases.OwnershipType[]? Values ()
	{
		return (global::Com.Revenuecat.Purchases.OwnershipType[]?) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/revenuecat/purchases/OwnershipType;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Revenuecat.Purchases.OwnershipType));
	}
}
