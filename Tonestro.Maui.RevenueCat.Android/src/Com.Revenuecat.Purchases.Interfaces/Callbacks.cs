/*
 * Wraps Java objects that implement four callback interfaces of the purchases library so managed
 * code can call them, and routes calls made from Java into managed implementations of those same
 * interfaces. Each invoker class checks at construction that its handle really implements the Java
 * interface, then keeps a global reference to the object's runtime class. Outbound calls resolve
 * the Java method ID on first use against that class, pack arguments into a stack array of JValue
 * and call through JNI. Inbound calls reach the static n_ methods through cached delegates, which
 * wrap the raw handles as managed objects and dispatch to the interface methods. Disposing an
 * invoker releases the class reference before the base object is disposed.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Revenuecat.Purchases.Models;

namespace Com.Revenuecat.Purchases.Interfaces {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.revenuecat.purchases.interfaces']/interface[@name='GetStoreProductsCallback']"
	[global::Android.Runtime.Register ("com/revenuecat/purchases/interfaces/GetStoreProductsCallback", DoNotGenerateAcw=true)]
	internal class IGetStoreProductsCallbackInvoker : global::Java.Lang.Object, IGetStoreProductsCallback {
		/// <summary>
		/// Peer metadata keyed by the Java interface name and shared by every instance of this
		/// invoker; it supplies both java_class_ref and ThresholdType.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/interfaces/GetStoreProductsCallback", typeof (IGetStoreProductsCallbackInvoker));

		/// <summary>
		/// Handle of the interface class itself, not the concrete class held in class_ref; Validate
		/// needs the interface class for its instance-of test.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Hands base-class member lookups this class's shared metadata instead of a per-instance
		/// one.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// Lookups run against the concrete class of the wrapped object, captured in the
			// constructor, rather than against the interface.
			get { return class_ref; }
		}

		/// <summary>
		/// Because _members was built with typeof(IGetStoreProductsCallbackInvoker), this reports
		/// the invoker type, not the interface.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference owned by this instance: created in the constructor, released in Dispose
		/// and zero afterwards; every method-ID lookup in this class resolves against it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Hides the base GetObject so callers get the peer typed as the callback interface;
		/// transfer decides whether the managed side takes ownership of the handle, and the result
		/// may be null.
		/// </summary>
		public static new IGetStoreProductsCallback? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IGetStoreProductsCallback> (handle, transfer);
		}

		/// <summary>
		/// Runs as the base-constructor argument, so a handle whose object does not implement the
		/// interface throws InvalidCastException before any base construction happens.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			// The message reports the object's real Java class next to the expected interface
			// name; for example, a handle to a java.lang.String would be reported as that class.
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.revenuecat.purchases.interfaces.GetStoreProductsCallback"));
			return handle;
		}

		/// <summary>
		/// Releases the class reference before base disposal; setting it to zero afterwards means a
		/// second Dispose finds IntPtr.Zero and does not delete the same global reference twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IGetStoreProductsCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference, which is valid only in the current JNI
			// frame. It is promoted to a global reference so later calls can use it. The local
			// copy is then deleted at once so it does not take up a slot in the local-reference
			// table.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Static cache for the marshalling delegate; holding it in a static field keeps it
		/// reachable, so it cannot be collected while native code may still call through it.
		/// </summary>
		static Delegate? cb_onError_Lcom_revenuecat_purchases_PurchasesError_;
	#pragma warning disable 0169
		static Delegate GetOnError_Lcom_revenuecat_purchases_PurchasesError_Handler ()
		{
			// The first request builds the delegate; its shape is two IntPtrs for the JNI
			// environment and the receiver plus one IntPtr for the error, matching n_OnError's
			// parameters. Later requests reuse it.
			if (cb_onError_Lcom_revenuecat_purchases_PurchasesError_ == null)
				cb_onError_Lcom_revenuecat_purchases_PurchasesError_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnError_Lcom_revenuecat_purchases_PurchasesError_);
			return cb_onError_Lcom_revenuecat_purchases_PurchasesError_;
		}

		/// <summary>
		/// Entry point when Java calls onError on an object backed by managed code: the receiver
		/// handle is resolved to its managed peer and the error is wrapped, both with DoNotTransfer
		/// because those references belong to the calling JNI frame.
		/// </summary>
		static void n_OnError_Lcom_revenuecat_purchases_PurchasesError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_error)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Interfaces.IGetStoreProductsCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The null-forgiving operator does no runtime check, so nothing here rejects a missing
			// error argument before it reaches OnError.
			var error = global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.PurchasesError> (native_error, JniHandleOwnership.DoNotTransfer)!;
			__this.OnError (error);
		}
	#pragma warning restore 0169

		/// <summary>
		/// Per-instance cache of the JNI method ID; zero means not yet resolved.
		/// </summary>
		IntPtr id_onError_Lcom_revenuecat_purchases_PurchasesError_;
		public unsafe void OnError (global::Com.Revenuecat.Purchases.PurchasesError error)
		{
			// The signature means one PurchasesError parameter and a void return; it must match
			// the Java declaration exactly, or GetMethodID cannot find the method.
			if (id_onError_Lcom_revenuecat_purchases_PurchasesError_ == IntPtr.Zero)
				id_onError_Lcom_revenuecat_purchases_PurchasesError_ = JNIEnv.GetMethodID (class_ref, "onError", "(Lcom/revenuecat/purchases/PurchasesError;)V");
			// One JValue slot per Java parameter, allocated on the stack, so the array lives only
			// for this call.
			JValue* __args = stackalloc JValue [1];
			// A null error is passed to Java as IntPtr.Zero; otherwise the object's existing
			// handle is used and no new reference is created, so nothing has to be deleted
			// afterwards.
			__args [0] = new JValue (error == null ? IntPtr.Zero : ((global::Java.Lang.Object) error).Handle);
			// CallVoidMethod dispatches virtually, so the wrapped object's own onError
			// implementation runs.
			global::Android.Runtime.JNIEnv.CallVoidMethod (Handle, id_onError_Lcom_revenuecat_purchases_PurchasesError_, __args);
		}

		/// <summary>
		/// Same lazy, process-wide caching as the onError delegate, here for onReceived taking a
		/// java.util.List.
		/// </summary>
		static Delegate? cb_onReceived_Ljava_util_List_;
	#pragma warning disable 0169
		static Delegate GetOnReceived_Ljava_util_List_Handler ()
		{
			if (cb_onReceived_Ljava_util_List_ == null)
				cb_onReceived_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnReceived_Ljava_util_List_);
			return cb_onReceived_Ljava_util_List_;
		}

		/// <summary>
		/// Inbound list path: the receiver is resolved as in n_OnError, and the Java list handle is
		/// wrapped as a JavaList of IStoreProduct, also with DoNotTransfer.
		/// </summary>
		static void n_OnReceived_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_storeProducts)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Interfaces.IGetStoreProductsCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var storeProducts = global::Android.Runtime.JavaList<global::Com.Revenuecat.Purchases.Models.IStoreProduct>.FromJniHandle (native_storeProducts, JniHandleOwnership.DoNotTransfer)!;
			__this.OnReceived (storeProducts);
		}
	#pragma warning restore 0169

		IntPtr id_onReceived_Ljava_util_List_;
		/// <summary>
		/// Unlike OnError, this argument needs conversion: the managed list becomes a Java list
		/// handle before the call.
		/// </summary>
		public unsafe void OnReceived (global::System.Collections.Generic.IList<global::Com.Revenuecat.Purchases.Models.IStoreProduct> storeProducts)
		{
			if (id_onReceived_Ljava_util_List_ == IntPtr.Zero)
				id_onReceived_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "onReceived", "(Ljava/util/List;)V");
			// ToLocalJniHandle yields a local reference that this method owns, which is why it is
			// deleted after the call.
			IntPtr native_storeProducts = JavaList<Com.Revenuecat.Purchases.Models.IStoreProduct>.ToLocalJniHandle (storeProducts);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_storeProducts);
			global::Android.Runtime.JNIEnv.CallVoidMethod (Handle, id_onReceived_Ljava_util_List_, __args);
			// Deleting right after the call stops repeated invocations from filling the
			// local-reference table; a Java callee that keeps the list must hold its own
			// reference.
			JNIEnv.DeleteLocalRef (native_storeProducts);
		}

	}

	/// <summary>
	/// Same validation, class-reference lifetime and lazy method-ID caching as the store-products
	/// invoker, for a callback whose success path carries a single string.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/revenuecat/purchases/interfaces/GetStorefrontCallback", DoNotGenerateAcw=true)]
	internal class IGetStorefrontCallbackInvoker : global::Java.Lang.Object, IGetStorefrontCallback {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/interfaces/GetStorefrontCallback", typeof (IGetStorefrontCallbackInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Set in the constructor and cleared in Dispose; the onError and onReceived method IDs
		/// below resolve against it.
		/// </summary>
		IntPtr class_ref;

		public static new IGetStorefrontCallback? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IGetStorefrontCallback> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.revenuecat.purchases.interfaces.GetStorefrontCallback"));
			return handle;
		}

		/// <summary>
		/// Same ordering rule: the class reference is released and zeroed before base disposal.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate throws for a handle that does not implement GetStorefrontCallback, before the
		/// class lookup below runs.
		/// </summary>
		public IGetStorefrontCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_onError_Lcom_revenuecat_purchases_PurchasesError_;
	#pragma warning disable 0169
		static Delegate GetOnError_Lcom_revenuecat_purchases_PurchasesError_Handler ()
		{
			if (cb_onError_Lcom_revenuecat_purchases_PurchasesError_ == null)
				cb_onError_Lcom_revenuecat_purchases_PurchasesError_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnError_Lcom_revenuecat_purchases_PurchasesError_);
			return cb_onError_Lcom_revenuecat_purchases_PurchasesError_;
		}

		static void n_OnError_Lcom_revenuecat_purchases_PurchasesError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_error)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Interfaces.IGetStorefrontCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var error = global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.PurchasesError> (native_error, JniHandleOwnership.DoNotTransfer)!;
			__this.OnError (error);
		}
	#pragma warning restore 0169

		IntPtr id_onError_Lcom_revenuecat_purchases_PurchasesError_;
		public unsafe void OnError (global::Com.Revenuecat.Purchases.PurchasesError error)
		{
			if (id_onError_Lcom_revenuecat_purchases_PurchasesError_ == IntPtr.Zero)
				id_onError_Lcom_revenuecat_purchases_PurchasesError_ = JNIEnv.GetMethodID (class_ref, "onError", "(Lcom/revenuecat/purchases/PurchasesError;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (error == null ? IntPtr.Zero : ((global::Java.Lang.Object) error).Handle);
			global::Android.Runtime.JNIEnv.CallVoidMethod (Handle, id_onError_Lcom_revenuecat_purchases_PurchasesError_, __args);
		}

		static Delegate? cb_onReceived_Ljava_lang_String_;
	#pragma warning disable 0169
		/// <summary>
		/// The string callback uses the same three-pointer delegate shape as onError, since a Java
		/// string also arrives as an object handle.
		/// </summary>
		static Delegate GetOnReceived_Ljava_lang_String_Handler ()
		{
			if (cb_onReceived_Ljava_lang_String_ == null)
				cb_onReceived_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnReceived_Ljava_lang_String_);
			return cb_onReceived_Ljava_lang_String_;
		}

		/// <summary>
		/// Inbound storefront path: the country code arrives as a Java string handle.
		/// </summary>
		static void n_OnReceived_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_storefrontCountryCode)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Interfaces.IGetStorefrontCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// GetString reads the Java string into a managed string; DoNotTransfer leaves the
			// caller's local reference untouched.
			var storefrontCountryCode = JNIEnv.GetString (native_storefrontCountryCode, JniHandleOwnership.DoNotTransfer)!;
			__this.OnReceived (storefrontCountryCode);
		}
	#pragma warning restore 0169

		IntPtr id_onReceived_Ljava_lang_String_;
		/// <summary>
		/// The managed string has to become a new Java string object before the call, unlike the
		/// error path, which reuses an existing handle.
		/// </summary>
		public unsafe void OnReceived (string storefrontCountryCode)
		{
			if (id_onReceived_Ljava_lang_String_ == IntPtr.Zero)
				id_onReceived_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onReceived", "(Ljava/lang/String;)V");
			// NewString creates a local reference owned by this method; it is released right after
			// the call.
			IntPtr native_storefrontCountryCode = JNIEnv.NewString (storefrontCountryCode);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_storefrontCountryCode);
			global::Android.Runtime.JNIEnv.CallVoidMethod (Handle, id_onReceived_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_storefrontCountryCode);
		}

	}

	/// <summary>
	/// Same structure again; here the success value is a single Java object, so it is marshalled
	/// like the error rather than like the list or string.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/revenuecat/purchases/interfaces/GetVirtualCurrenciesCallback", DoNotGenerateAcw=true)]
	internal class IGetVirtualCurrenciesCallbackInvoker : global::Java.Lang.Object, IGetVirtualCurrenciesCallback {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/interfaces/GetVirtualCurrenciesCallback", typeof (IGetVirtualCurrenciesCallbackInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global class reference for this invoker, with the same lifetime as in the other
		/// invokers.
		/// </summary>
		IntPtr class_ref;

		public static new IGetVirtualCurrenciesCallback? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IGetVirtualCurrenciesCallback> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.revenuecat.purchases.interfaces.GetVirtualCurrenciesCallback"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Construction order as before: validate the handle, then promote the class to a global
		/// reference and drop the local one.
		/// </summary>
		public IGetVirtualCurrenciesCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_onError_Lcom_revenuecat_purchases_PurchasesError_;
	#pragma warning disable 0169
		static Delegate GetOnError_Lcom_revenuecat_purchases_PurchasesError_Handler ()
		{
			if (cb_onError_Lcom_revenuecat_purchases_PurchasesError_ == null)
				cb_onError_Lcom_revenuecat_purchases_PurchasesError_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnError_Lcom_revenuecat_purchases_PurchasesError_);
			return cb_onError_Lcom_revenuecat_purchases_PurchasesError_;
		}

		static void n_OnError_Lcom_revenuecat_purchases_PurchasesError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_error)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Interfaces.IGetVirtualCurrenciesCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var error = global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.PurchasesError> (native_error, JniHandleOwnership.DoNotTransfer)!;
			__this.OnError (error);
		}
	#pragma warning restore 0169

		IntPtr id_onError_Lcom_revenuecat_purchases_PurchasesError_;
		public unsafe void OnError (global::Com.Revenuecat.Purchases.PurchasesError error)
		{
			if (id_onError_Lcom_revenuecat_purchases_PurchasesError_ == IntPtr.Zero)
				id_onError_Lcom_revenuecat_purchases_PurchasesError_ = JNIEnv.GetMethodID (class_ref, "onError", "(Lcom/revenuecat/purchases/PurchasesError;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (error == null ? IntPtr.Zero : ((global::Java.Lang.Object) error).Handle);
			global::Android.Runtime.JNIEnv.CallVoidMethod (Handle, id_onError_Lcom_revenuecat_purchases_PurchasesError_, __args);
		}

		static Delegate? cb_onReceived_Lcom_revenuecat_purchases_virtualcurrencies_VirtualCurrencies_;
	#pragma warning disable 0169
		static Delegate GetOnReceived_Lcom_revenuecat_purchases_virtualcurrencies_VirtualCurrencies_Handler ()
		{
			if (cb_onReceived_Lcom_revenuecat_purchases_virtualcurrencies_VirtualCurrencies_ == null)
				cb_onReceived_Lcom_revenuecat_purchases_virtualcurrencies_VirtualCurrencies_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnReceived_Lcom_revenuecat_purchases_virtualcurrencies_VirtualCurrencies_);
			return cb_onReceived_Lcom_revenuecat_purchases_virtualcurrencies_VirtualCurrencies_;
		}

		/// <summary>
		/// Inbound path for the currencies result: the receiver and the VirtualCurrencies object
		/// are both wrapped without taking ownership.
		/// </summary>
		static void n_OnReceived_Lcom_revenuecat_purchases_virtualcurrencies_VirtualCurrencies_ (IntPtr jnienv, IntPtr native__this, IntPtr native_virtualCurrencies)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Interfaces.IGetVirtualCurrenciesCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var virtualCurrencies = global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Virtualcurrencies.VirtualCurrencies> (native_virtualCurrencies, JniHandleOwnership.DoNotTransfer)!;
			__this.OnReceived (virtualCurrencies);
		}
	#pragma warning restore 0169

		IntPtr id_onReceived_Lcom_revenuecat_purchases_virtualcurrencies_VirtualCurrencies_;
		/// <summary>
		/// Outbound path for the currencies result; the method ID is cached per instance like the
		/// others.
		/// </summary>
		public unsafe void OnReceived (global::Com.Revenuecat.Purchases.Virtualcurrencies.VirtualCurrencies virtualCurrencies)
		{
			if (id_onReceived_Lcom_revenuecat_purchases_virtualcurrencies_VirtualCurrencies_ == IntPtr.Zero)
				id_onReceived_Lcom_revenuecat_purchases_virtualcurrencies_VirtualCurrencies_ = JNIEnv.GetMethodID (class_ref, "onReceived", "(Lcom/revenuecat/purchases/virtualcurrencies/VirtualCurrencies;)V");
			JValue* __args = stackalloc JValue [1];
			// Only an existing handle, or IntPtr.Zero for null, goes into the slot; no reference
			// is created here, so this method has no DeleteLocalRef, unlike the list and string
			// variants.
			__args [0] = new JValue (virtualCurrencies == null ? IntPtr.Zero : ((global::Java.Lang.Object) virtualCurrencies).Handle);
			global::Android.Runtime.JNIEnv.CallVoidMethod (Handle, id_onReceived_Lcom_revenuecat_purchases_virtualcurrencies_VirtualCurrencies_, __args);
		}

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.revenuecat.purchases.interfaces']/interface[@name='LogInCallback']"
	[global::Android.Runtime.RegisterAttribute ("com/revenuecat/purchases/interfaces/LogInCallback", DoNotGenerateAcw=true)]
	internal class ILogInCallbackInvoker : global::Java.Lang.Object, ILogInCallback {
		/// <summary>
		/// Peer metadata for the login callback, the only callback in this file whose success
		/// method takes two arguments.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/interfaces/LogInCallback", typeof (ILogInCallbackInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		IntPtr class_ref;

		public static new ILogInCallback? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ILogInCallback> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.revenuecat.purchases.interfaces.LogInCallback"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Same checks and class-reference setup as the other invokers, for LogInCallback handles.
		/// </summary>
		public ILogInCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_onError_Lcom_revenuecat_purchases_PurchasesError_;
	#pragma warning disable 0169
		static Delegate GetOnError_Lcom_revenuecat_purchases_PurchasesError_Handler ()
		{
			if (cb_onError_Lcom_revenuecat_purchases_PurchasesError_ == null)
				cb_onError_Lcom_revenuecat_purchases_PurchasesError_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnError_Lcom_revenuecat_purchases_PurchasesError_);
			return cb_onError_Lcom_revenuecat_purchases_PurchasesError_;
		}

		static void n_OnError_Lcom_revenuecat_purchases_PurchasesError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_error)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Interfaces.ILogInCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var error = global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.PurchasesError> (native_error, JniHandleOwnership.DoNotTransfer)!;
			__this.OnError (error);
		}
	#pragma warning restore 0169

		IntPtr id_onError_Lcom_revenuecat_purchases_PurchasesError_;
		public unsafe void OnError (global::Com.Revenuecat.Purchases.PurchasesError error)
		{
			if (id_onError_Lcom_revenuecat_purchases_PurchasesError_ == IntPtr.Zero)
				id_onError_Lcom_revenuecat_purchases_PurchasesError_ = JNIEnv.GetMethodID (class_ref, "onError", "(Lcom/revenuecat/purchases/PurchasesError;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (error == null ? IntPtr.Zero : ((global::Java.Lang.Object) error).Handle);
			global::Android.Runtime.JNIEnv.CallVoidMethod (Handle, id_onError_Lcom_revenuecat_purchases_PurchasesError_, __args);
		}

		static Delegate? cb_onReceived_Lcom_revenuecat_purchases_CustomerInfo_Z;
	#pragma warning disable 0169
		/// <summary>
		/// The delegate type differs from the others because the Java method also takes a boolean.
		/// </summary>
		static Delegate GetOnReceived_Lcom_revenuecat_purchases_CustomerInfo_ZHandler ()
		{
			if (cb_onReceived_Lcom_revenuecat_purchases_CustomerInfo_Z == null)
				cb_onReceived_Lcom_revenuecat_purchases_CustomerInfo_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZ_V) n_OnReceived_Lcom_revenuecat_purchases_CustomerInfo_Z);
			return cb_onReceived_Lcom_revenuecat_purchases_CustomerInfo_Z;
		}

		/// <summary>
		/// The created flag arrives as a ready bool; only the receiver and customerInfo handles
		/// need wrapping.
		/// </summary>
		static void n_OnReceived_Lcom_revenuecat_purchases_CustomerInfo_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_customerInfo, bool created)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Interfaces.ILogInCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var customerInfo = global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.CustomerInfo> (native_customerInfo, JniHandleOwnership.DoNotTransfer)!;
			__this.OnReceived (customerInfo, created);
		}
	#pragma warning restore 0169

		IntPtr id_onReceived_Lcom_revenuecat_purchases_CustomerInfo_Z;
		/// <summary>
		/// Outbound login result: an object handle and a boolean go into two argument slots.
		/// </summary>
		public unsafe void OnReceived (global::Com.Revenuecat.Purchases.CustomerInfo customerInfo, bool created)
		{
			// The signature "(Lcom/revenuecat/purchases/CustomerInfo;Z)V" means a CustomerInfo
			// parameter, then a boolean (Z), then a void return.
			if (id_onReceived_Lcom_revenuecat_purchases_CustomerInfo_Z == IntPtr.Zero)
				id_onReceived_Lcom_revenuecat_purchases_CustomerInfo_Z = JNIEnv.GetMethodID (class_ref, "onReceived", "(Lcom/revenuecat/purchases/CustomerInfo;Z)V");
			// Two slots, in signature order: slot 0 holds the customer-info handle and slot 1 the
			// flag; swapping them would not match the declared parameter types.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (customerInfo == null ? IntPtr.Zero : ((global::Java.Lang.Object) customerInfo).Handle);
			// The bool is stored directly in the JValue as a JNI boolean; no reference is created
			// for it.
			__args [1] = new JValue (created);
			// Neither argument allocated a new reference, so nothing is deleted after this call.
			global::Android.Runtime.JNIEnv.CallVoidMethod (Handle, id_onReceived_Lcom_revenuecat_purchases_CustomerInfo_Z, __args);
		}

	}
}
