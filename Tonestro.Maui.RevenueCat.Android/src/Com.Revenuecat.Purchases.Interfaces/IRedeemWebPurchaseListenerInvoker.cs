/*
 * Wraps a Java object that implements the redeem-web-purchase listener interface, so managed code
 * can call its handleResult method through JNI. It also holds the static entry point through which
 * Java calls reach a managed listener. The constructor checks the object's type and keeps its
 * runtime class as a global reference. HandleResult resolves the method ID from that class once,
 * and Dispose releases the reference.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

using Object = Java.Lang.Object;

namespace Com.Revenuecat.Purchases.Interfaces
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.revenuecat.purchases.interfaces']/interface[@name='RedeemWebPurchaseListener']"
	[Register ("com/revenuecat/purchases/interfaces/RedeemWebPurchaseListener", DoNotGenerateAcw=true)]
	internal partial class IRedeemWebPurchaseListenerInvoker : Object, IRedeemWebPurchaseListener {
		/// <summary>
		/// JNI handle of the interface class itself; Validate tests incoming objects against it.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public static new global::Com.Revenuecat.Purchases.Interfaces.IRedeemWebPurchaseListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Interfaces.IRedeemWebPurchaseListener> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor adopts the handle, so an object of the wrong type fails
		/// at once with its actual Java class name in the message.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.revenuecat.purchases.interfaces.RedeemWebPurchaseListener"));
			return handle;
		}

		/// <summary>
		/// Zeroing class_ref after the delete lets a second Dispose skip it, so the global
		/// reference is never freed twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IRedeemWebPurchaseListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// Keeps the concrete class so method IDs resolve against the real implementation. The
			// local reference dies when the native frame returns, so it is promoted to a global
			// one and then freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/interfaces/RedeemWebPurchaseListener", typeof (IRedeemWebPurchaseListenerInvoker));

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
		static Delegate? cb_handleResult_Lcom_revenuecat_purchases_interfaces_RedeemWebPurchaseListener_Result_;
		/// <summary>
		/// Built on the first request and cached in the static field. The runtime finds this method
		/// by the name in the Register attribute on HandleResult below, so it always gets the same
		/// reachable delegate.
		/// </summary>
		static Delegate GetHandleResult_Lcom_revenuecat_purchases_interfaces_RedeemWebPurchaseListener_Result_Handler ()
		{
			if (cb_handleResult_Lcom_revenuecat_purchases_interfaces_RedeemWebPurchaseListener_Result_ == null)
				cb_handleResult_Lcom_revenuecat_purchases_interfaces_RedeemWebPurchaseListener_Result_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_HandleResult_Lcom_revenuecat_purchases_interfaces_RedeemWebPurchaseListener_Result_);
			return cb_handleResult_Lcom_revenuecat_purchases_interfaces_RedeemWebPurchaseListener_Result_;
		}

		static void n_HandleResult_Lcom_revenuecat_purchases_interfaces_RedeemWebPurchaseListener_Result_ (IntPtr jnienv, IntPtr native__this, IntPtr native_result)
		{
			// Both handles are borrowed from the Java caller, so DoNotTransfer wraps them without
			// taking ownership before the managed listener is called.
			var __this = global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Interfaces.IRedeemWebPurchaseListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var result = global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Interfaces.IRedeemWebPurchaseListener.Result> (native_result, JniHandleOwnership.DoNotTransfer)!;
			__this.HandleResult (result);
		}
		#pragma warning restore 169

		IntPtr id_handleResult_Lcom_revenuecat_purchases_interfaces_RedeemWebPurchaseListener_Result_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.interfaces']/interface[@name='RedeemWebPurchaseListener']/method[@name='handleResult' and count(parameter)=1 and parameter[1][@type='com.revenuecat.purchases.interfaces.RedeemWebPurchaseListener.Result']]"
		[Register ("handleResult", "(Lcom/revenuecat/purchases/interfaces/RedeemWebPurchaseListener$Result;)V", "GetHandleResult_Lcom_revenuecat_purchases_interfaces_RedeemWebPurchaseListener_Result_Handler")]
		public unsafe void HandleResult (global::Com.Revenuecat.Purchases.Interfaces.IRedeemWebPurchaseListener.Result? result)
		{
			if (id_handleResult_Lcom_revenuecat_purchases_interfaces_RedeemWebPurchaseListener_Result_ == IntPtr.Zero)
				id_handleResult_Lcom_revenuecat_purchases_interfaces_RedeemWebPurchaseListener_Result_ = JNIEnv.GetMethodID (class_ref, "handleResult", "(Lcom/revenuecat/purchases/interfaces/RedeemWebPurchaseListener$Result;)V");
			// One slot for the single object parameter in the signature, whose trailing V marks a
			// void return. The first call fills the cached method ID just above, and later calls
			// reuse it.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (result);
			JNIEnv.CallVoidMethod (Handle, id_handleResult_Lcom_revenuecat_purchases_interfaces_RedeemWebPurchaseListener_Result_, __args);
		}

	}
}
