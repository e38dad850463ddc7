/*
 * Exposes a Java enum of replacement modes to managed code: each static property wraps one Java
 * constant, and the instance and static methods forward to the matching Java methods over JNI.
 * Every call goes through the shared `_members` table, which resolves Java fields and methods by
 * the "name.signature" keys passed to it. The nested `CREATOR` type wraps the Java object that
 * rebuilds these values from a `Parcel`, while `WriteToParcel` and `DescribeContents` cover the
 * writing side of the same `Parcelable` contract. Java-owned objects are wrapped by `GetObject` or
 * `JNIEnv.GetArray`, which take over each returned local reference.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Revenuecat.Purchases.Models
{
    /// <summary>
    /// The attribute ties this managed class to the Java class by its JNI name, and
    /// `DoNotGenerateAcw` binds the existing Java class instead of emitting a new Java type for it.
    /// </summary>
    [global::Android.Runtime.RegisterAttribute("com/revenuecat/purchases/models/GoogleReplacementMode", DoNotGenerateAcw=true)]
    public sealed class GoogleReplacementMode : global::Java.Lang.Enum, global::Com.Revenuecat.Purchases.IReplacementMode, global::Android.OS.IParcelable
    {

        [Register ("CHARGE_FULL_PRICE")]
        public static global::Com.Revenuecat.Purchases.Models.GoogleReplacementMode ChargeFullPrice {
            get {
                // The key joins the Java field name with its type signature, so the lookup finds
                // the static field of exactly this enum type; each read performs a fresh JNI field
                // access.
                var __v = _members.StaticFields.GetObjectValue ("CHARGE_FULL_PRICE.Lcom/revenuecat/purchases/models/GoogleReplacementMode;");
                // `TransferLocalRef` hands the local reference to the wrapper, so it is released
                // once the managed peer holds its own reference.
                return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.GoogleReplacementMode> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
            }
        }

        [Register ("CHARGE_PRORATED_PRICE")]
        public static global::Com.Revenuecat.Purchases.Models.GoogleReplacementMode ChargeProratedPrice {
            get {
                var __v = _members.StaticFields.GetObjectValue ("CHARGE_PRORATED_PRICE.Lcom/revenuecat/purchases/models/GoogleReplacementMode;");
                return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.GoogleReplacementMode> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
            }
        }

        [Register ("CREATOR")]
        public static global::Com.Revenuecat.Purchases.Models.GoogleReplacementMode.CREATOR Creator {
            get {
                // Unlike the enum constants, this field's signature names the nested `$CREATOR`
                // class, so it is wrapped as `CREATOR` rather than as an enum value.
                var __v = _members.StaticFields.GetObjectValue ("CREATOR.Lcom/revenuecat/purchases/models/GoogleReplacementMode$CREATOR;");
                return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.GoogleReplacementMode.CREATOR> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
            }
        }

        [Register ("DEFERRED")]
        public static global::Com.Revenuecat.Purchases.Models.GoogleReplacementMode Deferred {
            get {
                var __v = _members.StaticFields.GetObjectValue ("DEFERRED.Lcom/revenuecat/purchases/models/GoogleReplacementMode;");
                return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.GoogleReplacementMode> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
            }
        }

        [Register ("WITHOUT_PRORATION")]
        public static global::Com.Revenuecat.Purchases.Models.GoogleReplacementMode WithoutProration {
            get {
                var __v = _members.StaticFields.GetObjectValue ("WITHOUT_PRORATION.Lcom/revenuecat/purchases/models/GoogleReplacementMode;");
                return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.GoogleReplacementMode> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
            }
        }

        [Register ("WITH_TIME_PRORATION")]
        public static global::Com.Revenuecat.Purchases.Models.GoogleReplacementMode WithTimeProration {
            get {
                var __v = _members.StaticFields.GetObjectValue ("WITH_TIME_PRORATION.Lcom/revenuecat/purchases/models/GoogleReplacementMode;");
                return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.GoogleReplacementMode> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
            }
        }

#pragma warning disable CA1419 // Provide a parameterless constructor that is as visible as the containing type for concrete types derived from 'Android.OS.IParcelable.Creator<T>'.

        /// <summary>
        /// Binds the Java nested class that serves as the `Parcelable` creator for this enum,
        /// giving managed access to `createFromParcel`, `newArray` and `fromPlayBillingClientMode`.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute("com/revenuecat/purchases/models/GoogleReplacementMode$CREATOR", DoNotGenerateAcw=true)]
        public sealed class CREATOR : global::Java.Lang.Object
        {

            /// <summary>
            /// Yields the JNI class reference held by this type's own member table, not the outer
            /// enum's table.
            /// </summary>
            internal static IntPtr class_ref {
                get {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
            public override global::Java.Interop.JniPeerMembers JniPeerMembers {
                // Returning this nested type's table makes every lookup in this class resolve
                // against the `$CREATOR` Java class.
                get { return _members; }
            }

            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
            protected override IntPtr ThresholdClass {
                // Marks this binding's Java class as the point where bound members begin, which
                // the runtime uses when choosing how to dispatch calls.
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
            protected override global::System.Type ThresholdType {
                // The managed counterpart of `ThresholdClass`, taken from the same member table.
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Wraps a Java object that already exists; `transfer` states whether this peer takes
            /// ownership of `javaReference`.
            /// </summary>
            internal CREATOR (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

            [Register (".ctor", "(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", "")]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2109:CreateInstance is unsupported. 'The nominal base type referenced by the constructor cannot be statically determined'", Justification = "This constructor is only called from native code.")]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2057", Justification = "Type name comes from Android resource XML or layout XML. App developer is responsible for preserving the types.")]
            public unsafe CREATOR (global::Kotlin.Jvm.Internal.DefaultConstructorMarker? p0)
                : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // A nonzero handle means a Java object is already attached to this peer, so
                // creating a second Java instance is skipped.
                if (Handle != IntPtr.Zero)
                    return;

                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    // A null marker is passed to Java as a null reference.
                    __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                    // Starts creating the Java object through the constructor with this signature,
                    // passing `GetType()` so the runtime knows which managed type is being built.
                    var __r = _members.InstanceMethods.StartCreateInstance ("(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", GetType (), __args);
                    // The new handle is attached before `FinishCreateInstance` runs, because that
                    // step works on `this` and needs the Java object to be bound already.
                    SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                    _members.InstanceMethods.FinishCreateInstance ("(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", this, __args);
                } finally {
                    // Keeps the marker's wrapper alive until the JNI call has finished using its
                    // raw handle.
                    global::System.GC.KeepAlive (p0);
                }
            }

            [global::Android.Runtime.RegisterAttribute ("createFromParcel", "(Landroid/os/Parcel;)Lcom/revenuecat/purchases/models/GoogleReplacementMode;", "")]
            public unsafe global::Com.Revenuecat.Purchases.Models.GoogleReplacementMode CreateFromParcel (global::Android.OS.Parcel p0)
            {
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                    // Dispatched as an interface (abstract) method, so Java picks the
                    // implementation at run time.
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("createFromParcel.(Landroid/os/Parcel;)Lcom/revenuecat/purchases/models/GoogleReplacementMode;", this, __args);
                    return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.GoogleReplacementMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
                } finally {
                    global::System.GC.KeepAlive (p0);
                }
            }

            [global::Android.Runtime.RegisterAttribute ("fromPlayBillingClientMode", "(Ljava/lang/Integer;)Lcom/revenuecat/purchases/models/GoogleReplacementMode;", "")]
            public unsafe global::Com.Revenuecat.Purchases.Models.GoogleReplacementMode FromPlayBillingClientMode (global::Java.Lang.Integer? p0)
            {
        try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            // Called non-virtually, so the `$CREATOR` class's own implementation runs; a null `p0`
            // reaches Java as a null `Integer`.
            var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("fromPlayBillingClientMode.(Ljava/lang/Integer;)Lcom/revenuecat/purchases/models/GoogleReplacementMode;", this, __args);
            return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.GoogleReplacementMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
        } finally {
            global::System.GC.KeepAlive (p0);
        }
            }

            [global::Android.Runtime.RegisterAttribute ("newArray", "(I)[Lcom/revenuecat/purchases/models/GoogleReplacementMode;", "")]
            public unsafe global::Com.Revenuecat.Purchases.Models.GoogleReplacementMode[] NewArray (int p0)
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // `p0` is passed as the requested array length.
                __args [0] = new JniArgumentValue (p0);
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("newArray.(I)[Lcom/revenuecat/purchases/models/GoogleReplacementMode;", (IJavaPeerable) this, __args);
                // `GetArray` copies the returned Java array into a managed array of wrappers and
                // frees the local reference.
                return (global::Com.Revenuecat.Purchases.Models.GoogleReplacementMode[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Revenuecat.Purchases.Models.GoogleReplacementMode));
            }

            /// <summary>
            /// This table is built from the JNI class name and managed type, and serves as the
            /// source of every field and method lookup in `CREATOR`.
            /// </summary>
            static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/models/GoogleReplacementMode$CREATOR", typeof (CREATOR));
        }
#pragma warning restore CA1419 // Provide a parameterless constructor that is as visible as the containing type for concrete types derived from 'Android.OS.IParcelable.Creator<T>'.

        internal static IntPtr class_ref {
            get {
                // JNI class reference for the outer enum, read from its own member table.
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            // Points lookups in this class at the enum's Java class instead of the
            // `Java.Lang.Enum` base.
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
        /// Used when a returned Java constant is wrapped, as in the static properties above.
        /// </summary>
        internal GoogleReplacementMode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        public unsafe int PlayBillingClientMode {
            [Register ("getPlayBillingClientMode", "()I", "")]
            get {
                // Reads the Java getter's `int` through a non-virtual call, so the enum class's
                // own getter runs.
                return _members.InstanceMethods.InvokeNonvirtualInt32Method ("getPlayBillingClientMode.()I", this, null);
            }
        }

        [Register ("describeContents", "()I", "")]
        public unsafe int DescribeContents ()
        {
            // `Parcelable` method, called through virtual dispatch.
            return _members.InstanceMethods.InvokeAbstractInt32Method ("describeContents.()I", this, null);
        }

        [Register ("valueOf", "(Ljava/lang/String;)Lcom/revenuecat/purchases/models/GoogleReplacementMode;", "")]
        public static unsafe global::Com.Revenuecat.Purchases.Models.GoogleReplacementMode ValueOf (string p0)
        {
            // The managed string is copied into a new Java string, whose local reference the
            // `finally` block deletes even when the call throws.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_p0);
                // A static call on the enum class that looks up a constant by its name.
                var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/revenuecat/purchases/models/GoogleReplacementMode;", __args);
                return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.GoogleReplacementMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        [Register ("values", "()[Lcom/revenuecat/purchases/models/GoogleReplacementMode;", "")]
        public static unsafe global::Com.Revenuecat.Purchases.Models.GoogleReplacementMode[] Values ()
        {
            // A static call with no arguments; the returned Java array is converted and its local
            // reference released on the next line.
            var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/revenuecat/purchases/models/GoogleReplacementMode;", null);
            return (global::Com.Revenuecat.Purchases.Models.GoogleReplacementMode[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Revenuecat.Purchases.Models.GoogleReplacementMode));
        }

        [Register ("writeToParcel", "(Landroid/os/Parcel;I)V", "")]
        public unsafe void WriteToParcel (global::Android.OS.Parcel p0, [global::Android.Runtime.GeneratedEnum] global::Android.OS.ParcelableWriteFlags p1)
        {
            try {
                // Two argument slots are needed: the parcel and the write flags.
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                // The flags enum is passed as a plain `int`, matching the `I` in the Java
                // signature.
                __args [1] = new JniArgumentValue ((int) p1);
                _members.InstanceMethods.InvokeAbstractVoidMethod ("writeToParcel.(Landroid/os/Parcel;I)V", this, __args);
            } finally {
                // Keeps the parcel wrapper alive until Java has finished writing through its
                // handle.
                global::System.GC.KeepAlive (p0);
            }
        }

        /// <summary>
        /// Shared by every property and method of the outer enum; calls reference it by the
        /// "name.signature" keys above.
        /// </summary>
        static readonly JniPeerMembers _members =  new XAPeerMembers ("com/revenuecat/purchases/models/GoogleReplacementMode", typeof (GoogleReplacementMode));

    }
}
