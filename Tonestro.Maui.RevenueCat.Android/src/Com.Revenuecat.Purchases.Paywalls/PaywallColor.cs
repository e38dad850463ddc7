/*
 * Builds a managed peer for a Java color value and reads it back. It can be built three ways: from
 * a packed int, from a string, or from a string plus an android.graphics.Color. Every constructor
 * follows the same steps. It skips work if a Java object is already attached, converts its
 * arguments to JNI values, creates the instance and adopts its handle, then releases any temporary
 * local references. Three getters call the Java accessors directly on this class. Each one turns
 * the returned local reference into a .NET string or a ColorObject wrapper and takes ownership of
 * that reference.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Revenuecat.Purchases.Paywalls;

namespace Com.Revenuecat.Purchases.Paywalls
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.revenuecat.purchases.paywalls']/class[@name='PaywallColor']"
	[global::Android.Runtime.Register ("com/revenuecat/purchases/paywalls/PaywallColor", DoNotGenerateAcw=true)]
	public sealed class PaywallColor : global::Java.Lang.Object {
		/// <summary>
		/// Binds the JNI class name to this type; every constructor and getter below looks up its
		/// Java member through this table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/paywalls/PaywallColor", typeof (PaywallColor));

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
		/// Wraps an existing Java color object without constructing a new one.
		/// </summary>
		internal PaywallColor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.revenuecat.purchases.paywalls']/class[@name='PaywallColor']/constructor[@name='PaywallColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register (".ctor", "(I)V", "")]
		public unsafe PaywallColor (int colorInt)
			: base (
				IntPtr.Zero,
				JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means the peer is already attached to a Java object, so
			// construction stops here.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "(I)V";
			// An int goes across JNI by value and creates no reference, so this overload needs no
			// try/finally cleanup.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (colorInt);
			var __r = _members.InstanceMethods.StartCreateInstance (__id, this.GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.revenuecat.purchases.paywalls']/class[@name='PaywallColor']/constructor[@name='PaywallColor' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe PaywallColor (string stringRepresentation)
			: base (
				IntPtr.Zero,
				JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_stringRepresentation = global::Android.Runtime.JNIEnv.NewString (stringRepresentation);
			// The JNI signature, not the C# overload, selects which Java constructor runs, so it
			// must match the argument slots in count and type.
			const string __id = "(Ljava/lang/String;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_stringRepresentation);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Frees the temporary Java string even if construction throws.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_stringRepresentation);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.revenuecat.purchases.paywalls']/class[@name='PaywallColor']/constructor[@name='PaywallColor' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='android.graphics.Color']]"
		[Register (".ctor", "(Ljava/lang/String;Landroid/graphics/Color;)V", "")]
		public unsafe PaywallColor (string stringRepresentation, global::Android.Graphics.ColorObject? underlyingColor)
			: base (
				IntPtr.Zero,
				JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_stringRepresentation = global::Android.Runtime.JNIEnv.NewString (stringRepresentation);
			const string __id = "(Ljava/lang/String;Landroid/graphics/Color;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_stringRepresentation);
				// A null underlyingColor becomes a null Java reference; whether that is accepted
				// is up to the Java constructor.
				__args [1] = new JniArgumentValue ((underlyingColor == null) ? IntPtr.Zero : ((global::Java.Lang.Object) underlyingColor).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_stringRepresentation);
				// Releases the string's local reference and keeps the Color wrapper alive until
				// the Java call has returned.
				global::System.GC.KeepAlive (underlyingColor);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases.paywalls']/class[@name='PaywallColor']/method[@name='getColorInt' and count(parameter)=0]"
		public unsafe int ColorInt {
			[Register ("getColorInt", "()I", "")]
			get {
				// The key is the method name joined to its JNI signature; _members uses it to find
				// the Java getter.
				const string __id = "getColorInt.()I";
				
				// The call is nonvirtual and goes straight to this class's getColorInt. The
				// managed class is sealed, so no managed override can be bypassed.
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases.paywalls']/class[@name='PaywallColor']/method[@name='getStringRepresentation' and count(parameter)=0]"
		public unsafe string StringRepresentation {
			[Register ("getStringRepresentation", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getStringRepresentation.()Ljava/lang/String;";
				
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// TransferLocalRef hands the returned reference to GetString, which converts it
				// and releases it, so repeated reads do not build up local references.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases.paywalls']/class[@name='PaywallColor']/method[@name='getUnderlyingColor' and count(parameter)=0]"
		public unsafe global::Android.Graphics.ColorObject? UnderlyingColor {
			[Register ("getUnderlyingColor", "()Landroid/graphics/Color;", "")]
			get {
				const string __id = "getUnderlyingColor.()Landroid/graphics/Color;";
				
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// GetObject returns the managed ColorObject wrapper for the result and takes over
				// the local reference. A null Java result comes back as null, which the nullable
				// type allows.
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.ColorObject> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
