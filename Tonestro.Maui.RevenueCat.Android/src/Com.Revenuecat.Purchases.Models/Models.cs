using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Revenuecat.Purchases.Models {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.revenuecat.purchases.models']/interface[@name='StoreProduct']"
	[Register ("com/revenuecat/purchases/models/StoreProduct", "", "Com.Revenuecat.Purchases.Models.IStoreProductInvoker")]
	public partial interface IStoreProduct : IJavaObject, IDisposable, IJavaPeerable {

		global::Com.Revenuecat.Purchases.Models.Price Price {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/interface[@name='StoreProduct']/method[@name='getPrice' and count(parameter)=0]"
			[Register ("getPrice", "()Lcom/revenuecat/purchases/models/Price;", "GetGetPriceHandler:Com.Revenuecat.Purchases.Models.IStoreProductInvoker, Tonestro.Maui.RevenueCat.Android")]
			get;
		}

		[global::System.Obsolete (@"deprecated")]
		string Sku {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/interface[@name='StoreProduct']/method[@name='getSku' and count(parameter)=0]"
			[Register ("getSku", "()Ljava/lang/String;", "GetGetSkuHandler:Com.Revenuecat.Purchases.Models.IStoreProductInvoker, Tonestro.Maui.RevenueCat.Android")]
			get;
		}

		string Title {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/interface[@name='StoreProduct']/method[@name='getTitle' and count(parameter)=0]"
			[Register ("getTitle", "()Ljava/lang/String;", "GetGetTitleHandler:Com.Revenuecat.Purchases.Models.IStoreProductInvoker, Tonestro.Maui.RevenueCat.Android")]
			get;
		}

	}

	[global::Android.Runtime.Register ("com/revenuecat/purchases/models/StoreProduct", DoNotGenerateAcw=true)]
	internal partial class IStoreProductInvoker : global::Java.Lang.Object, global::Com.Revenuecat.Purchases.Models.IStoreProduct {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/models/StoreProduct", typeof (IStoreProductInvoker));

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

		public static global::Com.Revenuecat.Purchases.Models.IStoreProduct? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.IStoreProduct> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.revenuecat.purchases.models.StoreProduct"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IStoreProductInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		public unsafe global::Com.Revenuecat.Purchases.Models.Price Price {
			[Register ("getPrice", "()Lcom/revenuecat/purchases/models/Price;", "")]
			get {
				const string __id = "getPrice.()Lcom/revenuecat/purchases/models/Price;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.Price> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		public unsafe string Sku {
			[Register ("getSku", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getSku.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		public unsafe string Title {
			[Register ("getTitle", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getTitle.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='Price']"
	[global::Android.Runtime.Register ("com/revenuecat/purchases/models/Price", DoNotGenerateAcw=true)]
	public sealed partial class Price : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/models/Price", typeof (Price));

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

		internal Price (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='Price']/method[@name='getAmountMicros' and count(parameter)=0]"
		public unsafe long AmountMicros {
			[Register ("getAmountMicros", "()J", "")]
			get {
				const string __id = "getAmountMicros.()J";
				return _members.InstanceMethods.InvokeNonvirtualInt64Method (__id, this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='Price']/method[@name='getFormatted' and count(parameter)=0]"
		public unsafe string Formatted {
			[Register ("getFormatted", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getFormatted.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='Period']"
	[global::Android.Runtime.Register ("com/revenuecat/purchases/models/Period", DoNotGenerateAcw=true)]
	public sealed partial class Period : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/models/Period", typeof (Period));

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

		internal Period (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='SubscriptionOptions']"
	[global::Android.Runtime.Register ("com/revenuecat/purchases/models/SubscriptionOptions", DoNotGenerateAcw=true)]
	public sealed partial class SubscriptionOptions : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/models/SubscriptionOptions", typeof (SubscriptionOptions));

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

		internal SubscriptionOptions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='PricingPhase']"
	[global::Android.Runtime.Register ("com/revenuecat/purchases/models/PricingPhase", DoNotGenerateAcw=true)]
	public sealed partial class PricingPhase : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/models/PricingPhase", typeof (PricingPhase));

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

		internal PricingPhase (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	[global::Android.Runtime.Register ("com/revenuecat/purchases/models/SubscriptionOption", DoNotGenerateAcw=true)]
	internal partial class ISubscriptionOptionInvoker : global::Java.Lang.Object, global::Com.Revenuecat.Purchases.Models.ISubscriptionOption {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/models/SubscriptionOption", typeof (ISubscriptionOptionInvoker));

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

		public static global::Com.Revenuecat.Purchases.Models.ISubscriptionOption? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.ISubscriptionOption> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.revenuecat.purchases.models.SubscriptionOption"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ISubscriptionOptionInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		public unsafe string Id {
			[Register ("getId", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getId.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		public unsafe global::Com.Revenuecat.Purchases.Models.IInstallmentsInfo InstallmentsInfo {
			[Register ("getInstallmentsInfo", "()Lcom/revenuecat/purchases/models/InstallmentsInfo;", "")]
			get {
				const string __id = "getInstallmentsInfo.()Lcom/revenuecat/purchases/models/InstallmentsInfo;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.IInstallmentsInfo> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		public unsafe global::Com.Revenuecat.Purchases.PresentedOfferingContext PresentedOfferingContext {
			[Register ("getPresentedOfferingContext", "()Lcom/revenuecat/purchases/PresentedOfferingContext;", "")]
			get {
				const string __id = "getPresentedOfferingContext.()Lcom/revenuecat/purchases/PresentedOfferingContext;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PresentedOfferingContext> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		public unsafe string PresentedOfferingIdentifier {
			[Register ("getPresentedOfferingIdentifier", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getPresentedOfferingIdentifier.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		public unsafe IList<global::Com.Revenuecat.Purchases.Models.PricingPhase> PricingPhases {
			[Register ("getPricingPhases", "()Ljava/util/List;", "")]
			get {
				const string __id = "getPricingPhases.()Ljava/util/List;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Android.Runtime.JavaList<global::Com.Revenuecat.Purchases.Models.PricingPhase>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		public unsafe global::Com.Revenuecat.Purchases.Models.IPurchasingData PurchasingData {
			[Register ("getPurchasingData", "()Lcom/revenuecat/purchases/models/PurchasingData;", "")]
			get {
				const string __id = "getPurchasingData.()Lcom/revenuecat/purchases/models/PurchasingData;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.IPurchasingData> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		public unsafe IList<string> Tags {
			[Register ("getTags", "()Ljava/util/List;", "")]
			get {
				const string __id = "getTags.()Ljava/util/List;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Android.Runtime.JavaList<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}
	}

	[global::Android.Runtime.Register ("com/revenuecat/purchases/models/InstallmentsInfo", DoNotGenerateAcw=true)]
	internal partial class IInstallmentsInfoInvoker : global::Java.Lang.Object, global::Com.Revenuecat.Purchases.Models.IInstallmentsInfo {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/models/InstallmentsInfo", typeof (IInstallmentsInfoInvoker));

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

		public static global::Com.Revenuecat.Purchases.Models.IInstallmentsInfo? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.IInstallmentsInfo> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.revenuecat.purchases.models.InstallmentsInfo"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IInstallmentsInfoInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		public unsafe int CommitmentPaymentsCount {
			[Register ("getCommitmentPaymentsCount", "()I", "")]
			get {
				const string __id = "getCommitmentPaymentsCount.()I";
				return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
			}
		}

		public unsafe int RenewalCommitmentPaymentsCount {
			[Register ("getRenewalCommitmentPaymentsCount", "()I", "")]
			get {
				const string __id = "getRenewalCommitmentPaymentsCount.()I";
				return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
			}
		}
	}
}
