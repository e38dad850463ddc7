/*
 * Wraps a Java paywall event and its two nested value objects, creation data and event data, so
 * managed code can build them, read their fields and copy them through JNI. Each wrapper type
 * holds one static JniPeerMembers table bound to a single Java class name. Every constructor,
 * getter, componentN and copy method finds its Java member by a name-plus-descriptor string and
 * calls it non-virtually on that class. Each constructor follows one sequence: skip if a Java
 * object is already attached, pack the arguments on the stack in descriptor order, create the Java
 * instance, attach its handle, then finish construction. Results come back as new wrappers or
 * managed strings that take over the returned local reference, while managed arguments are kept
 * alive and temporary Java strings are released in finally blocks.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;
using Com.Revenuecat.Purchases.Paywalls.Events;
using Com.Revenuecat.Purchases.Paywalls;

namespace Com.Revenuecat.Purchases.Paywalls.Events;

    /// <summary>
    /// Binds this wrapper to the Java class by its JNI name. DoNotGenerateAcw stops the Android
    /// build from generating a Java callable wrapper, because the Java class comes from the bound
    /// library.
    /// </summary>
    [Register("com/revenuecat/purchases/paywalls/events/PaywallEvent", DoNotGenerateAcw = true)]
    public sealed class PaywallEvent : Java.Lang.Object
    {
        /// <summary>
        /// JNI descriptor for the three-argument Java constructor: CreationData, Data, then
        /// PaywallEventType, with V for the void return. StartCreateInstance and
        /// FinishCreateInstance must both receive this same string.
        /// </summary>
        private const string ConstructorSignature = "(Lcom/revenuecat/purchases/paywalls/events/PaywallEvent$CreationData;Lcom/revenuecat/purchases/paywalls/events/PaywallEvent$Data;Lcom/revenuecat/purchases/paywalls/events/PaywallEventType;)V";

        /// <summary>
        /// Static lookup table shared by every instance. All members below resolve and cache their
        /// JNI method IDs through it, keyed by the name.descriptor strings they pass.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/revenuecat/purchases/paywalls/events/PaywallEvent", typeof(PaywallEvent));

        /// <summary>
        /// Raw handle of the Java class reference, exposed internally so other code in the assembly
        /// can refer to this Java class.
        /// </summary>
        internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

        /// <summary>
        /// Hands the shared table to Java.Lang.Object, so base-class calls resolve members against
        /// this Java class rather than java.lang.Object.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers => _members;

        /// <summary>
        /// ThresholdClass and ThresholdType report the Java class and managed type this wrapper
        /// represents, for Java.Lang.Object's own use.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override System.Type ThresholdType => _members.ManagedPeerType;

        /// <summary>
        /// Wraps a Java object that already exists, with transfer saying whether this wrapper takes
        /// over the given reference. GetObject&lt;PaywallEvent&gt; in Copy needs a constructor of
        /// this shape to build its result.
        /// </summary>
        internal PaywallEvent(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "(Lcom/revenuecat/purchases/paywalls/events/PaywallEvent$CreationData;Lcom/revenuecat/purchases/paywalls/events/PaywallEvent$Data;Lcom/revenuecat/purchases/paywalls/events/PaywallEventType;)V", "")]
        public unsafe PaywallEvent(CreationData creationData, Data data, PaywallEventType type) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // If the base constructor already attached a Java object, returning here stops a
            // second Java instance from being created for the same wrapper.
            if (Handle != IntPtr.Zero)
                return;

            try
            {
                // Three slots on the stack, filled in the exact order of ConstructorSignature. A
                // different order would hand objects to the wrong Java parameters.
                JniArgumentValue* args = stackalloc JniArgumentValue[3];
                // A null managed argument is sent as a null Java reference and is not rejected
                // here. Whether Java accepts null is up to the Java constructor.
                args[0] = new JniArgumentValue(creationData?.Handle ?? IntPtr.Zero);
                args[1] = new JniArgumentValue(data?.Handle ?? IntPtr.Zero);
                args[2] = new JniArgumentValue(type?.Handle ?? IntPtr.Zero);
                // Creates the Java object for the runtime type with these arguments and returns a
                // local reference to it.
                var instance = _members.InstanceMethods.StartCreateInstance(ConstructorSignature, GetType(), args);
                // Attaches that object to this wrapper, which takes over the local reference. This
                // must come before FinishCreateInstance, because that call is passed this and
                // needs its handle.
                SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
                // Completes construction with the same descriptor and arguments used to start it.
                _members.InstanceMethods.FinishCreateInstance(ConstructorSignature, this, args);
            }
            finally
            {
                // The args array holds only raw handles, which the collector cannot see. These
                // calls keep the argument wrappers reachable until the JNI calls above have
                // returned, so their Java references stay valid.
                GC.KeepAlive(creationData);
                GC.KeepAlive(data);
                GC.KeepAlive(type);
            }
        }

        /// <summary>
        /// Calls the Java getType getter on every read. The result is a PaywallEventType wrapper
        /// that takes over the returned local reference.
        /// </summary>
        public unsafe PaywallEventType Type
        {
            // The string passed to Invoke is the Java method name, a dot, then its JNI descriptor.
            // It must match the Java method exactly, or the lookup fails when first called.
            [Register("getType", "()Lcom/revenuecat/purchases/paywalls/events/PaywallEventType;", "")]
            get => GetObject<PaywallEventType>(_members.InstanceMethods.InvokeNonvirtualObjectMethod("getType.()Lcom/revenuecat/purchases/paywalls/events/PaywallEventType;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// By Kotlin data-class convention, componentN returns the Nth primary-constructor
        /// property. Component1 to Component3 therefore match the CreationData, Data and
        /// PaywallEventType parameters of the constructor, in that order.
        /// </summary>
        [Register("component1", "()Lcom/revenuecat/purchases/paywalls/events/PaywallEvent$CreationData;", "")]
        public unsafe CreationData Component1() =>
            GetObject<CreationData>(_members.InstanceMethods.InvokeNonvirtualObjectMethod("component1.()Lcom/revenuecat/purchases/paywalls/events/PaywallEvent$CreationData;", this, null).Handle, JniHandleOwnership.TransferLocalRef);

        /// <summary>
        /// Second property, typed as the nested Data wrapper. Each call is a fresh JNI round trip.
        /// </summary>
        [Register("component2", "()Lcom/revenuecat/purchases/paywalls/events/PaywallEvent$Data;", "")]
        public unsafe Data Component2() =>
            GetObject<Data>(_members.InstanceMethods.InvokeNonvirtualObjectMethod("component2.()Lcom/revenuecat/purchases/paywalls/events/PaywallEvent$Data;", this, null).Handle, JniHandleOwnership.TransferLocalRef);

        /// <summary>
        /// Third property, with the same type and descriptor return as the Type getter.
        /// </summary>
        [Register("component3", "()Lcom/revenuecat/purchases/paywalls/events/PaywallEventType;", "")]
        public unsafe PaywallEventType Component3() =>
            GetObject<PaywallEventType>(_members.InstanceMethods.InvokeNonvirtualObjectMethod("component3.()Lcom/revenuecat/purchases/paywalls/events/PaywallEventType;", this, null).Handle, JniHandleOwnership.TransferLocalRef);

        /// <summary>
        /// Kotlin's copy returns a new Java object built from the three given values and leaves
        /// this instance unchanged.
        /// </summary>
        [Register("copy", "(Lcom/revenuecat/purchases/paywalls/events/PaywallEvent$CreationData;Lcom/revenuecat/purchases/paywalls/events/PaywallEvent$Data;Lcom/revenuecat/purchases/paywalls/events/PaywallEventType;)Lcom/revenuecat/purchases/paywalls/events/PaywallEvent;", "")]
        public unsafe PaywallEvent Copy(CreationData creationData, Data data, PaywallEventType type)
        {
            try
            {
                // Arguments are packed exactly as in the constructor, in descriptor order, with
                // null wrappers sent as Java null.
                JniArgumentValue* args = stackalloc JniArgumentValue[3];
                args[0] = new JniArgumentValue(creationData?.Handle ?? IntPtr.Zero);
                args[1] = new JniArgumentValue(data?.Handle ?? IntPtr.Zero);
                args[2] = new JniArgumentValue(type?.Handle ?? IntPtr.Zero);
                // Calls this class's own copy non-virtually and receives a local reference to the
                // new Java object.
                var result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("copy.(Lcom/revenuecat/purchases/paywalls/events/PaywallEvent$CreationData;Lcom/revenuecat/purchases/paywalls/events/PaywallEvent$Data;Lcom/revenuecat/purchases/paywalls/events/PaywallEventType;)Lcom/revenuecat/purchases/paywalls/events/PaywallEvent;", this, args);
                // GetObject builds or finds a PaywallEvent wrapper for that reference and takes
                // ownership of the local reference.
                return GetObject<PaywallEvent>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // As in the constructor, the argument wrappers must stay alive until the Java call
                // has returned.
                GC.KeepAlive(creationData);
                GC.KeepAlive(data);
                GC.KeepAlive(type);
            }
        }

        /// <summary>
        /// Reads the CreationData property through the Java getter. It returns a new wrapper around
        /// the local reference on each call.
        /// </summary>
        [Register("getCreationData", "()Lcom/revenuecat/purchases/paywalls/events/PaywallEvent$CreationData;", "")]
        public unsafe CreationData GetCreationData() =>
            GetObject<CreationData>(_members.InstanceMethods.InvokeNonvirtualObjectMethod("getCreationData.()Lcom/revenuecat/purchases/paywalls/events/PaywallEvent$CreationData;", this, null).Handle, JniHandleOwnership.TransferLocalRef);

        /// <summary>
        /// Reads the Data property the same way, through getData.
        /// </summary>
        [Register("getData", "()Lcom/revenuecat/purchases/paywalls/events/PaywallEvent$Data;", "")]
        public unsafe Data GetData() =>
            GetObject<Data>(_members.InstanceMethods.InvokeNonvirtualObjectMethod("getData.()Lcom/revenuecat/purchases/paywalls/events/PaywallEvent$Data;", this, null).Handle, JniHandleOwnership.TransferLocalRef);

        /// <summary>
        /// Wraps the Kotlin companion object of PaywallEvent. Besides construction and the peer
        /// plumbing, it exposes no members.
        /// </summary>
        [Register("com/revenuecat/purchases/paywalls/events/PaywallEvent$Companion", DoNotGenerateAcw = true)]
        public sealed class Companion : Java.Lang.Object
        {
            /// <summary>
            /// Kotlin gives synthetic constructors a trailing DefaultConstructorMarker parameter.
            /// This descriptor takes only that marker and returns void.
            /// </summary>
            private const string ConstructorSignature = "(Lkotlin/jvm/internal/DefaultConstructorMarker;)V";

            /// <summary>
            /// The companion has its own table, separate from the outer class's, because it binds a
            /// different Java class name.
            /// </summary>
            private static readonly JniPeerMembers _members = new XAPeerMembers("com/revenuecat/purchases/paywalls/events/PaywallEvent$Companion", typeof(Companion));

            internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            public override JniPeerMembers JniPeerMembers => _members;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            protected override System.Type ThresholdType => _members.ManagedPeerType;

            /// <summary>
            /// Wraps an existing Java companion object, as with the outer class.
            /// </summary>
            internal Companion(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            [Register(".ctor", "(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", "")]
            public unsafe Companion(Kotlin.Jvm.Internal.DefaultConstructorMarker _constructor_marker) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // Stops early when a Java object is already attached, so no second Java companion
                // is created.
                if (Handle != IntPtr.Zero)
                    return;

                try
                {
                    JniArgumentValue* args = stackalloc JniArgumentValue[1];
                    // The marker carries no data. A null marker is passed to Java as null.
                    args[0] = new JniArgumentValue(_constructor_marker?.Handle ?? IntPtr.Zero);
                    var instance = _members.InstanceMethods.StartCreateInstance(ConstructorSignature, GetType(), args);
                    // The handle is attached before FinishCreateInstance for the same reason as in
                    // the outer constructor.
                    SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
                    _members.InstanceMethods.FinishCreateInstance(ConstructorSignature, this, args);
                }
                finally
                {
                    // Keeps the marker wrapper reachable until the Java constructor has run.
                    GC.KeepAlive(_constructor_marker);
                }
            }
        }

        /// <summary>
        /// Wraps the creation metadata of an event: a Java UUID and a Java Date, in that
        /// constructor order.
        /// </summary>
        [Register("com/revenuecat/purchases/paywalls/events/PaywallEvent$CreationData", DoNotGenerateAcw = true)]
        public sealed class CreationData : Java.Lang.Object
        {
            /// <summary>
            /// Descriptor for (UUID, Date) with a void return. The args array below must place id
            /// first and date second.
            /// </summary>
            private const string ConstructorSignature = "(Ljava/util/UUID;Ljava/util/Date;)V";

            /// <summary>
            /// Lookup table bound to the nested CreationData Java class.
            /// </summary>
            private static readonly JniPeerMembers _members = new XAPeerMembers("com/revenuecat/purchases/paywalls/events/PaywallEvent$CreationData", typeof(CreationData));

            internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            public override JniPeerMembers JniPeerMembers => _members;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            protected override System.Type ThresholdType => _members.ManagedPeerType;

            /// <summary>
            /// Wraps an existing Java CreationData, as GetCreationData and Copy do through
            /// GetObject.
            /// </summary>
            internal CreationData(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            [Register(".ctor", "(Ljava/util/UUID;Ljava/util/Date;)V", "")]
            public unsafe CreationData(Java.Util.UUID id, Java.Util.Date date) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // Returns early when a Java object is already attached, so a second Java
                // CreationData is never created.
                if (Handle != IntPtr.Zero)
                    return;

                try
                {
                    // Two slots: id goes in slot 0 and date in slot 1, matching
                    // ConstructorSignature.
                    JniArgumentValue* args = stackalloc JniArgumentValue[2];
                    args[0] = new JniArgumentValue(id?.Handle ?? IntPtr.Zero);
                    args[1] = new JniArgumentValue(date?.Handle ?? IntPtr.Zero);
                    var instance = _members.InstanceMethods.StartCreateInstance(ConstructorSignature, GetType(), args);
                    // Attaches the new Java object and takes over its local reference before
                    // construction is finished.
                    SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
                    _members.InstanceMethods.FinishCreateInstance(ConstructorSignature, this, args);
                }
                finally
                {
                    // id and date stay reachable until the Java constructor returns, so their
                    // handles in args remain valid.
                    GC.KeepAlive(id);
                    GC.KeepAlive(date);
                }
            }

            /// <summary>
            /// Date and Id call the Java getters on every read. Each returns a wrapper that owns
            /// the returned local reference.
            /// </summary>
            public unsafe Java.Util.Date Date
            {
                [Register("getDate", "()Ljava/util/Date;", "")]
                get => GetObject<Java.Util.Date>(_members.InstanceMethods.InvokeNonvirtualObjectMethod("getDate.()Ljava/util/Date;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// The id is returned as a Java UUID wrapper, not as a System.Guid.
            /// </summary>
            public unsafe Java.Util.UUID Id
            {
                [Register("getId", "()Ljava/util/UUID;", "")]
                get => GetObject<Java.Util.UUID>(_members.InstanceMethods.InvokeNonvirtualObjectMethod("getId.()Ljava/util/UUID;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Component1 and Component2 follow the constructor order, returning the UUID first and
            /// then the Date.
            /// </summary>
            [Register("component1", "()Ljava/util/UUID;", "")]
            public unsafe Java.Util.UUID Component1() =>
                GetObject<Java.Util.UUID>(_members.InstanceMethods.InvokeNonvirtualObjectMethod("component1.()Ljava/util/UUID;", this, null).Handle, JniHandleOwnership.TransferLocalRef);

            [Register("component2", "()Ljava/util/Date;", "")]
            public unsafe Java.Util.Date Component2() =>
                GetObject<Java.Util.Date>(_members.InstanceMethods.InvokeNonvirtualObjectMethod("component2.()Ljava/util/Date;", this, null).Handle, JniHandleOwnership.TransferLocalRef);

            /// <summary>
            /// Returns a new Java CreationData built from the given id and date and leaves this one
            /// unchanged.
            /// </summary>
            [Register("copy", "(Ljava/util/UUID;Ljava/util/Date;)Lcom/revenuecat/purchases/paywalls/events/PaywallEvent$CreationData;", "")]
            public unsafe CreationData Copy(Java.Util.UUID id, Java.Util.Date date)
            {
                try
                {
                    // Arguments are packed in the same order as the constructor descriptor.
                    JniArgumentValue* args = stackalloc JniArgumentValue[2];
                    args[0] = new JniArgumentValue(id?.Handle ?? IntPtr.Zero);
                    args[1] = new JniArgumentValue(date?.Handle ?? IntPtr.Zero);
                    var result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("copy.(Ljava/util/UUID;Ljava/util/Date;)Lcom/revenuecat/purchases/paywalls/events/PaywallEvent$CreationData;", this, args);
                    // The returned local reference is handed to the new CreationData wrapper.
                    return GetObject<CreationData>(result.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    // Keeps the argument wrappers alive until the copy call has returned.
                    GC.KeepAlive(id);
                    GC.KeepAlive(date);
                }
            }

            /// <summary>
            /// This class shares the name Companion with the outer one, but it is a distinct nested
            /// type bound to CreationData's companion class.
            /// </summary>
            [Register("com/revenuecat/purchases/paywalls/events/PaywallEvent$CreationData$Companion", DoNotGenerateAcw = true)]
            public sealed class Companion : Java.Lang.Object
            {
                private const string ConstructorSignature = "(Lkotlin/jvm/internal/DefaultConstructorMarker;)V";

                /// <summary>
                /// Has its own lookup table for the CreationData companion class name.
                /// </summary>
                private static readonly JniPeerMembers _members = new XAPeerMembers("com/revenuecat/purchases/paywalls/events/PaywallEvent$CreationData$Companion", typeof(Companion));

                internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
                public override JniPeerMembers JniPeerMembers => _members;

                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
                protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
                protected override System.Type ThresholdType => _members.ManagedPeerType;

                internal Companion(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
                {
                }

                [Register(".ctor", "(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", "")]
                public unsafe Companion(Kotlin.Jvm.Internal.DefaultConstructorMarker _constructor_marker) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
                {
                    // Stops early when a Java object is already attached.
                    if (Handle != IntPtr.Zero)
                        return;

                    try
                    {
                        JniArgumentValue* args = stackalloc JniArgumentValue[1];
                        // The marker carries no data. A null marker becomes a Java null.
                        args[0] = new JniArgumentValue(_constructor_marker?.Handle ?? IntPtr.Zero);
                        var instance = _members.InstanceMethods.StartCreateInstance(ConstructorSignature, GetType(), args);
                        SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
                        _members.InstanceMethods.FinishCreateInstance(ConstructorSignature, this, args);
                    }
                    finally
                    {
                        // Keeps the marker wrapper alive until the Java constructor has run.
                        GC.KeepAlive(_constructor_marker);
                    }
                }
            }
        }

        /// <summary>
        /// Wraps the event details: offering identifier, paywall revision, session UUID, display
        /// mode, locale identifier and a dark-mode flag, in the order the Java constructor takes
        /// them.
        /// </summary>
        [Register("com/revenuecat/purchases/paywalls/events/PaywallEvent$Data", DoNotGenerateAcw = true)]
        public sealed class Data : Java.Lang.Object
        {
            private const string ConstructorSignature = "(Ljava/lang/String;ILjava/util/UUID;Ljava/lang/String;Ljava/lang/String;Z)V";

            /// <summary>
            /// Lookup table bound to the nested Data Java class.
            /// </summary>
            private static readonly JniPeerMembers _members = new XAPeerMembers("com/revenuecat/purchases/paywalls/events/PaywallEvent$Data", typeof(Data));

            internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            public override JniPeerMembers JniPeerMembers => _members;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            protected override System.Type ThresholdType => _members.ManagedPeerType;

            internal Data(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            [Register(".ctor", "(Ljava/lang/String;ILjava/util/UUID;Ljava/lang/String;Ljava/lang/String;Z)V", "")]
            public unsafe Data(string offeringIdentifier, int paywallRevision, Java.Util.UUID sessionIdentifier, string displayMode, string localeIdentifier, bool darkMode) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // Stops early when a Java object is already attached, before any Java strings are
                // allocated.
                if (Handle != IntPtr.Zero)
                    return;

                // Each NewString creates a Java string and returns a local reference that this
                // method owns. All three are deleted in the finally block.
                IntPtr offeringIdentifierHandle = JNIEnv.NewString(offeringIdentifier);
                IntPtr displayModeHandle = JNIEnv.NewString(displayMode);
                IntPtr localeIdentifierHandle = JNIEnv.NewString(localeIdentifier);
                try
                {
                    // Six slots, filled in the descriptor order traced in ConstructorSignature.
                    JniArgumentValue* args = stackalloc JniArgumentValue[6];
                    args[0] = new JniArgumentValue(offeringIdentifierHandle);
                    // Primitives go in by value: paywallRevision as a JNI int here, and darkMode
                    // below as a JNI boolean.
                    args[1] = new JniArgumentValue(paywallRevision);
                    args[2] = new JniArgumentValue(sessionIdentifier?.Handle ?? IntPtr.Zero);
                    args[3] = new JniArgumentValue(displayModeHandle);
                    args[4] = new JniArgumentValue(localeIdentifierHandle);
                    args[5] = new JniArgumentValue(darkMode);
                    var instance = _members.InstanceMethods.StartCreateInstance(ConstructorSignature, GetType(), args);
                    // Attaches the new Java object to this wrapper before construction is
                    // finished.
                    SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
                    _members.InstanceMethods.FinishCreateInstance(ConstructorSignature, this, args);
                }
                finally
                {
                    // Deleting the three string local references after the call keeps them from
                    // piling up in the JNI local reference table. If the Java object kept the
                    // strings, it holds its own references to them.
                    JNIEnv.DeleteLocalRef(offeringIdentifierHandle);
                    JNIEnv.DeleteLocalRef(displayModeHandle);
                    JNIEnv.DeleteLocalRef(localeIdentifierHandle);
                    // sessionIdentifier is the only managed wrapper among the arguments, so it is
                    // the only one that needs KeepAlive.
                    GC.KeepAlive(sessionIdentifier);
                }
            }

            /// <summary>
            /// A primitive return comes back as a plain value, so there is no reference to take
            /// over or release.
            /// </summary>
            public unsafe bool DarkMode
            {
                [Register("getDarkMode", "()Z", "")]
                get => _members.InstanceMethods.InvokeNonvirtualBooleanMethod("getDarkMode.()Z", this, null);
            }

            /// <summary>
            /// JNIEnv.GetString converts the returned Java string to a managed string. With
            /// TransferLocalRef, it then releases the local reference.
            /// </summary>
            public unsafe string DisplayMode
            {
                [Register("getDisplayMode", "()Ljava/lang/String;", "")]
                get => JNIEnv.GetString(_members.InstanceMethods.InvokeNonvirtualObjectMethod("getDisplayMode.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Read like DisplayMode, through a separate Java getter.
            /// </summary>
            public unsafe string LocaleIdentifier
            {
                [Register("getLocaleIdentifier", "()Ljava/lang/String;", "")]
                get => JNIEnv.GetString(_members.InstanceMethods.InvokeNonvirtualObjectMethod("getLocaleIdentifier.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }

            public unsafe string OfferingIdentifier
            {
                [Register("getOfferingIdentifier", "()Ljava/lang/String;", "")]
                get => JNIEnv.GetString(_members.InstanceMethods.InvokeNonvirtualObjectMethod("getOfferingIdentifier.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Returns the revision as a JNI int.
            /// </summary>
            public unsafe int PaywallRevision
            {
                [Register("getPaywallRevision", "()I", "")]
                get => _members.InstanceMethods.InvokeNonvirtualInt32Method("getPaywallRevision.()I", this, null);
            }

            /// <summary>
            /// Returns a UUID wrapper that owns the returned local reference.
            /// </summary>
            public unsafe Java.Util.UUID SessionIdentifier
            {
                [Register("getSessionIdentifier", "()Ljava/util/UUID;", "")]
                get => GetObject<Java.Util.UUID>(_members.InstanceMethods.InvokeNonvirtualObjectMethod("getSessionIdentifier.()Ljava/util/UUID;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Component1 to Component6 follow the six constructor parameters in order:
            /// offeringIdentifier, paywallRevision, sessionIdentifier, displayMode,
            /// localeIdentifier and darkMode.
            /// </summary>
            [Register("component1", "()Ljava/lang/String;", "")]
            public unsafe string Component1() =>
                JNIEnv.GetString(_members.InstanceMethods.InvokeNonvirtualObjectMethod("component1.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);

            /// <summary>
            /// The int is read directly as a primitive, as in PaywallRevision.
            /// </summary>
            [Register("component2", "()I", "")]
            public unsafe int Component2() =>
                _members.InstanceMethods.InvokeNonvirtualInt32Method("component2.()I", this, null);

            /// <summary>
            /// Wraps the returned UUID, as SessionIdentifier does.
            /// </summary>
            [Register("component3", "()Ljava/util/UUID;", "")]
            public unsafe Java.Util.UUID Component3() =>
                GetObject<Java.Util.UUID>(_members.InstanceMethods.InvokeNonvirtualObjectMethod("component3.()Ljava/util/UUID;", this, null).Handle, JniHandleOwnership.TransferLocalRef);

            /// <summary>
            /// Component4 and Component5 are both strings, so only their position tells them apart:
            /// display mode, then locale.
            /// </summary>
            [Register("component4", "()Ljava/lang/String;", "")]
            public unsafe string Component4() =>
                JNIEnv.GetString(_members.InstanceMethods.InvokeNonvirtualObjectMethod("component4.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);

            [Register("component5", "()Ljava/lang/String;", "")]
            public unsafe string Component5() =>
                JNIEnv.GetString(_members.InstanceMethods.InvokeNonvirtualObjectMethod("component5.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);

            /// <summary>
            /// The boolean is read directly as a primitive, as in DarkMode.
            /// </summary>
            [Register("component6", "()Z", "")]
            public unsafe bool Component6() =>
                _members.InstanceMethods.InvokeNonvirtualBooleanMethod("component6.()Z", this, null);

            [Register("copy", "(Ljava/lang/String;ILjava/util/UUID;Ljava/lang/String;Ljava/lang/String;Z)Lcom/revenuecat/purchases/paywalls/events/PaywallEvent$Data;", "")]
            public unsafe Data Copy(string offeringIdentifier, int paywallRevision, Java.Util.UUID sessionIdentifier, string displayMode, string localeIdentifier, bool darkMode)
            {
                // Converts the strings to Java strings with the same ownership rule as the
                // constructor: created here and deleted in finally.
                IntPtr offeringIdentifierHandle = JNIEnv.NewString(offeringIdentifier);
                IntPtr displayModeHandle = JNIEnv.NewString(displayMode);
                IntPtr localeIdentifierHandle = JNIEnv.NewString(localeIdentifier);
                try
                {
                    // Arguments are packed in the same order as the constructor descriptor.
                    JniArgumentValue* args = stackalloc JniArgumentValue[6];
                    args[0] = new JniArgumentValue(offeringIdentifierHandle);
                    args[1] = new JniArgumentValue(paywallRevision);
                    args[2] = new JniArgumentValue(sessionIdentifier?.Handle ?? IntPtr.Zero);
                    args[3] = new JniArgumentValue(displayModeHandle);
                    args[4] = new JniArgumentValue(localeIdentifierHandle);
                    args[5] = new JniArgumentValue(darkMode);
                    var result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("copy.(Ljava/lang/String;ILjava/util/UUID;Ljava/lang/String;Ljava/lang/String;Z)Lcom/revenuecat/purchases/paywalls/events/PaywallEvent$Data;", this, args);
                    // The returned local reference is handed to the new Data wrapper.
                    return GetObject<Data>(result.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    // Releases the temporary Java strings after the copy call and keeps
                    // sessionIdentifier alive until then.
                    JNIEnv.DeleteLocalRef(offeringIdentifierHandle);
                    JNIEnv.DeleteLocalRef(displayModeHandle);
                    JNIEnv.DeleteLocalRef(localeIdentifierHandle);
                    GC.KeepAlive(sessionIdentifier);
                }
            }

            /// <summary>
            /// Wraps the Kotlin companion of Data. It is a distinct type from the other two nested
            /// Companion classes.
            /// </summary>
            [Register("com/revenuecat/purchases/paywalls/events/PaywallEvent$Data$Companion", DoNotGenerateAcw = true)]
            public sealed class Companion : Java.Lang.Object
            {
                private const string ConstructorSignature = "(Lkotlin/jvm/internal/DefaultConstructorMarker;)V";

                /// <summary>
                /// Has its own lookup table for the Data companion class name.
                /// </summary>
                private static readonly JniPeerMembers _members = new XAPeerMembers("com/revenuecat/purchases/paywalls/events/PaywallEvent$Data$Companion", typeof(Companion));

                internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
                public override JniPeerMembers JniPeerMembers => _members;

                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
                protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
                protected override System.Type ThresholdType => _members.ManagedPeerType;

                internal Companion(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
                {
                }

                [Register(".ctor", "(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", "")]
                public unsafe Companion(Kotlin.Jvm.Internal.DefaultConstructorMarker _constructor_marker) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
                {
                    // Stops early when a Java object is already attached.
                    if (Handle != IntPtr.Zero)
                        return;

                    try
                    {
                        JniArgumentValue* args = stackalloc JniArgumentValue[1];
                        args[0] = new JniArgumentValue(_constructor_marker?.Handle ?? IntPtr.Zero);
                        var instance = _members.InstanceMethods.StartCreateInstance(ConstructorSignature, GetType(), args);
                        // The handle is attached before FinishCreateInstance, as in every
                        // constructor here.
                        SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
                        _members.InstanceMethods.FinishCreateInstance(ConstructorSignature, this, args);
                    }
                    finally
                    {
                        // Keeps the marker wrapper alive until the Java constructor has run.
                        GC.KeepAlive(_constructor_marker);
                    }
                }
            }
        }
    }
