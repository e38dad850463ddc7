/*
 * Exposes a static Java getter that returns the default locales as a .NET IList<Locale>. Each read
 * of DefaultLocales makes a fresh no-argument static call through _members and wraps the returned
 * Java list handle, so nothing is kept on the .NET side between reads. The rest is the peer
 * plumbing that ties this class to its Java counterpart.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Revenuecat.Purchases.Utils {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.revenuecat.purchases.utils']/class[@name='LocaleExtensionsKt']"
	[global::Android.Runtime.Register ("com/revenuecat/purchases/utils/LocaleExtensionsKt", DoNotGenerateAcw=true)]
	public sealed partial class LocaleExtensionsKt : global::Java.Lang.Object
	{
		/// <summary>
		/// JNI class handle for this type. It hides the base member of the same name.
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
			// Single static member cache shared by every use of this type.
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
		/// Internal wrapper constructor for existing Java references; the static property is the
		/// only public member.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2091:Target generic argument does not satisfy annotations", Justification = "https://github.com/dotnet/linker/issues/3493")]
		internal LocaleExtensionsKt (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// The JNI class name must match the Java class exactly for the lookup in DefaultLocales to
		/// succeed.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/utils/LocaleExtensionsKt", typeof (LocaleExtensionsKt));

		/// <summary>
		/// A property getter backed by a Java method. Every read crosses into Java, so code that
		/// reads it in a loop should keep the result in a local.
		/// </summary>
		public static unsafe global::System.Collections.Generic.IList<global::Java.Util.Locale> DefaultLocales {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.utils']/class[@name='LocaleExtensionsKt']/method[@name='getDefaultLocales' and count(parameter)=0]"
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2091:Target generic argument does not satisfy annotations", Justification = "https://github.com/dotnet/linker/issues/3493")]
			[global::Android.Runtime.Register ("getDefaultLocales", "()Ljava/util/List;", "")]
			get {
				// "()Ljava/util/List;" means no arguments and a java.util.List result. The element
				// type Locale is applied on the .NET side only.
				const string __id = "getDefaultLocales.()Ljava/util/List;";
				// null for the argument buffer because the Java method takes no parameters.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// Wraps the Java list handle as a typed list and takes over its local reference
				// through TransferLocalRef.
				return global::Android.Runtime.JavaList<global::Java.Util.Locale>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

	}
}
