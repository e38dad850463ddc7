/*
 * Wraps the Java class com/revenuecat/purchases/EntitlementInfos so managed code can build it from
 * a dictionary of EntitlementInfo values and read its entitlement maps through JNI. Each
 * constructor turns the managed dictionary into a local Java map reference and passes it, with any
 * other arguments, to StartCreateInstance and FinishCreateInstance. It binds the new Java object
 * to this wrapper and then frees the map reference. Getters and methods look up Java methods in
 * the shared static _members table by name-and-signature strings. They wrap each returned local
 * reference as a managed peer that takes ownership of it. The IParcelable members DescribeContents
 * and WriteToParcel forward to the Java object.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Revenuecat.Purchases {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='EntitlementInfos']"
	[global::Android.Runtime.Register ("com/revenuecat/purchases/EntitlementInfos", DoNotGenerateAcw=true)]
	public sealed partial class EntitlementInfos : global::Java.Lang.Object, global::Android.OS.IParcelable {
		/// <summary>
		/// Hides the base member of the same name and returns the JNI class handle resolved by
		/// _members for this Java class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returning this type's table makes base-class JNI calls resolve against
			// com/revenuecat/purchases/EntitlementInfos rather than java/lang/Object.
			get { return _members; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// Reports the Java class handle bound by this wrapper to the Java.Lang.Object base.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			// Reports the managed type registered in _members as this wrapper's type.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer states whether this wrapper takes over the given
		/// reference or leaves it with the caller.
		/// </summary>
		internal EntitlementInfos (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='EntitlementInfos']/constructor[@name='EntitlementInfos' and count(parameter)=1 and parameter[1][@type='java.util.Map&lt;java.lang.String, com.revenuecat.purchases.EntitlementInfo&gt;']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/util/Map;)V", "")]
		[global::System.Obsolete ("deprecated")]
		public unsafe EntitlementInfos (global::System.Collections.Generic.IDictionary<string, global::Com.Revenuecat.Purchases.EntitlementInfo>? entitlements)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call passes a zero handle, so this returns early only when a Java peer is
			// already attached; creating another would replace it.
			if (Handle != IntPtr.Zero) {
				return;
			}
			// Produces a local JNI reference to a Java map holding the dictionary's entries; the
			// finally block deletes it whether or not construction succeeds.
			var native_entitlements = global::Android.Runtime.JavaDictionary<string, global::Com.Revenuecat.Purchases.EntitlementInfo>.ToLocalJniHandle (entitlements);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_entitlements);
			// Creates the Java object through the constructor matching this signature and returns
			// a local reference to it.
			var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/util/Map;)V", GetType (), __args);
			// The wrapper takes over the local reference, so it must not be deleted here.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs after SetHandle so creation completes with this wrapper already bound to the
			// new Java object, using the same signature and arguments.
			_members.InstanceMethods.FinishCreateInstance ("(Ljava/util/Map;)V", this, __args);
		} finally {
			// Freeing the map reference here keeps repeated construction from filling the thread's
			// JNI local reference table.
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_entitlements);
			// Keeps the managed dictionary reachable until the JNI call has finished using the map
			// built from it.
			global::System.GC.KeepAlive (entitlements);
		}
		}


		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='EntitlementInfos']/constructor[@name='EntitlementInfos' and count(parameter)=2 and parameter[1][@type='java.util.Map&lt;java.lang.String, com.revenuecat.purchases.EntitlementInfo&gt;'] and parameter[2][@type='com.revenuecat.purchases.VerificationResult']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/util/Map;Lcom/revenuecat/purchases/VerificationResult;)V", "")]
		public unsafe EntitlementInfos (global::System.Collections.Generic.IDictionary<string, global::Com.Revenuecat.Purchases.EntitlementInfo>? entitlements, global::Com.Revenuecat.Purchases.VerificationResult? verification)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same early return as the one-argument constructor, when a Java peer is already
			// attached.
			if (Handle != IntPtr.Zero) {
				return;
			}
			var native_entitlements = global::Android.Runtime.JavaDictionary<string, global::Com.Revenuecat.Purchases.EntitlementInfo>.ToLocalJniHandle (entitlements);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (native_entitlements);
			// A null verification is passed as a null Java reference; otherwise its existing
			// handle is passed, and it stays owned by that object, so it is not deleted below.
			__args [1] = new JniArgumentValue (verification == null ? IntPtr.Zero : ((global::Java.Lang.Object) verification).Handle);
			var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/util/Map;Lcom/revenuecat/purchases/VerificationResult;)V", GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Ljava/util/Map;Lcom/revenuecat/purchases/VerificationResult;)V", this, __args);
		} finally {
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_entitlements);
			global::System.GC.KeepAlive (entitlements);
			// Keeps verification reachable so its handle stays valid for the whole call.
			global::System.GC.KeepAlive (verification);
		}
		}

		/// <summary>
		/// Static table keyed by the Java class name; every method, field and constructor lookup in
		/// this class goes through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/EntitlementInfos", typeof (EntitlementInfos));

		public unsafe global::System.Collections.Generic.IDictionary<string, global::Com.Revenuecat.Purchases.EntitlementInfo>? Active {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='EntitlementInfos']/method[@name='getActive' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getActive", "()Ljava/util/Map;", "")]
			get {
				const string __id = "getActive.()Ljava/util/Map;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Wraps the returned Java map as a managed IDictionary, which takes ownership of
				// the local reference.
				return global::Android.Runtime.JavaDictionary<string, global::Com.Revenuecat.Purchases.EntitlementInfo>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe global::System.Collections.Generic.IDictionary<string, global::Com.Revenuecat.Purchases.EntitlementInfo>? All {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='EntitlementInfos']/method[@name='getAll' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getAll", "()Ljava/util/Map;", "")]
			get {
				const string __id = "getAll.()Ljava/util/Map;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Same conversion as Active, applied to the map returned by getAll.
				return global::Android.Runtime.JavaDictionary<string, global::Com.Revenuecat.Purchases.EntitlementInfo>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe global::Com.Revenuecat.Purchases.VerificationResult Verification {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='EntitlementInfos']/method[@name='getVerification' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getVerification", "()Lcom/revenuecat/purchases/VerificationResult;", "")]
			get {
				const string __id = "getVerification.()Lcom/revenuecat/purchases/VerificationResult;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Wraps the returned Java object as a managed VerificationResult that takes
				// ownership of the local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.VerificationResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='EntitlementInfos']/method[@name='describeContents' and count(parameter)=0]"
		[global::Android.Runtime.Register ("describeContents", "()I", "")]
		public unsafe int DescribeContents ()
		{
			const string __id = "describeContents.()I";
			// Calls describeContents on the Java object and returns its int result unchanged.
			var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='EntitlementInfos']/method[@name='get' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("get", "(Ljava/lang/String;)Lcom/revenuecat/purchases/EntitlementInfo;", "")]
		public unsafe global::Com.Revenuecat.Purchases.EntitlementInfo Get (string identifier)
		{
			// Converts identifier into a local Java string reference, which the finally block
			// deletes after the call.
			var native_identifier = global::Android.Runtime.JNIEnv.NewString (identifier);
			const string __id = "get.(Ljava/lang/String;)Lcom/revenuecat/purchases/EntitlementInfo;";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_identifier);
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
			// Wraps the EntitlementInfo returned by get(String) as a managed peer owning the local
			// reference.
			return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.EntitlementInfo> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		} finally {
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_identifier);
		}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='EntitlementInfos']/method[@name='writeToParcel' and count(parameter)=2 and parameter[1][@type='android.os.Parcel'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("writeToParcel", "(Landroid/os/Parcel;I)V", "")]
		public unsafe void WriteToParcel (global::Android.OS.Parcel dest, global::Android.OS.ParcelableWriteFlags flags)
		{
			const string __id = "writeToParcel.(Landroid/os/Parcel;I)V";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// A null dest is passed as a null Java reference; otherwise the parcel's existing
			// handle is used and stays owned by dest.
			__args [0] = new JniArgumentValue (dest == null ? IntPtr.Zero : ((global::Java.Lang.Object) dest).Handle);
			__args [1] = new JniArgumentValue ((int) flags);
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		} finally {
			// Keeps dest reachable until writeToParcel returns, so its handle is not released
			// mid-call.
			global::System.GC.KeepAlive (dest);
		}
		}

	}
}
