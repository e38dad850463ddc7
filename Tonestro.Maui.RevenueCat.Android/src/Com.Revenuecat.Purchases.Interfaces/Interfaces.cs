using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Revenuecat.Purchases.Interfaces {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.revenuecat.purchases.interfaces']/interface[@name='ReceiveOfferingsCallback']"
	[Register ("com/revenuecat/purchases/interfaces/ReceiveOfferingsCallback", "", "")]
	public partial interface IReceiveOfferingsCallback : IJavaObject, IDisposable, IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.interfaces']/interface[@name='ReceiveOfferingsCallback']/method[@name='onError']"
		[Register ("onError", "(Lcom/revenuecat/purchases/PurchasesError;)V", "GetOnError_Lcom_revenuecat_purchases_PurchasesError_Handler")]
		void OnError (global::Com.Revenuecat.Purchases.PurchasesError error);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.interfaces']/interface[@name='ReceiveOfferingsCallback']/method[@name='onReceived']"
		[Register ("onReceived", "(Lcom/revenuecat/purchases/Offerings;)V", "GetOnReceived_Lcom_revenuecat_purchases_Offerings_Handler")]
		void OnReceived (global::Com.Revenuecat.Purchases.Offerings offerings);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.revenuecat.purchases.interfaces']/interface[@name='ReceiveCustomerInfoCallback']"
	[Register ("com/revenuecat/purchases/interfaces/ReceiveCustomerInfoCallback", "", "")]
	public partial interface IReceiveCustomerInfoCallback : IJavaObject, IDisposable, IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.interfaces']/interface[@name='ReceiveCustomerInfoCallback']/method[@name='onError']"
		[Register ("onError", "(Lcom/revenuecat/purchases/PurchasesError;)V", "GetOnError_Lcom_revenuecat_purchases_PurchasesError_Handler")]
		void OnError (global::Com.Revenuecat.Purchases.PurchasesError error);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.interfaces']/interface[@name='ReceiveCustomerInfoCallback']/method[@name='onReceived']"
		[Register ("onReceived", "(Lcom/revenuecat/purchases/CustomerInfo;)V", "GetOnReceived_Lcom_revenuecat_purchases_CustomerInfo_Handler")]
		void OnReceived (global::Com.Revenuecat.Purchases.CustomerInfo customerInfo);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.revenuecat.purchases.interfaces']/interface[@name='PurchaseErrorCallback']"
	[Register ("com/revenuecat/purchases/interfaces/PurchaseErrorCallback", "", "")]
	public partial interface IPurchaseErrorCallback : IJavaObject, IDisposable, IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.interfaces']/interface[@name='PurchaseErrorCallback']/method[@name='onError']"
		[Register ("onError", "(Lcom/revenuecat/purchases/PurchasesError;Z)V", "GetOnError_Lcom_revenuecat_purchases_PurchasesError_ZHandler")]
		void OnError (global::Com.Revenuecat.Purchases.PurchasesError error, bool userCancelled);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.revenuecat.purchases.interfaces']/interface[@name='PurchaseCallback']"
	[Register ("com/revenuecat/purchases/interfaces/PurchaseCallback", "", "")]
	public partial interface IPurchaseCallback : global::Com.Revenuecat.Purchases.Interfaces.IPurchaseErrorCallback {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.interfaces']/interface[@name='PurchaseCallback']/method[@name='onCompleted']"
		[Register ("onCompleted", "(Lcom/revenuecat/purchases/models/StoreTransaction;Lcom/revenuecat/purchases/CustomerInfo;)V", "GetOnCompleted_Lcom_revenuecat_purchases_models_StoreTransaction_Lcom_revenuecat_purchases_CustomerInfo_Handler")]
		void OnCompleted (global::Com.Revenuecat.Purchases.Models.StoreTransaction storeTransaction, global::Com.Revenuecat.Purchases.CustomerInfo customerInfo);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.revenuecat.purchases.interfaces']/interface[@name='UpdatedCustomerInfoListener']"
	[Register ("com/revenuecat/purchases/interfaces/UpdatedCustomerInfoListener", "", "Com.Revenuecat.Purchases.Interfaces.IUpdatedCustomerInfoListenerInvoker")]
	public partial interface IUpdatedCustomerInfoListener : IJavaObject, IDisposable, IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.interfaces']/interface[@name='UpdatedCustomerInfoListener']/method[@name='onReceived']"
		[Register ("onReceived", "(Lcom/revenuecat/purchases/CustomerInfo;)V", "GetOnReceived_Lcom_revenuecat_purchases_CustomerInfo_Handler:Com.Revenuecat.Purchases.Interfaces.IUpdatedCustomerInfoListenerInvoker, Tonestro.Maui.RevenueCat.Android")]
		void OnReceived (global::Com.Revenuecat.Purchases.CustomerInfo? customerInfo);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.revenuecat.purchases.interfaces']/interface[@name='UpdatedCustomerInfoListener']/method[@name='onReceived']"
	public partial class UpdatedCustomerInfoEventArgs : global::System.EventArgs {

		public UpdatedCustomerInfoEventArgs (global::Com.Revenuecat.Purchases.CustomerInfo? customerInfo)
		{
			this.customerInfo = customerInfo;
		}

		global::Com.Revenuecat.Purchases.CustomerInfo? customerInfo;
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.revenuecat.purchases.interfaces']/interface[@name='GetStoreProductsCallback']"
	[Register ("com/revenuecat/purchases/interfaces/GetStoreProductsCallback", "", "Com.Revenuecat.Purchases.Interfaces.IGetStoreProductsCallbackInvoker")]
	public partial interface IGetStoreProductsCallback : IJavaObject, IDisposable, IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.interfaces']/interface[@name='GetStoreProductsCallback']/method[@name='onError']"
		[Register ("onError", "(Lcom/revenuecat/purchases/PurchasesError;)V", "GetOnError_Lcom_revenuecat_purchases_PurchasesError_Handler:Com.Revenuecat.Purchases.Interfaces.IGetStoreProductsCallbackInvoker, Tonestro.Maui.RevenueCat.Android")]
		void OnError (global::Com.Revenuecat.Purchases.PurchasesError error);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.interfaces']/interface[@name='GetStoreProductsCallback']/method[@name='onReceived']"
		[Register ("onReceived", "(Ljava/util/List;)V", "GetOnReceived_Ljava_util_List_Handler:Com.Revenuecat.Purchases.Interfaces.IGetStoreProductsCallbackInvoker, Tonestro.Maui.RevenueCat.Android")]
		void OnReceived (global::System.Collections.Generic.IList<global::Com.Revenuecat.Purchases.Models.IStoreProduct> storeProducts);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.revenuecat.purchases.interfaces']/interface[@name='LogInCallback']"
	[Register ("com/revenuecat/purchases/interfaces/LogInCallback", "", "Com.Revenuecat.Purchases.Interfaces.ILogInCallbackInvoker")]
	public partial interface ILogInCallback : IJavaObject, IDisposable, IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.interfaces']/interface[@name='LogInCallback']/method[@name='onError']"
		[Register ("onError", "(Lcom/revenuecat/purchases/PurchasesError;)V", "GetOnError_Lcom_revenuecat_purchases_PurchasesError_Handler:Com.Revenuecat.Purchases.Interfaces.ILogInCallbackInvoker, Tonestro.Maui.RevenueCat.Android")]
		void OnError (global::Com.Revenuecat.Purchases.PurchasesError error);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.interfaces']/interface[@name='LogInCallback']/method[@name='onReceived']"
		[Register ("onReceived", "(Lcom/revenuecat/purchases/CustomerInfo;Z)V", "GetOnReceived_Lcom_revenuecat_purchases_CustomerInfo_ZHandler:Com.Revenuecat.Purchases.Interfaces.ILogInCallbackInvoker, Tonestro.Maui.RevenueCat.Android")]
		void OnReceived (global::Com.Revenuecat.Purchases.CustomerInfo customerInfo, bool created);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.revenuecat.purchases.interfaces']/interface[@name='SyncPurchasesCallback']"
	[Register ("com/revenuecat/purchases/interfaces/SyncPurchasesCallback", "", "Com.Revenuecat.Purchases.Interfaces.ISyncPurchasesCallbackInvoker")]
	public partial interface ISyncPurchasesCallback : IJavaObject, IDisposable, IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.interfaces']/interface[@name='SyncPurchasesCallback']/method[@name='onError']"
		[Register ("onError", "(Lcom/revenuecat/purchases/PurchasesError;)V", "GetOnError_Lcom_revenuecat_purchases_PurchasesError_Handler:Com.Revenuecat.Purchases.Interfaces.ISyncPurchasesCallbackInvoker, Tonestro.Maui.RevenueCat.Android")]
		void OnError (global::Com.Revenuecat.Purchases.PurchasesError error);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.interfaces']/interface[@name='SyncPurchasesCallback']/method[@name='onSuccess']"
		[Register ("onSuccess", "(Lcom/revenuecat/purchases/CustomerInfo;)V", "GetOnSuccess_Lcom_revenuecat_purchases_CustomerInfo_Handler:Com.Revenuecat.Purchases.Interfaces.ISyncPurchasesCallbackInvoker, Tonestro.Maui.RevenueCat.Android")]
		void OnSuccess (global::Com.Revenuecat.Purchases.CustomerInfo? customerInfo);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.revenuecat.purchases.interfaces']/interface[@name='SyncAttributesAndOfferingsCallback']"
	[Register ("com/revenuecat/purchases/interfaces/SyncAttributesAndOfferingsCallback", "", "Com.Revenuecat.Purchases.Interfaces.ISyncAttributesAndOfferingsCallbackInvoker")]
	public partial interface ISyncAttributesAndOfferingsCallback : IJavaObject, IDisposable, IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.interfaces']/interface[@name='SyncAttributesAndOfferingsCallback']/method[@name='onError']"
		[Register ("onError", "(Lcom/revenuecat/purchases/PurchasesError;)V", "GetOnError_Lcom_revenuecat_purchases_PurchasesError_Handler:Com.Revenuecat.Purchases.Interfaces.ISyncAttributesAndOfferingsCallbackInvoker, Tonestro.Maui.RevenueCat.Android")]
		void OnError (global::Com.Revenuecat.Purchases.PurchasesError error);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.interfaces']/interface[@name='SyncAttributesAndOfferingsCallback']/method[@name='onSuccess']"
		[Register ("onSuccess", "(Lcom/revenuecat/purchases/Offerings;)V", "GetOnSuccess_Lcom_revenuecat_purchases_Offerings_Handler:Com.Revenuecat.Purchases.Interfaces.ISyncAttributesAndOfferingsCallbackInvoker, Tonestro.Maui.RevenueCat.Android")]
		void OnSuccess (global::Com.Revenuecat.Purchases.Offerings? offerings);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.revenuecat.purchases.interfaces']/interface[@name='RedeemWebPurchaseListener']"
	[Register ("com/revenuecat/purchases/interfaces/RedeemWebPurchaseListener", "", "Com.Revenuecat.Purchases.Interfaces.IRedeemWebPurchaseListenerInvoker")]
	public partial interface IRedeemWebPurchaseListener : IJavaObject, IDisposable, IJavaPeerable {
		// Metadata.xml XPath class reference: path="/api/package[@name='com.revenuecat.purchases.interfaces']/class[@name='RedeemWebPurchaseListener.Result']"
		[global::Android.Runtime.Register ("com/revenuecat/purchases/interfaces/RedeemWebPurchaseListener$Result", DoNotGenerateAcw=true)]
		public partial class Result : global::Java.Lang.Object {
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/interfaces/RedeemWebPurchaseListener$Result", typeof (Result));

			internal static new IntPtr class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			protected Result (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.interfaces']/interface[@name='RedeemWebPurchaseListener']/method[@name='handleResult']"
		[Register ("handleResult", "(Lcom/revenuecat/purchases/interfaces/RedeemWebPurchaseListener$Result;)V", "GetHandleResult_Lcom_revenuecat_purchases_interfaces_RedeemWebPurchaseListener_Result_Handler:Com.Revenuecat.Purchases.Interfaces.IRedeemWebPurchaseListenerInvoker, Tonestro.Maui.RevenueCat.Android")]
		void HandleResult (global::Com.Revenuecat.Purchases.Interfaces.IRedeemWebPurchaseListener.Result? result);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.revenuecat.purchases.interfaces']/interface[@name='Callback']"
	[Register ("com/revenuecat/purchases/interfaces/Callback", "", "")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
	public partial interface ICallback : IJavaObject, IDisposable, IJavaPeerable {
	}

	[global::Android.Runtime.Register ("com/revenuecat/purchases/interfaces/GetAmazonLWAConsentStatusCallback", DoNotGenerateAcw=true)]
	internal partial class IGetAmazonLWAConsentStatusCallbackInvoker : global::Java.Lang.Object, IGetAmazonLWAConsentStatusCallback {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/interfaces/GetAmazonLWAConsentStatusCallback", typeof (IGetAmazonLWAConsentStatusCallbackInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		IntPtr class_ref;

		public static IGetAmazonLWAConsentStatusCallback? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IGetAmazonLWAConsentStatusCallback> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.revenuecat.purchases.interfaces.GetAmazonLWAConsentStatusCallback"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IGetAmazonLWAConsentStatusCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		public unsafe void OnError (global::Com.Revenuecat.Purchases.PurchasesError p0)
		{
			const string __id = "onError.(Lcom/revenuecat/purchases/PurchasesError;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		}

		public unsafe void OnSuccess (global::Com.Revenuecat.Purchases.AmazonLWAConsentStatus p0)
		{
			const string __id = "onSuccess.(Lcom/revenuecat/purchases/AmazonLWAConsentStatus;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		}
	}
}
