/*
 * Wraps the Java purchases client so .NET code can call it through JNI, with each property, method
 * and event forwarding to one Java member. Each member names its Java target by a
 * name-plus-signature string, resolves it through the shared static _members table, packs
 * arguments into a stack-allocated JniArgumentValue array, invokes, and wraps any returned local
 * reference in a managed object or string that takes ownership of it. Managed strings, lists and
 * dictionaries become temporary local Java references that finally blocks delete, and managed
 * peers are held with GC.KeepAlive until the Java call returns. The constructor is internal, so
 * callers reach an instance through the static Configure or SharedInstance, and asynchronous
 * results come back through the callback interfaces they pass in. The events at the end route two
 * Java listener slots to .NET handlers through implementor objects that are created on demand and
 * tracked by weak references.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Revenuecat.Purchases
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']"
	[global::Android.Runtime.Register ("com/revenuecat/purchases/Purchases", DoNotGenerateAcw=true)]
	public sealed class Purchases : global::Java.Lang.Object {
		/// <summary>
		/// Binds this wrapper to the Java class by its JNI name. Every member below resolves its
		/// Java method through this table by an id string such as "isConfigured.()Z", so a
		/// misspelled id or signature is not caught when the code is built and only fails when that
		/// member runs.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/revenuecat/purchases/Purchases", typeof (global::Com.Revenuecat.Purchases.Purchases));

		/// <summary>
		/// Raw JNI handle of the Java class, taken from the same peer-type entry that
		/// ThresholdClass reads. It is internal, so other binding code in the assembly can reach
		/// the class without holding a Purchases instance.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				// PeerReference.Handle is the class reference that JniPeerMembers keeps, so
				// callers must not delete it.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hidden from IntelliSense because only the Java.Interop base machinery needs it. The base
		/// class uses it to find the peer members of this exact type.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returns the shared static table, so every instance resolves its calls through one
			// cache instead of one lookup per object.
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, this tells the runtime which Java class and .NET type mark
		/// the edge of this binding. The class is sealed and registered with DoNotGenerateAcw, so
		/// no managed subclass can sit beyond that edge.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Same handle as class_ref. Both read from _members, so they cannot drift apart.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// The managed type that pairs with ThresholdClass.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// ManagedPeerType is the typeof(Purchases) passed when _members was built.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java Purchases object that already exists, for example the
		/// one returned from Configure or SharedInstance. The transfer value tells the base class
		/// whether to take over the incoming reference, duplicate it, or leave it alone. No public
		/// constructor exists, so managed code cannot create a Java instance directly.
		/// </summary>
		internal Purchases (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Instance boolean property backed by a Java getter and setter pair. In the JNI
		/// signatures, "()Z" means no arguments and a boolean result, and "(Z)V" means one boolean
		/// argument and a void result.
		/// </summary>
		[Obsolete ("deprecated")]
		public unsafe bool AllowSharingPlayStoreAccount {
			[Register ("getAllowSharingPlayStoreAccount", "()Z", "")]
			get {
				const string __id = "getAllowSharingPlayStoreAccount.()Z";
				// Passing null for the argument pointer is how a call with no parameters is
				// expressed. The boolean comes back as a plain value, so there is no reference to
				// release.
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			}
			[Register ("setAllowSharingPlayStoreAccount", "(Z)V", "")]
			set {
				const string __id = "setAllowSharingPlayStoreAccount.(Z)V";
				// Exactly one slot is allocated because the "(Z)V" signature takes one argument.
				// The slot count must match the signature, or the JNI call reads undefined memory.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A bool fits directly in the argument union, so no temporary Java object or
				// cleanup is needed.
				__args [0] = new JniArgumentValue (value);
				// This is nonvirtual dispatch: the Java implementation declared on this class
				// runs, whatever the runtime Java type of the object is.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Synchronous read of the current user id. The JNI result is a local reference to a Java
		/// string. GetString converts it into a .NET string and, because of TransferLocalRef,
		/// deletes the local reference. A null Java result becomes null here.
		/// </summary>
		public unsafe string? AppUserID {
			[Register ("getAppUserID", "()Ljava/lang/String;", "")]
			get {
				// The method id string is inlined here rather than held in a const __id. The
				// lookup key is the same either way.
				return global::Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getAppUserID.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Reads whatever the Java side already holds, with no callback and no network wait.
		/// Compare GetVirtualCurrencies, which delivers its result later through a callback.
		/// </summary>
		public unsafe global::Com.Revenuecat.Purchases.Virtualcurrencies.VirtualCurrencies? CachedVirtualCurrencies {
			[Register ("getCachedVirtualCurrencies", "()Lcom/revenuecat/purchases/virtualcurrencies/VirtualCurrencies;", "")]
			get {
				// GetObject wraps the returned handle, or returns null when Java returns null. It
				// takes ownership of the local reference, so nothing is left to delete afterwards.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Virtualcurrencies.VirtualCurrencies> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getCachedVirtualCurrencies.()Lcom/revenuecat/purchases/virtualcurrencies/VirtualCurrencies;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Returns the configuration object the Java instance holds. It may be null, as the
		/// nullable return type allows.
		/// </summary>
		public unsafe global::Com.Revenuecat.Purchases.PurchasesConfiguration? CurrentConfiguration {
			[Register ("getCurrentConfiguration", "()Lcom/revenuecat/purchases/PurchasesConfiguration;", "")]
			get {
				// Same pattern as the other object getters: invoke nonvirtually, then let
				// GetObject own the returned local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesConfiguration> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getCurrentConfiguration.()Lcom/revenuecat/purchases/PurchasesConfiguration;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The Java side keeps a single listener slot for this. The seven customer-center events
		/// below also write to this property, so assigning it directly replaces whatever
		/// implementor those events installed on the Java side, and a later event subscription can
		/// replace a listener assigned here.
		/// </summary>
		public unsafe global::Com.Revenuecat.Purchases.Customercenter.ICustomerCenterListener CustomerCenterListener {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='getCustomerCenterListener' and count(parameter)=0]"
			[Register ("getCustomerCenterListener", "()Lcom/revenuecat/purchases/customercenter/CustomerCenterListener;", "")]
			get {
				// Returns the current Java listener as its .NET interface, or null when none is
				// registered.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Customercenter.ICustomerCenterListener> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getCustomerCenterListener.()Lcom/revenuecat/purchases/customercenter/CustomerCenterListener;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='setCustomerCenterListener' and count(parameter)=1 and parameter[1][@type='com.revenuecat.purchases.customercenter.CustomerCenterListener']]"
			[Register ("setCustomerCenterListener", "(Lcom/revenuecat/purchases/customercenter/CustomerCenterListener;)V", "")]
			set {
				// The try/finally makes sure the GC.KeepAlive below runs even if the JNI call
				// throws a Java exception.
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					// The cast to Java.Lang.Object is needed because the listener interface does
					// not expose Handle. Any implementation must therefore be a Java.Lang.Object
					// subclass, or this cast throws InvalidCastException. A null value becomes a
					// null Java reference, which clears the listener.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					// The Java method receives only the handle, so the managed listener has to
					// stay reachable until this call returns.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setCustomerCenterListener.(Lcom/revenuecat/purchases/customercenter/CustomerCenterListener;)V", this, __args);
				} finally {
					// Keeps the managed peer alive until after the JNI call. Without it, the
					// garbage collector could finalize the peer and release its Java handle while
					// Java is still using it.
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Static property: no instance or configuration is needed, because the calls go to the
		/// Java class through StaticMethods.
		/// </summary>
		[Obsolete ("deprecated")]
		// Metadata.xml XPath property reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/property[@name='DebugLogsEnabled']"
		public static unsafe bool DebugLogsEnabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='getDebugLogsEnabled' and count(parameter)=0]"
			[Register ("getDebugLogsEnabled", "()Z", "")]
			get {
				// Static calls take no "this" argument. The id string alone identifies the Java
				// method on the class.
				return _members.StaticMethods.InvokeBooleanMethod ("getDebugLogsEnabled.()Z", null);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='setDebugLogsEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setDebugLogsEnabled", "(Z)V", "")]
			set {
				// One boolean slot matches the "(Z)V" signature.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// This changes the static Java state, so it affects every instance in the process.
				_members.StaticMethods.InvokeVoidMethod ("setDebugLogsEnabled.(Z)V", __args);
			}
		}

		/// <summary>
		/// Instance boolean pair with the same "()Z" and "(Z)V" shape as
		/// AllowSharingPlayStoreAccount.
		/// </summary>
		[Obsolete ("deprecated")]
		public unsafe bool FinishTransactions {
			[Register ("getFinishTransactions", "()Z", "")]
			get {
				const string __id = "getFinishTransactions.()Z";
				// The result is a primitive boolean, so nothing needs releasing.
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			}
			[Register ("setFinishTransactions", "(Z)V", "")]
			set {
				const string __id = "setFinishTransactions.(Z)V";
				// One slot for the single boolean parameter.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// Calls the Java setter nonvirtually on this instance.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/property[@name='FrameworkVersion']"
		public static unsafe string? FrameworkVersion {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='getFrameworkVersion' and count(parameter)=0]"
			[Register ("getFrameworkVersion", "()Ljava/lang/String;", "")]
			get {
				// Static read-only string. GetString converts the Java string and deletes its
				// local reference, and a null result becomes null.
				return global::Android.Runtime.JNIEnv.GetString (_members.StaticMethods.InvokeObjectMethod ("getFrameworkVersion.()Ljava/lang/String;", null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Instance read that returns a primitive boolean directly. No callback is involved, so it
		/// reflects the state at the moment of the call.
		/// </summary>
		public unsafe bool IsAnonymous {
			[Register ("isAnonymous", "()Z", "")]
			get {
				const string __id = "isAnonymous.()Z";
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			}
		}

		/// <summary>
		/// Static check that needs no instance. It returns the Java class's answer, which lets
		/// callers test this before reading SharedInstance.
		/// </summary>
		public static unsafe bool IsConfigured {
			[Register ("isConfigured", "()Z", "")]
			get {
				const string __id = "isConfigured.()Z";
				// An id held in a const string works the same as an inline literal, because both
				// are the lookup key into _members.
				return _members.StaticMethods.InvokeBooleanMethod (__id, null);
			}
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/property[@name='LogHandler']"
		public static unsafe global::Com.Revenuecat.Purchases.ILogHandler? LogHandler {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='getLogHandler' and count(parameter)=0]"
			[Register ("getLogHandler", "()Lcom/revenuecat/purchases/LogHandler;", "")]
			get {
				// Static object getter: GetObject wraps the Java handler as ILogHandler, or
				// returns null when none is set.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.ILogHandler> (_members.StaticMethods.InvokeObjectMethod ("getLogHandler.()Lcom/revenuecat/purchases/LogHandler;", null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='setLogHandler' and count(parameter)=1 and parameter[1][@type='com.revenuecat.purchases.LogHandler']]"
			[Register ("setLogHandler", "(Lcom/revenuecat/purchases/LogHandler;)V", "")]
			set {
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					// As with the instance listeners, the interface must be implemented by a
					// Java.Lang.Object subclass for this cast to succeed. A null value passes a
					// null Java reference.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					// Static setter, so the handler applies at class level rather than to any one
					// instance.
					_members.StaticMethods.InvokeVoidMethod ("setLogHandler.(Lcom/revenuecat/purchases/LogHandler;)V", __args);
				} finally {
					// Holds the managed handler until Java has received its handle.
					global::System.GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/property[@name='LogLevel']"
		public static unsafe global::Com.Revenuecat.Purchases.LogLevel? LogLevel {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='getLogLevel' and count(parameter)=0]"
			[Register ("getLogLevel", "()Lcom/revenuecat/purchases/LogLevel;", "")]
			get {
				// Returns the Java log level object as a managed wrapper, or null.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.LogLevel> (_members.StaticMethods.InvokeObjectMethod ("getLogLevel.()Lcom/revenuecat/purchases/LogLevel;", null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='setLogLevel' and count(parameter)=1 and parameter[1][@type='com.revenuecat.purchases.LogLevel']]"
			[Register ("setLogLevel", "(Lcom/revenuecat/purchases/LogLevel;)V", "")]
			set {
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					// LogLevel is cast to Java.Lang.Object before its Handle is read. A null value
					// becomes a null Java reference.
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					// Static setter that reaches the Java class directly.
					_members.StaticMethods.InvokeVoidMethod ("setLogLevel.(Lcom/revenuecat/purchases/LogLevel;)V", __args);
				} finally {
					// Keeps the managed wrapper reachable through the call.
					global::System.GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/property[@name='PlatformInfo']"
		public static unsafe global::Com.Revenuecat.Purchases.Common.PlatformInfo? PlatformInfo {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='getPlatformInfo' and count(parameter)=0]"
			[Register ("getPlatformInfo", "()Lcom/revenuecat/purchases/common/PlatformInfo;", "")]
			get {
				// Static getter of the platform information object, which may be null.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Common.PlatformInfo> (_members.StaticMethods.InvokeObjectMethod ("getPlatformInfo.()Lcom/revenuecat/purchases/common/PlatformInfo;", null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='setPlatformInfo' and count(parameter)=1 and parameter[1][@type='com.revenuecat.purchases.common.PlatformInfo']]"
			[Register ("setPlatformInfo", "(Lcom/revenuecat/purchases/common/PlatformInfo;)V", "")]
			set {
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					// PlatformInfo is a class wrapper with its own Handle, so unlike the
					// interface-typed values it needs no cast.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : value.Handle);
					// Static setter. There is no return value and no local reference to free.
					_members.StaticMethods.InvokeVoidMethod ("setPlatformInfo.(Lcom/revenuecat/purchases/common/PlatformInfo;)V", __args);
				} finally {
					// Holds the wrapper alive until Java has the handle.
					global::System.GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/property[@name='ProxyURL']"
		public static unsafe global::Java.Net.URL? ProxyURL {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='getProxyURL' and count(parameter)=0]"
			[Register ("getProxyURL", "()Ljava/net/URL;", "")]
			get {
				// Static getter that wraps the Java URL, or returns null.
				return global::Java.Lang.Object.GetObject<global::Java.Net.URL> (_members.StaticMethods.InvokeObjectMethod ("getProxyURL.()Ljava/net/URL;", null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='setProxyURL' and count(parameter)=1 and parameter[1][@type='java.net.URL']]"
			[Register ("setProxyURL", "(Ljava/net/URL;)V", "")]
			set {
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					// A null value clears the setting on the Java side by passing a null
					// reference.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					// Static, so the URL is set on the class rather than on an instance.
					_members.StaticMethods.InvokeVoidMethod ("setProxyURL.(Ljava/net/URL;)V", __args);
				} finally {
					// Keeps the URL wrapper reachable until the call completes.
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Instance property that takes and returns a managed wrapper of the Java object. Setting
		/// null passes a null Java reference.
		/// </summary>
		public unsafe global::Com.Revenuecat.Purchases.PurchasesAreCompletedBy? PurchasesAreCompletedBy {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='getPurchasesAreCompletedBy' and count(parameter)=0]"
			[Register ("getPurchasesAreCompletedBy", "()Lcom/revenuecat/purchases/PurchasesAreCompletedBy;", "")]
			get {
				// GetObject takes ownership of the returned local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesAreCompletedBy> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getPurchasesAreCompletedBy.()Lcom/revenuecat/purchases/PurchasesAreCompletedBy;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='setPurchasesAreCompletedBy' and count(parameter)=1 and parameter[1][@type='com.revenuecat.purchases.PurchasesAreCompletedBy']]"
			[Register ("setPurchasesAreCompletedBy", "(Lcom/revenuecat/purchases/PurchasesAreCompletedBy;)V", "")]
			set {
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					// Cast to Java.Lang.Object before reading Handle. A null value becomes
					// IntPtr.Zero.
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					// Nonvirtual instance call with one object argument.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setPurchasesAreCompletedBy.(Lcom/revenuecat/purchases/PurchasesAreCompletedBy;)V", this, __args);
				} finally {
					// Keeps the wrapper reachable through the JNI call.
					global::System.GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath property reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/property[@name='SharedInstance']"
		public static unsafe global::Com.Revenuecat.Purchases.Purchases SharedInstance {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='getSharedInstance' and count(parameter)=0]"
			[Register ("getSharedInstance", "()Lcom/revenuecat/purchases/Purchases;", "")]
			get {
				// Static accessor for the shared Java instance. GetObject may return the managed
				// peer already registered for that Java object rather than a new wrapper, and it
				// owns the local reference it receives. The type carries no nullable marker, but
				// GetObject returns null when Java returns null.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Purchases> (_members.StaticMethods.InvokeObjectMethod ("getSharedInstance.()Lcom/revenuecat/purchases/Purchases;", null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Synchronous instance read that wraps the result, or returns null.
		/// </summary>
		public unsafe global::Com.Revenuecat.Purchases.Store? Store {
			[Register ("getStore", "()Lcom/revenuecat/purchases/Store;", "")]
			get {
				// Same invoke-then-wrap steps as the other instance object getters.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Store> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getStore.()Lcom/revenuecat/purchases/Store;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Synchronous read of whatever value the Java side currently holds. The
		/// GetStorefrontCountryCode method further down has the same Java name but takes a
		/// callback, so the two are told apart only by their JNI signatures.
		/// </summary>
		public unsafe string? StorefrontCountryCode {
			[Register ("getStorefrontCountryCode", "()Ljava/lang/String;", "")]
			get {
				// A null Java string becomes null. Otherwise the text is converted and the local
				// reference deleted.
				return global::Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getStorefrontCountryCode.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Single Java listener slot, also written by the UpdatedCustomerInfo event below.
		/// Assigning it directly replaces the implementor that event installed on the Java side.
		/// </summary>
		public unsafe global::Com.Revenuecat.Purchases.Interfaces.IUpdatedCustomerInfoListener UpdatedCustomerInfoListener {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='getUpdatedCustomerInfoListener' and count(parameter)=0]"
			[Register ("getUpdatedCustomerInfoListener", "()Lcom/revenuecat/purchases/interfaces/UpdatedCustomerInfoListener;", "")]
			get {
				// Returns the registered listener as its interface, or null.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Interfaces.IUpdatedCustomerInfoListener> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getUpdatedCustomerInfoListener.()Lcom/revenuecat/purchases/interfaces/UpdatedCustomerInfoListener;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='setUpdatedCustomerInfoListener' and count(parameter)=1 and parameter[1][@type='com.revenuecat.purchases.interfaces.UpdatedCustomerInfoListener']]"
			[Register ("setUpdatedCustomerInfoListener", "(Lcom/revenuecat/purchases/interfaces/UpdatedCustomerInfoListener;)V", "")]
			set {
				// The try/finally releases nothing itself. It exists so GC.KeepAlive runs on every
				// path.
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					// The value must be a Java.Lang.Object subclass for this cast. A null value
					// clears the listener on the Java side.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					// Registers the handle with the Java instance.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setUpdatedCustomerInfoListener.(Lcom/revenuecat/purchases/interfaces/UpdatedCustomerInfoListener;)V", this, __args);
				} finally {
					// Keeps the listener's managed peer alive until registration is done.
					global::System.GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='canMakePayments' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.revenuecat.purchases.interfaces.Callback']]"
		[Register ("canMakePayments", "(Landroid/content/Context;Lcom/revenuecat/purchases/interfaces/Callback;)V", "")]
		public static unsafe void CanMakePayments (global::Android.Content.Context? p0, global::Com.Revenuecat.Purchases.Interfaces.ICallback? p1)
		{
			// Static method: it needs a Context and a callback but no configured instance. The
			// answer arrives later through the callback, not as a return value.
			try {
				// Two slots, in the order of the JNI signature: Context first, then Callback.
				// Swapping them would pass mismatched types to Java.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// A null callback is passed as a null reference, and the Java side decides how to
				// handle that.
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// Static dispatch on the class.
				_members.StaticMethods.InvokeVoidMethod ("canMakePayments.(Landroid/content/Context;Lcom/revenuecat/purchases/interfaces/Callback;)V", __args);
			} finally {
				// Both managed peers stay reachable until the call returns.
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='canMakePayments' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.util.List&lt;com.revenuecat.purchases.models.BillingFeature&gt;'] and parameter[3][@type='com.revenuecat.purchases.interfaces.Callback']]"
		[Register ("canMakePayments", "(Landroid/content/Context;Ljava/util/List;Lcom/revenuecat/purchases/interfaces/Callback;)V", "")]
		public static unsafe void CanMakePayments (global::Android.Content.Context? p0, global::System.Collections.Generic.IList<global::Com.Revenuecat.Purchases.Models.BillingFeature>? p1, global::Com.Revenuecat.Purchases.Interfaces.ICallback? p2)
		{
			// The list is turned into a local Java list reference before the try block, so the
			// finally can always delete it. A null list gives a null handle, and the delete step
			// then has nothing to free.
			IntPtr native_p1 = global::Android.Runtime.JavaList<global::Com.Revenuecat.Purchases.Models.BillingFeature>.ToLocalJniHandle (p1);
			// Everything from this point on runs with the list reference open, so the finally must
			// run even when the call throws.
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				// Three slots in signature order: Context, List, Callback.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The list handle goes in as-is, because it is already a JNI reference.
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				// Static call whose result arrives through p2.
				_members.StaticMethods.InvokeVoidMethod ("canMakePayments.(Landroid/content/Context;Ljava/util/List;Lcom/revenuecat/purchases/interfaces/Callback;)V", __args);
			} finally {
				// Frees the temporary list reference. Skipping this would leak a local reference
				// on each call, and in long-running code on one thread that can exhaust the local
				// reference table.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
				global::System.GC.KeepAlive (p0);
				// The managed list is kept alive as well, because the Java list handle may be
				// backed by it.
				global::System.GC.KeepAlive (p1);
				global::System.GC.KeepAlive (p2);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='close' and count(parameter)=0]"
		[Register ("close", "()V", "")]
		public unsafe void Close ()
		{
			// Takes no arguments, so the null argument pointer is passed. The finally block holds
			// no cleanup, because no temporary references are created.
			const string __id = "close.()V";
			try {
				// Nonvirtual call to the Java instance method.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='collectDeviceIdentifiers' and count(parameter)=0]"
		[Register ("collectDeviceIdentifiers", "()V", "")]
		public unsafe void CollectDeviceIdentifiers ()
		{
			// No arguments and no result. It only forwards to the Java method.
			const string __id = "collectDeviceIdentifiers.()V";
			try {
				// Runs the Java method directly on this instance.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='configure' and count(parameter)=1 and parameter[1][@type='com.revenuecat.purchases.PurchasesConfiguration']]"
		[Register ("configure", "(Lcom/revenuecat/purchases/PurchasesConfiguration;)Lcom/revenuecat/purchases/Purchases;", "")]
		public static unsafe global::Com.Revenuecat.Purchases.Purchases? Configure (global::Com.Revenuecat.Purchases.PurchasesConfiguration p0)
		{
			// Static entry that hands a configuration to the Java class and wraps the instance it
			// returns. The parameter type has no nullable marker, yet null is still accepted and
			// sent as a null reference.
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// PurchasesConfiguration is a class wrapper with its own Handle, so no cast is
				// needed.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
				// The result is a JniObjectReference that holds a local reference owned by this
				// method until the next line hands it over.
				global::Java.Interop.JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod ("configure.(Lcom/revenuecat/purchases/PurchasesConfiguration;)Lcom/revenuecat/purchases/Purchases;", __args);
				// GetObject takes that local reference (TransferLocalRef) and returns the managed
				// peer, or null when Java returned null.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Purchases> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the configuration wrapper alive until Java has read it.
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='getAmazonLWAConsentStatus' and count(parameter)=1 and parameter[1][@type='com.revenuecat.purchases.interfaces.GetAmazonLWAConsentStatusCallback']]"
		[Register ("getAmazonLWAConsentStatus", "(Lcom/revenuecat/purchases/interfaces/GetAmazonLWAConsentStatusCallback;)V", "")]
		public unsafe void GetAmazonLWAConsentStatus (global::Com.Revenuecat.Purchases.Interfaces.IGetAmazonLWAConsentStatusCallback? p0)
		{
			// Instance method whose answer comes back through p0 rather than as a return value.
			const string __id = "getAmazonLWAConsentStatus.(Lcom/revenuecat/purchases/interfaces/GetAmazonLWAConsentStatusCallback;)V";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// Cast to Java.Lang.Object so the callback's Handle can be read. A null callback
				// is passed as a null reference.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Starts the request. Control returns here before the callback is necessarily
				// invoked.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the callback's managed peer alive until the JNI call completes. After
				// that, the Java side holds its own reference if it keeps the callback.
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='getCachedFontFamilyOrStartDownload' and count(parameter)=1 and parameter[1][@type='com.revenuecat.purchases.UiConfig.AppConfig.FontsConfig.FontInfo.Name']]"
		[Register ("getCachedFontFamilyOrStartDownload", "(Lcom/revenuecat/purchases/UiConfig$AppConfig$FontsConfig$FontInfo$Name;)Lcom/revenuecat/purchases/paywalls/DownloadedFontFamily;", "")]
		public unsafe global::Com.Revenuecat.Purchases.Paywalls.DownloadedFontFamily? GetCachedFontFamilyOrStartDownload (global::Com.Revenuecat.Purchases.UiConfig.AppConfig.FontsConfig.IFontInfo.Name p0)
		{
			// Returns a wrapper around the Java result, which may be null, so callers must handle
			// a null return. The JNI signature uses $ to separate nested Java class names.
			const string __id = "getCachedFontFamilyOrStartDownload.(Lcom/revenuecat/purchases/UiConfig$AppConfig$FontsConfig$FontInfo$Name;)Lcom/revenuecat/purchases/paywalls/DownloadedFontFamily;";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// Name is declared as a nested interface type, so it is cast to Java.Lang.Object
				// for its Handle.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The result is an object reference that still has to be wrapped.
				global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// Wraps the result, or yields null, and takes ownership of the local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Paywalls.DownloadedFontFamily> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the argument reachable through the call.
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='getCustomerInfo' and count(parameter)=2 and parameter[1][@type='com.revenuecat.purchases.CacheFetchPolicy'] and parameter[2][@type='com.revenuecat.purchases.interfaces.ReceiveCustomerInfoCallback']]"
		[Register ("getCustomerInfo", "(Lcom/revenuecat/purchases/CacheFetchPolicy;Lcom/revenuecat/purchases/interfaces/ReceiveCustomerInfoCallback;)V", "")]
		public unsafe void GetCustomerInfo (global::Com.Revenuecat.Purchases.CacheFetchPolicy? p0, global::Com.Revenuecat.Purchases.Interfaces.IReceiveCustomerInfoCallback? p1)
		{
			// Two-argument form that lets the caller choose a cache fetch policy. The result
			// arrives later through p1.
			const string __id = "getCustomerInfo.(Lcom/revenuecat/purchases/CacheFetchPolicy;Lcom/revenuecat/purchases/interfaces/ReceiveCustomerInfoCallback;)V";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				// The policy goes first and the callback second, matching the signature.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// Starts the request nonvirtually on this instance.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Both peers stay reachable until the call returns.
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='getCustomerInfo' and count(parameter)=1 and parameter[1][@type='com.revenuecat.purchases.interfaces.ReceiveCustomerInfoCallback']]"
		[Register ("getCustomerInfo", "(Lcom/revenuecat/purchases/interfaces/ReceiveCustomerInfoCallback;)V", "")]
		public unsafe void GetCustomerInfo (global::Com.Revenuecat.Purchases.Interfaces.IReceiveCustomerInfoCallback? p0)
		{
			// One-argument form that takes only a callback. The policy is left to the Java method.
			const string __id = "getCustomerInfo.(Lcom/revenuecat/purchases/interfaces/ReceiveCustomerInfoCallback;)V";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null callback becomes a null reference.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Results go to p0 asynchronously.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the callback's managed peer reachable until the call returns.
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Marked obsolete. It takes a list of ids and delivers products through the callback.
		/// </summary>
		[Obsolete ("deprecated")]
		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='getNonSubscriptionSkus' and count(parameter)=2 and parameter[1][@type='java.util.List&lt;java.lang.String&gt;'] and parameter[2][@type='com.revenuecat.purchases.interfaces.GetStoreProductsCallback']]"
		[Register ("getNonSubscriptionSkus", "(Ljava/util/List;Lcom/revenuecat/purchases/interfaces/GetStoreProductsCallback;)V", "")]
		public unsafe void GetNonSubscriptionSkus (global::System.Collections.Generic.IList<string>? p0, global::Com.Revenuecat.Purchases.Interfaces.IGetStoreProductsCallback? p1)
		{
			const string __id = "getNonSubscriptionSkus.(Ljava/util/List;Lcom/revenuecat/purchases/interfaces/GetStoreProductsCallback;)V";
			// The string list becomes a local Java list reference before the try, so the finally
			// can always free it.
			IntPtr native_p0 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p0);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				// The list handle is already a JNI reference, so it is passed unchanged.
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// Starts the lookup. Results arrive through p1.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Deletes the temporary list reference on every path.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='getOfferings' and count(parameter)=1 and parameter[1][@type='com.revenuecat.purchases.interfaces.ReceiveOfferingsCallback']]"
		[Register ("getOfferings", "(Lcom/revenuecat/purchases/interfaces/ReceiveOfferingsCallback;)V", "")]
		public unsafe void GetOfferings (global::Com.Revenuecat.Purchases.Interfaces.IReceiveOfferingsCallback? p0)
		{
			// Instance request whose result arrives through p0.
			const string __id = "getOfferings.(Lcom/revenuecat/purchases/interfaces/ReceiveOfferingsCallback;)V";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null callback becomes a null Java reference.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Starts the fetch.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the callback peer alive through the call.
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='getProducts' and count(parameter)=2 and parameter[1][@type='java.util.List&lt;java.lang.String&gt;'] and parameter[2][@type='com.revenuecat.purchases.interfaces.GetStoreProductsCallback']]"
		[Register ("getProducts", "(Ljava/util/List;Lcom/revenuecat/purchases/interfaces/GetStoreProductsCallback;)V", "")]
		public unsafe void GetProducts (global::System.Collections.Generic.IList<string>? p0, global::Com.Revenuecat.Purchases.Interfaces.IGetStoreProductsCallback? p1)
		{
			// Two-argument overload, told apart from the three-argument one below only by its JNI
			// signature.
			const string __id = "getProducts.(Ljava/util/List;Lcom/revenuecat/purchases/interfaces/GetStoreProductsCallback;)V";
			// The temporary list reference is created before the try and deleted in the finally.
			IntPtr native_p0 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p0);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// Results are delivered through p1.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees the list reference even if the call throws.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='getProducts' and count(parameter)=3 and parameter[1][@type='java.util.List&lt;java.lang.String&gt;'] and parameter[2][@type='com.revenuecat.purchases.ProductType'] and parameter[3][@type='com.revenuecat.purchases.interfaces.GetStoreProductsCallback']]"
		[Register ("getProducts", "(Ljava/util/List;Lcom/revenuecat/purchases/ProductType;Lcom/revenuecat/purchases/interfaces/GetStoreProductsCallback;)V", "")]
		public unsafe void GetProducts (global::System.Collections.Generic.IList<string>? p0, global::Com.Revenuecat.Purchases.ProductType? p1, global::Com.Revenuecat.Purchases.Interfaces.IGetStoreProductsCallback? p2)
		{
			// Adds a product type filter as the middle argument.
			const string __id = "getProducts.(Ljava/util/List;Lcom/revenuecat/purchases/ProductType;Lcom/revenuecat/purchases/interfaces/GetStoreProductsCallback;)V";
			// Converts the id list to a local Java list reference first.
			IntPtr native_p0 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p0);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				// The slot order follows the signature: list, type, callback.
				__args [0] = new JniArgumentValue (native_p0);
				// A null type is passed as a null reference.
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Deletes only the list reference. The other two arguments are existing peers and
				// are not deleted here.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
				global::System.GC.KeepAlive (p2);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='getStorefrontCountryCode' and count(parameter)=1 and parameter[1][@type='com.revenuecat.purchases.interfaces.GetStorefrontCallback']]"
		[Register ("getStorefrontCountryCode", "(Lcom/revenuecat/purchases/interfaces/GetStorefrontCallback;)V", "")]
		public unsafe void GetStorefrontCountryCode (global::Com.Revenuecat.Purchases.Interfaces.IGetStorefrontCallback? p0)
		{
			// Asynchronous counterpart of the StorefrontCountryCode property. The result comes
			// through p0.
			const string __id = "getStorefrontCountryCode.(Lcom/revenuecat/purchases/interfaces/GetStorefrontCallback;)V";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// Cast to Java.Lang.Object so the callback's Handle can be read.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Starts the request on this instance.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Marked obsolete. It has the same shape as GetNonSubscriptionSkus, with an id list and a
		/// products callback.
		/// </summary>
		[Obsolete ("deprecated")]
		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='getSubscriptionSkus' and count(parameter)=2 and parameter[1][@type='java.util.List&lt;java.lang.String&gt;'] and parameter[2][@type='com.revenuecat.purchases.interfaces.GetStoreProductsCallback']]"
		[Register ("getSubscriptionSkus", "(Ljava/util/List;Lcom/revenuecat/purchases/interfaces/GetStoreProductsCallback;)V", "")]
		public unsafe void GetSubscriptionSkus (global::System.Collections.Generic.IList<string>? p0, global::Com.Revenuecat.Purchases.Interfaces.IGetStoreProductsCallback? p1)
		{
			const string __id = "getSubscriptionSkus.(Ljava/util/List;Lcom/revenuecat/purchases/interfaces/GetStoreProductsCallback;)V";
			// The list reference is created before the try so the finally can always release it.
			IntPtr native_p0 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p0);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// Results go to p1.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Releases the temporary list reference.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='getVirtualCurrencies' and count(parameter)=1 and parameter[1][@type='com.revenuecat.purchases.interfaces.GetVirtualCurrenciesCallback']]"
		[Register ("getVirtualCurrencies", "(Lcom/revenuecat/purchases/interfaces/GetVirtualCurrenciesCallback;)V", "")]
		public unsafe void GetVirtualCurrencies (global::Com.Revenuecat.Purchases.Interfaces.IGetVirtualCurrenciesCallback? p0)
		{
			// Asynchronous fetch. Compare CachedVirtualCurrencies, which reads held data without a
			// callback.
			const string __id = "getVirtualCurrencies.(Lcom/revenuecat/purchases/interfaces/GetVirtualCurrenciesCallback;)V";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null callback becomes a null Java reference.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Starts the fetch on this instance.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='invalidateCustomerInfoCache' and count(parameter)=0]"
		[Register ("invalidateCustomerInfoCache", "()V", "")]
		public unsafe void InvalidateCustomerInfoCache ()
		{
			// Takes no arguments and returns nothing. Cached customer data is dropped on the Java
			// side.
			const string __id = "invalidateCustomerInfoCache.()V";
			try {
				// Nonvirtual call with a null argument pointer.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='invalidateVirtualCurrenciesCache' and count(parameter)=0]"
		[Register ("invalidateVirtualCurrenciesCache", "()V", "")]
		public unsafe void InvalidateVirtualCurrenciesCache ()
		{
			// Same shape as InvalidateCustomerInfoCache, applied to the virtual currency cache.
			const string __id = "invalidateVirtualCurrenciesCache.()V";
			try {
				// Forwards to the Java method.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='logIn' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("logIn", "(Ljava/lang/String;)V", "")]
		public unsafe void LogIn (string? p0)
		{
			// Fire-and-forget form: there is no callback, so the caller gets no result.
			const string __id = "logIn.(Ljava/lang/String;)V";
			// Creates a local Java string before the try. A null p0 gives a null handle, which
			// Java receives as a null String.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// The string handle is already a JNI reference, so it is passed unchanged.
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Deletes the temporary string reference. There is no GC.KeepAlive because the
				// Java string does not depend on the managed string once created.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='logIn' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.revenuecat.purchases.interfaces.LogInCallback']]"
		[Register ("logIn", "(Ljava/lang/String;Lcom/revenuecat/purchases/interfaces/LogInCallback;)V", "")]
		public unsafe void LogIn (string? p0, global::Com.Revenuecat.Purchases.Interfaces.ILogInCallback? p1)
		{
			// Callback form of LogIn. The outcome arrives through p1.
			const string __id = "logIn.(Ljava/lang/String;Lcom/revenuecat/purchases/interfaces/LogInCallback;)V";
			// The string reference is created before the try, so the finally can always free it.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				// A null callback becomes a null reference.
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees the string reference on every path.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				// Only the callback needs KeepAlive, because p0 was turned into a separate Java
				// string.
				global::System.GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='logOut' and count(parameter)=0]"
		[Register ("logOut", "()V", "")]
		public unsafe void LogOut ()
		{
			// No-argument form with no callback.
			const string __id = "logOut.()V";
			try {
				// Forwards to the Java method nonvirtually.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='logOut' and count(parameter)=1 and parameter[1][@type='com.revenuecat.purchases.interfaces.ReceiveCustomerInfoCallback']]"
		[Register ("logOut", "(Lcom/revenuecat/purchases/interfaces/ReceiveCustomerInfoCallback;)V", "")]
		public unsafe void LogOut (global::Com.Revenuecat.Purchases.Interfaces.IReceiveCustomerInfoCallback? p0)
		{
			// Callback form. The resulting customer info arrives through p0.
			const string __id = "logOut.(Lcom/revenuecat/purchases/interfaces/ReceiveCustomerInfoCallback;)V";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null callback becomes a null reference.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Starts the operation.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='onAppBackgrounded' and count(parameter)=0]"
		[Obsolete ("deprecated")]
		[Register ("onAppBackgrounded", "()V", "")]
		public unsafe void OnAppBackgrounded ()
		{
			// Marked obsolete. This call goes through InvokeAbstractVoidMethod, which dispatches
			// virtually on the Java object, instead of the nonvirtual call used by most members
			// here.
			const string __id = "onAppBackgrounded.()V";
			try {
				// No arguments, so the argument pointer is null.
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='onAppForegrounded' and count(parameter)=0]"
		[Obsolete ("deprecated")]
		[Register ("onAppForegrounded", "()V", "")]
		public unsafe void OnAppForegrounded ()
		{
			// Marked obsolete. It uses the same virtual dispatch as OnAppBackgrounded.
			const string __id = "onAppForegrounded.()V";
			try {
				// Virtual dispatch with no arguments.
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='parseAsWebPurchaseRedemption' and count(parameter)=1 and parameter[1][@type='android.content.Intent']]"
		[Register ("parseAsWebPurchaseRedemption", "(Landroid/content/Intent;)Lcom/revenuecat/purchases/WebPurchaseRedemption;", "")]
		public static unsafe global::Com.Revenuecat.Purchases.WebPurchaseRedemption? ParseAsWebPurchaseRedemption (global::Android.Content.Intent? p0)
		{
			// Static parser that inspects an Intent and returns a redemption wrapper, or null when
			// the Java method returns null.
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null Intent becomes a null Java reference.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The result is a local reference until the next line wraps it.
				global::Java.Interop.JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod ("parseAsWebPurchaseRedemption.(Landroid/content/Intent;)Lcom/revenuecat/purchases/WebPurchaseRedemption;", __args);
				// GetObject owns the local reference from here on.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.WebPurchaseRedemption> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the Intent wrapper alive until Java has read it.
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='parseAsWebPurchaseRedemption' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("parseAsWebPurchaseRedemption", "(Ljava/lang/String;)Lcom/revenuecat/purchases/WebPurchaseRedemption;", "")]
		public static unsafe global::Com.Revenuecat.Purchases.WebPurchaseRedemption? ParseAsWebPurchaseRedemption (string? p0)
		{
			// String overload of the parser. The string is turned into a local Java string before
			// the try.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// Passes the temporary string handle.
				__args [0] = new JniArgumentValue (native_p0);
				// Static call that returns an object reference.
				global::Java.Interop.JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod ("parseAsWebPurchaseRedemption.(Ljava/lang/String;)Lcom/revenuecat/purchases/WebPurchaseRedemption;", __args);
				// Wraps the result, or returns null, and takes over the local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.WebPurchaseRedemption> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Only the temporary string needs deleting. The result's reference was already
				// handed to GetObject.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='purchase' and count(parameter)=2 and parameter[1][@type='com.revenuecat.purchases.PurchaseParams'] and parameter[2][@type='com.revenuecat.purchases.interfaces.PurchaseCallback']]"
		[Register ("purchase", "(Lcom/revenuecat/purchases/PurchaseParams;Lcom/revenuecat/purchases/interfaces/PurchaseCallback;)V", "")]
		public unsafe void Purchase (global::Com.Revenuecat.Purchases.PurchaseParams? p0, global::Com.Revenuecat.Purchases.Interfaces.IPurchaseCallback? p1)
		{
			// Starts a purchase described by p0. The outcome arrives through p1.
			const string __id = "purchase.(Lcom/revenuecat/purchases/PurchaseParams;Lcom/revenuecat/purchases/interfaces/PurchaseCallback;)V";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				// PurchaseParams is a class wrapper with its own Handle, so no cast is needed.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
				// The callback interface is cast to Java.Lang.Object for its Handle.
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// The call returns once the Java method returns. The purchase result comes later
				// through the callback.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Both peers stay reachable until the JNI call finishes.
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}

		[Obsolete ("deprecated")]
		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='purchasePackage' and count(parameter)=3 and parameter[1][@type='android.app.Activity'] and parameter[2][@type='com.revenuecat.purchases.Package'] and parameter[3][@type='com.revenuecat.purchases.interfaces.PurchaseCallback']]"
		[Register ("purchasePackage", "(Landroid/app/Activity;Lcom/revenuecat/purchases/Package;Lcom/revenuecat/purchases/interfaces/PurchaseCallback;)V", "")]
		public unsafe void PurchasePackage (global::Android.App.Activity? p0, global::Com.Revenuecat.Purchases.Package? p1, global::Com.Revenuecat.Purchases.Interfaces.IPurchaseCallback? p2)
		{
			// Marked obsolete. It takes an Activity, a package and a callback, in that signature
			// order.
			const string __id = "purchasePackage.(Landroid/app/Activity;Lcom/revenuecat/purchases/Package;Lcom/revenuecat/purchases/interfaces/PurchaseCallback;)V";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				// The Activity is cast to Java.Lang.Object for its handle. Null becomes a null
				// reference.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				// The result comes back through p2.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// All three managed peers stay alive until the call returns.
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
				global::System.GC.KeepAlive (p2);
			}
		}

		[Obsolete ("deprecated")]
		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='purchaseProduct' and count(parameter)=3 and parameter[1][@type='android.app.Activity'] and parameter[2][@type='com.revenuecat.purchases.models.StoreProduct'] and parameter[3][@type='com.revenuecat.purchases.interfaces.PurchaseCallback']]"
		[Register ("purchaseProduct", "(Landroid/app/Activity;Lcom/revenuecat/purchases/models/StoreProduct;Lcom/revenuecat/purchases/interfaces/PurchaseCallback;)V", "")]
		public unsafe void PurchaseProduct (global::Android.App.Activity? p0, global::Com.Revenuecat.Purchases.Models.IStoreProduct? p1, global::Com.Revenuecat.Purchases.Interfaces.IPurchaseCallback? p2)
		{
			// Marked obsolete. It is the product-based counterpart of PurchasePackage.
			const string __id = "purchaseProduct.(Landroid/app/Activity;Lcom/revenuecat/purchases/models/StoreProduct;Lcom/revenuecat/purchases/interfaces/PurchaseCallback;)V";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The product is passed through its IStoreProduct interface, so its implementation
				// must be a Java.Lang.Object subclass for the cast to work.
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				// The outcome arrives through p2.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps all three arguments reachable through the call.
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
				global::System.GC.KeepAlive (p2);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='redeemWebPurchase' and count(parameter)=2 and parameter[1][@type='com.revenuecat.purchases.WebPurchaseRedemption'] and parameter[2][@type='com.revenuecat.purchases.interfaces.RedeemWebPurchaseListener']]"
		[Register ("redeemWebPurchase", "(Lcom/revenuecat/purchases/WebPurchaseRedemption;Lcom/revenuecat/purchases/interfaces/RedeemWebPurchaseListener;)V", "")]
		public unsafe void RedeemWebPurchase (global::Com.Revenuecat.Purchases.WebPurchaseRedemption? p0, global::Com.Revenuecat.Purchases.Interfaces.IRedeemWebPurchaseListener? p1)
		{
			// Takes a redemption, such as one returned from ParseAsWebPurchaseRedemption, and
			// reports the outcome through p1.
			const string __id = "redeemWebPurchase.(Lcom/revenuecat/purchases/WebPurchaseRedemption;Lcom/revenuecat/purchases/interfaces/RedeemWebPurchaseListener;)V";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				// A null redemption becomes a null Java reference.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// Starts the redemption on this instance.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Both peers stay reachable until the call returns.
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='removeUpdatedCustomerInfoListener' and count(parameter)=0]"
		[Register ("removeUpdatedCustomerInfoListener", "()V", "")]
		public unsafe void RemoveUpdatedCustomerInfoListener ()
		{
			// Clears the Java listener with no arguments. It does not touch
			// weak_implementor___SetUpdatedCustomerInfoListener, which the UpdatedCustomerInfo
			// event uses to track its implementor.
			const string __id = "removeUpdatedCustomerInfoListener.()V";
			try {
				// Forwards to the Java method.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='restorePurchases' and count(parameter)=1 and parameter[1][@type='com.revenuecat.purchases.interfaces.ReceiveCustomerInfoCallback']]"
		[Register ("restorePurchases", "(Lcom/revenuecat/purchases/interfaces/ReceiveCustomerInfoCallback;)V", "")]
		public unsafe void RestorePurchases (global::Com.Revenuecat.Purchases.Interfaces.IReceiveCustomerInfoCallback? p0)
		{
			// Restores purchases. The resulting customer info arrives through p0.
			const string __id = "restorePurchases.(Lcom/revenuecat/purchases/interfaces/ReceiveCustomerInfoCallback;)V";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null callback becomes a null reference.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Starts the restore on this instance.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='setAd' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setAd", "(Ljava/lang/String;)V", "")]
		public unsafe void SetAd (string? p0)
		{
			// Sends one string attribute to the Java instance. Like every single-string setter
			// below, it turns the value into a temporary local Java string and deletes it in the
			// finally; a null value reaches Java as a null String.
			const string __id = "setAd.(Ljava/lang/String;)V";
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Without this delete, each call would leave one local reference behind on the
				// calling thread.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='setAdGroup' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setAdGroup", "(Ljava/lang/String;)V", "")]
		public unsafe void SetAdGroup (string? p0)
		{
			// Same single-string pattern: create, pass, delete.
			const string __id = "setAdGroup.(Ljava/lang/String;)V";
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees the temporary string reference.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='setAdjustID' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setAdjustID", "(Ljava/lang/String;)V", "")]
		public unsafe void SetAdjustID (string? p0)
		{
			// Single-string setter. The name is passed to Java exactly as given.
			const string __id = "setAdjustID.(Ljava/lang/String;)V";
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Deletes the local string reference on every path.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='setAirshipChannelID' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setAirshipChannelID", "(Ljava/lang/String;)V", "")]
		public unsafe void SetAirshipChannelID (string? p0)
		{
			// Single-string setter with the same create, call, delete order.
			const string __id = "setAirshipChannelID.(Ljava/lang/String;)V";
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees the temporary reference.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='setAppsflyerID' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setAppsflyerID", "(Ljava/lang/String;)V", "")]
		public unsafe void SetAppsflyerID (string? p0)
		{
			// Single-string setter. A null value passes a null reference.
			const string __id = "setAppsflyerID.(Ljava/lang/String;)V";
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Deletes the temporary string.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='setAttributes' and count(parameter)=1 and parameter[1][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;']]"
		[Register ("setAttributes", "(Ljava/util/Map;)V", "")]
		public unsafe void SetAttributes (global::System.Collections.Generic.IDictionary<string, string>? p0)
		{
			// Sends a whole map of string pairs in one call, instead of one setter per attribute.
			const string __id = "setAttributes.(Ljava/util/Map;)V";
			// The dictionary becomes a local Java map reference before the try. A null dictionary
			// gives a null handle.
			IntPtr native_p0 = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p0);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// The map handle is passed unchanged.
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees the temporary map reference.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				// Keeps the managed dictionary reachable, as with lists, because the Java handle
				// may be backed by it.
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='setCampaign' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setCampaign", "(Ljava/lang/String;)V", "")]
		public unsafe void SetCampaign (string? p0)
		{
			// Single-string setter following the same pattern.
			const string __id = "setCampaign.(Ljava/lang/String;)V";
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Deletes the temporary string reference.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='setCleverTapID' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setCleverTapID", "(Ljava/lang/String;)V", "")]
		public unsafe void SetCleverTapID (string? p0)
		{
			// Single-string setter. Null is forwarded as a null reference.
			const string __id = "setCleverTapID.(Ljava/lang/String;)V";
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees the local reference.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='setCreative' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setCreative", "(Ljava/lang/String;)V", "")]
		public unsafe void SetCreative (string? p0)
		{
			// Single-string setter.
			const string __id = "setCreative.(Ljava/lang/String;)V";
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Deletes the temporary string.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='setDisplayName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setDisplayName", "(Ljava/lang/String;)V", "")]
		public unsafe void SetDisplayName (string? p0)
		{
			// Single-string setter for a display name.
			const string __id = "setDisplayName.(Ljava/lang/String;)V";
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees the local reference on every path.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='setEmail' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setEmail", "(Ljava/lang/String;)V", "")]
		public unsafe void SetEmail (string? p0)
		{
			// Single-string setter. The text is not checked here, so any validation happens on the
			// Java side.
			const string __id = "setEmail.(Ljava/lang/String;)V";
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Deletes the temporary string.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='setFBAnonymousID' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setFBAnonymousID", "(Ljava/lang/String;)V", "")]
		public unsafe void SetFBAnonymousID (string? p0)
		{
			// Single-string setter.
			const string __id = "setFBAnonymousID.(Ljava/lang/String;)V";
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees the local reference.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='setFirebaseAppInstanceID' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setFirebaseAppInstanceID", "(Ljava/lang/String;)V", "")]
		public unsafe void SetFirebaseAppInstanceID (string? p0)
		{
			// Single-string setter with the same create, call, delete order.
			const string __id = "setFirebaseAppInstanceID.(Ljava/lang/String;)V";
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Deletes the temporary string reference.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='setKeyword' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setKeyword", "(Ljava/lang/String;)V", "")]
		public unsafe void SetKeyword (string? p0)
		{
			// Single-string setter.
			const string __id = "setKeyword.(Ljava/lang/String;)V";
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees the temporary reference.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='setKochavaDeviceID' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setKochavaDeviceID", "(Ljava/lang/String;)V", "")]
		public unsafe void SetKochavaDeviceID (string? p0)
		{
			// Single-string setter.
			const string __id = "setKochavaDeviceID.(Ljava/lang/String;)V";
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Deletes the local string.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='setMediaSource' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setMediaSource", "(Ljava/lang/String;)V", "")]
		public unsafe void SetMediaSource (string? p0)
		{
			// Single-string setter.
			const string __id = "setMediaSource.(Ljava/lang/String;)V";
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees the temporary reference.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='setMixpanelDistinctID' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setMixpanelDistinctID", "(Ljava/lang/String;)V", "")]
		public unsafe void SetMixpanelDistinctID (string? p0)
		{
			// Single-string setter.
			const string __id = "setMixpanelDistinctID.(Ljava/lang/String;)V";
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Deletes the local string reference.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='setMparticleID' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setMparticleID", "(Ljava/lang/String;)V", "")]
		public unsafe void SetMparticleID (string? p0)
		{
			// Single-string setter.
			const string __id = "setMparticleID.(Ljava/lang/String;)V";
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees the temporary reference.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='setOnesignalID' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setOnesignalID", "(Ljava/lang/String;)V", "")]
		public unsafe void SetOnesignalID (string? p0)
		{
			// Single-string setter. It is separate from SetOnesignalUserID below, and the two go
			// to different Java methods.
			const string __id = "setOnesignalID.(Ljava/lang/String;)V";
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Deletes the temporary string.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='setOnesignalUserID' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setOnesignalUserID", "(Ljava/lang/String;)V", "")]
		public unsafe void SetOnesignalUserID (string? p0)
		{
			// Single-string setter, distinct from SetOnesignalID.
			const string __id = "setOnesignalUserID.(Ljava/lang/String;)V";
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees the local reference.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='setPhoneNumber' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setPhoneNumber", "(Ljava/lang/String;)V", "")]
		public unsafe void SetPhoneNumber (string? p0)
		{
			// Single-string setter. The number is passed as text, with no formatting applied here.
			const string __id = "setPhoneNumber.(Ljava/lang/String;)V";
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Deletes the temporary string reference.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='setPostHogUserId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setPostHogUserId", "(Ljava/lang/String;)V", "")]
		public unsafe void SetPostHogUserId (string? p0)
		{
			// Single-string setter.
			const string __id = "setPostHogUserId.(Ljava/lang/String;)V";
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees the local reference.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='setPushToken' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setPushToken", "(Ljava/lang/String;)V", "")]
		public unsafe void SetPushToken (string? p0)
		{
			// Single-string setter. The token goes to Java unchanged.
			const string __id = "setPushToken.(Ljava/lang/String;)V";
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Deletes the temporary string.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='setTenjinAnalyticsInstallationID' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setTenjinAnalyticsInstallationID", "(Ljava/lang/String;)V", "")]
		public unsafe void SetTenjinAnalyticsInstallationID (string? p0)
		{
			// Single-string setter, the last of the string attribute setters.
			const string __id = "setTenjinAnalyticsInstallationID.(Ljava/lang/String;)V";
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees the local reference.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='showInAppMessagesIfNeeded' and count(parameter)=1 and parameter[1][@type='android.app.Activity']]"
		[Register ("showInAppMessagesIfNeeded", "(Landroid/app/Activity;)V", "")]
		public unsafe void ShowInAppMessagesIfNeeded (global::Android.App.Activity? p0)
		{
			// One-argument form that passes only the Activity. The message types are left to the
			// Java method.
			const string __id = "showInAppMessagesIfNeeded.(Landroid/app/Activity;)V";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null Activity becomes a null Java reference.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Calls the Java method on this instance.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the Activity peer reachable through the call.
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='showInAppMessagesIfNeeded' and count(parameter)=2 and parameter[1][@type='android.app.Activity'] and parameter[2][@type='java.util.List&lt;com.revenuecat.purchases.models.InAppMessageType&gt;']]"
		[Register ("showInAppMessagesIfNeeded", "(Landroid/app/Activity;Ljava/util/List;)V", "")]
		public unsafe void ShowInAppMessagesIfNeeded (global::Android.App.Activity? p0, global::System.Collections.Generic.IList<global::Com.Revenuecat.Purchases.Models.InAppMessageType>? p1)
		{
			// Two-argument form that also takes a list of message types.
			const string __id = "showInAppMessagesIfNeeded.(Landroid/app/Activity;Ljava/util/List;)V";
			// The list becomes a local Java list reference before the try, so the finally can
			// always free it.
			IntPtr native_p1 = global::Android.Runtime.JavaList<global::Com.Revenuecat.Purchases.Models.InAppMessageType>.ToLocalJniHandle (p1);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The list handle is passed unchanged as the second argument.
				__args [1] = new JniArgumentValue (native_p1);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees the list reference.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
				// The Activity and the managed list both stay alive until the call returns.
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='syncAmazonPurchase' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.Double']]"
		[Register ("syncAmazonPurchase", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Double;)V", "")]
		public unsafe void SyncAmazonPurchase (string? p0, string? p1, string? p2, string? p3, global::Java.Lang.Double? p4)
		{
			// Takes four strings and a boxed Java double. The Double is a Java.Lang.Double rather
			// than a .NET double, so a missing value can be passed as null.
			const string __id = "syncAmazonPurchase.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Double;)V";
			// All four temporary Java strings are created before the try, in argument order. Each
			// one that is null gives a null handle.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			IntPtr native_p2 = global::Android.Runtime.JNIEnv.NewString (p2);
			IntPtr native_p3 = global::Android.Runtime.JNIEnv.NewString (p3);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [5];
				// Slots 0 to 3 take the string handles in signature order. Reordering the
				// arguments would pass values to the wrong Java parameters without any error.
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (native_p2);
				__args [3] = new JniArgumentValue (native_p3);
				// The Double is a peer object, so its handle is read after a cast. Null becomes a
				// null reference.
				__args [4] = new JniArgumentValue ((p4 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p4).Handle);
				// Calls the Java method once with all five arguments.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Each of the four string references is deleted separately, because each was a
				// separate allocation.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p2);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p3);
				// Only p4 needs KeepAlive, since the strings were turned into independent Java
				// strings.
				global::System.GC.KeepAlive (p4);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='syncAttributesAndOfferingsIfNeeded' and count(parameter)=1 and parameter[1][@type='com.revenuecat.purchases.interfaces.SyncAttributesAndOfferingsCallback']]"
		[Register ("syncAttributesAndOfferingsIfNeeded", "(Lcom/revenuecat/purchases/interfaces/SyncAttributesAndOfferingsCallback;)V", "")]
		public unsafe void SyncAttributesAndOfferingsIfNeeded (global::Com.Revenuecat.Purchases.Interfaces.ISyncAttributesAndOfferingsCallback? p0)
		{
			// The result is reported through p0 once the Java side has finished.
			const string __id = "syncAttributesAndOfferingsIfNeeded.(Lcom/revenuecat/purchases/interfaces/SyncAttributesAndOfferingsCallback;)V";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null callback becomes a null reference.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Starts the sync on this instance.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Marked obsolete. It has the same five-argument shape and cleanup as SyncAmazonPurchase
		/// but targets a different Java method.
		/// </summary>
		[Obsolete ("deprecated")]
		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='syncObserverModeAmazonPurchase' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.Double']]"
		[Register ("syncObserverModeAmazonPurchase", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Double;)V", "")]
		public unsafe void SyncObserverModeAmazonPurchase (string? p0, string? p1, string? p2, string? p3, global::Java.Lang.Double? p4)
		{
			// The id string differs from SyncAmazonPurchase only in the method name. The signature
			// is identical.
			const string __id = "syncObserverModeAmazonPurchase.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Double;)V";
			// Four temporary strings are created before the try, as in SyncAmazonPurchase.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			IntPtr native_p2 = global::Android.Runtime.JNIEnv.NewString (p2);
			IntPtr native_p3 = global::Android.Runtime.JNIEnv.NewString (p3);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [5];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (native_p2);
				__args [3] = new JniArgumentValue (native_p3);
				// The boxed Double is passed through its handle. Null becomes a null reference.
				__args [4] = new JniArgumentValue ((p4 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p4).Handle);
				// Calls the Java method with all five arguments.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Deletes all four temporary string references.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p2);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p3);
				// Keeps the Double peer alive until the call returns.
				global::System.GC.KeepAlive (p4);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='syncPurchases' and count(parameter)=0]"
		[Register ("syncPurchases", "()V", "")]
		public unsafe void SyncPurchases ()
		{
			// No-argument form that reports nothing back.
			const string __id = "syncPurchases.()V";
			try {
				// Forwards to the Java method.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Purchases']/method[@name='syncPurchases' and count(parameter)=1 and parameter[1][@type='com.revenuecat.purchases.interfaces.SyncPurchasesCallback']]"
		[Register ("syncPurchases", "(Lcom/revenuecat/purchases/interfaces/SyncPurchasesCallback;)V", "")]
		public unsafe void SyncPurchases (global::Com.Revenuecat.Purchases.Interfaces.ISyncPurchasesCallback? p0)
		{
			// Callback form. The outcome arrives through p0.
			const string __id = "syncPurchases.(Lcom/revenuecat/purchases/interfaces/SyncPurchasesCallback;)V";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null callback becomes a null Java reference.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Starts the sync on this instance.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Weak reference to the one implementor shared by all seven customer-center events. It is
		/// weak so that this wrapper does not keep the implementor alive. Once the implementor is
		/// registered as CustomerCenterListener, the Java side holds a reference to it.
		/// </summary>
		WeakReference? weak_implementor___SetCustomerCenterListener;

		/// <summary>
		/// Maps one callback of the Java listener to a .NET event. Each of the seven events adds
		/// its handler to the same implementor, so subscribing to several of them installs only one
		/// Java listener.
		/// </summary>
		public event EventHandler<global::Com.Revenuecat.Purchases.Customercenter.CustomActionSelectedEventArgs> CustomActionSelected {
			add {
				// AddEventHandler reuses the implementor from the weak reference if it is still
				// alive. Otherwise it creates one with the factory, registers it through the
				// CustomerCenterListener setter, and then attaches the handler.
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Revenuecat.Purchases.Customercenter.ICustomerCenterListener, global::Com.Revenuecat.Purchases.Customercenter.ICustomerCenterListenerImplementor> (
						ref weak_implementor___SetCustomerCenterListener,
						__CreateICustomerCenterListenerImplementor,
						__v => CustomerCenterListener = __v,
						__h => __h.OnCustomActionSelectedHandler += value);
			}
			// Removing a handler detaches it from the shared implementor.
			remove {
				// When __IsEmpty reports that no handlers remain on the implementor,
				// RemoveEventHandler runs the unregister lambda, which sets CustomerCenterListener
				// to null and clears the Java listener. While other events still have handlers,
				// the listener stays in place.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Revenuecat.Purchases.Customercenter.ICustomerCenterListener, global::Com.Revenuecat.Purchases.Customercenter.ICustomerCenterListenerImplementor> (
						ref weak_implementor___SetCustomerCenterListener,
						global::Com.Revenuecat.Purchases.Customercenter.ICustomerCenterListenerImplementor.__IsEmpty,
						__v => CustomerCenterListener = null,
						__h => __h.OnCustomActionSelectedHandler -= value);
			}
		}

		/// <summary>
		/// Same shared-implementor arrangement, for the survey-completed callback.
		/// </summary>
		public event EventHandler<global::Com.Revenuecat.Purchases.Customercenter.FeedbackSurveyCompletedEventArgs> FeedbackSurveyCompleted {
			add {
				// Creates and registers the implementor if needed, then adds this handler.
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Revenuecat.Purchases.Customercenter.ICustomerCenterListener, global::Com.Revenuecat.Purchases.Customercenter.ICustomerCenterListenerImplementor> (
						ref weak_implementor___SetCustomerCenterListener,
						__CreateICustomerCenterListenerImplementor,
						__v => CustomerCenterListener = __v,
						__h => __h.OnFeedbackSurveyCompletedHandler += value);
			}
			// Detaches the handler, and clears the Java listener only if every customer-center
			// handler is gone.
			remove {
				// Uses the same weak field, so its empty check considers handlers from all seven
				// events.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Revenuecat.Purchases.Customercenter.ICustomerCenterListener, global::Com.Revenuecat.Purchases.Customercenter.ICustomerCenterListenerImplementor> (
						ref weak_implementor___SetCustomerCenterListener,
						global::Com.Revenuecat.Purchases.Customercenter.ICustomerCenterListenerImplementor.__IsEmpty,
						__v => CustomerCenterListener = null,
						__h => __h.OnFeedbackSurveyCompletedHandler -= value);
			}
		}

		/// <summary>
		/// Shared-implementor event for the management-option callback.
		/// </summary>
		public event EventHandler<global::Com.Revenuecat.Purchases.Customercenter.ManagementOptionSelectedEventArgs> ManagementOptionSelected {
			add {
				// Creates and registers the implementor only if none is alive yet.
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Revenuecat.Purchases.Customercenter.ICustomerCenterListener, global::Com.Revenuecat.Purchases.Customercenter.ICustomerCenterListenerImplementor> (
						ref weak_implementor___SetCustomerCenterListener,
						__CreateICustomerCenterListenerImplementor,
						__v => CustomerCenterListener = __v,
						__h => __h.OnManagementOptionSelectedHandler += value);
			}
			// Detaches the handler. The listener is cleared only when the implementor is empty.
			remove {
				// The empty check covers all handlers on the shared implementor.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Revenuecat.Purchases.Customercenter.ICustomerCenterListener, global::Com.Revenuecat.Purchases.Customercenter.ICustomerCenterListenerImplementor> (
						ref weak_implementor___SetCustomerCenterListener,
						global::Com.Revenuecat.Purchases.Customercenter.ICustomerCenterListenerImplementor.__IsEmpty,
						__v => CustomerCenterListener = null,
						__h => __h.OnManagementOptionSelectedHandler -= value);
			}
		}

		/// <summary>
		/// Shared-implementor event for the restore-completed callback.
		/// </summary>
		public event EventHandler<global::Com.Revenuecat.Purchases.Customercenter.RestoreCompletedEventArgs> RestoreCompleted {
			add {
				// Reuses or creates the single implementor, then attaches the handler.
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Revenuecat.Purchases.Customercenter.ICustomerCenterListener, global::Com.Revenuecat.Purchases.Customercenter.ICustomerCenterListenerImplementor> (
						ref weak_implementor___SetCustomerCenterListener,
						__CreateICustomerCenterListenerImplementor,
						__v => CustomerCenterListener = __v,
						__h => __h.OnRestoreCompletedHandler += value);
			}
			// Detaches the handler and may unregister the listener.
			remove {
				// Clears CustomerCenterListener only when no handlers of any of the seven events
				// remain.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Revenuecat.Purchases.Customercenter.ICustomerCenterListener, global::Com.Revenuecat.Purchases.Customercenter.ICustomerCenterListenerImplementor> (
						ref weak_implementor___SetCustomerCenterListener,
						global::Com.Revenuecat.Purchases.Customercenter.ICustomerCenterListenerImplementor.__IsEmpty,
						__v => CustomerCenterListener = null,
						__h => __h.OnRestoreCompletedHandler -= value);
			}
		}

		/// <summary>
		/// Shared-implementor event for the restore-failed callback.
		/// </summary>
		public event EventHandler<global::Com.Revenuecat.Purchases.Customercenter.RestoreFailedEventArgs> RestoreFailed {
			add {
				// Reuses or creates the implementor, then attaches the handler.
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Revenuecat.Purchases.Customercenter.ICustomerCenterListener, global::Com.Revenuecat.Purchases.Customercenter.ICustomerCenterListenerImplementor> (
						ref weak_implementor___SetCustomerCenterListener,
						__CreateICustomerCenterListenerImplementor,
						__v => CustomerCenterListener = __v,
						__h => __h.OnRestoreFailedHandler += value);
			}
			// Detaches the handler and may clear the Java listener.
			remove {
				// The empty check and unregister step are the same as for the other events.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Revenuecat.Purchases.Customercenter.ICustomerCenterListener, global::Com.Revenuecat.Purchases.Customercenter.ICustomerCenterListenerImplementor> (
						ref weak_implementor___SetCustomerCenterListener,
						global::Com.Revenuecat.Purchases.Customercenter.ICustomerCenterListenerImplementor.__IsEmpty,
						__v => CustomerCenterListener = null,
						__h => __h.OnRestoreFailedHandler -= value);
			}
		}

		/// <summary>
		/// Uses the non-generic EventHandler because this callback carries no event data.
		/// </summary>
		public event EventHandler RestoreStarted {
			add {
				// Attaches the handler to the shared implementor, creating and registering it if
				// needed.
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Revenuecat.Purchases.Customercenter.ICustomerCenterListener, global::Com.Revenuecat.Purchases.Customercenter.ICustomerCenterListenerImplementor> (
						ref weak_implementor___SetCustomerCenterListener,
						__CreateICustomerCenterListenerImplementor,
						__v => CustomerCenterListener = __v,
						__h => __h.OnRestoreStartedHandler += value);
			}
			// Detaches the handler from the shared implementor.
			remove {
				// Unregisters the listener only once the implementor has no handlers left.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Revenuecat.Purchases.Customercenter.ICustomerCenterListener, global::Com.Revenuecat.Purchases.Customercenter.ICustomerCenterListenerImplementor> (
						ref weak_implementor___SetCustomerCenterListener,
						global::Com.Revenuecat.Purchases.Customercenter.ICustomerCenterListenerImplementor.__IsEmpty,
						__v => CustomerCenterListener = null,
						__h => __h.OnRestoreStartedHandler -= value);
			}
		}

		/// <summary>
		/// Non-generic event for a callback that carries no data.
		/// </summary>
		public event EventHandler ShowingManageSubscriptions {
			add {
				// Adds the handler to the shared implementor, registering the implementor first if
				// it is new.
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Revenuecat.Purchases.Customercenter.ICustomerCenterListener, global::Com.Revenuecat.Purchases.Customercenter.ICustomerCenterListenerImplementor> (
						ref weak_implementor___SetCustomerCenterListener,
						__CreateICustomerCenterListenerImplementor,
						__v => CustomerCenterListener = __v,
						__h => __h.OnShowingManageSubscriptionsHandler += value);
			}
			// Detaches the handler.
			remove {
				// The last removal across all seven events sets CustomerCenterListener to null.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Revenuecat.Purchases.Customercenter.ICustomerCenterListener, global::Com.Revenuecat.Purchases.Customercenter.ICustomerCenterListenerImplementor> (
						ref weak_implementor___SetCustomerCenterListener,
						global::Com.Revenuecat.Purchases.Customercenter.ICustomerCenterListenerImplementor.__IsEmpty,
						__v => CustomerCenterListener = null,
						__h => __h.OnShowingManageSubscriptionsHandler -= value);
			}
		}

		/// <summary>
		/// Factory passed to AddEventHandler, called only when no live implementor exists. The
		/// implementor receives this wrapper as its sender.
		/// </summary>
		global::Com.Revenuecat.Purchases.Customercenter.ICustomerCenterListenerImplementor __CreateICustomerCenterListenerImplementor ()
		{
			// Each call creates a new implementor. The weak field decides whether a new one is
			// needed.
			return new global::Com.Revenuecat.Purchases.Customercenter.ICustomerCenterListenerImplementor (this);
		}

		/// <summary>
		/// Weak reference to the implementor behind the UpdatedCustomerInfo event. It is separate
		/// from the customer-center field, so the two listener slots come and go independently.
		/// </summary>
		WeakReference? weak_implementor___SetUpdatedCustomerInfoListener;

		/// <summary>
		/// Routes the Java customer-info listener to a single .NET event. All subscribers share one
		/// implementor registered as UpdatedCustomerInfoListener.
		/// </summary>
		public event EventHandler<global::Com.Revenuecat.Purchases.Interfaces.UpdatedCustomerInfoEventArgs> UpdatedCustomerInfo {
			add {
				// Reuses the implementor if the weak reference is still alive. Otherwise it
				// creates one, registers it through the UpdatedCustomerInfoListener setter, and
				// then adds the handler.
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Revenuecat.Purchases.Interfaces.IUpdatedCustomerInfoListener, global::Com.Revenuecat.Purchases.Interfaces.IUpdatedCustomerInfoListenerImplementor> (
						ref weak_implementor___SetUpdatedCustomerInfoListener,
						__CreateIUpdatedCustomerInfoListenerImplementor,
						__v => UpdatedCustomerInfoListener = __v, 
						__h => __h.Handler += value);
			}
			// Removes the handler from the implementor.
			remove {
				// When the implementor has no handlers left, it sets UpdatedCustomerInfoListener
				// to null, which clears the Java listener.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Revenuecat.Purchases.Interfaces.IUpdatedCustomerInfoListener, global::Com.Revenuecat.Purchases.Interfaces.IUpdatedCustomerInfoListenerImplementor> (
						ref weak_implementor___SetUpdatedCustomerInfoListener,
						global::Com.Revenuecat.Purchases.Interfaces.IUpdatedCustomerInfoListenerImplementor.__IsEmpty, 
						__v => UpdatedCustomerInfoListener = null, 
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Factory used only when no live implementor exists. It passes this wrapper as the sender.
		/// </summary>
		global::Com.Revenuecat.Purchases.Interfaces.IUpdatedCustomerInfoListenerImplementor __CreateIUpdatedCustomerInfoListenerImplementor ()
		{
			// Creates a new implementor each time it is called. The weak field keeps it from being
			// called more than needed.
			return new global::Com.Revenuecat.Purchases.Interfaces.IUpdatedCustomerInfoListenerImplementor (this);
		}
	}
}
