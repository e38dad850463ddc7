// Binding types of the Amazon IAP SDK's model package that the binding names and none of its files defines (generated
// style): the objects the internal builders take and build, with the members the README example calls.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Amazon.Device.Iap.Model {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amazon.device.iap.model']/class[@name='ProductDataResponse']"
	[global::Android.Runtime.Register ("com/amazon/device/iap/model/ProductDataResponse", DoNotGenerateAcw=true)]
	public sealed partial class ProductDataResponse : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amazon/device/iap/model/ProductDataResponse", typeof (ProductDataResponse));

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

		internal ProductDataResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.amazon.device.iap.model']/class[@name='ProductDataResponse.RequestStatus']"
		[global::Android.Runtime.Register ("com/amazon/device/iap/model/ProductDataResponse$RequestStatus", DoNotGenerateAcw=true)]
		public sealed partial class RequestStatus : global::Java.Lang.Enum {
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/amazon/device/iap/model/ProductDataResponse$RequestStatus", typeof (RequestStatus));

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

			internal RequestStatus (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.amazon.device.iap.model']/class[@name='ProductDataResponse.RequestStatus']/field[@name='SUCCESSFUL']"
			[Register ("SUCCESSFUL")]
			public static global::Com.Amazon.Device.Iap.Model.ProductDataResponse.RequestStatus Successful {
				get {
					const string __id = "SUCCESSFUL.Lcom/amazon/device/iap/model/ProductDataResponse$RequestStatus;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Iap.Model.ProductDataResponse.RequestStatus> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.amazon.device.iap.model']/class[@name='ProductDataResponse.RequestStatus']/field[@name='FAILED']"
			[Register ("FAILED")]
			public static global::Com.Amazon.Device.Iap.Model.ProductDataResponse.RequestStatus Failed {
				get {
					const string __id = "FAILED.Lcom/amazon/device/iap/model/ProductDataResponse$RequestStatus;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Iap.Model.ProductDataResponse.RequestStatus> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.amazon.device.iap.model']/class[@name='ProductDataResponse.RequestStatus']/field[@name='NOT_SUPPORTED']"
			[Register ("NOT_SUPPORTED")]
			public static global::Com.Amazon.Device.Iap.Model.ProductDataResponse.RequestStatus NotSupported {
				get {
					const string __id = "NOT_SUPPORTED.Lcom/amazon/device/iap/model/ProductDataResponse$RequestStatus;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Iap.Model.ProductDataResponse.RequestStatus> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amazon.device.iap.model']/class[@name='PurchaseResponse']"
	[global::Android.Runtime.Register ("com/amazon/device/iap/model/PurchaseResponse", DoNotGenerateAcw=true)]
	public sealed partial class PurchaseResponse : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amazon/device/iap/model/PurchaseResponse", typeof (PurchaseResponse));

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

		internal PurchaseResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.iap.model']/class[@name='PurchaseResponse']/method[@name='getReceipt' and count(parameter)=0]"
		public unsafe global::Com.Amazon.Device.Iap.Model.Receipt Receipt {
			[Register ("getReceipt", "()Lcom/amazon/device/iap/model/Receipt;", "")]
			get {
				const string __id = "getReceipt.()Lcom/amazon/device/iap/model/Receipt;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Iap.Model.Receipt> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.iap.model']/class[@name='PurchaseResponse']/method[@name='getRequestStatus' and count(parameter)=0]"
		[Register ("getRequestStatus", "()Lcom/amazon/device/iap/model/PurchaseResponse$RequestStatus;", "")]
		public unsafe global::Com.Amazon.Device.Iap.Model.PurchaseResponse.RequestStatus GetRequestStatus ()
		{
			const string __id = "getRequestStatus.()Lcom/amazon/device/iap/model/PurchaseResponse$RequestStatus;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Iap.Model.PurchaseResponse.RequestStatus> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.amazon.device.iap.model']/class[@name='PurchaseResponse.RequestStatus']"
		[global::Android.Runtime.Register ("com/amazon/device/iap/model/PurchaseResponse$RequestStatus", DoNotGenerateAcw=true)]
		public sealed partial class RequestStatus : global::Java.Lang.Enum {
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/amazon/device/iap/model/PurchaseResponse$RequestStatus", typeof (RequestStatus));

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

			internal RequestStatus (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.amazon.device.iap.model']/class[@name='PurchaseResponse.RequestStatus']/field[@name='SUCCESSFUL']"
			[Register ("SUCCESSFUL")]
			public static global::Com.Amazon.Device.Iap.Model.PurchaseResponse.RequestStatus Successful {
				get {
					const string __id = "SUCCESSFUL.Lcom/amazon/device/iap/model/PurchaseResponse$RequestStatus;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Iap.Model.PurchaseResponse.RequestStatus> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.amazon.device.iap.model']/class[@name='PurchaseResponse.RequestStatus']/field[@name='FAILED']"
			[Register ("FAILED")]
			public static global::Com.Amazon.Device.Iap.Model.PurchaseResponse.RequestStatus Failed {
				get {
					const string __id = "FAILED.Lcom/amazon/device/iap/model/PurchaseResponse$RequestStatus;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Iap.Model.PurchaseResponse.RequestStatus> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.amazon.device.iap.model']/class[@name='PurchaseResponse.RequestStatus']/field[@name='NOT_SUPPORTED']"
			[Register ("NOT_SUPPORTED")]
			public static global::Com.Amazon.Device.Iap.Model.PurchaseResponse.RequestStatus NotSupported {
				get {
					const string __id = "NOT_SUPPORTED.Lcom/amazon/device/iap/model/PurchaseResponse$RequestStatus;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Iap.Model.PurchaseResponse.RequestStatus> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amazon.device.iap.model']/class[@name='PurchaseUpdatesResponse']"
	[global::Android.Runtime.Register ("com/amazon/device/iap/model/PurchaseUpdatesResponse", DoNotGenerateAcw=true)]
	public sealed partial class PurchaseUpdatesResponse : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amazon/device/iap/model/PurchaseUpdatesResponse", typeof (PurchaseUpdatesResponse));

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

		internal PurchaseUpdatesResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.amazon.device.iap.model']/class[@name='PurchaseUpdatesResponse.RequestStatus']"
		[global::Android.Runtime.Register ("com/amazon/device/iap/model/PurchaseUpdatesResponse$RequestStatus", DoNotGenerateAcw=true)]
		public sealed partial class RequestStatus : global::Java.Lang.Enum {
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/amazon/device/iap/model/PurchaseUpdatesResponse$RequestStatus", typeof (RequestStatus));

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

			internal RequestStatus (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.amazon.device.iap.model']/class[@name='PurchaseUpdatesResponse.RequestStatus']/field[@name='SUCCESSFUL']"
			[Register ("SUCCESSFUL")]
			public static global::Com.Amazon.Device.Iap.Model.PurchaseUpdatesResponse.RequestStatus Successful {
				get {
					const string __id = "SUCCESSFUL.Lcom/amazon/device/iap/model/PurchaseUpdatesResponse$RequestStatus;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Iap.Model.PurchaseUpdatesResponse.RequestStatus> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.amazon.device.iap.model']/class[@name='PurchaseUpdatesResponse.RequestStatus']/field[@name='FAILED']"
			[Register ("FAILED")]
			public static global::Com.Amazon.Device.Iap.Model.PurchaseUpdatesResponse.RequestStatus Failed {
				get {
					const string __id = "FAILED.Lcom/amazon/device/iap/model/PurchaseUpdatesResponse$RequestStatus;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Iap.Model.PurchaseUpdatesResponse.RequestStatus> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.amazon.device.iap.model']/class[@name='PurchaseUpdatesResponse.RequestStatus']/field[@name='NOT_SUPPORTED']"
			[Register ("NOT_SUPPORTED")]
			public static global::Com.Amazon.Device.Iap.Model.PurchaseUpdatesResponse.RequestStatus NotSupported {
				get {
					const string __id = "NOT_SUPPORTED.Lcom/amazon/device/iap/model/PurchaseUpdatesResponse$RequestStatus;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Iap.Model.PurchaseUpdatesResponse.RequestStatus> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amazon.device.iap.model']/class[@name='UserDataResponse']"
	[global::Android.Runtime.Register ("com/amazon/device/iap/model/UserDataResponse", DoNotGenerateAcw=true)]
	public sealed partial class UserDataResponse : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amazon/device/iap/model/UserDataResponse", typeof (UserDataResponse));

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

		internal UserDataResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.amazon.device.iap.model']/class[@name='UserDataResponse.RequestStatus']"
		[global::Android.Runtime.Register ("com/amazon/device/iap/model/UserDataResponse$RequestStatus", DoNotGenerateAcw=true)]
		public sealed partial class RequestStatus : global::Java.Lang.Enum {
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/amazon/device/iap/model/UserDataResponse$RequestStatus", typeof (RequestStatus));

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

			internal RequestStatus (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.amazon.device.iap.model']/class[@name='UserDataResponse.RequestStatus']/field[@name='SUCCESSFUL']"
			[Register ("SUCCESSFUL")]
			public static global::Com.Amazon.Device.Iap.Model.UserDataResponse.RequestStatus Successful {
				get {
					const string __id = "SUCCESSFUL.Lcom/amazon/device/iap/model/UserDataResponse$RequestStatus;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Iap.Model.UserDataResponse.RequestStatus> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.amazon.device.iap.model']/class[@name='UserDataResponse.RequestStatus']/field[@name='FAILED']"
			[Register ("FAILED")]
			public static global::Com.Amazon.Device.Iap.Model.UserDataResponse.RequestStatus Failed {
				get {
					const string __id = "FAILED.Lcom/amazon/device/iap/model/UserDataResponse$RequestStatus;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Iap.Model.UserDataResponse.RequestStatus> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.amazon.device.iap.model']/class[@name='UserDataResponse.RequestStatus']/field[@name='NOT_SUPPORTED']"
			[Register ("NOT_SUPPORTED")]
			public static global::Com.Amazon.Device.Iap.Model.UserDataResponse.RequestStatus NotSupported {
				get {
					const string __id = "NOT_SUPPORTED.Lcom/amazon/device/iap/model/UserDataResponse$RequestStatus;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Amazon.Device.Iap.Model.UserDataResponse.RequestStatus> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amazon.device.iap.model']/class[@name='Receipt']"
	[global::Android.Runtime.Register ("com/amazon/device/iap/model/Receipt", DoNotGenerateAcw=true)]
	public sealed partial class Receipt : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amazon/device/iap/model/Receipt", typeof (Receipt));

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

		internal Receipt (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.amazon.device.iap.model']/class[@name='Receipt']/method[@name='getSku' and count(parameter)=0]"
		public unsafe string Sku {
			[Register ("getSku", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getSku.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amazon.device.iap.model']/class[@name='RequestId']"
	[global::Android.Runtime.Register ("com/amazon/device/iap/model/RequestId", DoNotGenerateAcw=true)]
	public sealed partial class RequestId : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amazon/device/iap/model/RequestId", typeof (RequestId));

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

		internal RequestId (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amazon.device.iap.model']/class[@name='UserData']"
	[global::Android.Runtime.Register ("com/amazon/device/iap/model/UserData", DoNotGenerateAcw=true)]
	public sealed partial class UserData : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amazon/device/iap/model/UserData", typeof (UserData));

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

		internal UserData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amazon.device.iap.model']/class[@name='Product']"
	[global::Android.Runtime.Register ("com/amazon/device/iap/model/Product", DoNotGenerateAcw=true)]
	public sealed partial class Product : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amazon/device/iap/model/Product", typeof (Product));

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

		internal Product (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.amazon.device.iap.model']/class[@name='LWAConsentStatus']"
	[global::Android.Runtime.Register ("com/amazon/device/iap/model/LWAConsentStatus", DoNotGenerateAcw=true)]
	public sealed partial class LWAConsentStatus : global::Java.Lang.Enum {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/amazon/device/iap/model/LWAConsentStatus", typeof (LWAConsentStatus));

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

		internal LWAConsentStatus (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
