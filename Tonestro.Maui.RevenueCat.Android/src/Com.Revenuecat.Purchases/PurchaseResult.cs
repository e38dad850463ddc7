/*
 * Wraps a Java PurchaseResult that pairs a StoreTransaction with a CustomerInfo. The public
 * constructor creates the Java object, and every other member reads from it or copies it through
 * nonvirtual JNI calls resolved by _members. Each returned Java reference is handed to
 * Java.Lang.Object.GetObject with TransferLocalRef, so the resulting wrapper owns that local
 * reference and this code never deletes it.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Revenuecat.Purchases
{
	// Metadata.xml XPath class reference: path="/package/class[@name='PurchaseResult']"
	[global::Android.Runtime.Register ("com/revenuecat/purchases/PurchaseResult", DoNotGenerateAcw=true)]
	public sealed class PurchaseResult : global::Java.Lang.Object {
		/// <summary>
		/// Cache for this class's instance methods and constructor, keyed by the JNI class name.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/PurchaseResult", typeof (PurchaseResult));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal PurchaseResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Each read makes a fresh JNI call to getCustomerInfo; nothing is cached on the managed
		/// side.
		/// </summary>
		public unsafe global::Com.Revenuecat.Purchases.CustomerInfo CustomerInfo {
			// Metadata.xml XPath method reference: path="/package/class[@name='PurchaseResult']/method[@name='getCustomerInfo' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getCustomerInfo", "()Lcom/revenuecat/purchases/CustomerInfo;", "")]
			get {
				const string __id = "getCustomerInfo.()Lcom/revenuecat/purchases/CustomerInfo;";
				// Invoked nonvirtually with no arguments (null array); TransferLocalRef hands the
				// returned local reference to the wrapper GetObject returns.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.CustomerInfo> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Reads getStoreTransaction the same way CustomerInfo reads its getter.
		/// </summary>
		public unsafe global::Com.Revenuecat.Purchases.Models.StoreTransaction StoreTransaction {
			// Metadata.xml XPath method reference: path="/package/class[@name='PurchaseResult']/method[@name='getStoreTransaction' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getStoreTransaction", "()Lcom/revenuecat/purchases/models/StoreTransaction;", "")]
			get {
				const string __id = "getStoreTransaction.()Lcom/revenuecat/purchases/models/StoreTransaction;";
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.StoreTransaction> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath constructor reference: path="/package/class[@name='PurchaseResult']/constructor[@name='PurchaseResult' and count(parameter)=2 and parameter[1][@type='com.revenuecat.purchases.models.StoreTransaction'] and parameter[2][@type='com.revenuecat.purchases.CustomerInfo']]"
		[Register (".ctor", "(Lcom/revenuecat/purchases/models/StoreTransaction;Lcom/revenuecat/purchases/CustomerInfo;)V", "")]
		public unsafe PurchaseResult (global::Com.Revenuecat.Purchases.Models.StoreTransaction? storeTransaction, global::Com.Revenuecat.Purchases.CustomerInfo? customerInfo) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor ran with IntPtr.Zero, so a non-zero Handle here means a Java
			// peer is already attached, and creating a second Java object must be skipped.
			if (Handle != IntPtr.Zero)
				return;

			// Constructor descriptor: the parameter order is StoreTransaction then CustomerInfo,
			// the reverse of the property order above.
			const string __id = "(Lcom/revenuecat/purchases/models/StoreTransaction;Lcom/revenuecat/purchases/CustomerInfo;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((storeTransaction == null) ? IntPtr.Zero : ((global::Java.Lang.Object) storeTransaction).Handle);
				__args [1] = new JniArgumentValue ((customerInfo == null) ? IntPtr.Zero : ((global::Java.Lang.Object) customerInfo).Handle);
				// Starts creating the Java instance, using the runtime type of this object.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				// Attaches the new Java reference to this wrapper and takes ownership of the local
				// reference. This must happen before FinishCreateInstance, which receives this
				// object and relies on its handle.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes construction of the Java object that is now bound to this wrapper.
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Both arguments stay reachable until construction finishes, so their handles in
				// __args remain valid.
				global::System.GC.KeepAlive (storeTransaction);
				global::System.GC.KeepAlive (customerInfo);
			}
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='PurchaseResult']/method[@name='component1' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component1", "()Lcom/revenuecat/purchases/models/StoreTransaction;", "")]
		public unsafe global::Com.Revenuecat.Purchases.Models.StoreTransaction Component1 ()
		{
			// Its descriptor returns a StoreTransaction, the type of the constructor's first
			// parameter.
			const string __id = "component1.()Lcom/revenuecat/purchases/models/StoreTransaction;";
			return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.StoreTransaction> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='PurchaseResult']/method[@name='component2' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component2", "()Lcom/revenuecat/purchases/CustomerInfo;", "")]
		public unsafe global::Com.Revenuecat.Purchases.CustomerInfo Component2 ()
		{
			// Its descriptor returns a CustomerInfo, the type of the constructor's second
			// parameter.
			const string __id = "component2.()Lcom/revenuecat/purchases/CustomerInfo;";
			return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.CustomerInfo> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='PurchaseResult']/method[@name='copy' and count(parameter)=2 and parameter[1][@type='com.revenuecat.purchases.models.StoreTransaction'] and parameter[2][@type='com.revenuecat.purchases.CustomerInfo']]"
		[global::Android.Runtime.Register ("copy", "(Lcom/revenuecat/purchases/models/StoreTransaction;Lcom/revenuecat/purchases/CustomerInfo;)Lcom/revenuecat/purchases/PurchaseResult;", "")]
		public unsafe global::Com.Revenuecat.Purchases.PurchaseResult Copy (global::Com.Revenuecat.Purchases.Models.StoreTransaction? storeTransaction, global::Com.Revenuecat.Purchases.CustomerInfo? customerInfo)
		{
			// Java copy takes both values in constructor order and returns a PurchaseResult.
			const string __id = "copy.(Lcom/revenuecat/purchases/models/StoreTransaction;Lcom/revenuecat/purchases/CustomerInfo;)Lcom/revenuecat/purchases/PurchaseResult;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((storeTransaction == null) ? IntPtr.Zero : ((global::Java.Lang.Object) storeTransaction).Handle);
				__args [1] = new JniArgumentValue ((customerInfo == null) ? IntPtr.Zero : ((global::Java.Lang.Object) customerInfo).Handle);
				// Runs against this instance with the two new values; a null argument goes to Java
				// as a null reference.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// Wraps the returned Java object in a managed PurchaseResult, which takes
				// ownership of the local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchaseResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				global::System.GC.KeepAlive (storeTransaction);
				global::System.GC.KeepAlive (customerInfo);
			}
		}

	}
}
