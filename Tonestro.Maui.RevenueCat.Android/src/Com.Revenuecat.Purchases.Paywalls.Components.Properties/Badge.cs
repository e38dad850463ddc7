/*
 * Wraps a Java badge object and its nested Style enum so managed code can build them and pass them
 * across JNI. Each class caches a JniPeerMembers table keyed by its Java type name, and every
 * constructor call, method call and static field read goes through that table. The public
 * constructor creates the Java object from a stack component, a style and an alignment. The
 * internal constructor wraps a Java object that already exists. Style constants and the valueOf
 * and values lookups are fetched from Java on each access rather than held in managed fields.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Revenuecat.Purchases.Paywalls.Components.Properties {

	/// <summary>
	/// The Register name must match the Java class path exactly, and DoNotGenerateAcw marks this as
	/// a wrapper for an existing Java class, so no Java callable wrapper is built for it.
	/// </summary>
	[global::Android.Runtime.Register ("com/revenuecat/purchases/paywalls/components/properties/Badge", DoNotGenerateAcw=true)]
	public sealed class Badge : global::Java.Lang.Object {

		/// <summary>
		/// Shared lookup table for this class's JNI methods and fields; every member below resolves
		/// its JNI name against the Java class named in this slash-separated string.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/paywalls/components/properties/Badge", typeof (Badge));

		/// <summary>
		/// Handle of the Java class, resolved through the cached peer type.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Lets the base Java.Lang.Object route calls through this class's member table instead of
		/// a base type's table.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, reports to the runtime the Java class and the managed type
		/// this binding stands for.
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
		/// Wraps an existing Java reference; transfer says whether this wrapper takes over that
		/// reference or leaves it with the caller.
		/// </summary>
		internal Badge (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Java enum nested inside the badge class, so its JNI name uses a dollar sign.
		/// </summary>
		[global::Android.Runtime.Register ("com/revenuecat/purchases/paywalls/components/properties/Badge$Style", DoNotGenerateAcw=true)]
		public sealed class Style : global::Java.Lang.Enum {
			/// <summary>
			/// Separate member table for the nested enum; inside Style it shadows the outer class's
			/// _members.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/paywalls/components/properties/Badge$Style", typeof (Style));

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

			internal Style (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Maps a constant name to its Java enum instance; Java's enum valueOf rejects a name
			/// that matches no constant, and that error comes back through the JNI call.
			/// </summary>
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/revenuecat/purchases/paywalls/components/properties/Badge$Style;", "")]
			public static unsafe global::Com.Revenuecat.Purchases.Paywalls.Components.Properties.Badge.Style ValueOf (string? name)
			{
				// The Java string is a JNI local reference, which the finally block releases
				// whether the call returns or throws.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					// One argument slot on the stack, because valueOf takes a single string.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/revenuecat/purchases/paywalls/components/properties/Badge$Style;", __args);
					// TransferLocalRef hands the returned local reference to the wrapper, so it is
					// not deleted here.
					return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Paywalls.Components.Properties.Badge.Style> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			/// <summary>
			/// Returns every constant in Java declaration order; new hides the inherited member of
			/// the same name.
			/// </summary>
			[Register ("values", "()[Lcom/revenuecat/purchases/paywalls/components/properties/Badge$Style;", "")]
			public static unsafe new global::Com.Revenuecat.Purchases.Paywalls.Components.Properties.Badge.Style[] Values ()
			{
				// GetArray copies the Java array into a managed array of Style wrappers and takes
				// ownership of the array's local reference.
				return (global::Com.Revenuecat.Purchases.Paywalls.Components.Properties.Badge.Style[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/revenuecat/purchases/paywalls/components/properties/Badge$Style;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Revenuecat.Purchases.Paywalls.Components.Properties.Badge.Style));
			}

			/// <summary>
			/// Each read fetches the Java static field over JNI and wraps it again; nothing is
			/// cached in managed code.
			/// </summary>
			[Register ("Overlay")]
			public static global::Com.Revenuecat.Purchases.Paywalls.Components.Properties.Badge.Style Overlay {
				get {
					return Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Properties.Badge.Style> (_members.StaticFields.GetObjectValue ("Overlay.Lcom/revenuecat/purchases/paywalls/components/properties/Badge$Style;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			[Register ("EdgeToEdge")]
			public static global::Com.Revenuecat.Purchases.Paywalls.Components.Properties.Badge.Style EdgeToEdge {
				get {
					return Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Properties.Badge.Style> (_members.StaticFields.GetObjectValue ("EdgeToEdge.Lcom/revenuecat/purchases/paywalls/components/properties/Badge$Style;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			[Register ("Nested")]
			public static global::Com.Revenuecat.Purchases.Paywalls.Components.Properties.Badge.Style Nested {
				get {
					return Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Properties.Badge.Style> (_members.StaticFields.GetObjectValue ("Nested.Lcom/revenuecat/purchases/paywalls/components/properties/Badge$Style;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}
		}

		/// <summary>
		/// Register ties this constructor to the Java constructor whose descriptor lists the three
		/// parameter types in this order, so the argument slots below must keep that order.
		/// </summary>
		[Register (".ctor", "(Lcom/revenuecat/purchases/paywalls/components/StackComponent;Lcom/revenuecat/purchases/paywalls/components/properties/Badge$Style;Lcom/revenuecat/purchases/paywalls/components/properties/TwoDimensionalAlignment;)V", "")]
		public unsafe Badge (global::Com.Revenuecat.Purchases.Paywalls.Components.StackComponent stackComponent, global::Com.Revenuecat.Purchases.Paywalls.Components.Properties.Badge.Style style, global::Com.Revenuecat.Purchases.Paywalls.Components.Properties.TwoDimensionalAlignment alignment) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means a Java object is bound to this wrapper, for
			// example when Java code created it, so a second Java object must not be created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// A null managed argument is sent as a null Java reference; otherwise the handle
				// the wrapper already holds is passed.
				__args [0] = new JniArgumentValue ((stackComponent == null) ? IntPtr.Zero : ((global::Java.Lang.Object) stackComponent).Handle);
				__args [1] = new JniArgumentValue ((style == null) ? IntPtr.Zero : ((global::Java.Lang.Object) style).Handle);
				__args [2] = new JniArgumentValue ((alignment == null) ? IntPtr.Zero : ((global::Java.Lang.Object) alignment).Handle);
				// StartCreateInstance allocates the Java object for this runtime type, SetHandle
				// binds it to this wrapper, and only then does FinishCreateInstance run the Java
				// constructor with the arguments, so the wrapper is bound before the constructor
				// body runs.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/revenuecat/purchases/paywalls/components/StackComponent;Lcom/revenuecat/purchases/paywalls/components/properties/Badge$Style;Lcom/revenuecat/purchases/paywalls/components/properties/TwoDimensionalAlignment;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/revenuecat/purchases/paywalls/components/StackComponent;Lcom/revenuecat/purchases/paywalls/components/properties/Badge$Style;Lcom/revenuecat/purchases/paywalls/components/properties/TwoDimensionalAlignment;)V", this, __args);
			} finally {
				// KeepAlive stops the garbage collector from finalizing these wrappers, and with
				// them their Java references, before the JNI calls that use their handles finish.
				global::System.GC.KeepAlive (stackComponent);
				global::System.GC.KeepAlive (style);
				global::System.GC.KeepAlive (alignment);
			}
		}

	}
}
