/*
 * Binds the Java paywall component interface and supplies an invoker that wraps any Java object
 * implementing it when its concrete class has no managed binding. The Register attribute on the
 * interface names that invoker. The invoker checks the object's type on entry, keeps a global
 * reference to its runtime class while the wrapper lives, and frees that reference on disposal.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Revenuecat.Purchases.Paywalls.Components {

	[Register ("com/revenuecat/purchases/paywalls/components/PaywallComponent", "", "Com.Revenuecat.Purchases.Paywalls.Components.IPaywallComponentInvoker")]
	public interface IPaywallComponent : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		private static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/paywalls/components/PaywallComponent", typeof (IPaywallComponent), true);

	}
	[global::Android.Runtime.Register ("com/revenuecat/purchases/paywalls/components/PaywallComponent", DoNotGenerateAcw=true)]
	internal class IPaywallComponentInvoker : global::Java.Lang.Object, IPaywallComponent {

		/// <summary>
		/// Member table keyed to the interface's Java name.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/paywalls/components/PaywallComponent", typeof (IPaywallComponentInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Reports the wrapped object's own runtime class, captured in the constructor, instead
			// of the interface class.
			get { return class_ref; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the wrapped object's class; it is zero before construction and after
		/// disposal.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Wraps a raw handle as the interface, with transfer deciding who owns the reference.
		/// </summary>
		public static IPaywallComponent? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IPaywallComponent> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Fails early with the object's Java class name when the handle does not implement the
			// interface, before the base constructor takes the reference.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
				              JNIEnv.GetClassNameFromInstance (handle), "com.revenuecat.purchases.paywalls.components.PaywallComponent"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Deletes the global reference once and zeroes the field, so a second Dispose does not
			// free it again.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IPaywallComponentInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference; it is promoted to a global one so it
			// outlives the current JNI frame, and the local one is freed at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

	}
}
