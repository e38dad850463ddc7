/*
 * Wraps a Java font object as a managed peer. The static _members table ties the JNI class name to
 * this managed type, and the threshold overrides report that class and type back to the runtime.
 * The public constructor creates a new Java instance from an int weight, a FontStyle and a File.
 * The internal constructor instead wraps a Java reference that already exists.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Revenuecat.Purchases.Paywalls;

namespace Com.Revenuecat.Purchases.Paywalls
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.revenuecat.purchases.paywalls']/class[@name='DownloadedFont']"
	[global::Android.Runtime.Register ("com/revenuecat/purchases/paywalls/DownloadedFont", DoNotGenerateAcw=true)]
	public sealed class DownloadedFont : global::Java.Lang.Object {
		/// <summary>
		/// Shared by every instance. The constructor finds the Java constructor through this table
		/// by its JNI signature.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/paywalls/DownloadedFont", typeof (DownloadedFont));

		/// <summary>
		/// Hides the base class_ref, so code in this assembly gets this class's own raw JNI class
		/// handle.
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
		/// Wraps an existing Java object without creating one; transfer decides whether this peer
		/// takes over the given reference or only borrows it.
		/// </summary>
		internal DownloadedFont (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.revenuecat.purchases.paywalls']/class[@name='DownloadedFont']/constructor[@name='DownloadedFont' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='com.revenuecat.purchases.paywalls.components.properties.FontStyle'] and parameter[3][@type='java.io.File']]"
		[Register (".ctor", "(ILcom/revenuecat/purchases/paywalls/components/properties/FontStyle;Ljava/io/File;)V", "")]
		public unsafe DownloadedFont (int weight, global::Com.Revenuecat.Purchases.Paywalls.Components.Properties.FontStyle? style, global::Java.IO.File? file)
			: base (
				IntPtr.Zero,
				JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object is already attached to this peer, so creating
			// a second one here would orphan the first.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "(ILcom/revenuecat/purchases/paywalls/components/properties/FontStyle;Ljava/io/File;)V";
			try {
				// The slots follow the order in __id: the int weight, then the FontStyle and File
				// references. A null managed argument becomes a null Java reference.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (weight);
				__args [1] = new JniArgumentValue ((style == null) ? IntPtr.Zero : ((global::Java.Lang.Object) style).Handle);
				__args [2] = new JniArgumentValue ((file == null) ? IntPtr.Zero : ((global::Java.Lang.Object) file).Handle);
				// StartCreateInstance returns the new object's reference, and SetHandle adopts it
				// as a local reference before FinishCreateInstance completes construction on this
				// same peer. Reordering these steps would leave FinishCreateInstance working on a
				// peer with no handle.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps the two wrappers reachable until the JNI call has finished, so their Java
				// references are not released during construction.
				global::System.GC.KeepAlive (style);
				global::System.GC.KeepAlive (file);
			}
		}
	}
}
