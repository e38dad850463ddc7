/*
 * Wraps a Java error object that carries an error code, a message and an optional underlying
 * message, and exposes its Parcelable and Serializable interfaces to managed code. The public
 * constructor creates a new Java error from a code and a message, while the internal constructor
 * wraps an existing Java instance. Each property and method calls the Java member by name and JNI
 * signature through the shared _members table and converts the result into a managed value.
 */
using System;
using Android.Runtime;
using Java.Interop;



namespace Com.Revenuecat.Purchases {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='PurchasesError']"
	[global::Android.Runtime.Register ("com/revenuecat/purchases/PurchasesError", DoNotGenerateAcw=true)]
	public sealed class PurchasesError : global::Java.Lang.Object, global::Android.OS.IParcelable, global::Java.IO.ISerializable {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/PurchasesError", typeof (PurchasesError));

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

		// This constructor is NOT nullable aware because of the default ctor.
		internal PurchasesError (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='PurchasesError']/constructor[@name='PurchasesError' and count(parameter)=2 and parameter[1][@type='com.revenuecat.purchases.PurchasesErrorCode'] and parameter[2][@type='java.lang.String']]"
		[Register (".ctor", "(Lcom/revenuecat/purchases/PurchasesErrorCode;Ljava/lang/String;)V", "")]
		public unsafe PurchasesError (global::Com.Revenuecat.Purchases.PurchasesErrorCode p0, string p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object is already attached, so no second one is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			// The message is copied into a Java string before the try, so the finally block only
			// frees a reference that exists.
			var native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null code is passed to Java as a null reference.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/revenuecat/purchases/PurchasesErrorCode;Ljava/lang/String;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/revenuecat/purchases/PurchasesErrorCode;Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
				// The string reference is freed, and the code wrapper stays reachable until the
				// constructor call has ended, even if it throws.
				global::System.GC.KeepAlive (p0);
			}
		}

		public unsafe global::Com.Revenuecat.Purchases.PurchasesErrorCode Code {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='PurchasesError']/method[@name='getCode' and count(parameter)=0]"
			[Register ("getCode", "()Lcom/revenuecat/purchases/PurchasesErrorCode;", "")]
			get {
				const string __id = "getCode.()Lcom/revenuecat/purchases/PurchasesErrorCode;";

				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.PurchasesErrorCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		public unsafe string Message {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='PurchasesError']/method[@name='getMessage' and count(parameter)=0]"
			[Register ("getMessage", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getMessage.()Ljava/lang/String;";

				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// The null-forgiving operator assumes Java returns a message, unlike
				// UnderlyingErrorMessage below.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		public unsafe string? UnderlyingErrorMessage {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='PurchasesError']/method[@name='getUnderlyingErrorMessage' and count(parameter)=0]"
			[Register ("getUnderlyingErrorMessage", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getUnderlyingErrorMessage.()Ljava/lang/String;";

				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Without the null-forgiving operator, this returns null when the Java getter
				// returns null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='PurchasesError']/method[@name='describeContents' and count(parameter)=0]"
		[Register ("describeContents", "()I", "")]
		public unsafe int DescribeContents ()
		{
			const string __id = "describeContents.()I";

			// Implements the IParcelable member by calling the Java describeContents and returning
			// its int unchanged.
			var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='PurchasesError']/method[@name='writeToParcel' and count(parameter)=2 and parameter[1][@type='android.os.Parcel'] and parameter[2][@type='int']]"
		[Register ("writeToParcel", "(Landroid/os/Parcel;I)V", "")]
		public unsafe void WriteToParcel (global::Android.OS.Parcel p0, [global::Android.Runtime.GeneratedEnum] global::Android.OS.ParcelableWriteFlags p1)
		{
			const string __id = "writeToParcel.(Landroid/os/Parcel;I)V";

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((int) p1);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Keeps the parcel wrapper reachable until Java has finished writing into it.
				global::System.GC.KeepAlive (p0);
			}
		}

	}
}
