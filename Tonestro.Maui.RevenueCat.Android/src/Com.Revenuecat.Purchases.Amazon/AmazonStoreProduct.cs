/*
 * Wraps a Java product object so managed code can build one and read its values through JNI. Every
 * member finds its Java constructor or method by a JNI signature string, looked up through the one
 * static _members table that binds the Java class to this managed type. Constructors and Copy turn
 * managed strings into Java local references and pack every argument into a stack array in Java
 * parameter order. They then call Java, release those string references in a finally block, and
 * keep each passed wrapper alive until the call returns. Getters and the other methods call Java
 * on the bound instance and take over the returned local reference, turning it into a managed
 * string or wrapper.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Revenuecat.Purchases.Amazon;

// Metadata.xml XPath class reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonStoreProduct']"
[global::Android.Runtime.Register ("com/revenuecat/purchases/amazon/AmazonStoreProduct", DoNotGenerateAcw=true)]
public sealed class AmazonStoreProduct : global::Java.Lang.Object, global::Com.Revenuecat.Purchases.Models.IStoreProduct {
	/// <summary>
	/// The single member table shared by every constructor, getter and method here. The JNI class
	/// name must match the one in the Register attribute on the class, because both name the same
	/// Java class, and the typeof argument ties that Java class to this managed wrapper.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/amazon/AmazonStoreProduct", typeof (AmazonStoreProduct));

	/// <summary>
	/// Gives other code in this assembly the raw JNI handle of the Java class. It reads the same
	/// reference as ThresholdClass, and that reference belongs to _members, so callers must not
	/// delete it.
	/// </summary>
	internal static IntPtr class_ref {
		get {
			// The handle comes from the peer type inside _members, so the first read here resolves
			// the Java class for the whole class, not just for this property.
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	/// <summary>
	/// Hands the base Java.Lang.Object the same member table this class uses, so lookups made by
	/// the base resolve against this Java class and not a parent's.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "trimming not supported")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "trimming not supported")]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		// Returning the static table means every instance shares one set of method lookups rather
		// than repeating them for each object.
		get { return _members; }
	}

	/// <summary>
	/// ThresholdClass and ThresholdType tell the base object which Java class and which managed
	/// type mark this binding's level. Both are read from _members, so they cannot drift apart.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "trimming not supported")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "trimming not supported")]
	protected override IntPtr ThresholdClass {
		// Same handle as class_ref. Both read _members.JniPeerType, so changing the class name in
		// _members changes both together.
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	/// <summary>
	/// Reports the managed type tied to the Java class in _members, which is AmazonStoreProduct
	/// itself because of the typeof argument given to _members.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2046:RequiresUnreferencedCode", Justification = "trimming not supported")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3051:RequiresDynamicCode", Justification = "trimming not supported")]
	protected override global::System.Type ThresholdType {
		// ManagedPeerType is the typeof value passed when _members was built.
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// Wraps a Java reference that already exists instead of creating a Java object. transfer says
	/// whether this wrapper takes over that reference, for example TransferLocalRef right after a
	/// Java call returned it. GetObject&lt;AmazonStoreProduct&gt; in Copy relies on a constructor
	/// of this shape to wrap the object it gets back.
	/// </summary>
	internal AmazonStoreProduct (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	// Metadata.xml XPath constructor reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonStoreProduct']/constructor[@name='AmazonStoreProduct' and count(parameter)=12 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.revenuecat.purchases.ProductType'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='com.revenuecat.purchases.models.Period'] and parameter[6][@type='com.revenuecat.purchases.models.Price'] and parameter[7][@type='com.revenuecat.purchases.models.SubscriptionOptions'] and parameter[8][@type='com.revenuecat.purchases.models.SubscriptionOption'] and parameter[9][@type='java.lang.String'] and parameter[10][@type='com.revenuecat.purchases.models.Period'] and parameter[11][@type='org.json.JSONObject'] and parameter[12][@type='java.lang.String']]"
	[Register (".ctor", "(Ljava/lang/String;Lcom/revenuecat/purchases/ProductType;Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/models/Period;Lcom/revenuecat/purchases/models/Price;Lcom/revenuecat/purchases/models/SubscriptionOptions;Lcom/revenuecat/purchases/models/SubscriptionOption;Ljava/lang/String;Lcom/revenuecat/purchases/models/Period;Lorg/json/JSONObject;Ljava/lang/String;)V", "")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "trimming not supported")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "trimming not supported")]
	[global::System.Obsolete ("deprecated")]
	public unsafe AmazonStoreProduct (string? id, global::Com.Revenuecat.Purchases.ProductType? type, string? title, string? description, global::Com.Revenuecat.Purchases.Models.Period? period, global::Com.Revenuecat.Purchases.Models.Price? price, global::Com.Revenuecat.Purchases.Models.SubscriptionOptions? subscriptionOptions, global::Com.Revenuecat.Purchases.Models.ISubscriptionOption? defaultOption, string? iconUrl, global::Com.Revenuecat.Purchases.Models.Period? freeTrialPeriod, global::Org.Json.JSONObject? originalProductJSON, string? presentedOfferingIdentifier)
		: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// A nonzero Handle means a Java instance is already bound to this wrapper, so the method
		// returns at once instead of creating and binding a second Java object. This obsolete
		// overload takes no name and ends with a presentedOfferingIdentifier string, so title sits
		// at index 2 here but at index 3 in the other three overloads.
		if (Handle != IntPtr.Zero)
			return;

		// Each managed string becomes a new JNI local reference that this constructor owns. All
		// five are released in the finally block, whether construction succeeds or throws.
		IntPtr native_id = global::Android.Runtime.JNIEnv.NewString (id);
		IntPtr native_title = global::Android.Runtime.JNIEnv.NewString (title);
		IntPtr native_description = global::Android.Runtime.JNIEnv.NewString (description);
		IntPtr native_iconUrl = global::Android.Runtime.JNIEnv.NewString (iconUrl);
		IntPtr native_presentedOfferingIdentifier = global::Android.Runtime.JNIEnv.NewString (presentedOfferingIdentifier);
		// The try starts only after every string reference exists, so the finally block always has
		// all five references to delete.
		try {
			// Twelve slots, one for each Java parameter, in declaration order. JNI reads the array
			// by position and does not check it against the managed types, so the count and order
			// must match the signature string exactly. In this overload id is slot 0, type 1,
			// title 2, description 3, period 4 and presentedOfferingIdentifier 11.
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [12];
			__args [0] = new global::Java.Interop.JniArgumentValue (native_id);
			// Object arguments pass the handle of their existing wrapper, or IntPtr.Zero when the
			// argument is null, and Java receives that as null. The cast only gives access to
			// Handle through Java.Lang.Object and creates no new object.
			__args [1] = new global::Java.Interop.JniArgumentValue ((type == null) ? IntPtr.Zero : ((global::Java.Lang.Object) type).Handle);
			__args [2] = new global::Java.Interop.JniArgumentValue (native_title);
			__args [3] = new global::Java.Interop.JniArgumentValue (native_description);
			// Period, Price and SubscriptionOptions expose Handle directly, so no cast is needed.
			// The same null-to-zero rule applies to each of them.
			__args [4] = new global::Java.Interop.JniArgumentValue ((period == null) ? IntPtr.Zero : period.Handle);
			__args [5] = new global::Java.Interop.JniArgumentValue ((price == null) ? IntPtr.Zero : price.Handle);
			__args [6] = new global::Java.Interop.JniArgumentValue ((subscriptionOptions == null) ? IntPtr.Zero : subscriptionOptions.Handle);
			// defaultOption is declared as an interface, so casting it to Java.Lang.Object
			// requires an instance that derives from Java.Lang.Object. Any other implementation
			// throws InvalidCastException here, before Java is called, and the finally block still
			// runs.
			__args [7] = new global::Java.Interop.JniArgumentValue ((defaultOption == null) ? IntPtr.Zero : ((global::Java.Lang.Object) defaultOption).Handle);
			__args [8] = new global::Java.Interop.JniArgumentValue (native_iconUrl);
			__args [9] = new global::Java.Interop.JniArgumentValue ((freeTrialPeriod == null) ? IntPtr.Zero : freeTrialPeriod.Handle);
			// originalProductJSON is passed as its existing Java object handle, so Java gets the
			// same JSON object and not a new serialized copy made on this side.
			__args [10] = new global::Java.Interop.JniArgumentValue ((originalProductJSON == null) ? IntPtr.Zero : ((global::Java.Lang.Object) originalProductJSON).Handle);
			__args [11] = new global::Java.Interop.JniArgumentValue (native_presentedOfferingIdentifier);
			// StartCreateInstance produces the Java object for the type reported by GetType() and
			// returns a local reference to it. SetHandle then binds that reference to this wrapper
			// with TransferLocalRef, so the wrapper owns it and the reference is not deleted in
			// finally. FinishCreateInstance completes construction with the same signature and
			// arguments, and because the handle is set between the two calls, the wrapper is
			// already bound when the second call runs.
			var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Lcom/revenuecat/purchases/ProductType;Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/models/Period;Lcom/revenuecat/purchases/models/Price;Lcom/revenuecat/purchases/models/SubscriptionOptions;Lcom/revenuecat/purchases/models/SubscriptionOption;Ljava/lang/String;Lcom/revenuecat/purchases/models/Period;Lorg/json/JSONObject;Ljava/lang/String;)V", GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// The signature passed here must be identical to the one given to StartCreateInstance
			// and to the Register attribute. A mismatch would pair the arguments with a different
			// Java constructor, or with none.
			_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Lcom/revenuecat/purchases/ProductType;Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/models/Period;Lcom/revenuecat/purchases/models/Price;Lcom/revenuecat/purchases/models/SubscriptionOptions;Lcom/revenuecat/purchases/models/SubscriptionOption;Ljava/lang/String;Lcom/revenuecat/purchases/models/Period;Lorg/json/JSONObject;Ljava/lang/String;)V", this, __args);
		} finally {
			// Releases only the string references this constructor created. The new Java object's
			// reference is not among them because SetHandle already took it over.
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_id);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_title);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_description);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_iconUrl);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_presentedOfferingIdentifier);
			// GC.KeepAlive keeps each wrapper whose raw handle went into __args reachable until
			// this point. Without it, the garbage collector could finalize a wrapper and release
			// its Java reference while Java was still reading that handle. Strings need no
			// KeepAlive because their references are separate and were deleted just above.
			GC.KeepAlive (type);
			GC.KeepAlive (period);
			GC.KeepAlive (price);
			GC.KeepAlive (subscriptionOptions);
			GC.KeepAlive (defaultOption);
			GC.KeepAlive (freeTrialPeriod);
			GC.KeepAlive (originalProductJSON);
		}
	}

	// Metadata.xml XPath constructor reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonStoreProduct']/constructor[@name='AmazonStoreProduct' and count(parameter)=12 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.revenuecat.purchases.ProductType'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='com.revenuecat.purchases.models.Period'] and parameter[7][@type='com.revenuecat.purchases.models.Price'] and parameter[8][@type='com.revenuecat.purchases.models.SubscriptionOptions'] and parameter[9][@type='com.revenuecat.purchases.models.SubscriptionOption'] and parameter[10][@type='java.lang.String'] and parameter[11][@type='com.revenuecat.purchases.models.Period'] and parameter[12][@type='org.json.JSONObject']]"
	[Register (".ctor", "(Ljava/lang/String;Lcom/revenuecat/purchases/ProductType;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/models/Period;Lcom/revenuecat/purchases/models/Price;Lcom/revenuecat/purchases/models/SubscriptionOptions;Lcom/revenuecat/purchases/models/SubscriptionOption;Ljava/lang/String;Lcom/revenuecat/purchases/models/Period;Lorg/json/JSONObject;)V", "")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "trimming not supported")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "trimming not supported")]
	public unsafe AmazonStoreProduct (string? id, global::Com.Revenuecat.Purchases.ProductType? type, string? name, string? title, string? description, global::Com.Revenuecat.Purchases.Models.Period? period, global::Com.Revenuecat.Purchases.Models.Price? price, global::Com.Revenuecat.Purchases.Models.SubscriptionOptions? subscriptionOptions, global::Com.Revenuecat.Purchases.Models.ISubscriptionOption? defaultOption, string? iconUrl, global::Com.Revenuecat.Purchases.Models.Period? freeTrialPeriod, global::Org.Json.JSONObject? originalProductJSON)
		: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// Same flow as the overload above, but this one is not obsolete: it takes a name string
		// and no offering argument. Name goes into slot 2, which moves title to 3 and description
		// to 4, so the twelve slots do not line up with the first overload even though both have
		// twelve.
		if (Handle != IntPtr.Zero)
			return;

		// Five string references again, but here name replaces presentedOfferingIdentifier among
		// the strings that need DeleteLocalRef.
		IntPtr native_id = global::Android.Runtime.JNIEnv.NewString (id);
		IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
		IntPtr native_title = global::Android.Runtime.JNIEnv.NewString (title);
		IntPtr native_description = global::Android.Runtime.JNIEnv.NewString (description);
		IntPtr native_iconUrl = global::Android.Runtime.JNIEnv.NewString (iconUrl);
		try {
			// Twelve slots: id 0, type 1, name 2, title 3, description 4, period 5, price 6,
			// subscriptionOptions 7, defaultOption 8, iconUrl 9, freeTrialPeriod 10,
			// originalProductJSON 11.
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [12];
			__args [0] = new global::Java.Interop.JniArgumentValue (native_id);
			// A null type is passed as IntPtr.Zero. Nothing on the managed side rejects it, so any
			// null check happens in Java.
			__args [1] = new global::Java.Interop.JniArgumentValue ((type == null) ? IntPtr.Zero : ((global::Java.Lang.Object) type).Handle);
			__args [2] = new global::Java.Interop.JniArgumentValue (native_name);
			__args [3] = new global::Java.Interop.JniArgumentValue (native_title);
			__args [4] = new global::Java.Interop.JniArgumentValue (native_description);
			__args [5] = new global::Java.Interop.JniArgumentValue ((period == null) ? IntPtr.Zero : period.Handle);
			__args [6] = new global::Java.Interop.JniArgumentValue ((price == null) ? IntPtr.Zero : price.Handle);
			__args [7] = new global::Java.Interop.JniArgumentValue ((subscriptionOptions == null) ? IntPtr.Zero : subscriptionOptions.Handle);
			// The same rule applies as in the first overload: defaultOption must derive from
			// Java.Lang.Object, or the cast throws before Java is called.
			__args [8] = new global::Java.Interop.JniArgumentValue ((defaultOption == null) ? IntPtr.Zero : ((global::Java.Lang.Object) defaultOption).Handle);
			__args [9] = new global::Java.Interop.JniArgumentValue (native_iconUrl);
			__args [10] = new global::Java.Interop.JniArgumentValue ((freeTrialPeriod == null) ? IntPtr.Zero : freeTrialPeriod.Handle);
			// originalProductJSON fills the last slot here, while the first overload puts it at
			// slot 10. Moving an argument between overloads means renumbering every slot after it.
			__args [11] = new global::Java.Interop.JniArgumentValue ((originalProductJSON == null) ? IntPtr.Zero : ((global::Java.Lang.Object) originalProductJSON).Handle);
			// The signature has one more String after ProductType than the first overload's,
			// matching the extra name parameter. The JNI signature alone is what tells the two
			// twelve-argument constructors apart.
			var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Lcom/revenuecat/purchases/ProductType;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/models/Period;Lcom/revenuecat/purchases/models/Price;Lcom/revenuecat/purchases/models/SubscriptionOptions;Lcom/revenuecat/purchases/models/SubscriptionOption;Ljava/lang/String;Lcom/revenuecat/purchases/models/Period;Lorg/json/JSONObject;)V", GetType (), __args);
			// The wrapper takes over the new Java object's reference here, between the start and
			// finish calls, just as in the first overload.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Lcom/revenuecat/purchases/ProductType;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/models/Period;Lcom/revenuecat/purchases/models/Price;Lcom/revenuecat/purchases/models/SubscriptionOptions;Lcom/revenuecat/purchases/models/SubscriptionOption;Ljava/lang/String;Lcom/revenuecat/purchases/models/Period;Lorg/json/JSONObject;)V", this, __args);
		} finally {
			// Deletes the five string references created above. The object arguments are not
			// deleted because this method did not create their references.
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_id);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_title);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_description);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_iconUrl);
			// Every object argument whose handle went into __args is kept alive until the Java
			// constructor has returned.
			GC.KeepAlive (type);
			GC.KeepAlive (period);
			GC.KeepAlive (price);
			GC.KeepAlive (subscriptionOptions);
			GC.KeepAlive (defaultOption);
			GC.KeepAlive (freeTrialPeriod);
			GC.KeepAlive (originalProductJSON);
		}
	}

	// Metadata.xml XPath constructor reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonStoreProduct']/constructor[@name='AmazonStoreProduct' and count(parameter)=13 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.revenuecat.purchases.ProductType'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='com.revenuecat.purchases.models.Period'] and parameter[7][@type='com.revenuecat.purchases.models.Price'] and parameter[8][@type='com.revenuecat.purchases.models.SubscriptionOptions'] and parameter[9][@type='com.revenuecat.purchases.models.SubscriptionOption'] and parameter[10][@type='java.lang.String'] and parameter[11][@type='com.revenuecat.purchases.models.Period'] and parameter[12][@type='org.json.JSONObject'] and parameter[13][@type='com.revenuecat.purchases.PresentedOfferingContext']]"
	[Register (".ctor", "(Ljava/lang/String;Lcom/revenuecat/purchases/ProductType;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/models/Period;Lcom/revenuecat/purchases/models/Price;Lcom/revenuecat/purchases/models/SubscriptionOptions;Lcom/revenuecat/purchases/models/SubscriptionOption;Ljava/lang/String;Lcom/revenuecat/purchases/models/Period;Lorg/json/JSONObject;Lcom/revenuecat/purchases/PresentedOfferingContext;)V", "")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "trimming not supported")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "trimming not supported")]
	public unsafe AmazonStoreProduct (string? id, global::Com.Revenuecat.Purchases.ProductType? type, string? name, string? title, string? description, global::Com.Revenuecat.Purchases.Models.Period? period, global::Com.Revenuecat.Purchases.Models.Price? price, global::Com.Revenuecat.Purchases.Models.SubscriptionOptions? subscriptionOptions, global::Com.Revenuecat.Purchases.Models.ISubscriptionOption? defaultOption, string? iconUrl, global::Com.Revenuecat.Purchases.Models.Period? freeTrialPeriod, global::Org.Json.JSONObject? originalProductJSON, global::Com.Revenuecat.Purchases.PresentedOfferingContext? presentedOfferingContext)
		: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// The thirteen-argument form ends with a PresentedOfferingContext object instead of a
		// string. Because that value is a wrapper and not a string created here, it is kept alive
		// with GC.KeepAlive rather than deleted with DeleteLocalRef.
		if (Handle != IntPtr.Zero)
			return;

		// Only five strings need converting, because the thirteenth argument is already a Java
		// object wrapper.
		IntPtr native_id = global::Android.Runtime.JNIEnv.NewString (id);
		IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
		IntPtr native_title = global::Android.Runtime.JNIEnv.NewString (title);
		IntPtr native_description = global::Android.Runtime.JNIEnv.NewString (description);
		IntPtr native_iconUrl = global::Android.Runtime.JNIEnv.NewString (iconUrl);
		try {
			// Thirteen slots. Slots 0 to 11 follow the same order as the previous overload, and
			// slot 12 carries the context.
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [13];
			__args [0] = new global::Java.Interop.JniArgumentValue (native_id);
			__args [1] = new global::Java.Interop.JniArgumentValue ((type == null) ? IntPtr.Zero : ((global::Java.Lang.Object) type).Handle);
			__args [2] = new global::Java.Interop.JniArgumentValue (native_name);
			__args [3] = new global::Java.Interop.JniArgumentValue (native_title);
			__args [4] = new global::Java.Interop.JniArgumentValue (native_description);
			__args [5] = new global::Java.Interop.JniArgumentValue ((period == null) ? IntPtr.Zero : period.Handle);
			__args [6] = new global::Java.Interop.JniArgumentValue ((price == null) ? IntPtr.Zero : price.Handle);
			__args [7] = new global::Java.Interop.JniArgumentValue ((subscriptionOptions == null) ? IntPtr.Zero : subscriptionOptions.Handle);
			// The cast on defaultOption carries the same precondition as in the other overloads:
			// it must derive from Java.Lang.Object.
			__args [8] = new global::Java.Interop.JniArgumentValue ((defaultOption == null) ? IntPtr.Zero : ((global::Java.Lang.Object) defaultOption).Handle);
			__args [9] = new global::Java.Interop.JniArgumentValue (native_iconUrl);
			__args [10] = new global::Java.Interop.JniArgumentValue ((freeTrialPeriod == null) ? IntPtr.Zero : freeTrialPeriod.Handle);
			__args [11] = new global::Java.Interop.JniArgumentValue ((originalProductJSON == null) ? IntPtr.Zero : ((global::Java.Lang.Object) originalProductJSON).Handle);
			// A null context becomes IntPtr.Zero, so Java gets null in the last position.
			__args [12] = new global::Java.Interop.JniArgumentValue ((presentedOfferingContext == null) ? IntPtr.Zero : presentedOfferingContext.Handle);
			// The signature ends with the context type before the closing parenthesis and V for a
			// void constructor. Slot 12 in __args must hold that type.
			var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Lcom/revenuecat/purchases/ProductType;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/models/Period;Lcom/revenuecat/purchases/models/Price;Lcom/revenuecat/purchases/models/SubscriptionOptions;Lcom/revenuecat/purchases/models/SubscriptionOption;Ljava/lang/String;Lcom/revenuecat/purchases/models/Period;Lorg/json/JSONObject;Lcom/revenuecat/purchases/PresentedOfferingContext;)V", GetType (), __args);
			// The handle is bound before the second call, so if the second call throws, this
			// wrapper already holds the new Java object.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Lcom/revenuecat/purchases/ProductType;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/models/Period;Lcom/revenuecat/purchases/models/Price;Lcom/revenuecat/purchases/models/SubscriptionOptions;Lcom/revenuecat/purchases/models/SubscriptionOption;Ljava/lang/String;Lcom/revenuecat/purchases/models/Period;Lorg/json/JSONObject;Lcom/revenuecat/purchases/PresentedOfferingContext;)V", this, __args);
		} finally {
			// These five deletions pair one to one with the five NewString calls above. Adding a
			// string parameter means adding both a NewString call and a deletion here.
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_id);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_title);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_description);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_iconUrl);
			GC.KeepAlive (type);
			GC.KeepAlive (period);
			GC.KeepAlive (price);
			GC.KeepAlive (subscriptionOptions);
			GC.KeepAlive (defaultOption);
			GC.KeepAlive (freeTrialPeriod);
			GC.KeepAlive (originalProductJSON);
			// The context wrapper is the eighth object kept alive, one more than in the
			// twelve-argument overloads.
			GC.KeepAlive (presentedOfferingContext);
		}
	}

	// Metadata.xml XPath constructor reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonStoreProduct']/constructor[@name='AmazonStoreProduct' and count(parameter)=13 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.revenuecat.purchases.ProductType'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='com.revenuecat.purchases.models.Period'] and parameter[7][@type='com.revenuecat.purchases.models.Price'] and parameter[8][@type='com.revenuecat.purchases.models.SubscriptionOptions'] and parameter[9][@type='com.revenuecat.purchases.models.SubscriptionOption'] and parameter[10][@type='java.lang.String'] and parameter[11][@type='com.revenuecat.purchases.models.Period'] and parameter[12][@type='org.json.JSONObject'] and parameter[13][@type='java.lang.String']]"
	[Register (".ctor", "(Ljava/lang/String;Lcom/revenuecat/purchases/ProductType;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/models/Period;Lcom/revenuecat/purchases/models/Price;Lcom/revenuecat/purchases/models/SubscriptionOptions;Lcom/revenuecat/purchases/models/SubscriptionOption;Ljava/lang/String;Lcom/revenuecat/purchases/models/Period;Lorg/json/JSONObject;Ljava/lang/String;)V", "")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "trimming not supported")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "trimming not supported")]
	[global::System.Obsolete ("deprecated")]
	public unsafe AmazonStoreProduct (string? id, global::Com.Revenuecat.Purchases.ProductType? type, string? name, string? title, string? description, global::Com.Revenuecat.Purchases.Models.Period? period, global::Com.Revenuecat.Purchases.Models.Price? price, global::Com.Revenuecat.Purchases.Models.SubscriptionOptions? subscriptionOptions, global::Com.Revenuecat.Purchases.Models.ISubscriptionOption? defaultOption, string? iconUrl, global::Com.Revenuecat.Purchases.Models.Period? freeTrialPeriod, global::Org.Json.JSONObject? originalProductJSON, string? presentedOfferingIdentifier)
		: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// Obsolete thirteen-argument form. Its first twelve slots match the overload above, but
		// slot 12 is a presentedOfferingIdentifier string, so it creates and releases a sixth
		// local reference and keeps only seven wrappers alive.
		if (Handle != IntPtr.Zero)
			return;

		// Six string conversions here, the most of any constructor in this class. Each one pairs
		// with a deletion in finally.
		IntPtr native_id = global::Android.Runtime.JNIEnv.NewString (id);
		IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
		IntPtr native_title = global::Android.Runtime.JNIEnv.NewString (title);
		IntPtr native_description = global::Android.Runtime.JNIEnv.NewString (description);
		IntPtr native_iconUrl = global::Android.Runtime.JNIEnv.NewString (iconUrl);
		IntPtr native_presentedOfferingIdentifier = global::Android.Runtime.JNIEnv.NewString (presentedOfferingIdentifier);
		try {
			// Thirteen slots. The layout matches the overload above, except that slot 12 carries a
			// string reference instead of an object handle.
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [13];
			__args [0] = new global::Java.Interop.JniArgumentValue (native_id);
			__args [1] = new global::Java.Interop.JniArgumentValue ((type == null) ? IntPtr.Zero : ((global::Java.Lang.Object) type).Handle);
			__args [2] = new global::Java.Interop.JniArgumentValue (native_name);
			__args [3] = new global::Java.Interop.JniArgumentValue (native_title);
			__args [4] = new global::Java.Interop.JniArgumentValue (native_description);
			__args [5] = new global::Java.Interop.JniArgumentValue ((period == null) ? IntPtr.Zero : period.Handle);
			__args [6] = new global::Java.Interop.JniArgumentValue ((price == null) ? IntPtr.Zero : price.Handle);
			__args [7] = new global::Java.Interop.JniArgumentValue ((subscriptionOptions == null) ? IntPtr.Zero : subscriptionOptions.Handle);
			// Same interface cast as elsewhere: a defaultOption that does not derive from
			// Java.Lang.Object throws InvalidCastException before any Java call.
			__args [8] = new global::Java.Interop.JniArgumentValue ((defaultOption == null) ? IntPtr.Zero : ((global::Java.Lang.Object) defaultOption).Handle);
			__args [9] = new global::Java.Interop.JniArgumentValue (native_iconUrl);
			__args [10] = new global::Java.Interop.JniArgumentValue ((freeTrialPeriod == null) ? IntPtr.Zero : freeTrialPeriod.Handle);
			__args [11] = new global::Java.Interop.JniArgumentValue ((originalProductJSON == null) ? IntPtr.Zero : ((global::Java.Lang.Object) originalProductJSON).Handle);
			// The last slot takes the string reference created from presentedOfferingIdentifier,
			// not a wrapper handle.
			__args [12] = new global::Java.Interop.JniArgumentValue (native_presentedOfferingIdentifier);
			// This signature ends with a String where the overload above has a context object.
			// That difference is how Java picks between the two thirteen-argument constructors.
			var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Lcom/revenuecat/purchases/ProductType;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/models/Period;Lcom/revenuecat/purchases/models/Price;Lcom/revenuecat/purchases/models/SubscriptionOptions;Lcom/revenuecat/purchases/models/SubscriptionOption;Ljava/lang/String;Lcom/revenuecat/purchases/models/Period;Lorg/json/JSONObject;Ljava/lang/String;)V", GetType (), __args);
			// The wrapper takes over the created object's local reference, so the finally block
			// leaves that reference alone.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Lcom/revenuecat/purchases/ProductType;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/models/Period;Lcom/revenuecat/purchases/models/Price;Lcom/revenuecat/purchases/models/SubscriptionOptions;Lcom/revenuecat/purchases/models/SubscriptionOption;Ljava/lang/String;Lcom/revenuecat/purchases/models/Period;Lorg/json/JSONObject;Ljava/lang/String;)V", this, __args);
		} finally {
			// Six deletions, one for each NewString above, including presentedOfferingIdentifier.
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_id);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_title);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_description);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_iconUrl);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_presentedOfferingIdentifier);
			// Seven KeepAlive calls cover every object argument. presentedOfferingIdentifier is a
			// string and needs none.
			GC.KeepAlive (type);
			GC.KeepAlive (period);
			GC.KeepAlive (price);
			GC.KeepAlive (subscriptionOptions);
			GC.KeepAlive (defaultOption);
			GC.KeepAlive (freeTrialPeriod);
			GC.KeepAlive (originalProductJSON);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonStoreProduct']/method[@name='getDefaultOption' and count(parameter)=0]"
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "trimming not supported")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "trimming not supported")]
	public unsafe global::Com.Revenuecat.Purchases.Models.ISubscriptionOption? DefaultOption {
		// Calls getDefaultOption on the bound instance with virtual dispatch and wraps the
		// returned reference as ISubscriptionOption. __args is null because the Java getter takes
		// no parameters.
		[Register ("getDefaultOption", "()Lcom/revenuecat/purchases/models/SubscriptionOption;", "")]
		get {
			// The lookup key is the Java method name, a dot, then its JNI signature. Here () means
			// no parameters, followed by the return type, and _members resolves the method by this
			// exact text.
			const string __id = "getDefaultOption.()Lcom/revenuecat/purchases/models/SubscriptionOption;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// TransferLocalRef lets GetObject take over the returned local reference, so the
			// getter has nothing to release. A null Java result becomes a null wrapper.
			return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.ISubscriptionOption> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonStoreProduct']/method[@name='getDescription' and count(parameter)=0]"
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "trimming not supported")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "trimming not supported")]
	public unsafe string? Description {
		// Reads getDescription through a virtual call and converts the Java string to a managed
		// string.
		[Register ("getDescription", "()Ljava/lang/String;", "")]
		get {
			const string __id = "getDescription.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// GetString with TransferLocalRef both copies the text and releases the returned local
			// reference, so each read creates a fresh managed string.
			return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonStoreProduct']/method[@name='getFreeTrialPeriod' and count(parameter)=0]"
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "trimming not supported")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "trimming not supported")]
	public unsafe global::Com.Revenuecat.Purchases.Models.Period? FreeTrialPeriod {
		// Unlike the interface-style getters, this one uses InvokeNonvirtualObjectMethod. That
		// calls getFreeTrialPeriod as declared on this Java class instead of looking it up through
		// virtual dispatch.
		[Register ("getFreeTrialPeriod", "()Lcom/revenuecat/purchases/models/Period;", "")]
		get {
			const string __id = "getFreeTrialPeriod.()Lcom/revenuecat/purchases/models/Period;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			// The result is a Period wrapper for the Java object. Its type matches the
			// freeTrialPeriod argument the constructors accept.
			return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.Period> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonStoreProduct']/method[@name='getIconUrl' and count(parameter)=0]"
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "trimming not supported")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "trimming not supported")]
	public unsafe string? IconUrl {
		// Reads getIconUrl through a nonvirtual call, the same call mode used for FreeTrialPeriod
		// and OriginalProductJSON.
		[Register ("getIconUrl", "()Ljava/lang/String;", "")]
		get {
			const string __id = "getIconUrl.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			// Converts the returned string reference and takes over its release. No managed copy
			// of the value is cached between calls.
			return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonStoreProduct']/method[@name='getId' and count(parameter)=0]"
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "trimming not supported")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "trimming not supported")]
	public unsafe string? Id {
		// Reads getId through a virtual call. Each read goes to Java, so the value reflects the
		// bound Java object and not a field held on this side.
		[Register ("getId", "()Ljava/lang/String;", "")]
		get {
			const string __id = "getId.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// The Java string reference is released by GetString through TransferLocalRef.
			return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonStoreProduct']/method[@name='getName' and count(parameter)=0]"
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "trimming not supported")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "trimming not supported")]
	public unsafe string? Name {
		// Reads getName through a virtual call. It is the string that the twelve-argument overload
		// without a name never passes to Java.
		[Register ("getName", "()Ljava/lang/String;", "")]
		get {
			const string __id = "getName.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// Same string conversion and release as the other string getters.
			return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonStoreProduct']/method[@name='getOriginalProductJSON' and count(parameter)=0]"
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "trimming not supported")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "trimming not supported")]
	public unsafe global::Org.Json.JSONObject? OriginalProductJSON {
		// Returns the JSON object held by the Java instance, reached with a nonvirtual call. The
		// wrapper refers to that Java object itself, so changes made through it act on the same
		// JSON data Java holds.
		[Register ("getOriginalProductJSON", "()Lorg/json/JSONObject;", "")]
		get {
			const string __id = "getOriginalProductJSON.()Lorg/json/JSONObject;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			// GetObject wraps the returned reference as a JSONObject and takes over the local
			// reference.
			return global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonStoreProduct']/method[@name='getPeriod' and count(parameter)=0]"
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "trimming not supported")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "trimming not supported")]
	public unsafe global::Com.Revenuecat.Purchases.Models.Period? Period {
		// Reads getPeriod through a virtual call and wraps the result as Period.
		[Register ("getPeriod", "()Lcom/revenuecat/purchases/models/Period;", "")]
		get {
			const string __id = "getPeriod.()Lcom/revenuecat/purchases/models/Period;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// A null result from Java gives a null Period. The nullable return type allows for
			// that.
			return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.Period> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonStoreProduct']/method[@name='getPresentedOfferingContext' and count(parameter)=0]"
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "trimming not supported")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "trimming not supported")]
	public unsafe global::Com.Revenuecat.Purchases.PresentedOfferingContext? PresentedOfferingContext {
		// Reads getPresentedOfferingContext through a virtual call and wraps the returned object.
		[Register ("getPresentedOfferingContext", "()Lcom/revenuecat/purchases/PresentedOfferingContext;", "")]
		get {
			const string __id = "getPresentedOfferingContext.()Lcom/revenuecat/purchases/PresentedOfferingContext;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// The wrapper type matches the context accepted by the non-obsolete thirteen-argument
			// constructor and by CopyWithPresentedOfferingContext.
			return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PresentedOfferingContext> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonStoreProduct']/method[@name='getPresentedOfferingIdentifier' and count(parameter)=0]"
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "trimming not supported")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "trimming not supported")]
	[global::System.Obsolete ("deprecated")]
	public unsafe string? PresentedOfferingIdentifier {
		// Obsolete string getter, read through a virtual call. It sits beside the
		// PresentedOfferingContext getter above, matching the obsolete constructors that take the
		// string form.
		[Register ("getPresentedOfferingIdentifier", "()Ljava/lang/String;", "")]
		get {
			const string __id = "getPresentedOfferingIdentifier.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// Same conversion as the other string getters: the text is copied and the reference
			// released.
			return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonStoreProduct']/method[@name='getPrice' and count(parameter)=0]"
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "trimming not supported")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "trimming not supported")]
	public unsafe global::Com.Revenuecat.Purchases.Models.Price? Price {
		// Reads getPrice through a virtual call and wraps the result as a Price object.
		[Register ("getPrice", "()Lcom/revenuecat/purchases/models/Price;", "")]
		get {
			const string __id = "getPrice.()Lcom/revenuecat/purchases/models/Price;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// The returned Price is a wrapper for the Java object, not a managed value copy.
			return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.Price> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonStoreProduct']/method[@name='getPurchasingData' and count(parameter)=0]"
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "trimming not supported")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "trimming not supported")]
	public unsafe global::Com.Revenuecat.Purchases.Models.IPurchasingData? PurchasingData {
		// The JNI signature says the Java getter returns the Amazon-specific purchasing data
		// class, but the result is wrapped as the IPurchasingData interface. Callers who need the
		// concrete type must convert it themselves.
		[Register ("getPurchasingData", "()Lcom/revenuecat/purchases/amazon/AmazonPurchasingData;", "")]
		get {
			const string __id = "getPurchasingData.()Lcom/revenuecat/purchases/amazon/AmazonPurchasingData;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// GetObject is asked for the interface, so the wrapper it returns is typed to
			// IPurchasingData.
			return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.IPurchasingData> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonStoreProduct']/method[@name='getSku' and count(parameter)=0]"
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "trimming not supported")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "trimming not supported")]
	[global::System.Obsolete ("deprecated")]
	public unsafe string? Sku {
		// Obsolete string getter for getSku, read through a virtual call.
		[Register ("getSku", "()Ljava/lang/String;", "")]
		get {
			const string __id = "getSku.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// Converts the returned string and releases its reference through TransferLocalRef.
			return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonStoreProduct']/method[@name='getSubscriptionOptions' and count(parameter)=0]"
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "trimming not supported")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "trimming not supported")]
	public unsafe global::Com.Revenuecat.Purchases.Models.SubscriptionOptions? SubscriptionOptions {
		// Reads getSubscriptionOptions through a virtual call and wraps the result.
		[Register ("getSubscriptionOptions", "()Lcom/revenuecat/purchases/models/SubscriptionOptions;", "")]
		get {
			const string __id = "getSubscriptionOptions.()Lcom/revenuecat/purchases/models/SubscriptionOptions;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// The wrapper refers to the Java collection object held by the instance.
			return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.SubscriptionOptions> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonStoreProduct']/method[@name='getTitle' and count(parameter)=0]"
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "trimming not supported")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "trimming not supported")]
	public unsafe string? Title {
		// Reads getTitle through a virtual call. The constructors place title at index 2 or 3, but
		// the getter is independent of that order.
		[Register ("getTitle", "()Ljava/lang/String;", "")]
		get {
			const string __id = "getTitle.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// Same string conversion and release as the other string getters.
			return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonStoreProduct']/method[@name='getType' and count(parameter)=0]"
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "trimming not supported")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "trimming not supported")]
	public unsafe global::Com.Revenuecat.Purchases.ProductType? Type {
		// Reads getType through a virtual call and wraps it as ProductType, the same type the
		// constructors take in slot 1.
		[Register ("getType", "()Lcom/revenuecat/purchases/ProductType;", "")]
		get {
			const string __id = "getType.()Lcom/revenuecat/purchases/ProductType;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// The returned Java object is wrapped and its local reference taken over.
			return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.ProductType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonStoreProduct']/method[@name='component1' and count(parameter)=0]"
	[Register ("component1", "()Ljava/lang/String;", "")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "trimming not supported")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "trimming not supported")]
	public unsafe string? Component1 ()
	{
		// The component methods each read one value with no arguments, using a nonvirtual call.
		// Their return types line up, position by position, with the parameters of the
		// thirteen-argument constructor that takes a context: 1 string, 2 ProductType, 3 to 5
		// strings, 6 Period, 7 Price, 8 SubscriptionOptions, 9 subscription option, 10 string, 11
		// Period, 12 JSONObject, 13 PresentedOfferingContext.
		const string __id = "component1.()Ljava/lang/String;";
		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
		// Converts the returned Java string and releases its local reference.
		return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonStoreProduct']/method[@name='component10' and count(parameter)=0]"
	[Register ("component10", "()Ljava/lang/String;", "")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "trimming not supported")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "trimming not supported")]
	public unsafe string? Component10 ()
	{
		// Its string return type matches the tenth constructor parameter, iconUrl in the
		// thirteen-argument forms. The lookup uses the exact name component10, so the number in
		// the name, not where the method sits in this class, decides which Java method runs.
		const string __id = "component10.()Ljava/lang/String;";
		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
		// The string conversion takes over the returned reference, as in Component1.
		return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonStoreProduct']/method[@name='component11' and count(parameter)=0]"
	[Register ("component11", "()Lcom/revenuecat/purchases/models/Period;", "")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "trimming not supported")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "trimming not supported")]
	public unsafe global::Com.Revenuecat.Purchases.Models.Period? Component11 ()
	{
		// Returns a Period, the type of the eleventh constructor parameter, freeTrialPeriod.
		const string __id = "component11.()Lcom/revenuecat/purchases/models/Period;";
		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
		// GetObject wraps the Period and takes over its reference.
		return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.Period> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonStoreProduct']/method[@name='component12' and count(parameter)=0]"
	[Register ("component12", "()Lorg/json/JSONObject;", "")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "trimming not supported")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "trimming not supported")]
	public unsafe global::Org.Json.JSONObject? Component12 ()
	{
		// Returns a JSONObject, the type of the twelfth constructor parameter.
		const string __id = "component12.()Lorg/json/JSONObject;";
		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
		// The result wraps the Java JSON object directly, not a copy made on this side.
		return global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonStoreProduct']/method[@name='component13' and count(parameter)=0]"
	[Register ("component13", "()Lcom/revenuecat/purchases/PresentedOfferingContext;", "")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "trimming not supported")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "trimming not supported")]
	public unsafe global::Com.Revenuecat.Purchases.PresentedOfferingContext? Component13 ()
	{
		// Returns a PresentedOfferingContext, the type of the thirteenth parameter of the
		// context-taking constructor and of Copy.
		const string __id = "component13.()Lcom/revenuecat/purchases/PresentedOfferingContext;";
		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
		// A null context from Java gives a null wrapper.
		return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PresentedOfferingContext> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonStoreProduct']/method[@name='component2' and count(parameter)=0]"
	[Register ("component2", "()Lcom/revenuecat/purchases/ProductType;", "")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "trimming not supported")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "trimming not supported")]
	public unsafe global::Com.Revenuecat.Purchases.ProductType? Component2 ()
	{
		// Returns a ProductType, matching slot 1 of every constructor.
		const string __id = "component2.()Lcom/revenuecat/purchases/ProductType;";
		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
		// Wraps the returned enum-like object and takes over its reference.
		return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.ProductType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonStoreProduct']/method[@name='component3' and count(parameter)=0]"
	[Register ("component3", "()Ljava/lang/String;", "")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "trimming not supported")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "trimming not supported")]
	public unsafe string? Component3 ()
	{
		// Returns a string and sits at position 3, where the thirteen-argument constructors place
		// name.
		const string __id = "component3.()Ljava/lang/String;";
		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
		// Converts and releases the returned string reference.
		return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonStoreProduct']/method[@name='component4' and count(parameter)=0]"
	[Register ("component4", "()Ljava/lang/String;", "")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "trimming not supported")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "trimming not supported")]
	public unsafe string? Component4 ()
	{
		// Position 4 is title in the thirteen-argument constructors. The return type is string.
		const string __id = "component4.()Ljava/lang/String;";
		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
		// String conversion with the reference taken over.
		return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonStoreProduct']/method[@name='component5' and count(parameter)=0]"
	[Register ("component5", "()Ljava/lang/String;", "")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "trimming not supported")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "trimming not supported")]
	public unsafe string? Component5 ()
	{
		// Position 5 is description in the thirteen-argument constructors.
		const string __id = "component5.()Ljava/lang/String;";
		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
		// String conversion with the reference taken over.
		return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonStoreProduct']/method[@name='component6' and count(parameter)=0]"
	[Register ("component6", "()Lcom/revenuecat/purchases/models/Period;", "")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "trimming not supported")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "trimming not supported")]
	public unsafe global::Com.Revenuecat.Purchases.Models.Period? Component6 ()
	{
		// Returns a Period matching position 6, period. Component11 returns the same type for
		// position 11, so the number decides which one is read.
		const string __id = "component6.()Lcom/revenuecat/purchases/models/Period;";
		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
		// Wraps the returned Period and takes over the local reference.
		return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.Period> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonStoreProduct']/method[@name='component7' and count(parameter)=0]"
	[Register ("component7", "()Lcom/revenuecat/purchases/models/Price;", "")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "trimming not supported")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "trimming not supported")]
	public unsafe global::Com.Revenuecat.Purchases.Models.Price? Component7 ()
	{
		// Returns a Price matching position 7.
		const string __id = "component7.()Lcom/revenuecat/purchases/models/Price;";
		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
		// Wraps the Java Price object.
		return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.Price> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonStoreProduct']/method[@name='component8' and count(parameter)=0]"
	[Register ("component8", "()Lcom/revenuecat/purchases/models/SubscriptionOptions;", "")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "trimming not supported")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "trimming not supported")]
	public unsafe global::Com.Revenuecat.Purchases.Models.SubscriptionOptions? Component8 ()
	{
		// Returns the SubscriptionOptions object matching position 8.
		const string __id = "component8.()Lcom/revenuecat/purchases/models/SubscriptionOptions;";
		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
		// Wraps the Java collection object and takes over its reference.
		return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.SubscriptionOptions> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonStoreProduct']/method[@name='component9' and count(parameter)=0]"
	[Register ("component9", "()Lcom/revenuecat/purchases/models/SubscriptionOption;", "")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "trimming not supported")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "trimming not supported")]
	public unsafe global::Com.Revenuecat.Purchases.Models.ISubscriptionOption? Component9 ()
	{
		// Returns the subscription option matching position 9, wrapped as the ISubscriptionOption
		// interface.
		const string __id = "component9.()Lcom/revenuecat/purchases/models/SubscriptionOption;";
		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
		// GetObject is asked for the interface type, so the returned wrapper is typed as
		// ISubscriptionOption.
		return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.ISubscriptionOption> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonStoreProduct']/method[@name='copy' and count(parameter)=13 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.revenuecat.purchases.ProductType'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='com.revenuecat.purchases.models.Period'] and parameter[7][@type='com.revenuecat.purchases.models.Price'] and parameter[8][@type='com.revenuecat.purchases.models.SubscriptionOptions'] and parameter[9][@type='com.revenuecat.purchases.models.SubscriptionOption'] and parameter[10][@type='java.lang.String'] and parameter[11][@type='com.revenuecat.purchases.models.Period'] and parameter[12][@type='org.json.JSONObject'] and parameter[13][@type='com.revenuecat.purchases.PresentedOfferingContext']]"
	[Register ("copy", "(Ljava/lang/String;Lcom/revenuecat/purchases/ProductType;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/models/Period;Lcom/revenuecat/purchases/models/Price;Lcom/revenuecat/purchases/models/SubscriptionOptions;Lcom/revenuecat/purchases/models/SubscriptionOption;Ljava/lang/String;Lcom/revenuecat/purchases/models/Period;Lorg/json/JSONObject;Lcom/revenuecat/purchases/PresentedOfferingContext;)Lcom/revenuecat/purchases/amazon/AmazonStoreProduct;", "")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "trimming not supported")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "trimming not supported")]
	public unsafe global::Com.Revenuecat.Purchases.Amazon.AmazonStoreProduct? Copy (string? id, global::Com.Revenuecat.Purchases.ProductType? type, string? name, string? title, string? description, global::Com.Revenuecat.Purchases.Models.Period? period, global::Com.Revenuecat.Purchases.Models.Price? price, global::Com.Revenuecat.Purchases.Models.SubscriptionOptions? subscriptionOptions, global::Com.Revenuecat.Purchases.Models.ISubscriptionOption? defaultOption, string? iconUrl, global::Com.Revenuecat.Purchases.Models.Period? freeTrialPeriod, global::Org.Json.JSONObject? originalProductJSON, global::Com.Revenuecat.Purchases.PresentedOfferingContext? presentedOfferingContext)
	{
		// Calls the Java copy method with all thirteen values and wraps the new Java object it
		// returns as an AmazonStoreProduct. Nothing is filled in on the managed side: a null
		// argument goes to Java as null and is not replaced with this instance's current value.
		IntPtr native_id = global::Android.Runtime.JNIEnv.NewString (id);
		IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
		IntPtr native_title = global::Android.Runtime.JNIEnv.NewString (title);
		IntPtr native_description = global::Android.Runtime.JNIEnv.NewString (description);
		IntPtr native_iconUrl = global::Android.Runtime.JNIEnv.NewString (iconUrl);
		// As in the constructors, the five string references exist before the try, so the finally
		// block can release all of them.
		try {
			// Thirteen slots in the same order as the context-taking constructor. The slot order
			// must match the copy signature in __id.
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [13];
			__args [0] = new global::Java.Interop.JniArgumentValue (native_id);
			__args [1] = new global::Java.Interop.JniArgumentValue ((type == null) ? IntPtr.Zero : ((global::Java.Lang.Object) type).Handle);
			__args [2] = new global::Java.Interop.JniArgumentValue (native_name);
			__args [3] = new global::Java.Interop.JniArgumentValue (native_title);
			__args [4] = new global::Java.Interop.JniArgumentValue (native_description);
			__args [5] = new global::Java.Interop.JniArgumentValue ((period == null) ? IntPtr.Zero : period.Handle);
			__args [6] = new global::Java.Interop.JniArgumentValue ((price == null) ? IntPtr.Zero : price.Handle);
			__args [7] = new global::Java.Interop.JniArgumentValue ((subscriptionOptions == null) ? IntPtr.Zero : subscriptionOptions.Handle);
			// The same interface cast precondition applies: defaultOption must derive from
			// Java.Lang.Object.
			__args [8] = new global::Java.Interop.JniArgumentValue ((defaultOption == null) ? IntPtr.Zero : ((global::Java.Lang.Object) defaultOption).Handle);
			__args [9] = new global::Java.Interop.JniArgumentValue (native_iconUrl);
			__args [10] = new global::Java.Interop.JniArgumentValue ((freeTrialPeriod == null) ? IntPtr.Zero : freeTrialPeriod.Handle);
			__args [11] = new global::Java.Interop.JniArgumentValue ((originalProductJSON == null) ? IntPtr.Zero : ((global::Java.Lang.Object) originalProductJSON).Handle);
			// The context object fills the last slot, so copy always receives an explicit context
			// value, or null.
			__args [12] = new global::Java.Interop.JniArgumentValue ((presentedOfferingContext == null) ? IntPtr.Zero : presentedOfferingContext.Handle);
			// The key includes the return type, the AmazonStoreProduct class, after the parameter
			// list. Both parts must match the Java method for the lookup to succeed.
			var __id = "copy.(Ljava/lang/String;Lcom/revenuecat/purchases/ProductType;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/models/Period;Lcom/revenuecat/purchases/models/Price;Lcom/revenuecat/purchases/models/SubscriptionOptions;Lcom/revenuecat/purchases/models/SubscriptionOption;Ljava/lang/String;Lcom/revenuecat/purchases/models/Period;Lorg/json/JSONObject;Lcom/revenuecat/purchases/PresentedOfferingContext;)Lcom/revenuecat/purchases/amazon/AmazonStoreProduct;";
			// Nonvirtual call on this instance, with the packed arguments. The original Java
			// object is passed only as the target and is not changed by this call.
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
			// Wraps the returned reference with TransferLocalRef. The result is a distinct wrapper
			// around the object Java returned, not this wrapper.
			return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Amazon.AmazonStoreProduct> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			// Releases the five string references even when copy throws. The returned object's
			// reference belongs to the wrapper from GetObject.
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_id);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_title);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_description);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_iconUrl);
			// Eight object wrappers are kept alive until Java has finished reading their handles.
			GC.KeepAlive (type);
			GC.KeepAlive (period);
			GC.KeepAlive (price);
			GC.KeepAlive (subscriptionOptions);
			GC.KeepAlive (defaultOption);
			GC.KeepAlive (freeTrialPeriod);
			GC.KeepAlive (originalProductJSON);
			GC.KeepAlive (presentedOfferingContext);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonStoreProduct']/method[@name='copyWithOfferingId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
	[Register ("copyWithOfferingId", "(Ljava/lang/String;)Lcom/revenuecat/purchases/models/StoreProduct;", "")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "trimming not supported")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "trimming not supported")]
	[global::System.Obsolete ("deprecated")]
	public unsafe global::Com.Revenuecat.Purchases.Models.IStoreProduct? CopyWithOfferingId (string? offeringId)
	{
		// Obsolete: passes one offering identifier string and wraps the Java result as
		// IStoreProduct, because the signature returns the general product model and not this
		// concrete class.
		IntPtr native_offeringId = global::Android.Runtime.JNIEnv.NewString (offeringId);
		try {
			// One slot, holding the string reference created just above.
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue (native_offeringId);
			const string __id = "copyWithOfferingId.(Ljava/lang/String;)Lcom/revenuecat/purchases/models/StoreProduct;";
			// Virtual call, unlike Copy, which uses a nonvirtual call.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
			// A null Java result gives null. Otherwise the caller gets an interface wrapper whose
			// concrete Java class is decided by Java.
			return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.IStoreProduct> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			// The only reference this method creates is deleted here, whether or not the call
			// succeeded.
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_offeringId);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonStoreProduct']/method[@name='copyWithPresentedOfferingContext' and count(parameter)=1 and parameter[1][@type='com.revenuecat.purchases.PresentedOfferingContext']]"
	[Register ("copyWithPresentedOfferingContext", "(Lcom/revenuecat/purchases/PresentedOfferingContext;)Lcom/revenuecat/purchases/models/StoreProduct;", "")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "trimming not supported")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "trimming not supported")]
	public unsafe global::Com.Revenuecat.Purchases.Models.IStoreProduct? CopyWithPresentedOfferingContext (global::Com.Revenuecat.Purchases.PresentedOfferingContext? presentedOfferingContext)
	{
		// Takes a single object argument, so there are no strings to convert and the finally block
		// only keeps the context wrapper alive.
		const string __id = "copyWithPresentedOfferingContext.(Lcom/revenuecat/purchases/PresentedOfferingContext;)Lcom/revenuecat/purchases/models/StoreProduct;";
		try {
			// A one-slot array for the context handle.
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			// A null context goes to Java as null, since IntPtr.Zero is passed.
			__args [0] = new global::Java.Interop.JniArgumentValue ((presentedOfferingContext == null) ? IntPtr.Zero : presentedOfferingContext.Handle);
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
			// The result is wrapped as IStoreProduct and its local reference taken over.
			return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.IStoreProduct> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			// Keeps the context wrapper reachable until Java has returned, so its handle stays
			// valid during the call.
			GC.KeepAlive (presentedOfferingContext);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonStoreProduct']/method[@name='formattedPricePerMonth' and count(parameter)=1 and parameter[1][@type='java.util.Locale']]"
	[Register ("formattedPricePerMonth", "(Ljava/util/Locale;)Ljava/lang/String;", "")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "trimming not supported")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "trimming not supported")]
	public unsafe string? FormattedPricePerMonth (global::Java.Util.Locale? locale)
	{
		// Passes a Java Locale handle and returns the string Java builds. No formatting is done on
		// the managed side.
		const string __id = "formattedPricePerMonth.(Ljava/util/Locale;)Ljava/lang/String;";
		try {
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			// Locale is cast to Java.Lang.Object only to read Handle, and a null locale is passed
			// as Java null.
			__args [0] = new global::Java.Interop.JniArgumentValue ((locale == null) ? IntPtr.Zero : ((global::Java.Lang.Object) locale).Handle);
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
			// Converts the formatted Java string and takes over its reference.
			return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			// Keeps the locale wrapper alive for the duration of the Java call.
			GC.KeepAlive (locale);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonStoreProduct']/method[@name='pricePerMonth' and count(parameter)=1 and parameter[1][@type='java.util.Locale']]"
	[Register ("pricePerMonth", "(Ljava/util/Locale;)Lcom/revenuecat/purchases/models/Price;", "")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "trimming not supported")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "trimming not supported")]
	public unsafe global::Com.Revenuecat.Purchases.Models.Price? PricePerMonth (global::Java.Util.Locale? locale)
	{
		// Asks Java for a Price per month for the given locale. Any conversion from the product's
		// own period happens in Java, not here.
		const string __id = "pricePerMonth.(Ljava/util/Locale;)Lcom/revenuecat/purchases/models/Price;";
		try {
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			// The locale handle is the only argument, and null becomes IntPtr.Zero.
			__args [0] = new global::Java.Interop.JniArgumentValue ((locale == null) ? IntPtr.Zero : ((global::Java.Lang.Object) locale).Handle);
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
			// A null result from Java gives a null Price.
			return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.Price> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			// Keeps the locale wrapper reachable until the call returns.
			GC.KeepAlive (locale);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonStoreProduct']/method[@name='pricePerWeek' and count(parameter)=1 and parameter[1][@type='java.util.Locale']]"
	[Register ("pricePerWeek", "(Ljava/util/Locale;)Lcom/revenuecat/purchases/models/Price;", "")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "trimming not supported")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "trimming not supported")]
	public unsafe global::Com.Revenuecat.Purchases.Models.Price? PricePerWeek (global::Java.Util.Locale? locale)
	{
		// Same pattern as PricePerMonth, calling pricePerWeek. Only the method name in __id
		// differs, so a wrong name there would call the wrong period's price.
		const string __id = "pricePerWeek.(Ljava/util/Locale;)Lcom/revenuecat/purchases/models/Price;";
		try {
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			// One slot, the locale handle or IntPtr.Zero.
			__args [0] = new global::Java.Interop.JniArgumentValue ((locale == null) ? IntPtr.Zero : ((global::Java.Lang.Object) locale).Handle);
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
			// Wraps the returned Java Price object.
			return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.Price> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			// Keeps the locale wrapper alive until the call returns.
			GC.KeepAlive (locale);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonStoreProduct']/method[@name='pricePerYear' and count(parameter)=1 and parameter[1][@type='java.util.Locale']]"
	[Register ("pricePerYear", "(Ljava/util/Locale;)Lcom/revenuecat/purchases/models/Price;", "")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "trimming not supported")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "trimming not supported")]
	public unsafe global::Com.Revenuecat.Purchases.Models.Price? PricePerYear (global::Java.Util.Locale? locale)
	{
		// Calls pricePerYear with the locale and returns Java's Price, following the same steps as
		// the weekly and monthly variants.
		const string __id = "pricePerYear.(Ljava/util/Locale;)Lcom/revenuecat/purchases/models/Price;";
		try {
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			// The locale handle, or IntPtr.Zero for null, goes in the single slot.
			__args [0] = new global::Java.Interop.JniArgumentValue ((locale == null) ? IntPtr.Zero : ((global::Java.Lang.Object) locale).Handle);
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
			// The returned Price wrapper takes over the local reference.
			return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.Price> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			// Keeps the locale wrapper alive past the Java call, as in the other locale methods.
			GC.KeepAlive (locale);
		}
	}
}
