/*
 * Exposes the Java class com/revenuecat/purchases/amazon/AmazonPurchasingData and its nested
 * $Product class to managed code over JNI. Each managed type holds its own static JniPeerMembers
 * table. Every constructor, property and method looks up its Java counterpart in that table by a
 * string that joins the name and the JNI signature. Managed-to-Java calls go out through the
 * Invoke*ObjectMethod helpers and turn the returned local reference into a managed string or
 * wrapper. Java-to-managed calls come in through the cached n_* callbacks. The internal invoker
 * subclass gives the abstract base a concrete managed type for wrapping existing Java instances.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Revenuecat.Purchases.Amazon
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonPurchasingData']"
	[Register ("com/revenuecat/purchases/amazon/AmazonPurchasingData", DoNotGenerateAcw=true)]
	public abstract partial class AmazonPurchasingData : global::Java.Lang.Object, global::Com.Revenuecat.Purchases.Models.IPurchasingData {
		/// <summary>
		/// Abstract, so each concrete wrapper supplies the Java call. The handler name in the
		/// Register attribute, GetGetProductIdHandler, is how the runtime routes a Java call of
		/// getProductId into a managed override.
		/// </summary>
		public abstract string? ProductId {
			[Register ("getProductId", "()Ljava/lang/String;", "GetGetProductIdHandler")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonPurchasingData']/method[@name='getProductType' and count(parameter)=0]"
		public abstract global::Com.Revenuecat.Purchases.ProductType ProductType {
			// The third Register argument names the connector that builds the Java-to-managed
			// callback for getProductType, so it must match the method name below.
			[Register ("getProductType", "()Lcom/revenuecat/purchases/ProductType;", "GetGetProductTypeHandler")]
			get;
		}

		/// <summary>
		/// Raw JNI class handle read from _members. The `new` keyword hides the base member, so
		/// each bound type exposes its own Java class rather than an inherited one.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				// PeerReference is the class reference that _members resolved from the JNI name in
				// its constructor call below.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}
		/// <summary>
		/// Binds the JNI class name to this managed type. It is static, so all instances share one
		/// table, and every lookup in this class, including the callbacks, goes through it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/amazon/AmazonPurchasingData", typeof (AmazonPurchasingData));
		/// <summary>
		/// Returning this class's table makes inherited Java.Lang.Object code resolve members
		/// against AmazonPurchasingData rather than a base Java class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2091:'T' generic argument does not satisfy 'DynamicallyAccessedMemberTypes.PublicConstructors' in 'System.Type.MakeGenericType(params Type[])'. The generic parameter 'TJavaObject' of 'Android.Runtime.Extensions.GetObject<TJavaObject>(IntPtr, JniHandleOwnership)' does not have the required 'DynamicallyAccessedMemberTypes.PublicConstructors' requirement needed to call constructor 'Java.Lang.Object.Object(IntPtr, JniHandleOwnership)'. The return value of method 'Java.Interop.JniPeerMembers.JniPeerTypeManager.GetManagedPeerType()' does not have matching annotations.")]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Java class handle paired with ThresholdType. Both come from the same _members, so they
		/// always describe the same class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2091:'T' generic argument does not satisfy 'DynamicallyAccessedMemberTypes.PublicConstructors' in 'System.Type.MakeGenericType(params Type[])'. The generic parameter 'TJavaObject' of 'Android.Runtime.Extensions.GetObject<TJavaObject>(IntPtr, JniHandleOwnership)' does not have the required 'DynamicallyAccessedMemberTypes.PublicConstructors' requirement needed to call constructor 'Java.Lang.Object.Object(IntPtr, JniHandleOwnership)'. The return value of method 'Java.Interop.JniPeerMembers.JniPeerTypeManager.GetManagedPeerType()' does not have matching annotations.")]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed type registered in _members. For this class that is
		/// typeof(AmazonPurchasingData).
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2111:Method with parameters or return value with `DynamicallyAccessedMembersAttribute` is accessed via reflection. Trimmer can't guarantee availability of the requirements of the method.", Justification="jnimarshalmethod-gen")]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists. The transfer argument tells the base class
		/// whether this wrapper takes over the given reference or leaves it with the caller.
		/// </summary>
		protected AmazonPurchasingData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonPurchasingData']/constructor[@name='AmazonPurchasingData' and count(parameter)=1 and parameter[1][@type='kotlin.jvm.internal.DefaultConstructorMarker']]"
		[Register (".ctor", "(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", "")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2091:'T' generic argument does not satisfy 'DynamicallyAccessedMemberTypes.PublicConstructors' in 'System.Type.MakeGenericType(params Type[])'. The generic parameter 'TJavaObject' of 'Android.Runtime.Extensions.GetObject<TJavaObject>(IntPtr, JniHandleOwnership)' does not have the required 'DynamicallyAccessedMemberTypes.PublicConstructors' requirement needed to call constructor 'Java.Lang.Object.Object(IntPtr, JniHandleOwnership)'. The return value of method 'Java.Interop.JniPeerMembers.JniPeerTypeManager.GetManagedPeerType()' does not have matching annotations.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2111:Method with parameters or return value with `DynamicallyAccessedMembersAttribute` is accessed via reflection. Trimmer can't guarantee availability of the requirements of the method.", Justification="jnimarshalmethod-gen")]
		public unsafe AmazonPurchasingData (global::Kotlin.Jvm.Internal.DefaultConstructorMarker? _constructor_marker) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle can already be present here, for example when this object is being built
			// for an existing Java instance. In that case no second Java object is created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				// One slot, matching the single parameter in the JNI signature below. stackalloc
				// keeps the argument off the managed heap.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null marker is sent to Java as a JNI null reference (IntPtr.Zero).
				__args [0] = new JniArgumentValue ((_constructor_marker == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _constructor_marker).Handle);
				// Passing GetType() rather than a fixed type lets a managed subclass be allocated
				// as its own Java type.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", GetType (), __args);
				// The handle has to be set before FinishCreateInstance so the Java constructor has
				// a target. TransferLocalRef makes this wrapper own the returned local reference.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor on the object allocated by StartCreateInstance, using
				// the same signature string.
				_members.InstanceMethods.FinishCreateInstance ("(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", this, __args);
			} finally {
				// __args holds only the raw handle, so the marker must stay reachable until the
				// Java call returns. Otherwise it could be collected and its reference freed
				// mid-call.
				global::System.GC.KeepAlive (_constructor_marker);
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed getProductId callback. It is created on the
		/// first request and reused afterwards.
		/// </summary>
		static Delegate cb_getProductId;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute on ProductId. It is reached through
		/// registration rather than direct managed calls, which is why the unused-member warning is
		/// silenced around it.
		/// </summary>
		static Delegate GetGetProductIdHandler ()
		{
			// Lazy creation: the delegate is built only the first time the runtime asks for it,
			// then the same instance is returned.
			if (cb_getProductId == null)
				cb_getProductId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetProductId);
			return cb_getProductId;
		}

		/// <summary>
		/// Entry point when Java calls getProductId on an object backed by a managed subclass. It
		/// finds the managed peer for native__this without taking ownership of that reference,
		/// reads the managed ProductId, and returns it as a new Java string reference.
		/// </summary>
		static IntPtr n_GetProductId (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves native__this owned by the JNI caller. The `!` asserts that a
			// peer exists for it.
			var __this = global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Amazon.AmazonPurchasingData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.ProductId);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the getProductType callback, filled by GetGetProductTypeHandler on
		/// first use.
		/// </summary>
		static Delegate cb_getProductType;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute on ProductType. It wraps n_GetProductType the
		/// same way the ProductId handler does.
		/// </summary>
		static Delegate GetGetProductTypeHandler ()
		{
			if (cb_getProductType == null)
				cb_getProductType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetProductType);
			return cb_getProductType;
		}

		/// <summary>
		/// Java-to-managed entry for getProductType. It resolves the managed peer of native__this
		/// and hands the managed ProductType back to Java.
		/// </summary>
		static IntPtr n_GetProductType (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Amazon.AmazonPurchasingData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// ToLocalJniHandle returns a local JNI reference to the Java object behind
			// ProductType, and that reference is given to the JNI caller.
			return JNIEnv.ToLocalJniHandle (__this.ProductType);
		}
#pragma warning restore 0169

		// Metadata.xml XPath class reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonPurchasingData$Product']"
		[global::Android.Runtime.Register ("com/revenuecat/purchases/amazon/AmazonPurchasingData$Product", DoNotGenerateAcw=true)]
		public sealed partial class Product : global::Com.Revenuecat.Purchases.Amazon.AmazonPurchasingData {
			/// <summary>
			/// Resolves against Product's own _members, declared at the end of this nested class,
			/// which hides the outer field of the same name.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Overriding again with the nested table makes inherited code look members up on
			/// AmazonPurchasingData$Product instead of the outer class.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2091:'T' generic argument does not satisfy 'DynamicallyAccessedMemberTypes.PublicConstructors' in 'System.Type.MakeGenericType(params Type[])'. The generic parameter 'TJavaObject' of 'Android.Runtime.Extensions.GetObject<TJavaObject>(IntPtr, JniHandleOwnership)' does not have the required 'DynamicallyAccessedMemberTypes.PublicConstructors' requirement needed to call constructor 'Java.Lang.Object.Object(IntPtr, JniHandleOwnership)'. The return value of method 'Java.Interop.JniPeerMembers.JniPeerTypeManager.GetManagedPeerType()' does not have matching annotations.")]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Java class handle of $Product, taken from the same nested table as ThresholdType.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2091:'T' generic argument does not satisfy 'DynamicallyAccessedMemberTypes.PublicConstructors' in 'System.Type.MakeGenericType(params Type[])'. The generic parameter 'TJavaObject' of 'Android.Runtime.Extensions.GetObject<TJavaObject>(IntPtr, JniHandleOwnership)' does not have the required 'DynamicallyAccessedMemberTypes.PublicConstructors' requirement needed to call constructor 'Java.Lang.Object.Object(IntPtr, JniHandleOwnership)'. The return value of method 'Java.Interop.JniPeerMembers.JniPeerTypeManager.GetManagedPeerType()' does not have matching annotations.")]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Returns typeof(Product), as registered in the nested _members.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2111:Method with parameters or return value with `DynamicallyAccessedMembersAttribute` is accessed via reflection. Trimmer can't guarantee availability of the requirements of the method.", Justification="jnimarshalmethod-gen")]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Only code in this assembly can wrap an existing Java Product reference, and the
			/// sealed class cannot be subclassed from outside.
			/// </summary>
			internal Product (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonPurchasingData$Product']/constructor[@name='AmazonPurchasingData.Product' and count(parameter)=1 and parameter[1][@type='com.revenuecat.purchases.amazon.AmazonStoreProduct']]"
			[Register (".ctor", "(Lcom/revenuecat/purchases/amazon/AmazonStoreProduct;)V", "")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2091:'T' generic argument does not satisfy 'DynamicallyAccessedMemberTypes.PublicConstructors' in 'System.Type.MakeGenericType(params Type[])'. The generic parameter 'TJavaObject' of 'Android.Runtime.Extensions.GetObject<TJavaObject>(IntPtr, JniHandleOwnership)' does not have the required 'DynamicallyAccessedMemberTypes.PublicConstructors' requirement needed to call constructor 'Java.Lang.Object.Object(IntPtr, JniHandleOwnership)'. The return value of method 'Java.Interop.JniPeerMembers.JniPeerTypeManager.GetManagedPeerType()' does not have matching annotations.")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2111:Method with parameters or return value with `DynamicallyAccessedMembersAttribute` is accessed via reflection. Trimmer can't guarantee availability of the requirements of the method.", Justification="jnimarshalmethod-gen")]
			public unsafe Product (global::Com.Revenuecat.Purchases.Amazon.AmazonStoreProduct? storeProduct) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Same guard as the base constructor: if a handle is already set, no new Java
				// Product is created.
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null storeProduct is passed to Java as a null reference. Any check on it
					// happens on the Java side.
					__args [0] = new JniArgumentValue ((storeProduct == null) ? IntPtr.Zero : ((global::Java.Lang.Object) storeProduct).Handle);
					// Allocates a $Product Java object through the nested table, using the
					// single-argument constructor signature.
					var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/revenuecat/purchases/amazon/AmazonStoreProduct;)V", GetType (), __args);
					// Ownership of the returned local reference moves to this wrapper before the
					// Java constructor runs.
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("(Lcom/revenuecat/purchases/amazon/AmazonStoreProduct;)V", this, __args);
				} finally {
					// Keeps storeProduct alive until the Java constructor has used the handle
					// copied into __args.
					global::System.GC.KeepAlive (storeProduct);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonPurchasingData$Product']/method[@name='getProductId' and count(parameter)=0]"
			public unsafe override string? ProductId {
				[Register ("getProductId", "()Ljava/lang/String;", "")]
				get {
					// __id joins the Java method name and its JNI signature, and _members looks
					// the method up by this exact string.
					const string __id = "getProductId.()Ljava/lang/String;";
					// An abstract invocation dispatches virtually through Java, and there is no
					// argument array (null).
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					// GetString copies the Java string into a managed string and releases the
					// local reference because of TransferLocalRef. A Java null comes back as null.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonPurchasingData$Product']/method[@name='getProductType' and count(parameter)=0]"
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2091:'T' generic argument does not satisfy 'DynamicallyAccessedMemberTypes.PublicConstructors' in 'System.Type.MakeGenericType(params Type[])'. The generic parameter 'TJavaObject' of 'Android.Runtime.Extensions.GetObject<TJavaObject>(IntPtr, JniHandleOwnership)' does not have the required 'DynamicallyAccessedMemberTypes.PublicConstructors' requirement needed to call constructor 'Java.Lang.Object.Object(IntPtr, JniHandleOwnership)'. The return value of method 'Java.Interop.JniPeerMembers.JniPeerTypeManager.GetManagedPeerType()' does not have matching annotations.")]
			public unsafe override global::Com.Revenuecat.Purchases.ProductType ProductType {
				[Register ("getProductType", "()Lcom/revenuecat/purchases/ProductType;", "")]
				get {
					// The same lookup string as the invoker's ProductType, but resolved against
					// the $Product class table.
					const string __id = "getProductType.()Lcom/revenuecat/purchases/ProductType;";
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					// GetObject wraps the returned reference and takes ownership of it. The `!`
					// asserts a non-null ProductType.
					return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.ProductType> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonPurchasingData$Product']/method[@name='getStoreProduct' and count(parameter)=0]"
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2091:'T' generic argument does not satisfy 'DynamicallyAccessedMemberTypes.PublicConstructors' in 'System.Type.MakeGenericType(params Type[])'. The generic parameter 'TJavaObject' of 'Android.Runtime.Extensions.GetObject<TJavaObject>(IntPtr, JniHandleOwnership)' does not have the required 'DynamicallyAccessedMemberTypes.PublicConstructors' requirement needed to call constructor 'Java.Lang.Object.Object(IntPtr, JniHandleOwnership)'. The return value of method 'Java.Interop.JniPeerMembers.JniPeerTypeManager.GetManagedPeerType()' does not have matching annotations.")]
			public unsafe global::Com.Revenuecat.Purchases.Amazon.AmazonStoreProduct? StoreProduct {
				[Register ("getStoreProduct", "()Lcom/revenuecat/purchases/amazon/AmazonStoreProduct;", "")]
				get {
					// getStoreProduct has no managed counterpart on the base class, so this
					// property exists only on Product.
					const string __id = "getStoreProduct.()Lcom/revenuecat/purchases/amazon/AmazonStoreProduct;";
					// Unlike the two overrides above, this call is non-virtual and binds directly
					// to Product's own getStoreProduct.
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// The result is nullable and is returned unchanged, so a Java null becomes a
					// null StoreProduct.
					return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Amazon.AmazonStoreProduct> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonPurchasingData$Product']/method[@name='component1' and count(parameter)=0]"
			[Register ("component1", "()Lcom/revenuecat/purchases/amazon/AmazonStoreProduct;", "")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2091:'T' generic argument does not satisfy 'DynamicallyAccessedMemberTypes.PublicConstructors' in 'System.Type.MakeGenericType(params Type[])'. The generic parameter 'TJavaObject' of 'Android.Runtime.Extensions.GetObject<TJavaObject>(IntPtr, JniHandleOwnership)' does not have the required 'DynamicallyAccessedMemberTypes.PublicConstructors' requirement needed to call constructor 'Java.Lang.Object.Object(IntPtr, JniHandleOwnership)'. The return value of method 'Java.Interop.JniPeerMembers.JniPeerTypeManager.GetManagedPeerType()' does not have matching annotations.")]
			public unsafe global::Com.Revenuecat.Purchases.Amazon.AmazonStoreProduct? Component1 ()
			{
				// component1 has the same return type as getStoreProduct and is called the same
				// non-virtual way.
				const string __id = "component1.()Lcom/revenuecat/purchases/amazon/AmazonStoreProduct;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Takes ownership of the returned local reference, as StoreProduct does.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Amazon.AmazonStoreProduct> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonPurchasingData$Product']/method[@name='copy' and count(parameter)=1 and parameter[1][@type='com.revenuecat.purchases.amazon.AmazonStoreProduct']]"
			[Register ("copy", "(Lcom/revenuecat/purchases/amazon/AmazonStoreProduct;)Lcom/revenuecat/purchases/amazon/AmazonPurchasingData$Product;", "")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2091:'T' generic argument does not satisfy 'DynamicallyAccessedMemberTypes.PublicConstructors' in 'System.Type.MakeGenericType(params Type[])'. The generic parameter 'TJavaObject' of 'Android.Runtime.Extensions.GetObject<TJavaObject>(IntPtr, JniHandleOwnership)' does not have the required 'DynamicallyAccessedMemberTypes.PublicConstructors' requirement needed to call constructor 'Java.Lang.Object.Object(IntPtr, JniHandleOwnership)'. The return value of method 'Java.Interop.JniPeerMembers.JniPeerTypeManager.GetManagedPeerType()' does not have matching annotations.")]
			public unsafe global::Com.Revenuecat.Purchases.Amazon.AmazonPurchasingData.Product? Copy (global::Com.Revenuecat.Purchases.Amazon.AmazonStoreProduct? storeProduct)
			{
				// The try/finally surrounds the whole call so storeProduct is kept alive even if
				// the Java call throws.
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null storeProduct becomes a JNI null argument to Java's copy.
					__args [0] = new JniArgumentValue ((storeProduct == null) ? IntPtr.Zero : ((global::Java.Lang.Object) storeProduct).Handle);
					const string __id = "copy.(Lcom/revenuecat/purchases/amazon/AmazonStoreProduct;)Lcom/revenuecat/purchases/amazon/AmazonPurchasingData$Product;";
					// This object is the receiver and storeProduct the only argument. The managed
					// side does not change this object.
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					// Wraps whatever Product reference Java's copy returns and takes ownership of
					// that local reference.
					return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Amazon.AmazonPurchasingData.Product> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Keeps storeProduct reachable until Java has read the handle held in __args.
					global::System.GC.KeepAlive (storeProduct);
				}
			}

			/// <summary>
			/// Nested table for $Product. Every Product member above resolves through it rather
			/// than through the outer class's table.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/amazon/AmazonPurchasingData$Product", typeof (Product));
		}
	}

	[global::Android.Runtime.Register ("com/revenuecat/purchases/amazon/AmazonPurchasingData", DoNotGenerateAcw=true)]
	internal partial class AmazonPurchasingDataInvoker : AmazonPurchasingData {
		/// <summary>
		/// Wraps an existing Java reference. Because the base type is abstract, this concrete
		/// subclass is what makes a managed object possible for such a reference.
		/// </summary>
		public AmazonPurchasingDataInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Uses the invoker's own table, which names the same Java class as the base but maps it to
		/// the invoker type. ThresholdClass is not overridden here, so the base version still
		/// applies.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2091:'T' generic argument does not satisfy 'DynamicallyAccessedMemberTypes.PublicConstructors' in 'System.Type.MakeGenericType(params Type[])'. The generic parameter 'TJavaObject' of 'Android.Runtime.Extensions.GetObject<TJavaObject>(IntPtr, JniHandleOwnership)' does not have the required 'DynamicallyAccessedMemberTypes.PublicConstructors' requirement needed to call constructor 'Java.Lang.Object.Object(IntPtr, JniHandleOwnership)'. The return value of method 'Java.Interop.JniPeerMembers.JniPeerTypeManager.GetManagedPeerType()' does not have matching annotations.")]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns typeof(AmazonPurchasingDataInvoker) from the invoker's table.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2111:Method with parameters or return value with `DynamicallyAccessedMembersAttribute` is accessed via reflection. Trimmer can't guarantee availability of the requirements of the method.", Justification="jnimarshalmethod-gen")]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonPurchasingData']/method[@name='getProductId' and count(parameter)=0]"
		public override unsafe string? ProductId {
			// Keeps the same connector name as the abstract base, so Java-to-managed routing is
			// unchanged for this type.
			[Register ("getProductId", "()Ljava/lang/String;", "GetGetProductIdHandler")]
			get {
				// The lookup string must match the Java getter exactly, including its JNI
				// signature.
				const string __id = "getProductId.()Ljava/lang/String;";
				// The abstract invocation lets Java pick the implementation of the actual runtime
				// class, so this invoker works for any concrete Java subclass it wraps.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// Converts the result to a managed string and frees the local reference. A Java
				// null gives null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases.amazon']/class[@name='AmazonPurchasingData']/method[@name='getProductType' and count(parameter)=0]"
		public override unsafe global::Com.Revenuecat.Purchases.ProductType ProductType {
			[Register ("getProductType", "()Lcom/revenuecat/purchases/ProductType;", "GetGetProductTypeHandler")]
			get {
				// The same name and signature string as the Product override, but resolved against
				// the base Java class.
				const string __id = "getProductType.()Lcom/revenuecat/purchases/ProductType;";
				// Dispatched virtually in Java, like ProductId above.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// Takes ownership of the returned reference. The `!` asserts that Java returned a
				// non-null ProductType.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.ProductType> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// The table names the base Java class but records the invoker as the managed type, which
		/// is why the invoker cannot share the base class's _members.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/amazon/AmazonPurchasingData", typeof (AmazonPurchasingDataInvoker));
	}
}
