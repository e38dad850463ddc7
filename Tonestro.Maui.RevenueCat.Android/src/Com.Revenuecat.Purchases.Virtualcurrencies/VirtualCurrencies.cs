/*
 * Builds a managed peer for a Parcelable Java object that holds a map from string keys to
 * VirtualCurrency values. The constructor converts a .NET dictionary into a Java Map local
 * reference, builds the Java instance, then deletes that reference. All converts the Java map back
 * into an IDictionary. Get looks up one entry by sending the key across as a Java string.
 * DescribeContents and WriteToParcel implement IParcelable by forwarding to the Java methods
 * through virtual dispatch.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;
using Com.Revenuecat.Purchases.Virtualcurrencies;

namespace Com.Revenuecat.Purchases.Virtualcurrencies
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.revenuecat.purchases.virtualcurrencies']/class[@name='VirtualCurrencies']"
	[global::Android.Runtime.Register ("com/revenuecat/purchases/virtualcurrencies/VirtualCurrencies", DoNotGenerateAcw=true)]
	public sealed class VirtualCurrencies : global::Java.Lang.Object, global::Android.OS.IParcelable {
		/// <summary>
		/// Binds the JNI class name to this type for the constructor, getters and Parcelable
		/// methods.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/virtualcurrencies/VirtualCurrencies", typeof (VirtualCurrencies));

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
		/// Wraps an existing Java reference; transfer decides whether this peer owns it.
		/// </summary>
		internal VirtualCurrencies (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.revenuecat.purchases.virtualcurrencies']/class[@name='VirtualCurrencies']/constructor[@name='VirtualCurrencies' and count(parameter)=1 and parameter[1][@type='java.util.Map&lt;java.lang.String, com.revenuecat.purchases.virtualcurrencies.VirtualCurrency&gt;']]"
		[Register (".ctor", "(Ljava/util/Map;)V", "")]
		public unsafe VirtualCurrencies (global::System.Collections.Generic.IDictionary<string, global::Com.Revenuecat.Purchases.Virtualcurrencies.VirtualCurrency?>? p0)
			: base (
				IntPtr.Zero,
				JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a Java object is already attached to this peer.
			if (Handle != IntPtr.Zero)
				return;

			// Converts p0 into a Java Map of String keys to VirtualCurrency values, held as a
			// local reference that finally deletes.
			IntPtr native_p0 = global::Android.Runtime.JavaDictionary<string,Com.Revenuecat.Purchases.Virtualcurrencies.VirtualCurrency>.ToLocalJniHandle (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// The signature appears twice as a literal here; both calls must use the same
				// string, or FinishCreateInstance will not complete the constructor that
				// StartCreateInstance began.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/util/Map;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/util/Map;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				// Keeps the managed dictionary reachable until after the call that read it through
				// native_p0.
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases.virtualcurrencies']/class[@name='VirtualCurrencies']/method[@name='getAll' and count(parameter)=0]"
		public unsafe global::System.Collections.Generic.IDictionary<string, global::Com.Revenuecat.Purchases.Virtualcurrencies.VirtualCurrency?>? All {
			[Register ("getAll", "()Ljava/util/Map;", "")]
			get {
				const string __id = "getAll.()Ljava/util/Map;";
				
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// FromJniHandle takes over the returned local reference and exposes the Java map
				// as a string-keyed IDictionary. A null Java map gives null.
				return global::Android.Runtime.JavaDictionary<string, global::Com.Revenuecat.Purchases.Virtualcurrencies.VirtualCurrency?>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.virtualcurrencies']/class[@name='VirtualCurrencies']/method[@name='describeContents' and count(parameter)=0]"
		[Register ("describeContents", "()I", "")]
		public unsafe int DescribeContents ()
		{
			const string __id = "describeContents.()I";
			
			// Unlike the nonvirtual getters, this uses virtual dispatch on the Java object, as
			// Parcelable methods are called through the interface.
			var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.virtualcurrencies']/class[@name='VirtualCurrencies']/method[@name='get' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("get", "(Ljava/lang/String;)Lcom/revenuecat/purchases/virtualcurrencies/VirtualCurrency;", "")]
		public unsafe global::Com.Revenuecat.Purchases.Virtualcurrencies.VirtualCurrency Get (string p0)
		{
			const string __id = "get.(Ljava/lang/String;)Lcom/revenuecat/purchases/virtualcurrencies/VirtualCurrency;";
			// The key becomes a Java string local reference, which finally deletes once the lookup
			// returns or throws.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// GetObject wraps the returned VirtualCurrency and takes over its reference. A
				// null Java result maps to null, even though the return type is not marked
				// nullable.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Virtualcurrencies.VirtualCurrency> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.virtualcurrencies']/class[@name='VirtualCurrencies']/method[@name='writeToParcel' and count(parameter)=2 and parameter[1][@type='android.os.Parcel'] and parameter[2][@type='int']]"
		[Register ("writeToParcel", "(Landroid/os/Parcel;I)V", "")]
		public unsafe void WriteToParcel (global::Android.OS.Parcel? p0, global::Android.OS.ParcelableWriteFlags p1)
		{
			const string __id = "writeToParcel.(Landroid/os/Parcel;I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null parcel is passed as a null Java reference. The flags enum is cast to int
				// because the Java signature takes an int.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((int) p1);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Keeps the Parcel wrapper alive until the Java write has returned.
				global::System.GC.KeepAlive (p0);
			}
		}
	}
}
