/*
 * Exposes the Java enum com/revenuecat/purchases/Store to C# as a sealed wrapper class. Each
 * static property reads the matching Java static field over JNI on every access, with no caching,
 * and wraps the returned handle as a managed Store. ValueOf and Values forward to the Java enum's
 * own static valueOf and values methods. All lookups go through the one shared _members table,
 * keyed by the Java class name, which also supplies the class handle and managed type returned by
 * the overridden runtime properties.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Revenuecat.Purchases {
	// Metadata.xml XPath enum reference: path="/api/package[@name='com.revenuecat.purchases']/enum[@name='Store']"
	[global::Android.Runtime.Register ("com/revenuecat/purchases/Store", DoNotGenerateAcw=true)]
	public sealed class Store : global::Java.Lang.Enum {
		/// <summary>
		/// Single member table for the class; every field read and static method call below
		/// resolves names against the Java class given here.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/Store", typeof (Store));

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases']/enum[@name='Store']/field[@name='AMAZON']"
		[Register ("AMAZON")]
		public static global::Com.Revenuecat.Purchases.Store Amazon {
			get {
				// The lookup key is the Java field name, a dot, then its JNI type signature; if
				// either stops matching the Java class, reading the property fails.
				// TransferLocalRef hands the local reference from the read to the wrapper, so it
				// is not left behind.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Store> (_members.StaticFields.GetObjectValue ("AMAZON.Lcom/revenuecat/purchases/Store;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases']/enum[@name='Store']/field[@name='APP_STORE']"
		[Register ("APP_STORE")]
		public static global::Com.Revenuecat.Purchases.Store AppStore {
			get {
				// Same pattern as Amazon; only the field name in the key differs, and each later
				// constant follows it too.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Store> (_members.StaticFields.GetObjectValue ("APP_STORE.Lcom/revenuecat/purchases/Store;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases']/enum[@name='Store']/field[@name='EXTERNAL']"
		[Register ("EXTERNAL")]
		public static global::Com.Revenuecat.Purchases.Store External {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Store> (_members.StaticFields.GetObjectValue ("EXTERNAL.Lcom/revenuecat/purchases/Store;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases']/enum[@name='Store']/field[@name='MAC_APP_STORE']"
		[Register ("MAC_APP_STORE")]
		public static global::Com.Revenuecat.Purchases.Store MacAppStore {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Store> (_members.StaticFields.GetObjectValue ("MAC_APP_STORE.Lcom/revenuecat/purchases/Store;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases']/enum[@name='Store']/field[@name='PADDLE']"
		[Register ("PADDLE")]
		public static global::Com.Revenuecat.Purchases.Store Paddle {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Store> (_members.StaticFields.GetObjectValue ("PADDLE.Lcom/revenuecat/purchases/Store;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases']/enum[@name='Store']/field[@name='PLAY_STORE']"
		[Register ("PLAY_STORE")]
		public static global::Com.Revenuecat.Purchases.Store PlayStore {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Store> (_members.StaticFields.GetObjectValue ("PLAY_STORE.Lcom/revenuecat/purchases/Store;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases']/enum[@name='Store']/field[@name='PROMOTIONAL']"
		[Register ("PROMOTIONAL")]
		public static global::Com.Revenuecat.Purchases.Store Promotional {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Store> (_members.StaticFields.GetObjectValue ("PROMOTIONAL.Lcom/revenuecat/purchases/Store;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases']/enum[@name='Store']/field[@name='RC_BILLING']"
		[Register ("RC_BILLING")]
		public static global::Com.Revenuecat.Purchases.Store RcBilling {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Store> (_members.StaticFields.GetObjectValue ("RC_BILLING.Lcom/revenuecat/purchases/Store;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases']/enum[@name='Store']/field[@name='STRIPE']"
		[Register ("STRIPE")]
		public static global::Com.Revenuecat.Purchases.Store Stripe {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Store> (_members.StaticFields.GetObjectValue ("STRIPE.Lcom/revenuecat/purchases/Store;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases']/enum[@name='Store']/field[@name='UNKNOWN_STORE']"
		[Register ("UNKNOWN_STORE")]
		public static global::Com.Revenuecat.Purchases.Store UnknownStore {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Store> (_members.StaticFields.GetObjectValue ("UNKNOWN_STORE.Lcom/revenuecat/purchases/Store;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Hides the inherited class_ref with new, so code using it gets this Java class's handle
		/// rather than that of the base enum type.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning the shared table makes inherited members resolve against this Java class
		/// instead of the base Java.Lang.Enum.
		/// </summary>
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
		/// Internal, so outside code cannot create instances; values come only from the properties,
		/// ValueOf and Values, which wrap handles that already exist in Java.
		/// </summary>
		internal Store (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/enum[@name='Store']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/revenuecat/purchases/Store;", "")]
		public static unsafe global::Com.Revenuecat.Purchases.Store ValueOf (string p0)
		{
			// Builds a Java string local reference from p0; it must be released in the finally
			// block even when valueOf throws.
			var native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				// One stack slot, matching the single String parameter in the signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// The argument must be the Java constant name, for example "PLAY_STORE" rather
				// than "PlayStore"; a name matching no constant makes Java's valueOf throw
				// IllegalArgumentException.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/revenuecat/purchases/Store;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Store> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs on both success and failure, so repeated calls do not build up local
				// references.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/enum[@name='Store']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/revenuecat/purchases/Store;", "")]
		public static unsafe global::Com.Revenuecat.Purchases.Store[] Values ()
		{
			// values takes no arguments, so null is passed; GetArray copies the returned Java
			// array into a managed Store[] in the Java enum's declaration order, and each call
			// returns a new array.
			return (global::Com.Revenuecat.Purchases.Store[]) global::Android.Runtime.JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/revenuecat/purchases/Store;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Revenuecat.Purchases.Store));
		}

	}
}
