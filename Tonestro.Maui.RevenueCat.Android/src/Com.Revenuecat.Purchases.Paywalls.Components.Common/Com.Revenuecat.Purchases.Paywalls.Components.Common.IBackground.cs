/*
 * Declares IBackground, the managed form of the Java Background interface, and IBackgroundInvoker,
 * which wraps any Java object implementing it. The invoker checks a handle's runtime type before
 * the base constructor stores it. It then keeps a global reference to the object's concrete class
 * and reports that class as ThresholdClass, and Dispose releases it. The interface and the invoker
 * each carry their own static member table under the same JNI name.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Revenuecat.Purchases.Paywalls.Components.Common {

	/// <summary>
	/// <para>Interface that represents a background. </para>
	/// <para><para/>Android <docs href="https://developer.android.com/reference/kotlin/com/revenuecat/purchases/paywalls/components/common/Background.html">See the Kotlin docs</docs></para>
	/// </summary>
	[global::Android.Runtime.Register ("com/revenuecat/purchases/paywalls/components/common/Background", "", "Com.Revenuecat.Purchases.Paywalls.Components.Common.IBackgroundInvoker")]
	public interface IBackground : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
		/// <summary>
		/// Member table for the interface; the true argument marks it as describing a Java
		/// interface.
		/// </summary>
		private static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/paywalls/components/common/Background", typeof (IBackground), true);
	}

	/// <summary>
	/// <para>Interface that represents a background. </para>
	/// <para><para/>Android <docs href="https://developer.android.com/reference/kotlin/com/revenuecat/purchases/paywalls/components/common/Background.html">See the Kotlin docs</docs></para>
	/// </summary>
	[global::Android.Runtime.Register ("com/revenuecat/purchases/paywalls/components/common/Background", DoNotGenerateAcw=true)]
	internal class IBackgroundInvoker : global::Java.Lang.Object, IBackground {
		/// <summary>
		/// Global reference to the wrapped object's concrete class; it is zero after Dispose.
		/// </summary>
		IntPtr class_ref;

		static IntPtr java_class_ref {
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
			// Reports the concrete class of the wrapped object, not the Background interface.
			get { return class_ref; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public static IBackground? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IBackground> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Rejects handles whose object does not implement Background with an
			// InvalidCastException naming the actual Java class; it runs before the base
			// constructor takes the handle.
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.revenuecat.purchases.paywalls.components.common.Background"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Deleting only a non-zero reference and then zeroing it makes repeated Dispose calls
			// harmless.
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IBackgroundInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference from GetObjectClass is promoted to a global one, so it
			// stays valid beyond this constructor, and is then freed.
			IntPtr jniClass = global::Android.Runtime.JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (jniClass);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (jniClass);
		}

		/// <summary>
		/// Invoker member table with the same JNI name as the interface table, mapped to
		/// IBackgroundInvoker.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/paywalls/components/common/Background", typeof (IBackgroundInvoker));
	}
}
