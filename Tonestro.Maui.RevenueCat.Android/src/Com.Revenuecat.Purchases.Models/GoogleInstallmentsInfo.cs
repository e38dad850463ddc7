/*
 * Wraps a Java object holding two int installment counts so that managed code can create it, copy
 * it and read it through JNI. All members share the static _members table, which looks up the Java
 * class and its method IDs from the signature strings used below. The constructor creates the Java
 * object and binds it to this managed wrapper. After that, each component, copy or getter call
 * forwards to the matching Java method and returns its result. The managed side keeps no state
 * beyond the Java handle.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Revenuecat.Purchases.Models {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GoogleInstallmentsInfo']"
	[global::Android.Runtime.Register ("com/revenuecat/purchases/models/GoogleInstallmentsInfo", DoNotGenerateAcw=true)]
	public sealed class GoogleInstallmentsInfo : global::Java.Lang.Object, global::Com.Revenuecat.Purchases.Models.IInstallmentsInfo {

		/// <summary>
		/// One lookup table for this type, keyed by the JNI class name. The method IDs it finds
		/// from the signature strings are reused on later calls. Each signature must match the Java
		/// declaration exactly, or the lookup fails when that member is first called.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/revenuecat/purchases/models/GoogleInstallmentsInfo", typeof (GoogleInstallmentsInfo));

		/// <summary>
		/// Returns the handle of the Java class object. 'new' hides the java.lang.Object member of
		/// the same name, so this class's handle is returned instead.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Tells the runtime to use this type's table for calls made through the base
			// Java.Lang.Object machinery.
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType give the Java class and managed type where this binding
		/// stops. The runtime compares them with an instance's real type when it chooses between a
		/// direct Java call and a virtual one.
		/// </summary>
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
		/// The runtime uses this constructor to wrap a Java object that already exists. transfer
		/// says whether this wrapper takes over the JNI reference or only borrows it.
		/// </summary>
		internal GoogleInstallmentsInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GoogleInstallmentsInfo']/constructor[@name='GoogleInstallmentsInfo' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register (".ctor", "(II)V", "")]
		public unsafe GoogleInstallmentsInfo (int commitmentPaymentsCount, int renewalCommitmentPaymentsCount) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when the runtime built this wrapper for an object created on
			// the Java side. In that case a second Java instance must not be created.
			if (Handle != IntPtr.Zero)
				return;

				// Both ints are passed by value in a stack buffer, so nothing has to be released
				// afterwards.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (commitmentPaymentsCount);
				__args [1] = new JniArgumentValue (renewalCommitmentPaymentsCount);
				// StartCreateInstance allocates the Java object and SetHandle binds it to this
				// wrapper before FinishCreateInstance runs the (II)V constructor. This order keeps
				// the wrapper bound while the Java constructor executes.
				var __r = _members.InstanceMethods.StartCreateInstance ("(II)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(II)V", this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GoogleInstallmentsInfo']/method[@name='component1' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component1", "()I", "")]
		public unsafe int Component1 ()
		{
			const string __id = "component1.()I";
			// Calls this class's component1 directly, with no override lookup, and returns the
			// Java int unchanged.
			return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GoogleInstallmentsInfo']/method[@name='component2' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component2", "()I", "")]
		public unsafe int Component2 ()
		{
			const string __id = "component2.()I";
			return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GoogleInstallmentsInfo']/method[@name='copy' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("copy", "(II)Lcom/revenuecat/purchases/models/GoogleInstallmentsInfo;", "")]
		public unsafe global::Com.Revenuecat.Purchases.Models.GoogleInstallmentsInfo Copy (int commitmentPaymentsCount, int renewalCommitmentPaymentsCount)
		{
			// Builds a Java object from the two given counts through the Java copy method.
			const string __id = "copy.(II)Lcom/revenuecat/purchases/models/GoogleInstallmentsInfo;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (commitmentPaymentsCount);
			__args [1] = new JniArgumentValue (renewalCommitmentPaymentsCount);
			// The result comes back as a JNI local reference. GetObject takes ownership of it
			// (TransferLocalRef), so the reference is released once it has been wrapped.
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Models.GoogleInstallmentsInfo> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GoogleInstallmentsInfo']/method[@name='getCommitmentPaymentsCount' and count(parameter)=0]"
		public unsafe int CommitmentPaymentsCount {
			[global::Android.Runtime.Register ("getCommitmentPaymentsCount", "()I", "")]
			get {
				const string __id = "getCommitmentPaymentsCount.()I";
				// Unlike the component methods, this getter uses an abstract-style call. Java
				// resolves getCommitmentPaymentsCount through the object's runtime class.
				return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GoogleInstallmentsInfo']/method[@name='getRenewalCommitmentPaymentsCount' and count(parameter)=0]"
		public unsafe int RenewalCommitmentPaymentsCount {
			[global::Android.Runtime.Register ("getRenewalCommitmentPaymentsCount", "()I", "")]
			get {
				const string __id = "getRenewalCommitmentPaymentsCount.()I";
				// Same virtual dispatch as CommitmentPaymentsCount, for the second count.
				return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
			}
		}
	}
}
