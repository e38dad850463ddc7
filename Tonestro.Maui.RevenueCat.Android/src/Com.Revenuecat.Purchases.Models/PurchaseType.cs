/*
 * Mirrors a Java enum as PurchaseType. Static accessors read the Java constants and return managed
 * peers, while ValueOf and Values call the enum's static methods. All of them route through one
 * cached _members table built from the JNI class name, and none of them stores results locally.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Com.Revenuecat.Purchases.Models {
	[global::Android.Runtime.Register ("com/revenuecat/purchases/models/PurchaseType", DoNotGenerateAcw=true)]
	public sealed class PurchaseType : global::Java.Lang.Enum {

		/// <summary>
		/// Shared lookup table for the Java class and its field and method IDs. Every accessor in
		/// this class depends on its class name being correct.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/revenuecat/purchases/models/PurchaseType", typeof (PurchaseType));

		/// <summary>
		/// Looks up a constant by its Java name, such as "GOOGLE_PURCHASE". The match is exact and
		/// case-sensitive, so "google_purchase" makes Java throw instead of returning a value.
		/// </summary>
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/revenuecat/purchases/models/PurchaseType;", "")]
		public static unsafe global::Com.Revenuecat.Purchases.Models.PurchaseType ValueOf (string name)
		{
			IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				// The single-slot argument array on the stack carries the Java string. The result
				// is wrapped with TransferLocalRef so that its local reference is handed over
				// rather than leaked.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.PurchaseType> (_members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/revenuecat/purchases/models/PurchaseType;", __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs whether or not the call succeeded, so the temporary Java string never
				// outlives this method.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
			}
		}

		/// <summary>
		/// Returns a managed array of every constant in Java declaration order. The Java array
		/// reference is released after the conversion.
		/// </summary>
		[global::Android.Runtime.Register ("values", "()[Lcom/revenuecat/purchases/models/PurchaseType;", "")]
		public static unsafe global::Com.Revenuecat.Purchases.Models.PurchaseType[] Values ()
		{
			return (global::Com.Revenuecat.Purchases.Models.PurchaseType[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/revenuecat/purchases/models/PurchaseType;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Revenuecat.Purchases.Models.PurchaseType));
		}

		/// <summary>
		/// Reads the Java static field on each access. Compare constants with Equals rather than
		/// relying on the same managed wrapper coming back.
		/// </summary>
		[global::Android.Runtime.Register ("AMAZON_PURCHASE")]
		public static global::Com.Revenuecat.Purchases.Models.PurchaseType AmazonPurchase {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.PurchaseType> (_members.StaticFields.GetObjectValue ("AMAZON_PURCHASE.Lcom/revenuecat/purchases/models/PurchaseType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("GOOGLE_PURCHASE")]
		public static global::Com.Revenuecat.Purchases.Models.PurchaseType GooglePurchase {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.PurchaseType> (_members.StaticFields.GetObjectValue ("GOOGLE_PURCHASE.Lcom/revenuecat/purchases/models/PurchaseType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("GOOGLE_RESTORED_PURCHASE")]
		public static global::Com.Revenuecat.Purchases.Models.PurchaseType GoogleRestoredPurchase {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.PurchaseType> (_members.StaticFields.GetObjectValue ("GOOGLE_RESTORED_PURCHASE.Lcom/revenuecat/purchases/models/PurchaseType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Lets the base Java object route its JNI calls through this type's member table.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Supplies the Java class that this binding maps to for the base Java object.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Called when a Java reference of this enum has to be wrapped. The transfer flag decides
		/// who owns the reference afterwards.
		/// </summary>
		internal PurchaseType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
