/*
 * Builds a managed peer for a Parcelable Java object that holds an int balance and three strings:
 * a name, a code and a server description. The constructor turns the three strings into Java local
 * references and creates the Java instance with them, in the order of its JNI signature. It
 * deletes those references afterwards. The four getters call the Java accessors directly and
 * convert each result, taking ownership of the returned reference. DescribeContents and
 * WriteToParcel forward the Parcelable calls to the Java object through virtual dispatch.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Revenuecat.Purchases.Virtualcurrencies;

namespace Com.Revenuecat.Purchases.Virtualcurrencies
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.revenuecat.purchases.virtualcurrencies']/class[@name='VirtualCurrency']"
	[global::Android.Runtime.Register ("com/revenuecat/purchases/virtualcurrencies/VirtualCurrency", DoNotGenerateAcw=true)]
	public sealed class VirtualCurrency : global::Java.Lang.Object, global::Android.OS.IParcelable {
		/// <summary>
		/// Binds the JNI class name to this type; every member below finds its Java counterpart
		/// through this table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/virtualcurrencies/VirtualCurrency", typeof (VirtualCurrency));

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
		/// Wraps an existing Java reference, for example a value read from a VirtualCurrencies map,
		/// without running a Java constructor.
		/// </summary>
		internal VirtualCurrency (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.revenuecat.purchases.virtualcurrencies']/class[@name='VirtualCurrency']/constructor[@name='VirtualCurrency' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String']]"
		[Register (".ctor", "(ILjava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe VirtualCurrency (int balance, string name, string code, string serverDescription)
			: base (
				IntPtr.Zero,
				JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object is already attached, so no new one is built.
			if (Handle != IntPtr.Zero)
				return;

			// Three local references are created here and finally deletes all three. Their order
			// (name, code, serverDescription) must match the three String slots in __id, because
			// JNI checks types, not meaning.
			IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
			IntPtr native_code = global::Android.Runtime.JNIEnv.NewString (code);
			IntPtr native_serverDescription = global::Android.Runtime.JNIEnv.NewString (serverDescription);

			const string __id = "(ILjava/lang/String;Ljava/lang/String;Ljava/lang/String;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				// Slot 0 is the int balance, passed by value, so it creates no reference to
				// release.
				__args [0] = new JniArgumentValue (balance);
				__args [1] = new JniArgumentValue (native_name);
				__args [2] = new JniArgumentValue (native_code);
				__args [3] = new JniArgumentValue (native_serverDescription);
				// SetHandle must adopt the new object's reference before FinishCreateInstance runs
				// against this peer.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Releases the temporary strings even if construction throws; the new Java object
				// keeps its own references to them.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_code);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_serverDescription);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases.virtualcurrencies']/class[@name='VirtualCurrency']/method[@name='getBalance' and count(parameter)=0]"
		public unsafe int Balance {
			[Register ("getBalance", "()I", "")]
			get {
				const string __id = "getBalance.()I";
				
				// The int comes back by value, so nothing needs releasing.
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases.virtualcurrencies']/class[@name='VirtualCurrency']/method[@name='getCode' and count(parameter)=0]"
		public unsafe string Code {
			[Register ("getCode", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getCode.()Ljava/lang/String;";
				
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// GetString converts the Java string and takes over the returned local reference,
				// so repeated reads do not pile up references.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases.virtualcurrencies']/class[@name='VirtualCurrency']/method[@name='getName' and count(parameter)=0]"
		public unsafe string Name {
			[Register ("getName", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getName.()Ljava/lang/String;";
				
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Each read makes a fresh JNI call, so the value is taken from the Java object
				// every time; this wrapper caches nothing.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases.virtualcurrencies']/class[@name='VirtualCurrency']/method[@name='getServerDescription' and count(parameter)=0]"
		public unsafe string ServerDescription {
			[Register ("getServerDescription", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getServerDescription.()Ljava/lang/String;";
				
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Converted the same way as Code and Name, with the returned reference released by
				// GetString.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.virtualcurrencies']/class[@name='VirtualCurrency']/method[@name='describeContents' and count(parameter)=0]"
		[Register ("describeContents", "()I", "")]
		public unsafe int DescribeContents ()
		{
			const string __id = "describeContents.()I";
			
			// Virtual dispatch on the Java object, matching how Parcelable methods are invoked
			// through the interface.
			var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.virtualcurrencies']/class[@name='VirtualCurrency']/method[@name='writeToParcel' and count(parameter)=2 and parameter[1][@type='android.os.Parcel'] and parameter[2][@type='int']]"
		[Register ("writeToParcel", "(Landroid/os/Parcel;I)V", "")]
		public unsafe void WriteToParcel (global::Android.OS.Parcel? p0, global::Android.OS.ParcelableWriteFlags p1)
		{
			const string __id = "writeToParcel.(Landroid/os/Parcel;I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null parcel is passed as a null Java reference. The flags enum is cast to the
				// int the Java signature expects.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((int) p1);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Keeps the Parcel wrapper reachable until the Java write has returned.
				global::System.GC.KeepAlive (p0);
			}
		}
	}
}
