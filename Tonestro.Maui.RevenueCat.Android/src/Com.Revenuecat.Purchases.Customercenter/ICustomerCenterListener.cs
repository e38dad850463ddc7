/*
 * Binds a Java listener interface for customer-center events to .NET, in both directions. When
 * Java calls a method on a managed implementation, the runtime calls the handler getter named in
 * that method's Register attribute to get a cached native delegate. That delegate's static n_
 * method recovers the managed instance from the JNI handle, converts the arguments and calls the
 * interface method. When managed code calls an interface method, its default body converts the
 * arguments to JNI values and invokes the matching Java method virtually through the shared
 * _members table. Every event repeats this same trio of cached delegate, static callback and
 * default body.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;
using Com.Revenuecat.Purchases;

namespace Com.Revenuecat.Purchases.Customercenter
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.revenuecat.purchases.customercenter']/interface[@name='CustomerCenterListener']"
	[Register ("com/revenuecat/purchases/customercenter/CustomerCenterListener", "", "Com.Revenuecat.Purchases.Customercenter.ICustomerCenterListenerInvoker")]
	public interface ICustomerCenterListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{
		/// <summary>
		/// Shared lookup table used by every outbound call below. The final true marks the Java
		/// type as an interface, and each __id string is resolved against it by method name plus
		/// JNI signature.
		/// </summary>
		private static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/customercenter/CustomerCenterListener", typeof (ICustomerCenterListener), true);

		/// <summary>
		/// Holds the delegate after it is first created, so repeated registrations get the same
		/// instance. It also stays reachable for as long as native code may call through it; it is
		/// null until the getter first runs.
		/// </summary>
		private static Delegate? cb_onCustomActionSelected_Ljava_lang_String_Ljava_lang_String_;

		/// <summary>
		/// The Register attribute on OnCustomActionSelected names this getter, and the runtime
		/// calls it to get the native entry point. The wrapped delegate is built only on the first
		/// call and returned from the field afterwards.
		/// </summary>
		private static Delegate GetOnCustomActionSelected_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_onCustomActionSelected_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_onCustomActionSelected_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLL_V (n_OnCustomActionSelected_Ljava_lang_String_Ljava_lang_String_));
			return cb_onCustomActionSelected_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Entry point Java reaches through the registered delegate: the JNI environment and the
		/// Java receiver come first, then one handle per Java parameter in declaration order.
		/// </summary>
		private static void n_OnCustomActionSelected_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_actionIdentifier, IntPtr native_purchaseIdentifier)
		{
			// DoNotTransfer leaves the JNI reference owned by the caller, so the wrapper neither
			// deletes the handle nor takes it over. The result is asserted non-null, so if no peer
			// is found, the call below throws NullReferenceException.
			var __this = global::Java.Lang.Object.GetObject<ICustomerCenterListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Copies the Java string into a managed string, and a null handle yields null. The !
			// on the call below only silences the nullable warning; it does not check the value.
			var actionIdentifier = JNIEnv.GetString (native_actionIdentifier, JniHandleOwnership.DoNotTransfer);
			var purchaseIdentifier = JNIEnv.GetString (native_purchaseIdentifier, JniHandleOwnership.DoNotTransfer);
			// Dispatches through the interface, so the implementing class's own member receives
			// the event.
			__this.OnCustomActionSelected (actionIdentifier!, purchaseIdentifier);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.customercenter']/interface[@name='CustomerCenterListener']/method[@name='onCustomActionSelected' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("onCustomActionSelected", "(Ljava/lang/String;Ljava/lang/String;)V", "GetOnCustomActionSelected_Ljava_lang_String_Ljava_lang_String_Handler:Com.Revenuecat.Purchases.Customercenter.ICustomerCenterListener, Tonestro.Maui.RevenueCat.Android")]
		unsafe void OnCustomActionSelected (string actionIdentifier, string? purchaseIdentifier)
		{
			// Method name joined to its JNI descriptor (two String parameters, void return), which
			// _members uses to find the Java method.
			const string __id = "onCustomActionSelected.(Ljava/lang/String;Ljava/lang/String;)V";
			// Each NewString creates a JNI local reference that the finally block must release.
			// Both are created before the try, so both exist by the time cleanup runs.
			IntPtr native_actionIdentifier = JNIEnv.NewString (actionIdentifier);
			IntPtr native_purchaseIdentifier = JNIEnv.NewString (purchaseIdentifier);
			try {
				// One slot per Java parameter, filled in declaration order: index 0 is the action
				// identifier and index 1 is the purchase identifier. The stack allocation is why
				// the method is marked unsafe.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_actionIdentifier);
				__args [1] = new JniArgumentValue (native_purchaseIdentifier);
				// Virtual dispatch on the Java object behind this, so the Java-side implementation
				// of the method runs.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Runs whether or not the call throws, so repeated calls do not accumulate local
				// references in the thread's JNI local reference table.
				JNIEnv.DeleteLocalRef (native_actionIdentifier);
				JNIEnv.DeleteLocalRef (native_purchaseIdentifier);
			}
		}

		/// <summary>
		/// Same lazy caching as above, for the callback that carries one survey option string.
		/// </summary>
		private static Delegate? cb_onFeedbackSurveyCompleted_Ljava_lang_String_;

		private static Delegate GetOnFeedbackSurveyCompleted_Ljava_lang_String_Handler ()
		{
			if (cb_onFeedbackSurveyCompleted_Ljava_lang_String_ == null)
				cb_onFeedbackSurveyCompleted_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_OnFeedbackSurveyCompleted_Ljava_lang_String_));
			return cb_onFeedbackSurveyCompleted_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path for a finished survey. Unlike the action callback, the string stays
		/// nullable and no ! is applied before forwarding.
		/// </summary>
		private static void n_OnFeedbackSurveyCompleted_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_feedbackSurveyOptionId)
		{
			var __this = global::Java.Lang.Object.GetObject<ICustomerCenterListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var feedbackSurveyOptionId = JNIEnv.GetString (native_feedbackSurveyOptionId, JniHandleOwnership.DoNotTransfer);
			__this.OnFeedbackSurveyCompleted (feedbackSurveyOptionId);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.customercenter']/interface[@name='CustomerCenterListener']/method[@name='onFeedbackSurveyCompleted' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("onFeedbackSurveyCompleted", "(Ljava/lang/String;)V", "GetOnFeedbackSurveyCompleted_Ljava_lang_String_Handler:Com.Revenuecat.Purchases.Customercenter.ICustomerCenterListener, Tonestro.Maui.RevenueCat.Android")]
		unsafe void OnFeedbackSurveyCompleted (string? feedbackSurveyOptionId)
		{
			const string __id = "onFeedbackSurveyCompleted.(Ljava/lang/String;)V";
			// A null option id still reaches Java as a null reference, and the finally block
			// deletes it the same way.
			IntPtr native_feedbackSurveyOptionId = JNIEnv.NewString (feedbackSurveyOptionId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_feedbackSurveyOptionId);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_feedbackSurveyOptionId);
			}
		}

		/// <summary>
		/// Cached delegate for management-option selection, whose argument is a Java object rather
		/// than a string.
		/// </summary>
		private static Delegate? cb_onManagementOptionSelected_Lcom_revenuecat_purchases_customercenter_CustomerCenterManagementOption_;

		private static Delegate GetOnManagementOptionSelected_Lcom_revenuecat_purchases_customercenter_CustomerCenterManagementOption_Handler ()
		{
			if (cb_onManagementOptionSelected_Lcom_revenuecat_purchases_customercenter_CustomerCenterManagementOption_ == null)
				cb_onManagementOptionSelected_Lcom_revenuecat_purchases_customercenter_CustomerCenterManagementOption_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_OnManagementOptionSelected_Lcom_revenuecat_purchases_customercenter_CustomerCenterManagementOption_));
			return cb_onManagementOptionSelected_Lcom_revenuecat_purchases_customercenter_CustomerCenterManagementOption_;
		}

		/// <summary>
		/// Converts the option handle to its managed interface wrapper before forwarding it.
		/// </summary>
		private static void n_OnManagementOptionSelected_Lcom_revenuecat_purchases_customercenter_CustomerCenterManagementOption_ (IntPtr jnienv, IntPtr native__this, IntPtr native_action)
		{
			var __this = global::Java.Lang.Object.GetObject<ICustomerCenterListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the managed peer for the handle, or null for a null handle. The reference
			// stays owned by the Java caller.
			var action = global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Customercenter.ICustomerCenterManagementOption> (native_action, JniHandleOwnership.DoNotTransfer);
			__this.OnManagementOptionSelected (action);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.customercenter']/interface[@name='CustomerCenterListener']/method[@name='onManagementOptionSelected' and count(parameter)=1 and parameter[1][@type='com.revenuecat.purchases.customercenter.CustomerCenterManagementOption']]"
		[global::Android.Runtime.Register ("onManagementOptionSelected", "(Lcom/revenuecat/purchases/customercenter/CustomerCenterManagementOption;)V", "GetOnManagementOptionSelected_Lcom_revenuecat_purchases_customercenter_CustomerCenterManagementOption_Handler:Com.Revenuecat.Purchases.Customercenter.ICustomerCenterListener, Tonestro.Maui.RevenueCat.Android")]
		unsafe void OnManagementOptionSelected (global::Com.Revenuecat.Purchases.Customercenter.ICustomerCenterManagementOption? action)
		{
			const string __id = "onManagementOptionSelected.(Lcom/revenuecat/purchases/customercenter/CustomerCenterManagementOption;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The cast requires the implementation to derive from Java.Lang.Object; otherwise
				// it throws InvalidCastException before the Java call. A null action becomes
				// IntPtr.Zero, which Java receives as null.
				__args [0] = new JniArgumentValue ((action == null) ? IntPtr.Zero : ((global::Java.Lang.Object) action).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the managed wrapper, and so its handle, alive until the Java call has
				// returned. No local reference was created here, so nothing needs deleting.
				global::System.GC.KeepAlive (action);
			}
		}

		/// <summary>
		/// Cached delegate for the restore-completed callback.
		/// </summary>
		private static Delegate? cb_onRestoreCompleted_Lcom_revenuecat_purchases_CustomerInfo_;

		private static Delegate GetOnRestoreCompleted_Lcom_revenuecat_purchases_CustomerInfo_Handler ()
		{
			if (cb_onRestoreCompleted_Lcom_revenuecat_purchases_CustomerInfo_ == null)
				cb_onRestoreCompleted_Lcom_revenuecat_purchases_CustomerInfo_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_OnRestoreCompleted_Lcom_revenuecat_purchases_CustomerInfo_));
			return cb_onRestoreCompleted_Lcom_revenuecat_purchases_CustomerInfo_;
		}

		/// <summary>
		/// Converts the customer info handle to its managed wrapper, which may be null, before
		/// forwarding it.
		/// </summary>
		private static void n_OnRestoreCompleted_Lcom_revenuecat_purchases_CustomerInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_customerInfo)
		{
			var __this = global::Java.Lang.Object.GetObject<ICustomerCenterListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var customerInfo = global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.CustomerInfo> (native_customerInfo, JniHandleOwnership.DoNotTransfer);
			__this.OnRestoreCompleted (customerInfo);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.customercenter']/interface[@name='CustomerCenterListener']/method[@name='onRestoreCompleted' and count(parameter)=1 and parameter[1][@type='com.revenuecat.purchases.CustomerInfo']]"
		[global::Android.Runtime.Register ("onRestoreCompleted", "(Lcom/revenuecat/purchases/CustomerInfo;)V", "GetOnRestoreCompleted_Lcom_revenuecat_purchases_CustomerInfo_Handler:Com.Revenuecat.Purchases.Customercenter.ICustomerCenterListener, Tonestro.Maui.RevenueCat.Android")]
		unsafe void OnRestoreCompleted (global::Com.Revenuecat.Purchases.CustomerInfo? customerInfo)
		{
			const string __id = "onRestoreCompleted.(Lcom/revenuecat/purchases/CustomerInfo;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Passes the wrapper's existing handle instead of creating a new reference, which
				// is why the cleanup below only calls KeepAlive.
				__args [0] = new JniArgumentValue ((customerInfo == null) ? IntPtr.Zero : customerInfo.Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (customerInfo);
			}
		}

		/// <summary>
		/// Cached delegate for the restore-failed callback.
		/// </summary>
		private static Delegate? cb_onRestoreFailed_Lcom_revenuecat_purchases_PurchasesError_;

		private static Delegate GetOnRestoreFailed_Lcom_revenuecat_purchases_PurchasesError_Handler ()
		{
			if (cb_onRestoreFailed_Lcom_revenuecat_purchases_PurchasesError_ == null)
				cb_onRestoreFailed_Lcom_revenuecat_purchases_PurchasesError_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_OnRestoreFailed_Lcom_revenuecat_purchases_PurchasesError_));
			return cb_onRestoreFailed_Lcom_revenuecat_purchases_PurchasesError_;
		}

		private static void n_OnRestoreFailed_Lcom_revenuecat_purchases_PurchasesError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_error)
		{
			var __this = global::Java.Lang.Object.GetObject<ICustomerCenterListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the Java error object without taking ownership of its reference, and a null
			// handle gives null.
			var error = global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesError> (native_error, JniHandleOwnership.DoNotTransfer);
			__this.OnRestoreFailed (error);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.customercenter']/interface[@name='CustomerCenterListener']/method[@name='onRestoreFailed' and count(parameter)=1 and parameter[1][@type='com.revenuecat.purchases.PurchasesError']]"
		[global::Android.Runtime.Register ("onRestoreFailed", "(Lcom/revenuecat/purchases/PurchasesError;)V", "GetOnRestoreFailed_Lcom_revenuecat_purchases_PurchasesError_Handler:Com.Revenuecat.Purchases.Customercenter.ICustomerCenterListener, Tonestro.Maui.RevenueCat.Android")]
		unsafe void OnRestoreFailed (global::Com.Revenuecat.Purchases.PurchasesError? error)
		{
			const string __id = "onRestoreFailed.(Lcom/revenuecat/purchases/PurchasesError;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null error is sent as IntPtr.Zero; otherwise the wrapper's own handle is used.
				__args [0] = new JniArgumentValue ((error == null) ? IntPtr.Zero : error.Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the error wrapper from being collected mid-call, so its handle stays valid
				// while Java reads it.
				global::System.GC.KeepAlive (error);
			}
		}

		/// <summary>
		/// Cached delegate for the parameterless restore-started callback; its native signature
		/// carries only the environment and receiver pointers.
		/// </summary>
		private static Delegate? cb_onRestoreStarted;

		private static Delegate GetOnRestoreStartedHandler ()
		{
			if (cb_onRestoreStarted == null)
				cb_onRestoreStarted = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_OnRestoreStarted));
			return cb_onRestoreStarted;
		}

		/// <summary>
		/// With no parameters, the only conversion is looking up the managed instance for the
		/// receiver handle.
		/// </summary>
		private static void n_OnRestoreStarted (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<ICustomerCenterListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnRestoreStarted ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.customercenter']/interface[@name='CustomerCenterListener']/method[@name='onRestoreStarted' and count(parameter)=0]"
		[global::Android.Runtime.Register ("onRestoreStarted", "()V", "GetOnRestoreStartedHandler:Com.Revenuecat.Purchases.Customercenter.ICustomerCenterListener, Tonestro.Maui.RevenueCat.Android")]
		unsafe void OnRestoreStarted ()
		{
			const string __id = "onRestoreStarted.()V";
			// With no arguments, null is passed instead of an argument array, so no stack
			// allocation or cleanup is needed.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Cached delegate for the parameterless manage-subscriptions callback, built on first
		/// request like the others.
		/// </summary>
		private static Delegate? cb_onShowingManageSubscriptions;

		private static Delegate GetOnShowingManageSubscriptionsHandler ()
		{
			if (cb_onShowingManageSubscriptions == null)
				cb_onShowingManageSubscriptions = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_OnShowingManageSubscriptions));
			return cb_onShowingManageSubscriptions;
		}

		/// <summary>
		/// Recovers the managed listener from the receiver handle and forwards the event with no
		/// arguments.
		/// </summary>
		private static void n_OnShowingManageSubscriptions (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<ICustomerCenterListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnShowingManageSubscriptions ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.customercenter']/interface[@name='CustomerCenterListener']/method[@name='onShowingManageSubscriptions' and count(parameter)=0]"
		[global::Android.Runtime.Register ("onShowingManageSubscriptions", "()V", "GetOnShowingManageSubscriptionsHandler:Com.Revenuecat.Purchases.Customercenter.ICustomerCenterListener, Tonestro.Maui.RevenueCat.Android")]
		unsafe void OnShowingManageSubscriptions ()
		{
			const string __id = "onShowingManageSubscriptions.()V";
			// Invokes the Java method virtually with no arguments, so whichever Java
			// implementation backs this object handles the event.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}
	}
}
