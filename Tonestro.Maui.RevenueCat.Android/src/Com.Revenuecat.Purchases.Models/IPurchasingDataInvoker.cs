/*
 * Wraps a Java object that implements the PurchasingData interface so managed code can read its
 * product id and product type through IPurchasingData. The constructor first checks the handle's
 * Java class, then keeps a global reference to the object's own class. Each property getter looks
 * up its Java method ID on first use, keeps it per instance, then calls it on the wrapped handle.
 * The static n_ methods work the other way, letting Java call into a managed IPurchasingData;
 * their delegates are built once by the Get...Handler methods. Dispose releases the class
 * reference before the base object.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Revenuecat.Purchases.Models
{
    [global::Android.Runtime.RegisterAttribute("com/revenuecat/purchases/models/PurchasingData", DoNotGenerateAcw=true)]
    internal class IPurchasingDataInvoker : global::Java.Lang.Object, IPurchasingData
    {

        /// <summary>
        /// Global reference to the wrapped object's runtime class, not the interface class; method
        /// IDs are resolved against it, and Dispose must delete it.
        /// </summary>
        IntPtr class_ref;

        /// <summary>
        /// Static, so one delegate is shared by all instances; GetGetProductIdHandler fills it on
        /// its first call.
        /// </summary>
        static Delegate? cb_getProductId;
        /// <summary>
        /// Zero until ProductId is first read; kept per instance because it is resolved from this
        /// object's class_ref.
        /// </summary>
        IntPtr id_getProductId;

        static Delegate? cb_getProductType;
        IntPtr id_getProductType;

        static IntPtr java_class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        public static IPurchasingData? GetObject (IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<IPurchasingData> (handle, transfer);
        }

        static IntPtr Validate (IntPtr handle)
        {
            // Fails at construction when the object does not implement the Java interface, so a
            // wrong type shows up here rather than at the first method call.
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new InvalidCastException ("Unable to convert instance of type '" + JNIEnv.GetClassNameFromInstance (handle) + "' to type 'com.revenuecat.purchases.models.PurchasingData'.");
            return handle;
        }

        protected override void Dispose (bool disposing)
        {
            // The guard plus the reset to zero keeps a second Dispose from deleting the same
            // global reference twice.
            if (class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (class_ref);
            class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        public IPurchasingDataInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            // GetObjectClass returns a local reference, valid only during the current JNI frame,
            // so it is promoted to a global one and the local one is freed at once.
            IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
            class_ref = JNIEnv.NewGlobalRef (local_ref);
            JNIEnv.DeleteLocalRef (local_ref);
        }

        static Delegate GetGetProductIdHandler ()
        {
            if (cb_getProductId == null)
                cb_getProductId = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetProductId));
            return cb_getProductId;
        }

        static IntPtr n_GetProductId (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<IPurchasingData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.NewString (__this.ProductId);
        }

        public string ProductId {
            get {
                if (id_getProductId == IntPtr.Zero)
                    id_getProductId = JNIEnv.GetMethodID (class_ref, "getProductId", "()Ljava/lang/String;");
                // TransferLocalRef hands ownership of the returned local string reference to
                // GetString, which frees it after converting.
                return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getProductId), JniHandleOwnership.TransferLocalRef)!;
            }
        }

        static Delegate GetGetProductTypeHandler ()
        {
            if (cb_getProductType == null)
                cb_getProductType = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetProductType));
            return cb_getProductType;
        }

        static IntPtr n_GetProductType (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<IPurchasingData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // ToLocalJniHandle makes a new local reference, which Java receives as the return
            // value of getProductType.
            return JNIEnv.ToLocalJniHandle (__this.ProductType);
        }

        public global::Com.Revenuecat.Purchases.ProductType ProductType {
            get {
                if (id_getProductType == IntPtr.Zero)
                    id_getProductType = JNIEnv.GetMethodID (class_ref, "getProductType", "()Lcom/revenuecat/purchases/ProductType;");
                return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.ProductType> (JNIEnv.CallObjectMethod (Handle, id_getProductType), JniHandleOwnership.TransferLocalRef)!;
            }
        }

        static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/models/PurchasingData", typeof (IPurchasingDataInvoker));

    }
}
