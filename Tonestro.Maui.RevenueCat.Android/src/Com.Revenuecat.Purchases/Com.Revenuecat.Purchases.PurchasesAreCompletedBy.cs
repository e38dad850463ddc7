/*
 * Exposes a two-constant Java enum to managed code as a sealed wrapper over Java.Lang.Enum. The
 * MyApp and Revenuecat properties read the constants from the Java class's static fields. ValueOf
 * and Values call the Java static methods of the same names. Every lookup goes through the single
 * _members table bound to the Java class name. Each returned local reference is handed to a
 * managed wrapper, and no separate cleanup of it is needed.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Revenuecat.Purchases {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='PurchasesAreCompletedBy']"
	[global::Android.Runtime.Register ("com/revenuecat/purchases/PurchasesAreCompletedBy", DoNotGenerateAcw=true)]
	public sealed class PurchasesAreCompletedBy : global::Java.Lang.Enum {
		/// <summary>
		/// Binds the JNI class name to this managed type once; the field reads, the static calls
		/// and class_ref all resolve against it, so the string must match the Java class exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/PurchasesAreCompletedBy", typeof (PurchasesAreCompletedBy));

		public static global::Com.Revenuecat.Purchases.PurchasesAreCompletedBy MyApp {
			// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='PurchasesAreCompletedBy']/field[@name='MY_APP']"
			[Register ("MY_APP")]
			get {
				// The id is the field name followed by its JNI type descriptor; if either part
				// differs from the Java field, the lookup fails at run time.
				const string __id = "MY_APP.Lcom/revenuecat/purchases/PurchasesAreCompletedBy;";

				var __v = _members.StaticFields.GetObjectValue (__id);
				// TransferLocalRef gives the local reference to the wrapper, so nothing is deleted
				// here; the null-forgiving operator assumes the static field is set.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesAreCompletedBy> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Same lookup and ownership handling as MyApp, against the other constant's field.
		/// </summary>
		public static global::Com.Revenuecat.Purchases.PurchasesAreCompletedBy Revenuecat {
			// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='PurchasesAreCompletedBy']/field[@name='REVENUECAT']"
			[Register ("REVENUECAT")]
			get {
				const string __id = "REVENUECAT.Lcom/revenuecat/purchases/PurchasesAreCompletedBy;";

				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesAreCompletedBy> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Raw jclass handle for this Java class, taken from _members; it hides the base member of
		/// the same name.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// This constructor is NOT nullable aware because of the default ctor.
		internal PurchasesAreCompletedBy (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='PurchasesAreCompletedBy']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/revenuecat/purchases/PurchasesAreCompletedBy;", "")]
		public static unsafe global::Com.Revenuecat.Purchases.PurchasesAreCompletedBy ValueOf (string? p0)
		{
			// The name is copied into a new Java string as a local reference, and the finally
			// block deletes it whether valueOf returns or throws.
			var p0_ = JNIEnv.NewString (p0);
			try {
				// One stack slot, matching the single String parameter in the descriptor.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0_);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/revenuecat/purchases/PurchasesAreCompletedBy;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesAreCompletedBy> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				JNIEnv.DeleteLocalRef (p0_);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='PurchasesAreCompletedBy']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/revenuecat/purchases/PurchasesAreCompletedBy;", "")]
		public static unsafe global::Com.Revenuecat.Purchases.PurchasesAreCompletedBy[] Values ()
		{
			// values() returns a fresh Java array; GetArray takes ownership of that local
			// reference and builds a managed array of wrappers from it.
			return (global::Com.Revenuecat.Purchases.PurchasesAreCompletedBy[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/revenuecat/purchases/PurchasesAreCompletedBy;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Revenuecat.Purchases.PurchasesAreCompletedBy));
		}

	}
}
