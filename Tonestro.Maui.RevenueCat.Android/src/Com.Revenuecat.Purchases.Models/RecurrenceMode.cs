/*
 * Binds a Java enum, RecurrenceMode, that carries an instance value as well as its constants. The
 * static accessors, ValueOf and Values reach the enum's static fields and methods, while
 * Identifier calls an instance getter on the Java object behind the wrapper. Every path shares the
 * _members table, which caches the Java class and member IDs for the type.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Com.Revenuecat.Purchases.Models {
	[global::Android.Runtime.Register ("com/revenuecat/purchases/models/RecurrenceMode", DoNotGenerateAcw=true)]
	public sealed class RecurrenceMode : global::Java.Lang.Enum {

		/// <summary>
		/// Created once from the JNI class name. Static and instance members alike resolve through
		/// it.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/revenuecat/purchases/models/RecurrenceMode", typeof (RecurrenceMode));

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='RecurrenceMode']/method[@name='getIdentifier' and count(parameter)=0]"
		public unsafe global::Java.Lang.Integer Identifier {
			// The JNI signature must match the Java getter exactly, including the boxed Integer
			// return, or the method lookup fails at run time.
			[Register ("getIdentifier", "()Ljava/lang/Integer;", "")]
			get {
				// The call is nonvirtual, which is sound here because the class is sealed. The
				// getter returns a boxed java.lang.Integer, which may be null, so check it before
				// unboxing.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getIdentifier.()Ljava/lang/Integer;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Maps an exact constant name, such as "NON_RECURRING", to its instance. An unknown name
		/// raises the Java exception from valueOf.
		/// </summary>
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/revenuecat/purchases/models/RecurrenceMode;", "")]
		public static unsafe global::Com.Revenuecat.Purchases.Models.RecurrenceMode ValueOf (string name)
		{
			IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				// The returned local reference passes to the new wrapper through TransferLocalRef.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.RecurrenceMode> (_members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/revenuecat/purchases/models/RecurrenceMode;", __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the temporary Java string in every case, including when valueOf throws.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
			}
		}

		/// <summary>
		/// Copies all the constants into a managed array in Java declaration order, so an array
		/// from the first call holds FINITE_RECURRING only if that is the first constant declared
		/// in Java.
		/// </summary>
		[global::Android.Runtime.Register ("values", "()[Lcom/revenuecat/purchases/models/RecurrenceMode;", "")]
		public static unsafe global::Com.Revenuecat.Purchases.Models.RecurrenceMode[] Values ()
		{
			return (global::Com.Revenuecat.Purchases.Models.RecurrenceMode[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/revenuecat/purchases/models/RecurrenceMode;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Revenuecat.Purchases.Models.RecurrenceMode));
		}

		/// <summary>
		/// Each getter below does a fresh JNI static field read, because no instance is cached on
		/// the managed side.
		/// </summary>
		[global::Android.Runtime.Register ("FINITE_RECURRING")]
		public static global::Com.Revenuecat.Purchases.Models.RecurrenceMode FiniteRecurring {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.RecurrenceMode> (_members.StaticFields.GetObjectValue ("FINITE_RECURRING.Lcom/revenuecat/purchases/models/RecurrenceMode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("INFINITE_RECURRING")]
		public static global::Com.Revenuecat.Purchases.Models.RecurrenceMode InfiniteRecurring {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.RecurrenceMode> (_members.StaticFields.GetObjectValue ("INFINITE_RECURRING.Lcom/revenuecat/purchases/models/RecurrenceMode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("NON_RECURRING")]
		public static global::Com.Revenuecat.Purchases.Models.RecurrenceMode NonRecurring {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.RecurrenceMode> (_members.StaticFields.GetObjectValue ("NON_RECURRING.Lcom/revenuecat/purchases/models/RecurrenceMode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("UNKNOWN")]
		public static global::Com.Revenuecat.Purchases.Models.RecurrenceMode Unknown {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.RecurrenceMode> (_members.StaticFields.GetObjectValue ("UNKNOWN.Lcom/revenuecat/purchases/models/RecurrenceMode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Exposes the cached Java class handle to other binding code in the assembly.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Routes the base object's JNI calls through this type's member table.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Identifies the Java class that this binding stands for.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Identifies the managed type tied to that Java class.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference, and the transfer flag sets ownership. Instances can
		/// come only from the Java side.
		/// </summary>
		internal RecurrenceMode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
