/*
 * Exposes two static Java helpers that measure a java.io.File so .NET code can call them through
 * JNI. Each wrapper packs the file's JNI handle into a one-slot stack buffer, or a null reference
 * when the argument is null. It then invokes the Java method by its name-plus-signature id through
 * the shared _members table and returns the primitive result as is. All peer-type properties read
 * from that one static table. The only constructor is internal and just wraps an existing Java
 * reference, so callers use the static methods.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Revenuecat.Purchases.Utils {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.revenuecat.purchases.utils']/class[@name='FileExtensionsKt']"
	[global::Android.Runtime.Register ("com/revenuecat/purchases/utils/FileExtensionsKt", DoNotGenerateAcw=true)]
	public sealed partial class FileExtensionsKt : global::Java.Lang.Object
	{
		/// <summary>
		/// JNI class handle for the bound Java type, taken from _members. `new` hides the inherited
		/// member of the same name, so code in this assembly gets this class rather than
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
			// The runtime looks up this type's Java methods through this table. Returning the
			// single static instance means every wrapper of this type shares one cache of method
			// ids.
			get { return _members; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2091:Target generic argument does not satisfy annotations", Justification = "https://github.com/dotnet/linker/issues/3493")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Marks the Java class that bounds member lookup for this peer; it points at this
			// type's own class.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2091:Target generic argument does not satisfy annotations", Justification = "https://github.com/dotnet/linker/issues/3493")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// The .NET side of that boundary: the managed type registered with _members, here
			// FileExtensionsKt itself.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists. `transfer` decides whether the wrapper takes
		/// over the given reference or leaves it with the caller.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2091:Target generic argument does not satisfy annotations", Justification = "https://github.com/dotnet/linker/issues/3493")]
		internal FileExtensionsKt (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Member cache keyed on the JNI class name. The string must match the Java class exactly,
		/// or the first method lookup fails.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/utils/FileExtensionsKt", typeof (FileExtensionsKt));

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.utils']/class[@name='FileExtensionsKt']/method[@name='getSizeInBytes' and count(parameter)=1 and parameter[1][@type='java.io.File']]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2091:Target generic argument does not satisfy annotations", Justification = "https://github.com/dotnet/linker/issues/3493")]
		[global::Android.Runtime.Register ("getSizeInBytes", "(Ljava/io/File;)J", "")]
		public static unsafe long GetSizeInBytes (global::Java.IO.File? obj)
		{
			// The id joins the Java method name and its JNI signature. "(Ljava/io/File;)J" means
			// one File argument and a long result, so neither half can change without the other.
			const string __id = "getSizeInBytes.(Ljava/io/File;)J";
			try {
				// One slot per Java parameter. The buffer lives on the stack for this call only
				// and needs no freeing.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null File is sent as IntPtr.Zero, a null Java reference. What Java then does
				// with it is decided on the Java side.
				__args [0] = new JniArgumentValue ((obj == null) ? IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
				// The Java long maps directly to a C# long, with no conversion step.
				var __rm = _members.StaticMethods.InvokeInt64Method (__id, __args);
				return __rm;
			} finally {
				// Keeps obj reachable until the Java call has returned. Otherwise the wrapper
				// could be collected, and its handle released, while Java still uses the raw
				// reference placed in __args.
				global::System.GC.KeepAlive (obj);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.utils']/class[@name='FileExtensionsKt']/method[@name='getSizeInKB' and count(parameter)=1 and parameter[1][@type='java.io.File']]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2091:Target generic argument does not satisfy annotations", Justification = "https://github.com/dotnet/linker/issues/3493")]
		[global::Android.Runtime.Register ("getSizeInKB", "(Ljava/io/File;)D", "")]
		public static unsafe double GetSizeInKB (global::Java.IO.File? obj)
		{
			// "D" in the signature is a Java double result. It must match the Java method, or the
			// lookup fails.
			const string __id = "getSizeInKB.(Ljava/io/File;)D";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((obj == null) ? IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
				// Same path as GetSizeInBytes but with the double invoker: a Java double maps
				// straight to a C# double.
				var __rm = _members.StaticMethods.InvokeDoubleMethod (__id, __args);
				return __rm;
			} finally {
				// Same reason as in GetSizeInBytes: obj must outlive the native call that reads
				// its handle.
				global::System.GC.KeepAlive (obj);
			}
		}

	}
}
