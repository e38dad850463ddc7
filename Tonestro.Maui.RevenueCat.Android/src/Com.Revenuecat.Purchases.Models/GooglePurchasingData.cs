/*
 * Binds a Java base type for purchase data, and its two nested variants Subscription and
 * InAppProduct, so that managed code can create, copy and read them through JNI. Each class has
 * its own static _members table, which looks up its Java class and method IDs from signature
 * strings. When the runtime wraps a Java object whose concrete class has no managed binding here,
 * GooglePurchasingDataInvoker stands in and supplies ProductId through a virtual Java call. The
 * static n_ handler methods work the other way round: when Java calls getProductType or
 * getProductId on an object backed by a managed subclass, they find the managed wrapper and return
 * its property value. Constructors and copy methods turn strings into JNI local references, pass
 * them in a stack buffer, and delete them in finally blocks.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Revenuecat.Purchases.Models {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GooglePurchasingData']"
	[global::Android.Runtime.Register ("com/revenuecat/purchases/models/GooglePurchasingData", DoNotGenerateAcw=true)]
	internal class GooglePurchasingDataInvoker : global::Com.Revenuecat.Purchases.Models.GooglePurchasingData {

		/// <summary>
		/// The runtime calls this constructor to wrap a Java object of the abstract type. transfer
		/// decides whether the reference is taken over or borrowed.
		/// </summary>
		public GooglePurchasingDataInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// This table has the same Java class name as the base's, but is typed to the invoker, so
		/// ManagedPeerType reports the invoker.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/revenuecat/purchases/models/GooglePurchasingData", typeof (GooglePurchasingDataInvoker));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GooglePurchasingData']/method[@name='getProductId' and count(parameter)=0]"
		public override unsafe string ProductId {
			[global::Android.Runtime.Register ("getProductId", "()Ljava/lang/String;", "GetGetProductIdHandler")]
			get {
				const string __id = "getProductId.()Ljava/lang/String;";
				// InvokeAbstract always dispatches virtually, so it reaches the getProductId of
				// whatever concrete Java class the object has. GetString copies the result into a
				// managed string and frees the local reference.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}

	/// <summary>
	/// An abstract binding. A Java object of this type with no more specific wrapper is represented
	/// by GooglePurchasingDataInvoker.
	/// </summary>
	[global::Android.Runtime.Register ("com/revenuecat/purchases/models/GooglePurchasingData", DoNotGenerateAcw=true)]
	public abstract class GooglePurchasingData : global::Java.Lang.Object, global::Com.Revenuecat.Purchases.Models.IPurchasingData {

		/// <summary>
		/// The base table. Subscription and InAppProduct hide it with their own, so their calls are
		/// resolved against their own Java classes.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/revenuecat/purchases/models/GooglePurchasingData", typeof (GooglePurchasingData));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// The runtime compares this class handle, and ThresholdType below, with an instance's
			// actual type when it chooses between a direct call and a virtual one.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wrapping constructor, used by the subclasses and the invoker to attach to an existing
		/// Java object.
		/// </summary>
		protected GooglePurchasingData (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", "")]
		public unsafe GooglePurchasingData (global::Kotlin.Jvm.Internal.DefaultConstructorMarker? _constructor_marker) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creating a Java object when the runtime has already attached one to this
			// wrapper.
			if (Handle != IntPtr.Zero)
				return;

			// The try/finally exists only so that the marker is kept alive below.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null marker is sent as a zero handle, which Java receives as null.
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object?) _constructor_marker)?.Handle ?? IntPtr.Zero);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// The handle is attached before FinishCreateInstance runs the Java constructor, so
				// the wrapper is already bound while that constructor runs.
				_members.InstanceMethods.FinishCreateInstance ("(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", this, __args);
			} finally {
						// Keeps the marker's wrapper reachable until the JNI call returns.
						// Otherwise a collection could release the handle copied into __args while
						// Java is still using it.
						GC.KeepAlive (_constructor_marker);
			}
		}

		/// <summary>
		/// Cached delegate. GetGetProductTypeHandler, named in ProductType's Register attribute,
		/// builds it on the first request and returns the same delegate after that.
		/// </summary>
		static Delegate? cb_getProductType;
#pragma warning disable 0169
		static Delegate GetGetProductTypeHandler ()
		{
			if (cb_getProductType == null)
				cb_getProductType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetProductType);
			return cb_getProductType;
		}

		/// <summary>
		/// Entry point when Java calls getProductType on an object that has a managed wrapper. It
		/// uses DoNotTransfer because JNI owns native__this.
		/// </summary>
		static IntPtr n_GetProductType (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Revenuecat.Purchases.Models.GooglePurchasingData __this = global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.GooglePurchasingData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The managed ProductType is read, so a managed override runs if there is one. The
			// value goes back to Java as a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.ProductType);
		}
#pragma warning restore 0169

		/// <summary>
		/// The same lazy caching for getProductId. Members whose Register attribute names
		/// GetGetProductIdHandler use it, such as the base declaration and the invoker.
		/// </summary>
		static Delegate? cb_getProductId;
#pragma warning disable 0169
		static Delegate GetGetProductIdHandler ()
		{
			if (cb_getProductId == null)
				cb_getProductId = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetProductId);
			return cb_getProductId;
		}

		/// <summary>
		/// Gives Java the managed ProductId of the object behind native__this.
		/// </summary>
		static IntPtr n_GetProductId (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Revenuecat.Purchases.Models.GooglePurchasingData __this = global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Models.GooglePurchasingData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// NewString creates a Java string from the managed value, and that reference is
			// returned to the Java caller.
			return JNIEnv.NewString (__this.ProductId);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GooglePurchasingData']/method[@name='getProductType' and count(parameter)=0]"
		public virtual unsafe global::Com.Revenuecat.Purchases.ProductType ProductType {
			[global::Android.Runtime.Register ("getProductType", "()Lcom/revenuecat/purchases/ProductType;", "GetGetProductTypeHandler")]
			get {
				const string __id = "getProductType.()Lcom/revenuecat/purchases/ProductType;";
				// A virtual call, so a Java or managed override of getProductType is honoured. The
				// returned reference is handed over to the wrapper through TransferLocalRef.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.ProductType> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GooglePurchasingData']/method[@name='getProductId' and count(parameter)=0]"
		public abstract string ProductId {
			// Abstract here. The invoker, Subscription and InAppProduct each provide the actual
			// Java call.
			[global::Android.Runtime.Register ("getProductId", "()Ljava/lang/String;", "GetGetProductIdHandler")]
			get;
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GooglePurchasingData$Subscription']"
		[global::Android.Runtime.Register ("com/revenuecat/purchases/models/GooglePurchasingData$Subscription", DoNotGenerateAcw=true)]
		public sealed class Subscription : global::Com.Revenuecat.Purchases.Models.GooglePurchasingData {

			/// <summary>
			/// Subscription's own table, which resolves methods against the nested Java class
			/// GooglePurchasingData$Subscription.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/revenuecat/purchases/models/GooglePurchasingData$Subscription", typeof (Subscription));

			/// <summary>
			/// Handle of the nested Java class. 'new' hides the base class's class_ref.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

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
			/// Wrapping constructor, used by the runtime for existing Java Subscription objects.
			/// </summary>
			internal Subscription (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GooglePurchasingData$Subscription']/constructor[@name='GooglePurchasingData.Subscription' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.android.billingclient.api.ProductDetails'] and parameter[4][@type='java.lang.String']]"
			[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Lcom/android/billingclient/api/ProductDetails;Ljava/lang/String;)V", "")]
			public unsafe Subscription (string productId, string optionId, global::Android.BillingClient.Api.ProductDetails? productDetails, string token) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// An already attached handle means no new Java object is created.
				if (Handle != IntPtr.Zero)
					return;

				// The three strings become JNI local references before the try. The finally
				// deletes them whether or not the Java constructor throws.
				IntPtr native_productId = JNIEnv.NewString (productId);
				IntPtr native_optionId = JNIEnv.NewString (optionId);
				IntPtr native_token = JNIEnv.NewString (token);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [4];
					__args [0] = new JniArgumentValue (native_productId);
					__args [1] = new JniArgumentValue (native_optionId);
					// productDetails is passed by its wrapper's existing handle, or zero when it
					// is null, so no new reference is created for it.
					__args [2] = new JniArgumentValue (((global::Java.Lang.Object?) productDetails)?.Handle ?? IntPtr.Zero);
					__args [3] = new JniArgumentValue (native_token);
					// Allocate, bind with SetHandle, then run the four-argument Java constructor.
					// The wrapper is bound before the constructor body runs.
					var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Lcom/android/billingclient/api/ProductDetails;Ljava/lang/String;)V", ((object) this).GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Lcom/android/billingclient/api/ProductDetails;Ljava/lang/String;)V", this, __args);
				} finally {
							JNIEnv.DeleteLocalRef (native_productId);
							JNIEnv.DeleteLocalRef (native_optionId);
							JNIEnv.DeleteLocalRef (native_token);
					// Keeps productDetails' wrapper alive until Java has used the handle it was
					// given.
					GC.KeepAlive (productDetails);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GooglePurchasingData$Subscription']/method[@name='component1' and count(parameter)=0]"
			[global::Android.Runtime.Register ("component1", "()Ljava/lang/String;", "")]
			public unsafe string Component1 ()
			{
				const string __id = "component1.()Ljava/lang/String;";
				// Calls this class's component1 directly. The string comes back as a local
				// reference that GetString converts and then frees.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GooglePurchasingData$Subscription']/method[@name='component2' and count(parameter)=0]"
			[global::Android.Runtime.Register ("component2", "()Ljava/lang/String;", "")]
			public unsafe string Component2 ()
			{
				const string __id = "component2.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Same direct call and string conversion, for component2.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GooglePurchasingData$Subscription']/method[@name='component3' and count(parameter)=0]"
			[global::Android.Runtime.Register ("component3", "()Lcom/android/billingclient/api/ProductDetails;", "")]
			public unsafe global::Android.BillingClient.Api.ProductDetails? Component3 ()
			{
				const string __id = "component3.()Lcom/android/billingclient/api/ProductDetails;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// GetObject wraps the returned ProductDetails reference and takes ownership of it.
				// The return type allows null.
				return global::Java.Lang.Object.GetObject<global::Android.BillingClient.Api.ProductDetails> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GooglePurchasingData$Subscription']/method[@name='component4' and count(parameter)=0]"
			[ global::Android.Runtime.Register ("component4", "()Ljava/lang/String;", "")]
			public unsafe string Component4 ()
			{
				const string __id = "component4.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Same pattern as Component1, for component4.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GooglePurchasingData$Subscription']/method[@name='copy' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.android.billingclient.api.ProductDetails'] and parameter[4][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("copy", "(Ljava/lang/String;Ljava/lang/String;Lcom/android/billingclient/api/ProductDetails;Ljava/lang/String;)Lcom/revenuecat/purchases/models/GooglePurchasingData$Subscription;", "")]
			public unsafe global::Com.Revenuecat.Purchases.Models.GooglePurchasingData.Subscription Copy (string productId, string optionId, global::Android.BillingClient.Api.ProductDetails? productDetails, string token)
			{
				// Arguments are handled the same way as in the constructor: three string
				// references are deleted in finally, and productDetails is passed by handle and
				// kept alive.
				IntPtr native_productId = JNIEnv.NewString (productId);
				IntPtr native_optionId = JNIEnv.NewString (optionId);
				IntPtr native_token = JNIEnv.NewString (token);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [4];
					__args [0] = new JniArgumentValue (native_productId);
					__args [1] = new JniArgumentValue (native_optionId);
					__args [2] = new JniArgumentValue (((global::Java.Lang.Object?) productDetails)?.Handle ?? IntPtr.Zero);
					__args [3] = new JniArgumentValue (native_token);
					const string __id = "copy.(Ljava/lang/String;Ljava/lang/String;Lcom/android/billingclient/api/ProductDetails;Ljava/lang/String;)Lcom/revenuecat/purchases/models/GooglePurchasingData$Subscription;";
					// Calls Java's copy directly on this object with the four arguments.
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					// The returned Java object is wrapped as a Subscription, and its local
					// reference is transferred to the wrapper.
					return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Models.GooglePurchasingData.Subscription> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
							JNIEnv.DeleteLocalRef (native_productId);
							JNIEnv.DeleteLocalRef (native_optionId);
							JNIEnv.DeleteLocalRef (native_token);
					GC.KeepAlive (productDetails);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GooglePurchasingData$Subscription']/method[@name='getOptionId' and count(parameter)=0]"
			public unsafe string OptionId {
				[global::Android.Runtime.Register ("getOptionId", "()Ljava/lang/String;", "")]
				get {
					const string __id = "getOptionId.()Ljava/lang/String;";
					// Direct call to getOptionId. The resulting local reference is freed once it
					// has been converted.
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GooglePurchasingData$Subscription']/method[@name='getProductDetails' and count(parameter)=0]"
			public unsafe global::Android.BillingClient.Api.ProductDetails? ProductDetails {
				[global::Android.Runtime.Register ("getProductDetails", "()Lcom/android/billingclient/api/ProductDetails;", "")]
				get {
					const string __id = "getProductDetails.()Lcom/android/billingclient/api/ProductDetails;";
					// Calls getProductDetails directly. The wrapper takes ownership of the
					// returned reference.
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Android.BillingClient.Api.ProductDetails> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Implements the abstract ProductId with an abstract-style call, so the Java
			/// getProductId is resolved on the object's runtime class.
			/// </summary>
			public override unsafe string ProductId {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GooglePurchasingData$Subscription']/method[@name='getProductId' and count(parameter)=0]"
				[global::Android.Runtime.Register ("getProductId", "()Ljava/lang/String;", "")]
				get {
					const string __id = "getProductId.()Ljava/lang/String;";
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GooglePurchasingData$Subscription']/method[@name='getToken' and count(parameter)=0]"
			public unsafe string Token {
				[global::Android.Runtime.Register ("getToken", "()Ljava/lang/String;", "")]
				get {
					const string __id = "getToken.()Ljava/lang/String;";
					// Direct call to getToken, converted to a managed string the same way as the
					// other getters.
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GooglePurchasingData$InAppProduct']"
		[global::Android.Runtime.Register ("com/revenuecat/purchases/models/GooglePurchasingData$InAppProduct", DoNotGenerateAcw=true)]
		public sealed class InAppProduct : global::Com.Revenuecat.Purchases.Models.GooglePurchasingData {

			/// <summary>
			/// InAppProduct's own table, bound to the nested Java class
			/// GooglePurchasingData$InAppProduct.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/revenuecat/purchases/models/GooglePurchasingData$InAppProduct", typeof (InAppProduct));

			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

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
			/// Wrapping constructor for existing Java InAppProduct objects.
			/// </summary>
			internal InAppProduct (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GooglePurchasingData$InAppProduct']/constructor[@name='GooglePurchasingData.InAppProduct' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.android.billingclient.api.ProductDetails']]"
			[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Lcom/android/billingclient/api/ProductDetails;)V", "")]
			public unsafe InAppProduct (string productId, global::Android.BillingClient.Api.ProductDetails? productDetails) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Skips allocation when a Java object is already attached.
				if (Handle != IntPtr.Zero)
					return;

				// Only productId needs a new local reference. productDetails goes by its wrapper's
				// handle and is kept alive in the finally.
				IntPtr native_productId = JNIEnv.NewString (productId);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (native_productId);
					__args [1] = new JniArgumentValue (((global::Java.Lang.Object?) productDetails)?.Handle ?? IntPtr.Zero);
					var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Lcom/android/billingclient/api/ProductDetails;)V", ((object) this).GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					// Same ordering as the other constructors: the handle is attached before the
					// Java constructor body runs.
					_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Lcom/android/billingclient/api/ProductDetails;)V", this, __args);
				} finally {
							JNIEnv.DeleteLocalRef (native_productId);
					GC.KeepAlive (productDetails);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GooglePurchasingData$InAppProduct']/method[@name='copy' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.android.billingclient.api.ProductDetails']]"
			[global::Android.Runtime.Register ("copy", "(Ljava/lang/String;Lcom/android/billingclient/api/ProductDetails;)Lcom/revenuecat/purchases/models/GooglePurchasingData$InAppProduct;", "")]
			public unsafe global::Com.Revenuecat.Purchases.Models.GooglePurchasingData.InAppProduct Copy (string productId, global::Android.BillingClient.Api.ProductDetails? productDetails)
			{
				IntPtr native_productId = JNIEnv.NewString (productId);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (native_productId);
					// A null productDetails is sent as a zero handle.
					__args [1] = new JniArgumentValue (((global::Java.Lang.Object?) productDetails)?.Handle ?? IntPtr.Zero);
					const string __id = "copy.(Ljava/lang/String;Lcom/android/billingclient/api/ProductDetails;)Lcom/revenuecat/purchases/models/GooglePurchasingData$InAppProduct;";
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					// The returned Java object is wrapped as an InAppProduct, which takes over the
					// local reference.
					return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Models.GooglePurchasingData.InAppProduct> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
							JNIEnv.DeleteLocalRef (native_productId);
					GC.KeepAlive (productDetails);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GooglePurchasingData$InAppProduct']/method[@name='getProductDetails' and count(parameter)=0]"
			public unsafe global::Android.BillingClient.Api.ProductDetails? ProductDetails {
				[global::Android.Runtime.Register ("getProductDetails", "()Lcom/android/billingclient/api/ProductDetails;", "")]
				get {
					const string __id = "getProductDetails.()Lcom/android/billingclient/api/ProductDetails;";
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// Calls getProductDetails directly. The result may be null and is wrapped with
					// ownership transferred.
					return global::Java.Lang.Object.GetObject<global::Android.BillingClient.Api.ProductDetails> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			public override unsafe string ProductId {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GooglePurchasingData$InAppProduct']/method[@name='getProductId' and count(parameter)=0]"
				[global::Android.Runtime.Register ("getProductId", "()Ljava/lang/String;", "")]
				get {
					const string __id = "getProductId.()Ljava/lang/String;";
					// Virtual call to getProductId, the same way as Subscription.ProductId.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GooglePurchasingData$InAppProduct']/method[@name='component1' and count(parameter)=0]"
			[global::Android.Runtime.Register ("component1", "()Ljava/lang/String;", "")]
			public unsafe string Component1 ()
			{
				const string __id = "component1.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Direct call to component1, converted through GetString, which frees the
				// reference.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.models']/class[@name='GooglePurchasingData$InAppProduct']/method[@name='component2' and count(parameter)=0]"
			[global::Android.Runtime.Register ("component2", "()Lcom/android/billingclient/api/ProductDetails;", "")]
			public unsafe global::Android.BillingClient.Api.ProductDetails? Component2 ()
			{
				const string __id = "component2.()Lcom/android/billingclient/api/ProductDetails;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Direct call to component2. The returned ProductDetails reference is wrapped and
				// owned by the result.
				return global::Java.Lang.Object.GetObject<global::Android.BillingClient.Api.ProductDetails> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
