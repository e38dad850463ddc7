/*
 * A .NET exception type bound to a Java exception that carries an error object. Constructing it
 * from .NET creates the Java exception with the given error. Its Code, Error and
 * UnderlyingErrorMessage properties each call a Java getter on this object and wrap the result.
 * The class is not sealed, and its handle-wrapping constructor is protected so that subclasses
 * such as PurchasesTransactionException can chain to it. Each type in that chain keeps its own
 * _members table.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Revenuecat.Purchases {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='PurchasesException']"
	[global::Android.Runtime.Register ("com/revenuecat/purchases/PurchasesException", DoNotGenerateAcw=true)]
	public partial class PurchasesException : global::Java.Lang.Exception
	{
		/// <summary>
		/// JNI class handle for this exception type. `new` hides the one inherited from
		/// Java.Lang.Exception.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2091:Target generic argument does not satisfy annotations", Justification = "https://github.com/dotnet/linker/issues/3493")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returns this type's own table. A subclass overrides this with its own table, so
			// lookups use the runtime type's entries.
			get { return _members; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2091:Target generic argument does not satisfy annotations", Justification = "https://github.com/dotnet/linker/issues/3493")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Java class that bounds member lookup for this peer.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2091:Target generic argument does not satisfy annotations", Justification = "https://github.com/dotnet/linker/issues/3493")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Managed type registered with _members.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Protected so that subclasses, which pass IntPtr.Zero here from their public
		/// constructors, and the runtime can wrap existing Java exceptions.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2091:Target generic argument does not satisfy annotations", Justification = "https://github.com/dotnet/linker/issues/3493")]
		protected PurchasesException (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// The JNI class name must match the Java class exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/PurchasesException", typeof (PurchasesException));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='PurchasesException']/constructor[@name='PurchasesException' and count(parameter)=1 and parameter[1][@type='com.revenuecat.purchases.PurchasesError']]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2091:Target generic argument does not satisfy annotations", Justification = "https://github.com/dotnet/linker/issues/3493")]
		[global::Android.Runtime.Register (".ctor", "(Lcom/revenuecat/purchases/PurchasesError;)V", "")]
		public unsafe PurchasesException (global::Com.Revenuecat.Purchases.PurchasesError error) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Handle is already nonzero when a Java object is bound. Creating another would orphan
			// it, so construction stops here.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// One slot for the error argument. A null error is sent as a null Java reference.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((error == null) ? IntPtr.Zero : ((global::Java.Lang.Object) error).Handle);
				// The signature string picks the Java constructor taking one error object. The
				// same string must be used in both creation calls, and SetHandle must run between
				// them.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/revenuecat/purchases/PurchasesError;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/revenuecat/purchases/PurchasesError;)V", this, __args);
			} finally {
				// Keeps the error wrapper alive until the Java constructor has read its handle.
				global::System.GC.KeepAlive (error);
			}
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='PurchasesException']/method[@name='getCode' and count(parameter)=0]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2091:Target generic argument does not satisfy annotations", Justification = "https://github.com/dotnet/linker/issues/3493")]
		public unsafe global::Com.Revenuecat.Purchases.PurchasesErrorCode Code {
			// Binds the getter to Java getCode with no arguments, returning an error-code object.
			[global::Android.Runtime.Register ("getCode", "()Lcom/revenuecat/purchases/PurchasesErrorCode;", "")]
			get {
				const string __id = "getCode.()Lcom/revenuecat/purchases/PurchasesErrorCode;";
				// No argument buffer is needed. The Java call runs on this exception's own handle.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Wraps the returned reference as a PurchasesErrorCode peer and takes over the
				// local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesErrorCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='PurchasesException']/method[@name='getError' and count(parameter)=0]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2091:Target generic argument does not satisfy annotations", Justification = "https://github.com/dotnet/linker/issues/3493")]
		public unsafe global::Com.Revenuecat.Purchases.PurchasesError Error {
			// Binds the getter to Java getError, which returns the error object carried by the
			// exception.
			[global::Android.Runtime.Register ("getError", "()Lcom/revenuecat/purchases/PurchasesError;", "")]
			get {
				const string __id = "getError.()Lcom/revenuecat/purchases/PurchasesError;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Each read wraps the reference Java returns now; the .NET side keeps no cached
				// field.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesError> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='PurchasesException']/method[@name='getUnderlyingErrorMessage' and count(parameter)=0]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2091:Target generic argument does not satisfy annotations", Justification = "https://github.com/dotnet/linker/issues/3493")]
		public unsafe string? UnderlyingErrorMessage {
			// Binds the getter to Java getUnderlyingErrorMessage, which returns a String.
			[global::Android.Runtime.Register ("getUnderlyingErrorMessage", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getUnderlyingErrorMessage.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Converts the Java string to .NET and releases its local reference; the type
				// stays nullable.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

	}
}
