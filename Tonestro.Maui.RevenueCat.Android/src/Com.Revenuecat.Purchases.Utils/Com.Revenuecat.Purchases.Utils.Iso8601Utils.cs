/*
 * Bridges a Java date helper in both directions. Format sends a java.util.Date's handle through a
 * static JNI call and turns the returned Java string into a .NET string. Parse creates a temporary
 * Java string from the .NET one, calls the static parser and wraps the returned reference as a
 * Date. Both resolve their methods through the static _members table. Each method keeps alive or
 * deletes exactly the references it borrows or creates. A public no-argument constructor also lets
 * .NET create a Java instance directly.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Revenuecat.Purchases.Utils {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.revenuecat.purchases.utils']/class[@name='Iso8601Utils']"
	[global::Android.Runtime.Register ("com/revenuecat/purchases/utils/Iso8601Utils", DoNotGenerateAcw=true)]
	public sealed partial class Iso8601Utils : global::Java.Lang.Object
	{
		/// <summary>
		/// JNI class handle for this type from _members. `new` hides the inherited class_ref of
		/// java.lang.Object.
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
			// The shared per-type method cache, used by both the constructor and the static calls.
			get { return _members; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2091:Target generic argument does not satisfy annotations", Justification = "https://github.com/dotnet/linker/issues/3493")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Java class that bounds member lookup for this peer; it points at this type.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2091:Target generic argument does not satisfy annotations", Justification = "https://github.com/dotnet/linker/issues/3493")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Managed type paired with the Java class in _members.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java instance. `transfer` says who owns the incoming reference.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2091:Target generic argument does not satisfy annotations", Justification = "https://github.com/dotnet/linker/issues/3493")]
		internal Iso8601Utils (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// The JNI class name must match the Java class exactly; a mismatch only shows up when a
		/// member is first used.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/utils/Iso8601Utils", typeof (Iso8601Utils));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.revenuecat.purchases.utils']/class[@name='Iso8601Utils']/constructor[@name='Iso8601Utils' and count(parameter)=0]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2091:Target generic argument does not satisfy annotations", Justification = "https://github.com/dotnet/linker/issues/3493")]
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe Iso8601Utils () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If Handle is already set, a Java object is already bound to this wrapper. Creating a
			// second one would replace the handle and orphan the first.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Creation runs in two steps so that SetHandle binds the new Java object to this
				// wrapper between StartCreateInstance and FinishCreateInstance. "()V" picks the
				// no-argument Java constructor, and it must be the same string in both calls.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// TransferLocalRef hands the local reference to this wrapper, which from then on
				// is responsible for it.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.utils']/class[@name='Iso8601Utils']/method[@name='format' and count(parameter)=1 and parameter[1][@type='java.util.Date']]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2091:Target generic argument does not satisfy annotations", Justification = "https://github.com/dotnet/linker/issues/3493")]
		[global::Android.Runtime.Register ("format", "(Ljava/util/Date;)Ljava/lang/String;", "")]
		public static unsafe string? Format (global::Java.Util.Date? date)
		{
			// Signature: one Date in, a String out. The name and signature must stay paired.
			const string __id = "format.(Ljava/util/Date;)Ljava/lang/String;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null date goes to Java as a null reference; whether Java accepts it is decided
				// there.
				__args [0] = new JniArgumentValue ((date == null) ? IntPtr.Zero : ((global::Java.Lang.Object) date).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// Converts the returned Java string handle to a .NET string and hands over its
				// local reference. The return type stays nullable to carry whatever Java returns.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the Date wrapper and its handle alive until Java has finished reading the
				// argument.
				global::System.GC.KeepAlive (date);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.utils']/class[@name='Iso8601Utils']/method[@name='parse' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2091:Target generic argument does not satisfy annotations", Justification = "https://github.com/dotnet/linker/issues/3493")]
		[global::Android.Runtime.Register ("parse", "(Ljava/lang/String;)Ljava/util/Date;", "")]
		public static unsafe global::Java.Util.Date? Parse (string? date)
		{
			// Signature: one String in, a Date out.
			const string __id = "parse.(Ljava/lang/String;)Ljava/util/Date;";
			// Creates a Java local reference for the .NET string before the try, so the finally
			// block only runs once a reference exists to delete.
			var native_date = global::Android.Runtime.JNIEnv.NewString (date);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The raw handle goes straight into the buffer. No managed wrapper owns it, so it
				// stays valid until the DeleteLocalRef below rather than depending on the
				// collector.
				__args [0] = new JniArgumentValue (native_date);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// Wraps the returned handle as a Java.Util.Date peer, taking over the local
				// reference.
				return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deleted only after the call, because Java must finish using the argument first.
				// Without this, every Parse call would leave one local reference behind.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_date);
			}
		}

	}
}
