/*
 * Builds a managed peer for a Java object that pairs a name with a list of DownloadedFont values.
 * The constructor turns the .NET string and list into JNI local references and creates the Java
 * instance from them. It deletes those temporary references afterwards, whether or not
 * construction succeeds. The static _members table and the threshold overrides bind this type to
 * its JNI class. The internal constructor wraps a Java reference that already exists.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;
using Com.Revenuecat.Purchases.Paywalls;

namespace Com.Revenuecat.Purchases.Paywalls
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.revenuecat.purchases.paywalls']/class[@name='DownloadedFontFamily']"
	[global::Android.Runtime.Register ("com/revenuecat/purchases/paywalls/DownloadedFontFamily", DoNotGenerateAcw=true)]
	public sealed class DownloadedFontFamily : global::Java.Lang.Object {
		/// <summary>
		/// Resolves the Java class by its JNI name; the constructor below finds its Java
		/// constructor here.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/paywalls/DownloadedFontFamily", typeof (DownloadedFontFamily));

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
		/// Adopts or borrows an existing Java reference, depending on transfer, without running any
		/// Java constructor.
		/// </summary>
		internal DownloadedFontFamily (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.revenuecat.purchases.paywalls']/class[@name='DownloadedFontFamily']/constructor[@name='DownloadedFontFamily' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.List&lt;com.revenuecat.purchases.paywalls.DownloadedFont&gt;']]"
		[Register (".ctor", "(Ljava/lang/String;Ljava/util/List;)V", "")]
		public unsafe DownloadedFontFamily (string? name, global::System.Collections.Generic.IList<global::Com.Revenuecat.Purchases.Paywalls.DownloadedFont?>? fonts)
			: base (
				IntPtr.Zero,
				JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when a Java object is already attached, so no second instance is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			// NewString and ToLocalJniHandle each create a local reference that this constructor
			// owns. Both are made before the try and deleted in finally.
			IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
			IntPtr native_fonts = global::Android.Runtime.JavaList<global::Com.Revenuecat.Purchases.Paywalls.DownloadedFont>.ToLocalJniHandle (fonts);
			const string __id = "(Ljava/lang/String;Ljava/util/List;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_name);
				__args [1] = new JniArgumentValue (native_fonts);
				// The order matters: SetHandle must attach the new object's reference before
				// FinishCreateInstance runs against this peer.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Deleting a local reference frees only its JNI slot. It does not free the Java
				// object it names, so the new instance's own references to the name and list stay
				// valid.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_fonts);
				// Keeps the managed list reachable until after the call that consumed
				// native_fonts.
				global::System.GC.KeepAlive (fonts);
			}
		}
	}
}
