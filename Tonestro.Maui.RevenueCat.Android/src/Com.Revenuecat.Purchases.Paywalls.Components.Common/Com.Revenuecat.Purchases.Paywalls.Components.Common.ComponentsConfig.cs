/*
 * Wraps a Java ComponentsConfig object as a managed peer. It can be created from a
 * PaywallComponentsConfig or wrapped around an existing Java reference. The public constructor
 * passes the base config's JNI handle straight to the Java constructor and runs creation in two
 * steps through the static _members table.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Revenuecat.Purchases.Paywalls.Components;

namespace Com.Revenuecat.Purchases.Paywalls.Components.Common {

	/// <summary>
	/// <para>Configuration for base, overrides and states. </para>
	/// <para><para/>Android <docs href="https://developer.android.com/reference/kotlin/com/revenuecat/purchases/paywalls/components/common/ComponentsConfig.html">See the Kotlin docs</docs></para>
	/// </summary>
	[global::Android.Runtime.Register ("com/revenuecat/purchases/paywalls/components/common/ComponentsConfig", DoNotGenerateAcw=true)]
	public sealed class ComponentsConfig : global::Java.Lang.Object {
		/// <summary>
		/// JNI class handle for ComponentsConfig, looked up through _members.
		/// </summary>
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

		/// <summary>
		/// Wraps an existing Java reference; transfer controls whether this peer takes ownership of
		/// it.
		/// </summary>
		internal ComponentsConfig (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// <para><para/>Java docs for <c>ComponentsConfig.ComponentsConfig(com.revenuecat.purchases.paywalls.components.common.PaywallComponentsConfig)</c></para>
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Lcom/revenuecat/purchases/paywalls/components/common/PaywallComponentsConfig;)V", "")]
		public unsafe ComponentsConfig (global::Com.Revenuecat.Purchases.Paywalls.Components.Common.PaywallComponentsConfig? @base) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early if the instance is already bound to a Java object, so a second one is
			// never created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null @base is passed to Java as a null reference (IntPtr.Zero); otherwise the
				// argument's existing handle is passed, so no local reference needs deleting
				// afterwards.
				__args [0] = new JniArgumentValue ((@base == null) ? IntPtr.Zero : ((global::Java.Lang.Object) @base).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/revenuecat/purchases/paywalls/components/common/PaywallComponentsConfig;)V", this.GetType (), __args);
				// The new local reference becomes this peer's handle before FinishCreateInstance
				// runs the Java constructor.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/revenuecat/purchases/paywalls/components/common/PaywallComponentsConfig;)V", this, __args);
			} finally {
				// Keeps @base alive until the JNI call that used its handle has finished.
				global::System.GC.KeepAlive (@base);
			}
		}

		/// <summary>
		/// Static member table that binds the JNI class name to ComponentsConfig.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/paywalls/components/common/ComponentsConfig", typeof (ComponentsConfig));
	}
}
