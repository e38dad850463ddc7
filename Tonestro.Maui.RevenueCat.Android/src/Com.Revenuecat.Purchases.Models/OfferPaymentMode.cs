/*
 * Gives .NET code access to a Java enum class through JNI: three constants plus the static valueOf
 * and values methods. Every access goes through the shared _members table, which finds the Java
 * class by its JNI name and resolves fields and methods by name-plus-signature strings. Each field
 * read or call returns a JNI local reference. That reference is wrapped as a managed peer with
 * ownership transferred, so the wrapper, not the caller, releases it. No state is kept besides
 * _members.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Revenuecat.Purchases.Models {
	[global::Android.Runtime.Register ("com/revenuecat/purchases/models/OfferPaymentMode", DoNotGenerateAcw=true)]
	public sealed class OfferPaymentMode : global::Java.Lang.Enum {

		/// <summary>
		/// The only lookup table for this class. The Java class name must match the Register
		/// attribute, and typeof ties Java objects of that class to this managed type.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/models/OfferPaymentMode", typeof (OfferPaymentMode));

		internal static IntPtr class_ref {
			get {
				// Raw JNI class handle for internal callers. The reference belongs to _members, so
				// callers must not delete it.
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
		/// Used by the runtime to wrap an existing Java object. The transfer value says whether
		/// this peer takes over the handle or only borrows it. There is no public constructor,
		/// since Java enum constants cannot be created from outside.
		/// </summary>
		internal OfferPaymentMode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='OfferPaymentMode']/field[@name='DISCOUNTED_RECURRING_PAYMENT']"
		[Register ("DISCOUNTED_RECURRING_PAYMENT")]
		public static global::Com.Revenuecat.Purchases.Models.OfferPaymentMode DiscountedRecurringPayment {
			get {
				const string __id = "DISCOUNTED_RECURRING_PAYMENT.Lcom/revenuecat/purchases/models/OfferPaymentMode;";
				// The id joins the Java field name and its JNI type descriptor with a dot. A
				// mismatched descriptor makes the lookup fail at runtime. Each read goes back to
				// the Java static field.
				var __ret = _members.StaticFields.GetObjectValue (__id);
				// TransferLocalRef hands the returned local reference to the wrapper, which is
				// responsible for releasing it.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.OfferPaymentMode> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='OfferPaymentMode']/field[@name='FREE_TRIAL']"
		[Register ("FREE_TRIAL")]
		public static global::Com.Revenuecat.Purchases.Models.OfferPaymentMode FreeTrial {
			get {
				const string __id = "FREE_TRIAL.Lcom/revenuecat/purchases/models/OfferPaymentMode;";
				var __ret = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.OfferPaymentMode> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='OfferPaymentMode']/field[@name='SINGLE_PAYMENT']"
		[Register ("SINGLE_PAYMENT")]
		public static global::Com.Revenuecat.Purchases.Models.OfferPaymentMode SinglePayment {
			get {
				const string __id = "SINGLE_PAYMENT.Lcom/revenuecat/purchases/models/OfferPaymentMode;";
				var __ret = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.OfferPaymentMode> (__ret.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='OfferPaymentMode']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/revenuecat/purchases/models/OfferPaymentMode;", "")]
		public static unsafe new global::Com.Revenuecat.Purchases.Models.OfferPaymentMode ValueOf (string name)
		{
			// The managed string becomes a Java string local reference, which the finally block
			// deletes even if the call throws. For example, ValueOf("FREE_TRIAL") yields the
			// FreeTrial constant. A name matching no constant makes Java's valueOf throw
			// IllegalArgumentException.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				// A single stack-allocated argument slot, released when the method returns.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/revenuecat/purchases/models/OfferPaymentMode;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.OfferPaymentMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='OfferPaymentMode']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/revenuecat/purchases/models/OfferPaymentMode;", "")]
		public static unsafe new global::Com.Revenuecat.Purchases.Models.OfferPaymentMode[] Values ()
		{
			// Java's values() returns a fresh array in declaration order. Its local reference is
			// converted into a managed array of peers, and that reference is then released.
			return (global::Com.Revenuecat.Purchases.Models.OfferPaymentMode[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/revenuecat/purchases/models/OfferPaymentMode;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Revenuecat.Purchases.Models.OfferPaymentMode));
		}

	}
}
