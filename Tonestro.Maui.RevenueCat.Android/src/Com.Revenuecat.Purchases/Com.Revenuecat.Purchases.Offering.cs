/*
 * Wraps the Java Offering class so managed code can build offerings and read their packages,
 * metadata and paywall data. A constructor turns managed strings and collections into JNI local
 * references and creates the Java object in two steps around SetHandle. It then releases those
 * references and keeps the managed arguments alive until the calls end. Each getter and lookup
 * method calls the matching Java method nonvirtually through the static _members table and wraps
 * the returned reference with TransferLocalRef. The nested PaywallComponents type follows the same
 * pattern, with its own _members bound to the Offering$PaywallComponents class.
 */
using Android.Runtime;
using Java.Interop;
using System;
using System.Collections.Generic;

namespace Com.Revenuecat.Purchases
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Offering']"
	[Register("com/revenuecat/purchases/Offering", DoNotGenerateAcw=true)]
	public sealed class Offering : global::Java.Lang.Object
	{
		/// <summary>
		/// JNI class handle for Offering, taken from the same _members table the methods use.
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
		/// Created once for the class and shared by all members. Each id string below, such as
		/// hasPaywall.()Z, is the Java method name, a dot, then its JNI signature: here no
		/// parameters and a boolean (Z) result. Each id is resolved against this class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/Offering", typeof (Offering));

		/// <summary>
		/// Wraps a Java Offering that already exists; transfer tells the base whether it takes over
		/// javaReference.
		/// </summary>
		internal Offering (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Offering']/constructor[@name='Offering' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.util.Map'] and parameter[4][@type='java.util.List']]"
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;Ljava/util/List;)V", "")]
		public unsafe Offering (string identifier, string serverDescription, global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? metadata, global::System.Collections.Generic.IList<global::Com.Revenuecat.Purchases.Package> availablePackages) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call starts with no Java object, so a handle that is already set means a
			// Java instance is bound to this wrapper. Construction stops here rather than building
			// a second one and overwriting that handle with SetHandle.
			if (Handle != IntPtr.Zero)
				return;

			// Each argument becomes a JNI local reference: the strings as Java strings, and the
			// dictionary and list as Java Map and List objects. All four are released in the
			// finally block.
			IntPtr native_identifier = JNIEnv.NewString (identifier);
			IntPtr native_serverDescription = JNIEnv.NewString (serverDescription);
			IntPtr native_metadata = JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (metadata);
			IntPtr native_availablePackages = JavaList<global::Com.Revenuecat.Purchases.Package>.ToLocalJniHandle (availablePackages);
			try {
				// Four stack slots, one per parameter of the constructor signature, filled in the
				// same order as the signature lists them.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_identifier);
				__args [1] = new JniArgumentValue (native_serverDescription);
				__args [2] = new JniArgumentValue (native_metadata);
				__args [3] = new JniArgumentValue (native_availablePackages);
				// StartCreateInstance produces the Java object for this signature, SetHandle binds
				// its reference to this wrapper, and FinishCreateInstance completes construction
				// with the same arguments. The signature string must match the Register attribute
				// in both calls, or a different Java constructor is targeted.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;Ljava/util/List;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;Ljava/util/List;)V", this, __args);
			} finally {
				// Local references are deleted even when construction throws, so repeated failures
				// do not pile up entries in the JNI local reference table.
				JNIEnv.DeleteLocalRef (native_identifier);
				JNIEnv.DeleteLocalRef (native_serverDescription);
				JNIEnv.DeleteLocalRef (native_metadata);
				JNIEnv.DeleteLocalRef (native_availablePackages);
				// KeepAlive holds the managed collections until after the JNI calls; the strings
				// need none, because Java strings were made from their contents up front.
				global::System.GC.KeepAlive (metadata);
				global::System.GC.KeepAlive (availablePackages);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Offering']/constructor[@name='Offering' and count(parameter)=6 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.util.Map'] and parameter[4][@type='java.util.List'] and parameter[5][@type='com.revenuecat.purchases.paywalls.PaywallData'] and parameter[6][@type='com.revenuecat.purchases.Offering.PaywallComponents']]"
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;Ljava/util/List;Lcom/revenuecat/purchases/paywalls/PaywallData;Lcom/revenuecat/purchases/Offering$PaywallComponents;)V", "")]
		public unsafe Offering (string identifier, string serverDescription, global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? metadata, global::System.Collections.Generic.IList<global::Com.Revenuecat.Purchases.Package> availablePackages, global::Com.Revenuecat.Purchases.Paywalls.PaywallData? paywall, global::Com.Revenuecat.Purchases.Offering.PaywallComponents? paywallComponents) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same guard as the four-argument constructor: a handle that is already set means a
			// Java instance exists, so none is created.
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_identifier = JNIEnv.NewString (identifier);
			IntPtr native_serverDescription = JNIEnv.NewString (serverDescription);
			IntPtr native_metadata = JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (metadata);
			IntPtr native_availablePackages = JavaList<global::Com.Revenuecat.Purchases.Package>.ToLocalJniHandle (availablePackages);
			try {
				// Six slots; the first four are filled as in the four-argument constructor.
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue (native_identifier);
				__args [1] = new JniArgumentValue (native_serverDescription);
				__args [2] = new JniArgumentValue (native_metadata);
				__args [3] = new JniArgumentValue (native_availablePackages);
				// paywall and paywallComponents are Java objects that already carry handles, so
				// they are passed directly with no new local reference. A null argument becomes
				// IntPtr.Zero, which JNI treats as Java null.
				__args [4] = new JniArgumentValue ((paywall == null) ? IntPtr.Zero : ((global::Java.Lang.Object) paywall).Handle);
				__args [5] = new JniArgumentValue ((paywallComponents == null) ? IntPtr.Zero : ((global::Java.Lang.Object) paywallComponents).Handle);
				// This signature selects the six-parameter Java constructor; it differs from the
				// four-parameter one only by the two trailing paywall types.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;Ljava/util/List;Lcom/revenuecat/purchases/paywalls/PaywallData;Lcom/revenuecat/purchases/Offering$PaywallComponents;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;Ljava/util/List;Lcom/revenuecat/purchases/paywalls/PaywallData;Lcom/revenuecat/purchases/Offering$PaywallComponents;)V", this, __args);
			} finally {
				// Only the four references created above are deleted; the paywall and
				// paywallComponents handles belong to their own wrappers and are not released
				// here.
				JNIEnv.DeleteLocalRef (native_identifier);
				JNIEnv.DeleteLocalRef (native_serverDescription);
				JNIEnv.DeleteLocalRef (native_metadata);
				JNIEnv.DeleteLocalRef (native_availablePackages);
				global::System.GC.KeepAlive (metadata);
				global::System.GC.KeepAlive (availablePackages);
				// paywall and paywallComponents are kept alive as well, because only their raw
				// handles went into the argument buffer.
				global::System.GC.KeepAlive (paywall);
				global::System.GC.KeepAlive (paywallComponents);
			}
		}

		/// <summary>
		/// Each Package getter, like this one, calls its Java getter on this instance and wraps the
		/// returned local reference as a Package, taking ownership of that reference.
		/// </summary>
		public unsafe global::Com.Revenuecat.Purchases.Package? Annual {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Offering']/method[@name='getAnnual' and count(parameter)=0]"
			[Register ("getAnnual", "()Lcom/revenuecat/purchases/Package;", "")]
			get {
				const string __id = "getAnnual.()Lcom/revenuecat/purchases/Package;";
				// Nonvirtual invocation runs Offering's own getAnnual; the managed class is
				// sealed, so no managed subclass can override it.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Package> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe global::System.Collections.Generic.IList<global::Com.Revenuecat.Purchases.Package> AvailablePackages {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Offering']/method[@name='getAvailablePackages' and count(parameter)=0]"
			[Register ("getAvailablePackages", "()Ljava/util/List;", "")]
			get {
				const string __id = "getAvailablePackages.()Ljava/util/List;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// The returned Java List is wrapped as a JavaList of Package, which gives the
				// IList interface the property declares.
				return JavaList<global::Com.Revenuecat.Purchases.Package>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe bool HasPaywall {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Offering']/method[@name='hasPaywall' and count(parameter)=0]"
			[Register ("hasPaywall", "()Z", "")]
			get {
				const string __id = "hasPaywall.()Z";
				// A boolean result is a primitive JNI value, so there is no reference to wrap or
				// release.
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			}
		}

		public unsafe string Identifier {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Offering']/method[@name='getIdentifier' and count(parameter)=0]"
			[Register ("getIdentifier", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getIdentifier.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// GetString turns the returned Java string into a managed string, and with
				// TransferLocalRef it also takes over the local reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe global::Com.Revenuecat.Purchases.Package? Lifetime {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Offering']/method[@name='getLifetime' and count(parameter)=0]"
			[Register ("getLifetime", "()Lcom/revenuecat/purchases/Package;", "")]
			get {
				const string __id = "getLifetime.()Lcom/revenuecat/purchases/Package;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Package> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? Metadata {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Offering']/method[@name='getMetadata' and count(parameter)=0]"
			[Register ("getMetadata", "()Ljava/util/Map;", "")]
			get {
				const string __id = "getMetadata.()Ljava/util/Map;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// The returned Java Map is wrapped as a JavaDictionary keyed by string, the same
				// shape the constructors accept for metadata.
				return JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe global::Com.Revenuecat.Purchases.Package? Monthly {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Offering']/method[@name='getMonthly' and count(parameter)=0]"
			[Register ("getMonthly", "()Lcom/revenuecat/purchases/Package;", "")]
			get {
				const string __id = "getMonthly.()Lcom/revenuecat/purchases/Package;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Package> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe global::Com.Revenuecat.Purchases.Paywalls.PaywallData? Paywall {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Offering']/method[@name='getPaywall' and count(parameter)=0]"
			[Register ("getPaywall", "()Lcom/revenuecat/purchases/paywalls/PaywallData;", "")]
			get {
				const string __id = "getPaywall.()Lcom/revenuecat/purchases/paywalls/PaywallData;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Wrapped as PaywallData, the same type the six-argument constructor accepts for
				// paywall.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Paywalls.PaywallData> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe string ServerDescription {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Offering']/method[@name='getServerDescription' and count(parameter)=0]"
			[Register ("getServerDescription", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getServerDescription.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Converted the same way as Identifier.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe global::Com.Revenuecat.Purchases.Package? SixMonth {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Offering']/method[@name='getSixMonth' and count(parameter)=0]"
			[Register ("getSixMonth", "()Lcom/revenuecat/purchases/Package;", "")]
			get {
				const string __id = "getSixMonth.()Lcom/revenuecat/purchases/Package;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Package> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe global::Com.Revenuecat.Purchases.Package? ThreeMonth {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Offering']/method[@name='getThreeMonth' and count(parameter)=0]"
			[Register ("getThreeMonth", "()Lcom/revenuecat/purchases/Package;", "")]
			get {
				const string __id = "getThreeMonth.()Lcom/revenuecat/purchases/Package;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Package> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe global::Com.Revenuecat.Purchases.Package? TwoMonth {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Offering']/method[@name='getTwoMonth' and count(parameter)=0]"
			[Register ("getTwoMonth", "()Lcom/revenuecat/purchases/Package;", "")]
			get {
				const string __id = "getTwoMonth.()Lcom/revenuecat/purchases/Package;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Package> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Weekly, like TwoMonth, ThreeMonth and SixMonth, differs from Annual only in the Java
		/// getter it names.
		/// </summary>
		public unsafe global::Com.Revenuecat.Purchases.Package? Weekly {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Offering']/method[@name='getWeekly' and count(parameter)=0]"
			[Register ("getWeekly", "()Lcom/revenuecat/purchases/Package;", "")]
			get {
				const string __id = "getWeekly.()Lcom/revenuecat/purchases/Package;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Package> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Offering']/method[@name='get' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("get", "(Ljava/lang/String;)Lcom/revenuecat/purchases/Package;", "")]
		public unsafe global::Com.Revenuecat.Purchases.Package Get (string packageIdentifier)
		{
			// The identifier becomes a Java string local reference, deleted in the finally block
			// after the lookup, even if the call throws.
			IntPtr native_packageIdentifier = JNIEnv.NewString (packageIdentifier);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_packageIdentifier);
				// Get and GetPackage take the same argument but invoke different Java methods, get
				// and getPackage, and only GetPackage's result is declared nullable.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("get.(Ljava/lang/String;)Lcom/revenuecat/purchases/Package;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Package> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_packageIdentifier);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Offering']/method[@name='getMetadataString' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("getMetadataString", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", "")]
		public unsafe string GetMetadataString (string key, string? defaultValue)
		{
			// Both key and defaultValue become Java string references; defaultValue is declared
			// nullable, and both references are deleted in the finally block.
			IntPtr native_key = JNIEnv.NewString (key);
			IntPtr native_defaultValue = JNIEnv.NewString (defaultValue);
			try {
				// Two slots matching the (String, String) signature, key first and then
				// defaultValue.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_key);
				__args [1] = new JniArgumentValue (native_defaultValue);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getMetadataString.(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", this, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_key);
				JNIEnv.DeleteLocalRef (native_defaultValue);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Offering']/method[@name='getPackage' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getPackage", "(Ljava/lang/String;)Lcom/revenuecat/purchases/Package;", "")]
		public unsafe global::Com.Revenuecat.Purchases.Package? GetPackage (string packageIdentifier)
		{
			IntPtr native_packageIdentifier = JNIEnv.NewString (packageIdentifier);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_packageIdentifier);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getPackage.(Ljava/lang/String;)Lcom/revenuecat/purchases/Package;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Package> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_packageIdentifier);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Offering']/method[@name='getPaywallComponents' and count(parameter)=0]"
		[Register ("getPaywallComponents", "()Lcom/revenuecat/purchases/Offering$PaywallComponents;", "")]
		public unsafe global::Com.Revenuecat.Purchases.Offering.PaywallComponents? GetPaywallComponents ()
		{
			// The $ in the JNI name marks PaywallComponents as a class nested inside Offering; the
			// returned reference is wrapped as the nested managed type.
			const string __id = "getPaywallComponents.()Lcom/revenuecat/purchases/Offering$PaywallComponents;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Offering.PaywallComponents> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Offering.PaywallComponents']"
		[Register("com/revenuecat/purchases/Offering$PaywallComponents", DoNotGenerateAcw=true)]
		public sealed class PaywallComponents : global::Java.Lang.Object
		{
			/// <summary>
			/// PaywallComponents repeats Offering's peer plumbing with its own _members, so its ids
			/// resolve against the nested Java class and not against Offering.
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
			/// JNI names nested classes with $, so this string must keep Offering$PaywallComponents
			/// in that form to bind to the nested class.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/Offering$PaywallComponents", typeof (PaywallComponents));

			internal PaywallComponents (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Offering.PaywallComponents']/constructor[@name='Offering.PaywallComponents' and count(parameter)=2 and parameter[1][@type='com.revenuecat.purchases.UiConfig'] and parameter[2][@type='com.revenuecat.purchases.paywalls.components.common.PaywallComponentsData']]"
			[Register (".ctor", "(Lcom/revenuecat/purchases/UiConfig;Lcom/revenuecat/purchases/paywalls/components/common/PaywallComponentsData;)V", "")]
			public unsafe PaywallComponents (global::Com.Revenuecat.Purchases.UiConfig uiConfig, global::Com.Revenuecat.Purchases.Paywalls.Components.Common.PaywallComponentsData data) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Same guard as the Offering constructors: a handle that is already set means a
				// Java instance is bound, so none is created.
				if (Handle != IntPtr.Zero)
					return;

				// Neither argument needs conversion, since both are Java objects whose existing
				// handles are passed; so the finally block only keeps them alive and deletes
				// nothing.
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					// A null uiConfig or data is passed as IntPtr.Zero even though the parameters
					// are not declared nullable.
					__args [0] = new JniArgumentValue ((uiConfig == null) ? IntPtr.Zero : ((global::Java.Lang.Object) uiConfig).Handle);
					__args [1] = new JniArgumentValue ((data == null) ? IntPtr.Zero : ((global::Java.Lang.Object) data).Handle);
					// The same Start, SetHandle and Finish order as in Offering, with the
					// two-parameter signature used in both calls.
					var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/revenuecat/purchases/UiConfig;Lcom/revenuecat/purchases/paywalls/components/common/PaywallComponentsData;)V", GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("(Lcom/revenuecat/purchases/UiConfig;Lcom/revenuecat/purchases/paywalls/components/common/PaywallComponentsData;)V", this, __args);
				} finally {
					global::System.GC.KeepAlive (uiConfig);
					global::System.GC.KeepAlive (data);
				}
			}

			public unsafe global::Com.Revenuecat.Purchases.Paywalls.Components.Common.PaywallComponentsData Data {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Offering.PaywallComponents']/method[@name='getData' and count(parameter)=0]"
				[Register ("getData", "()Lcom/revenuecat/purchases/paywalls/components/common/PaywallComponentsData;", "")]
				get {
					const string __id = "getData.()Lcom/revenuecat/purchases/paywalls/components/common/PaywallComponentsData;";
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// Data and UiConfig each call their Java getter nonvirtually and wrap the
					// result with TransferLocalRef, as the Offering getters do.
					return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Paywalls.Components.Common.PaywallComponentsData> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			public unsafe global::Com.Revenuecat.Purchases.UiConfig UiConfig {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='Offering.PaywallComponents']/method[@name='getUiConfig' and count(parameter)=0]"
				[Register ("getUiConfig", "()Lcom/revenuecat/purchases/UiConfig;", "")]
				get {
					const string __id = "getUiConfig.()Lcom/revenuecat/purchases/UiConfig;";
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.UiConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

		}
	}
}
