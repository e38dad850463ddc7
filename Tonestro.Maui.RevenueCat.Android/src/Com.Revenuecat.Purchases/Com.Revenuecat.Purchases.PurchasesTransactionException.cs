/*
 * A sealed subclass of PurchasesException that adds a boolean telling whether the user cancelled.
 * Its public constructor sends the error and the flag to the matching Java constructor.
 * UserCancelled reads the flag back through a Java getter, while Code, Error and the message are
 * still read through the base class's getters. It has its own _members table, and the peer-type
 * properties point lookups at that table rather than at the base class's.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Revenuecat.Purchases {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='PurchasesTransactionException']"
	[global::Android.Runtime.Register ("com/revenuecat/purchases/PurchasesTransactionException", DoNotGenerateAcw=true)]
	public sealed partial class PurchasesTransactionException : global::Com.Revenuecat.Purchases.PurchasesException
	{
		/// <summary>
		/// JNI class handle for this subclass. It hides the base class's class_ref, which names the
		/// parent Java class.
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
			// Overrides the base table, so instance calls made through this type resolve against
			// the subclass's Java class.
			get { return _members; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2091:Target generic argument does not satisfy annotations", Justification = "https://github.com/dotnet/linker/issues/3493")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Java class that bounds member lookup for this peer; it points at the subclass's
			// class.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2091:Target generic argument does not satisfy annotations", Justification = "https://github.com/dotnet/linker/issues/3493")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Managed type registered with this type's _members.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Internal wrapper for existing Java instances. It chains to the base class's protected
		/// handle constructor.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2091:Target generic argument does not satisfy annotations", Justification = "https://github.com/dotnet/linker/issues/3493")]
		internal PurchasesTransactionException (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// The JNI class name must match the Java subclass exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/PurchasesTransactionException", typeof (PurchasesTransactionException));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='PurchasesTransactionException']/constructor[@name='PurchasesTransactionException' and count(parameter)=2 and parameter[1][@type='com.revenuecat.purchases.PurchasesError'] and parameter[2][@type='boolean']]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2091:Target generic argument does not satisfy annotations", Justification = "https://github.com/dotnet/linker/issues/3493")]
		[global::Android.Runtime.Register (".ctor", "(Lcom/revenuecat/purchases/PurchasesError;Z)V", "")]
		public unsafe PurchasesTransactionException (global::Com.Revenuecat.Purchases.PurchasesError purchasesError, bool userCancelled) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor received IntPtr.Zero, so Handle is normally zero here. A
			// nonzero handle means a Java object is already bound and must not be replaced.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Two slots, matching "(…PurchasesError;Z)V": the error reference first, then the
				// boolean, in the same order as the Java parameters.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((purchasesError == null) ? IntPtr.Zero : ((global::Java.Lang.Object) purchasesError).Handle);
				// The bool is sent as a JNI boolean (Z) by value. It holds no handle, so only
				// purchasesError needs to be kept alive below.
				__args [1] = new JniArgumentValue (userCancelled);
				// The same signature string must be passed to both creation calls, with SetHandle
				// between them to bind the new Java object to this wrapper.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/revenuecat/purchases/PurchasesError;Z)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/revenuecat/purchases/PurchasesError;Z)V", this, __args);
			} finally {
				// Keeps the error wrapper alive until the Java constructor has read its handle.
				global::System.GC.KeepAlive (purchasesError);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='PurchasesTransactionException']/method[@name='getUserCancelled' and count(parameter)=0]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2091:Target generic argument does not satisfy annotations", Justification = "https://github.com/dotnet/linker/issues/3493")]
		public unsafe bool UserCancelled {
			[global::Android.Runtime.Register ("getUserCancelled", "()Z", "")]
			get {
				// "()Z": no arguments and a Java boolean result.
				const string __id = "getUserCancelled.()Z";
				// The Java boolean is returned directly as a C# bool. Each read makes a new call
				// into Java.
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			}
		}

	}
}
