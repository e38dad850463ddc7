/*
 * Wraps a Java entitlement-record object so .NET code can build one, read its fields and write it
 * into an Android Parcel, with each call crossing through JNI. Most members go through the shared
 * static _members table, which resolves the Java class and caches method IDs keyed by
 * "name.signature" strings. The constructors turn .NET arguments into a positional JNI argument
 * array, have Java create the object, and attach the returned reference to this managed peer.
 * Getters call the Java accessors and turn the returned references into managed wrappers or
 * strings, taking ownership of each local reference. The raw-data getter also serves the container
 * interface through an explicit implementation that forwards to it.
 */
using Android.Runtime;
using Com.Revenuecat.Purchases.Models;
using Java.Interop;
using System;

#pragma warning disable CS1591

namespace Com.Revenuecat.Purchases {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='EntitlementInfo']"
	[global::Android.Runtime.Register ("com/revenuecat/purchases/EntitlementInfo", DoNotGenerateAcw=true)]
	public sealed partial class EntitlementInfo : global::Java.Lang.Object, global::Android.OS.IParcelable, global::Com.Revenuecat.Purchases.Models.IRawDataContainer {

		/// <summary>
		/// Returns the JNI handle of the Java class that _members resolved. It hides the base class
		/// member of the same name, so lookups made against this type use this Java class rather
		/// than java.lang.Object.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the per-type member table to the base class, so inherited Java.Lang.Object
		/// operations resolve methods against this Java class and not a parent class.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Gives the base class the same class handle as class_ref. ThresholdType below supplies
		/// the matching managed type, so the pair always describes one class.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Gives the managed type that _members was created with, which is EntitlementInfo, as the
		/// partner of ThresholdClass.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference instead of creating a new object. The transfer value
		/// decides whether this peer takes over the given reference, as with TransferLocalRef, or
		/// leaves it with the caller, as with DoNotTransfer.
		/// </summary>
		internal EntitlementInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='EntitlementInfo']/constructor[@name='EntitlementInfo' and count(parameter)=15 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean'] and parameter[3][@type='boolean'] and parameter[4][@type='com.revenuecat.purchases.PeriodType'] and parameter[5][@type='java.util.Date'] and parameter[6][@type='java.util.Date'] and parameter[7][@type='java.util.Date'] and parameter[8][@type='com.revenuecat.purchases.Store'] and parameter[9][@type='java.lang.String'] and parameter[10][@type='java.lang.String'] and parameter[11][@type='boolean'] and parameter[12][@type='java.util.Date'] and parameter[13][@type='java.util.Date'] and parameter[14][@type='com.revenuecat.purchases.OwnershipType'] and parameter[15][@type='org.json.JSONObject']]"
		[Obsolete ("deprecated")]
		[Register (".ctor", "(Ljava/lang/String;ZZLcom/revenuecat/purchases/PeriodType;Ljava/util/Date;Ljava/util/Date;Ljava/util/Date;Lcom/revenuecat/purchases/Store;Ljava/lang/String;Ljava/lang/String;ZLjava/util/Date;Ljava/util/Date;Lcom/revenuecat/purchases/OwnershipType;Lorg/json/JSONObject;)V", "")]
		public unsafe EntitlementInfo (string? identifier, bool isActive, bool willRenew, global::Com.Revenuecat.Purchases.PeriodType? periodType, global::Java.Util.Date? latestPurchaseDate, global::Java.Util.Date? originalPurchaseDate, global::Java.Util.Date? expirationDate, global::Com.Revenuecat.Purchases.Store? store, string? productIdentifier, string? productPlanIdentifier, bool isSandbox, global::Java.Util.Date? unsubscribeDetectedAt, global::Java.Util.Date? billingIssueDetectedAt, global::Com.Revenuecat.Purchases.OwnershipType? ownershipType, global::Org.Json.JSONObject? jsonObject) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call leaves the peer with no Java object. If a handle is already attached
			// at this point, the peer already wraps an object, and building another one would
			// orphan it, so construction stops here.
			if (Handle != IntPtr.Zero)
				return;

			// Each .NET string becomes a JNI local reference to a new Java string. This method
			// owns those references and releases them in the finally block, including when the
			// Java constructor throws.
			var native_identifier = global::Android.Runtime.JNIEnv.NewString (identifier);
			var native_productIdentifier = global::Android.Runtime.JNIEnv.NewString (productIdentifier);
			var native_productPlanIdentifier = global::Android.Runtime.JNIEnv.NewString (productPlanIdentifier);
			try {
				// There is one slot for each parameter. The order must match the JNI signature
				// exactly because JNI matches arguments by position only. For example, slot 7
				// holds the Store and slots 8 and 9 hold the two product strings.
				JniArgumentValue* __args = stackalloc JniArgumentValue [15];
				__args [0] = new JniArgumentValue (native_identifier);
				// Boolean values are passed by value and line up with the Z entries of the
				// signature. There is no reference to manage or keep alive.
				__args [1] = new JniArgumentValue (isActive);
				__args [2] = new JniArgumentValue (willRenew);
				// A null managed wrapper is passed as a zero handle, which Java receives as null.
				// The same pattern repeats for every reference-typed argument that follows.
				__args [3] = new JniArgumentValue ((periodType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) periodType).Handle);
				__args [4] = new JniArgumentValue ((latestPurchaseDate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) latestPurchaseDate).Handle);
				__args [5] = new JniArgumentValue ((originalPurchaseDate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) originalPurchaseDate).Handle);
				__args [6] = new JniArgumentValue ((expirationDate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) expirationDate).Handle);
				__args [7] = new JniArgumentValue ((store == null) ? IntPtr.Zero : ((global::Java.Lang.Object) store).Handle);
				__args [8] = new JniArgumentValue (native_productIdentifier);
				__args [9] = new JniArgumentValue (native_productPlanIdentifier);
				__args [10] = new JniArgumentValue (isSandbox);
				__args [11] = new JniArgumentValue ((unsubscribeDetectedAt == null) ? IntPtr.Zero : ((global::Java.Lang.Object) unsubscribeDetectedAt).Handle);
				__args [12] = new JniArgumentValue ((billingIssueDetectedAt == null) ? IntPtr.Zero : ((global::Java.Lang.Object) billingIssueDetectedAt).Handle);
				__args [13] = new JniArgumentValue ((ownershipType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) ownershipType).Handle);
				__args [14] = new JniArgumentValue ((jsonObject == null) ? IntPtr.Zero : ((global::Java.Lang.Object) jsonObject).Handle);
				// Starts creating the Java object from the constructor signature and this peer's
				// runtime type, and returns the reference to the new object.
				var __o = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;ZZLcom/revenuecat/purchases/PeriodType;Ljava/util/Date;Ljava/util/Date;Ljava/util/Date;Lcom/revenuecat/purchases/Store;Ljava/lang/String;Ljava/lang/String;ZLjava/util/Date;Ljava/util/Date;Lcom/revenuecat/purchases/OwnershipType;Lorg/json/JSONObject;)V", GetType (), __args);
				// Attaches that reference to this peer before construction finishes.
				// TransferLocalRef gives the peer ownership of the local reference, so this method
				// must not delete it.
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes Java construction with the same signature and argument array. It comes
				// after SetHandle because it operates on this peer, which must already be bound to
				// the object.
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;ZZLcom/revenuecat/purchases/PeriodType;Ljava/util/Date;Ljava/util/Date;Ljava/util/Date;Lcom/revenuecat/purchases/Store;Ljava/lang/String;Ljava/lang/String;ZLjava/util/Date;Ljava/util/Date;Lcom/revenuecat/purchases/OwnershipType;Lorg/json/JSONObject;)V", this, __args);
			} finally {
				// Local string references are freed only after both creation calls, because the
				// argument array holds their raw values until then.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_identifier);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_productIdentifier);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_productPlanIdentifier);
				// Keeps each wrapper reachable until this point. Only its raw handle sits in the
				// argument array, so without this the wrapper could be collected and its Java
				// reference released while the constructor still reads it.
				global::System.GC.KeepAlive (periodType);
				global::System.GC.KeepAlive (latestPurchaseDate);
				global::System.GC.KeepAlive (originalPurchaseDate);
				global::System.GC.KeepAlive (expirationDate);
				global::System.GC.KeepAlive (store);
				global::System.GC.KeepAlive (unsubscribeDetectedAt);
				global::System.GC.KeepAlive (billingIssueDetectedAt);
				global::System.GC.KeepAlive (ownershipType);
				global::System.GC.KeepAlive (jsonObject);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='EntitlementInfo']/constructor[@name='EntitlementInfo' and count(parameter)=16 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean'] and parameter[3][@type='boolean'] and parameter[4][@type='com.revenuecat.purchases.PeriodType'] and parameter[5][@type='java.util.Date'] and parameter[6][@type='java.util.Date'] and parameter[7][@type='java.util.Date'] and parameter[8][@type='com.revenuecat.purchases.Store'] and parameter[9][@type='java.lang.String'] and parameter[10][@type='java.lang.String'] and parameter[11][@type='boolean'] and parameter[12][@type='java.util.Date'] and parameter[13][@type='java.util.Date'] and parameter[14][@type='com.revenuecat.purchases.OwnershipType'] and parameter[15][@type='org.json.JSONObject'] and parameter[16][@type='com.revenuecat.purchases.VerificationResult']]"
		[Register (".ctor", "(Ljava/lang/String;ZZLcom/revenuecat/purchases/PeriodType;Ljava/util/Date;Ljava/util/Date;Ljava/util/Date;Lcom/revenuecat/purchases/Store;Ljava/lang/String;Ljava/lang/String;ZLjava/util/Date;Ljava/util/Date;Lcom/revenuecat/purchases/OwnershipType;Lorg/json/JSONObject;Lcom/revenuecat/purchases/VerificationResult;)V", "")]
		public unsafe EntitlementInfo (string? identifier, bool isActive, bool willRenew, global::Com.Revenuecat.Purchases.PeriodType? periodType, global::Java.Util.Date? latestPurchaseDate, global::Java.Util.Date? originalPurchaseDate, global::Java.Util.Date? expirationDate, global::Com.Revenuecat.Purchases.Store? store, string? productIdentifier, string? productPlanIdentifier, bool isSandbox, global::Java.Util.Date? unsubscribeDetectedAt, global::Java.Util.Date? billingIssueDetectedAt, global::Com.Revenuecat.Purchases.OwnershipType? ownershipType, global::Org.Json.JSONObject? jsonObject, global::Com.Revenuecat.Purchases.VerificationResult? verification) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Uses the same guard as the constructor marked obsolete above. The two differ only in
			// the trailing verification argument.
			if (Handle != IntPtr.Zero)
				return;

			var native_identifier = global::Android.Runtime.JNIEnv.NewString (identifier);
			var native_productIdentifier = global::Android.Runtime.JNIEnv.NewString (productIdentifier);
			var native_productPlanIdentifier = global::Android.Runtime.JNIEnv.NewString (productPlanIdentifier);
			try {
				// Sixteen slots hold the fifteen arguments of the other constructor, in the same
				// order, followed by the verification result in slot 15.
				JniArgumentValue* __args = stackalloc JniArgumentValue [16];
				__args [0] = new JniArgumentValue (native_identifier);
				__args [1] = new JniArgumentValue (isActive);
				__args [2] = new JniArgumentValue (willRenew);
				__args [3] = new JniArgumentValue ((periodType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) periodType).Handle);
				__args [4] = new JniArgumentValue ((latestPurchaseDate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) latestPurchaseDate).Handle);
				__args [5] = new JniArgumentValue ((originalPurchaseDate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) originalPurchaseDate).Handle);
				__args [6] = new JniArgumentValue ((expirationDate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) expirationDate).Handle);
				__args [7] = new JniArgumentValue ((store == null) ? IntPtr.Zero : ((global::Java.Lang.Object) store).Handle);
				__args [8] = new JniArgumentValue (native_productIdentifier);
				__args [9] = new JniArgumentValue (native_productPlanIdentifier);
				__args [10] = new JniArgumentValue (isSandbox);
				__args [11] = new JniArgumentValue ((unsubscribeDetectedAt == null) ? IntPtr.Zero : ((global::Java.Lang.Object) unsubscribeDetectedAt).Handle);
				__args [12] = new JniArgumentValue ((billingIssueDetectedAt == null) ? IntPtr.Zero : ((global::Java.Lang.Object) billingIssueDetectedAt).Handle);
				__args [13] = new JniArgumentValue ((ownershipType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) ownershipType).Handle);
				__args [14] = new JniArgumentValue ((jsonObject == null) ? IntPtr.Zero : ((global::Java.Lang.Object) jsonObject).Handle);
				// The verification result goes in the last slot. A null value becomes a zero
				// handle, like the other reference arguments.
				__args [15] = new JniArgumentValue ((verification == null) ? IntPtr.Zero : ((global::Java.Lang.Object) verification).Handle);
				// This signature ends with VerificationResult, so it selects the sixteen-parameter
				// Java constructor. It must stay identical to the Register attribute and agree
				// with the sixteen-entry array.
				var __o = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;ZZLcom/revenuecat/purchases/PeriodType;Ljava/util/Date;Ljava/util/Date;Ljava/util/Date;Lcom/revenuecat/purchases/Store;Ljava/lang/String;Ljava/lang/String;ZLjava/util/Date;Ljava/util/Date;Lcom/revenuecat/purchases/OwnershipType;Lorg/json/JSONObject;Lcom/revenuecat/purchases/VerificationResult;)V", GetType (), __args);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;ZZLcom/revenuecat/purchases/PeriodType;Ljava/util/Date;Ljava/util/Date;Ljava/util/Date;Lcom/revenuecat/purchases/Store;Ljava/lang/String;Ljava/lang/String;ZLjava/util/Date;Ljava/util/Date;Lcom/revenuecat/purchases/OwnershipType;Lorg/json/JSONObject;Lcom/revenuecat/purchases/VerificationResult;)V", this, __args);
			} finally {
				// The strings are released exactly as in the other constructor, once both creation
				// calls have returned or thrown.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_identifier);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_productIdentifier);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_productPlanIdentifier);
				global::System.GC.KeepAlive (periodType);
				global::System.GC.KeepAlive (latestPurchaseDate);
				global::System.GC.KeepAlive (originalPurchaseDate);
				global::System.GC.KeepAlive (expirationDate);
				global::System.GC.KeepAlive (store);
				global::System.GC.KeepAlive (unsubscribeDetectedAt);
				global::System.GC.KeepAlive (billingIssueDetectedAt);
				global::System.GC.KeepAlive (ownershipType);
				global::System.GC.KeepAlive (jsonObject);
				// The extra verification wrapper also has to stay reachable until its handle is no
				// longer in use.
				global::System.GC.KeepAlive (verification);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='EntitlementInfo']/method[@name='getBillingIssueDetectedAt' and count(parameter)=0]"
		public unsafe global::Java.Util.Date? BillingIssueDetectedAt {
			[Register ("getBillingIssueDetectedAt", "()Ljava/util/Date;", "")]
			get {
				// The key combines the method name and the JNI signature. _members resolves it to
				// a method ID once and reuses that ID on later calls.
				const string __id = "getBillingIssueDetectedAt.()Ljava/util/Date;";
				// Calls getBillingIssueDetectedAt without virtual dispatch, since the class is
				// sealed. GetObject takes ownership of the returned local reference and returns a
				// Date wrapper, or null when Java returned null.
				return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='EntitlementInfo']/method[@name='getExpirationDate' and count(parameter)=0]"
		public unsafe global::Java.Util.Date? ExpirationDate {
			[Register ("getExpirationDate", "()Ljava/util/Date;", "")]
			get {
				const string __id = "getExpirationDate.()Ljava/util/Date;";
				// Follows the same path for the expiration Date. A Java null arrives as a zero
				// handle and becomes a C# null.
				return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='EntitlementInfo']/method[@name='getIdentifier' and count(parameter)=0]"
		public unsafe string? Identifier {
			[Register ("getIdentifier", "()Ljava/lang/String;", "")]
			get {
				// The key's return type, a String, decides which conversion the next line applies.
				const string __id = "getIdentifier.()Ljava/lang/String;";
				// GetString copies the Java string into a .NET string and then releases the local
				// reference because of TransferLocalRef. A Java null yields a C# null.
				return global::Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='EntitlementInfo']/method[@name='isActive' and count(parameter)=0]"
		public unsafe bool IsActive {
			[Register ("isActive", "()Z", "")]
			get {
				const string __id = "isActive.()Z";
				// A primitive boolean comes back by value, so there is no reference to wrap or
				// release.
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='EntitlementInfo']/method[@name='isSandbox' and count(parameter)=0]"
		public unsafe bool IsSandbox {
			[Register ("isSandbox", "()Z", "")]
			get {
				const string __id = "isSandbox.()Z";
				// Follows the same by-value boolean path as IsActive, using the isSandbox
				// accessor.
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='EntitlementInfo']/method[@name='getLatestPurchaseDate' and count(parameter)=0]"
		public unsafe global::Java.Util.Date? LatestPurchaseDate {
			[Register ("getLatestPurchaseDate", "()Ljava/util/Date;", "")]
			get {
				const string __id = "getLatestPurchaseDate.()Ljava/util/Date;";
				// Wraps the Date returned by getLatestPurchaseDate. The wrapper owns the
				// transferred local reference.
				return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='EntitlementInfo']/method[@name='getOriginalPurchaseDate' and count(parameter)=0]"
		public unsafe global::Java.Util.Date? OriginalPurchaseDate {
			[Register ("getOriginalPurchaseDate", "()Ljava/util/Date;", "")]
			get {
				const string __id = "getOriginalPurchaseDate.()Ljava/util/Date;";
				// Follows the same pattern for the original purchase Date. Null stays null.
				return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='EntitlementInfo']/method[@name='getOwnershipType' and count(parameter)=0]"
		public unsafe global::Com.Revenuecat.Purchases.OwnershipType? OwnershipType {
			[Register ("getOwnershipType", "()Lcom/revenuecat/purchases/OwnershipType;", "")]
			get {
				const string __id = "getOwnershipType.()Lcom/revenuecat/purchases/OwnershipType;";
				// OwnershipType is a Java object type, so the result is wrapped like the Dates
				// rather than converted to a .NET enum.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.OwnershipType> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='EntitlementInfo']/method[@name='getPeriodType' and count(parameter)=0]"
		public unsafe global::Com.Revenuecat.Purchases.PeriodType? PeriodType {
			[Register ("getPeriodType", "()Lcom/revenuecat/purchases/PeriodType;", "")]
			get {
				const string __id = "getPeriodType.()Lcom/revenuecat/purchases/PeriodType;";
				// Wraps PeriodType the same way as OwnershipType.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PeriodType> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='EntitlementInfo']/method[@name='getProductIdentifier' and count(parameter)=0]"
		public unsafe string? ProductIdentifier {
			[Register ("getProductIdentifier", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getProductIdentifier.()Ljava/lang/String;";
				// Converts the product identifier with the same copy-and-release string path as
				// Identifier.
				return global::Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='EntitlementInfo']/method[@name='getProductPlanIdentifier' and count(parameter)=0]"
		public unsafe string? ProductPlanIdentifier {
			[Register ("getProductPlanIdentifier", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getProductPlanIdentifier.()Ljava/lang/String;";
				// Follows the same string conversion for the plan identifier. A Java null gives a
				// C# null.
				return global::Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='EntitlementInfo']/method[@name='getRawData' and count(parameter)=0]"
		public unsafe global::Org.Json.JSONObject? RawData {
			[Register ("getRawData", "()Lorg/json/JSONObject;", "")]
			get {
				const string __id = "getRawData.()Lorg/json/JSONObject;";
				// Unlike the other getters, this one uses abstract dispatch, so the call resolves
				// on the Java object's runtime class. The JSONObject result is wrapped like any
				// other object.
				return global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='EntitlementInfo']/method[@name='getStore' and count(parameter)=0]"
		public unsafe global::Com.Revenuecat.Purchases.Store? Store {
			[Register ("getStore", "()Lcom/revenuecat/purchases/Store;", "")]
			get {
				const string __id = "getStore.()Lcom/revenuecat/purchases/Store;";
				// Wraps the returned Store object and takes ownership of its local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Store> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='EntitlementInfo']/method[@name='getUnsubscribeDetectedAt' and count(parameter)=0]"
		public unsafe global::Java.Util.Date? UnsubscribeDetectedAt {
			[Register ("getUnsubscribeDetectedAt", "()Ljava/util/Date;", "")]
			get {
				const string __id = "getUnsubscribeDetectedAt.()Ljava/util/Date;";
				return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='EntitlementInfo']/method[@name='getVerification' and count(parameter)=0]"
		public unsafe global::Com.Revenuecat.Purchases.VerificationResult? Verification {
			[Register ("getVerification", "()Lcom/revenuecat/purchases/VerificationResult;", "")]
			get {
				const string __id = "getVerification.()Lcom/revenuecat/purchases/VerificationResult;";
				// Returns a wrapper of the same VerificationResult type that the sixteen-argument
				// constructor accepts.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.VerificationResult> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='EntitlementInfo']/method[@name='getWillRenew' and count(parameter)=0]"
		public unsafe bool WillRenew {
			[Register ("getWillRenew", "()Z", "")]
			get {
				const string __id = "getWillRenew.()Z";
				// Reads the renewal flag as a by-value boolean.
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='EntitlementInfo']/method[@name='describeContents' and count(parameter)=0]"
		[Register ("describeContents", "()I", "")]
		public unsafe int DescribeContents ()
		{
			// Part of the Parcelable contract. The Java int result is returned unchanged.
			const string __id = "describeContents.()I";
			// Uses abstract dispatch, so the result comes from the Java object's runtime class.
			return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='EntitlementInfo']/method[@name='writeToParcel' and count(parameter)=2 and parameter[1][@type='android.os.Parcel'] and parameter[2][@type='int']]"
		[Register ("writeToParcel", "(Landroid/os/Parcel;I)V", "")]
		public unsafe void WriteToParcel (global::Android.OS.Parcel? parcel, global::Android.OS.ParcelableWriteFlags @flags)
		{
			// The signature takes the flags as an int, so the managed enum is narrowed to that
			// type on the next lines.
			const string __id = "writeToParcel.(Landroid/os/Parcel;I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null parcel is sent as a zero handle, which Java receives as null.
				__args [0] = new JniArgumentValue ((parcel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) parcel).Handle);
				__args [1] = new JniArgumentValue ((int) @flags);
				// Uses abstract dispatch, like DescribeContents. The Java method writes into the
				// parcel's own state and returns nothing.
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Keeps the parcel wrapper alive until the Java call has finished with its raw
				// handle.
				global::System.GC.KeepAlive (parcel);
			}
		}

		/// <summary>
		/// Satisfies the container interface, whose getter returns a plain Java object. It forwards
		/// to the typed RawData, so both paths reach the same Java method, and JSONObject converts
		/// to Java.Lang.Object without a cast.
		/// </summary>
		global::Java.Lang.Object? global::Com.Revenuecat.Purchases.Models.IRawDataContainer.RawData {
			// The third Register value names the handler on the interface invoker type in this
			// assembly, which links Java's getRawData to this getter.
			[Register ("getRawData", "()Ljava/lang/Object;", "GetGetRawDataHandler:Com.Revenuecat.Purchases.Models.IRawDataContainerInvoker, Tonestro.Maui.RevenueCat.Android")]
			get { return RawData; }
		}

		/// <summary>
		/// Builds the member table for this Java class path and binds it to this managed type.
		/// Static initialization finishes before any member uses it, so every call above can rely
		/// on it being set.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/EntitlementInfo", typeof (EntitlementInfo));
	}
}
