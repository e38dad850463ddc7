/*
 * Wraps a Java sticky footer component built from a single stack component, and implements
 * IPaywallComponent so it can go wherever a component is expected. Construction follows the same
 * allocate, bind and run-constructor sequence through the cached member table.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Revenuecat.Purchases.Paywalls.Components {

	[global::Android.Runtime.Register ("com/revenuecat/purchases/paywalls/components/StickyFooterComponent", DoNotGenerateAcw=true)]
	public sealed class StickyFooterComponent : global::Java.Lang.Object, global::Com.Revenuecat.Purchases.Paywalls.Components.IPaywallComponent {

		/// <summary>
		/// Member table for the sticky footer Java class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/paywalls/components/StickyFooterComponent", typeof (StickyFooterComponent));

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
		/// Wraps an existing Java sticky footer reference under the given ownership rule.
		/// </summary>
		internal StickyFooterComponent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "(Lcom/revenuecat/purchases/paywalls/components/StackComponent;)V", "")]
		public unsafe StickyFooterComponent (global::Com.Revenuecat.Purchases.Paywalls.Components.StackComponent stackComponent) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Nothing is created when a Java object is already attached to this wrapper.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The stack is passed by the handle its wrapper already holds, or as a null Java
				// reference when it is null.
				__args [0] = new JniArgumentValue ((stackComponent == null) ? IntPtr.Zero : ((global::Java.Lang.Object) stackComponent).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/revenuecat/purchases/paywalls/components/StackComponent;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/revenuecat/purchases/paywalls/components/StackComponent;)V", this, __args);
			} finally {
				// Keeps the stack wrapper alive until the Java constructor has received its
				// handle.
				global::System.GC.KeepAlive (stackComponent);
			}
		}

	}
}
