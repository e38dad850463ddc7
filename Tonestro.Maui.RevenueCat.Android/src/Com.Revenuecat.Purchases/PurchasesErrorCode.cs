/*
 * Exposes the Java enum com.revenuecat.purchases.PurchasesErrorCode to .NET as a sealed wrapper
 * over Java.Lang.Enum. Each static constant property reads the matching Java static field through
 * JNI on every access and wraps the returned reference as a managed PurchasesErrorCode. Code and
 * Description call the Java getters on a wrapped instance. ValueOf and Values call the enum's
 * static methods, turning a .NET string into a Java string and a Java array back into a managed
 * array. Every lookup goes through the one shared _members object, keyed by "name.signature"
 * strings that must match the Java class exactly, or the lookup fails at run time.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Revenuecat.Purchases {
	// Metadata.xml XPath enum reference: path="/api/package[@name='com.revenuecat.purchases']/enum[@name='PurchasesErrorCode']"
	[global::Android.Runtime.Register ("com/revenuecat/purchases/PurchasesErrorCode", DoNotGenerateAcw=true)]
	public sealed unsafe class PurchasesErrorCode : global::Java.Lang.Enum {
		/// <summary>
		/// The single, shared, read-only gateway for every field read and method call in this
		/// class. It identifies the Java class by its JNI name, which must stay identical to the
		/// name in the class's Register attribute. Members are found by a key made of the member
		/// name, a dot and the JNI type descriptor. For example, "getCode.()I" means getCode taking
		/// no arguments and returning int.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/PurchasesErrorCode", typeof (PurchasesErrorCode));

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases']/enum[@name='PurchasesErrorCode']/field[@name='ConfigurationError']"
		[Register ("ConfigurationError")]
		public static global::Com.Revenuecat.Purchases.PurchasesErrorCode ConfigurationError {
			get {
				// The key is the field name, a dot, then the field's JNI type descriptor, here the
				// enum's own type written as L...;. GetObjectValue returns a JNI local reference.
				// TransferLocalRef hands that reference to the managed wrapper, so nothing else
				// must delete it. No value is cached, so each get makes a fresh JNI call; store
				// the result in a local when it is used repeatedly, such as in a loop.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesErrorCode> (_members.StaticFields.GetObjectValue ("ConfigurationError.Lcom/revenuecat/purchases/PurchasesErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases']/enum[@name='PurchasesErrorCode']/field[@name='CustomerInfoError']"
		[Register ("CustomerInfoError")]
		public static global::Com.Revenuecat.Purchases.PurchasesErrorCode CustomerInfoError {
			get {
				// Follows the same pattern as ConfigurationError. Only the text before the dot
				// changes, and it must equal the Register name and the Java constant name
				// character for character.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesErrorCode> (_members.StaticFields.GetObjectValue ("CustomerInfoError.Lcom/revenuecat/purchases/PurchasesErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases']/enum[@name='PurchasesErrorCode']/field[@name='EmptySubscriberAttributesError']"
		[Register ("EmptySubscriberAttributesError")]
		public static global::Com.Revenuecat.Purchases.PurchasesErrorCode EmptySubscriberAttributesError {
			get {
				// To add a constant, copy one of these properties and change three things
				// together: the Register name, the property name and the field name inside the key
				// string. Leaving any of them out of step gives a lookup failure at run time, not
				// a build error.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesErrorCode> (_members.StaticFields.GetObjectValue ("EmptySubscriberAttributesError.Lcom/revenuecat/purchases/PurchasesErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases']/enum[@name='PurchasesErrorCode']/field[@name='IneligibleError']"
		[Register ("IneligibleError")]
		public static global::Com.Revenuecat.Purchases.PurchasesErrorCode IneligibleError {
			get {
				// The descriptor after the dot is the same for every constant, because each field
				// has the enum type itself.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesErrorCode> (_members.StaticFields.GetObjectValue ("IneligibleError.Lcom/revenuecat/purchases/PurchasesErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases']/enum[@name='PurchasesErrorCode']/field[@name='InsufficientPermissionsError']"
		[Register ("InsufficientPermissionsError")]
		public static global::Com.Revenuecat.Purchases.PurchasesErrorCode InsufficientPermissionsError {
			get {
				// Reading this property does not change any state. It returns a wrapper for the
				// Java constant, or the call fails if the Java class has no field of this name and
				// type.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesErrorCode> (_members.StaticFields.GetObjectValue ("InsufficientPermissionsError.Lcom/revenuecat/purchases/PurchasesErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases']/enum[@name='PurchasesErrorCode']/field[@name='InvalidAppleSubscriptionKeyError']"
		[Register ("InvalidAppleSubscriptionKeyError")]
		public static global::Com.Revenuecat.Purchases.PurchasesErrorCode InvalidAppleSubscriptionKeyError {
			get {
				// The field name is copied exactly, including its capitalisation. JNI field lookup
				// is case-sensitive, so the key must keep that spelling.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesErrorCode> (_members.StaticFields.GetObjectValue ("InvalidAppleSubscriptionKeyError.Lcom/revenuecat/purchases/PurchasesErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases']/enum[@name='PurchasesErrorCode']/field[@name='InvalidAppUserIdError']"
		[Register ("InvalidAppUserIdError")]
		public static global::Com.Revenuecat.Purchases.PurchasesErrorCode InvalidAppUserIdError {
			get {
				// Same JNI static field read as the other constants; only the field name differs.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesErrorCode> (_members.StaticFields.GetObjectValue ("InvalidAppUserIdError.Lcom/revenuecat/purchases/PurchasesErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases']/enum[@name='PurchasesErrorCode']/field[@name='InvalidCredentialsError']"
		[Register ("InvalidCredentialsError")]
		public static global::Com.Revenuecat.Purchases.PurchasesErrorCode InvalidCredentialsError {
			get {
				// Same pattern; ownership of the returned local reference again passes to the
				// wrapper through TransferLocalRef.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesErrorCode> (_members.StaticFields.GetObjectValue ("InvalidCredentialsError.Lcom/revenuecat/purchases/PurchasesErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases']/enum[@name='PurchasesErrorCode']/field[@name='InvalidReceiptError']"
		[Register ("InvalidReceiptError")]
		public static global::Com.Revenuecat.Purchases.PurchasesErrorCode InvalidReceiptError {
			get {
				// Same static field read. The handle passed to GetObject is the raw local
				// reference taken from the JniObjectReference that GetObjectValue returns.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesErrorCode> (_members.StaticFields.GetObjectValue ("InvalidReceiptError.Lcom/revenuecat/purchases/PurchasesErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases']/enum[@name='PurchasesErrorCode']/field[@name='InvalidSubscriberAttributesError']"
		[Register ("InvalidSubscriberAttributesError")]
		public static global::Com.Revenuecat.Purchases.PurchasesErrorCode InvalidSubscriberAttributesError {
			get {
				// Same pattern as the constants above.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesErrorCode> (_members.StaticFields.GetObjectValue ("InvalidSubscriberAttributesError.Lcom/revenuecat/purchases/PurchasesErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases']/enum[@name='PurchasesErrorCode']/field[@name='LogOutWithAnonymousUserError']"
		[Register ("LogOutWithAnonymousUserError")]
		public static global::Com.Revenuecat.Purchases.PurchasesErrorCode LogOutWithAnonymousUserError {
			get {
				// Same pattern; the key string and the Register name must name the same Java
				// field.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesErrorCode> (_members.StaticFields.GetObjectValue ("LogOutWithAnonymousUserError.Lcom/revenuecat/purchases/PurchasesErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases']/enum[@name='PurchasesErrorCode']/field[@name='MissingReceiptFileError']"
		[Register ("MissingReceiptFileError")]
		public static global::Com.Revenuecat.Purchases.PurchasesErrorCode MissingReceiptFileError {
			get {
				// Same static field read, keyed by this constant's name.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesErrorCode> (_members.StaticFields.GetObjectValue ("MissingReceiptFileError.Lcom/revenuecat/purchases/PurchasesErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases']/enum[@name='PurchasesErrorCode']/field[@name='NetworkError']"
		[Register ("NetworkError")]
		public static global::Com.Revenuecat.Purchases.PurchasesErrorCode NetworkError {
			get {
				// Same pattern. A caller that needs a number for this constant can read Code on
				// the returned instance.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesErrorCode> (_members.StaticFields.GetObjectValue ("NetworkError.Lcom/revenuecat/purchases/PurchasesErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases']/enum[@name='PurchasesErrorCode']/field[@name='OperationAlreadyInProgressError']"
		[Register ("OperationAlreadyInProgressError")]
		public static global::Com.Revenuecat.Purchases.PurchasesErrorCode OperationAlreadyInProgressError {
			get {
				// Same static field read; nothing is cached between calls.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesErrorCode> (_members.StaticFields.GetObjectValue ("OperationAlreadyInProgressError.Lcom/revenuecat/purchases/PurchasesErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases']/enum[@name='PurchasesErrorCode']/field[@name='PaymentPendingError']"
		[Register ("PaymentPendingError")]
		public static global::Com.Revenuecat.Purchases.PurchasesErrorCode PaymentPendingError {
			get {
				// Same pattern as the other constants.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesErrorCode> (_members.StaticFields.GetObjectValue ("PaymentPendingError.Lcom/revenuecat/purchases/PurchasesErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases']/enum[@name='PurchasesErrorCode']/field[@name='ProductAlreadyPurchasedError']"
		[Register ("ProductAlreadyPurchasedError")]
		public static global::Com.Revenuecat.Purchases.PurchasesErrorCode ProductAlreadyPurchasedError {
			get {
				// Same pattern; the field descriptor again names the enum type.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesErrorCode> (_members.StaticFields.GetObjectValue ("ProductAlreadyPurchasedError.Lcom/revenuecat/purchases/PurchasesErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases']/enum[@name='PurchasesErrorCode']/field[@name='ProductNotAvailableForPurchaseError']"
		[Register ("ProductNotAvailableForPurchaseError")]
		public static global::Com.Revenuecat.Purchases.PurchasesErrorCode ProductNotAvailableForPurchaseError {
			get {
				// Same static field read, keyed by this constant's exact Java name.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesErrorCode> (_members.StaticFields.GetObjectValue ("ProductNotAvailableForPurchaseError.Lcom/revenuecat/purchases/PurchasesErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases']/enum[@name='PurchasesErrorCode']/field[@name='PurchaseCancelledError']"
		[Register ("PurchaseCancelledError")]
		public static global::Com.Revenuecat.Purchases.PurchasesErrorCode PurchaseCancelledError {
			get {
				// Same pattern. Callers that branch on this case get a fresh wrapper from each
				// property access.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesErrorCode> (_members.StaticFields.GetObjectValue ("PurchaseCancelledError.Lcom/revenuecat/purchases/PurchasesErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases']/enum[@name='PurchasesErrorCode']/field[@name='PurchaseInvalidError']"
		[Register ("PurchaseInvalidError")]
		public static global::Com.Revenuecat.Purchases.PurchasesErrorCode PurchaseInvalidError {
			get {
				// Same pattern as the constants above.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesErrorCode> (_members.StaticFields.GetObjectValue ("PurchaseInvalidError.Lcom/revenuecat/purchases/PurchasesErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases']/enum[@name='PurchasesErrorCode']/field[@name='PurchaseNotAllowedError']"
		[Register ("PurchaseNotAllowedError")]
		public static global::Com.Revenuecat.Purchases.PurchasesErrorCode PurchaseNotAllowedError {
			get {
				// Same static field read through _members.StaticFields.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesErrorCode> (_members.StaticFields.GetObjectValue ("PurchaseNotAllowedError.Lcom/revenuecat/purchases/PurchasesErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases']/enum[@name='PurchasesErrorCode']/field[@name='ReceiptAlreadyInUseError']"
		[Register ("ReceiptAlreadyInUseError")]
		public static global::Com.Revenuecat.Purchases.PurchasesErrorCode ReceiptAlreadyInUseError {
			get {
				// Same pattern; the local reference passes to the wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesErrorCode> (_members.StaticFields.GetObjectValue ("ReceiptAlreadyInUseError.Lcom/revenuecat/purchases/PurchasesErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases']/enum[@name='PurchasesErrorCode']/field[@name='SignatureVerificationError']"
		[Register ("SignatureVerificationError")]
		public static global::Com.Revenuecat.Purchases.PurchasesErrorCode SignatureVerificationError {
			get {
				// Same pattern, keyed by this constant's name.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesErrorCode> (_members.StaticFields.GetObjectValue ("SignatureVerificationError.Lcom/revenuecat/purchases/PurchasesErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases']/enum[@name='PurchasesErrorCode']/field[@name='StoreProblemError']"
		[Register ("StoreProblemError")]
		public static global::Com.Revenuecat.Purchases.PurchasesErrorCode StoreProblemError {
			get {
				// Same static field read as the other constants.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesErrorCode> (_members.StaticFields.GetObjectValue ("StoreProblemError.Lcom/revenuecat/purchases/PurchasesErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases']/enum[@name='PurchasesErrorCode']/field[@name='UnexpectedBackendResponseError']"
		[Register ("UnexpectedBackendResponseError")]
		public static global::Com.Revenuecat.Purchases.PurchasesErrorCode UnexpectedBackendResponseError {
			get {
				// Same pattern; only the field name differs.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesErrorCode> (_members.StaticFields.GetObjectValue ("UnexpectedBackendResponseError.Lcom/revenuecat/purchases/PurchasesErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases']/enum[@name='PurchasesErrorCode']/field[@name='UnknownBackendError']"
		[Register ("UnknownBackendError")]
		public static global::Com.Revenuecat.Purchases.PurchasesErrorCode UnknownBackendError {
			get {
				// Same pattern. This constant and UnknownError are separate Java fields, so each
				// has its own key.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesErrorCode> (_members.StaticFields.GetObjectValue ("UnknownBackendError.Lcom/revenuecat/purchases/PurchasesErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases']/enum[@name='PurchasesErrorCode']/field[@name='UnknownError']"
		[Register ("UnknownError")]
		public static global::Com.Revenuecat.Purchases.PurchasesErrorCode UnknownError {
			get {
				// Same static field read as UnknownBackendError, but with a different field name
				// in the key.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesErrorCode> (_members.StaticFields.GetObjectValue ("UnknownError.Lcom/revenuecat/purchases/PurchasesErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases']/enum[@name='PurchasesErrorCode']/field[@name='UnsupportedError']"
		[Register ("UnsupportedError")]
		public static global::Com.Revenuecat.Purchases.PurchasesErrorCode UnsupportedError {
			get {
				// Last constant property; it follows the same pattern as the rest.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesErrorCode> (_members.StaticFields.GetObjectValue ("UnsupportedError.Lcom/revenuecat/purchases/PurchasesErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Hides the base class_ref with new, so that code in this assembly gets this enum's Java
		/// class handle and not the base type's. The handle belongs to _members and must not be
		/// deleted by callers.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// The runtime uses this to resolve calls made through the base Java.Lang.Object machinery.
		/// Returning the shared _members makes those lookups target PurchasesErrorCode rather than
		/// java.lang.Enum.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, this tells the runtime which Java class and which managed
		/// type this wrapper stands for. The runtime compares them with an object's actual types
		/// when it chooses how to dispatch calls.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Reports the managed type that _members was created with, which is
		/// typeof(PurchasesErrorCode).
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime when it wraps an existing Java handle, for example inside GetObject.
		/// transfer says whether the wrapper copies the reference, takes it over or leaves it
		/// alone. Because the constructor is internal, outside code gets instances only through the
		/// constant properties, ValueOf and Values.
		/// </summary>
		internal PurchasesErrorCode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/enum[@name='PurchasesErrorCode']/method[@name='getCode' and count(parameter)=0]"
		public int Code {
			// Binds this getter to the Java method getCode with descriptor ()I, meaning no
			// parameters and an int result.
			[global::Android.Runtime.Register ("getCode", "()I", "")]
			get {
				// The nonvirtual call runs exactly PurchasesErrorCode's own getCode on the Java
				// object behind this wrapper. The null argument pointer is correct because the
				// method takes no parameters.
				return _members.InstanceMethods.InvokeNonvirtualInt32Method ("getCode.()I", this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/enum[@name='PurchasesErrorCode']/method[@name='getDescription' and count(parameter)=0]"
		public string Description {
			[global::Android.Runtime.Register ("getDescription", "()Ljava/lang/String;", "")]
			get {
				// The Java method returns a string local reference. JNIEnv.GetString copies it
				// into a .NET string and, because of TransferLocalRef, releases the local
				// reference. If the Java method returns null, the handle is zero and the result is
				// null.
				return global::Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getDescription.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/enum[@name='PurchasesErrorCode']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/revenuecat/purchases/PurchasesErrorCode;", "")]
		public static unsafe global::Com.Revenuecat.Purchases.PurchasesErrorCode ValueOf (string p0)
		{
			// Creates a Java string from the .NET name as a JNI local reference. The finally block
			// below releases it.
			var native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				// The Java method takes exactly one argument, so a one-element argument buffer is
				// allocated on the stack. This is why the method is marked unsafe.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// Calls the Java static valueOf, which matches the name exactly and
				// case-sensitively, so "NetworkError" matches but "networkerror" does not. Java
				// throws IllegalArgumentException for a name that no constant has, and that
				// surfaces as a Java exception in .NET.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/revenuecat/purchases/PurchasesErrorCode;", __args);
				// Wraps the returned constant and takes ownership of its local reference, as the
				// constant properties do.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesErrorCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs whether valueOf succeeds or throws, so the temporary Java string is always
				// released. Without it, repeated calls on one thread would pile up local
				// references in that thread's limited JNI table.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/enum[@name='PurchasesErrorCode']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/revenuecat/purchases/PurchasesErrorCode;", "")]
		public static unsafe global::Com.Revenuecat.Purchases.PurchasesErrorCode[] Values ()
		{
			// Java's values() returns a new array of every constant in declaration order. GetArray
			// copies it into a managed array with one wrapped element per constant and releases
			// the Java array's local reference. Changing the managed array has no effect on the
			// Java enum.
			return (global::Com.Revenuecat.Purchases.PurchasesErrorCode[]) global::Android.Runtime.JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/revenuecat/purchases/PurchasesErrorCode;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Revenuecat.Purchases.PurchasesErrorCode));
		}

	}
}
