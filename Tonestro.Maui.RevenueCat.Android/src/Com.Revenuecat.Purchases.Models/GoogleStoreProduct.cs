/*
 * Wraps a Java product object so .NET code can build one, read its values and call its copy and
 * pricing methods through JNI. Every member works through the shared static _members table. Each
 * call names a Java method by a "name.descriptor" id, packs any arguments into a stack-allocated
 * JniArgumentValue array, invokes the method, and turns the returned local reference into a .NET
 * string or wrapper with TransferLocalRef. Strings passed in become Java local references that the
 * finally blocks delete, and wrapper arguments are held with GC.KeepAlive until the call returns.
 * The four public constructors differ only in which Java constructor descriptor they target, and
 * each of them stops early if the wrapper already has a handle.
 */
using System;
using System.Linq;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Revenuecat.Purchases.Models {
// Metadata.xml XPath class reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GoogleStoreProduct']"
[global::Android.Runtime.Register ("com/revenuecat/purchases/models/GoogleStoreProduct", DoNotGenerateAcw=true)]
public sealed class GoogleStoreProduct : global::Java.Lang.Object, global::Com.Revenuecat.Purchases.Models.IStoreProduct {
	/// <summary>
	/// Raw JNI handle of the Java class, which other code in this assembly can pass to JNI calls
	/// that need the class rather than an instance.
	/// </summary>
	internal static IntPtr class_ref {
		get {
			// Read through the same _members table as every call below, so this handle always
			// names the class given in the _members constructor.
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "_members.JniPeerType.PeerReference.Handle is in fact pointing at an MCW type. MCW types are preserved with their respective managed code when trimming code. https://github.com/xamarin/xamarin-android/issues/8724")]
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		// Hands the base Java.Lang.Object the same member table this class uses, so base-class
		// calls resolve methods against the same Java class.
		get { return _members; }
	}

	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "_members.JniPeerType.PeerReference.Handle is in fact pointing at an MCW type. MCW types are preserved with their respective managed code when trimming code. https://github.com/xamarin/xamarin-android/issues/8724")]
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override IntPtr ThresholdClass {
		// ThresholdClass and ThresholdType report the Java class handle and the managed type this
		// wrapper is registered for; both come from _members, so the two cannot drift apart.
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "_members.JniPeerType.PeerReference.Handle is in fact pointing at an MCW type. MCW types are preserved with their respective managed code when trimming code. https://github.com/xamarin/xamarin-android/issues/8724")]
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override global::System.Type ThresholdType {
		// Resolves to typeof(GoogleStoreProduct), the type handed to _members where it is created
		// below.
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// Single static table for the whole class, keyed by the JNI class name with slashes in place
	/// of package dots. It resolves the Java class and the method ids looked up by the __id strings
	/// in the members below. The name string here must stay equal to the one in the Register
	/// attribute on the class.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/models/GoogleStoreProduct", typeof (GoogleStoreProduct));

	/// <summary>
	/// Used when an existing Java object needs a .NET wrapper: javaReference is the JNI handle, and
	/// transfer says whether this wrapper takes over that reference. For example, TransferLocalRef
	/// makes the wrapper responsible for the local reference.
	/// </summary>
	internal GoogleStoreProduct (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

	// Metadata.xml XPath constructor reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GoogleStoreProduct']/constructor[@name='GoogleStoreProduct' and count(parameter)=11 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.revenuecat.purchases.ProductType'] and parameter[4][@type='com.revenuecat.purchases.models.Price'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='java.lang.String'] and parameter[7][@type='com.revenuecat.purchases.models.Period'] and parameter[8][@type='com.revenuecat.purchases.models.SubscriptionOptions'] and parameter[9][@type='com.revenuecat.purchases.models.SubscriptionOption'] and parameter[10][@type='com.android.billingclient.api.ProductDetails'] and parameter[11][@type='java.lang.String']]"
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Calling `Java.Lang.Object.GetType()` requires unreferenced code if inheriting from `Java.Lang.Object` and the type isn't final.")]
	[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/ProductType;Lcom/revenuecat/purchases/models/Price;Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/models/Period;Lcom/revenuecat/purchases/models/SubscriptionOptions;Lcom/revenuecat/purchases/models/SubscriptionOption;Lcom/android/billingclient/api/ProductDetails;Ljava/lang/String;)V", "")]
	[global::System.Obsolete (@"deprecated")]
	public unsafe GoogleStoreProduct (string productId, string? basePlanId, global::Com.Revenuecat.Purchases.ProductType type, global::Com.Revenuecat.Purchases.Models.Price price, string title, string description, global::Com.Revenuecat.Purchases.Models.Period? period, global::Com.Revenuecat.Purchases.Models.SubscriptionOptions? subscriptionOptions, global::Com.Revenuecat.Purchases.Models.ISubscriptionOption? defaultOption, global::Android.BillingClient.Api.ProductDetails? productDetails, string presentedOfferingIdentifier)
		: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// The base constructor was given IntPtr.Zero, so Handle is normally zero here. It is
		// non-zero only if the runtime has already attached this wrapper to a Java object, and in
		// that case no second Java instance is created.
		if (Handle != IntPtr.Zero)
			return;

		// Each managed string becomes a new Java string local reference. All five are created
		// before the try so the finally can delete every one; JNI local references are a limited
		// per-frame resource.
		IntPtr native_productId = JNIEnv.NewString (productId);
		IntPtr native_basePlanId = JNIEnv.NewString (basePlanId);
		IntPtr native_title = JNIEnv.NewString (title);
		IntPtr native_description = JNIEnv.NewString (description);
		IntPtr native_presentedOfferingIdentifier = JNIEnv.NewString (presentedOfferingIdentifier);
		try {
			// Eleven slots, one per parameter of the Java constructor descriptor and in descriptor
			// order. stackalloc keeps the array off the managed heap, and it lives only until this
			// constructor returns.
			JniArgumentValue* __args = stackalloc JniArgumentValue [11];
			__args [0] = new JniArgumentValue (native_productId);
			__args [1] = new JniArgumentValue (native_basePlanId);
			// Wrapper arguments travel as their JNI handle, with IntPtr.Zero standing for a Java
			// null. A null ProductType or Price therefore reaches the Java constructor as null
			// instead of failing on the managed side.
			__args [2] = new JniArgumentValue ((type == null) ? IntPtr.Zero : ((global::Java.Lang.Object) type).Handle);
			__args [3] = new JniArgumentValue ((price == null) ? IntPtr.Zero : ((global::Java.Lang.Object) price).Handle);
			__args [4] = new JniArgumentValue (native_title);
			__args [5] = new JniArgumentValue (native_description);
			__args [6] = new JniArgumentValue ((period == null) ? IntPtr.Zero : ((global::Java.Lang.Object) period).Handle);
			__args [7] = new JniArgumentValue ((subscriptionOptions == null) ? IntPtr.Zero : ((global::Java.Lang.Object) subscriptionOptions).Handle);
			__args [8] = new JniArgumentValue ((defaultOption == null) ? IntPtr.Zero : ((global::Java.Lang.Object) defaultOption).Handle);
			__args [9] = new JniArgumentValue ((productDetails == null) ? IntPtr.Zero : ((global::Java.Lang.Object) productDetails).Handle);
			__args [10] = new JniArgumentValue (native_presentedOfferingIdentifier);
			// StartCreateInstance finds the Java constructor with this descriptor and yields the
			// new Java object reference. this.GetType() tells it which managed type is being
			// built, which for this sealed class is always GoogleStoreProduct.
			var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/ProductType;Lcom/revenuecat/purchases/models/Price;Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/models/Period;Lcom/revenuecat/purchases/models/SubscriptionOptions;Lcom/revenuecat/purchases/models/SubscriptionOption;Lcom/android/billingclient/api/ProductDetails;Ljava/lang/String;)V", this.GetType (), __args);
			// Binding the returned local reference to this wrapper has to come between the start
			// and finish calls. TransferLocalRef makes the wrapper take ownership of that
			// reference, so __r must not be deleted or reused afterwards.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Completes creation with the same descriptor and arguments. The argument array is
			// still valid here because it lives on this constructor's stack frame.
			_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/ProductType;Lcom/revenuecat/purchases/models/Price;Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/models/Period;Lcom/revenuecat/purchases/models/SubscriptionOptions;Lcom/revenuecat/purchases/models/SubscriptionOption;Lcom/android/billingclient/api/ProductDetails;Ljava/lang/String;)V", this, __args);
		} finally {
			// Whether creation succeeded or threw, the string local references made above are
			// deleted here.
			JNIEnv.DeleteLocalRef (native_productId);
			JNIEnv.DeleteLocalRef (native_basePlanId);
			JNIEnv.DeleteLocalRef (native_title);
			JNIEnv.DeleteLocalRef (native_description);
			JNIEnv.DeleteLocalRef (native_presentedOfferingIdentifier);
			// Keeps each wrapper argument reachable until after the JNI call. Without this, the
			// collector could finalize a wrapper whose handle still sits in __args and release its
			// Java reference during the call.
			GC.KeepAlive (type);
			GC.KeepAlive (price);
			GC.KeepAlive (period);
			GC.KeepAlive (subscriptionOptions);
			GC.KeepAlive (defaultOption);
			GC.KeepAlive (productDetails);
		}
	}

	// Metadata.xml XPath constructor reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GoogleStoreProduct']/constructor[@name='GoogleStoreProduct' and count(parameter)=11 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.revenuecat.purchases.ProductType'] and parameter[4][@type='com.revenuecat.purchases.models.Price'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='java.lang.String'] and parameter[7][@type='java.lang.String'] and parameter[8][@type='com.revenuecat.purchases.models.Period'] and parameter[9][@type='com.revenuecat.purchases.models.SubscriptionOptions'] and parameter[10][@type='com.revenuecat.purchases.models.SubscriptionOption'] and parameter[11][@type='com.android.billingclient.api.ProductDetails']]"
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Calling `Java.Lang.Object.GetType()` requires unreferenced code if inheriting from `Java.Lang.Object` and the type isn't final.")]
	[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/ProductType;Lcom/revenuecat/purchases/models/Price;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/models/Period;Lcom/revenuecat/purchases/models/SubscriptionOptions;Lcom/revenuecat/purchases/models/SubscriptionOption;Lcom/android/billingclient/api/ProductDetails;)V", "")]
	[global::System.Obsolete (@"deprecated")]
	public unsafe GoogleStoreProduct (string productId, string? basePlanId, global::Com.Revenuecat.Purchases.ProductType type, global::Com.Revenuecat.Purchases.Models.Price price, string name, string title, string description, global::Com.Revenuecat.Purchases.Models.Period? period, global::Com.Revenuecat.Purchases.Models.SubscriptionOptions? subscriptionOptions, global::Com.Revenuecat.Purchases.Models.ISubscriptionOption? defaultOption, global::Android.BillingClient.Api.ProductDetails? productDetails)
		: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// Same guard as the other constructors. This overload targets the Java constructor that
		// takes name, title and description, and it passes no offering identifier.
		if (Handle != IntPtr.Zero)
			return;

		// Five string references here too, but the set differs from the first overload: name takes
		// the place of presentedOfferingIdentifier.
		IntPtr native_productId = JNIEnv.NewString (productId);
		IntPtr native_basePlanId = JNIEnv.NewString (basePlanId);
		IntPtr native_name = JNIEnv.NewString (name);
		IntPtr native_title = JNIEnv.NewString (title);
		IntPtr native_description = JNIEnv.NewString (description);
		try {
			// Still eleven slots. Name pushes title and description one place right, so title
			// lands in slot 5 and description in slot 6, matching the three consecutive
			// Ljava/lang/String; entries after Price in the descriptor.
			JniArgumentValue* __args = stackalloc JniArgumentValue [11];
			__args [0] = new JniArgumentValue (native_productId);
			__args [1] = new JniArgumentValue (native_basePlanId);
			__args [2] = new JniArgumentValue ((type == null) ? IntPtr.Zero : ((global::Java.Lang.Object) type).Handle);
			__args [3] = new JniArgumentValue ((price == null) ? IntPtr.Zero : ((global::Java.Lang.Object) price).Handle);
			__args [4] = new JniArgumentValue (native_name);
			__args [5] = new JniArgumentValue (native_title);
			__args [6] = new JniArgumentValue (native_description);
			__args [7] = new JniArgumentValue ((period == null) ? IntPtr.Zero : ((global::Java.Lang.Object) period).Handle);
			__args [8] = new JniArgumentValue ((subscriptionOptions == null) ? IntPtr.Zero : ((global::Java.Lang.Object) subscriptionOptions).Handle);
			__args [9] = new JniArgumentValue ((defaultOption == null) ? IntPtr.Zero : ((global::Java.Lang.Object) defaultOption).Handle);
			// productDetails now fills the last slot, matching the descriptor's final
			// ProductDetails entry just before )V.
			__args [10] = new JniArgumentValue ((productDetails == null) ? IntPtr.Zero : ((global::Java.Lang.Object) productDetails).Handle);
			// This descriptor differs from the first constructor's only in the string order and
			// the missing trailing String. That difference is what makes the two overloads reach
			// different Java constructors.
			var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/ProductType;Lcom/revenuecat/purchases/models/Price;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/models/Period;Lcom/revenuecat/purchases/models/SubscriptionOptions;Lcom/revenuecat/purchases/models/SubscriptionOption;Lcom/android/billingclient/api/ProductDetails;)V", this.GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/ProductType;Lcom/revenuecat/purchases/models/Price;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/models/Period;Lcom/revenuecat/purchases/models/SubscriptionOptions;Lcom/revenuecat/purchases/models/SubscriptionOption;Lcom/android/billingclient/api/ProductDetails;)V", this, __args);
		} finally {
			// Deletes exactly the five string references created above; any string parameter added
			// to this overload also needs a delete here.
			JNIEnv.DeleteLocalRef (native_productId);
			JNIEnv.DeleteLocalRef (native_basePlanId);
			JNIEnv.DeleteLocalRef (native_name);
			JNIEnv.DeleteLocalRef (native_title);
			JNIEnv.DeleteLocalRef (native_description);
			// String parameters need no KeepAlive, since only their Java copies cross the
			// boundary; the six wrapper arguments do need it.
			GC.KeepAlive (type);
			GC.KeepAlive (price);
			GC.KeepAlive (period);
			GC.KeepAlive (subscriptionOptions);
			GC.KeepAlive (defaultOption);
			GC.KeepAlive (productDetails);
		}
	}

	// Metadata.xml XPath constructor reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GoogleStoreProduct']/constructor[@name='GoogleStoreProduct' and count(parameter)=12 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.revenuecat.purchases.ProductType'] and parameter[4][@type='com.revenuecat.purchases.models.Price'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='java.lang.String'] and parameter[7][@type='java.lang.String'] and parameter[8][@type='com.revenuecat.purchases.models.Period'] and parameter[9][@type='com.revenuecat.purchases.models.SubscriptionOptions'] and parameter[10][@type='com.revenuecat.purchases.models.SubscriptionOption'] and parameter[11][@type='com.android.billingclient.api.ProductDetails'] and parameter[12][@type='java.lang.String']]"
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Calling `Java.Lang.Object.GetType()` requires unreferenced code if inheriting from `Java.Lang.Object` and the type isn't final.")]
	[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/ProductType;Lcom/revenuecat/purchases/models/Price;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/models/Period;Lcom/revenuecat/purchases/models/SubscriptionOptions;Lcom/revenuecat/purchases/models/SubscriptionOption;Lcom/android/billingclient/api/ProductDetails;Ljava/lang/String;)V", "")]
	[global::System.Obsolete (@"deprecated")]
	public unsafe GoogleStoreProduct (string productId, string? basePlanId, global::Com.Revenuecat.Purchases.ProductType type, global::Com.Revenuecat.Purchases.Models.Price price, string name, string title, string description, global::Com.Revenuecat.Purchases.Models.Period? period, global::Com.Revenuecat.Purchases.Models.SubscriptionOptions? subscriptionOptions, global::Com.Revenuecat.Purchases.Models.ISubscriptionOption? defaultOption, global::Android.BillingClient.Api.ProductDetails? productDetails, string presentedOfferingIdentifier)
		: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// Combines both earlier argument sets: name, title, description and a trailing
		// presentedOfferingIdentifier, twelve Java arguments in all.
		if (Handle != IntPtr.Zero)
			return;

		// Six string references; presentedOfferingIdentifier is created last and goes into the
		// last slot, index 11.
		IntPtr native_productId = JNIEnv.NewString (productId);
		IntPtr native_basePlanId = JNIEnv.NewString (basePlanId);
		IntPtr native_name = JNIEnv.NewString (name);
		IntPtr native_title = JNIEnv.NewString (title);
		IntPtr native_description = JNIEnv.NewString (description);
		IntPtr native_presentedOfferingIdentifier = JNIEnv.NewString (presentedOfferingIdentifier);
		try {
			// Twelve slots. For example, slot 4 holds name, slot 7 holds period and slot 11 holds
			// the offering identifier, each matching its position in the descriptor below.
			JniArgumentValue* __args = stackalloc JniArgumentValue [12];
			__args [0] = new JniArgumentValue (native_productId);
			__args [1] = new JniArgumentValue (native_basePlanId);
			__args [2] = new JniArgumentValue ((type == null) ? IntPtr.Zero : ((global::Java.Lang.Object) type).Handle);
			__args [3] = new JniArgumentValue ((price == null) ? IntPtr.Zero : ((global::Java.Lang.Object) price).Handle);
			__args [4] = new JniArgumentValue (native_name);
			__args [5] = new JniArgumentValue (native_title);
			__args [6] = new JniArgumentValue (native_description);
			__args [7] = new JniArgumentValue ((period == null) ? IntPtr.Zero : ((global::Java.Lang.Object) period).Handle);
			__args [8] = new JniArgumentValue ((subscriptionOptions == null) ? IntPtr.Zero : ((global::Java.Lang.Object) subscriptionOptions).Handle);
			__args [9] = new JniArgumentValue ((defaultOption == null) ? IntPtr.Zero : ((global::Java.Lang.Object) defaultOption).Handle);
			__args [10] = new JniArgumentValue ((productDetails == null) ? IntPtr.Zero : ((global::Java.Lang.Object) productDetails).Handle);
			__args [11] = new JniArgumentValue (native_presentedOfferingIdentifier);
			// The descriptor ends with Ljava/lang/String;)V. That extra trailing string is what
			// tells this constructor apart from the eleven-argument one that takes name.
			var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/ProductType;Lcom/revenuecat/purchases/models/Price;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/models/Period;Lcom/revenuecat/purchases/models/SubscriptionOptions;Lcom/revenuecat/purchases/models/SubscriptionOption;Lcom/android/billingclient/api/ProductDetails;Ljava/lang/String;)V", this.GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/ProductType;Lcom/revenuecat/purchases/models/Price;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/models/Period;Lcom/revenuecat/purchases/models/SubscriptionOptions;Lcom/revenuecat/purchases/models/SubscriptionOption;Lcom/android/billingclient/api/ProductDetails;Ljava/lang/String;)V", this, __args);
		} finally {
			// All six strings are released, including the trailing identifier.
			JNIEnv.DeleteLocalRef (native_productId);
			JNIEnv.DeleteLocalRef (native_basePlanId);
			JNIEnv.DeleteLocalRef (native_name);
			JNIEnv.DeleteLocalRef (native_title);
			JNIEnv.DeleteLocalRef (native_description);
			JNIEnv.DeleteLocalRef (native_presentedOfferingIdentifier);
			GC.KeepAlive (type);
			GC.KeepAlive (price);
			GC.KeepAlive (period);
			GC.KeepAlive (subscriptionOptions);
			GC.KeepAlive (defaultOption);
			GC.KeepAlive (productDetails);
		}
	}

	// Metadata.xml XPath constructor reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GoogleStoreProduct']/constructor[@name='GoogleStoreProduct' and count(parameter)=13 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.revenuecat.purchases.ProductType'] and parameter[4][@type='com.revenuecat.purchases.models.Price'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='java.lang.String'] and parameter[7][@type='java.lang.String'] and parameter[8][@type='com.revenuecat.purchases.models.Period'] and parameter[9][@type='com.revenuecat.purchases.models.SubscriptionOptions'] and parameter[10][@type='com.revenuecat.purchases.models.SubscriptionOption'] and parameter[11][@type='com.android.billingclient.api.ProductDetails'] and parameter[12][@type='java.lang.String'] and parameter[13][@type='com.revenuecat.purchases.PresentedOfferingContext']]"
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Calling `Java.Lang.Object.GetType()` requires unreferenced code if inheriting from `Java.Lang.Object` and the type isn't final.")]
	[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/ProductType;Lcom/revenuecat/purchases/models/Price;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/models/Period;Lcom/revenuecat/purchases/models/SubscriptionOptions;Lcom/revenuecat/purchases/models/SubscriptionOption;Lcom/android/billingclient/api/ProductDetails;Ljava/lang/String;Lcom/revenuecat/purchases/PresentedOfferingContext;)V", "")]
	[global::System.Obsolete (@"deprecated")]
	public unsafe GoogleStoreProduct (string productId, string? basePlanId, global::Com.Revenuecat.Purchases.ProductType type, global::Com.Revenuecat.Purchases.Models.Price price, string name, string title, string description, global::Com.Revenuecat.Purchases.Models.Period? period, global::Com.Revenuecat.Purchases.Models.SubscriptionOptions? subscriptionOptions, global::Com.Revenuecat.Purchases.Models.ISubscriptionOption? defaultOption, global::Android.BillingClient.Api.ProductDetails? productDetails, string presentedOfferingIdentifier, global::Com.Revenuecat.Purchases.PresentedOfferingContext? presentedOfferingContext)
		: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// The thirteen-argument overload adds a PresentedOfferingContext wrapper after the
		// identifier string. Its parameter order matches Copy's, so the same slot layout serves
		// both.
		if (Handle != IntPtr.Zero)
			return;

		// Six strings again. presentedOfferingContext is a wrapper, not a string, so it gets a
		// KeepAlive rather than a DeleteLocalRef.
		IntPtr native_productId = JNIEnv.NewString (productId);
		IntPtr native_basePlanId = JNIEnv.NewString (basePlanId);
		IntPtr native_name = JNIEnv.NewString (name);
		IntPtr native_title = JNIEnv.NewString (title);
		IntPtr native_description = JNIEnv.NewString (description);
		IntPtr native_presentedOfferingIdentifier = JNIEnv.NewString (presentedOfferingIdentifier);
		try {
			// Thirteen slots: indexes 0 to 10 are laid out as in the twelve-argument constructor,
			// index 11 holds the identifier string and index 12 the context handle.
			JniArgumentValue* __args = stackalloc JniArgumentValue [13];
			__args [0] = new JniArgumentValue (native_productId);
			__args [1] = new JniArgumentValue (native_basePlanId);
			__args [2] = new JniArgumentValue ((type == null) ? IntPtr.Zero : ((global::Java.Lang.Object) type).Handle);
			__args [3] = new JniArgumentValue ((price == null) ? IntPtr.Zero : ((global::Java.Lang.Object) price).Handle);
			__args [4] = new JniArgumentValue (native_name);
			__args [5] = new JniArgumentValue (native_title);
			__args [6] = new JniArgumentValue (native_description);
			__args [7] = new JniArgumentValue ((period == null) ? IntPtr.Zero : ((global::Java.Lang.Object) period).Handle);
			__args [8] = new JniArgumentValue ((subscriptionOptions == null) ? IntPtr.Zero : ((global::Java.Lang.Object) subscriptionOptions).Handle);
			__args [9] = new JniArgumentValue ((defaultOption == null) ? IntPtr.Zero : ((global::Java.Lang.Object) defaultOption).Handle);
			__args [10] = new JniArgumentValue ((productDetails == null) ? IntPtr.Zero : ((global::Java.Lang.Object) productDetails).Handle);
			__args [11] = new JniArgumentValue (native_presentedOfferingIdentifier);
			// A null context is sent as a Java null through IntPtr.Zero.
			__args [12] = new JniArgumentValue ((presentedOfferingContext == null) ? IntPtr.Zero : ((global::Java.Lang.Object) presentedOfferingContext).Handle);
			// Only this descriptor ends with PresentedOfferingContext;)V, which selects the
			// thirteen-argument Java constructor.
			var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/ProductType;Lcom/revenuecat/purchases/models/Price;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/models/Period;Lcom/revenuecat/purchases/models/SubscriptionOptions;Lcom/revenuecat/purchases/models/SubscriptionOption;Lcom/android/billingclient/api/ProductDetails;Ljava/lang/String;Lcom/revenuecat/purchases/PresentedOfferingContext;)V", this.GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/ProductType;Lcom/revenuecat/purchases/models/Price;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/models/Period;Lcom/revenuecat/purchases/models/SubscriptionOptions;Lcom/revenuecat/purchases/models/SubscriptionOption;Lcom/android/billingclient/api/ProductDetails;Ljava/lang/String;Lcom/revenuecat/purchases/PresentedOfferingContext;)V", this, __args);
		} finally {
			// The same six string deletions as the twelve-argument overload.
			JNIEnv.DeleteLocalRef (native_productId);
			JNIEnv.DeleteLocalRef (native_basePlanId);
			JNIEnv.DeleteLocalRef (native_name);
			JNIEnv.DeleteLocalRef (native_title);
			JNIEnv.DeleteLocalRef (native_description);
			JNIEnv.DeleteLocalRef (native_presentedOfferingIdentifier);
			GC.KeepAlive (type);
			GC.KeepAlive (price);
			GC.KeepAlive (period);
			GC.KeepAlive (subscriptionOptions);
			GC.KeepAlive (defaultOption);
			GC.KeepAlive (productDetails);
			// Seven wrappers are kept alive here, one more than in the shorter overloads because
			// of the context argument.
			GC.KeepAlive (presentedOfferingContext);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GoogleStoreProduct']/method[@name='getBasePlanId' and count(parameter)=0]"
	public unsafe string BasePlanId {
		[global::Android.Runtime.Register ("getBasePlanId", "()Ljava/lang/String;", "")]
		get {
			const string __id = "getBasePlanId.()Ljava/lang/String;";
			// Calls getBasePlanId non-virtually, meaning the implementation on this Java class
			// itself runs. The null argument pointer means the method takes no arguments.
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			// GetString takes over the returned local reference and turns it into a .NET string.
			// The trailing ! only silences the nullable warning and performs no check, so a Java
			// null still comes back as null.
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GoogleStoreProduct']/method[@name='getDefaultOption' and count(parameter)=0]"
	public unsafe global::Com.Revenuecat.Purchases.Models.ISubscriptionOption DefaultOption {
		[global::Android.Runtime.Register ("getDefaultOption", "()Lcom/revenuecat/purchases/models/SubscriptionOption;", "")]
		get {
			const string __id = "getDefaultOption.()Lcom/revenuecat/purchases/models/SubscriptionOption;";
			// Unlike BasePlanId, this read dispatches virtually through the Java object, so
			// whichever getDefaultOption the object's runtime class provides is the one that runs.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// GetObject with TransferLocalRef finds or creates a wrapper implementing
			// ISubscriptionOption for the returned object and takes over its local reference. The
			// ! again only suppresses the warning.
			return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.ISubscriptionOption> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GoogleStoreProduct']/method[@name='getDescription' and count(parameter)=0]"
	public unsafe string Description {
		[global::Android.Runtime.Register ("getDescription", "()Ljava/lang/String;", "")]
		get {
			const string __id = "getDescription.()Ljava/lang/String;";
			// Virtual dispatch, then the same string conversion as BasePlanId.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GoogleStoreProduct']/method[@name='getId' and count(parameter)=0]"
	public unsafe string Id {
		[global::Android.Runtime.Register ("getId", "()Ljava/lang/String;", "")]
		get {
			const string __id = "getId.()Ljava/lang/String;";
			// Virtual call to getId. The value is fetched from Java on every access; nothing is
			// stored in the wrapper.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GoogleStoreProduct']/method[@name='getName' and count(parameter)=0]"
	public unsafe string Name {
		[global::Android.Runtime.Register ("getName", "()Ljava/lang/String;", "")]
		get {
			const string __id = "getName.()Ljava/lang/String;";
			// Each access makes a fresh JNI call and builds a new .NET string, so code that reads
			// it repeatedly can keep the result in a local.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GoogleStoreProduct']/method[@name='getPeriod' and count(parameter)=0]"
	public unsafe global::Com.Revenuecat.Purchases.Models.Period? Period {
		[global::Android.Runtime.Register ("getPeriod", "()Lcom/revenuecat/purchases/models/Period;", "")]
		get {
			const string __id = "getPeriod.()Lcom/revenuecat/purchases/models/Period;";
			// Returns null when getPeriod yields a Java null. No ! is applied, matching the
			// nullable Period? return type.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.Period> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GoogleStoreProduct']/method[@name='getPresentedOfferingContext' and count(parameter)=0]"
	public unsafe global::Com.Revenuecat.Purchases.PresentedOfferingContext? PresentedOfferingContext {
		[global::Android.Runtime.Register ("getPresentedOfferingContext", "()Lcom/revenuecat/purchases/PresentedOfferingContext;", "")]
		get {
			const string __id = "getPresentedOfferingContext.()Lcom/revenuecat/purchases/PresentedOfferingContext;";
			// Nullable result. A wrapper for the returned context object is looked up or created
			// on each call.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PresentedOfferingContext> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GoogleStoreProduct']/method[@name='getPresentedOfferingIdentifier' and count(parameter)=0]"
	[global::System.Obsolete (@"deprecated")]
	public unsafe string? PresentedOfferingIdentifier {
		[global::Android.Runtime.Register ("getPresentedOfferingIdentifier", "()Ljava/lang/String;", "")]
		get {
			const string __id = "getPresentedOfferingIdentifier.()Ljava/lang/String;";
			// Marked obsolete, like the constructors that take no context, and read through
			// virtual dispatch.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// Returned without !, so a null from Java stays null for the string? result.
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GoogleStoreProduct']/method[@name='getPrice' and count(parameter)=0]"
	public unsafe global::Com.Revenuecat.Purchases.Models.Price Price {
		[global::Android.Runtime.Register ("getPrice", "()Lcom/revenuecat/purchases/models/Price;", "")]
		get {
			const string __id = "getPrice.()Lcom/revenuecat/purchases/models/Price;";
			// Virtual call. The Price returned is a wrapper around the Java object, so its data is
			// read from the Java side.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.Price> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GoogleStoreProduct']/method[@name='getProductDetails' and count(parameter)=0]"
	public unsafe global::Android.BillingClient.Api.ProductDetails? ProductDetails {
		[global::Android.Runtime.Register ("getProductDetails", "()Lcom/android/billingclient/api/ProductDetails;", "")]
		get {
			const string __id = "getProductDetails.()Lcom/android/billingclient/api/ProductDetails;";
			// Non-virtual call, like BasePlanId and ProductId. The result wraps the billing
			// library's ProductDetails object, or is null.
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Android.BillingClient.Api.ProductDetails> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GoogleStoreProduct']/method[@name='getProductId' and count(parameter)=0]"
	public unsafe string ProductId {
		[global::Android.Runtime.Register ("getProductId", "()Ljava/lang/String;", "")]
		get {
			const string __id = "getProductId.()Ljava/lang/String;";
			// Non-virtual getProductId; compare Id, which is read through virtual dispatch from
			// the separate getId method.
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GoogleStoreProduct']/method[@name='getPurchasingData' and count(parameter)=0]"
	public unsafe global::Com.Revenuecat.Purchases.Models.IPurchasingData PurchasingData {
		[global::Android.Runtime.Register ("getPurchasingData", "()Lcom/revenuecat/purchases/models/PurchasingData;", "")]
		get {
			const string __id = "getPurchasingData.()Lcom/revenuecat/purchases/models/PurchasingData;";
			// Returned through the IPurchasingData interface wrapper, since the Java descriptor
			// names PurchasingData as the return type.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.IPurchasingData> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GoogleStoreProduct']/method[@name='getSku' and count(parameter)=0]"
	[global::System.Obsolete (@"deprecated")]
	public unsafe string Sku {
		[global::Android.Runtime.Register ("getSku", "()Ljava/lang/String;", "")]
		get {
			const string __id = "getSku.()Ljava/lang/String;";
			// Obsolete read of getSku via virtual dispatch, converted like the other string
			// getters.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GoogleStoreProduct']/method[@name='getSubscriptionOptions' and count(parameter)=0]"
	public unsafe global::Com.Revenuecat.Purchases.Models.SubscriptionOptions? SubscriptionOptions {
		[global::Android.Runtime.Register ("getSubscriptionOptions", "()Lcom/revenuecat/purchases/models/SubscriptionOptions;", "")]
		get {
			const string __id = "getSubscriptionOptions.()Lcom/revenuecat/purchases/models/SubscriptionOptions;";
			// Nullable result with no ! applied; a Java null becomes a .NET null.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.SubscriptionOptions> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GoogleStoreProduct']/method[@name='getTitle' and count(parameter)=0]"
	public unsafe string Title {
		[global::Android.Runtime.Register ("getTitle", "()Ljava/lang/String;", "")]
		get {
			const string __id = "getTitle.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// Virtual call returning the Java title as a new .NET string on each access.
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GoogleStoreProduct']/method[@name='getType' and count(parameter)=0]"
	public unsafe global::Com.Revenuecat.Purchases.ProductType Type {
		[global::Android.Runtime.Register ("getType", "()Lcom/revenuecat/purchases/ProductType;", "")]
		get {
			const string __id = "getType.()Lcom/revenuecat/purchases/ProductType;";
			// ProductType comes back as a wrapper object rather than a .NET enum, because the Java
			// method returns an object reference of that class.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.ProductType> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GoogleStoreProduct']/method[@name='component1' and count(parameter)=0]"
	[global::Android.Runtime.Register ("component1", "()Ljava/lang/String;", "")]
	public unsafe string Component1 ()
	{
		// component1 to component13 each read one value non-virtually. Their return types line up,
		// position for position, with Copy's thirteen parameters: component1 is a String where
		// Copy takes productId, component4 a Price, and component13 a PresentedOfferingContext.
		const string __id = "component1.()Ljava/lang/String;";
		// No arguments are passed; the method is looked up once through _members by the id string.
		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
		return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GoogleStoreProduct']/method[@name='component10' and count(parameter)=0]"
	[global::Android.Runtime.Register ("component10", "()Lcom/revenuecat/purchases/models/SubscriptionOption;", "")]
	public unsafe global::Com.Revenuecat.Purchases.Models.ISubscriptionOption? Component10 ()
	{
		// Same return type as the DefaultOption property, but declared nullable here and read
		// without virtual dispatch.
		const string __id = "component10.()Lcom/revenuecat/purchases/models/SubscriptionOption;";
		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
		return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.ISubscriptionOption> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GoogleStoreProduct']/method[@name='component11' and count(parameter)=0]"
	[global::Android.Runtime.Register ("component11", "()Lcom/android/billingclient/api/ProductDetails;", "")]
	public unsafe global::Android.BillingClient.Api.ProductDetails? Component11 ()
	{
		// Same return type as the ProductDetails property; a null passes straight through.
		const string __id = "component11.()Lcom/android/billingclient/api/ProductDetails;";
		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
		return global::Java.Lang.Object.GetObject<global::Android.BillingClient.Api.ProductDetails> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GoogleStoreProduct']/method[@name='component12' and count(parameter)=0]"
	[global::Android.Runtime.Register ("component12", "()Ljava/lang/String;", "")]
	public unsafe string? Component12 ()
	{
		// String in the position Copy calls presentedOfferingIdentifier; nullable, with no !
		// applied.
		const string __id = "component12.()Ljava/lang/String;";
		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
		return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GoogleStoreProduct']/method[@name='component13' and count(parameter)=0]"
	[global::Android.Runtime.Register ("component13", "()Lcom/revenuecat/purchases/PresentedOfferingContext;", "")]
	public unsafe global::Com.Revenuecat.Purchases.PresentedOfferingContext? Component13 ()
	{
		// Context wrapper for the thirteenth position, or null when Java returns null.
		const string __id = "component13.()Lcom/revenuecat/purchases/PresentedOfferingContext;";
		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
		return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PresentedOfferingContext> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GoogleStoreProduct']/method[@name='component2' and count(parameter)=0]"
	[global::Android.Runtime.Register ("component2", "()Ljava/lang/String;", "")]
	public unsafe string? Component2 ()
	{
		// Nullable string in the position Copy calls basePlanId.
		const string __id = "component2.()Ljava/lang/String;";
		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
		return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GoogleStoreProduct']/method[@name='component3' and count(parameter)=0]"
	[global::Android.Runtime.Register ("component3", "()Lcom/revenuecat/purchases/ProductType;", "")]
	public unsafe global::Com.Revenuecat.Purchases.ProductType Component3 ()
	{
		// ProductType wrapper for the third position; the ! suppresses the nullable warning only.
		const string __id = "component3.()Lcom/revenuecat/purchases/ProductType;";
		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
		return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.ProductType> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GoogleStoreProduct']/method[@name='component4' and count(parameter)=0]"
	[global::Android.Runtime.Register ("component4", "()Lcom/revenuecat/purchases/models/Price;", "")]
	public unsafe global::Com.Revenuecat.Purchases.Models.Price Component4 ()
	{
		// Price wrapper for the fourth position, converted like the Price property.
		const string __id = "component4.()Lcom/revenuecat/purchases/models/Price;";
		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
		return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.Price> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GoogleStoreProduct']/method[@name='component5' and count(parameter)=0]"
	[global::Android.Runtime.Register ("component5", "()Ljava/lang/String;", "")]
	public unsafe string Component5 ()
	{
		// Positions 5, 6 and 7 are all strings, which Copy names name, title and description in
		// that order. The method number is the only thing telling these three apart.
		const string __id = "component5.()Ljava/lang/String;";
		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
		return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GoogleStoreProduct']/method[@name='component6' and count(parameter)=0]"
	[global::Android.Runtime.Register ("component6", "()Ljava/lang/String;", "")]
	public unsafe string Component6 ()
	{
		// Second of the three consecutive string positions, converted and owned as in Component5.
		const string __id = "component6.()Ljava/lang/String;";
		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
		return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GoogleStoreProduct']/method[@name='component7' and count(parameter)=0]"
	[global::Android.Runtime.Register ("component7", "()Ljava/lang/String;", "")]
	public unsafe string Component7 ()
	{
		// Third string position, the one Copy calls description.
		const string __id = "component7.()Ljava/lang/String;";
		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
		return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GoogleStoreProduct']/method[@name='component8' and count(parameter)=0]"
	[global::Android.Runtime.Register ("component8", "()Lcom/revenuecat/purchases/models/Period;", "")]
	public unsafe global::Com.Revenuecat.Purchases.Models.Period? Component8 ()
	{
		// Period position; may be null.
		const string __id = "component8.()Lcom/revenuecat/purchases/models/Period;";
		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
		return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.Period> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GoogleStoreProduct']/method[@name='component9' and count(parameter)=0]"
	[global::Android.Runtime.Register ("component9", "()Lcom/revenuecat/purchases/models/SubscriptionOptions;", "")]
	public unsafe global::Com.Revenuecat.Purchases.Models.SubscriptionOptions? Component9 ()
	{
		// SubscriptionOptions position; may be null.
		const string __id = "component9.()Lcom/revenuecat/purchases/models/SubscriptionOptions;";
		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
		return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.SubscriptionOptions> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GoogleStoreProduct']/method[@name='copy' and count(parameter)=13 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.revenuecat.purchases.ProductType'] and parameter[4][@type='com.revenuecat.purchases.models.Price'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='java.lang.String'] and parameter[7][@type='java.lang.String'] and parameter[8][@type='com.revenuecat.purchases.models.Period'] and parameter[9][@type='com.revenuecat.purchases.models.SubscriptionOptions'] and parameter[10][@type='com.revenuecat.purchases.models.SubscriptionOption'] and parameter[11][@type='com.android.billingclient.api.ProductDetails'] and parameter[12][@type='java.lang.String'] and parameter[13][@type='com.revenuecat.purchases.PresentedOfferingContext']]"
	[global::Android.Runtime.Register ("copy", "(Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/ProductType;Lcom/revenuecat/purchases/models/Price;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/models/Period;Lcom/revenuecat/purchases/models/SubscriptionOptions;Lcom/revenuecat/purchases/models/SubscriptionOption;Lcom/android/billingclient/api/ProductDetails;Ljava/lang/String;Lcom/revenuecat/purchases/PresentedOfferingContext;)Lcom/revenuecat/purchases/models/GoogleStoreProduct;", "")]
	public unsafe global::Com.Revenuecat.Purchases.Models.GoogleStoreProduct Copy (string productId, string? basePlanId, global::Com.Revenuecat.Purchases.ProductType type, global::Com.Revenuecat.Purchases.Models.Price price, string name, string title, string description, global::Com.Revenuecat.Purchases.Models.Period? period, global::Com.Revenuecat.Purchases.Models.SubscriptionOptions? subscriptionOptions, global::Com.Revenuecat.Purchases.Models.ISubscriptionOption? defaultOption, global::Android.BillingClient.Api.ProductDetails? productDetails, string? presentedOfferingIdentifier, global::Com.Revenuecat.Purchases.PresentedOfferingContext? presentedOfferingContext)
	{
		// Every one of the thirteen values is passed explicitly. To keep a value unchanged, pass
		// back what the matching componentN or property returns; for example, pass Component5() as
		// name.
		IntPtr native_productId = JNIEnv.NewString (productId);
		IntPtr native_basePlanId = JNIEnv.NewString (basePlanId);
		IntPtr native_name = JNIEnv.NewString (name);
		IntPtr native_title = JNIEnv.NewString (title);
		IntPtr native_description = JNIEnv.NewString (description);
		// presentedOfferingIdentifier is nullable here, unlike in the constructors, and is
		// converted to a Java string reference in the same way.
		IntPtr native_presentedOfferingIdentifier = JNIEnv.NewString (presentedOfferingIdentifier);
		try {
			// Same thirteen-slot layout as the thirteen-argument constructor.
			JniArgumentValue* __args = stackalloc JniArgumentValue [13];
			__args [0] = new JniArgumentValue (native_productId);
			__args [1] = new JniArgumentValue (native_basePlanId);
			__args [2] = new JniArgumentValue ((type == null) ? IntPtr.Zero : ((global::Java.Lang.Object) type).Handle);
			__args [3] = new JniArgumentValue ((price == null) ? IntPtr.Zero : ((global::Java.Lang.Object) price).Handle);
			__args [4] = new JniArgumentValue (native_name);
			__args [5] = new JniArgumentValue (native_title);
			__args [6] = new JniArgumentValue (native_description);
			__args [7] = new JniArgumentValue ((period == null) ? IntPtr.Zero : ((global::Java.Lang.Object) period).Handle);
			__args [8] = new JniArgumentValue ((subscriptionOptions == null) ? IntPtr.Zero : ((global::Java.Lang.Object) subscriptionOptions).Handle);
			__args [9] = new JniArgumentValue ((defaultOption == null) ? IntPtr.Zero : ((global::Java.Lang.Object) defaultOption).Handle);
			__args [10] = new JniArgumentValue ((productDetails == null) ? IntPtr.Zero : ((global::Java.Lang.Object) productDetails).Handle);
			__args [11] = new JniArgumentValue (native_presentedOfferingIdentifier);
			__args [12] = new JniArgumentValue ((presentedOfferingContext == null) ? IntPtr.Zero : ((global::Java.Lang.Object) presentedOfferingContext).Handle);
			// The id is the method name, a dot, then the full JNI descriptor. The part after the
			// closing parenthesis is the return type, here GoogleStoreProduct.
			const string __id = "copy.(Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/ProductType;Lcom/revenuecat/purchases/models/Price;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/models/Period;Lcom/revenuecat/purchases/models/SubscriptionOptions;Lcom/revenuecat/purchases/models/SubscriptionOption;Lcom/android/billingclient/api/ProductDetails;Ljava/lang/String;Lcom/revenuecat/purchases/PresentedOfferingContext;)Lcom/revenuecat/purchases/models/GoogleStoreProduct;";
			// Non-virtual dispatch with the filled argument array.
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
			// The returned Java object gets its own wrapper, separate from this one. The ! does
			// not check for null.
			return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.GoogleStoreProduct> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		} finally {
			// String references are deleted on both paths, including when the Java call throws.
			JNIEnv.DeleteLocalRef (native_productId);
			JNIEnv.DeleteLocalRef (native_basePlanId);
			JNIEnv.DeleteLocalRef (native_name);
			JNIEnv.DeleteLocalRef (native_title);
			JNIEnv.DeleteLocalRef (native_description);
			JNIEnv.DeleteLocalRef (native_presentedOfferingIdentifier);
			// Wrapper arguments stay reachable until copy has returned.
			GC.KeepAlive (type);
			GC.KeepAlive (price);
			GC.KeepAlive (period);
			GC.KeepAlive (subscriptionOptions);
			GC.KeepAlive (defaultOption);
			GC.KeepAlive (productDetails);
			GC.KeepAlive (presentedOfferingContext);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GoogleStoreProduct']/method[@name='copyWithOfferingId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Managed type cannot be determined at compile time using an invoker instance. Ensure type is preserved to maintain correct type mapping.")]
	[global::System.Obsolete (@"deprecated")]
	[global::Android.Runtime.Register ("copyWithOfferingId", "(Ljava/lang/String;)Lcom/revenuecat/purchases/models/StoreProduct;", "")]
	public unsafe global::Com.Revenuecat.Purchases.Models.IStoreProduct CopyWithOfferingId (string offeringId)
	{
		// The only argument is a string, turned into a local reference that the finally deletes.
		// There are no wrapper arguments, so no KeepAlive is needed.
		IntPtr native_offeringId = JNIEnv.NewString (offeringId);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_offeringId);
			const string __id = "copyWithOfferingId.(Ljava/lang/String;)Lcom/revenuecat/purchases/models/StoreProduct;";
			// Virtual dispatch to copyWithOfferingId. The descriptor's return type is
			// StoreProduct, so the result is typed as the IStoreProduct interface rather than as
			// this class.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
			// The caller owns a new wrapper for the returned object, with the local reference
			// transferred to it.
			return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.IStoreProduct> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		} finally {
			// Deleted even if the Java call throws.
			JNIEnv.DeleteLocalRef (native_offeringId);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GoogleStoreProduct']/method[@name='copyWithPresentedOfferingContext' and count(parameter)=1 and parameter[1][@type='com.revenuecat.purchases.PresentedOfferingContext']]"
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Managed type cannot be determined at compile time using an invoker instance. Ensure type is preserved to maintain correct type mapping.")]
	[global::Android.Runtime.Register ("copyWithPresentedOfferingContext", "(Lcom/revenuecat/purchases/PresentedOfferingContext;)Lcom/revenuecat/purchases/models/StoreProduct;", "")]
	public unsafe global::Com.Revenuecat.Purchases.Models.IStoreProduct CopyWithPresentedOfferingContext (global::Com.Revenuecat.Purchases.PresentedOfferingContext? presentedOfferingContext)
	{
		// There are no strings to convert, so the try exists only to hold the KeepAlive on the
		// context argument.
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null context is passed as a Java null.
			__args [0] = new JniArgumentValue ((presentedOfferingContext == null) ? IntPtr.Zero : ((global::Java.Lang.Object) presentedOfferingContext).Handle);
			const string __id = "copyWithPresentedOfferingContext.(Lcom/revenuecat/purchases/PresentedOfferingContext;)Lcom/revenuecat/purchases/models/StoreProduct;";
			// Virtual dispatch; the result is typed through IStoreProduct, as in
			// CopyWithOfferingId.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.IStoreProduct> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		} finally {
			// Keeps the context wrapper, and so its Java reference, alive until the call has
			// returned.
			GC.KeepAlive (presentedOfferingContext);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GoogleStoreProduct']/method[@name='formattedPricePerMonth' and count(parameter)=1 and parameter[1][@type='java.util.Locale']]"
	[global::Android.Runtime.Register ("formattedPricePerMonth", "(Ljava/util/Locale;)Ljava/lang/String;", "")]
	public unsafe string FormattedPricePerMonth (global::Java.Util.Locale locale)
	{
		// The Java Locale wrapper is passed by handle, so the formatting follows whatever Locale
		// object the caller supplies. A null locale reaches Java as null.
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((locale == null) ? IntPtr.Zero : ((global::Java.Lang.Object) locale).Handle);
			const string __id = "formattedPricePerMonth.(Ljava/util/Locale;)Ljava/lang/String;";
			// Virtual dispatch to formattedPricePerMonth with the single locale argument.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
			// The result is a .NET string built from the returned Java string; the ! only quiets
			// warnings.
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		} finally {
			// The locale wrapper is kept reachable through the call.
			GC.KeepAlive (locale);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GoogleStoreProduct']/method[@name='pricePerMonth' and count(parameter)=1 and parameter[1][@type='java.util.Locale']]"
	[global::Android.Runtime.Register ("pricePerMonth", "(Ljava/util/Locale;)Lcom/revenuecat/purchases/models/Price;", "")]
	public unsafe global::Com.Revenuecat.Purchases.Models.Price PricePerMonth (global::Java.Util.Locale locale)
	{
		// Same argument handling as FormattedPricePerMonth, but it returns a Price wrapper instead
		// of a formatted string.
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((locale == null) ? IntPtr.Zero : ((global::Java.Lang.Object) locale).Handle);
			const string __id = "pricePerMonth.(Ljava/util/Locale;)Lcom/revenuecat/purchases/models/Price;";
			// Virtual call; the Price comes back as a wrapper for the Java result, and the wrapper
			// takes over the local reference.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.Price> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		} finally {
			// Keeps the locale wrapper alive for the duration of the call.
			GC.KeepAlive (locale);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GoogleStoreProduct']/method[@name='pricePerWeek' and count(parameter)=1 and parameter[1][@type='java.util.Locale']]"
	[global::Android.Runtime.Register ("pricePerWeek", "(Ljava/util/Locale;)Lcom/revenuecat/purchases/models/Price;", "")]
	public unsafe global::Com.Revenuecat.Purchases.Models.Price PricePerWeek (global::Java.Util.Locale locale)
	{
		// The body matches PricePerMonth except for the Java method name in __id; the descriptors
		// of the two are identical.
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((locale == null) ? IntPtr.Zero : ((global::Java.Lang.Object) locale).Handle);
			const string __id = "pricePerWeek.(Ljava/util/Locale;)Lcom/revenuecat/purchases/models/Price;";
			// Virtual dispatch to pricePerWeek with the locale handle in the only slot.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.Price> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		} finally {
			// KeepAlive on the locale wrapper, as in the other per-period methods.
			GC.KeepAlive (locale);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GoogleStoreProduct']/method[@name='pricePerYear' and count(parameter)=1 and parameter[1][@type='java.util.Locale']]"
	[global::Android.Runtime.Register ("pricePerYear", "(Ljava/util/Locale;)Lcom/revenuecat/purchases/models/Price;", "")]
	public unsafe global::Com.Revenuecat.Purchases.Models.Price PricePerYear (global::Java.Util.Locale locale)
	{
		// Third of the per-period price reads. Only the method name in the __id string below
		// differs from PricePerMonth and PricePerWeek.
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((locale == null) ? IntPtr.Zero : ((global::Java.Lang.Object) locale).Handle);
			const string __id = "pricePerYear.(Ljava/util/Locale;)Lcom/revenuecat/purchases/models/Price;";
			// Virtual dispatch to pricePerYear; the result is wrapped like the other Price
			// returns.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.Price> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		} finally {
			// Holds the locale wrapper until pricePerYear has returned.
			GC.KeepAlive (locale);
		}
	}

}
}
