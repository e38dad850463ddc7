using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Revenuecat.Purchases;

/// <summary>
/// Standard package type configuration provided by RevenueCat
/// <para tool="javadoc-to-mdoc">Standard package type configuration provided by RevenueCat</para>
/// </summary>
/// <java-name>
/// com/revenuecat/purchases/PackageType
/// </java-name>
[Register ("com/revenuecat/purchases/PackageType", DoNotGenerateAcw = true)]
public sealed class PackageType : Java.Lang.Enum {

	/// <summary name="ANNUAL">
	/// <para tool="javadoc-to-mdoc">RevenueCat defined ANNUAL package type with a constant identifier</para>
	/// </summary>
	/// <java-name>
	/// ANNUAL
	/// </java-name>
	[Register ("ANNUAL")]
	public static PackageType Annual {
		get {
			// Each read fetches the static field over JNI, and the null-forgiving operator relies
			// on enum constants never being null. The other constants below follow the same
			// pattern.
			return GetObject<PackageType> (_members.StaticFields.GetObjectValue ("ANNUAL.Lcom/revenuecat/purchases/PackageType;").Handle, JniHandleOwnership.TransferLocalRef)!;
		}
	}

	/// <summary name="CUSTOM">
	/// <para tool="javadoc-to-mdoc">Custom package type with user supplied identifier</para>
	/// </summary>
	/// <java-name>
	/// CUSTOM
	/// </java-name>
	[Register ("CUSTOM")]
	public static PackageType Custom {
		get {
			return GetObject<PackageType> (_members.StaticFields.GetObjectValue ("CUSTOM.Lcom/revenuecat/purchases/PackageType;").Handle, JniHandleOwnership.TransferLocalRef)!;
		}
	}

	/// <summary name="LIFETIME">
	/// <para tool="javadoc-to-mdoc">RevenueCat defined LIFETIME package type with a constant identifier</para>
	/// </summary>
	/// <java-name>
	/// LIFETIME
	/// </java-name>
	[Register ("LIFETIME")]
	public static PackageType Lifetime {
		get {
			return GetObject<PackageType> (_members.StaticFields.GetObjectValue ("LIFETIME.Lcom/revenuecat/purchases/PackageType;").Handle, JniHandleOwnership.TransferLocalRef)!;
		}
	}

	/// <summary name="MONTHLY">
	/// <para tool="javadoc-to-mdoc">RevenueCat defined MONTHLY package type with a constant identifier</para>
	/// </summary>
	/// <java-name>
	/// MONTHLY
	/// </java-name>
	[Register ("MONTHLY")]
	public static PackageType Monthly {
		get {
			return GetObject<PackageType> (_members.StaticFields.GetObjectValue ("MONTHLY.Lcom/revenuecat/purchases/PackageType;").Handle, JniHandleOwnership.TransferLocalRef)!;
		}
	}

	/// <summary name="SIX_MONTH">
	/// <para tool="javadoc-to-mdoc">RevenueCat defined SIX_MONTH package type with a constant identifier</para>
	/// </summary>
	/// <java-name>
	/// SIX_MONTH
	/// </java-name>
	[Register ("SIX_MONTH")]
	public static PackageType SixMonth {
		get {
			return GetObject<PackageType> (_members.StaticFields.GetObjectValue ("SIX_MONTH.Lcom/revenuecat/purchases/PackageType;").Handle, JniHandleOwnership.TransferLocalRef)!;
		}
	}

	/// <summary name="THREE_MONTH">
	/// <para tool="javadoc-to-mdoc">RevenueCat defined THREE_MONTH package type with a constant identifier</para>
	/// </summary>
	/// <java-name>
	/// THREE_MONTH
	/// </java-name>
	[Register ("THREE_MONTH")]
	public static PackageType ThreeMonth {
		get {
			return GetObject<PackageType> (_members.StaticFields.GetObjectValue ("THREE_MONTH.Lcom/revenuecat/purchases/PackageType;").Handle, JniHandleOwnership.TransferLocalRef)!;
		}
	}

	/// <summary name="TWO_MONTH">
	/// <para tool="javadoc-to-mdoc">RevenueCat defined TWO_MONTH package type with a constant identifier</para>
	/// </summary>
	/// <java-name>
	/// TWO_MONTH
	/// </java-name>
	[Register ("TWO_MONTH")]
	public static PackageType TwoMonth {
		get {
			return GetObject<PackageType> (_members.StaticFields.GetObjectValue ("TWO_MONTH.Lcom/revenuecat/purchases/PackageType;").Handle, JniHandleOwnership.TransferLocalRef)!;
		}
	}

	/// <summary name="UNKNOWN">
	/// <para tool="javadoc-to-mdoc">Unknown package type</para>
	/// </summary>
	/// <java-name>
	/// UNKNOWN
	/// </java-name>
	[Register ("UNKNOWN")]
	public static PackageType Unknown {
		get {
			return GetObject<PackageType> (_members.StaticFields.GetObjectValue ("UNKNOWN.Lcom/revenuecat/purchases/PackageType;").Handle, JniHandleOwnership.TransferLocalRef)!;
		}
	}

	/// <summary name="WEEKLY">
	/// <para tool="javadoc-to-mdoc">RevenueCat defined WEEKLY package type with a constant identifier</para>
	/// </summary>
	/// <java-name>
	/// WEEKLY
	/// </java-name>
	[Register ("WEEKLY")]
	public static PackageType Weekly {
		get {
			return GetObject<PackageType> (_members.StaticFields.GetObjectValue ("WEEKLY.Lcom/revenuecat/purchases/PackageType;").Handle, JniHandleOwnership.TransferLocalRef)!;
		}
	}

/// <summary>
/// JNI class handle for the Java PackageType enum, shared by all its constants.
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

	/// <summary>
	/// ThresholdClass and ThresholdType tell the binding runtime which Java class and managed type
	/// this peer is bound to. Both come from _members.
	/// </summary>
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
	protected override IntPtr ThresholdClass {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}


	/// <summary>
	/// Used when a Java PackageType reaches managed code, e.g. from Package.PackageType.
	/// </summary>
	internal PackageType (IntPtr javaReference, JniHandleOwnership transer) : base (javaReference, transer)
	{
	}

	/// <summary>
	/// The Java class name must match the Register attribute above, or field and method lookups
	/// will not resolve.
	/// </summary>
	static readonly JniPeerMembers _members =  new XAPeerMembers ("com/revenuecat/purchases/PackageType", typeof (PackageType));

	/// <summary>
	/// This is the Java-side identifier of the constant. JNIEnv.GetString gives null when Java
	/// returns null, hence the nullable type.
	/// </summary>
	public unsafe string? Identifier {
		[Register ("getIdentifier", "()Ljava/lang/String;", "")]
		get {
			const string __id = "getIdentifier.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// name is the Java constant name, e.g. "SIX_MONTH" for SixMonth, and not the value of
	/// Identifier. Other names make Java's valueOf throw.
	/// </summary>
	[Register ("valueOf", "(Ljava/lang/String;)Lcom/revenuecat/purchases/PackageType;", "")]
	public static unsafe global::Com.Revenuecat.Purchases.PackageType? ValueOf (string name)
	{
		IntPtr native_name = JNIEnv.NewString (name);
		try {
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_name);
			var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/revenuecat/purchases/PackageType;", __args);
			return GetObject<global::Com.Revenuecat.Purchases.PackageType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			// The local string reference is freed even when valueOf throws.
			JNIEnv.DeleteLocalRef (native_name);
		}
	}

	/// <summary>
	/// Java returns a new array per call, in declaration order, so changing it affects no later
	/// call.
	/// </summary>
	[Register ("values", "()[Lcom/revenuecat/purchases/PackageType;", "")]
	public static unsafe global::Com.Revenuecat.Purchases.PackageType[]? Values ()
	{
		return (global::Com.Revenuecat.Purchases.PackageType[]?) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/revenuecat/purchases/PackageType;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Revenuecat.Purchases.PackageType));
	}
}
