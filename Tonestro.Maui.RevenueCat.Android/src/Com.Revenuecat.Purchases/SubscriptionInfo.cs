/*
 * Wraps a Java com.revenuecat.purchases.SubscriptionInfo object so .NET code can create one and
 * read its values through JNI. Every member goes through the static _members table, which resolves
 * the Java class and looks up constructor and method IDs by the JNI signature strings written in
 * each member. Each public constructor turns its .NET arguments into raw JNI values, has the Java
 * object created, binds it to this managed instance, and then releases the temporary string
 * references it made. Each property getter calls one Java getter without virtual dispatch and
 * converts or wraps the returned value, handing off the local JNI reference in the process.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Revenuecat.Purchases {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='SubscriptionInfo']"
	[global::Android.Runtime.Register ("com/revenuecat/purchases/SubscriptionInfo", DoNotGenerateAcw=true)]
	public sealed unsafe class SubscriptionInfo : global::Java.Lang.Object {
		/// <summary>
		/// Shared by all instances and members. The Java class name here must match the one in the
		/// Register attribute above, because every later constructor and method lookup resolves
		/// against this class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/SubscriptionInfo", typeof (SubscriptionInfo));

		/// <summary>
		/// Hides the inherited class_ref so code in this assembly gets the SubscriptionInfo class
		/// reference rather than a base class's. The handle belongs to _members, so callers must
		/// not delete it.
		/// </summary>
		internal new static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the base Java.Lang.Object the same member table, so any JNI calls it makes for
		/// this instance resolve against SubscriptionInfo and not a base class.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, tells the base class which Java class and managed type this
		/// binding stands for. Both read from _members, so they always describe the same type.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference instead of creating a new Java object. The transfer
		/// value decides whether this wrapper takes over the given reference or leaves it with the
		/// caller. The runtime uses this signature when a Java SubscriptionInfo reaches .NET code
		/// without a wrapper.
		/// </summary>
		internal SubscriptionInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='SubscriptionInfo']/constructor[@name='SubscriptionInfo' and count(parameter)=14 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Date'] and parameter[3][@type='java.util.Date'] and parameter[4][@type='java.util.Date'] and parameter[5][@type='com.revenuecat.purchases.Store'] and parameter[6][@type='java.util.Date'] and parameter[7][@type='boolean'] and parameter[8][@type='java.util.Date'] and parameter[9][@type='java.util.Date'] and parameter[10][@type='com.revenuecat.purchases.OwnershipType'] and parameter[11][@type='com.revenuecat.purchases.PeriodType'] and parameter[12][@type='java.util.Date'] and parameter[13][@type='java.lang.String'] and parameter[14][@type='java.util.Date']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/util/Date;Ljava/util/Date;Ljava/util/Date;Lcom/revenuecat/purchases/Store;Ljava/util/Date;ZLjava/util/Date;Ljava/util/Date;Lcom/revenuecat/purchases/OwnershipType;Lcom/revenuecat/purchases/PeriodType;Ljava/util/Date;Ljava/lang/String;Ljava/util/Date;)V", "")]
		[global::System.Obsolete ("deprecated")]
		public unsafe SubscriptionInfo (string? productIdentifier, global::Java.Util.Date? purchaseDate, global::Java.Util.Date? originalPurchaseDate, global::Java.Util.Date? expiresDate, global::Com.Revenuecat.Purchases.Store? store, global::Java.Util.Date? unsubscribeDetectedAt, bool isSandbox, global::Java.Util.Date? billingIssuesDetectedAt, global::Java.Util.Date? gracePeriodExpiresDate, global::Com.Revenuecat.Purchases.OwnershipType? ownershipType, global::Com.Revenuecat.Purchases.PeriodType? periodType, global::Java.Util.Date? refundedAt, string? storeTransactionId, global::Java.Util.Date? requestDate) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call passes IntPtr.Zero, so a non-zero Handle here means a Java object is
			// already bound to this instance. Returning early stops a second Java object from
			// being created and attached over the first.
			if (Handle != IntPtr.Zero)
				return;

			// Java strings are the only arguments that need new local references. They are made
			// before the try block and deleted in finally, so no path through the constructor,
			// including a throwing one, keeps them after it returns.
			var native_productIdentifier = JNIEnv.NewString (productIdentifier);
			var native_storeTransactionId = JNIEnv.NewString (storeTransactionId);
			try {
				// Fourteen slots, one per entry in the JNI descriptor. Count and order must match
				// the descriptor exactly. For example, slot 4 has to hold the Store handle because
				// the fifth descriptor entry is Lcom/revenuecat/purchases/Store;.
				JniArgumentValue* __args = stackalloc JniArgumentValue [14];
				__args [0] = new JniArgumentValue (native_productIdentifier);
				// Object arguments pass only their raw handle, and a null wrapper becomes a zero
				// handle, which Java receives as null. Because only the handle travels, the
				// wrappers themselves are kept reachable in the finally block.
				__args [1] = new JniArgumentValue ((purchaseDate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) purchaseDate).Handle);
				__args [2] = new JniArgumentValue ((originalPurchaseDate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) originalPurchaseDate).Handle);
				__args [3] = new JniArgumentValue ((expiresDate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) expiresDate).Handle);
				__args [4] = new JniArgumentValue ((store == null) ? IntPtr.Zero : ((global::Java.Lang.Object) store).Handle);
				__args [5] = new JniArgumentValue ((unsubscribeDetectedAt == null) ? IntPtr.Zero : ((global::Java.Lang.Object) unsubscribeDetectedAt).Handle);
				// Slot 6 matches the Z entry in the descriptor. It is the only primitive argument,
				// passed by value with no reference to release.
				__args [6] = new JniArgumentValue (isSandbox);
				__args [7] = new JniArgumentValue ((billingIssuesDetectedAt == null) ? IntPtr.Zero : ((global::Java.Lang.Object) billingIssuesDetectedAt).Handle);
				__args [8] = new JniArgumentValue ((gracePeriodExpiresDate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) gracePeriodExpiresDate).Handle);
				__args [9] = new JniArgumentValue ((ownershipType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) ownershipType).Handle);
				__args [10] = new JniArgumentValue ((periodType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) periodType).Handle);
				__args [11] = new JniArgumentValue ((refundedAt == null) ? IntPtr.Zero : ((global::Java.Lang.Object) refundedAt).Handle);
				// Slot 12 is the second Ljava/lang/String; entry, so it takes the converted
				// native_storeTransactionId and not the .NET string.
				__args [12] = new JniArgumentValue (native_storeTransactionId);
				__args [13] = new JniArgumentValue ((requestDate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) requestDate).Handle);
				// Creation is split into StartCreateInstance and FinishCreateInstance around
				// SetHandle. That way this managed object is bound to the new Java reference
				// before creation completes. GetType() names the managed type whose Java class is
				// created, and because the class is sealed that type is always SubscriptionInfo.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/util/Date;Ljava/util/Date;Ljava/util/Date;Lcom/revenuecat/purchases/Store;Ljava/util/Date;ZLjava/util/Date;Ljava/util/Date;Lcom/revenuecat/purchases/OwnershipType;Lcom/revenuecat/purchases/PeriodType;Ljava/util/Date;Ljava/lang/String;Ljava/util/Date;)V", GetType (), __args);
				// TransferLocalRef makes this wrapper take over the returned local reference, so
				// that reference must not be deleted separately here.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Must use the same descriptor and argument block as StartCreateInstance. A
				// different signature would pair the new object with the wrong Java constructor
				// and argument layout.
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/util/Date;Ljava/util/Date;Ljava/util/Date;Lcom/revenuecat/purchases/Store;Ljava/util/Date;ZLjava/util/Date;Ljava/util/Date;Lcom/revenuecat/purchases/OwnershipType;Lcom/revenuecat/purchases/PeriodType;Ljava/util/Date;Ljava/lang/String;Ljava/util/Date;)V", this, __args);
			} finally {
				// Runs even when creation throws, so the string references made before the try are
				// released on every path.
				JNIEnv.DeleteLocalRef (native_productIdentifier);
				JNIEnv.DeleteLocalRef (native_storeTransactionId);
				// Keeps each wrapper reachable until the Java call has finished. Otherwise the
				// collector could finalize a wrapper whose raw handle is still sitting in __args,
				// releasing that Java object while the call is still using it.
				GC.KeepAlive (purchaseDate);
				GC.KeepAlive (originalPurchaseDate);
				GC.KeepAlive (expiresDate);
				GC.KeepAlive (store);
				GC.KeepAlive (unsubscribeDetectedAt);
				GC.KeepAlive (billingIssuesDetectedAt);
				GC.KeepAlive (gracePeriodExpiresDate);
				GC.KeepAlive (ownershipType);
				GC.KeepAlive (periodType);
				GC.KeepAlive (refundedAt);
				GC.KeepAlive (requestDate);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='SubscriptionInfo']/constructor[@name='SubscriptionInfo' and count(parameter)=19 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Date'] and parameter[3][@type='java.util.Date'] and parameter[4][@type='java.util.Date'] and parameter[5][@type='com.revenuecat.purchases.Store'] and parameter[6][@type='java.util.Date'] and parameter[7][@type='boolean'] and parameter[8][@type='java.util.Date'] and parameter[9][@type='java.util.Date'] and parameter[10][@type='com.revenuecat.purchases.OwnershipType'] and parameter[11][@type='com.revenuecat.purchases.PeriodType'] and parameter[12][@type='java.util.Date'] and parameter[13][@type='java.lang.String'] and parameter[14][@type='java.util.Date'] and parameter[15][@type='java.lang.String'] and parameter[16][@type='com.revenuecat.purchases.models.Price'] and parameter[17][@type='java.lang.String'] and parameter[18][@type='android.net.Uri'] and parameter[19][@type='java.util.Date']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/util/Date;Ljava/util/Date;Ljava/util/Date;Lcom/revenuecat/purchases/Store;Ljava/util/Date;ZLjava/util/Date;Ljava/util/Date;Lcom/revenuecat/purchases/OwnershipType;Lcom/revenuecat/purchases/PeriodType;Ljava/util/Date;Ljava/lang/String;Ljava/util/Date;Ljava/lang/String;Lcom/revenuecat/purchases/models/Price;Ljava/lang/String;Landroid/net/Uri;Ljava/util/Date;)V", "")]
		public unsafe SubscriptionInfo (string? productIdentifier, global::Java.Util.Date? purchaseDate, global::Java.Util.Date? originalPurchaseDate, global::Java.Util.Date? expiresDate, global::Com.Revenuecat.Purchases.Store? store, global::Java.Util.Date? unsubscribeDetectedAt, bool isSandbox, global::Java.Util.Date? billingIssuesDetectedAt, global::Java.Util.Date? gracePeriodExpiresDate, global::Com.Revenuecat.Purchases.OwnershipType? ownershipType, global::Com.Revenuecat.Purchases.PeriodType? periodType, global::Java.Util.Date? refundedAt, string? storeTransactionId, global::Java.Util.Date? autoResumeDate, string? displayName, global::Com.Revenuecat.Purchases.Models.Price? price, string? productPlanIdentifier, global::Android.Net.Uri? managementURL, global::Java.Util.Date? requestDate) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The same guard as in the 14-argument constructor: if a handle is already bound, no
			// new Java object is made.
			if (Handle != IntPtr.Zero)
				return;

			// This constructor has four string arguments: productIdentifier, storeTransactionId,
			// displayName and productPlanIdentifier. Each gets its own local reference, and each
			// is deleted in finally.
			var native_productIdentifier = JNIEnv.NewString (productIdentifier);
			var native_storeTransactionId = JNIEnv.NewString (storeTransactionId);
			var native_displayName = JNIEnv.NewString (displayName);
			var native_productPlanIdentifier = JNIEnv.NewString (productPlanIdentifier);
			try {
				// Nineteen slots to match the nineteen descriptor entries. Of the three public
				// constructors, only this one accepts managementURL.
				JniArgumentValue* __args = stackalloc JniArgumentValue [19];
				__args [0] = new JniArgumentValue (native_productIdentifier);
				__args [1] = new JniArgumentValue ((purchaseDate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) purchaseDate).Handle);
				__args [2] = new JniArgumentValue ((originalPurchaseDate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) originalPurchaseDate).Handle);
				__args [3] = new JniArgumentValue ((expiresDate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) expiresDate).Handle);
				__args [4] = new JniArgumentValue ((store == null) ? IntPtr.Zero : ((global::Java.Lang.Object) store).Handle);
				__args [5] = new JniArgumentValue ((unsubscribeDetectedAt == null) ? IntPtr.Zero : ((global::Java.Lang.Object) unsubscribeDetectedAt).Handle);
				__args [6] = new JniArgumentValue (isSandbox);
				__args [7] = new JniArgumentValue ((billingIssuesDetectedAt == null) ? IntPtr.Zero : ((global::Java.Lang.Object) billingIssuesDetectedAt).Handle);
				__args [8] = new JniArgumentValue ((gracePeriodExpiresDate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) gracePeriodExpiresDate).Handle);
				__args [9] = new JniArgumentValue ((ownershipType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) ownershipType).Handle);
				__args [10] = new JniArgumentValue ((periodType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) periodType).Handle);
				__args [11] = new JniArgumentValue ((refundedAt == null) ? IntPtr.Zero : ((global::Java.Lang.Object) refundedAt).Handle);
				__args [12] = new JniArgumentValue (native_storeTransactionId);
				// From slot 13 on, the layout differs from the 14-argument constructor. Here slot
				// 13 is autoResumeDate, whereas that constructor puts requestDate in slot 13.
				__args [13] = new JniArgumentValue ((autoResumeDate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) autoResumeDate).Handle);
				__args [14] = new JniArgumentValue (native_displayName);
				__args [15] = new JniArgumentValue ((price == null) ? IntPtr.Zero : ((global::Java.Lang.Object) price).Handle);
				__args [16] = new JniArgumentValue (native_productPlanIdentifier);
				// Slot 17 is the Landroid/net/Uri; entry. This pushes requestDate to slot 18, the
				// last entry in the descriptor.
				__args [17] = new JniArgumentValue ((managementURL == null) ? IntPtr.Zero : ((global::Java.Lang.Object) managementURL).Handle);
				__args [18] = new JniArgumentValue ((requestDate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) requestDate).Handle);
				// Here the descriptor has nineteen entries, ending in Ljava/lang/String;,
				// Lcom/revenuecat/purchases/models/Price;, Ljava/lang/String;, Landroid/net/Uri;
				// and Ljava/util/Date;. __args must follow that order.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/util/Date;Ljava/util/Date;Ljava/util/Date;Lcom/revenuecat/purchases/Store;Ljava/util/Date;ZLjava/util/Date;Ljava/util/Date;Lcom/revenuecat/purchases/OwnershipType;Lcom/revenuecat/purchases/PeriodType;Ljava/util/Date;Ljava/lang/String;Ljava/util/Date;Ljava/lang/String;Lcom/revenuecat/purchases/models/Price;Ljava/lang/String;Landroid/net/Uri;Ljava/util/Date;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/util/Date;Ljava/util/Date;Ljava/util/Date;Lcom/revenuecat/purchases/Store;Ljava/util/Date;ZLjava/util/Date;Ljava/util/Date;Lcom/revenuecat/purchases/OwnershipType;Lcom/revenuecat/purchases/PeriodType;Ljava/util/Date;Ljava/lang/String;Ljava/util/Date;Ljava/lang/String;Lcom/revenuecat/purchases/models/Price;Ljava/lang/String;Landroid/net/Uri;Ljava/util/Date;)V", this, __args);
			} finally {
				// All four string references are deleted here. If a string argument is added, its
				// NewString result needs a matching DeleteLocalRef, or the local reference stays
				// alive until the thread's JNI frame ends.
				JNIEnv.DeleteLocalRef (native_productIdentifier);
				JNIEnv.DeleteLocalRef (native_storeTransactionId);
				JNIEnv.DeleteLocalRef (native_displayName);
				JNIEnv.DeleteLocalRef (native_productPlanIdentifier);
				GC.KeepAlive (purchaseDate);
				GC.KeepAlive (originalPurchaseDate);
				GC.KeepAlive (expiresDate);
				GC.KeepAlive (store);
				GC.KeepAlive (unsubscribeDetectedAt);
				GC.KeepAlive (billingIssuesDetectedAt);
				GC.KeepAlive (gracePeriodExpiresDate);
				GC.KeepAlive (ownershipType);
				GC.KeepAlive (periodType);
				GC.KeepAlive (refundedAt);
				GC.KeepAlive (autoResumeDate);
				GC.KeepAlive (price);
				// managementURL is kept alive with the other wrappers because only its handle was
				// placed in slot 17.
				GC.KeepAlive (managementURL);
				GC.KeepAlive (requestDate);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='SubscriptionInfo']/constructor[@name='SubscriptionInfo' and count(parameter)=18 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Date'] and parameter[3][@type='java.util.Date'] and parameter[4][@type='java.util.Date'] and parameter[5][@type='com.revenuecat.purchases.Store'] and parameter[6][@type='java.util.Date'] and parameter[7][@type='boolean'] and parameter[8][@type='java.util.Date'] and parameter[9][@type='java.util.Date'] and parameter[10][@type='com.revenuecat.purchases.OwnershipType'] and parameter[11][@type='com.revenuecat.purchases.PeriodType'] and parameter[12][@type='java.util.Date'] and parameter[13][@type='java.lang.String'] and parameter[14][@type='java.util.Date'] and parameter[15][@type='java.lang.String'] and parameter[16][@type='com.revenuecat.purchases.models.Price'] and parameter[17][@type='java.lang.String'] and parameter[18][@type='java.util.Date']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/util/Date;Ljava/util/Date;Ljava/util/Date;Lcom/revenuecat/purchases/Store;Ljava/util/Date;ZLjava/util/Date;Ljava/util/Date;Lcom/revenuecat/purchases/OwnershipType;Lcom/revenuecat/purchases/PeriodType;Ljava/util/Date;Ljava/lang/String;Ljava/util/Date;Ljava/lang/String;Lcom/revenuecat/purchases/models/Price;Ljava/lang/String;Ljava/util/Date;)V", "")]
		[global::System.Obsolete ("deprecated")]
		public unsafe SubscriptionInfo (string? productIdentifier, global::Java.Util.Date? purchaseDate, global::Java.Util.Date? originalPurchaseDate, global::Java.Util.Date? expiresDate, global::Com.Revenuecat.Purchases.Store? store, global::Java.Util.Date? unsubscribeDetectedAt, bool isSandbox, global::Java.Util.Date? billingIssuesDetectedAt, global::Java.Util.Date? gracePeriodExpiresDate, global::Com.Revenuecat.Purchases.OwnershipType? ownershipType, global::Com.Revenuecat.Purchases.PeriodType? periodType, global::Java.Util.Date? refundedAt, string? storeTransactionId, global::Java.Util.Date? autoResumeDate, string? displayName, global::Com.Revenuecat.Purchases.Models.Price? price, string? productPlanIdentifier, global::Java.Util.Date? requestDate) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns without creating a Java object if a handle is already bound, just as the
			// other two constructors do.
			if (Handle != IntPtr.Zero)
				return;

			// Same four string conversions as the 19-argument constructor. The extra Uri argument
			// there is an object handle, not a string, so this list does not change.
			var native_productIdentifier = JNIEnv.NewString (productIdentifier);
			var native_storeTransactionId = JNIEnv.NewString (storeTransactionId);
			var native_displayName = JNIEnv.NewString (displayName);
			var native_productPlanIdentifier = JNIEnv.NewString (productPlanIdentifier);
			try {
				// Eighteen slots: the same layout as the 19-argument constructor without
				// managementURL. As a result, requestDate sits in slot 17.
				JniArgumentValue* __args = stackalloc JniArgumentValue [18];
				__args [0] = new JniArgumentValue (native_productIdentifier);
				__args [1] = new JniArgumentValue ((purchaseDate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) purchaseDate).Handle);
				__args [2] = new JniArgumentValue ((originalPurchaseDate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) originalPurchaseDate).Handle);
				__args [3] = new JniArgumentValue ((expiresDate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) expiresDate).Handle);
				__args [4] = new JniArgumentValue ((store == null) ? IntPtr.Zero : ((global::Java.Lang.Object) store).Handle);
				__args [5] = new JniArgumentValue ((unsubscribeDetectedAt == null) ? IntPtr.Zero : ((global::Java.Lang.Object) unsubscribeDetectedAt).Handle);
				__args [6] = new JniArgumentValue (isSandbox);
				__args [7] = new JniArgumentValue ((billingIssuesDetectedAt == null) ? IntPtr.Zero : ((global::Java.Lang.Object) billingIssuesDetectedAt).Handle);
				__args [8] = new JniArgumentValue ((gracePeriodExpiresDate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) gracePeriodExpiresDate).Handle);
				__args [9] = new JniArgumentValue ((ownershipType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) ownershipType).Handle);
				__args [10] = new JniArgumentValue ((periodType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) periodType).Handle);
				__args [11] = new JniArgumentValue ((refundedAt == null) ? IntPtr.Zero : ((global::Java.Lang.Object) refundedAt).Handle);
				__args [12] = new JniArgumentValue (native_storeTransactionId);
				__args [13] = new JniArgumentValue ((autoResumeDate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) autoResumeDate).Handle);
				__args [14] = new JniArgumentValue (native_displayName);
				__args [15] = new JniArgumentValue ((price == null) ? IntPtr.Zero : ((global::Java.Lang.Object) price).Handle);
				__args [16] = new JniArgumentValue (native_productPlanIdentifier);
				// requestDate goes in slot 17 here. Copying slot numbers from the 19-argument
				// constructor would put it in slot 18, one past the end of this eighteen-entry
				// block.
				__args [17] = new JniArgumentValue ((requestDate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) requestDate).Handle);
				// The descriptor ends in Ljava/lang/String;Ljava/util/Date; with no Uri entry.
				// This is what separates it from the 19-argument signature when _members looks up
				// the constructor.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/util/Date;Ljava/util/Date;Ljava/util/Date;Lcom/revenuecat/purchases/Store;Ljava/util/Date;ZLjava/util/Date;Ljava/util/Date;Lcom/revenuecat/purchases/OwnershipType;Lcom/revenuecat/purchases/PeriodType;Ljava/util/Date;Ljava/lang/String;Ljava/util/Date;Ljava/lang/String;Lcom/revenuecat/purchases/models/Price;Ljava/lang/String;Ljava/util/Date;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/util/Date;Ljava/util/Date;Ljava/util/Date;Lcom/revenuecat/purchases/Store;Ljava/util/Date;ZLjava/util/Date;Ljava/util/Date;Lcom/revenuecat/purchases/OwnershipType;Lcom/revenuecat/purchases/PeriodType;Ljava/util/Date;Ljava/lang/String;Ljava/util/Date;Ljava/lang/String;Lcom/revenuecat/purchases/models/Price;Ljava/lang/String;Ljava/util/Date;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_productIdentifier);
				JNIEnv.DeleteLocalRef (native_storeTransactionId);
				JNIEnv.DeleteLocalRef (native_displayName);
				JNIEnv.DeleteLocalRef (native_productPlanIdentifier);
				GC.KeepAlive (purchaseDate);
				GC.KeepAlive (originalPurchaseDate);
				GC.KeepAlive (expiresDate);
				GC.KeepAlive (store);
				GC.KeepAlive (unsubscribeDetectedAt);
				GC.KeepAlive (billingIssuesDetectedAt);
				GC.KeepAlive (gracePeriodExpiresDate);
				GC.KeepAlive (ownershipType);
				GC.KeepAlive (periodType);
				GC.KeepAlive (refundedAt);
				GC.KeepAlive (autoResumeDate);
				GC.KeepAlive (price);
				// The last wrapper kept alive, matching the handle placed in slot 17.
				GC.KeepAlive (requestDate);
			}
		}

		/// <summary>
		/// The Date, Uri, Store, OwnershipType, PeriodType and Price properties all follow one
		/// pattern: call the Java getter named in __id, then wrap the returned local reference in a
		/// managed object that takes it over. Nothing is cached, so each read crosses into Java
		/// again.
		/// </summary>
		public global::Java.Util.Date? AutoResumeDate {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='SubscriptionInfo']/method[@name='getAutoResumeDate' and count(parameter)=0]"
			[Register ("getAutoResumeDate", "()Ljava/util/Date;", "")]
			get {
				// The id is the Java method name and its JNI signature joined by a dot. _members
				// uses it to look up the method, so both parts must match the Java getter exactly.
				const string __id = "getAutoResumeDate.()Ljava/util/Date;";
				
				// The nonvirtual call runs SubscriptionInfo's own getter directly. Null is passed
				// as the argument block because the getter takes no arguments.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// With TransferLocalRef, GetObject takes charge of the local reference, so nothing
				// is left to delete here. The nullable return type covers a Java getter that
				// yields null.
				return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The constructors pass a value of this type in slot 7, but what this property returns is
		/// whatever getBillingIssuesDetectedAt returns at the time of the read.
		/// </summary>
		public global::Java.Util.Date? BillingIssuesDetectedAt {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='SubscriptionInfo']/method[@name='getBillingIssuesDetectedAt' and count(parameter)=0]"
			[Register ("getBillingIssuesDetectedAt", "()Ljava/util/Date;", "")]
			get {
				const string __id = "getBillingIssuesDetectedAt.()Ljava/util/Date;";
				
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// String properties differ from object properties. JNIEnv.GetString turns the Java string
		/// into a .NET string, and with TransferLocalRef it also releases the local reference, so
		/// no Java.Lang.String wrapper is created.
		/// </summary>
		public string? DisplayName {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='SubscriptionInfo']/method[@name='getDisplayName' and count(parameter)=0]"
			[Register ("getDisplayName", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getDisplayName.()Ljava/lang/String;";
				
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The same pattern as AutoResumeDate. Its Date argument is slot 3 in all three
		/// constructors.
		/// </summary>
		public global::Java.Util.Date? ExpiresDate {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='SubscriptionInfo']/method[@name='getExpiresDate' and count(parameter)=0]"
			[Register ("getExpiresDate", "()Ljava/util/Date;", "")]
			get {
				const string __id = "getExpiresDate.()Ljava/util/Date;";
				
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// This getter's Date counterpart in the constructors is slot 8. The property itself
		/// performs a fresh JNI call on every read.
		/// </summary>
		public global::Java.Util.Date? GracePeriodExpiresDate {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='SubscriptionInfo']/method[@name='getGracePeriodExpiresDate' and count(parameter)=0]"
			[Register ("getGracePeriodExpiresDate", "()Ljava/util/Date;", "")]
			get {
				const string __id = "getGracePeriodExpiresDate.()Ljava/util/Date;";
				
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Boolean properties use the Z descriptor and InvokeNonvirtualBooleanMethod. The result
		/// comes back as a plain bool with no JNI reference to release. None of the three
		/// constructors takes an argument for this value.
		/// </summary>
		public bool IsActive {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='SubscriptionInfo']/method[@name='isActive' and count(parameter)=0]"
			[Register ("isActive", "()Z", "")]
			get {
				const string __id = "isActive.()Z";
				
				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// The Java method is named isSandbox, without a get prefix, so __id must use that exact
		/// name. The matching constructor argument is the primitive in slot 6.
		/// </summary>
		public bool IsSandbox {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='SubscriptionInfo']/method[@name='isSandbox' and count(parameter)=0]"
			[Register ("isSandbox", "()Z", "")]
			get {
				const string __id = "isSandbox.()Z";
				
				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Wrapped as Android.Net.Uri rather than Java.Util.Date. Of the constructors, only the
		/// 19-argument one passes a managementURL argument.
		/// </summary>
		public global::Android.Net.Uri? ManagementURL {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='SubscriptionInfo']/method[@name='getManagementURL' and count(parameter)=0]"
			[Register ("getManagementURL", "()Landroid/net/Uri;", "")]
			get {
				const string __id = "getManagementURL.()Landroid/net/Uri;";
				
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Android.Net.Uri> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Same object pattern. The matching constructor argument is slot 2 in all three
		/// constructors.
		/// </summary>
		public global::Java.Util.Date? OriginalPurchaseDate {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='SubscriptionInfo']/method[@name='getOriginalPurchaseDate' and count(parameter)=0]"
			[Register ("getOriginalPurchaseDate", "()Ljava/util/Date;", "")]
			get {
				const string __id = "getOriginalPurchaseDate.()Ljava/util/Date;";
				
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The returned reference is wrapped as the OwnershipType binding class, the same type the
		/// constructors accept in slot 9.
		/// </summary>
		public global::Com.Revenuecat.Purchases.OwnershipType? OwnershipType {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='SubscriptionInfo']/method[@name='getOwnershipType' and count(parameter)=0]"
			[Register ("getOwnershipType", "()Lcom/revenuecat/purchases/OwnershipType;", "")]
			get {
				const string __id = "getOwnershipType.()Lcom/revenuecat/purchases/OwnershipType;";
				
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.OwnershipType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Wrapped as the PeriodType binding class, the type the constructors accept in slot 10.
		/// </summary>
		public global::Com.Revenuecat.Purchases.PeriodType? PeriodType {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='SubscriptionInfo']/method[@name='getPeriodType' and count(parameter)=0]"
			[Register ("getPeriodType", "()Lcom/revenuecat/purchases/PeriodType;", "")]
			get {
				const string __id = "getPeriodType.()Lcom/revenuecat/purchases/PeriodType;";
				
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PeriodType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Wrapped as the Models.Price binding. Only the 18- and 19-argument constructors pass a
		/// price, in slot 15.
		/// </summary>
		public global::Com.Revenuecat.Purchases.Models.Price? Price {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='SubscriptionInfo']/method[@name='getPrice' and count(parameter)=0]"
			[Register ("getPrice", "()Lcom/revenuecat/purchases/models/Price;", "")]
			get {
				const string __id = "getPrice.()Lcom/revenuecat/purchases/models/Price;";
				
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.Price> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// A string property like DisplayName. The constructors pass this identifier as slot 0, the
		/// first Ljava/lang/String; entry.
		/// </summary>
		public string? ProductIdentifier {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='SubscriptionInfo']/method[@name='getProductIdentifier' and count(parameter)=0]"
			[Register ("getProductIdentifier", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getProductIdentifier.()Ljava/lang/String;";
				
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// A string property. The matching constructor argument is slot 16, and only the two longer
		/// constructors take it.
		/// </summary>
		public string? ProductPlanIdentifier {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='SubscriptionInfo']/method[@name='getProductPlanIdentifier' and count(parameter)=0]"
			[Register ("getProductPlanIdentifier", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getProductPlanIdentifier.()Ljava/lang/String;";
				
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Same object pattern. The matching constructor argument is slot 1.
		/// </summary>
		public global::Java.Util.Date? PurchaseDate {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='SubscriptionInfo']/method[@name='getPurchaseDate' and count(parameter)=0]"
			[Register ("getPurchaseDate", "()Ljava/util/Date;", "")]
			get {
				const string __id = "getPurchaseDate.()Ljava/util/Date;";
				
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Same object pattern. The matching constructor argument is slot 11 in all three
		/// constructors.
		/// </summary>
		public global::Java.Util.Date? RefundedAt {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='SubscriptionInfo']/method[@name='getRefundedAt' and count(parameter)=0]"
			[Register ("getRefundedAt", "()Ljava/util/Date;", "")]
			get {
				const string __id = "getRefundedAt.()Ljava/util/Date;";
				
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Wrapped as the Store binding class, the type passed in slot 4 of the constructors.
		/// </summary>
		public global::Com.Revenuecat.Purchases.Store? Store {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='SubscriptionInfo']/method[@name='getStore' and count(parameter)=0]"
			[Register ("getStore", "()Lcom/revenuecat/purchases/Store;", "")]
			get {
				const string __id = "getStore.()Lcom/revenuecat/purchases/Store;";
				
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Store> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// A string property converted with JNIEnv.GetString. The matching constructor argument is
		/// slot 12.
		/// </summary>
		public string? StoreTransactionId {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='SubscriptionInfo']/method[@name='getStoreTransactionId' and count(parameter)=0]"
			[Register ("getStoreTransactionId", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getStoreTransactionId.()Ljava/lang/String;";
				
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Same object pattern. The matching constructor argument is slot 5.
		/// </summary>
		public global::Java.Util.Date? UnsubscribeDetectedAt {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='SubscriptionInfo']/method[@name='getUnsubscribeDetectedAt' and count(parameter)=0]"
			[Register ("getUnsubscribeDetectedAt", "()Ljava/util/Date;", "")]
			get {
				const string __id = "getUnsubscribeDetectedAt.()Ljava/util/Date;";
				
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Like IsActive, none of the constructors has an argument for this value. Unlike isActive
		/// and isSandbox, its Java getter keeps the get prefix, so __id reads getWillRenew.
		/// </summary>
		public bool WillRenew {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='SubscriptionInfo']/method[@name='getWillRenew' and count(parameter)=0]"
			[Register ("getWillRenew", "()Z", "")]
			get {
				const string __id = "getWillRenew.()Z";
				
				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

	}
}
