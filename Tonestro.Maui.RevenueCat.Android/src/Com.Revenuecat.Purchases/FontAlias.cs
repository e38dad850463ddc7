/*
 * Binds the Java class com/revenuecat/purchases/FontAlias to a managed type. It exposes no Java
 * methods or fields of its own, and instances come from wrapping an existing Java reference. The
 * _members table gives the Java.Lang.Object base the class handle and managed type it needs.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Revenuecat.Purchases {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='FontAlias']"
	[global::Android.Runtime.Register ("com/revenuecat/purchases/FontAlias", DoNotGenerateAcw=true)]
	public sealed partial class FontAlias : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/FontAlias", typeof (FontAlias));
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
		/// Wraps an existing Java FontAlias; transfer states whether this wrapper takes over
		/// javaReference or leaves it with the caller.
		/// </summary>
		internal FontAlias (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

	}
}
