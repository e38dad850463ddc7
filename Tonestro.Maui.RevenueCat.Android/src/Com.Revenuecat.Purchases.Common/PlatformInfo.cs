/*
 * Wraps a Java object holding two strings, a flavor and a version, so managed code can create one
 * and read both values back through JNI. A static member table names the Java class and resolves
 * its constructor and getters by their JNI signatures, and every call goes through it. The
 * constructor turns both strings into Java local references, creates the Java instance, binds its
 * handle to this wrapper and then frees the local references. Each property calls the matching
 * Java getter and turns the returned Java string into a managed string.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;


namespace Com.Revenuecat.Purchases.Common {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.revenuecat.purchases.common']/class[@name='PlatformInfo']"
	[global::Android.Runtime.Register ("com/revenuecat/purchases/common/PlatformInfo", DoNotGenerateAcw=true)]
	public sealed class PlatformInfo : global::Java.Lang.Object {
		/// <summary>
		/// Per-type lookup for the Java class, which caches its class reference and method IDs;
		/// each signature string below must match the Java member exactly or the lookup fails.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/common/PlatformInfo", typeof (PlatformInfo));

		internal static IntPtr class_ref {
			get {
				// Handle of the Java class reference from the shared member table; it is internal
				// so other wrappers in the assembly can reach it.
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
		/// Used when an existing Java object is surfaced into managed code; transfer decides
		/// whether this wrapper takes over the given reference.
		/// </summary>
		internal PlatformInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.revenuecat.purchases.common']/class[@name='PlatformInfo']/constructor[@name='PlatformInfo' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe PlatformInfo (string flavor, string version) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java instance is already bound to this object, so creating
			// a second one must be skipped.
			if (Handle != IntPtr.Zero)
				return;

			// Each call makes a JNI local reference, and both must be deleted in the finally block
			// even if creation throws.
			IntPtr native_flavor = JNIEnv.NewString (flavor);
			IntPtr native_version = JNIEnv.NewString (version);
			try {
				// Arguments are laid out in signature order, with flavor first and version second.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_flavor);
				__args [1] = new JniArgumentValue (native_version);
				JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;)V", this.GetType (), __args);
				// TransferLocalRef hands the local reference to the wrapper, which keeps its own
				// reference, so this one is not freed here.
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				// Finishes the two-step creation begun by StartCreateInstance, with the same
				// signature and arguments, once the handle is bound to this object.
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				// Freeing here covers both success and failure; the Java object does not depend on
				// these local references once the constructor has run.
				JNIEnv.DeleteLocalRef (native_flavor);
				JNIEnv.DeleteLocalRef (native_version);
			}
		}

		public unsafe string Flavor {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.common']/class[@name='PlatformInfo']/method[@name='getFlavor' and count(parameter)=0]"
			[Register ("getFlavor", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getFlavor.()Ljava/lang/String;";
				try {
					// A nonvirtual call runs this class's own Java getter; null means no
					// arguments.
					JniObjectReference __result = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// GetString takes over and frees the returned local reference; the ! only
					// silences nullable warnings, so a null Java result still comes back as null.
					return JNIEnv.GetString (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		public unsafe string Version {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.common']/class[@name='PlatformInfo']/method[@name='getVersion' and count(parameter)=0]"
			[Register ("getVersion", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getVersion.()Ljava/lang/String;";
				try {
					JniObjectReference __result = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// Same path as Flavor, calling the Java version getter and taking over the
					// returned local reference.
					return JNIEnv.GetString (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}
	}
}
