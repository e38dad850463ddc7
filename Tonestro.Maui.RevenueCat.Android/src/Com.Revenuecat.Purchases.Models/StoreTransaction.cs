/*
 * Lets managed code create a Java store-transaction object and read its fields through JNI. Every
 * member goes through the static _members table, which finds Java constructors and methods by
 * their name-and-signature strings. The constructors turn managed arguments into JNI references,
 * have the runtime create the Java instance, bind its handle to this wrapper, then free the
 * temporary references. Each getter and method calls the matching Java method on every access and
 * wraps whatever reference comes back. The wrapper itself keeps no field state beyond the
 * inherited handle.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Android.Runtime;
using Java.Interop;

namespace Com.Revenuecat.Purchases.Models {
	/// <summary>
	/// Binds this type to the Java class path given here; DoNotGenerateAcw tells the build not to
	/// emit a Java callable wrapper for it, since the Java class already exists.
	/// </summary>
	[global::Android.Runtime.Register ("com/revenuecat/purchases/models/StoreTransaction", DoNotGenerateAcw=true)]
	public sealed class StoreTransaction : global::Java.Lang.Object, global::Android.OS.IParcelable {
		/// <summary>
		/// Returns the JNI class reference resolved by _members; the new modifier hides the base
		/// class member of the same name.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// The base Java.Lang.Object uses this table for method lookup, so returning anything other
		/// than _members would send calls to the wrong Java class.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Gives the base class the Java class handle of this exact type so the runtime can compare
		/// it against the class of the wrapped instance when dispatching.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// The managed counterpart of ThresholdClass, taken from the same peer table so the two
		/// always describe the same type.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Created once per type and shared by all instances; the string must match the Java class
		/// path exactly, because every constructor and getter resolves its Java method through it
		/// by string id.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/models/StoreTransaction", typeof (StoreTransaction));

		/// <summary>
		/// Used when the runtime wraps an existing Java reference instead of constructing a new
		/// object; transfer states whether this wrapper takes over ownership of that reference.
		/// </summary>
		internal StoreTransaction (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		/// <summary>
		/// The JNI signature lists the fifteen Java parameters in order, and the argument array
		/// filled below must follow that same order slot for slot.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/util/List;Lcom/revenuecat/purchases/ProductType;JLjava/lang/String;Lcom/revenuecat/purchases/models/PurchaseState;Ljava/lang/Boolean;Ljava/lang/String;Lorg/json/JSONObject;Lcom/revenuecat/purchases/PresentedOfferingContext;Ljava/lang/String;Lcom/revenuecat/purchases/models/PurchaseType;Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/ReplacementMode;)V", "")]
		public unsafe StoreTransaction (string? orderId, global::System.Collections.Generic.IList<string?> productIds, global::Com.Revenuecat.Purchases.ProductType? productType, long purchaseTime, string? purchaseToken, global::Com.Revenuecat.Purchases.Models.PurchaseState? purchaseState, global::Java.Lang.Boolean? isAutoRenewing, string? signature, global::Org.Json.JSONObject? originalJson, global::Com.Revenuecat.Purchases.PresentedOfferingContext? presentedOfferingContext, string? storeUserID, global::Com.Revenuecat.Purchases.Models.PurchaseType? type, string? subscriptionOptionId, string? marketplace, global::Com.Revenuecat.Purchases.IReplacementMode? replacementMode)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Handle is only non-zero here if the runtime has already bound this wrapper to a Java
			// instance, so nothing more is created in that case.
			if (Handle != IntPtr.Zero)
				return;

			// Each managed string becomes a new JNI local reference that this constructor owns and
			// must delete; a null string becomes a zero handle, which Java receives as null.
			IntPtr native_orderId = JNIEnv.NewString (orderId);
			// The managed list is turned into a new local reference to a Java list, which is
			// released in the finally block together with the strings.
			IntPtr native_productIds = global::Android.Runtime.JavaList<string?>.ToLocalJniHandle (productIds);
			IntPtr native_purchaseToken = JNIEnv.NewString (purchaseToken);
			IntPtr native_signature = JNIEnv.NewString (signature);
			IntPtr native_storeUserID = JNIEnv.NewString (storeUserID);
			IntPtr native_subscriptionOptionId = JNIEnv.NewString (subscriptionOptionId);
			IntPtr native_marketplace = JNIEnv.NewString (marketplace);
			try {
				// Fifteen stack slots, one per Java parameter; stack memory keeps the raw handles
				// in one place for the call without allocating on the managed heap.
				JniArgumentValue* __args = stackalloc JniArgumentValue [15];
				__args [0] = new JniArgumentValue (native_orderId);
				__args [1] = new JniArgumentValue (native_productIds);
				// Wrapper arguments pass their existing handles without making new references, so
				// they are not deleted afterwards; a null wrapper becomes a zero handle, which
				// Java sees as null.
				__args [2] = new JniArgumentValue (productType == null ? IntPtr.Zero : ((global::Java.Lang.Object) productType).Handle);
				// The purchase time goes in as a primitive long, matching the J in the signature,
				// so no reference is created or freed for it.
				__args [3] = new JniArgumentValue (purchaseTime);
				__args [4] = new JniArgumentValue (native_purchaseToken);
				__args [5] = new JniArgumentValue (purchaseState == null ? IntPtr.Zero : ((global::Java.Lang.Object) purchaseState).Handle);
				__args [6] = new JniArgumentValue (isAutoRenewing == null ? IntPtr.Zero : ((global::Java.Lang.Object) isAutoRenewing).Handle);
				__args [7] = new JniArgumentValue (native_signature);
				__args [8] = new JniArgumentValue (originalJson == null ? IntPtr.Zero : ((global::Java.Lang.Object) originalJson).Handle);
				// No cast is needed here, because the declared parameter type already exposes
				// Handle directly.
				__args [9] = new JniArgumentValue (presentedOfferingContext == null ? IntPtr.Zero : presentedOfferingContext.Handle);
				__args [10] = new JniArgumentValue (native_storeUserID);
				__args [11] = new JniArgumentValue (type == null ? IntPtr.Zero : ((global::Java.Lang.Object) type).Handle);
				__args [12] = new JniArgumentValue (native_subscriptionOptionId);
				__args [13] = new JniArgumentValue (native_marketplace);
				__args [14] = new JniArgumentValue (replacementMode == null ? IntPtr.Zero : ((global::Java.Lang.Object) replacementMode).Handle);
				// StartCreateInstance picks the Java constructor by the exact signature string and
				// uses this object's runtime type to choose the Java class to instantiate.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/util/List;Lcom/revenuecat/purchases/ProductType;JLjava/lang/String;Lcom/revenuecat/purchases/models/PurchaseState;Ljava/lang/Boolean;Ljava/lang/String;Lorg/json/JSONObject;Lcom/revenuecat/purchases/PresentedOfferingContext;Ljava/lang/String;Lcom/revenuecat/purchases/models/PurchaseType;Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/ReplacementMode;)V", ((object) this).GetType (), __args);
				// SetHandle takes over the returned local reference, so the wrapper owns the new
				// Java object before FinishCreateInstance runs the constructor with the same
				// fifteen arguments.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/util/List;Lcom/revenuecat/purchases/ProductType;JLjava/lang/String;Lcom/revenuecat/purchases/models/PurchaseState;Ljava/lang/Boolean;Ljava/lang/String;Lorg/json/JSONObject;Lcom/revenuecat/purchases/PresentedOfferingContext;Ljava/lang/String;Lcom/revenuecat/purchases/models/PurchaseType;Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/ReplacementMode;)V", this, __args);
			} finally {
				// The temporary references are deleted in finally so they are released even if
				// construction throws; JNI local reference slots are limited, and leaked ones pile
				// up until the native frame returns.
				JNIEnv.DeleteLocalRef (native_orderId);
				JNIEnv.DeleteLocalRef (native_productIds);
				JNIEnv.DeleteLocalRef (native_purchaseToken);
				JNIEnv.DeleteLocalRef (native_signature);
				JNIEnv.DeleteLocalRef (native_storeUserID);
				JNIEnv.DeleteLocalRef (native_subscriptionOptionId);
				JNIEnv.DeleteLocalRef (native_marketplace);
				// __args holds only raw handles, so each wrapper argument is kept reachable until
				// after the Java call; without this, the GC could collect a wrapper and release
				// its Java reference while the constructor still uses it.
				GC.KeepAlive (productIds);
				GC.KeepAlive (productType);
				GC.KeepAlive (purchaseState);
				GC.KeepAlive (isAutoRenewing);
				GC.KeepAlive (originalJson);
				GC.KeepAlive (presentedOfferingContext);
				GC.KeepAlive (type);
				GC.KeepAlive (replacementMode);
			}
		}

		/// <summary>
		/// Deprecated overload that matches the constructor above except at slot 9, where the Java
		/// parameter is a plain string rather than a context object, so a different Java
		/// constructor is chosen.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/util/List;Lcom/revenuecat/purchases/ProductType;JLjava/lang/String;Lcom/revenuecat/purchases/models/PurchaseState;Ljava/lang/Boolean;Ljava/lang/String;Lorg/json/JSONObject;Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/models/PurchaseType;Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/ReplacementMode;)V", "")]
		[global::System.Obsolete ("deprecated")]
		public unsafe StoreTransaction (string? orderId, global::System.Collections.Generic.IList<string?> productIds, global::Com.Revenuecat.Purchases.ProductType? productType, long purchaseTime, string? purchaseToken, global::Com.Revenuecat.Purchases.Models.PurchaseState? purchaseState, global::Java.Lang.Boolean? isAutoRenewing, string? signature, global::Org.Json.JSONObject? originalJson, string? presentedOfferingContext, string? storeUserID, global::Com.Revenuecat.Purchases.Models.PurchaseType? type, string? subscriptionOptionId, string? marketplace, global::Com.Revenuecat.Purchases.IReplacementMode? replacementMode)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_orderId = JNIEnv.NewString (orderId);
			IntPtr native_productIds = global::Android.Runtime.JavaList<string?>.ToLocalJniHandle (productIds);
			IntPtr native_purchaseToken = JNIEnv.NewString (purchaseToken);
			IntPtr native_signature = JNIEnv.NewString (signature);
			// The string named presentedOfferingContext is converted like the other strings and
			// ends up in slot 9 as a string argument.
			IntPtr native_presentedOfferingIdentifier = JNIEnv.NewString (presentedOfferingContext);
			IntPtr native_storeUserID = JNIEnv.NewString (storeUserID);
			IntPtr native_subscriptionOptionId = JNIEnv.NewString (subscriptionOptionId);
			IntPtr native_marketplace = JNIEnv.NewString (marketplace);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [15];
				__args [0] = new JniArgumentValue (native_orderId);
				__args [1] = new JniArgumentValue (native_productIds);
				__args [2] = new JniArgumentValue (productType == null ? IntPtr.Zero : ((global::Java.Lang.Object) productType).Handle);
				__args [3] = new JniArgumentValue (purchaseTime);
				__args [4] = new JniArgumentValue (native_purchaseToken);
				__args [5] = new JniArgumentValue (purchaseState == null ? IntPtr.Zero : ((global::Java.Lang.Object) purchaseState).Handle);
				__args [6] = new JniArgumentValue (isAutoRenewing == null ? IntPtr.Zero : ((global::Java.Lang.Object) isAutoRenewing).Handle);
				__args [7] = new JniArgumentValue (native_signature);
				__args [8] = new JniArgumentValue (originalJson == null ? IntPtr.Zero : ((global::Java.Lang.Object) originalJson).Handle);
				__args [9] = new JniArgumentValue (native_presentedOfferingIdentifier);
				__args [10] = new JniArgumentValue (native_storeUserID);
				__args [11] = new JniArgumentValue (type == null ? IntPtr.Zero : ((global::Java.Lang.Object) type).Handle);
				__args [12] = new JniArgumentValue (native_subscriptionOptionId);
				__args [13] = new JniArgumentValue (native_marketplace);
				__args [14] = new JniArgumentValue (replacementMode == null ? IntPtr.Zero : ((global::Java.Lang.Object) replacementMode).Handle);
				// Only the ninth type in this signature differs from the first constructor's, and
				// that alone decides which Java constructor runs.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/util/List;Lcom/revenuecat/purchases/ProductType;JLjava/lang/String;Lcom/revenuecat/purchases/models/PurchaseState;Ljava/lang/Boolean;Ljava/lang/String;Lorg/json/JSONObject;Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/models/PurchaseType;Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/ReplacementMode;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/util/List;Lcom/revenuecat/purchases/ProductType;JLjava/lang/String;Lcom/revenuecat/purchases/models/PurchaseState;Ljava/lang/Boolean;Ljava/lang/String;Lorg/json/JSONObject;Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/models/PurchaseType;Ljava/lang/String;Ljava/lang/String;Lcom/revenuecat/purchases/ReplacementMode;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_orderId);
				JNIEnv.DeleteLocalRef (native_productIds);
				JNIEnv.DeleteLocalRef (native_purchaseToken);
				JNIEnv.DeleteLocalRef (native_signature);
				// This string's local reference is freed like the others; it gets no KeepAlive
				// because the managed string was already copied into the new Java string.
				JNIEnv.DeleteLocalRef (native_presentedOfferingIdentifier);
				JNIEnv.DeleteLocalRef (native_storeUserID);
				JNIEnv.DeleteLocalRef (native_subscriptionOptionId);
				JNIEnv.DeleteLocalRef (native_marketplace);
				GC.KeepAlive (productIds);
				GC.KeepAlive (productType);
				GC.KeepAlive (purchaseState);
				GC.KeepAlive (isAutoRenewing);
				GC.KeepAlive (originalJson);
				GC.KeepAlive (type);
				GC.KeepAlive (replacementMode);
			}
		}

		/// <summary>
		/// Each read is a fresh non-virtual Java call; GetString with TransferLocalRef turns the
		/// result into a managed string and frees the local reference, and a Java null comes back
		/// as null.
		/// </summary>
		public unsafe string? Marketplace {
			[global::Android.Runtime.Register ("getMarketplace", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getMarketplace.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Works the same way as Marketplace: one Java call per read, with the returned local
		/// reference consumed by GetString.
		/// </summary>
		public unsafe string? OrderId {
			[global::Android.Runtime.Register ("getOrderId", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getOrderId.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// GetObject wraps the returned reference in a JSONObject wrapper, taking ownership of the
		/// local reference; a null Java result yields null.
		/// </summary>
		public unsafe global::Org.Json.JSONObject? OriginalJson {
			[global::Android.Runtime.Register ("getOriginalJson", "()Lorg/json/JSONObject;", "")]
			get {
				const string __id = "getOriginalJson.()Lorg/json/JSONObject;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Returns the context object passed to the first constructor as a wrapper; the deprecated
		/// constructor supplied a string for this position instead.
		/// </summary>
		public unsafe global::Com.Revenuecat.Purchases.PresentedOfferingContext? PresentedOfferingContext {
			[global::Android.Runtime.Register ("getPresentedOfferingContext", "()Lcom/revenuecat/purchases/PresentedOfferingContext;", "")]
			get {
				const string __id = "getPresentedOfferingContext.()Lcom/revenuecat/purchases/PresentedOfferingContext;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PresentedOfferingContext> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Reads the string form through its own Java getter; it is kept beside
		/// PresentedOfferingContext for callers that still use the deprecated string form.
		/// </summary>
		[global::System.Obsolete ("deprecated")]
		public unsafe string? PresentedOfferingIdentifier {
			[global::Android.Runtime.Register ("getPresentedOfferingIdentifier", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getPresentedOfferingIdentifier.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// FromJniHandle wraps the returned Java list as an IList of strings and takes ownership of
		/// the local reference; a null Java list gives null.
		/// </summary>
		public unsafe global::System.Collections.Generic.IList<string?>? ProductIds {
			[global::Android.Runtime.Register ("getProductIds", "()Ljava/util/List;", "")]
			get {
				const string __id = "getProductIds.()Ljava/util/List;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JavaList<string?>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The returned state is wrapped with GetObject, so each read calls Java again.
		/// </summary>
		public unsafe global::Com.Revenuecat.Purchases.Models.PurchaseState? PurchaseState {
			[global::Android.Runtime.Register ("getPurchaseState", "()Lcom/revenuecat/purchases/models/PurchaseState;", "")]
			get {
				const string __id = "getPurchaseState.()Lcom/revenuecat/purchases/models/PurchaseState;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.PurchaseState> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Returns a primitive long straight from the Java call, so no reference has to be
		/// converted or released.
		/// </summary>
		public unsafe long PurchaseTime {
			[global::Android.Runtime.Register ("getPurchaseTime", "()J", "")]
			get {
				const string __id = "getPurchaseTime.()J";
				return _members.InstanceMethods.InvokeNonvirtualInt64Method (__id, this, null);
			}
		}

		/// <summary>
		/// Same string path as the other getters: one Java call per read, with the local reference
		/// freed by GetString.
		/// </summary>
		public unsafe string? PurchaseToken {
			[global::Android.Runtime.Register ("getPurchaseToken", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getPurchaseToken.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Not the same as the Type property: this reads the Java PurchaseType, whereas Type reads
		/// the ProductType given to the constructor's third parameter.
		/// </summary>
		public unsafe global::Com.Revenuecat.Purchases.Models.PurchaseType? PurchaseType {
			[global::Android.Runtime.Register ("getPurchaseType", "()Lcom/revenuecat/purchases/models/PurchaseType;", "")]
			get {
				const string __id = "getPurchaseType.()Lcom/revenuecat/purchases/models/PurchaseType;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.PurchaseType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The result is wrapped as the IReplacementMode interface type, because the Java getter
		/// returns the ReplacementMode interface rather than a concrete class.
		/// </summary>
		public unsafe global::Com.Revenuecat.Purchases.IReplacementMode? ReplacementMode {
			[global::Android.Runtime.Register ("getReplacementMode", "()Lcom/revenuecat/purchases/ReplacementMode;", "")]
			get {
				const string __id = "getReplacementMode.()Lcom/revenuecat/purchases/ReplacementMode;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.IReplacementMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Each read fetches a new copy of the Java string; null stays null.
		/// </summary>
		public unsafe string? Signature {
			[global::Android.Runtime.Register ("getSignature", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getSignature.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Deprecated list getter that reads through its own Java method and is wrapped the same
		/// way as ProductIds.
		/// </summary>
		[global::System.Obsolete ("deprecated")]
		public unsafe global::System.Collections.Generic.IList<string?>? Skus {
			[global::Android.Runtime.Register ("getSkus", "()Ljava/util/List;", "")]
			get {
				const string __id = "getSkus.()Ljava/util/List;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JavaList<string?>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Comes from the storeUserID constructor argument and uses the same string conversion as
		/// the other getters.
		/// </summary>
		public unsafe string? StoreUserID {
			[global::Android.Runtime.Register ("getStoreUserID", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getStoreUserID.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The result goes through GetString with TransferLocalRef, so the Java local reference is
		/// released on every read.
		/// </summary>
		public unsafe string? SubscriptionOptionId {
			[global::Android.Runtime.Register ("getSubscriptionOptionId", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getSubscriptionOptionId.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Backed by the Java getType method, which returns the ProductType; for the PurchaseType
		/// value use the PurchaseType property.
		/// </summary>
		public unsafe global::Com.Revenuecat.Purchases.ProductType? Type {
			[global::Android.Runtime.Register ("getType", "()Lcom/revenuecat/purchases/ProductType;", "")]
			get {
				const string __id = "getType.()Lcom/revenuecat/purchases/ProductType;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.ProductType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Part of the parcelable contract; unlike the getters it is called through the
		/// abstract-method path, so Java dispatches it virtually on the object's actual class.
		/// </summary>
		[global::Android.Runtime.Register ("describeContents", "()I", "")]
		public unsafe int DescribeContents ()
		{
			const string __id = "describeContents.()I";
			return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
		}

		/// <summary>
		/// Returns a boxed Java Boolean that can be null, so callers must handle three outcomes:
		/// true, false and no value.
		/// </summary>
		[global::Android.Runtime.Register ("isAutoRenewing", "()Ljava/lang/Boolean;", "")]
		public unsafe global::Java.Lang.Boolean? IsAutoRenewing ()
		{
			const string __id = "isAutoRenewing.()Ljava/lang/Boolean;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[global::Android.Runtime.Register ("writeToParcel", "(Landroid/os/Parcel;I)V", "")]
		public unsafe void WriteToParcel (global::Android.OS.Parcel? p0, global::Android.OS.ParcelableWriteFlags p1)
		{
			const string __id = "writeToParcel.(Landroid/os/Parcel;I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((int) p1);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Keeps the parcel wrapper reachable until the Java call returns, because only its
				// raw handle was placed in the argument array.
				GC.KeepAlive (p0);
			}
		}
	}
}
