/*
 * Connects a Java logging callback interface to .NET in both directions. It has five methods, each
 * taking a tag and a message, and one of them also takes a throwable. The Register attribute on
 * each interface method names a static handler getter on the invoker. Each getter builds and
 * caches a delegate to a static n_ method, which turns JNI handles into managed values and calls
 * the matching interface method on the managed peer. Going the other way, the invoker wraps an
 * existing Java object: it checks the object's type, keeps a global reference to its class, and
 * forwards each call through a cached JNI method ID.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Android.Runtime;
using Com.Revenuecat.Purchases;
using Java.Interop;
using Java.Lang;


namespace Com.Revenuecat.Purchases {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.revenuecat.purchases']/interface[@name='LogHandler']"
	[Register ("com/revenuecat/purchases/LogHandler", "", "Com.Revenuecat.Purchases.ILogHandlerInvoker")]
	public partial interface ILogHandler : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/interface[@name='LogHandler']/method[@name='d' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("d", "(Ljava/lang/String;Ljava/lang/String;)V", "GetD_Ljava_lang_String_Ljava_lang_String_Handler:Com.Revenuecat.Purchases.ILogHandlerInvoker, Tonestro.Maui.RevenueCat.Android")]
		void D (string? tag, string? msg);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/interface[@name='LogHandler']/method[@name='e' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.Throwable']]"
		[Register ("e", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/Throwable;)V", "GetE_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Throwable_Handler:Com.Revenuecat.Purchases.ILogHandlerInvoker, Tonestro.Maui.RevenueCat.Android")]
		void E (string? tag, string? msg, global::Java.Lang.Throwable? throwable);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/interface[@name='LogHandler']/method[@name='i' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("i", "(Ljava/lang/String;Ljava/lang/String;)V", "GetI_Ljava_lang_String_Ljava_lang_String_Handler:Com.Revenuecat.Purchases.ILogHandlerInvoker, Tonestro.Maui.RevenueCat.Android")]
		void I (string? tag, string? msg);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/interface[@name='LogHandler']/method[@name='v' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("v", "(Ljava/lang/String;Ljava/lang/String;)V", "GetV_Ljava_lang_String_Ljava_lang_String_Handler:Com.Revenuecat.Purchases.ILogHandlerInvoker, Tonestro.Maui.RevenueCat.Android")]
		void V (string? tag, string? msg);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/interface[@name='LogHandler']/method[@name='w' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("w", "(Ljava/lang/String;Ljava/lang/String;)V", "GetW_Ljava_lang_String_Ljava_lang_String_Handler:Com.Revenuecat.Purchases.ILogHandlerInvoker, Tonestro.Maui.RevenueCat.Android")]
		void W (string? tag, string? msg);

	}

	/// <summary>
	/// DoNotGenerateAcw=true means no Java wrapper class is generated for this type, so it only
	/// wraps Java objects that already exist.
	/// </summary>
	[global::Android.Runtime.Register ("com/revenuecat/purchases/LogHandler", DoNotGenerateAcw=true)]
	internal class ILogHandlerInvoker : global::Java.Lang.Object, ILogHandler {
		/// <summary>
		/// Peer member table shared by every invoker instance, keyed by the Java interface name;
		/// java_class_ref and JniPeerMembers both read from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/LogHandler", typeof (ILogHandlerInvoker));

		/// <summary>
		/// Class handle of the interface itself, used only by Validate; per-instance method lookups
		/// use class_ref instead.
		/// </summary>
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
		/// Global reference to the wrapped object's class, created in the constructor and owned by
		/// this instance until Dispose deletes it; every method ID lookup below resolves against
		/// it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// The transfer value decides whether ownership of handle passes to the returned wrapper or
		/// stays with the caller.
		/// </summary>
		public static ILogHandler? GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ILogHandler> (handle, transfer);
		}

		/// <summary>
		/// Runs as the base-constructor argument, so a handle of the wrong type throws before any
		/// wrapper state exists; for example, a handle to a java.lang.String fails with a message
		/// naming java.lang.String and com.revenuecat.purchases.LogHandler.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.revenuecat.purchases.LogHandler"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The zero check plus the reset below make a repeated Dispose skip the delete instead
			// of freeing the same global reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ILogHandlerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is only valid in the current JNI
			// frame, so it is promoted to a global reference for later calls and the local one is
			// then freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached delegate for the "d" callback, built on the first request and returned unchanged
		/// afterwards.
		/// </summary>
		static Delegate? cb_d_Ljava_lang_String_Ljava_lang_String_;
		static Delegate GetD_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_d_Ljava_lang_String_Ljava_lang_String_ is null)
				cb_d_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_D_Ljava_lang_String_Ljava_lang_String_);
			return cb_d_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Entry point when Java calls d on a managed implementation; native__this is the Java
		/// object, and every handle is read with DoNotTransfer because the Java caller still owns
		/// it.
		/// </summary>
		static void n_D_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tag, IntPtr native_msg)
		{
			// The null-forgiving operator asserts a managed peer exists for the Java object that
			// made the call.
			var __this = global::Java.Lang.Object.GetObject<ILogHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var tag = JNIEnv.GetString (native_tag, JniHandleOwnership.DoNotTransfer);
			var msg = JNIEnv.GetString (native_msg, JniHandleOwnership.DoNotTransfer);
			__this.D (tag, msg);
		}

		/// <summary>
		/// Per-instance method ID for "d", zero until the first call looks it up on class_ref.
		/// </summary>
		IntPtr id_d_Ljava_lang_String_Ljava_lang_String_;
		public unsafe void D (string? tag, string? msg)
		{
			if (id_d_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_d_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "d", "(Ljava/lang/String;Ljava/lang/String;)V");
			// Each NewString creates a local reference that must be deleted after the Java call,
			// as done at the end of the method.
			IntPtr native_tag = JNIEnv.NewString (tag);
			IntPtr native_msg = JNIEnv.NewString (msg);
			// Two stack slots whose order must match the JNI signature: tag first, then msg.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_tag);
			__args [1] = new JValue (native_msg);
			// Invokes the Java method on the wrapped object's handle; the local string references
			// stay valid until after this returns.
			JNIEnv.CallVoidMethod  (Handle, id_d_Ljava_lang_String_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_tag);
			JNIEnv.DeleteLocalRef (native_msg);
		}

		/// <summary>
		/// Same lazy caching as for "d", but the delegate type takes three object handles for tag,
		/// msg and throwable.
		/// </summary>
		static Delegate? cb_e_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Throwable_;
		static Delegate GetE_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Throwable_Handler ()
		{
			if (cb_e_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Throwable_ is null)
				cb_e_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Throwable_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_E_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Throwable_);
			return cb_e_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Throwable_;
		}

		static void n_E_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Throwable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tag, IntPtr native_msg, IntPtr native_throwable)
		{
			var __this = global::Java.Lang.Object.GetObject<ILogHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var tag = JNIEnv.GetString (native_tag, JniHandleOwnership.DoNotTransfer);
			var msg = JNIEnv.GetString (native_msg, JniHandleOwnership.DoNotTransfer);
			// The throwable handle is wrapped as a managed Throwable without taking ownership,
			// like the two strings.
			var throwable = global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (native_throwable, JniHandleOwnership.DoNotTransfer);
			__this.E (tag, msg, throwable);
		}

		/// <summary>
		/// Method ID for "e", looked up once with the three-argument signature.
		/// </summary>
		IntPtr id_e_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Throwable_;
		public unsafe void E (string? tag, string? msg, global::Java.Lang.Throwable? throwable)
		{
			if (id_e_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Throwable_ == IntPtr.Zero)
				id_e_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Throwable_ = JNIEnv.GetMethodID (class_ref, "e", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/Throwable;)V");
			IntPtr native_tag = JNIEnv.NewString (tag);
			IntPtr native_msg = JNIEnv.NewString (msg);
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_tag);
			__args [1] = new JValue (native_msg);
			// A null throwable is passed as a zero handle, which Java receives as null; otherwise
			// the throwable's existing handle is passed directly.
			__args [2] = new JValue (throwable == null ? IntPtr.Zero : throwable.Handle);
			JNIEnv.CallVoidMethod  (Handle, id_e_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Throwable_, __args);
			// Only the two strings created here are deleted; the throwable's handle belongs to its
			// managed wrapper and is left alone.
			JNIEnv.DeleteLocalRef (native_tag);
			JNIEnv.DeleteLocalRef (native_msg);
		}

		/// <summary>
		/// Cached delegate for the "i" callback, built on first use with the same two-string
		/// delegate type as "d".
		/// </summary>
		static Delegate? cb_i_Ljava_lang_String_Ljava_lang_String_;
		static Delegate GetI_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_i_Ljava_lang_String_Ljava_lang_String_ is null)
				cb_i_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_I_Ljava_lang_String_Ljava_lang_String_);
			return cb_i_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Forwards a Java call to i to the managed implementation after converting both string
		/// handles without taking ownership.
		/// </summary>
		static void n_I_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tag, IntPtr native_msg)
		{
			var __this = global::Java.Lang.Object.GetObject<ILogHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var tag = JNIEnv.GetString (native_tag, JniHandleOwnership.DoNotTransfer);
			var msg = JNIEnv.GetString (native_msg, JniHandleOwnership.DoNotTransfer);
			__this.I (tag, msg);
		}

		/// <summary>
		/// Method ID for "i", cached on first call against class_ref.
		/// </summary>
		IntPtr id_i_Ljava_lang_String_Ljava_lang_String_;
		public unsafe void I (string? tag, string? msg)
		{
			if (id_i_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_i_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "i", "(Ljava/lang/String;Ljava/lang/String;)V");
			IntPtr native_tag = JNIEnv.NewString (tag);
			IntPtr native_msg = JNIEnv.NewString (msg);
			// Argument order is tag then msg, matching the signature passed to GetMethodID.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_tag);
			__args [1] = new JValue (native_msg);
			JNIEnv.CallVoidMethod  (Handle, id_i_Ljava_lang_String_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_tag);
			JNIEnv.DeleteLocalRef (native_msg);
		}

		/// <summary>
		/// Cached delegate for the "v" callback, created on first request.
		/// </summary>
		static Delegate? cb_v_Ljava_lang_String_Ljava_lang_String_;
		static Delegate GetV_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_v_Ljava_lang_String_Ljava_lang_String_ is null)
				cb_v_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_V_Ljava_lang_String_Ljava_lang_String_);
			return cb_v_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the Java tag and message handles and calls V on the managed peer.
		/// </summary>
		static void n_V_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tag, IntPtr native_msg)
		{
			var __this = global::Java.Lang.Object.GetObject<ILogHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var tag = JNIEnv.GetString (native_tag, JniHandleOwnership.DoNotTransfer);
			var msg = JNIEnv.GetString (native_msg, JniHandleOwnership.DoNotTransfer);
			__this.V (tag, msg);
		}

		IntPtr id_v_Ljava_lang_String_Ljava_lang_String_;
		/// <summary>
		/// Same sequence as D: cache the ID, build the local strings, call the Java method, then
		/// free both local references.
		/// </summary>
		public unsafe void V (string? tag, string? msg)
		{
			if (id_v_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_v_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "v", "(Ljava/lang/String;Ljava/lang/String;)V");
			IntPtr native_tag = JNIEnv.NewString (tag);
			IntPtr native_msg = JNIEnv.NewString (msg);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_tag);
			__args [1] = new JValue (native_msg);
			JNIEnv.CallVoidMethod  (Handle, id_v_Ljava_lang_String_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_tag);
			JNIEnv.DeleteLocalRef (native_msg);
		}

		/// <summary>
		/// Cached delegate for the "w" callback, the last of the five handlers that the interface's
		/// Register attributes name.
		/// </summary>
		static Delegate? cb_w_Ljava_lang_String_Ljava_lang_String_;
		static Delegate GetW_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_w_Ljava_lang_String_Ljava_lang_String_ is null)
				cb_w_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_W_Ljava_lang_String_Ljava_lang_String_);
			return cb_w_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Forwards a Java call to w to the managed implementation.
		/// </summary>
		static void n_W_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tag, IntPtr native_msg)
		{
			var __this = global::Java.Lang.Object.GetObject<ILogHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var tag = JNIEnv.GetString (native_tag, JniHandleOwnership.DoNotTransfer);
			var msg = JNIEnv.GetString (native_msg, JniHandleOwnership.DoNotTransfer);
			__this.W (tag, msg);
		}

		IntPtr id_w_Ljava_lang_String_Ljava_lang_String_;
		/// <summary>
		/// Looks up the method ID for "w" once per instance, then reuses it on every later call.
		/// </summary>
		public unsafe void W (string? tag, string? msg)
		{
			if (id_w_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_w_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "w", "(Ljava/lang/String;Ljava/lang/String;)V");
			IntPtr native_tag = JNIEnv.NewString (tag);
			IntPtr native_msg = JNIEnv.NewString (msg);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_tag);
			__args [1] = new JValue (native_msg);
			// Freeing both local references after each call keeps repeated logging from filling
			// the JNI local reference table.
			JNIEnv.CallVoidMethod  (Handle, id_w_Ljava_lang_String_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_tag);
			JNIEnv.DeleteLocalRef (native_msg);
		}

	}
}
