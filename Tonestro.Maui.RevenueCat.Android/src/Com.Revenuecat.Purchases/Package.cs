/*
 * Managed wrapper for the Java com/revenuecat/purchases/Package class, built on the same JNI peer
 * pattern as Offerings. The two public constructors marshal an identifier string, a PackageType
 * and a store product. The fourth argument is a PresentedOfferingContext, or an offering string in
 * the obsolete form. Each constructor then creates the Java object and binds it to this peer. The
 * read-only properties call the matching Java getter nonvirtually and wrap or convert the returned
 * local reference, so every read is a fresh JNI call.
 */
using System;
using Android.Runtime;
using Com.Revenuecat.Purchases.Models;
using Java.Interop;
using Java.Lang;

namespace Com.Revenuecat.Purchases;

/// <summary>
/// A package offered for purchase for a specific offering (including store product and
/// offering metadata).<br></br>
/// [Package]s will be completely configurable from the RevenueCat dashboard.<br></br>
/// Standard package types which we provide are:
/// - $rc_monthly
/// - $rc_two_month
/// - $rc_three_month
/// - $rc_six_month
/// - $rc_annual
/// - $rc_lifetime<br></br>
/// However, you may provide your own identifier key so long as it does not start with
/// "$rc_"
/// </summary>
[Register ("com/revenuecat/purchases/Package", DoNotGenerateAcw = true)]
public sealed class Package : Java.Lang.Object {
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
	/// Wraps an existing Java Package object, where transfer tells the base class how the reference
	/// is owned.
	/// </summary>
	internal Package (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	/// <summary>
	/// Lookup table for the Java class. The long constructor signatures below must match the Java
	/// parameter list exactly.
	/// </summary>
	static readonly JniPeerMembers _members =  new XAPeerMembers ("com/revenuecat/purchases/Package", typeof (Package));

	/// <summary>
	/// Preferred constructor, and the Java signature string must list the four parameter types in
	/// exactly this order.
	/// </summary>
	[Register (".ctor", "(Ljava/lang/String;Lcom/revenuecat/purchases/PackageType;Lcom/revenuecat/purchases/models/StoreProduct;Lcom/revenuecat/purchases/PresentedOfferingContext;)V", "")]
	public unsafe Package (string identifier, global::Com.Revenuecat.Purchases.PackageType packageType, global::Com.Revenuecat.Purchases.Models.IStoreProduct product, global::Com.Revenuecat.Purchases.PresentedOfferingContext presentedOfferingContext) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// Skips creation when a Java object is already bound to this peer.
		if (Handle != IntPtr.Zero)
			return;

		// The identifier becomes a Java string local reference, which is released in the finally
		// block.
		IntPtr native_identifier = JNIEnv.NewString (identifier);
		try {
			var __args = stackalloc JniArgumentValue [4];
			__args [0] = new JniArgumentValue (native_identifier);
			__args [1] = new JniArgumentValue ((packageType == null) ? IntPtr.Zero : ((Java.Lang.Object) packageType).Handle);
			// product is typed as an interface, so it is cast to Java.Lang.Object to reach its
			// handle. An implementation that does not derive from Java.Lang.Object makes this cast
			// throw InvalidCastException.
			__args [2] = new JniArgumentValue ((product == null) ? IntPtr.Zero : ((Java.Lang.Object) product).Handle);
			// Null arguments are sent as zero handles, which Java receives as null, and nothing on
			// the managed side rejects them.
			__args [3] = new JniArgumentValue ((presentedOfferingContext == null) ? IntPtr.Zero : presentedOfferingContext.Handle);
			var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Lcom/revenuecat/purchases/PackageType;Lcom/revenuecat/purchases/models/StoreProduct;Lcom/revenuecat/purchases/PresentedOfferingContext;)V", GetType (), __args);
			// Binds the new Java object and takes its local reference before FinishCreateInstance
			// completes construction.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);

			_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Lcom/revenuecat/purchases/PackageType;Lcom/revenuecat/purchases/models/StoreProduct;Lcom/revenuecat/purchases/PresentedOfferingContext;)V", this, __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_identifier);
			GC.KeepAlive (packageType);
			GC.KeepAlive (product);
			// Keeps the three wrapper arguments reachable until the JNI call has finished using
			// their handles.
			GC.KeepAlive (presentedOfferingContext);
		}
	}

	/// <summary>
	/// Obsolete form that passes the offering as a plain Java string in the fourth slot instead of
	/// a PresentedOfferingContext.
	/// </summary>
	[Obsolete ("deprecated")]
	[Register (".ctor", "(Ljava/lang/String;Lcom/revenuecat/purchases/PackageType;Lcom/revenuecat/purchases/models/StoreProduct;Ljava/lang/String;)V", "")]
	public unsafe Package (string identifier, global::Com.Revenuecat.Purchases.PackageType packageType, global::Com.Revenuecat.Purchases.Models.IStoreProduct product, string offering) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		if (Handle != IntPtr.Zero)
			return;

		IntPtr native_identifier = JNIEnv.NewString (identifier);
		// Both strings are created as local references and are both deleted in the finally block.
		IntPtr native_offering = JNIEnv.NewString (offering);
		try {
			var __args = stackalloc JniArgumentValue [4];
			__args [0] = new JniArgumentValue (native_identifier);
			__args [1] = new JniArgumentValue ((packageType == null) ? IntPtr.Zero : ((Java.Lang.Object) packageType).Handle);
			__args [2] = new JniArgumentValue ((product == null) ? IntPtr.Zero : ((Java.Lang.Object) product).Handle);
			__args [3] = new JniArgumentValue (native_offering);
			var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Lcom/revenuecat/purchases/PackageType;Lcom/revenuecat/purchases/models/StoreProduct;Ljava/lang/String;)V", GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);

			_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Lcom/revenuecat/purchases/PackageType;Lcom/revenuecat/purchases/models/StoreProduct;Ljava/lang/String;)V", this, __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_identifier);
			JNIEnv.DeleteLocalRef (native_offering);
			GC.KeepAlive (packageType);
			// Only the wrapper arguments need KeepAlive here, because the two strings are raw
			// local references and are deleted just above.
			GC.KeepAlive (product);
		}
	}

	/// <summary>
	/// JNIEnv.GetString converts the returned Java string into a managed string and releases its
	/// local reference because of TransferLocalRef.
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
	/// Obsolete getter that returns the string produced by the Java getOffering method.
	/// </summary>
	[Obsolete (@"deprecated")]
	public unsafe string? Offering {
		[Register ("getOffering", "()Ljava/lang/String;", "")]
		get {
			const string __id = "getOffering.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// Each read calls getPackageType again and wraps the result. The property is nullable even
	/// though the constructor takes a non-nullable type.
	/// </summary>
	public unsafe global::Com.Revenuecat.Purchases.PackageType? PackageType {
		[Register ("getPackageType", "()Lcom/revenuecat/purchases/PackageType;", "")]
		get {
			const string __id = "getPackageType.()Lcom/revenuecat/purchases/PackageType;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return GetObject<global::Com.Revenuecat.Purchases.PackageType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// Wraps the PresentedOfferingContext returned by Java, and GetObject takes ownership of the
	/// local reference.
	/// </summary>
	public unsafe global::Com.Revenuecat.Purchases.PresentedOfferingContext? PresentedOfferingContext {
		[Register ("getPresentedOfferingContext", "()Lcom/revenuecat/purchases/PresentedOfferingContext;", "")]
		get {
			const string __id = "getPresentedOfferingContext.()Lcom/revenuecat/purchases/PresentedOfferingContext;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return GetObject<global::Com.Revenuecat.Purchases.PresentedOfferingContext> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// Wraps the returned StoreProduct under the IStoreProduct interface type, and GetObject takes
	/// ownership of the local reference.
	/// </summary>
	public unsafe global::Com.Revenuecat.Purchases.Models.IStoreProduct? Product {
		[Register ("getProduct", "()Lcom/revenuecat/purchases/models/StoreProduct;", "")]
		get {
			const string __id = "getProduct.()Lcom/revenuecat/purchases/models/StoreProduct;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return GetObject<global::Com.Revenuecat.Purchases.Models.IStoreProduct> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
}
