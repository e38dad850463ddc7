/*
 * Wraps a Java ComponentOverride object as a managed peer, so .NET code can build one from a list
 * of conditions plus a properties object and can pass the Condition interface across JNI. The
 * public constructor turns its arguments into local JNI references. It then runs the Java
 * constructor in two steps through the shared static _members table, and releases the local
 * references afterwards. IConditionInvoker lets a raw Java handle that implements Condition be
 * used as ICondition. It first checks the object's runtime type, then holds a global reference to
 * the object's class until it is disposed. Each type resolves its Java class through a static
 * XAPeerMembers table keyed by the JNI class name.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Revenuecat.Purchases.Paywalls.Components;

namespace Com.Revenuecat.Purchases.Paywalls.Components.Common {

	/// <summary>
	/// <para>Data class that holds information about override for one or more PartialComponent&lt;S&gt;. </para>
	/// <para><para/>Android <docs href="https://developer.android.com/reference/kotlin/com/revenuecat/purchases/paywalls/components/common/ComponentOverride.html">See the Kotlin docs</docs></para>
	/// </summary>
	[global::Android.Runtime.Register ("com/revenuecat/purchases/paywalls/components/common/ComponentOverride", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.revenuecat.purchases.paywalls.components.PartialComponent"})]
	public sealed class ComponentOverride : global::Java.Lang.Object {
		// JNI handle of the Java ComponentOverride class, resolved through _members; it is
		// internal so other bindings in the assembly can use it.
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		// Hands the interop layer this type's member table, which every Java method, field and
		// constructor lookup for this class goes through.
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		// Java class this peer is bound to, taken from the same member table as class_ref.
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		// Managed type registered in _members alongside the Java class name.
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Wraps an existing Java reference instead of creating a new object; transfer decides
		// whether the peer takes over that reference or leaves it with the caller.
		internal ComponentOverride (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "(Ljava/util/List;Lcom/revenuecat/purchases/paywalls/components/PartialComponent;)V", "")]
		public unsafe ComponentOverride (global::System.Collections.Generic.IList<global::Com.Revenuecat.Purchases.Paywalls.Components.Common.ComponentOverride.ICondition?> conditions, global::Java.Lang.Object? properties) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means this instance is already bound to a Java object, so the
			// constructor returns without creating a second one.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Converts the managed list into a local JNI reference to a java.util.List; the
			// finally block deletes that reference.
			IntPtr native_conditions = global::Android.Runtime.JavaList<global::Com.Revenuecat.Purchases.Paywalls.Components.Common.ComponentOverride.ICondition?>.ToLocalJniHandle (conditions);
			IntPtr native_properties = global::Android.Runtime.JNIEnv.ToLocalJniHandle (properties);
			try {
				// Two argument slots on the stack, in the order the JNI signature lists them: the
				// List first, then the PartialComponent.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_conditions);
				__args [1] = new JniArgumentValue (native_properties);
				// Starts Java construction with this instance's runtime type; the handle is bound
				// by SetHandle before FinishCreateInstance runs the Java constructor with the same
				// arguments.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/util/List;Lcom/revenuecat/purchases/paywalls/components/PartialComponent;)V", this.GetType (), __args);
				// TransferLocalRef gives the new local reference to the peer, which then owns it
				// as its handle.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/util/List;Lcom/revenuecat/purchases/paywalls/components/PartialComponent;)V", this, __args);
			} finally {
				// Local references are valid only within this call, so they are released here
				// whether or not construction throws.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_conditions);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_properties);
				// Keeps the managed arguments reachable until the JNI call that uses their handles
				// has returned.
				global::System.GC.KeepAlive (conditions);
				global::System.GC.KeepAlive (properties);
			}
		}

		// One static member table per class, binding the JNI name to ComponentOverride and caching
		// its class and member lookups.
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/paywalls/components/common/ComponentOverride", typeof (ComponentOverride));

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.revenuecat.purchases.paywalls.components.common']/class[@name='ComponentOverride']/interface[@name='Condition']"
		[global::Android.Runtime.Register ("com/revenuecat/purchases/paywalls/components/common/ComponentOverride$Condition", "", "Com.Revenuecat.Purchases.Paywalls.Components.Common.ComponentOverride/IConditionInvoker")]
		public interface ICondition : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
			/// <summary>
			/// The third argument marks this table as describing a Java interface rather than a
			/// class.
			/// </summary>
			private static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/paywalls/components/common/ComponentOverride$Condition", typeof (ICondition), true);
		}

		[global::Android.Runtime.Register ("com/revenuecat/purchases/paywalls/components/common/ComponentOverride$Condition", DoNotGenerateAcw=true)]
		internal class IConditionInvoker : global::Java.Lang.Object, ICondition {
			/// <summary>
			/// Global reference to the concrete Java class of the wrapped object; the constructor
			/// sets it and Dispose releases it.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Class handle of the Condition interface itself, which Validate checks incoming
			/// handles against.
			/// </summary>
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
				// Returns the wrapped object's concrete class rather than the interface class from
				// _members.
				get { return class_ref; }
			}

			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Returns the managed peer for a JNI handle as ICondition, with transfer deciding who
			/// owns the handle.
			/// </summary>
			public static ICondition? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<ICondition> (handle, transfer);
			}

			/// <summary>
			/// Runs inside the base constructor's argument list, so a handle whose object does not
			/// implement Condition throws InvalidCastException, naming both types, before any peer
			/// is set up.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.revenuecat.purchases.paywalls.components.common.ComponentOverride.Condition"));
				return handle;
			}

			/// <summary>
			/// Deletes the global class reference at most once: zeroing it means a second Dispose
			/// skips the delete. Base disposal then releases the object handle.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IConditionInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference, which would not outlive this call, so
				// it is promoted to a global reference and the local one is deleted.
				IntPtr jniClass = global::Android.Runtime.JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (jniClass);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (jniClass);
			}

			/// <summary>
			/// Member table for the invoker, which holds the same Java interface name as the
			/// ICondition table but maps it to IConditionInvoker.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/paywalls/components/common/ComponentOverride$Condition", typeof (IConditionInvoker));
		}
	}
}
