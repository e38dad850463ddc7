/*
 * Exposes the static Java methods of com/revenuecat/purchases/ListenerConversionsKt to C#. Each
 * method takes a Purchases instance, any operation arguments, and two Kotlin function objects used
 * as callbacks. Every wrapper works the same way. It fills a stack-allocated JNI argument array
 * with the managed objects' handles, using Zero for null. It then invokes the static void method
 * through the shared _members cache, keyed by a name-plus-descriptor string, and keeps the managed
 * arguments alive until the call returns. Strings and lists are first turned into local JNI
 * references and released in finally blocks, and results come back only through the callbacks.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Revenuecat.Purchases
{
	// Metadata.xml XPath class reference: path="/package/class[@name='ListenerConversionsKt']"
	[global::Android.Runtime.Register ("com/revenuecat/purchases/ListenerConversionsKt", DoNotGenerateAcw=true)]
	public sealed class ListenerConversionsKt : global::Java.Lang.Object {
		/// <summary>
		/// Binds this wrapper to the Java class by its JNI name. The static method cache on this
		/// object resolves every __id below, so the name must match the Java class for those
		/// lookups to succeed.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/ListenerConversionsKt", typeof (ListenerConversionsKt));

		/// <summary>
		/// Raw JNI class handle taken from the cached peer type, for internal code that needs the
		/// jclass itself; `new` hides the base class member of the same name.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning the static cache makes the Java.Lang.Object base class use this class's Java
		/// type for its member lookups.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, tells the base runtime which Java class and managed type
		/// this wrapper corresponds to; both come from _members, so they always agree.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed counterpart of ThresholdClass: the type recorded when _members was built with
		/// typeof(ListenerConversionsKt).
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Lets the runtime wrap an existing Java object, where transfer says whether the wrapper
		/// takes ownership of javaReference; because it is internal, C# callers cannot create
		/// instances and use only the public static methods.
		/// </summary>
		internal ListenerConversionsKt (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='ListenerConversionsKt']/method[@name='getCustomerInfoWith' and count(parameter)=4 and parameter[1][@type='com.revenuecat.purchases.Purchases'] and parameter[2][@type='com.revenuecat.purchases.CacheFetchPolicy'] and parameter[3][@type='kotlin.jvm.functions.Function1'] and parameter[4][@type='kotlin.jvm.functions.Function1']]"
		[global::Android.Runtime.Register ("getCustomerInfoWith", "(Lcom/revenuecat/purchases/Purchases;Lcom/revenuecat/purchases/CacheFetchPolicy;Lkotlin/jvm/functions/Function1;Lkotlin/jvm/functions/Function1;)V", "")]
		public unsafe static void GetCustomerInfoWith (global::Com.Revenuecat.Purchases.Purchases? obj, global::Com.Revenuecat.Purchases.CacheFetchPolicy? fetchPolicy, global::Kotlin.Jvm.Functions.IFunction1? onError, global::Kotlin.Jvm.Functions.IFunction1? onSuccess)
		{
			// Lookup key in the form name.descriptor. The descriptor lists the four parameter
			// types in order and ends in V for a void return. The overload below shares the name
			// and differs only in its descriptor, so each key must match its Java method exactly.
			const string __id = "getCustomerInfoWith.(Lcom/revenuecat/purchases/Purchases;Lcom/revenuecat/purchases/CacheFetchPolicy;Lkotlin/jvm/functions/Function1;Lkotlin/jvm/functions/Function1;)V";
			try {
				// One slot per Java parameter in declaration order; stackalloc places the array on
				// the stack, so it needs no freeing and lives only for this call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				// A null managed argument becomes IntPtr.Zero, which JNI passes as a Java null;
				// otherwise the wrapper's existing handle is read and passed without creating a
				// new reference.
				__args [0] = new JniArgumentValue ((obj == null) ? IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
				__args [1] = new JniArgumentValue ((fetchPolicy == null) ? IntPtr.Zero : ((global::Java.Lang.Object) fetchPolicy).Handle);
				__args [2] = new JniArgumentValue ((onError == null) ? IntPtr.Zero : ((global::Java.Lang.Object) onError).Handle);
				__args [3] = new JniArgumentValue ((onSuccess == null) ? IntPtr.Zero : ((global::Java.Lang.Object) onSuccess).Handle);
				// The Java method returns void, so the outcome of the operation reaches C# only
				// through the onError or onSuccess function objects.
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				// Keeps each managed wrapper reachable until the JNI call has returned, so the
				// garbage collector cannot finalize it and release a handle stored in __args while
				// Java is still using it.
				global::System.GC.KeepAlive (obj);
				global::System.GC.KeepAlive (fetchPolicy);
				global::System.GC.KeepAlive (onError);
				global::System.GC.KeepAlive (onSuccess);
			}
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='ListenerConversionsKt']/method[@name='getCustomerInfoWith' and count(parameter)=3 and parameter[1][@type='com.revenuecat.purchases.Purchases'] and parameter[2][@type='kotlin.jvm.functions.Function1'] and parameter[3][@type='kotlin.jvm.functions.Function1']]"
		[global::Android.Runtime.Register ("getCustomerInfoWith", "(Lcom/revenuecat/purchases/Purchases;Lkotlin/jvm/functions/Function1;Lkotlin/jvm/functions/Function1;)V", "")]
		public unsafe static void GetCustomerInfoWith (global::Com.Revenuecat.Purchases.Purchases? obj, global::Kotlin.Jvm.Functions.IFunction1? onError, global::Kotlin.Jvm.Functions.IFunction1? onSuccess)
		{
			// This overload has no CacheFetchPolicy, so its descriptor differs from the
			// four-argument one only by that missing type.
			const string __id = "getCustomerInfoWith.(Lcom/revenuecat/purchases/Purchases;Lkotlin/jvm/functions/Function1;Lkotlin/jvm/functions/Function1;)V";
			try {
				// Three slots, in order: Purchases, onError, onSuccess.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((obj == null) ? IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
				__args [1] = new JniArgumentValue ((onError == null) ? IntPtr.Zero : ((global::Java.Lang.Object) onError).Handle);
				__args [2] = new JniArgumentValue ((onSuccess == null) ? IntPtr.Zero : ((global::Java.Lang.Object) onSuccess).Handle);
				// Same static dispatch as the overload above; _members caches the resolved method
				// ID under this key.
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				// Released in the same way as the four-argument overload, with one fewer argument
				// to keep alive.
				global::System.GC.KeepAlive (obj);
				global::System.GC.KeepAlive (onError);
				global::System.GC.KeepAlive (onSuccess);
			}
		}

		/// <summary>
		/// Marked obsolete, so C# callers get a warning, but the call still goes through unchanged.
		/// </summary>
		[global::System.Obsolete ("deprecated")]
		// Metadata.xml XPath method reference: path="/package/class[@name='ListenerConversionsKt']/method[@name='getNonSubscriptionSkusWith' and count(parameter)=4 and parameter[1][@type='com.revenuecat.purchases.Purchases'] and parameter[2][@type='java.util.List'] and parameter[3][@type='kotlin.jvm.functions.Function1'] and parameter[4][@type='kotlin.jvm.functions.Function1']]"
		[global::Android.Runtime.Register ("getNonSubscriptionSkusWith", "(Lcom/revenuecat/purchases/Purchases;Ljava/util/List;Lkotlin/jvm/functions/Function1;Lkotlin/jvm/functions/Function1;)V", "")]
		public unsafe static void GetNonSubscriptionSkusWith (global::Com.Revenuecat.Purchases.Purchases? obj, global::System.Collections.Generic.IList<string?>? skus, global::Kotlin.Jvm.Functions.IFunction1? onError, global::Kotlin.Jvm.Functions.IFunction1? onReceiveSkus)
		{
			// Key for the list-taking method; Ljava/util/List; in the descriptor is why skus must
			// be converted before the call.
			const string __id = "getNonSubscriptionSkusWith.(Lcom/revenuecat/purchases/Purchases;Ljava/util/List;Lkotlin/jvm/functions/Function1;Lkotlin/jvm/functions/Function1;)V";
			// Converts the managed list into a local JNI reference to a java.util.List. This
			// happens before the try so that the finally block can release it.
			IntPtr native_skus = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (skus);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue ((obj == null) ? IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
				// Passed as it is; unlike the other slots, this handle was created by this method
				// and is owned by it.
				__args [1] = new JniArgumentValue (native_skus);
				__args [2] = new JniArgumentValue ((onError == null) ? IntPtr.Zero : ((global::Java.Lang.Object) onError).Handle);
				__args [3] = new JniArgumentValue ((onReceiveSkus == null) ? IntPtr.Zero : ((global::Java.Lang.Object) onReceiveSkus).Handle);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				// Deletes the local reference made from skus. Without this, each call would leave
				// a reference behind in the thread's JNI local reference table, and repeated calls
				// would fill it up.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_skus);
				global::System.GC.KeepAlive (obj);
				// The managed list stays reachable alongside the other arguments until the call is
				// done.
				global::System.GC.KeepAlive (skus);
				global::System.GC.KeepAlive (onError);
				global::System.GC.KeepAlive (onReceiveSkus);
			}
		}

		/// <summary>
		/// Also obsolete; apart from the Java method name in the registration and key, this method
		/// behaves exactly like GetNonSubscriptionSkusWith.
		/// </summary>
		[global::System.Obsolete ("deprecated")]
		// Metadata.xml XPath method reference: path="/package/class[@name='ListenerConversionsKt']/method[@name='getSubscriptionSkusWith' and count(parameter)=4 and parameter[1][@type='com.revenuecat.purchases.Purchases'] and parameter[2][@type='java.util.List'] and parameter[3][@type='kotlin.jvm.functions.Function1'] and parameter[4][@type='kotlin.jvm.functions.Function1']]"
		[global::Android.Runtime.Register ("getSubscriptionSkusWith", "(Lcom/revenuecat/purchases/Purchases;Ljava/util/List;Lkotlin/jvm/functions/Function1;Lkotlin/jvm/functions/Function1;)V", "")]
		public unsafe static void GetSubscriptionSkusWith (global::Com.Revenuecat.Purchases.Purchases? obj, global::System.Collections.Generic.IList<string?>? skus, global::Kotlin.Jvm.Functions.IFunction1? onError, global::Kotlin.Jvm.Functions.IFunction1? onReceiveSkus)
		{
			// Same descriptor as the non-subscription variant; only the method name before the dot
			// differs.
			const string __id = "getSubscriptionSkusWith.(Lcom/revenuecat/purchases/Purchases;Ljava/util/List;Lkotlin/jvm/functions/Function1;Lkotlin/jvm/functions/Function1;)V";
			// Local reference for the list, released in the finally block.
			IntPtr native_skus = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (skus);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue ((obj == null) ? IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
				__args [1] = new JniArgumentValue (native_skus);
				__args [2] = new JniArgumentValue ((onError == null) ? IntPtr.Zero : ((global::Java.Lang.Object) onError).Handle);
				__args [3] = new JniArgumentValue ((onReceiveSkus == null) ? IntPtr.Zero : ((global::Java.Lang.Object) onReceiveSkus).Handle);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				// Frees the list's local reference whether or not the Java call threw.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_skus);
				global::System.GC.KeepAlive (obj);
				global::System.GC.KeepAlive (skus);
				global::System.GC.KeepAlive (onError);
				global::System.GC.KeepAlive (onReceiveSkus);
			}
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='ListenerConversionsKt']/method[@name='logInWith' and count(parameter)=4 and parameter[1][@type='com.revenuecat.purchases.Purchases'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='kotlin.jvm.functions.Function1'] and parameter[4][@type='kotlin.jvm.functions.Function2']]"
		[global::Android.Runtime.Register ("logInWith", "(Lcom/revenuecat/purchases/Purchases;Ljava/lang/String;Lkotlin/jvm/functions/Function1;Lkotlin/jvm/functions/Function2;)V", "")]
		public unsafe static void LogInWith (global::Com.Revenuecat.Purchases.Purchases? obj, string? appUserID, global::Kotlin.Jvm.Functions.IFunction1? onError, global::Kotlin.Jvm.Functions.IFunction2? onSuccess)
		{
			// The fourth descriptor type is Function2, so onSuccess here is a two-argument Kotlin
			// function, while onError stays Function1.
			const string __id = "logInWith.(Lcom/revenuecat/purchases/Purchases;Ljava/lang/String;Lkotlin/jvm/functions/Function1;Lkotlin/jvm/functions/Function2;)V";
			// JNIEnv.NewString creates a local java.lang.String from appUserID, with JNI copying
			// the characters. It is made before the try so that the finally block can always
			// delete it.
			IntPtr native_appUserID = JNIEnv.NewString (appUserID);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				// For example, LogInWith(p, "id", e, s) fills slot 0 with p.Handle, slot 1 with
				// the new string reference, slot 2 with e.Handle and slot 3 with s.Handle.
				__args [0] = new JniArgumentValue ((obj == null) ? IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
				__args [1] = new JniArgumentValue (native_appUserID);
				__args [2] = new JniArgumentValue ((onError == null) ? IntPtr.Zero : ((global::Java.Lang.Object) onError).Handle);
				__args [3] = new JniArgumentValue ((onSuccess == null) ? IntPtr.Zero : ((global::Java.Lang.Object) onSuccess).Handle);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				// Frees the string's local reference. appUserID needs no KeepAlive because the
				// Java string holds its own copy of the characters.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_appUserID);
				global::System.GC.KeepAlive (obj);
				global::System.GC.KeepAlive (onError);
				global::System.GC.KeepAlive (onSuccess);
			}
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='ListenerConversionsKt']/method[@name='logOutWith' and count(parameter)=3 and parameter[1][@type='com.revenuecat.purchases.Purchases'] and parameter[2][@type='kotlin.jvm.functions.Function1'] and parameter[3][@type='kotlin.jvm.functions.Function1']]"
		[global::Android.Runtime.Register ("logOutWith", "(Lcom/revenuecat/purchases/Purchases;Lkotlin/jvm/functions/Function1;Lkotlin/jvm/functions/Function1;)V", "")]
		public unsafe static void LogOutWith (global::Com.Revenuecat.Purchases.Purchases? obj, global::Kotlin.Jvm.Functions.IFunction1? onError, global::Kotlin.Jvm.Functions.IFunction1? onSuccess)
		{
			// Key for the three-parameter logout call; its callbacks are both Function1, as the
			// descriptor shows.
			const string __id = "logOutWith.(Lcom/revenuecat/purchases/Purchases;Lkotlin/jvm/functions/Function1;Lkotlin/jvm/functions/Function1;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((obj == null) ? IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
				__args [1] = new JniArgumentValue ((onError == null) ? IntPtr.Zero : ((global::Java.Lang.Object) onError).Handle);
				__args [2] = new JniArgumentValue ((onSuccess == null) ? IntPtr.Zero : ((global::Java.Lang.Object) onSuccess).Handle);
				// The only Java method invoked; nothing in this wrapper inspects the outcome.
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				global::System.GC.KeepAlive (obj);
				global::System.GC.KeepAlive (onError);
				global::System.GC.KeepAlive (onSuccess);
			}
		}

		/// <summary>
		/// Obsolete: callers get a warning, but the Java call is made unchanged.
		/// </summary>
		[global::System.Obsolete ("deprecated")]
		// Metadata.xml XPath method reference: path="/package/class[@name='ListenerConversionsKt']/method[@name='purchasePackageWith' and count(parameter)=5 and parameter[1][@type='com.revenuecat.purchases.Purchases'] and parameter[2][@type='android.app.Activity'] and parameter[3][@type='com.revenuecat.purchases.Package'] and parameter[4][@type='kotlin.jvm.functions.Function2'] and parameter[5][@type='kotlin.jvm.functions.Function2']]"
		[global::Android.Runtime.Register ("purchasePackageWith", "(Lcom/revenuecat/purchases/Purchases;Landroid/app/Activity;Lcom/revenuecat/purchases/Package;Lkotlin/jvm/functions/Function2;Lkotlin/jvm/functions/Function2;)V", "")]
		public unsafe static void PurchasePackageWith (global::Com.Revenuecat.Purchases.Purchases? obj, global::Android.App.Activity? activity, global::Com.Revenuecat.Purchases.Package? packageToPurchase, global::Kotlin.Jvm.Functions.IFunction2? onError, global::Kotlin.Jvm.Functions.IFunction2? onSuccess)
		{
			// Five parameters: Purchases, an android.app.Activity, a Package and two Function2
			// callbacks, giving five JNI slots.
			const string __id = "purchasePackageWith.(Lcom/revenuecat/purchases/Purchases;Landroid/app/Activity;Lcom/revenuecat/purchases/Package;Lkotlin/jvm/functions/Function2;Lkotlin/jvm/functions/Function2;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue ((obj == null) ? IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
				// The Activity wrapper's Handle is the Java activity instance, passed like any
				// other peer object.
				__args [1] = new JniArgumentValue ((activity == null) ? IntPtr.Zero : ((global::Java.Lang.Object) activity).Handle);
				__args [2] = new JniArgumentValue ((packageToPurchase == null) ? IntPtr.Zero : ((global::Java.Lang.Object) packageToPurchase).Handle);
				// Both callbacks here are Function2, unlike the Function1 onError of the
				// non-purchase methods.
				__args [3] = new JniArgumentValue ((onError == null) ? IntPtr.Zero : ((global::Java.Lang.Object) onError).Handle);
				__args [4] = new JniArgumentValue ((onSuccess == null) ? IntPtr.Zero : ((global::Java.Lang.Object) onSuccess).Handle);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				// All five managed arguments, including the activity and package, are kept alive
				// until the JNI call completes.
				global::System.GC.KeepAlive (obj);
				global::System.GC.KeepAlive (activity);
				global::System.GC.KeepAlive (packageToPurchase);
				global::System.GC.KeepAlive (onError);
				global::System.GC.KeepAlive (onSuccess);
			}
		}

		/// <summary>
		/// Obsolete, like the package variant, with the same five-slot layout.
		/// </summary>
		[global::System.Obsolete ("deprecated")]
		// Metadata.xml XPath method reference: path="/package/class[@name='ListenerConversionsKt']/method[@name='purchaseProductWith' and count(parameter)=5 and parameter[1][@type='com.revenuecat.purchases.Purchases'] and parameter[2][@type='android.app.Activity'] and parameter[3][@type='com.revenuecat.purchases.models.StoreProduct'] and parameter[4][@type='kotlin.jvm.functions.Function2'] and parameter[5][@type='kotlin.jvm.functions.Function2']]"
		[global::Android.Runtime.Register ("purchaseProductWith", "(Lcom/revenuecat/purchases/Purchases;Landroid/app/Activity;Lcom/revenuecat/purchases/models/StoreProduct;Lkotlin/jvm/functions/Function2;Lkotlin/jvm/functions/Function2;)V", "")]
		public unsafe static void PurchaseProductWith (global::Com.Revenuecat.Purchases.Purchases? obj, global::Android.App.Activity? activity, global::Com.Revenuecat.Purchases.Models.IStoreProduct? storeProduct, global::Kotlin.Jvm.Functions.IFunction2? onError, global::Kotlin.Jvm.Functions.IFunction2? onSuccess)
		{
			// Matches PurchasePackageWith except that the third parameter is a StoreProduct,
			// exposed on the managed side as the interface IStoreProduct.
			const string __id = "purchaseProductWith.(Lcom/revenuecat/purchases/Purchases;Landroid/app/Activity;Lcom/revenuecat/purchases/models/StoreProduct;Lkotlin/jvm/functions/Function2;Lkotlin/jvm/functions/Function2;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue ((obj == null) ? IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
				__args [1] = new JniArgumentValue ((activity == null) ? IntPtr.Zero : ((global::Java.Lang.Object) activity).Handle);
				// The interface value is cast to Java.Lang.Object to reach its handle, so any
				// non-null IStoreProduct passed in must be a Java.Lang.Object peer, or the cast
				// throws InvalidCastException.
				__args [2] = new JniArgumentValue ((storeProduct == null) ? IntPtr.Zero : ((global::Java.Lang.Object) storeProduct).Handle);
				__args [3] = new JniArgumentValue ((onError == null) ? IntPtr.Zero : ((global::Java.Lang.Object) onError).Handle);
				__args [4] = new JniArgumentValue ((onSuccess == null) ? IntPtr.Zero : ((global::Java.Lang.Object) onSuccess).Handle);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				global::System.GC.KeepAlive (obj);
				global::System.GC.KeepAlive (activity);
				global::System.GC.KeepAlive (storeProduct);
				global::System.GC.KeepAlive (onError);
				global::System.GC.KeepAlive (onSuccess);
			}
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='ListenerConversionsKt']/method[@name='syncAttributesAndOfferingsIfNeededWith' and count(parameter)=3 and parameter[1][@type='com.revenuecat.purchases.Purchases'] and parameter[2][@type='kotlin.jvm.functions.Function1'] and parameter[3][@type='kotlin.jvm.functions.Function1']]"
		[global::Android.Runtime.Register ("syncAttributesAndOfferingsIfNeededWith", "(Lcom/revenuecat/purchases/Purchases;Lkotlin/jvm/functions/Function1;Lkotlin/jvm/functions/Function1;)V", "")]
		public unsafe static void SyncAttributesAndOfferingsIfNeededWith (global::Com.Revenuecat.Purchases.Purchases? obj, global::Kotlin.Jvm.Functions.IFunction1? onError, global::Kotlin.Jvm.Functions.IFunction1? onSuccess)
		{
			// Same three-parameter shape as LogOutWith and SyncPurchasesWith: Purchases plus two
			// Function1 callbacks.
			const string __id = "syncAttributesAndOfferingsIfNeededWith.(Lcom/revenuecat/purchases/Purchases;Lkotlin/jvm/functions/Function1;Lkotlin/jvm/functions/Function1;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((obj == null) ? IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
				__args [1] = new JniArgumentValue ((onError == null) ? IntPtr.Zero : ((global::Java.Lang.Object) onError).Handle);
				__args [2] = new JniArgumentValue ((onSuccess == null) ? IntPtr.Zero : ((global::Java.Lang.Object) onSuccess).Handle);
				// Dispatches to the Java static method resolved by the key above.
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				global::System.GC.KeepAlive (obj);
				global::System.GC.KeepAlive (onError);
				global::System.GC.KeepAlive (onSuccess);
			}
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='ListenerConversionsKt']/method[@name='syncPurchasesWith' and count(parameter)=3 and parameter[1][@type='com.revenuecat.purchases.Purchases'] and parameter[2][@type='kotlin.jvm.functions.Function1'] and parameter[3][@type='kotlin.jvm.functions.Function1']]"
		[global::Android.Runtime.Register ("syncPurchasesWith", "(Lcom/revenuecat/purchases/Purchases;Lkotlin/jvm/functions/Function1;Lkotlin/jvm/functions/Function1;)V", "")]
		public unsafe static void SyncPurchasesWith (global::Com.Revenuecat.Purchases.Purchases? obj, global::Kotlin.Jvm.Functions.IFunction1? onError, global::Kotlin.Jvm.Functions.IFunction1? onSuccess)
		{
			// Key for the purchase sync call; it shares its descriptor with the two methods above
			// and is distinguished only by name.
			const string __id = "syncPurchasesWith.(Lcom/revenuecat/purchases/Purchases;Lkotlin/jvm/functions/Function1;Lkotlin/jvm/functions/Function1;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((obj == null) ? IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
				__args [1] = new JniArgumentValue ((onError == null) ? IntPtr.Zero : ((global::Java.Lang.Object) onError).Handle);
				__args [2] = new JniArgumentValue ((onSuccess == null) ? IntPtr.Zero : ((global::Java.Lang.Object) onSuccess).Handle);
				// The Java method returns void, so any result is delivered through onError or
				// onSuccess.
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				global::System.GC.KeepAlive (obj);
				global::System.GC.KeepAlive (onError);
				global::System.GC.KeepAlive (onSuccess);
			}
		}

	}
}
