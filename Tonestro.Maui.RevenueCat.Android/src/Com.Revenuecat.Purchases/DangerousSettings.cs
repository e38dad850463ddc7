/*
 * Wraps a Java settings object as a managed peer, forwarding its two constructors, one boolean
 * getter and the two Parcelable members across JNI. Every call goes through one shared static
 * member table that is keyed by the Java class name and finds Java methods by their name and
 * signature strings. Each constructor first creates the Java instance and then attaches its handle
 * to this wrapper.
 */
using Android.Runtime;
using Java.Interop;
using System;

#pragma warning disable CS1591

namespace Com.Revenuecat.Purchases {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='DangerousSettings']"
	[global::Android.Runtime.Register ("com/revenuecat/purchases/DangerousSettings", DoNotGenerateAcw=true)]
	public sealed partial class DangerousSettings : global::Java.Lang.Object, global::Android.OS.IParcelable {

		/// <summary>
		/// Exposes the JNI class handle held by the shared member table.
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
		/// Used to wrap a Java object that already exists; transfer says whether this wrapper takes
		/// over the given reference.
		/// </summary>
		internal DangerousSettings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='DangerousSettings']/constructor[@name='DangerousSettings' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe DangerousSettings () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle set by this point means the Java object already exists, so creating a
			// second one is skipped.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Passing the runtime type lets a managed subclass be built through its own Java
				// peer type instead of this class.
				var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// The handle must be attached before FinishCreateInstance runs the Java
				// constructor on this wrapper; TransferLocalRef hands the local reference over to
				// the wrapper.
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='DangerousSettings']/constructor[@name='DangerousSettings' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register (".ctor", "(Z)V", "")]
		public unsafe DangerousSettings (bool autoSync) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The bool is passed as a JNI boolean, matching the Z in the signature.
				var __p0 = new JniArgumentValue (autoSync);
				var __o = _members.InstanceMethods.StartCreateInstance ("(Z)V", GetType (), &__p0);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Z)V", this, &__p0);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='DangerousSettings']/method[@name='getAutoSyncPurchases' and count(parameter)=0]"
		public unsafe bool AutoSyncPurchases {
			[Register ("getAutoSyncPurchases", "()Z", "")]
			get {
				const string __id = "getAutoSyncPurchases.()Z";
				// A nonvirtual call runs this class's own Java getter, so Java overrides are not
				// reached.
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='DangerousSettings']/method[@name='describeContents' and count(parameter)=0]"
		[Register ("describeContents", "()I", "")]
		public unsafe int DescribeContents ()
		{
			const string __id = "describeContents.()I";
			// An abstract-style invoke dispatches virtually, so any Java override answers.
			return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='DangerousSettings']/method[@name='writeToParcel' and count(parameter)=2 and parameter[1][@type='android.os.Parcel'] and parameter[2][@type='int']]"
		[Register ("writeToParcel", "(Landroid/os/Parcel;I)V", "")]
		public unsafe void WriteToParcel (global::Android.OS.Parcel? parcel, global::Android.OS.ParcelableWriteFlags @flags)
		{
			const string __id = "writeToParcel.(Landroid/os/Parcel;I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null parcel is passed to Java as a null reference.
				__args [0] = new JniArgumentValue ((parcel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) parcel).Handle);
				__args [1] = new JniArgumentValue ((int) @flags);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Keeps the managed parcel reachable until the Java call returns, so its handle
				// stays valid throughout.
				global::System.GC.KeepAlive (parcel);
			}
		}

		/// <summary>
		/// The single member table shared by all instances and every call above.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/DangerousSettings", typeof (DangerousSettings));
	}
}
