/*
 * Managed peer for the Java class com/revenuecat/purchases/OfferingsKt. It binds no Java methods,
 * only the members the runtime needs to resolve the class and wrap instances of it. Its _members
 * cache supplies the class handle, the JniPeerMembers override and both threshold properties.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Revenuecat.Purchases
{
	// Metadata.xml XPath class reference: path="/package/class[@name='OfferingsKt']"
	[global::Android.Runtime.Register ("com/revenuecat/purchases/OfferingsKt", DoNotGenerateAcw=true)]
	public sealed class OfferingsKt : global::Java.Lang.Object {
		/// <summary>
		/// Cache keyed by the JNI class name; every other member of this class reads from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/OfferingsKt", typeof (OfferingsKt));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Internal, so instances only come from the runtime wrapping an existing Java object under
		/// the given ownership rule.
		/// </summary>
		internal OfferingsKt (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

	}
}
