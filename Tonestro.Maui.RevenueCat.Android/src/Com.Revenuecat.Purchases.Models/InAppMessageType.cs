/*
 * Exposes a Java enum to managed code as a sealed class whose values are Java enum constants, not
 * a C# enum. BillingIssues reads the static Java field each time it is accessed. ValueOf and
 * Values call the enum's static Java methods. All three go through the shared _members table,
 * which resolves the Java class by its name.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Revenuecat.Purchases.Models
{
    /// <summary>
    /// Available in-app message types.
    /// </summary>
    [global::Android.Runtime.RegisterAttribute("com/revenuecat/purchases/models/InAppMessageType", DoNotGenerateAcw=true)]
    public sealed class InAppMessageType : global::Java.Lang.Enum
    {

        /// <summary>
        /// Each read goes through JNI to fetch the static field, then wraps the returned local
        /// reference, taking ownership of it.
        /// </summary>
        [Register ("BILLING_ISSUES")]
        public static global::Com.Revenuecat.Purchases.Models.InAppMessageType BillingIssues {
            get {
                var __v = _members.StaticFields.GetObjectValue ("BILLING_ISSUES.Lcom/revenuecat/purchases/models/InAppMessageType;");
                return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.InAppMessageType> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
            }
        }

        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Internal, so code outside this assembly gets values only from the Java side, through
        /// BillingIssues, ValueOf or Values.
        /// </summary>
        internal InAppMessageType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        [Register ("valueOf", "(Ljava/lang/String;)Lcom/revenuecat/purchases/models/InAppMessageType;", "")]
        public static unsafe global::Com.Revenuecat.Purchases.Models.InAppMessageType ValueOf (string p0)
        {
            // The Java string is a local reference that must be freed even if valueOf throws,
            // hence the finally block.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                // A single stack slot holds the one string argument; the method is unsafe only
                // because of this pointer.
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_p0);
                // Example: ValueOf("BILLING_ISSUES") yields the same constant as BillingIssues,
                // while a name with no matching constant makes Java's valueOf throw
                // IllegalArgumentException.
                var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/revenuecat/purchases/models/InAppMessageType;", __args);
                return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.InAppMessageType> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        [Register ("values", "()[Lcom/revenuecat/purchases/models/InAppMessageType;", "")]
        public static unsafe global::Com.Revenuecat.Purchases.Models.InAppMessageType[] Values ()
        {
            var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/revenuecat/purchases/models/InAppMessageType;", null);
            // GetArray builds a managed array of wrappers from the Java array and, through
            // TransferLocalRef, frees the local array reference.
            return (global::Com.Revenuecat.Purchases.Models.InAppMessageType[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Revenuecat.Purchases.Models.InAppMessageType));
        }

        /// <summary>
        /// Binds the Java class name to this type; every static field and method access above
        /// resolves through it.
        /// </summary>
        static readonly JniPeerMembers _members =  new XAPeerMembers ("com/revenuecat/purchases/models/InAppMessageType", typeof (InAppMessageType));

    }
}
