using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Revenuecat.Purchases {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='CustomerInfo']"
	[global::Android.Runtime.Register ("com/revenuecat/purchases/CustomerInfo", DoNotGenerateAcw=true)]
	public sealed partial class CustomerInfo : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/CustomerInfo", typeof (CustomerInfo));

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

		internal CustomerInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='CustomerInfo']/method[@name='getAllPurchasedSkus' and count(parameter)=0]"
		[Obsolete (@"deprecated")]
		public unsafe global::System.Collections.Generic.ICollection<string> AllPurchasedSkus {
			[Register ("getAllPurchasedSkus", "()Ljava/util/Set;", "")]
			get {
				const string __id = "getAllPurchasedSkus.()Ljava/util/Set;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JavaSet<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='CustomerInfo']/method[@name='getEntitlements' and count(parameter)=0]"
		public unsafe global::Com.Revenuecat.Purchases.EntitlementInfos Entitlements {
			[Register ("getEntitlements", "()Lcom/revenuecat/purchases/EntitlementInfos;", "")]
			get {
				const string __id = "getEntitlements.()Lcom/revenuecat/purchases/EntitlementInfos;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.EntitlementInfos> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='CustomerInfo']/method[@name='getOriginalAppUserId' and count(parameter)=0]"
		public unsafe string OriginalAppUserId {
			[Register ("getOriginalAppUserId", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getOriginalAppUserId.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}
	}
}
