/*
 * Bridges a Java listener interface to .NET delegates: an instance is backed by a Java object, and
 * when Java invokes one of its callbacks, the call is forwarded to whichever handler field is set.
 * Each callback reads its handler once and, if one is present, invokes it with the stored sender
 * and new event arguments built from the Java parameters. Callbacks without parameters pass a
 * plain EventArgs. __IsEmpty lets an owner tell when no handlers remain.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;
using Com.Revenuecat.Purchases;


namespace Com.Revenuecat.Purchases.Customercenter {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.revenuecat.purchases.customercenter']/interface[@name='CustomerCenterListener']"
	[Register ("mono/com/revenuecat/purchases/customercenter/CustomerCenterListenerImplementor")]
	internal sealed class ICustomerCenterListenerImplementor : global::Java.Lang.Object, ICustomerCenterListener {
		/// <summary>
		/// Passed as the sender to every handler; it is assigned only after the Java instance has
		/// been created.
		/// </summary>
		object? sender;
		/// <summary>
		/// Handlers are public fields rather than events, so the owner combines and removes
		/// delegates directly; a null field means that callback is dropped.
		/// </summary>
		public global::System.EventHandler<CustomActionSelectedEventArgs>? OnCustomActionSelectedHandler;
		public global::System.EventHandler<FeedbackSurveyCompletedEventArgs>? OnFeedbackSurveyCompletedHandler;
		public global::System.EventHandler<ManagementOptionSelectedEventArgs>? OnManagementOptionSelectedHandler;
		public global::System.EventHandler<RestoreCompletedEventArgs>? OnRestoreCompletedHandler;
		public global::System.EventHandler<RestoreFailedEventArgs>? OnRestoreFailedHandler;
		public global::System.EventHandler? OnRestoreStartedHandler;
		public global::System.EventHandler? OnShowingManageSubscriptionsHandler;

		public unsafe ICustomerCenterListenerImplementor (object? sender)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java instance already backs this object, so none is created
			// here.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Creates the Java instance of the type registered for this class through its
				// no-argument constructor, then binds the handle to this wrapper.
				JniObjectReference o = JniPeerMembers.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				JniPeerMembers.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
			this.sender = sender;
		}

		public void OnCustomActionSelected (string actionIdentifier, string? purchaseIdentifier)
		{
			// Copying to a local means the null check and the call see the same delegate, even if
			// the field is cleared in between.
			var __h = OnCustomActionSelectedHandler;
			if (__h != null)
				__h (sender, new CustomActionSelectedEventArgs (actionIdentifier, purchaseIdentifier));
		}

		public void OnFeedbackSurveyCompleted (string? feedbackSurveyOptionId)
		{
			var __h = OnFeedbackSurveyCompletedHandler;
			if (__h != null)
				__h (sender, new FeedbackSurveyCompletedEventArgs (feedbackSurveyOptionId));
		}

		public void OnManagementOptionSelected (global::Com.Revenuecat.Purchases.Customercenter.ICustomerCenterManagementOption? action)
		{
			var __h = OnManagementOptionSelectedHandler;
			// The ! passes a null action through unchanged, so handlers may receive null.
			if (__h != null)
				__h (sender, new ManagementOptionSelectedEventArgs (action!));
		}

		public void OnRestoreCompleted (global::Com.Revenuecat.Purchases.CustomerInfo? customerInfo)
		{
			var __h = OnRestoreCompletedHandler;
			// A null customerInfo from Java is passed on as is.
			if (__h != null)
				__h (sender, new RestoreCompletedEventArgs (customerInfo!));
		}

		public void OnRestoreFailed (global::Com.Revenuecat.Purchases.PurchasesError? error)
		{
			var __h = OnRestoreFailedHandler;
			if (__h != null)
				__h (sender, new RestoreFailedEventArgs (error!));
		}

		public void OnRestoreStarted ()
		{
			var __h = OnRestoreStartedHandler;
			if (__h != null)
				__h (sender, new global::System.EventArgs ());
		}

		public void OnShowingManageSubscriptions ()
		{
			var __h = OnShowingManageSubscriptionsHandler;
			if (__h != null)
				__h (sender, new global::System.EventArgs ());
		}

		internal static bool __IsEmpty (ICustomerCenterListenerImplementor value)
		{
			// True only when all seven handler fields are null, meaning no callback would reach
			// managed code.
			return value.OnCustomActionSelectedHandler == null && value.OnFeedbackSurveyCompletedHandler == null && value.OnManagementOptionSelectedHandler == null && value.OnRestoreCompletedHandler == null && value.OnRestoreFailedHandler == null && value.OnRestoreStartedHandler == null && value.OnShowingManageSubscriptionsHandler == null;
		}
	}
}
