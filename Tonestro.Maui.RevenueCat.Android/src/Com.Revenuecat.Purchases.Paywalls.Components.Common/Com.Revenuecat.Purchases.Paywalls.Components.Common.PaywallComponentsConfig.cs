/*
 * Wraps a Java PaywallComponentsConfig object as a managed peer that is built from a stack
 * component, a background and a sticky footer. The public constructor passes each argument's
 * existing JNI handle, or a null reference for a null argument. It then creates the Java object in
 * two steps through the static _members table and keeps the arguments alive until the call
 * returns. Because no new local references are made for the arguments, none are deleted
 * afterwards.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Revenuecat.Purchases.Paywalls.Components;

namespace Com.Revenuecat.Purchases.Paywalls.Components.Common {

	/// <summary>
	/// <para>Configuration for base, overrides and states. </para>
	/// <para><para/>Android <docs href="https://developer.android.com/reference/kotlin/com/revenuecat/purchases/paywalls/components/common/PaywallComponentsConfig.html">See the Kotlin docs</docs></para>
	/// </summary>
	[global::Android.Runtime.Register ("com/revenuecat/purchases/paywalls/components/common/PaywallComponentsConfig", DoNotGenerateAcw=true)]
	public sealed class PaywallComponentsConfig : global::Java.Lang.Object {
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

		internal PaywallComponentsConfig (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "(Lcom/revenuecat/purchases/paywalls/components/StackComponent;Lcom/revenuecat/purchases/paywalls/components/common/Background;Lcom/revenuecat/purchases/paywalls/components/StickyFooterComponent;)V", "")]
		public unsafe PaywallComponentsConfig (global::Com.Revenuecat.Purchases.Paywalls.Components.StackComponent? stack, global::Com.Revenuecat.Purchases.Paywalls.Components.Common.IBackground? background, global::Com.Revenuecat.Purchases.Paywalls.Components.StickyFooterComponent? stickyFooter) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// An already bound instance returns at once, so the Java object is never created
			// twice.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// Each of the three arguments may be null and then goes to Java as a null
				// reference. Slots follow the signature order: StackComponent, Background,
				// StickyFooterComponent.
				__args [0] = new JniArgumentValue ((stack == null) ? IntPtr.Zero : ((global::Java.Lang.Object) stack).Handle);
				__args [1] = new JniArgumentValue ((background == null) ? IntPtr.Zero : ((global::Java.Lang.Object) background).Handle);
				__args [2] = new JniArgumentValue ((stickyFooter == null) ? IntPtr.Zero : ((global::Java.Lang.Object) stickyFooter).Handle);
				// Creation uses the three-argument signature; SetHandle makes the returned local
				// reference the peer's handle before FinishCreateInstance runs the Java
				// constructor.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/revenuecat/purchases/paywalls/components/StackComponent;Lcom/revenuecat/purchases/paywalls/components/common/Background;Lcom/revenuecat/purchases/paywalls/components/StickyFooterComponent;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/revenuecat/purchases/paywalls/components/StackComponent;Lcom/revenuecat/purchases/paywalls/components/common/Background;Lcom/revenuecat/purchases/paywalls/components/StickyFooterComponent;)V", this, __args);
			} finally {
				// The arguments' handles were borrowed, not copied, so the managed objects must
				// stay reachable until the JNI call has returned.
				global::System.GC.KeepAlive (stack);
				global::System.GC.KeepAlive (background);
				global::System.GC.KeepAlive (stickyFooter);
			}
		}

		/// <summary>
		/// Static member table that binds the JNI class name to PaywallComponentsConfig.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/paywalls/components/common/PaywallComponentsConfig", typeof (PaywallComponentsConfig));
	}
}
