/*
 * Exposes the Java LogLevel enum to managed code as a sealed wrapper over Java.Lang.Enum. Each
 * constant property, and the ValueOf and Values methods, go through the one static _members table.
 * That table names the Java class and resolves fields and methods by id strings made of a member
 * name and its JNI signature. Each property access crosses into Java again instead of returning a
 * stored managed field, and wraps the local reference it gets back.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Revenuecat.Purchases
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='LogLevel']"
	[Register("com/revenuecat/purchases/LogLevel", DoNotGenerateAcw=true)]
	public sealed class LogLevel : global::Java.Lang.Enum
	{

		/// <summary>
		/// Each constant getter reads the Java static field named before the dot, whose type after
		/// the dot is this enum's JNI signature; for example
		/// DEBUG.Lcom/revenuecat/purchases/LogLevel; names the field DEBUG of type LogLevel.
		/// </summary>
		[Register ("DEBUG")]
		public static global::Com.Revenuecat.Purchases.LogLevel Debug {
			get {
				const string __id = "DEBUG.Lcom/revenuecat/purchases/LogLevel;";
				var __rm = _members.StaticFields.GetObjectValue (__id);
				// TransferLocalRef hands the local reference from the field read to the wrapper,
				// so this getter does not delete it itself.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.LogLevel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("ERROR")]
		public static global::Com.Revenuecat.Purchases.LogLevel Error {
			get {
				const string __id = "ERROR.Lcom/revenuecat/purchases/LogLevel;";
				var __rm = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.LogLevel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("INFO")]
		public static global::Com.Revenuecat.Purchases.LogLevel Info {
			get {
				const string __id = "INFO.Lcom/revenuecat/purchases/LogLevel;";
				var __rm = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.LogLevel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("VERBOSE")]
		public static global::Com.Revenuecat.Purchases.LogLevel Verbose {
			get {
				const string __id = "VERBOSE.Lcom/revenuecat/purchases/LogLevel;";
				var __rm = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.LogLevel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("WARN")]
		public static global::Com.Revenuecat.Purchases.LogLevel Warn {
			get {
				const string __id = "WARN.Lcom/revenuecat/purchases/LogLevel;";
				var __rm = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.LogLevel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// JNI class handle for this enum, taken from _members, so it names the same class that
		/// every field and method id is resolved against.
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

		/// <summary>
		/// Shared by every member of the class; it must be built with the exact JNI class name,
		/// because all field and method ids are resolved against that class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/LogLevel", typeof (LogLevel));

		/// <summary>
		/// Wraps a Java LogLevel reference that already exists; transfer tells the base how to
		/// treat ownership of javaReference.
		/// </summary>
		internal LogLevel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='LogLevel']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/revenuecat/purchases/LogLevel;", "")]
		public static unsafe global::Com.Revenuecat.Purchases.LogLevel ValueOf (string p0)
		{
			// The managed name becomes a Java string local reference. The finally block deletes it
			// whether or not valueOf succeeds, for instance when the Java side rejects an unknown
			// name and the call throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// One-slot argument buffer on the stack, matching the single String parameter in
				// the signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/revenuecat/purchases/LogLevel;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.LogLevel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='LogLevel']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/revenuecat/purchases/LogLevel;", "")]
		public static unsafe global::Com.Revenuecat.Purchases.LogLevel[] Values ()
		{
			// The static values() call returns a Java array, which GetArray converts into managed
			// LogLevel elements; the cast is needed because GetArray is typed as a general Array.
			return (global::Com.Revenuecat.Purchases.LogLevel[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/revenuecat/purchases/LogLevel;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Revenuecat.Purchases.LogLevel));
		}

	}
}
