/*
 * Exposes a Java enum to managed code. Each public member forwards through the shared _members
 * table to the matching Java static method or static field, then wraps the returned reference in a
 * PurchaseState peer. That table is the only state kept, so every call and property read crosses
 * into Java.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Com.Revenuecat.Purchases.Models {
	[global::Android.Runtime.Register ("com/revenuecat/purchases/models/PurchaseState", DoNotGenerateAcw=true)]
	public sealed class PurchaseState : global::Java.Lang.Enum {

		/// <summary>
		/// Built once for the type from the JNI class name. It caches the Java class and the member
		/// IDs that every other member here looks up.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/revenuecat/purchases/models/PurchaseState", typeof (PurchaseState));

		/// <summary>
		/// Resolves a constant by its exact Java name, for example "PENDING". If no constant has
		/// that name, the Java valueOf throws, and the error reaches the caller as a Java
		/// exception.
		/// </summary>
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/revenuecat/purchases/models/PurchaseState;", "")]
		public static unsafe global::Com.Revenuecat.Purchases.Models.PurchaseState ValueOf (string name)
		{
			IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				// TransferLocalRef gives the returned local reference to the wrapper, so the
				// reference is not left open once the peer exists.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.PurchaseState> (_members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/revenuecat/purchases/models/PurchaseState;", __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// The Java string exists only for this call. Deleting it in finally frees the
				// local reference even when valueOf throws.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
			}
		}

		/// <summary>
		/// Builds a managed array holding every constant, in Java declaration order, converting the
		/// returned Java array element by element.
		/// </summary>
		[global::Android.Runtime.Register ("values", "()[Lcom/revenuecat/purchases/models/PurchaseState;", "")]
		public static unsafe global::Com.Revenuecat.Purchases.Models.PurchaseState[] Values ()
		{
			return (global::Com.Revenuecat.Purchases.Models.PurchaseState[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/revenuecat/purchases/models/PurchaseState;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Revenuecat.Purchases.Models.PurchaseState));
		}

		/// <summary>
		/// Each read fetches the static field through JNI again, because nothing is cached on the
		/// managed side. Keep the value in a local when it is used repeatedly.
		/// </summary>
		[global::Android.Runtime.Register ("PENDING")]
		public static global::Com.Revenuecat.Purchases.Models.PurchaseState Pending {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.PurchaseState> (_members.StaticFields.GetObjectValue ("PENDING.Lcom/revenuecat/purchases/models/PurchaseState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("PURCHASED")]
		public static global::Com.Revenuecat.Purchases.Models.PurchaseState Purchased {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.PurchaseState> (_members.StaticFields.GetObjectValue ("PURCHASED.Lcom/revenuecat/purchases/models/PurchaseState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("UNSPECIFIED_STATE")]
		public static global::Com.Revenuecat.Purchases.Models.PurchaseState UnspecifiedState {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.PurchaseState> (_members.StaticFields.GetObjectValue ("UNSPECIFIED_STATE.Lcom/revenuecat/purchases/models/PurchaseState;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Raw handle of the cached Java class, for other binding code that needs the class itself.
		/// </summary>
		internal static IntPtr class_ref {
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
		/// The only constructor. It wraps an existing Java reference, so managed code cannot create
		/// new constants.
		/// </summary>
		internal PurchaseState (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
