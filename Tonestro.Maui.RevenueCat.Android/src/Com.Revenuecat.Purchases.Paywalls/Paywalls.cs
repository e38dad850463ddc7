using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Revenuecat.Purchases.Paywalls {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.revenuecat.purchases.paywalls']/class[@name='PaywallData']"
	[global::Android.Runtime.Register ("com/revenuecat/purchases/paywalls/PaywallData", DoNotGenerateAcw=true)]
	public sealed partial class PaywallData : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/paywalls/PaywallData", typeof (PaywallData));

		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal PaywallData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}

namespace Com.Revenuecat.Purchases.Paywalls.Components.Properties {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.revenuecat.purchases.paywalls.components.properties']/class[@name='FontStyle']"
	[global::Android.Runtime.Register ("com/revenuecat/purchases/paywalls/components/properties/FontStyle", DoNotGenerateAcw=true)]
	public sealed partial class FontStyle : global::Java.Lang.Enum {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/paywalls/components/properties/FontStyle", typeof (FontStyle));

		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal FontStyle (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.revenuecat.purchases.paywalls.components.properties']/interface[@name='ColorInfo']"
	[Register ("com/revenuecat/purchases/paywalls/components/properties/ColorInfo")]
	public partial interface IColorInfo : IJavaObject, IDisposable, IJavaPeerable {
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.revenuecat.purchases.paywalls.components.properties']/interface[@name='Dimension']"
	[Register ("com/revenuecat/purchases/paywalls/components/properties/Dimension")]
	public partial interface IDimension : IJavaObject, IDisposable, IJavaPeerable {
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.revenuecat.purchases.paywalls.components.properties']/interface[@name='Shape']"
	[Register ("com/revenuecat/purchases/paywalls/components/properties/Shape")]
	public partial interface IShape : IJavaObject, IDisposable, IJavaPeerable {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.revenuecat.purchases.paywalls.components.properties']/class[@name='Padding']"
	[global::Android.Runtime.Register ("com/revenuecat/purchases/paywalls/components/properties/Padding", DoNotGenerateAcw=true)]
	public sealed partial class Padding : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/paywalls/components/properties/Padding", typeof (Padding));

		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal Padding (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.revenuecat.purchases.paywalls.components.properties']/class[@name='Shadow']"
	[global::Android.Runtime.Register ("com/revenuecat/purchases/paywalls/components/properties/Shadow", DoNotGenerateAcw=true)]
	public sealed partial class Shadow : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/paywalls/components/properties/Shadow", typeof (Shadow));

		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal Shadow (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.revenuecat.purchases.paywalls.components.properties']/class[@name='Size']"
	[global::Android.Runtime.Register ("com/revenuecat/purchases/paywalls/components/properties/Size", DoNotGenerateAcw=true)]
	public sealed partial class Size : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/paywalls/components/properties/Size", typeof (Size));

		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal Size (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
