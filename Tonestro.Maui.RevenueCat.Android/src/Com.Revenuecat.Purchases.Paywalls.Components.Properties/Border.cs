/*
 * Wraps a Java border object built from a color scheme and a width given as a double. Creation
 * goes through the cached member table in three steps: allocate the Java object, bind it to this
 * wrapper, then run the Java constructor with the two arguments.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Revenuecat.Purchases.Paywalls.Components.Properties {

	[global::Android.Runtime.Register ("com/revenuecat/purchases/paywalls/components/properties/Border", DoNotGenerateAcw=true)]
	public sealed class Border : global::Java.Lang.Object {

		/// <summary>
		/// Member table for the border class; its name string must match the Java class path.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/paywalls/components/properties/Border", typeof (Border));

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
		/// Wraps an existing Java border reference under the given ownership rule.
		/// </summary>
		internal Border (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "(Lcom/revenuecat/purchases/paywalls/components/properties/ColorScheme;D)V", "")]
		public unsafe Border (global::Com.Revenuecat.Purchases.Paywalls.Components.Properties.ColorScheme color, double width) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a Java object is already bound to this wrapper.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null color becomes a null Java reference; width is passed by value as a JNI
				// double, matching the D in the descriptor.
				__args [0] = new JniArgumentValue ((color == null) ? IntPtr.Zero : ((global::Java.Lang.Object) color).Handle);
				__args [1] = new JniArgumentValue (width);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/revenuecat/purchases/paywalls/components/properties/ColorScheme;D)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/revenuecat/purchases/paywalls/components/properties/ColorScheme;D)V", this, __args);
			} finally {
				// Keeps color reachable until the Java constructor has used its handle; width is a
				// plain value and needs no such guard.
				global::System.GC.KeepAlive (color);
			}
		}

	}
}
