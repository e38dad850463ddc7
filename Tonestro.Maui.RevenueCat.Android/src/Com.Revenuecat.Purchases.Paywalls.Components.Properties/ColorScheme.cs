/*
 * Wraps a Java color scheme that holds a light color and a dark color, both optional. The public
 * constructor turns each IColorInfo argument into its Java handle or a null reference and runs the
 * Java constructor through the cached member table. The internal constructor wraps an existing
 * Java object.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Revenuecat.Purchases.Paywalls.Components.Properties {

	[global::Android.Runtime.Register ("com/revenuecat/purchases/paywalls/components/properties/ColorScheme", DoNotGenerateAcw=true)]
	public sealed class ColorScheme : global::Java.Lang.Object {

		/// <summary>
		/// Member table for the Java color scheme class, used by the constructor below.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/paywalls/components/properties/ColorScheme", typeof (ColorScheme));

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

		internal ColorScheme (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// The descriptor names the Java type ColorInfo while the managed parameters use the
		/// IColorInfo interface; any implementation passed in must be a Java.Lang.Object, because
		/// the code casts it to reach its handle.
		/// </summary>
		[Register (".ctor", "(Lcom/revenuecat/purchases/paywalls/components/properties/ColorInfo;Lcom/revenuecat/purchases/paywalls/components/properties/ColorInfo;)V", "")]
		public unsafe ColorScheme (global::Com.Revenuecat.Purchases.Paywalls.Components.Properties.IColorInfo? light, global::Com.Revenuecat.Purchases.Paywalls.Components.Properties.IColorInfo? dark) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a Java object is already attached to this wrapper.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// light goes in slot 0 and dark in slot 1, matching the descriptor; a null for
				// either is sent as a null Java reference.
				__args [0] = new JniArgumentValue ((light == null) ? IntPtr.Zero : ((global::Java.Lang.Object) light).Handle);
				__args [1] = new JniArgumentValue ((dark == null) ? IntPtr.Zero : ((global::Java.Lang.Object) dark).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/revenuecat/purchases/paywalls/components/properties/ColorInfo;Lcom/revenuecat/purchases/paywalls/components/properties/ColorInfo;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/revenuecat/purchases/paywalls/components/properties/ColorInfo;Lcom/revenuecat/purchases/paywalls/components/properties/ColorInfo;)V", this, __args);
			} finally {
				// Both wrappers stay reachable until the Java constructor returns, so their Java
				// objects cannot be released mid-call.
				global::System.GC.KeepAlive (light);
				global::System.GC.KeepAlive (dark);
			}
		}

	}
}
