/*
 * Wraps a Java PaywallComponentsData object as a managed peer. It is created through an
 * eight-argument constructor whose last parameter is a Kotlin DefaultConstructorMarker. Strings,
 * the dictionary and the list are turned into new local JNI references and deleted in the finally
 * block. Peer arguments pass their existing handles, and revision goes across as a plain int.
 * Creation runs in two steps through the static _members table, as in the other wrappers in this
 * namespace.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Revenuecat.Purchases.Paywalls.Components;

namespace Com.Revenuecat.Purchases.Paywalls.Components.Common {

	/// <summary>
	/// <para>Configuration for base, overrides and states. </para>
	/// <para><para/>Android <docs href="https://developer.android.com/reference/kotlin/com/revenuecat/purchases/paywalls/components/common/PaywallComponentsData.html">See the Kotlin docs</docs></para>
	/// </summary>
	[global::Android.Runtime.Register ("com/revenuecat/purchases/paywalls/components/common/PaywallComponentsData", DoNotGenerateAcw=true)]
	public sealed class PaywallComponentsData : global::Java.Lang.Object {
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

		internal PaywallComponentsData (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// <para><para/>Java docs for <c>PaywallComponentsData.PaywallComponentsData(java.lang.String, java.net.URL, com.revenuecat.purchases.paywalls.components.common.ComponentsConfig, java.util.Map, java.lang.String, int, java.util.List, kotlin.jvm.internal.DefaultConstructorMarker)</c></para>
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/net/URL;Lcom/revenuecat/purchases/paywalls/components/common/ComponentsConfig;Ljava/util/Map;Ljava/lang/String;ILjava/util/List;Lkotlin/jvm/internal/DefaultConstructorMarker;)V", "")]
		public unsafe PaywallComponentsData (string templateName, global::Java.Net.URL? assetBaseURL, global::Com.Revenuecat.Purchases.Paywalls.Components.Common.ComponentsConfig? componentsConfig, global::System.Collections.IDictionary? componentsLocalizations, string? defaultLocaleIdentifier, int revision, global::System.Collections.IList? zeroDecimalPlaceCountries, global::Kotlin.Jvm.Internal.DefaultConstructorMarker marker) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when this instance already has a Java handle.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// NewString creates a new local java.lang.String reference, which the finally block
			// deletes.
			IntPtr native_templateName = global::Android.Runtime.JNIEnv.NewString (templateName);
			// Converts the managed dictionary into a local JNI reference for the java.util.Map
			// parameter; it is deleted with the other local references.
			IntPtr native_componentsLocalizations = global::Android.Runtime.JavaDictionary.ToLocalJniHandle (componentsLocalizations);
			IntPtr native_defaultLocaleIdentifier = global::Android.Runtime.JNIEnv.NewString (defaultLocaleIdentifier);
			// The managed list becomes a local java.util.List reference in the same way.
			IntPtr native_zeroDecimalPlaceCountries = global::Android.Runtime.JavaList.ToLocalJniHandle (zeroDecimalPlaceCountries);
			try {
				// Eight argument slots in signature order: String, URL, ComponentsConfig, Map,
				// String, int, List, DefaultConstructorMarker.
				JniArgumentValue* __args = stackalloc JniArgumentValue [8];
				__args [0] = new JniArgumentValue (native_templateName);
				__args [1] = new JniArgumentValue ((assetBaseURL == null) ? IntPtr.Zero : ((global::Java.Lang.Object) assetBaseURL).Handle);
				__args [2] = new JniArgumentValue ((componentsConfig == null) ? IntPtr.Zero : ((global::Java.Lang.Object) componentsConfig).Handle);
				__args [3] = new JniArgumentValue (native_componentsLocalizations);
				__args [4] = new JniArgumentValue (native_defaultLocaleIdentifier);
				// revision is passed as a JNI int value, not a reference, so it needs no cleanup.
				__args [5] = new JniArgumentValue (revision);
				__args [6] = new JniArgumentValue (native_zeroDecimalPlaceCountries);
				// A null marker is passed as a null reference, like the other nullable peer
				// arguments.
				__args [7] = new JniArgumentValue ((marker == null) ? IntPtr.Zero : ((global::Java.Lang.Object) marker).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/net/URL;Lcom/revenuecat/purchases/paywalls/components/common/ComponentsConfig;Ljava/util/Map;Ljava/lang/String;ILjava/util/List;Lkotlin/jvm/internal/DefaultConstructorMarker;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/net/URL;Lcom/revenuecat/purchases/paywalls/components/common/ComponentsConfig;Ljava/util/Map;Ljava/lang/String;ILjava/util/List;Lkotlin/jvm/internal/DefaultConstructorMarker;)V", this, __args);
			} finally {
				// Releases the four local references created above, whether or not construction
				// threw.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_templateName);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_componentsLocalizations);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_defaultLocaleIdentifier);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_zeroDecimalPlaceCountries);
				// Keeps the arguments whose handles or converted values were used reachable until
				// the JNI call has returned.
				global::System.GC.KeepAlive (assetBaseURL);
				global::System.GC.KeepAlive (componentsConfig);
				global::System.GC.KeepAlive (componentsLocalizations);
				global::System.GC.KeepAlive (zeroDecimalPlaceCountries);
				global::System.GC.KeepAlive (marker);
			}
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/paywalls/components/common/PaywallComponentsData", typeof (PaywallComponentsData));
	}
}
