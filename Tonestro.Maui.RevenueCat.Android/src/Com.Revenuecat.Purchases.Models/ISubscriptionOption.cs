/*
 * Lets C# read a Java subscription-option object and lets Java call back into C# implementations
 * of the same interface. Getters without bodies are filled in by the invoker type named in the
 * interface's Register attribute. Getters with bodies call Java directly: each passes a method id
 * string to the shared _members and wraps the returned JNI reference. For calls from Java, the
 * handler named in each Register attribute builds and caches a delegate around an n_ method. That
 * method finds the managed peer for the Java this, reads the matching C# property and hands the
 * result back as a JNI value.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;


namespace Com.Revenuecat.Purchases.Models {


	// Metadata.xml XPath interface reference: path="/api/package[@name='com.revenuecat.purchases.models']/interface[@name='SubscriptionOption']"
	[Register ("com/revenuecat/purchases/models/SubscriptionOption", "", "Com.Revenuecat.Purchases.Models.ISubscriptionOptionInvoker")]
	public interface ISubscriptionOption : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{
		/// <summary>
		/// Every bodied getter below looks up its Java method through this one instance by the
		/// "name.signature" id string; isInterface marks the Java type as an interface rather than
		/// a class.
		/// </summary>
		private static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/models/SubscriptionOption", typeof (ISubscriptionOption), isInterface: true);

		/// <summary>
		/// Each cb_ field stays null until its Get...Handler first runs, then holds that delegate
		/// for reuse; the static reference keeps the delegate reachable after it is handed to the
		/// runtime.
		/// </summary>
		private static Delegate? cb_getBillingPeriod;
		private static Delegate? cb_getFreePhase;
		private static Delegate? cb_getFullPricePhase;
		private static Delegate? cb_getIntroPhase;
		private static Delegate? cb_isBasePlan;
		private static Delegate? cb_isPrepaid;


		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/interface[@name='SubscriptionOption']/method[@name='getId' and count(parameter)=0]"
		string Id {
			// The JNI signature "()Ljava/lang/String;" means no parameters and a java.lang.String
			// result; the connector names the handler method and the type and assembly that hold
			// it.
			[Register ("getId", "()Ljava/lang/String;", "GetGetIdHandler:Com.Revenuecat.Purchases.Models.ISubscriptionOptionInvoker, Tonestro.Maui.RevenueCat.Android")]
			get;
		}
		
		global::Com.Revenuecat.Purchases.Models.IInstallmentsInfo InstallmentsInfo {
			[Register ("getInstallmentsInfo", "()Lcom/revenuecat/purchases/models/InstallmentsInfo;", "GetGetInstallmentsInfoHandler:Com.Revenuecat.Purchases.Models.ISubscriptionOptionInvoker, Tonestro.Maui.RevenueCat.Android")]
			get;
		}
		
		global::Com.Revenuecat.Purchases.PresentedOfferingContext PresentedOfferingContext {
			[Register ("getPresentedOfferingContext", "()Lcom/revenuecat/purchases/PresentedOfferingContext;", "GetGetPresentedOfferingContextHandler:Com.Revenuecat.Purchases.Models.ISubscriptionOptionInvoker, Tonestro.Maui.RevenueCat.Android")]
			get;
		}
		
		string PresentedOfferingIdentifier {
			[Register ("getPresentedOfferingIdentifier", "()Ljava/lang/String;", "GetGetPresentedOfferingIdentifierHandler:Com.Revenuecat.Purchases.Models.ISubscriptionOptionInvoker, Tonestro.Maui.RevenueCat.Android")]
			get;
		}
		
		/// <summary>
		/// The JNI signature returns a raw java.util.List, so the PricingPhase element type exists
		/// only on the C# side.
		/// </summary>
		IList<global::Com.Revenuecat.Purchases.Models.PricingPhase> PricingPhases {
			[Register ("getPricingPhases", "()Ljava/util/List;", "GetGetPricingPhasesHandler:Com.Revenuecat.Purchases.Models.ISubscriptionOptionInvoker, Tonestro.Maui.RevenueCat.Android")]
			get;
		}
		
		global::Com.Revenuecat.Purchases.Models.IPurchasingData PurchasingData {
			[Register ("getPurchasingData", "()Lcom/revenuecat/purchases/models/PurchasingData;", "GetGetPurchasingDataHandler:Com.Revenuecat.Purchases.Models.ISubscriptionOptionInvoker, Tonestro.Maui.RevenueCat.Android")]
			get;
		}
		
		/// <summary>
		/// Same raw java.util.List signature as PricingPhases; here the C# side treats the elements
		/// as strings.
		/// </summary>
		IList<string> Tags {
			[Register ("getTags", "()Ljava/util/List;", "GetGetTagsHandler:Com.Revenuecat.Purchases.Models.ISubscriptionOptionInvoker, Tonestro.Maui.RevenueCat.Android")]
			get;
		}

		private static Delegate GetGetBillingPeriodHandler ()
		{
			// Check-then-create means the delegate is built on the first request only; later calls
			// return the cached one.
			if (cb_getBillingPeriod == null)
				cb_getBillingPeriod = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetBillingPeriod));
			return cb_getBillingPeriod;
		}

		/// <summary>
		/// Java calls this with its JNI environment and its own this handle; DoNotTransfer leaves
		/// that handle owned by the Java caller, so the wrapper does not release it.
		/// </summary>
		private static IntPtr n_GetBillingPeriod (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.ISubscriptionOption> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle turns the managed Period into a new local reference that the Java
			// caller receives.
			return JNIEnv.ToLocalJniHandle (__this.BillingPeriod);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/interface[@name='SubscriptionOption']/method[@name='getBillingPeriod' and count(parameter)=0]"
		unsafe global::Com.Revenuecat.Purchases.Models.Period? BillingPeriod {
			// Unlike the bodiless getters above, this connector points at ISubscriptionOption
			// itself, because GetGetBillingPeriodHandler is declared in this interface.
			[Register ("getBillingPeriod", "()Lcom/revenuecat/purchases/models/Period;", "GetGetBillingPeriodHandler:Com.Revenuecat.Purchases.Models.ISubscriptionOption, Tonestro.Maui.RevenueCat.Android")]
			get {
				const string __id = "getBillingPeriod.()Lcom/revenuecat/purchases/models/Period;";
				// The final argument is null because getBillingPeriod takes no parameters; the
				// result is a local JNI reference.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef hands the local reference to the wrapper, which releases it, so
				// __rm.Handle must not be used afterwards; a null Java result gives a zero handle
				// and a null Period.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.Period> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		private static Delegate GetGetFreePhaseHandler ()
		{
			if (cb_getFreePhase == null)
				cb_getFreePhase = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetFreePhase));
			return cb_getFreePhase;
		}

		/// <summary>
		/// Same flow as n_GetBillingPeriod: resolve the managed peer without taking ownership, read
		/// FreePhase, return a local reference.
		/// </summary>
		private static IntPtr n_GetFreePhase (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.ISubscriptionOption> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.FreePhase);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/interface[@name='SubscriptionOption']/method[@name='getFreePhase' and count(parameter)=0]"
		unsafe global::Com.Revenuecat.Purchases.Models.PricingPhase? FreePhase {
			[Register ("getFreePhase", "()Lcom/revenuecat/purchases/models/PricingPhase;", "GetGetFreePhaseHandler:Com.Revenuecat.Purchases.Models.ISubscriptionOption, Tonestro.Maui.RevenueCat.Android")]
			get {
				// The id string must equal the Register name joined to its signature with a dot; a
				// mismatch would fail the method lookup in _members.
				const string __id = "getFreePhase.()Lcom/revenuecat/purchases/models/PricingPhase;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.PricingPhase> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Built with the same _JniMarshal_PP_L shape as the other object getters: two pointers in,
		/// one reference out.
		/// </summary>
		private static Delegate GetGetFullPricePhaseHandler ()
		{
			if (cb_getFullPricePhase == null)
				cb_getFullPricePhase = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetFullPricePhase));
			return cb_getFullPricePhase;
		}

		private static IntPtr n_GetFullPricePhase (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.ISubscriptionOption> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A FullPricePhase implemented in C# reaches Java through this conversion to a local
			// handle.
			return JNIEnv.ToLocalJniHandle (__this.FullPricePhase);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/interface[@name='SubscriptionOption']/method[@name='getFullPricePhase' and count(parameter)=0]"
		unsafe global::Com.Revenuecat.Purchases.Models.PricingPhase? FullPricePhase {
			[Register ("getFullPricePhase", "()Lcom/revenuecat/purchases/models/PricingPhase;", "GetGetFullPricePhaseHandler:Com.Revenuecat.Purchases.Models.ISubscriptionOption, Tonestro.Maui.RevenueCat.Android")]
			get {
				const string __id = "getFullPricePhase.()Lcom/revenuecat/purchases/models/PricingPhase;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Ownership of the returned local reference passes to the wrapper, as in the other
				// object getters.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.PricingPhase> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		private static Delegate GetGetIntroPhaseHandler ()
		{
			if (cb_getIntroPhase == null)
				cb_getIntroPhase = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetIntroPhase));
			return cb_getIntroPhase;
		}

		/// <summary>
		/// Backs the Java getIntroPhase call for a C# implementation of this interface by reading
		/// its IntroPhase.
		/// </summary>
		private static IntPtr n_GetIntroPhase (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.ISubscriptionOption> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.IntroPhase);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/interface[@name='SubscriptionOption']/method[@name='getIntroPhase' and count(parameter)=0]"
		unsafe global::Com.Revenuecat.Purchases.Models.PricingPhase? IntroPhase {
			[Register ("getIntroPhase", "()Lcom/revenuecat/purchases/models/PricingPhase;", "GetGetIntroPhaseHandler:Com.Revenuecat.Purchases.Models.ISubscriptionOption, Tonestro.Maui.RevenueCat.Android")]
			get {
				const string __id = "getIntroPhase.()Lcom/revenuecat/purchases/models/PricingPhase;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// A nullable PricingPhase is returned, so a Java null becomes a C# null here.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.PricingPhase> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		private static Delegate GetIsBasePlanHandler ()
		{
			// _JniMarshal_PP_Z returns a bool, which matches the Java boolean result Z in the
			// "()Z" signature.
			if (cb_isBasePlan == null)
				cb_isBasePlan = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsBasePlan));
			return cb_isBasePlan;
		}

		/// <summary>
		/// Returns the managed bool as is; no JNI reference is created, so there is nothing to
		/// release.
		/// </summary>
		private static bool n_IsBasePlan (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.ISubscriptionOption> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsBasePlan;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/interface[@name='SubscriptionOption']/method[@name='isBasePlan' and count(parameter)=0]"
		unsafe bool IsBasePlan {
			[Register ("isBasePlan", "()Z", "GetIsBasePlanHandler:Com.Revenuecat.Purchases.Models.ISubscriptionOption, Tonestro.Maui.RevenueCat.Android")]
			get {
				const string __id = "isBasePlan.()Z";
				// InvokeVirtualBooleanMethod gives back a primitive value rather than a reference,
				// so no GetObject wrapping or ownership transfer follows.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		private static Delegate GetIsPrepaidHandler ()
		{
			// Caches the IsPrepaid delegate in the same lazy way as cb_isBasePlan.
			if (cb_isPrepaid == null)
				cb_isPrepaid = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsPrepaid));
			return cb_isPrepaid;
		}

		private static bool n_IsPrepaid (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.ISubscriptionOption> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java receives whatever the C# implementation's IsPrepaid returns.
			return __this.IsPrepaid;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/interface[@name='SubscriptionOption']/method[@name='isPrepaid' and count(parameter)=0]"
		unsafe bool IsPrepaid {
			[Register ("isPrepaid", "()Z", "GetIsPrepaidHandler:Com.Revenuecat.Purchases.Models.ISubscriptionOption, Tonestro.Maui.RevenueCat.Android")]
			get {
				const string __id = "isPrepaid.()Z";
				// Same primitive call path as IsBasePlan: no arguments and a bool read directly
				// from the Java method.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}
	}
}
