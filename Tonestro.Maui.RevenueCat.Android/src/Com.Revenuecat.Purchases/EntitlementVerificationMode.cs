/*
 * Exposes the Java enum com/revenuecat/purchases/EntitlementVerificationMode to managed code
 * through JNI. The Disabled and Informational properties read the matching static Java fields on
 * every access. ValueOf and Values call the enum's static methods, and IsEnabled calls isEnabled
 * on a single instance. All lookups go through the shared _members table, and each returned local
 * reference is wrapped as a managed peer or array that takes ownership of it. The constructor here
 * only wraps an existing handle, so instances are obtained from Java through these members.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Revenuecat.Purchases {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='EntitlementVerificationMode']"
	[global::Android.Runtime.Register ("com/revenuecat/purchases/EntitlementVerificationMode", DoNotGenerateAcw=true)]
	public sealed partial class EntitlementVerificationMode : global::Java.Lang.Enum {
		/// <summary>
		/// Static table keyed by the Java enum's class name, used for every field and method lookup
		/// below.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/EntitlementVerificationMode", typeof (EntitlementVerificationMode));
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

		/// <summary>
		/// Wraps an existing Java enum constant; transfer states whether this wrapper takes over
		/// the reference.
		/// </summary>
		internal EntitlementVerificationMode (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='EntitlementVerificationMode']/method[@name='isEnabled' and count(parameter)=0]"
		public unsafe bool IsEnabled {
			[global::Android.Runtime.Register ("isEnabled", "()Z", "")]
			get {
				const string __id = "isEnabled.()Z";
				// Calls isEnabled on this constant and returns the Java boolean as a bool.
				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='EntitlementVerificationMode']/field[@name='DISABLED']"
		[global::Android.Runtime.Register ("DISABLED")]
		public static global::Com.Revenuecat.Purchases.EntitlementVerificationMode? Disabled {
			get {
				// Field ids use the form NAME.type-signature that _members expects.
				const string __id = "DISABLED.Lcom/revenuecat/purchases/EntitlementVerificationMode;";

				// The static field is read from Java on each access; nothing is cached here.
				var __rm = _members.StaticFields.GetObjectValue (__id);
				// Wraps the field's value as a managed EntitlementVerificationMode, taking
				// ownership of the local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.EntitlementVerificationMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='EntitlementVerificationMode']/field[@name='INFORMATIONAL']"
		[global::Android.Runtime.Register ("INFORMATIONAL")]
		public static global::Com.Revenuecat.Purchases.EntitlementVerificationMode? Informational {
			get {
				const string __id = "INFORMATIONAL.Lcom/revenuecat/purchases/EntitlementVerificationMode;";

				var __rm = _members.StaticFields.GetObjectValue (__id);
				// Same wrapping as Disabled, for the INFORMATIONAL field.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.EntitlementVerificationMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}


		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='EntitlementVerificationMode']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/revenuecat/purchases/EntitlementVerificationMode;", "")]
		public static unsafe global::Com.Revenuecat.Purchases.EntitlementVerificationMode? ValueOf (string? name)
		{
			// Converts name into a local Java string reference, which the finally block deletes
			// after valueOf returns or throws.
			var native_name = global::Android.Runtime.JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				// Calls the enum's static valueOf with the converted name.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/revenuecat/purchases/EntitlementVerificationMode;", __args);
				return global::Java.Lang.Object.GetObject <global::Com.Revenuecat.Purchases.EntitlementVerificationMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='EntitlementVerificationMode']/method[@name='values' and count(parameter)=0]"
		[global::Android.Runtime.Register ("values", "()[Lcom/revenuecat/purchases/EntitlementVerificationMode;", "")]
		public static unsafe global::Com.Revenuecat.Purchases.EntitlementVerificationMode?[]? Values ()
		{
			const string __id = "values.()[Lcom/revenuecat/purchases/EntitlementVerificationMode;";
			try {
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// Copies the Java array returned by values into a managed array of
				// EntitlementVerificationMode, taking ownership of the array's local reference.
				return (global::Com.Revenuecat.Purchases.EntitlementVerificationMode?[]?) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Revenuecat.Purchases.EntitlementVerificationMode));
			} finally {
			}
		}

	}
}
