/*
 * Connects the customer-info-updated listener interface across the Java–managed boundary in both
 * directions. The invoker wraps a Java listener so managed code can call its onReceived method. It
 * resolves that method's ID lazily from the object's class, which it holds as a global reference.
 * The implementor is a managed object backed by a new Java instance of its registered class. When
 * Java calls onReceived on it, it raises Handler with the stored sender and the customer info
 * wrapped in event arguments.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

using Object = Java.Lang.Object;

namespace Com.Revenuecat.Purchases.Interfaces
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.revenuecat.purchases.interfaces']/interface[@name='UpdatedCustomerInfoListener']"
	[Register ("com/revenuecat/purchases/interfaces/UpdatedCustomerInfoListener", DoNotGenerateAcw=true)]
	internal partial class IUpdatedCustomerInfoListenerInvoker : Object, IUpdatedCustomerInfoListener {
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public static new global::Com.Revenuecat.Purchases.Interfaces.IUpdatedCustomerInfoListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Interfaces.IUpdatedCustomerInfoListener> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Throws InvalidCastException when the object does not implement the listener
			// interface.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.revenuecat.purchases.interfaces.UpdatedCustomerInfoListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IUpdatedCustomerInfoListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The runtime class is promoted to a global reference so it outlives this native frame
			// and can serve later method-ID lookups.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/interfaces/UpdatedCustomerInfoListener", typeof (IUpdatedCustomerInfoListenerInvoker));

		IntPtr class_ref;

		#pragma warning disable 169
		static Delegate? cb_onReceived_Lcom_revenuecat_purchases_CustomerInfo_;
		/// <summary>
		/// Created on the first request and cached; the runtime finds this method by the name in
		/// OnReceived's Register attribute.
		/// </summary>
		static Delegate GetOnReceived_Lcom_revenuecat_purchases_CustomerInfo_Handler ()
		{
			if (cb_onReceived_Lcom_revenuecat_purchases_CustomerInfo_ == null)
				cb_onReceived_Lcom_revenuecat_purchases_CustomerInfo_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnReceived_Lcom_revenuecat_purchases_CustomerInfo_);
			return cb_onReceived_Lcom_revenuecat_purchases_CustomerInfo_;
		}

		static void n_OnReceived_Lcom_revenuecat_purchases_CustomerInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_customerInfo)
		{
			// Both handles stay owned by the Java caller (DoNotTransfer), and the customer info is
			// forwarded to the managed listener.
			var __this = global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Interfaces.IUpdatedCustomerInfoListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var customerInfo = global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.CustomerInfo> (native_customerInfo, JniHandleOwnership.DoNotTransfer)!;
			__this.OnReceived (customerInfo);
		}
		#pragma warning restore 169

		IntPtr id_onReceived_Lcom_revenuecat_purchases_CustomerInfo_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.interfaces']/interface[@name='UpdatedCustomerInfoListener']/method[@name='onReceived' and count(parameter)=1 and parameter[1][@type='com.revenuecat.purchases.CustomerInfo']]"
		[Register ("onReceived", "(Lcom/revenuecat/purchases/CustomerInfo;)V", "GetOnReceived_Lcom_revenuecat_purchases_CustomerInfo_Handler")]
		public unsafe void OnReceived (global::Com.Revenuecat.Purchases.CustomerInfo? customerInfo)
		{
			// The onReceived ID is looked up from class_ref once and reused for every later call.
			if (id_onReceived_Lcom_revenuecat_purchases_CustomerInfo_ == IntPtr.Zero)
				id_onReceived_Lcom_revenuecat_purchases_CustomerInfo_ = JNIEnv.GetMethodID (class_ref, "onReceived", "(Lcom/revenuecat/purchases/CustomerInfo;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (customerInfo);
			JNIEnv.CallVoidMethod (Handle, id_onReceived_Lcom_revenuecat_purchases_CustomerInfo_, __args);
		}

	}

	[Register ("mono/com/revenuecat/purchases/interfaces/UpdatedCustomerInfoListenerImplementor")]
	internal sealed partial class IUpdatedCustomerInfoListenerImplementor : global::Java.Lang.Object, global::Com.Revenuecat.Purchases.Interfaces.IUpdatedCustomerInfoListener {
		/// <summary>
		/// Passed as the sender argument of every raised event.
		/// </summary>
		private object sender;

		/// <summary>
		/// Multicast delegate field: OnReceived invokes it, and __IsEmpty tests it for null.
		/// </summary>
		public System.EventHandler<UpdatedCustomerInfoEventArgs> Handler;

		public unsafe IUpdatedCustomerInfoListenerImplementor (object sender)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already present means the Java instance exists. In that case no new
			// instance is created, and the sender assignment below is skipped.
			if (this.Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			// Starts creating a Java instance of this type's registered class through its
			// no-argument constructor, given by the '()V' signature.
			var __r = JniPeerMembers.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			// The handle is attached before FinishCreateInstance runs the Java constructor, so
			// that constructor call is tied to this managed peer. TransferLocalRef hands ownership
			// of the local reference to this object.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			JniPeerMembers.InstanceMethods.FinishCreateInstance (__id, this, null);
			this.sender = sender;
		}

		public void OnReceived (global::Com.Revenuecat.Purchases.CustomerInfo? customerInfo)
		{
			// The delegate is read once into a local, so the null check and the call see the same
			// value even if Handler changes in between.
			var __h = Handler;
			if (__h != null)
				__h (this.sender, new UpdatedCustomerInfoEventArgs (customerInfo));
		}

		/// <summary>
		/// True once no delegate remains in Handler, for example after the last subscriber has been
		/// removed.
		/// </summary>
		internal static bool __IsEmpty (IUpdatedCustomerInfoListenerImplementor value)
		{
			return value.Handler == null;
		}
	}
}
