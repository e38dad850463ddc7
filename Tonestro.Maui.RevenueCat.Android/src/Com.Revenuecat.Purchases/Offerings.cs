/*
 * Managed wrapper that lets C# code build and read a Java com/revenuecat/purchases/Offerings
 * object through JNI. Every member goes through the shared static _members table, which looks up
 * the Java class and its methods by signature string. The public constructor marshals a nullable
 * current Offering and a dictionary into Java, then creates the Java object and binds it to this
 * peer. The getters and lookups invoke the Java methods nonvirtually and wrap each returned local
 * reference in a managed object. Any temporary Java strings are deleted afterwards.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Com.Revenuecat.Purchases;

/// <summary>
/// An offerings object is a collection of [Offering]s as well as metadata about them.
/// These are completely configurable within the RevenueCat dashboard so that new product
/// configurations can be pushed without releasing a new version of your app to users.<br></br>
/// You retrieve [Offerings] through the [Com.Revenuecat.Purchases.Purchases.getOfferings]
/// method. The current offering will be cached, so calls to this method should be fast.<br></br>
/// The cached object is updated as soon as possible when it becomes stale.
/// (See [PurchasesConfiguration.Builder.setCacheFetchPeriod] for timing)
/// </summary>
[Register ("com/revenuecat/purchases/Offerings", DoNotGenerateAcw = true)]
public sealed class Offerings : Java.Lang.Object {
/// <summary>
/// Returns the JNI class handle that _members holds for the Java Offerings class.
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
	/// ThresholdClass and ThresholdType both report this type's own Java class and managed type,
	/// taken from _members.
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
	/// Wraps an existing Java object, where transer tells the base class how the given reference is
	/// owned.
	/// </summary>
	internal Offerings (IntPtr javaReference, JniHandleOwnership transer) : base (javaReference, transer)
	{
	}

	/// <summary>
	/// Single static lookup table for the Java class. Every member passes a JNI signature string to
	/// it, so each string must match the Java declaration exactly or the lookup fails at run time.
	/// </summary>
	static readonly JniPeerMembers _members =  new XAPeerMembers ("com/revenuecat/purchases/Offerings", typeof (Offerings));

	[Register (".ctor", "(Lcom/revenuecat/purchases/Offering;Ljava/util/Map;)V", "")]
	public unsafe Offerings (global::Com.Revenuecat.Purchases.Offering? current, global::System.Collections.Generic.IDictionary<string, global::Com.Revenuecat.Purchases.Offering>? all) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// The base constructor ran with a zero handle, so a nonzero Handle here means a Java
		// object is already bound to this peer and a second one must not be created.
		if (Handle != IntPtr.Zero)
			return;

		// Converts the dictionary into a Java Map local reference, which the finally block deletes
		// once the constructor call is done.
		IntPtr native_all = JavaDictionary<string, global::Com.Revenuecat.Purchases.Offering>.ToLocalJniHandle (all);
		try {
			var __args = stackalloc JniArgumentValue [2];
			// A null current is passed as a zero handle, which Java receives as null.
			__args [0] = new JniArgumentValue ((current == null) ? IntPtr.Zero : ((Java.Lang.Object) current).Handle);
			__args [1] = new JniArgumentValue (native_all);
			var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/revenuecat/purchases/Offering;Ljava/util/Map;)V", GetType (), __args);
			// StartCreateInstance yields the new Java object, SetHandle binds it to this peer and
			// takes over its local reference, and FinishCreateInstance then completes
			// construction, so these three steps must stay in this order.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);

			_members.InstanceMethods.FinishCreateInstance ("(Lcom/revenuecat/purchases/Offering;Ljava/util/Map;)V", this, __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_all);
			// KeepAlive stops the collector from finalizing the argument wrappers, whose raw
			// handles were copied into __args, until the Java call has returned.
			GC.KeepAlive (current);
			GC.KeepAlive (all);
		}
	}

	public unsafe global::System.Collections.Generic.IDictionary<string, global::Com.Revenuecat.Purchases.Offering>? All {
		[Register ("getAll", "()Ljava/util/Map;", "")]
		get {
			const string __id = "getAll.()Ljava/util/Map;";
			// Calls getAll nonvirtually and wraps the returned Map, with TransferLocalRef handing
			// the local reference to the wrapper so it is not leaked.
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return JavaDictionary<string, global::Com.Revenuecat.Purchases.Offering>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	public unsafe global::Com.Revenuecat.Purchases.Offering? Current {
		[Register ("getCurrent", "()Lcom/revenuecat/purchases/Offering;", "")]
		get {
			const string __id = "getCurrent.()Lcom/revenuecat/purchases/Offering;";
			// Calls getCurrent, and the result is nullable. GetObject takes ownership of the
			// returned local reference.
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return GetObject<global::Com.Revenuecat.Purchases.Offering> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// Passes identifier to the Java get method and wraps whatever Offering comes back, which may
	/// be null.
	/// </summary>
	[Register ("get", "(Ljava/lang/String;)Lcom/revenuecat/purchases/Offering;", "")]
	public unsafe global::Com.Revenuecat.Purchases.Offering? Get (string identifier)
	{
		const string __id = "get.(Ljava/lang/String;)Lcom/revenuecat/purchases/Offering;";
		// Creates a temporary Java string for the argument, and the finally block deletes it even
		// when the Java call throws.
		IntPtr native_identifier = JNIEnv.NewString (identifier);
		try {
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_identifier);
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
			return GetObject<global::Com.Revenuecat.Purchases.Offering> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			JNIEnv.DeleteLocalRef (native_identifier);
		}
	}

	/// <summary>
	/// Uses the same string marshaling and cleanup as Get, but forwards to
	/// getCurrentOfferingForPlacement.
	/// </summary>
	[Register ("getCurrentOfferingForPlacement", "(Ljava/lang/String;)Lcom/revenuecat/purchases/Offering;", "")]
	public unsafe global::Com.Revenuecat.Purchases.Offering? GetCurrentOfferingForPlacement (string placementIdentifier)
	{
		const string __id = "getCurrentOfferingForPlacement.(Ljava/lang/String;)Lcom/revenuecat/purchases/Offering;";
		IntPtr native_placementIdentifier = JNIEnv.NewString (placementIdentifier);
		try {
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_placementIdentifier);
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
			return GetObject<global::Com.Revenuecat.Purchases.Offering> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			JNIEnv.DeleteLocalRef (native_placementIdentifier);
		}
	}

	/// <summary>
	/// Uses the same marshaling as Get, forwarding to the Java getOffering method.
	/// </summary>
	[Register ("getOffering", "(Ljava/lang/String;)Lcom/revenuecat/purchases/Offering;", "")]
	public unsafe global::Com.Revenuecat.Purchases.Offering? GetOffering (string identifier)
	{
		const string __id = "getOffering.(Ljava/lang/String;)Lcom/revenuecat/purchases/Offering;";
		IntPtr native_identifier = JNIEnv.NewString (identifier);
		try {
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_identifier);
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
			return GetObject<global::Com.Revenuecat.Purchases.Offering> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			JNIEnv.DeleteLocalRef (native_identifier);
		}
	}
}
