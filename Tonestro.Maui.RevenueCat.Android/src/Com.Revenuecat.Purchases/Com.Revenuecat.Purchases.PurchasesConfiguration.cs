/*
 * Wraps a Java configuration object and its nested builder so managed code can set up and inspect
 * purchase settings. A caller constructs a Builder from a Context and an API key, then chains
 * setter calls; each setter invokes the Java setter and wraps the builder that Java returns. Build
 * then yields a PurchasesConfiguration whose read-only properties each call one Java getter.
 * Builder and configuration each keep a static JniPeerMembers table bound to their own Java class,
 * and every call resolves through it by method name plus JNI signature. Object arguments are kept
 * alive across each call, and new Java strings are deleted in finally blocks.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Revenuecat.Purchases {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='PurchasesConfiguration']"
	[global::Android.Runtime.Register ("com/revenuecat/purchases/PurchasesConfiguration", DoNotGenerateAcw=true)]
	public class PurchasesConfiguration : global::Java.Lang.Object {
		/// <summary>
		/// All instance calls below resolve against this class binding, so the JNI name must match
		/// the Java class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/PurchasesConfiguration", typeof (PurchasesConfiguration));

		internal static new IntPtr class_ref {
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
		/// Wraps an existing Java instance with the given ownership and runs no Java constructor.
		/// </summary>
		protected PurchasesConfiguration (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='PurchasesConfiguration']/constructor[@name='PurchasesConfiguration' and count(parameter)=1 and parameter[1][@type='com.revenuecat.purchases.PurchasesConfiguration.Builder']]"
		[Register (".ctor", "(Lcom/revenuecat/purchases/PurchasesConfiguration$Builder;)V", "")]
		public unsafe PurchasesConfiguration (global::Com.Revenuecat.Purchases.PurchasesConfiguration.Builder builder) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object is already attached to this peer, and creating
			// a second one would leave one of them unowned, so construction stops here.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null builder is passed to Java as a null reference, and the Java constructor
				// decides how to handle it.
				__args [0] = new JniArgumentValue (builder == null ? IntPtr.Zero : ((global::Java.Lang.Object) builder).Handle);
				// StartCreateInstance and FinishCreateInstance together create and construct the
				// Java object for the runtime type of this. SetHandle sits between them so the
				// managed peer owns the new reference before construction completes.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/revenuecat/purchases/PurchasesConfiguration$Builder;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/revenuecat/purchases/PurchasesConfiguration$Builder;)V", this, __args);
			} finally {
				// Keeps the builder wrapper reachable until the JNI call has finished using its
				// handle.
				global::System.GC.KeepAlive (builder);
			}
		}

		public unsafe string ApiKey {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='PurchasesConfiguration']/method[@name='getApiKey' and count(parameter)=0]"
			[Register ("getApiKey", "()Ljava/lang/String;", "")]
			get {
				// The id is the Java method name plus its descriptor. The nonvirtual call runs
				// this class's getter directly.
				const string __id = "getApiKey.()Ljava/lang/String;";

				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// GetString copies the Java string into a managed string and releases the local
				// reference; the null-forgiving operator assumes Java returns a value.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		public unsafe string AppUserID {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='PurchasesConfiguration']/method[@name='getAppUserID' and count(parameter)=0]"
			[Register ("getAppUserID", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getAppUserID.()Ljava/lang/String;";

				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		public unsafe global::Android.Content.Context Context {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='PurchasesConfiguration']/method[@name='getContext' and count(parameter)=0]"
			[Register ("getContext", "()Landroid/content/Context;", "")]
			get {
				const string __id = "getContext.()Landroid/content/Context;";

				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// No null-forgiving operator here: GetObject yields null if the Java getter
				// returns null.
				return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe global::Com.Revenuecat.Purchases.DangerousSettings? DangerousSettings {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='PurchasesConfiguration']/method[@name='getDangerousSettings' and count(parameter)=0]"
			[Register ("getDangerousSettings", "()Lcom/revenuecat/purchases/DangerousSettings;", "")]
			get {
				const string __id = "getDangerousSettings.()Lcom/revenuecat/purchases/DangerousSettings;";

				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Null when the Java getter returns null, which the nullable return type allows.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.DangerousSettings> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe bool DiagnosticsEnabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='PurchasesConfiguration']/method[@name='getDiagnosticsEnabled' and count(parameter)=0]"
			[Register ("getDiagnosticsEnabled", "()Z", "")]
			get {
				const string __id = "getDiagnosticsEnabled.()Z";

				// A boolean result comes back as a plain value, so there is no reference to
				// release.
				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Marked obsolete, so reading it produces a compiler warning, but the getter still calls
		/// the Java method.
		/// </summary>
		[global::System.Obsolete ("deprecated")]
		public unsafe bool ObserverMode {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='PurchasesConfiguration']/method[@name='getObserverMode' and count(parameter)=0]"
			[Register ("getObserverMode", "()Z", "")]
			get {
				const string __id = "getObserverMode.()Z";

				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		public unsafe bool PendingTransactionsForPrepaidPlansEnabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='PurchasesConfiguration']/method[@name='getPendingTransactionsForPrepaidPlansEnabled' and count(parameter)=0]"
			[Register ("getPendingTransactionsForPrepaidPlansEnabled", "()Z", "")]
			get {
				const string __id = "getPendingTransactionsForPrepaidPlansEnabled.()Z";

				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		public unsafe global::Com.Revenuecat.Purchases.PurchasesAreCompletedBy PurchasesAreCompletedBy {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='PurchasesConfiguration']/method[@name='getPurchasesAreCompletedBy' and count(parameter)=0]"
			[Register ("getPurchasesAreCompletedBy", "()Lcom/revenuecat/purchases/PurchasesAreCompletedBy;", "")]
			get {
				const string __id = "getPurchasesAreCompletedBy.()Lcom/revenuecat/purchases/PurchasesAreCompletedBy;";

				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// The result wraps one of the enum constants from PurchasesAreCompletedBy. Compare
				// it with MyApp or Revenuecat through Equals, which calls Java equals, rather than
				// by managed reference identity.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesAreCompletedBy> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe global::Java.Util.Concurrent.IExecutorService? Service {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='PurchasesConfiguration']/method[@name='getService' and count(parameter)=0]"
			[Register ("getService", "()Ljava/util/concurrent/ExecutorService;", "")]
			get {
				const string __id = "getService.()Ljava/util/concurrent/ExecutorService;";

				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// The executor is wrapped as the interface type and is null when the Java getter
				// returns null.
				return global::Java.Lang.Object.GetObject<global::Java.Util.Concurrent.IExecutorService> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe bool ShowInAppMessagesAutomatically {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='PurchasesConfiguration']/method[@name='getShowInAppMessagesAutomatically' and count(parameter)=0]"
			[Register ("getShowInAppMessagesAutomatically", "()Z", "")]
			get {
				const string __id = "getShowInAppMessagesAutomatically.()Z";

				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		public unsafe global::Com.Revenuecat.Purchases.Store Store {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='PurchasesConfiguration']/method[@name='getStore' and count(parameter)=0]"
			[Register ("getStore", "()Lcom/revenuecat/purchases/Store;", "")]
			get {
				const string __id = "getStore.()Lcom/revenuecat/purchases/Store;";

				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Store> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe global::Com.Revenuecat.Purchases.EntitlementVerificationMode VerificationMode {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='PurchasesConfiguration']/method[@name='getVerificationMode' and count(parameter)=0]"
			[Register ("getVerificationMode", "()Lcom/revenuecat/purchases/EntitlementVerificationMode;", "")]
			get {
				const string __id = "getVerificationMode.()Lcom/revenuecat/purchases/EntitlementVerificationMode;";

				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.EntitlementVerificationMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='PurchasesConfiguration.Builder']"
	[global::Android.Runtime.Register ("com/revenuecat/purchases/PurchasesConfiguration$Builder", DoNotGenerateAcw=true)]
	public class Builder : global::Java.Lang.Object {
		/// <summary>
		/// The nested Java class is named with a $ separator, which must match the JNI name
		/// exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/PurchasesConfiguration$Builder", typeof (Builder));

		internal static new IntPtr class_ref {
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
		/// Wraps an existing Java builder with the given ownership and runs no Java constructor.
		/// </summary>
		protected Builder (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='PurchasesConfiguration.Builder']/constructor[@name='PurchasesConfiguration.Builder' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String']]"
		[Register (".ctor", "(Landroid/content/Context;Ljava/lang/String;)V", "")]
		public unsafe Builder (global::Android.Content.Context context, string apiKey) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same guard as the configuration constructor: it skips creation if a Java object is
			// already attached.
			if (Handle != IntPtr.Zero)
				return;

			// The key is converted before the try, so the finally block only deletes a reference
			// that was actually created.
			var native_apiKey = JNIEnv.NewString (apiKey);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null context is passed to Java as a null reference.
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_apiKey);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Ljava/lang/String;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Ljava/lang/String;)V", this, __args);
			} finally {
				// Both cleanups run even if the Java constructor throws. The string reference is
				// freed, and context stays reachable until the call has ended.
				JNIEnv.DeleteLocalRef (native_apiKey);
				global::System.GC.KeepAlive (context);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='PurchasesConfiguration.Builder']/method[@name='appUserID' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("appUserID", "(Ljava/lang/String;)Lcom/revenuecat/purchases/PurchasesConfiguration$Builder;", "")]
		public unsafe global::Com.Revenuecat.Purchases.PurchasesConfiguration.Builder AppUserID (string? appUserID)
		{
			// Each setter follows the same pattern: it invokes the Java setter nonvirtually and
			// wraps the builder Java returns, so callers chain by using the return value.
			const string __id = "appUserID.(Ljava/lang/String;)Lcom/revenuecat/purchases/PurchasesConfiguration$Builder;";

			// A null appUserID becomes a null Java reference; the Java side decides what an unset
			// user id means.
			var native_appUserID = JNIEnv.NewString (appUserID);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_appUserID);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// The wrapper is built from whatever reference Java returns, with ownership of
				// that local reference transferred.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				JNIEnv.DeleteLocalRef (native_appUserID);
			}
		}

		/// <summary>
		/// Cached delegate that routes a Java call of build into managed code. It is created on
		/// first request by GetBuildHandler and reused afterwards.
		/// </summary>
		static Delegate? cb_build;
#pragma warning disable 0169
		/// <summary>
		/// GetBuildHandler is named as the connector in the Register attribute on Build; the
		/// runtime asks it for the delegate when binding native methods for a managed subclass.
		/// </summary>
		static Delegate GetBuildHandler ()
		{
			if (cb_build == null)
				cb_build = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Build);
			return cb_build;
		}

		/// <summary>
		/// Entry point when Java calls build on an object backed by a managed subclass. It finds
		/// the managed peer without taking ownership of the incoming reference, calls the virtual
		/// Build, and returns a new local reference to the result for Java.
		/// </summary>
		static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)! .Build ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='PurchasesConfiguration.Builder']/method[@name='build' and count(parameter)=0]"
		[Register ("build", "()Lcom/revenuecat/purchases/PurchasesConfiguration;", "GetBuildHandler")]
		public virtual unsafe global::Com.Revenuecat.Purchases.PurchasesConfiguration Build ()
		{
			// Build is the only virtual method on Builder, so a managed subclass can override it;
			// Java reaches that override through n_Build.
			const string __id = "build.()Lcom/revenuecat/purchases/PurchasesConfiguration;";

			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// The null-forgiving operator assumes build returns a configuration.
			return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesConfiguration> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='PurchasesConfiguration.Builder']/method[@name='dangerousSettings' and count(parameter)=1 and parameter[1][@type='com.revenuecat.purchases.DangerousSettings']]"
		[Register ("dangerousSettings", "(Lcom/revenuecat/purchases/DangerousSettings;)Lcom/revenuecat/purchases/PurchasesConfiguration$Builder;", "")]
		public unsafe global::Com.Revenuecat.Purchases.PurchasesConfiguration.Builder DangerousSettings (global::Com.Revenuecat.Purchases.DangerousSettings? dangerousSettings)
		{
			const string __id = "dangerousSettings.(Lcom/revenuecat/purchases/DangerousSettings;)Lcom/revenuecat/purchases/PurchasesConfiguration$Builder;";

			// The try exists only so KeepAlive runs after the call; no JNI reference is created
			// that needs deleting.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null argument is sent to Java as a null reference, and the Java setter decides
				// its meaning.
				__args [0] = new JniArgumentValue (dangerousSettings == null ? IntPtr.Zero : ((global::Java.Lang.Object) dangerousSettings).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				global::System.GC.KeepAlive (dangerousSettings);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='PurchasesConfiguration.Builder']/method[@name='diagnosticsEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("diagnosticsEnabled", "(Z)Lcom/revenuecat/purchases/PurchasesConfiguration$Builder;", "")]
		public unsafe global::Com.Revenuecat.Purchases.PurchasesConfiguration.Builder DiagnosticsEnabled (bool diagnosticsEnabled)
		{
			const string __id = "diagnosticsEnabled.(Z)Lcom/revenuecat/purchases/PurchasesConfiguration$Builder;";

			// A bool argument needs no reference cleanup, so this setter has no try or finally
			// block.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (diagnosticsEnabled);
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='PurchasesConfiguration.Builder']/method[@name='entitlementVerificationMode' and count(parameter)=1 and parameter[1][@type='com.revenuecat.purchases.EntitlementVerificationMode']]"
		[Register ("entitlementVerificationMode", "(Lcom/revenuecat/purchases/EntitlementVerificationMode;)Lcom/revenuecat/purchases/PurchasesConfiguration$Builder;", "")]
		public unsafe global::Com.Revenuecat.Purchases.PurchasesConfiguration.Builder EntitlementVerificationMode (global::Com.Revenuecat.Purchases.EntitlementVerificationMode? entitlementVerificationMode)
		{
			const string __id = "entitlementVerificationMode.(Lcom/revenuecat/purchases/EntitlementVerificationMode;)Lcom/revenuecat/purchases/PurchasesConfiguration$Builder;";

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Same null handling and KeepAlive pattern as DangerousSettings, applied to the
				// verification mode object.
				__args [0] = new JniArgumentValue (entitlementVerificationMode == null ? IntPtr.Zero : ((global::Java.Lang.Object) entitlementVerificationMode).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				global::System.GC.KeepAlive (entitlementVerificationMode);
			}
		}

		/// <summary>
		/// Obsolete like the ObserverMode getter: calling it warns at compile time but still
		/// invokes Java.
		/// </summary>
		[global::System.Obsolete ("deprecated")]
		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='PurchasesConfiguration.Builder']/method[@name='observerMode' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("observerMode", "(Z)Lcom/revenuecat/purchases/PurchasesConfiguration$Builder;", "")]
		public unsafe global::Com.Revenuecat.Purchases.PurchasesConfiguration.Builder ObserverMode (bool observerMode)
		{
			const string __id = "observerMode.(Z)Lcom/revenuecat/purchases/PurchasesConfiguration$Builder;";

			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (observerMode);
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='PurchasesConfiguration.Builder']/method[@name='pendingTransactionsForPrepaidPlansEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("pendingTransactionsForPrepaidPlansEnabled", "(Z)Lcom/revenuecat/purchases/PurchasesConfiguration$Builder;", "")]
		public unsafe global::Com.Revenuecat.Purchases.PurchasesConfiguration.Builder PendingTransactionsForPrepaidPlansEnabled (bool pendingTransactionsForPrepaidPlansEnabled)
		{
			const string __id = "pendingTransactionsForPrepaidPlansEnabled.(Z)Lcom/revenuecat/purchases/PurchasesConfiguration$Builder;";

			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (pendingTransactionsForPrepaidPlansEnabled);
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='PurchasesConfiguration.Builder']/method[@name='purchasesAreCompletedBy' and count(parameter)=1 and parameter[1][@type='com.revenuecat.purchases.PurchasesAreCompletedBy']]"
		[Register ("purchasesAreCompletedBy", "(Lcom/revenuecat/purchases/PurchasesAreCompletedBy;)Lcom/revenuecat/purchases/PurchasesConfiguration$Builder;", "")]
		public unsafe global::Com.Revenuecat.Purchases.PurchasesConfiguration.Builder PurchasesAreCompletedBy (global::Com.Revenuecat.Purchases.PurchasesAreCompletedBy? purchasesAreCompletedBy)
		{
			const string __id = "purchasesAreCompletedBy.(Lcom/revenuecat/purchases/PurchasesAreCompletedBy;)Lcom/revenuecat/purchases/PurchasesConfiguration$Builder;";

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Pass MyApp or Revenuecat here; null is forwarded to Java as a null reference.
				__args [0] = new JniArgumentValue (purchasesAreCompletedBy == null ? IntPtr.Zero : ((global::Java.Lang.Object) purchasesAreCompletedBy).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				global::System.GC.KeepAlive (purchasesAreCompletedBy);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='PurchasesConfiguration.Builder']/method[@name='service' and count(parameter)=1 and parameter[1][@type='java.util.concurrent.ExecutorService']]"
		[Register ("service", "(Ljava/util/concurrent/ExecutorService;)Lcom/revenuecat/purchases/PurchasesConfiguration$Builder;", "")]
		public unsafe global::Com.Revenuecat.Purchases.PurchasesConfiguration.Builder Service (global::Java.Util.Concurrent.IExecutorService? service)
		{
			const string __id = "service.(Ljava/util/concurrent/ExecutorService;)Lcom/revenuecat/purchases/PurchasesConfiguration$Builder;";

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The executor's Java handle is passed directly. A null executor is sent as a null
				// reference.
				__args [0] = new JniArgumentValue (service == null ? IntPtr.Zero : ((global::Java.Lang.Object) service).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				global::System.GC.KeepAlive (service);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='PurchasesConfiguration.Builder']/method[@name='showInAppMessagesAutomatically' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("showInAppMessagesAutomatically", "(Z)Lcom/revenuecat/purchases/PurchasesConfiguration$Builder;", "")]
		public unsafe global::Com.Revenuecat.Purchases.PurchasesConfiguration.Builder ShowInAppMessagesAutomatically (bool showInAppMessagesAutomatically)
		{
			const string __id = "showInAppMessagesAutomatically.(Z)Lcom/revenuecat/purchases/PurchasesConfiguration$Builder;";

			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (showInAppMessagesAutomatically);
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='PurchasesConfiguration.Builder']/method[@name='store' and count(parameter)=1 and parameter[1][@type='com.revenuecat.purchases.Store']]"
		[Register ("store", "(Lcom/revenuecat/purchases/Store;)Lcom/revenuecat/purchases/PurchasesConfiguration$Builder;", "")]
		public unsafe global::Com.Revenuecat.Purchases.PurchasesConfiguration.Builder Store (global::Com.Revenuecat.Purchases.Store? store)
		{
			const string __id = "store.(Lcom/revenuecat/purchases/Store;)Lcom/revenuecat/purchases/PurchasesConfiguration$Builder;";

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The store wrapper's handle is passed to Java, and KeepAlive below holds the
				// wrapper until the call has returned.
				__args [0] = new JniArgumentValue (store == null ? IntPtr.Zero : ((global::Java.Lang.Object) store).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesConfiguration.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				global::System.GC.KeepAlive (store);
			}
		}

	}
	}
}
