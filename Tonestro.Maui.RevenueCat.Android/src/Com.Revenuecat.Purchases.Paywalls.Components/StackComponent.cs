/*
 * Wraps a Java stack component, a paywall component that holds a list of child components plus
 * layout and styling settings, together with its nested Overflow enum. The public constructor
 * turns the two managed lists into temporary Java lists and packs fifteen argument slots in the
 * order of the Java constructor descriptor. It then creates the Java object, frees the temporary
 * lists and keeps every argument alive until the call is done. Overflow constants and lookups are
 * read from Java on each access. The class implements IPaywallComponent, so a stack can sit in
 * another stack's component list, and badge and sticky footer objects take one as their content.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Revenuecat.Purchases.Paywalls.Components {

	/// <summary>
	/// Register binds this class to the Java stack component; implementing IPaywallComponent lets
	/// instances go wherever a component is expected.
	/// </summary>
	[global::Android.Runtime.Register ("com/revenuecat/purchases/paywalls/components/StackComponent", DoNotGenerateAcw=true)]
	public sealed class StackComponent : global::Java.Lang.Object, global::Com.Revenuecat.Purchases.Paywalls.Components.IPaywallComponent {

		/// <summary>
		/// Member table for the stack component class; the nested Overflow enum keeps its own.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/paywalls/components/StackComponent", typeof (StackComponent));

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
		/// Wraps an existing Java stack component reference under the given ownership rule.
		/// </summary>
		internal StackComponent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Java enum nested in the stack component class, so its JNI name uses a dollar sign.
		/// </summary>
		[global::Android.Runtime.Register ("com/revenuecat/purchases/paywalls/components/StackComponent$Overflow", DoNotGenerateAcw=true)]
		public sealed class Overflow : global::Java.Lang.Enum {
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/paywalls/components/StackComponent$Overflow", typeof (Overflow));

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

			internal Overflow (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Looks up a constant by its Java name, SCROLL or NONE; Java's valueOf is
			/// case-sensitive, so ValueOf("Scroll") matches no constant even though the C# property
			/// is named Scroll.
			/// </summary>
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/revenuecat/purchases/paywalls/components/StackComponent$Overflow;", "")]
			public static unsafe global::Com.Revenuecat.Purchases.Paywalls.Components.StackComponent.Overflow ValueOf (string? name)
			{
				// The temporary Java string is a local reference and is deleted in the finally
				// block after the call.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/revenuecat/purchases/paywalls/components/StackComponent$Overflow;", __args);
					// TransferLocalRef passes the result's local reference to the wrapper.
					return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Paywalls.Components.StackComponent.Overflow> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			/// <summary>
			/// Returns all constants in Java declaration order as a managed array; new hides the
			/// inherited member of the same name.
			/// </summary>
			[Register ("values", "()[Lcom/revenuecat/purchases/paywalls/components/StackComponent$Overflow;", "")]
			public static unsafe new global::Com.Revenuecat.Purchases.Paywalls.Components.StackComponent.Overflow[] Values ()
			{
				return (global::Com.Revenuecat.Purchases.Paywalls.Components.StackComponent.Overflow[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/revenuecat/purchases/paywalls/components/StackComponent$Overflow;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Revenuecat.Purchases.Paywalls.Components.StackComponent.Overflow));
			}

			/// <summary>
			/// The managed name Scroll maps to the Java field SCROLL; each read goes over JNI and
			/// nothing is cached.
			/// </summary>
			[Register ("SCROLL")]
			public static global::Com.Revenuecat.Purchases.Paywalls.Components.StackComponent.Overflow Scroll {
				get {
					return Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.StackComponent.Overflow> (_members.StaticFields.GetObjectValue ("SCROLL.Lcom/revenuecat/purchases/paywalls/components/StackComponent$Overflow;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			/// <summary>
			/// The managed name None maps to the Java field NONE, read the same way on each access.
			/// </summary>
			[Register ("NONE")]
			public static global::Com.Revenuecat.Purchases.Paywalls.Components.StackComponent.Overflow None {
				get {
					return Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.StackComponent.Overflow> (_members.StaticFields.GetObjectValue ("NONE.Lcom/revenuecat/purchases/paywalls/components/StackComponent$Overflow;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}
		}

		/// <summary>
		/// The descriptor fixes both which Java constructor runs and the slot order below; padding
		/// and margin share the Padding type, so swapping them still compiles but sends each value
		/// to the other Java parameter.
		/// </summary>
		[Register (".ctor", "(Ljava/util/List;Ljava/lang/Boolean;Lcom/revenuecat/purchases/paywalls/components/properties/Dimension;Lcom/revenuecat/purchases/paywalls/components/properties/Size;Ljava/lang/Float;Lcom/revenuecat/purchases/paywalls/components/properties/ColorScheme;Lcom/revenuecat/purchases/paywalls/components/common/Background;Lcom/revenuecat/purchases/paywalls/components/properties/Padding;Lcom/revenuecat/purchases/paywalls/components/properties/Padding;Lcom/revenuecat/purchases/paywalls/components/properties/Shape;Lcom/revenuecat/purchases/paywalls/components/properties/Border;Lcom/revenuecat/purchases/paywalls/components/properties/Shadow;Lcom/revenuecat/purchases/paywalls/components/properties/Badge;Lcom/revenuecat/purchases/paywalls/components/StackComponent$Overflow;Ljava/util/List;)V", "")]
		public unsafe StackComponent (global::System.Collections.Generic.IList<global::Com.Revenuecat.Purchases.Paywalls.Components.IPaywallComponent>? components, global::Java.Lang.Boolean? loops, global::Com.Revenuecat.Purchases.Paywalls.Components.Properties.IDimension? dimension, global::Com.Revenuecat.Purchases.Paywalls.Components.Properties.Size? size, global::Java.Lang.Float? spacing, global::Com.Revenuecat.Purchases.Paywalls.Components.Properties.ColorScheme? colorScheme, global::Com.Revenuecat.Purchases.Paywalls.Components.Common.IBackground? background, global::Com.Revenuecat.Purchases.Paywalls.Components.Properties.Padding? padding, global::Com.Revenuecat.Purchases.Paywalls.Components.Properties.Padding? margin, global::Com.Revenuecat.Purchases.Paywalls.Components.Properties.IShape? shape, global::Com.Revenuecat.Purchases.Paywalls.Components.Properties.Border? border, global::Com.Revenuecat.Purchases.Paywalls.Components.Properties.Shadow? shadow, global::Com.Revenuecat.Purchases.Paywalls.Components.Properties.Badge? badge, global::Com.Revenuecat.Purchases.Paywalls.Components.StackComponent.Overflow? overflow, global::System.Collections.Generic.IList<global::Com.Revenuecat.Purchases.Paywalls.Components.Common.ComponentOverride>? overrides) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// When a Java object is already bound, this wrapper is being attached to it and no new
			// object is created.
			if (Handle != IntPtr.Zero)
				return;

			// Each managed list is converted into a new Java list held as a local reference; these
			// two are the references this constructor creates itself, so they are the ones deleted
			// in the finally block.
			IntPtr native_components = Android.Runtime.JavaList<global::Com.Revenuecat.Purchases.Paywalls.Components.IPaywallComponent>.ToLocalJniHandle (components);
			IntPtr native_overrides = Android.Runtime.JavaList<global::Com.Revenuecat.Purchases.Paywalls.Components.Common.ComponentOverride>.ToLocalJniHandle (overrides);
			try {
				// Fifteen slots, one for each parameter in the descriptor, in the same order.
				JniArgumentValue* __args = stackalloc JniArgumentValue [15];
				__args [0] = new JniArgumentValue (native_components);
				// loops and spacing are boxed Java Boolean and Float objects, so a null reaches
				// Java as a missing value rather than as false or zero.
				__args [1] = new JniArgumentValue (loops == null ? IntPtr.Zero : ((global::Java.Lang.Object) loops).Handle);
				// dimension, background and shape are interface types; the cast assumes the
				// implementation is a Java.Lang.Object and throws InvalidCastException otherwise.
				__args [2] = new JniArgumentValue (dimension == null ? IntPtr.Zero : ((global::Java.Lang.Object) dimension).Handle);
				__args [3] = new JniArgumentValue (size == null ? IntPtr.Zero : ((global::Java.Lang.Object) size).Handle);
				__args [4] = new JniArgumentValue (spacing == null ? IntPtr.Zero : ((global::Java.Lang.Object) spacing).Handle);
				__args [5] = new JniArgumentValue (colorScheme == null ? IntPtr.Zero : ((global::Java.Lang.Object) colorScheme).Handle);
				__args [6] = new JniArgumentValue (background == null ? IntPtr.Zero : ((global::Java.Lang.Object) background).Handle);
				__args [7] = new JniArgumentValue (padding == null ? IntPtr.Zero : ((global::Java.Lang.Object) padding).Handle);
				__args [8] = new JniArgumentValue (margin == null ? IntPtr.Zero : ((global::Java.Lang.Object) margin).Handle);
				__args [9] = new JniArgumentValue (shape == null ? IntPtr.Zero : ((global::Java.Lang.Object) shape).Handle);
				__args [10] = new JniArgumentValue (border == null ? IntPtr.Zero : ((global::Java.Lang.Object) border).Handle);
				__args [11] = new JniArgumentValue (shadow == null ? IntPtr.Zero : ((global::Java.Lang.Object) shadow).Handle);
				__args [12] = new JniArgumentValue (badge == null ? IntPtr.Zero : ((global::Java.Lang.Object) badge).Handle);
				__args [13] = new JniArgumentValue (overflow == null ? IntPtr.Zero : ((global::Java.Lang.Object) overflow).Handle);
				__args [14] = new JniArgumentValue (native_overrides);
				// Allocation, binding and the Java constructor run as three separate steps, so the
				// handle is stored on this wrapper before the Java constructor body executes.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/util/List;Ljava/lang/Boolean;Lcom/revenuecat/purchases/paywalls/components/properties/Dimension;Lcom/revenuecat/purchases/paywalls/components/properties/Size;Ljava/lang/Float;Lcom/revenuecat/purchases/paywalls/components/properties/ColorScheme;Lcom/revenuecat/purchases/paywalls/components/common/Background;Lcom/revenuecat/purchases/paywalls/components/properties/Padding;Lcom/revenuecat/purchases/paywalls/components/properties/Padding;Lcom/revenuecat/purchases/paywalls/components/properties/Shape;Lcom/revenuecat/purchases/paywalls/components/properties/Border;Lcom/revenuecat/purchases/paywalls/components/properties/Shadow;Lcom/revenuecat/purchases/paywalls/components/properties/Badge;Lcom/revenuecat/purchases/paywalls/components/StackComponent$Overflow;Ljava/util/List;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/util/List;Ljava/lang/Boolean;Lcom/revenuecat/purchases/paywalls/components/properties/Dimension;Lcom/revenuecat/purchases/paywalls/components/properties/Size;Ljava/lang/Float;Lcom/revenuecat/purchases/paywalls/components/properties/ColorScheme;Lcom/revenuecat/purchases/paywalls/components/common/Background;Lcom/revenuecat/purchases/paywalls/components/properties/Padding;Lcom/revenuecat/purchases/paywalls/components/properties/Padding;Lcom/revenuecat/purchases/paywalls/components/properties/Shape;Lcom/revenuecat/purchases/paywalls/components/properties/Border;Lcom/revenuecat/purchases/paywalls/components/properties/Shadow;Lcom/revenuecat/purchases/paywalls/components/properties/Badge;Lcom/revenuecat/purchases/paywalls/components/StackComponent$Overflow;Ljava/util/List;)V", this, __args);
			} finally {
				// The temporary list references are deleted whether or not construction succeeded,
				// so a throwing constructor does not leak them.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_components);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_overrides);
				// Every managed argument, the lists included, stays reachable until the JNI calls
				// have returned, so no wrapper is collected while its handle is in use.
				global::System.GC.KeepAlive (components);
				global::System.GC.KeepAlive (loops);
				global::System.GC.KeepAlive (dimension);
				global::System.GC.KeepAlive (size);
				global::System.GC.KeepAlive (spacing);
				global::System.GC.KeepAlive (colorScheme);
				global::System.GC.KeepAlive (background);
				global::System.GC.KeepAlive (padding);
				global::System.GC.KeepAlive (margin);
				global::System.GC.KeepAlive (shape);
				global::System.GC.KeepAlive (border);
				global::System.GC.KeepAlive (shadow);
				global::System.GC.KeepAlive (badge);
				global::System.GC.KeepAlive (overflow);
				global::System.GC.KeepAlive (overrides);
			}
		}

	}
}
