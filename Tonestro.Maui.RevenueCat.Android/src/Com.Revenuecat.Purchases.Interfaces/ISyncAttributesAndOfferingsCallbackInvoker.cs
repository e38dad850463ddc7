/*
 * Wraps a Java object implementing the sync-attributes-and-offerings callback, so managed code can
 * invoke its onError and onSuccess methods through JNI. It also holds the static entry points
 * through which Java invokes a managed callback. The constructor checks the object's type and pins
 * its runtime class as a global reference in class_ref. Both call methods use that reference to
 * resolve their method IDs on first use, and Dispose deletes it. Each Java method has its own
 * cached delegate and its own cached method ID.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

using Object = Java.Lang.Object;

namespace Com.Revenuecat.Purchases.Interfaces
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.revenuecat.purchases.interfaces']/interface[@name='SyncAttributesAndOfferingsCallback']"
	[Register ("com/revenuecat/purchases/interfaces/SyncAttributesAndOfferingsCallback", DoNotGenerateAcw=true)]
	internal partial class ISyncAttributesAndOfferingsCallbackInvoker : Object, ISyncAttributesAndOfferingsCallback {
		/// <summary>
		/// Handle of the callback interface class, taken from the static member table; Validate
		/// checks incoming objects against it.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public static new global::Com.Revenuecat.Purchases.Interfaces.ISyncAttributesAndOfferingsCallback? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Interfaces.ISyncAttributesAndOfferingsCallback> (handle, transfer);
		}

		/// <summary>
		/// Evaluated inside the base-constructor argument, so a mismatched object is refused before
		/// the wrapper takes ownership of its handle.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.revenuecat.purchases.interfaces.SyncAttributesAndOfferingsCallback"));
			return handle;
		}

		/// <summary>
		/// Deletes the pinned class and zeroes the field first, so repeated disposal deletes
		/// nothing twice. The base then releases the object handle.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ISyncAttributesAndOfferingsCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The concrete class is resolved here because the lookups in OnError and OnSuccess go
			// through class_ref. Promoting it to a global reference keeps it valid after this
			// native frame ends, and the temporary local reference is dropped right away.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/interfaces/SyncAttributesAndOfferingsCallback", typeof (ISyncAttributesAndOfferingsCallbackInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		IntPtr class_ref;

		#pragma warning disable 169
		static Delegate? cb_onError_Lcom_revenuecat_purchases_PurchasesError_;
		/// <summary>
		/// Lazily creates the delegate that the runtime binds to Java's onError, found through the
		/// name in the Register attribute on OnError. It is cached so it is built once and stays
		/// reachable.
		/// </summary>
		static Delegate GetOnError_Lcom_revenuecat_purchases_PurchasesError_Handler ()
		{
			if (cb_onError_Lcom_revenuecat_purchases_PurchasesError_ == null)
				cb_onError_Lcom_revenuecat_purchases_PurchasesError_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnError_Lcom_revenuecat_purchases_PurchasesError_);
			return cb_onError_Lcom_revenuecat_purchases_PurchasesError_;
		}

		static void n_OnError_Lcom_revenuecat_purchases_PurchasesError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_error)
		{
			// The handles belong to the Java caller, so both are wrapped with DoNotTransfer; the
			// error wrapper is then passed to the managed callback's OnError.
			var __this = global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Interfaces.ISyncAttributesAndOfferingsCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var error = global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesError> (native_error, JniHandleOwnership.DoNotTransfer)!;
			__this.OnError (error);
		}
		#pragma warning restore 169

		/// <summary>
		/// Zero until OnError first resolves it from class_ref; every later call on this wrapper
		/// reuses it.
		/// </summary>
		IntPtr id_onError_Lcom_revenuecat_purchases_PurchasesError_;
		#pragma warning disable 169
		static Delegate? cb_onSuccess_Lcom_revenuecat_purchases_Offerings_;
		/// <summary>
		/// Same lazy, cached creation as the error handler, here for Java's onSuccess.
		/// </summary>
		static Delegate GetOnSuccess_Lcom_revenuecat_purchases_Offerings_Handler ()
		{
			if (cb_onSuccess_Lcom_revenuecat_purchases_Offerings_ == null)
				cb_onSuccess_Lcom_revenuecat_purchases_Offerings_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnSuccess_Lcom_revenuecat_purchases_Offerings_);
			return cb_onSuccess_Lcom_revenuecat_purchases_Offerings_;
		}

		static void n_OnSuccess_Lcom_revenuecat_purchases_Offerings_ (IntPtr jnienv, IntPtr native__this, IntPtr native_offerings)
		{
			// Wraps the borrowed callback and offerings handles without taking ownership, then
			// forwards to the managed OnSuccess.
			var __this = global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Interfaces.ISyncAttributesAndOfferingsCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var offerings = global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Offerings> (native_offerings, JniHandleOwnership.DoNotTransfer)!;
			__this.OnSuccess (offerings);
		}
		#pragma warning restore 169

		IntPtr id_onSuccess_Lcom_revenuecat_purchases_Offerings_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.interfaces']/interface[@name='SyncAttributesAndOfferingsCallback']/method[@name='onError' and count(parameter)=1 and parameter[1][@type='com.revenuecat.purchases.PurchasesError']]"
		[Register ("onError", "(Lcom/revenuecat/purchases/PurchasesError;)V", "GetOnError_Lcom_revenuecat_purchases_PurchasesError_Handler")]
		public unsafe void OnError (global::Com.Revenuecat.Purchases.PurchasesError? error)
		{
			// The first call resolves onError from class_ref. Its descriptor declares one
			// PurchasesError parameter and a void return.
			if (id_onError_Lcom_revenuecat_purchases_PurchasesError_ == IntPtr.Zero)
				id_onError_Lcom_revenuecat_purchases_PurchasesError_ = JNIEnv.GetMethodID (class_ref, "onError", "(Lcom/revenuecat/purchases/PurchasesError;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (error);
			JNIEnv.CallVoidMethod (Handle, id_onError_Lcom_revenuecat_purchases_PurchasesError_, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.interfaces']/interface[@name='SyncAttributesAndOfferingsCallback']/method[@name='onSuccess' and count(parameter)=1 and parameter[1][@type='com.revenuecat.purchases.Offerings']]"
		[Register ("onSuccess", "(Lcom/revenuecat/purchases/Offerings;)V", "GetOnSuccess_Lcom_revenuecat_purchases_Offerings_Handler")]
		public unsafe void OnSuccess (global::Com.Revenuecat.Purchases.Offerings? offerings)
		{
			// Looked up lazily like onError, but cached in its own field because each Java method
			// has a distinct ID.
			if (id_onSuccess_Lcom_revenuecat_purchases_Offerings_ == IntPtr.Zero)
				id_onSuccess_Lcom_revenuecat_purchases_Offerings_ = JNIEnv.GetMethodID (class_ref, "onSuccess", "(Lcom/revenuecat/purchases/Offerings;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (offerings);
			JNIEnv.CallVoidMethod (Handle, id_onSuccess_Lcom_revenuecat_purchases_Offerings_, __args);
		}
	}
}
