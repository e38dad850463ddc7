/*
 * Wraps a Java object that implements the listener interface so managed code can hold it as
 * ICustomerCenterListener. The constructor first checks that the object is an instance of the
 * interface and throws InvalidCastException if it is not. It then keeps a global reference to the
 * object's own runtime class, which ThresholdClass returns. Dispose releases that global reference
 * before base disposal.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;
using Com.Revenuecat.Purchases;

namespace Com.Revenuecat.Purchases.Customercenter
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.revenuecat.purchases.customercenter']/interface[@name='CustomerCenterListener']"
	[Register ("com/revenuecat/purchases/customercenter/CustomerCenterListener", DoNotGenerateAcw=true)]
	internal class ICustomerCenterListenerInvoker : global::Java.Lang.Object, ICustomerCenterListener
	{
		/// <summary>
		/// Member table keyed by the interface name; its class handle is the interface class that
		/// Validate tests against.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/customercenter/CustomerCenterListener", typeof (ICustomerCenterListenerInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get {
				// Returns the concrete class captured in the constructor, not the interface class
				// from the member table.
				return class_ref;
			}
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		IntPtr class_ref;

		public static ICustomerCenterListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			// Returns the managed object already bound to the handle, or a wrapper for it, typed
			// as the listener interface.
			return global::Java.Lang.Object.GetObject<ICustomerCenterListener> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Runs as the base-constructor argument, so an object of the wrong type is rejected
			// before the wrapper takes the handle.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", 
						JNIEnv.GetClassNameFromInstance (handle), "com.revenuecat.purchases.customercenter.CustomerCenterListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The zero check and the reset that follows keep a repeated Dispose from deleting the
			// same global reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ICustomerCenterListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is valid only in the current JNI
			// frame, so it is promoted to a global reference and the local one is then freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}
	}

}
