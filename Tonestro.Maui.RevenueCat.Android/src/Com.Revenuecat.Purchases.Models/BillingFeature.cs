/*
 * Exposes a Java enum to .NET. Each static property fetches one Java enum constant through JNI and
 * wraps it in a managed peer. PlayBillingClientName calls a Java getter on such an instance, and
 * ValueOf and Values forward to the enum's static Java methods. Every JNI call goes through the
 * shared _members table, which is keyed to this Java class path, so lookups resolve against this
 * class and not against java.lang.Enum.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Revenuecat.Purchases.Models
{
	/// <summary>
	/// DoNotGenerateAcw=true stops the build from generating a Java wrapper class, so the Java type
	/// named here must already exist at run time. The path uses slashes, as JNI class names do.
	/// </summary>
	[global::Android.Runtime.Register ("com/revenuecat/purchases/models/BillingFeature", DoNotGenerateAcw=true)]
	public sealed class BillingFeature : global::Java.Lang.Enum {
		/// <summary>Enum constant for PRICE_CHANGE_CONFIRMATION</summary>
		[Register ("PRICE_CHANGE_CONFIRMATION")]
		public static Com.Revenuecat.Purchases.Models.BillingFeature PriceChangeConfirmation {
			get {
				const string __id = "PRICE_CHANGE_CONFIRMATION.Lcom/revenuecat/purchases/models/BillingFeature;";
				// The id joins the field name and its JNI type signature with a dot. The local
				// reference returned here is handed to GetObject with TransferLocalRef, so no
				// DeleteLocalRef follows.
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Models.BillingFeature> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>Enum constant for SUBSCRIPTIONS</summary>
		[Register ("SUBSCRIPTIONS")]
		public static Com.Revenuecat.Purchases.Models.BillingFeature Subscriptions {
			get {
				const string __id = "SUBSCRIPTIONS.Lcom/revenuecat/purchases/models/BillingFeature;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Models.BillingFeature> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>Enum constant for SUBSCRIPTIONS_UPDATE</summary>
		[Register ("SUBSCRIPTIONS_UPDATE")]
		public static Com.Revenuecat.Purchases.Models.BillingFeature SubscriptionsUpdate {
			get {
				const string __id = "SUBSCRIPTIONS_UPDATE.Lcom/revenuecat/purchases/models/BillingFeature;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Models.BillingFeature> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		
		/// <summary>
		/// The new modifier hides the base class's _members, so the getters, valueOf and values all
		/// resolve inside this Java class.
		/// </summary>
		static new readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/models/BillingFeature", typeof (BillingFeature));
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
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

		/// <summary>
		/// GetObject uses this constructor to wrap an existing Java constant. Because it is
		/// internal, callers cannot wrap arbitrary handles.
		/// </summary>
		internal BillingFeature (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}


		/// <summary>Java method `getPlayBillingClientName`.</summary>
		public unsafe string PlayBillingClientName {
			[Register ("getPlayBillingClientName", "()Ljava/lang/String;", "")] get {
				// A nonvirtual invocation calls this class's own Java getter directly, which fits
				// a sealed type. GetString converts the returned String local reference and
				// releases it.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getPlayBillingClientName.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}

		}


		/// <summary>Java method `valueOf`.</summary>
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/revenuecat/purchases/models/BillingFeature;", "")]
		public static unsafe global::Com.Revenuecat.Purchases.Models.BillingFeature? ValueOf (string? a0)
		{
			// The Java string is a local reference that must be deleted. The finally block runs
			// even when valueOf throws, which Java does for a name with no matching constant.
			IntPtr native_a0 = JNIEnv.NewString (a0);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_a0);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/revenuecat/purchases/models/BillingFeature;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.BillingFeature> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_a0);
			}
		}


		/// <summary>Java method `values`.</summary>
		[Register ("values", "()[Lcom/revenuecat/purchases/models/BillingFeature;", "")]
		public static unsafe global::Com.Revenuecat.Purchases.Models.BillingFeature?[]? Values ()
		{
			const string __id = "values.()[Lcom/revenuecat/purchases/models/BillingFeature;";
			// Java's values() returns a new array on each call. GetArray copies it into a managed
			// array and uses the element type to make each entry a BillingFeature wrapper.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			return (global::Com.Revenuecat.Purchases.Models.BillingFeature?[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Revenuecat.Purchases.Models.BillingFeature));
		}
	}
}
