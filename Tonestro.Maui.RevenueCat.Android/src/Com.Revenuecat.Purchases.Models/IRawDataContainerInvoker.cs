/*
 * Wraps a Java object implementing the RawDataContainer interface so managed code can read its raw
 * data, typed only as Java.Lang.Object, through IRawDataContainer. Construction checks the handle
 * and keeps its class as a global reference. RawData resolves and caches the getRawData method ID
 * on first read. n_GetRawData serves the reverse direction, returning a managed implementation's
 * RawData to Java, and Dispose drops the class reference first.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Revenuecat.Purchases.Models
{
    [global::Android.Runtime.RegisterAttribute("com/revenuecat/purchases/models/RawDataContainer", DoNotGenerateAcw=true)]
    internal class IRawDataContainerInvoker : global::Java.Lang.Object, IRawDataContainer
    {

        /// <summary>
        /// Holds the object's concrete class, so getRawData resolves on the actual implementation;
        /// ThresholdClass also returns it.
        /// </summary>
        IntPtr class_ref;

        static Delegate? cb_getRawData;
        IntPtr id_getRawData;

        /// <summary>
        /// Handle of the interface class itself, used by Validate for the instance-of check.
        /// </summary>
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

        public static IRawDataContainer? GetObject (IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<IRawDataContainer> (handle, transfer);
        }

        static IntPtr Validate (IntPtr handle)
        {
            // For example, a handle to an unrelated java.lang.String fails this check and throws,
            // with both the actual and the expected class names in the message.
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new InvalidCastException ("Unable to convert instance of type '" + JNIEnv.GetClassNameFromInstance (handle) + "' to type 'com.revenuecat.purchases.models.RawDataContainer'.");
            return handle;
        }

        protected override void Dispose (bool disposing)
        {
            if (class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (class_ref);
            // Zeroed even when it was already zero, so a later Dispose or ThresholdClass read sees
            // no stale handle.
            class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        public IRawDataContainerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
            class_ref = JNIEnv.NewGlobalRef (local_ref);
            JNIEnv.DeleteLocalRef (local_ref);
        }

        static Delegate GetGetRawDataHandler ()
        {
            // Built only on the first request and reused by every later caller.
            if (cb_getRawData == null)
                cb_getRawData = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetRawData));
            return cb_getRawData;
        }

        static IntPtr n_GetRawData (IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer leaves native__this owned by the Java caller, so this lookup does not
            // free it.
            var __this = global::Java.Lang.Object.GetObject<IRawDataContainer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle (__this.RawData);
        }

        public global::Java.Lang.Object RawData {
            get {
                if (id_getRawData == IntPtr.Zero)
                    id_getRawData = JNIEnv.GetMethodID (class_ref, "getRawData", "()Ljava/lang/Object;");
                // The result is typed only as Java.Lang.Object; callers must cast or inspect it to
                // learn what the raw data actually is.
                return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod (Handle, id_getRawData), JniHandleOwnership.TransferLocalRef)!;
            }
        }

        static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/models/RawDataContainer", typeof (IRawDataContainerInvoker));

    }
}
