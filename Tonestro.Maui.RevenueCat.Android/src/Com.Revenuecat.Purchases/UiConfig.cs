/*
 * Managed wrappers over Java classes reached through JNI: each class holds a handle to a Java
 * object and forwards construction, static field reads and method calls to the Java side by name
 * and JNI signature string. The configuration types build their Java objects in two steps,
 * StartCreateInstance then SetHandle then FinishCreateInstance, after turning managed dictionaries
 * and strings into temporary Java local references that finally blocks delete once the Java
 * constructor has returned. Nested configuration objects are passed by their existing handles, so
 * an AppConfig, VariableConfig or FontInfo must already have a live Java object before it is
 * handed to an outer constructor. The enum wrapper asks the Java class for its constants and
 * values on every call, and the last type only wraps handles it is given.
 */
using System;
using Java.Interop;

namespace Com.Revenuecat.Purchases
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='UiConfig']"
	[global::Android.Runtime.Register ("com/revenuecat/purchases/UiConfig", DoNotGenerateAcw=true)]
	public sealed class UiConfig : global::Java.Lang.Object {

		/// <summary>
		/// One JniPeerMembers per wrapped Java class, shared by every instance; it resolves the
		/// Java class by the given name and caches constructor, method and field lookups, so all
		/// JNI calls in this class go through it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/revenuecat/purchases/UiConfig", typeof (UiConfig));
		/// <summary>
		/// Handle of the Java class object held by _members, exposed for code that needs the raw
		/// jclass; reading it does not create a new reference.
		/// </summary>
		internal static new nint class_ref {
			get => _members.JniPeerType.PeerReference.Handle;
		}

		/// <summary>
		/// Returning the per-class _members makes the base Java.Lang.Object machinery dispatch
		/// through this class's cached lookups rather than those of a base type.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the base runtime which Java class and managed type
		/// this wrapper binds, both taken from the same _members so they always describe the same
		/// pairing.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override nint ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when the runtime wraps a Java object that already exists; transfer says whether
		/// this wrapper takes over the given reference or only copies it.
		/// </summary>
		internal UiConfig (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='UiConfig']/constructor[@name='UiConfig' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe UiConfig ()
			: base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)

		{
			// The base constructor is given IntPtr.Zero, so Handle is normally still zero here; if
			// a Java object is already attached to this peer, creating a second one would orphan
			// it, so construction stops.
			if (Handle != IntPtr.Zero)
				return;

			// StartCreateInstance allocates the Java object for the runtime type returned by
			// GetType and hands back a local reference, without running a Java constructor yet.
			global::Java.Interop.JniObjectReference reference = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// TransferLocalRef lets the wrapper take ownership of the local reference and turn it
			// into the reference it keeps, so the local reference must not be deleted here.
			SetHandle (reference.Handle,  global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			// Runs the no-argument Java constructor on the object now bound to this wrapper;
			// calling it before SetHandle would leave the wrapper without a handle.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='UiConfig']/constructor[@name='UiConfig' and count(parameter)=3]"
		[global::Android.Runtime.Register (".ctor", "(Lcom/revenuecat/purchases/UiConfig$AppConfig;Ljava/util/Map;Lcom/revenuecat/purchases/UiConfig$VariableConfig;)V", "")]
		public unsafe UiConfig (global::Com.Revenuecat.Purchases.UiConfig.AppConfig? app, global::System.Collections.Generic.IDictionary<global::Com.Revenuecat.Purchases.Paywalls.Components.Common.LocaleId, global::System.Collections.Generic.IDictionary<global::Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey, string>>? localizations, global::Com.Revenuecat.Purchases.UiConfig.VariableConfig? variableConfig)
			: base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)

		{
			if (Handle != IntPtr.Zero)
				return;

			// Copies the managed nested dictionary into a Java Map and returns a local reference
			// to it; that reference belongs to this constructor and is released in the finally
			// block.
			IntPtr native_localizations = global::Android.Runtime.JavaDictionary<global::Com.Revenuecat.Purchases.Paywalls.Components.Common.LocaleId, global::System.Collections.Generic.IDictionary<global::Com.Revenuecat.Purchases.Paywalls.Components.Common.VariableLocalizationKey, string>>.ToLocalJniHandle (localizations);
			try {
				// Three JNI argument slots on the stack, filled in the order of the signature:
				// AppConfig, Map, VariableConfig; reordering them would pass objects of the wrong
				// Java type.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// A null managed argument becomes a null Java reference, so whether null is
				// accepted is decided by the Java constructor, not here.
				__args [0] = new JniArgumentValue (app == null ? IntPtr.Zero : app.Handle);
				__args [1] = new JniArgumentValue (native_localizations);
				__args [2] = new JniArgumentValue (variableConfig == null ? IntPtr.Zero : variableConfig.Handle);
				// The same signature string must be given to StartCreateInstance and
				// FinishCreateInstance so both steps resolve the same three-argument constructor.
				global::Java.Interop.JniObjectReference reference = _members.InstanceMethods.StartCreateInstance ("(Lcom/revenuecat/purchases/UiConfig$AppConfig;Ljava/util/Map;Lcom/revenuecat/purchases/UiConfig$VariableConfig;)V", GetType (), __args);
				SetHandle (reference.Handle,  global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/revenuecat/purchases/UiConfig$AppConfig;Ljava/util/Map;Lcom/revenuecat/purchases/UiConfig$VariableConfig;)V", this, __args);
			} finally {
				// Deletes the temporary Map reference even when construction throws, since JNI
				// local references are a limited per-thread table.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_localizations);
				// The KeepAlive calls keep the managed arguments reachable until the JNI calls
				// have finished, so a finalizer cannot release a handle that is still sitting in
				// __args.
				GC.KeepAlive (app);
				GC.KeepAlive (localizations);
				GC.KeepAlive (variableConfig);
			}
		}

		/// <summary>
		/// Nested Java class UiConfig$AppConfig, bound with the same peer-member pattern as its
		/// outer class; its instances are passed to the outer three-argument constructor by handle.
		/// </summary>
		[global::Android.Runtime.Register ("com/revenuecat/purchases/UiConfig$AppConfig", DoNotGenerateAcw=true)]
		public sealed class AppConfig : global::Java.Lang.Object {

			/// <summary>
			/// Separate _members for the nested Java class; it cannot share the outer one because
			/// lookups are keyed to one Java class.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/revenuecat/purchases/UiConfig$AppConfig", typeof (AppConfig));
			internal static new nint class_ref {
				get => _members.JniPeerType.PeerReference.Handle;
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
				get { return _members; }
			}

			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override nint ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java AppConfig, for example one returned from the Java side.
			/// </summary>
			internal AppConfig (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer)
			{
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='UiConfig.AppConfig']/constructor[@name='UiConfig.AppConfig' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe AppConfig ()
				: base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)

			{
				// Same guard as the outer constructors: construction stops when a Java object is
				// already attached to this wrapper.
				if (Handle != IntPtr.Zero)
					return;

				global::Java.Interop.JniObjectReference reference = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (reference.Handle,  global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='UiConfig.AppConfig']/constructor[@name='UiConfig.AppConfig' and count(parameter)=2]"
			[global::Android.Runtime.Register (".ctor", "(Ljava/util/Map;Ljava/util/Map;)V", "")]
			public unsafe AppConfig (global::System.Collections.Generic.IDictionary<global::Com.Revenuecat.Purchases.ColorAlias, global::Com.Revenuecat.Purchases.Paywalls.Components.Properties.ColorScheme>? colors, global::System.Collections.Generic.IDictionary<global::Com.Revenuecat.Purchases.FontAlias, global::Com.Revenuecat.Purchases.UiConfig.AppConfig.FontsConfig>? fonts)
				: base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)

			{
				if (Handle != IntPtr.Zero)
					return;

				// Each dictionary becomes its own Java Map local reference; values are wrapped
				// objects such as ColorScheme or FontsConfig, and keys are ColorAlias or FontAlias
				// wrappers.
				IntPtr native_colors = global::Android.Runtime.JavaDictionary<global::Com.Revenuecat.Purchases.ColorAlias, global::Com.Revenuecat.Purchases.Paywalls.Components.Properties.ColorScheme>.ToLocalJniHandle (colors);
				IntPtr native_fonts = global::Android.Runtime.JavaDictionary<global::Com.Revenuecat.Purchases.FontAlias, global::Com.Revenuecat.Purchases.UiConfig.AppConfig.FontsConfig>.ToLocalJniHandle (fonts);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (native_colors);
					__args [1] = new JniArgumentValue (native_fonts);
					global::Java.Interop.JniObjectReference reference = _members.InstanceMethods.StartCreateInstance ("(Ljava/util/Map;Ljava/util/Map;)V", GetType (), __args);
					SetHandle (reference.Handle,  global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("(Ljava/util/Map;Ljava/util/Map;)V", this, __args);
				} finally {
					// Both Map references are deleted whatever the outcome of the Java
					// constructor; each was created by ToLocalJniHandle above and is owned only by
					// this method.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_colors);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_fonts);
					// Keeping both managed dictionaries alive also keeps their entries alive while
					// the Java Maps built from them are being consumed.
					GC.KeepAlive (colors);
					GC.KeepAlive (fonts);
				}
			}

			/// <summary>
			/// Wraps Java UiConfig$AppConfig$FontsConfig, which AppConfig takes as the values of
			/// its fonts map and which holds one FontInfo.
			/// </summary>
			[global::Android.Runtime.Register ("com/revenuecat/purchases/UiConfig$AppConfig$FontsConfig", DoNotGenerateAcw=true)]
			public sealed class FontsConfig : global::Java.Lang.Object {

				static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/revenuecat/purchases/UiConfig$AppConfig$FontsConfig", typeof (FontsConfig));
				internal static new nint class_ref {
					get => _members.JniPeerType.PeerReference.Handle;
				}

				public override global::Java.Interop.JniPeerMembers JniPeerMembers {
					[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
					get { return _members; }
				}

				[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
				protected override nint ThresholdClass {
					get { return _members.JniPeerType.PeerReference.Handle; }
				}

				[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
				protected override global::System.Type ThresholdType {
					get { return _members.ManagedPeerType; }
				}

				/// <summary>
				/// Wraps an existing Java FontsConfig; the parameter name differs from the sibling
				/// classes but the handle and transfer semantics are the same.
				/// </summary>
				internal FontsConfig (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
				{
				}

				// Metadata.xml XPath constructor reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='UiConfig.AppConfig.FontsConfig']/constructor[@name='UiConfig.AppConfig.FontsConfig' and count(parameter)=1 and parameter[1][@type='com.revenuecat.purchases.UiConfig.AppConfig.FontsConfig.FontInfo']]"
				[global::Android.Runtime.Register (".ctor", "(Lcom/revenuecat/purchases/UiConfig$AppConfig$FontsConfig$FontInfo;)V", "")]
				public unsafe FontsConfig (global::Com.Revenuecat.Purchases.UiConfig.AppConfig.FontsConfig.IFontInfo? android)
					: base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)

				{
					// Returns early if a Java object is already attached, as in the other
					// constructors.
					if (Handle != IntPtr.Zero)
						return;

					try {
						JniArgumentValue* __args = stackalloc JniArgumentValue [1];
						// The interface argument is cast to Java.Lang.Object to reach its Handle,
						// so any IFontInfo implementation that does not derive from
						// Java.Lang.Object throws InvalidCastException here, before the Java
						// object is created.
						__args [0] = new JniArgumentValue (android == null ? IntPtr.Zero : ((global::Java.Lang.Object) android).Handle);
						global::Java.Interop.JniObjectReference reference = _members.InstanceMethods.StartCreateInstance ("(Lcom/revenuecat/purchases/UiConfig$AppConfig$FontsConfig$FontInfo;)V", GetType (), __args);
						SetHandle (reference.Handle,  global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
						_members.InstanceMethods.FinishCreateInstance ("(Lcom/revenuecat/purchases/UiConfig$AppConfig$FontsConfig$FontInfo;)V", this, __args);
					} finally {
						// Only the FontInfo wrapper needs to stay alive; there is no temporary JNI
						// reference to delete in this constructor.
						GC.KeepAlive (android);
					}
				}

				/// <summary>
				/// Managed view of the Java FontInfo type; the third Register argument names
				/// IFontInfoInvoker as the wrapper used when a Java object of this type has no more
				/// specific managed class.
				/// </summary>
				[global::Android.Runtime.Register ("com/revenuecat/purchases/UiConfig$AppConfig$FontsConfig$FontInfo", "", "Com.Revenuecat.Purchases.UiConfig/AppConfig/FontsConfig/IFontInfoInvoker")]
				public interface IFontInfo : global::Android.Runtime.IJavaObject, global::System.IDisposable, IJavaPeerable
				{

					/// <summary>
					/// Interface-level peer members, set once in the static constructor; passing
					/// true marks the Java type as an interface when the lookups are built.
					/// </summary>
					private static readonly global::Java.Interop.JniPeerMembers _members;
					static IFontInfo ()
					{
						_members = new global::Android.Runtime.XAPeerMembers ("com/revenuecat/purchases/UiConfig$AppConfig$FontsConfig$FontInfo", typeof (IFontInfo), true);
					}

					/// <summary>
					/// Concrete FontInfo implementation wrapping Java FontInfo$Name; being a
					/// Java.Lang.Object, it satisfies the cast in the FontsConfig constructor.
					/// </summary>
					[global::Android.Runtime.Register ("com/revenuecat/purchases/UiConfig$AppConfig$FontsConfig$FontInfo$Name", DoNotGenerateAcw=true)]
					public sealed class Name : global::Java.Lang.Object, global::Com.Revenuecat.Purchases.UiConfig.AppConfig.FontsConfig.IFontInfo {

						static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/revenuecat/purchases/UiConfig$AppConfig$FontsConfig$FontInfo$Name", typeof (Name));
						internal static new nint class_ref {
							get => _members.JniPeerType.PeerReference.Handle;
						}

						public override global::Java.Interop.JniPeerMembers JniPeerMembers {
							[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
							get { return _members; }
						}

						[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
						protected override nint ThresholdClass {
							get { return _members.JniPeerType.PeerReference.Handle; }
						}

						[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
						protected override global::System.Type ThresholdType {
							get { return _members.ManagedPeerType; }
						}

						/// <summary>
						/// Wraps an existing Java Name object handed over by the runtime.
						/// </summary>
						internal Name (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer)
						{
						}

						// Metadata.xml XPath constructor reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='UiConfig.AppConfig.FontsConfig.FontInfo.Name']/constructor[@name='UiConfig.AppConfig.FontsConfig.FontInfo.Name' and count(parameter)=6 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.Integer'] and parameter[6][@type='com.revenuecat.purchases.paywalls.components.properties.FontStyle']]"
						[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Integer;Lcom/revenuecat/purchases/paywalls/components/properties/FontStyle;)V", "")]
						public unsafe Name (string name, string? family, string? url, string? hash, global::Java.Lang.Integer? weight, global::Com.Revenuecat.Purchases.Paywalls.Components.Properties.FontStyle? style)
							: base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)

						{
							// Construction stops here if a Java object is already attached to this
							// wrapper.
							if (Handle != IntPtr.Zero)
								return;

							// Each managed string is copied into a new Java String local
							// reference; all four are deleted in the finally block, so they must
							// not be stored.
							IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
							IntPtr native_family = global::Android.Runtime.JNIEnv.NewString (family);
							IntPtr native_url = global::Android.Runtime.JNIEnv.NewString (url);
							IntPtr native_hash = global::Android.Runtime.JNIEnv.NewString (hash);
							try {
								JniArgumentValue* __args = stackalloc JniArgumentValue [6];
								__args [0] = new JniArgumentValue (native_name);
								__args [1] = new JniArgumentValue (native_family);
								__args [2] = new JniArgumentValue (native_url);
								__args [3] = new JniArgumentValue (native_hash);
								// Weight is a boxed Java Integer rather than an int, so a null
								// weight reaches Java as null instead of a default number.
								__args [4] = new JniArgumentValue (weight == null ? IntPtr.Zero : ((global::Java.Lang.Object) weight).Handle);
								// Style is passed by its existing handle, or as a Java null when
								// no style is given.
								__args [5] = new JniArgumentValue (style == null ? IntPtr.Zero : ((global::Java.Lang.Object) style).Handle);
								global::Java.Interop.JniObjectReference reference = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Integer;Lcom/revenuecat/purchases/paywalls/components/properties/FontStyle;)V", GetType (), __args);
								SetHandle (reference.Handle,  global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
								_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Integer;Lcom/revenuecat/purchases/paywalls/components/properties/FontStyle;)V", this, __args);
							} finally {
								// All four string references are released even if the constructor
								// throws; weight and style were not created here, so they are only
								// kept alive instead.
								global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
								global::Android.Runtime.JNIEnv.DeleteLocalRef (native_family);
								global::Android.Runtime.JNIEnv.DeleteLocalRef (native_url);
								global::Android.Runtime.JNIEnv.DeleteLocalRef (native_hash);
								GC.KeepAlive (weight);
								GC.KeepAlive (style);
							}
						}
					}
				}

				/// <summary>
				/// Wrapper for Java objects that implement FontInfo but have no dedicated managed
				/// class; each call resolves against the object's actual Java class.
				/// </summary>
				[global::Android.Runtime.Register ("com/revenuecat/purchases/UiConfig$AppConfig$FontsConfig$FontInfo", DoNotGenerateAcw=true)]
				internal class IFontInfoInvoker : global::Java.Lang.Object, global::Com.Revenuecat.Purchases.UiConfig.AppConfig.FontsConfig.IFontInfo {
					/// <summary>
					/// Peer members bound to the FontInfo interface itself, used for the instance
					/// check in Validate.
					/// </summary>
					static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/revenuecat/purchases/UiConfig$AppConfig$FontsConfig$FontInfo", typeof (IFontInfoInvoker));

					/// <summary>
					/// Global reference to the concrete Java class of the wrapped object, created
					/// in the constructor and released in Dispose; zero means not held.
					/// </summary>
					IntPtr class_ref;

					/// <summary>
					/// Handle of the FontInfo interface class, used only to test handles in
					/// Validate.
					/// </summary>
					static IntPtr java_class_ref {
						get => _members.JniPeerType.PeerReference.Handle;
					}

					public override global::Java.Interop.JniPeerMembers JniPeerMembers {
						[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
						get { return _members; }
					}

					[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
					protected override nint ThresholdClass {
						// Unlike the other wrappers, the threshold class is the object's concrete
						// Java class, not the interface, because an interface has no
						// implementation to dispatch to.
						get { return class_ref; }
					}

					[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
					protected override global::System.Type ThresholdType {
						get { return _members.ManagedPeerType; }
					}

					/// <summary>
					/// Wraps a raw handle as an IFontInfo, reusing or creating a managed peer
					/// through Java.Lang.Object.GetObject; transfer decides who owns the handle
					/// afterwards.
					/// </summary>
					public static global::Com.Revenuecat.Purchases.UiConfig.AppConfig.FontsConfig.IFontInfo? GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
					{
						return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.UiConfig.AppConfig.FontsConfig.IFontInfo> (handle, transfer);
					}

					/// <summary>
					/// Runs before the base constructor takes the handle, so a handle whose object
					/// does not implement FontInfo is rejected with InvalidCastException naming its
					/// real Java class instead of producing a broken wrapper.
					/// </summary>
					static IntPtr Validate (IntPtr handle)
					{
						if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
							throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
									global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.revenuecat.purchases.UiConfig.AppConfig.FontsConfig.FontInfo"));
						return handle;
					}

					/// <summary>
					/// Releases the global class reference before base disposal and zeroes it, so a
					/// second Dispose call skips the delete instead of freeing the same reference
					/// twice.
					/// </summary>
					protected override void Dispose (bool disposing)
					{
						if (this.class_ref != IntPtr.Zero)
							global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
						this.class_ref = IntPtr.Zero;
						base.Dispose (disposing);
					}

					/// <summary>
					/// Validate is evaluated inside the base call, so the type check happens before
					/// the wrapper owns the handle.
					/// </summary>
					public IFontInfoInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
					{
						// GetObjectClass returns a local reference that is only valid for the
						// current native frame, so it is promoted to a global reference that can
						// outlive this constructor and the local one is deleted at once.
						IntPtr local_ref = global::Android.Runtime.JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
						this.class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
						global::Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
					}
				}
			}
		}

		/// <summary>
		/// Nested Java class UiConfig$VariableConfig, the third argument of the outer UiConfig
		/// constructor.
		/// </summary>
		[global::Android.Runtime.Register ("com/revenuecat/purchases/UiConfig$VariableConfig", DoNotGenerateAcw=true)]
		public sealed class VariableConfig : global::Java.Lang.Object {

			static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/revenuecat/purchases/UiConfig$VariableConfig", typeof (VariableConfig));
			internal static new nint class_ref {
				get => _members.JniPeerType.PeerReference.Handle;
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
				get { return _members; }
			}

			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override nint ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps a Java VariableConfig that already exists on the Java side.
			/// </summary>
			internal VariableConfig (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer)
			{
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='UiConfig.VariableConfig']/constructor[@name='UiConfig.VariableConfig' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe VariableConfig ()
				: base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)

			{
				// Returns early when a Java object is already attached, avoiding a second
				// allocation.
				if (Handle != IntPtr.Zero)
					return;

				global::Java.Interop.JniObjectReference reference = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (reference.Handle,  global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='UiConfig.VariableConfig']/constructor[@name='UiConfig.VariableConfig' and count(parameter)=2]"
			[global::Android.Runtime.Register (".ctor", "(Ljava/util/Map;Ljava/util/Map;)V", "")]
			public unsafe VariableConfig (global::System.Collections.Generic.IDictionary<string, string>? variableAliases, global::System.Collections.Generic.IDictionary<string, string>? functionAliases)
				: base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)

			{
				if (Handle != IntPtr.Zero)
					return;

				// Both alias dictionaries are string-to-string, so each becomes a Java Map of Java
				// Strings held as a local reference until the finally block.
				IntPtr native_variableAliases = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (variableAliases);
				IntPtr native_functionAliases = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (functionAliases);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (native_variableAliases);
					__args [1] = new JniArgumentValue (native_functionAliases);
					global::Java.Interop.JniObjectReference reference = _members.InstanceMethods.StartCreateInstance ("(Ljava/util/Map;Ljava/util/Map;)V", GetType (), __args);
					SetHandle (reference.Handle,  global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("(Ljava/util/Map;Ljava/util/Map;)V", this, __args);
				} finally {
					// Both Map references are deleted even if the Java constructor throws; the
					// managed dictionaries are then only kept alive until this point.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_variableAliases);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_functionAliases);
					GC.KeepAlive (variableAliases);
					GC.KeepAlive (functionAliases);
				}
			}
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='VerificationResult']"
	[global::Android.Runtime.Register ("com/revenuecat/purchases/VerificationResult", DoNotGenerateAcw=true)]
	public sealed class VerificationResult : global::Java.Lang.Enum {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='VerificationResult']/field[@name='FAILED']"
		[global::Android.Runtime.Register ("FAILED")]
		public static global::Com.Revenuecat.Purchases.VerificationResult Failed {
			// Each read fetches the static FAILED field from the Java class again and wraps the
			// returned local reference; the wrapper takes ownership of that reference.
			get {
				global::Java.Interop.JniObjectReference __result = _members.StaticFields.GetObjectValue ("FAILED.Lcom/revenuecat/purchases/VerificationResult;");
				// The null-forgiving operator asserts the Java enum field is set; GetObject may
				// return an existing peer for the same Java object rather than a new wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.VerificationResult> (__result.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='VerificationResult']/field[@name='NOT_REQUESTED']"
		[global::Android.Runtime.Register ("NOT_REQUESTED")]
		public static global::Com.Revenuecat.Purchases.VerificationResult NotRequested {
			get {
				// Same static-field read as Failed, for the NOT_REQUESTED constant.
				global::Java.Interop.JniObjectReference __result = _members.StaticFields.GetObjectValue ("NOT_REQUESTED.Lcom/revenuecat/purchases/VerificationResult;");
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.VerificationResult> (__result.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='VerificationResult']/field[@name='VERIFIED']"
		[global::Android.Runtime.Register ("VERIFIED")]
		public static global::Com.Revenuecat.Purchases.VerificationResult Verified {
			get {
				// Same static-field read, for the VERIFIED constant.
				global::Java.Interop.JniObjectReference __result = _members.StaticFields.GetObjectValue ("VERIFIED.Lcom/revenuecat/purchases/VerificationResult;");
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.VerificationResult> (__result.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='VerificationResult']/field[@name='VERIFIED_ON_DEVICE']"
		[global::Android.Runtime.Register ("VERIFIED_ON_DEVICE")]
		public static global::Com.Revenuecat.Purchases.VerificationResult VerifiedOnDevice {
			get {
				// Same static-field read, for the VERIFIED_ON_DEVICE constant.
				global::Java.Interop.JniObjectReference __result = _members.StaticFields.GetObjectValue ("VERIFIED_ON_DEVICE.Lcom/revenuecat/purchases/VerificationResult;");
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.VerificationResult> (__result.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Declared after the static properties; as a static readonly initializer it still runs
		/// before any of their getters use it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/revenuecat/purchases/VerificationResult", typeof (VerificationResult));
		internal static new nint class_ref {
			get => _members.JniPeerType.PeerReference.Handle;
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			get { return _members; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override nint ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The only constructor; instances come from the Java side through the static members
		/// below.
		/// </summary>
		internal VerificationResult (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		/// <summary>
		/// Asks the Java object each time; the result is not cached on the managed side.
		/// </summary>
		public unsafe bool IsVerified {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='VerificationResult']/method[@name='isVerified' and count(parameter)=0]"
			[global::Android.Runtime.Register ("isVerified", "()Z", "")]
			get {
				// A nonvirtual call is enough because the class is sealed, so no managed override
				// can exist.
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod ("isVerified.()Z", this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='VerificationResult']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/revenuecat/purchases/VerificationResult;", "")]
		public static unsafe global::Com.Revenuecat.Purchases.VerificationResult ValueOf (string? name)
		{
			// Converts the name to a Java String local reference that the finally block deletes
			// once valueOf returns.
			IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				// Calls the enum's static valueOf; a name with no matching constant makes the Java
				// method throw, and that error reaches the caller as a managed exception.
				global::Java.Interop.JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/revenuecat/purchases/VerificationResult;", __args);
				// The returned local reference is owned by the wrapper produced here, so only
				// native_name is deleted afterwards.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.VerificationResult> (__result.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='VerificationResult']/method[@name='values' and count(parameter)=0]"
		[global::Android.Runtime.Register ("values", "()[Lcom/revenuecat/purchases/VerificationResult;", "")]
		public static unsafe global::Com.Revenuecat.Purchases.VerificationResult[] Values ()
		{
			// Calls Java values and copies the resulting Java array into a new managed array of
			// wrappers, taking ownership of the array reference; each call returns a fresh managed
			// array.
			return (global::Com.Revenuecat.Purchases.VerificationResult[]) global::Android.Runtime.JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/revenuecat/purchases/VerificationResult;", null).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef, typeof (global::Com.Revenuecat.Purchases.VerificationResult));
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.revenuecat.purchases']/class[@name='WebPurchaseRedemption']"
	[global::Android.Runtime.Register ("com/revenuecat/purchases/WebPurchaseRedemption", DoNotGenerateAcw=true)]
	public sealed class WebPurchaseRedemption : global::Java.Lang.Object {

		/// <summary>
		/// Peer members for the Java WebPurchaseRedemption class; no Java methods are bound, so
		/// they serve only the handle and threshold members below.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/revenuecat/purchases/WebPurchaseRedemption", typeof (WebPurchaseRedemption));
		internal static new nint class_ref {
			get => _members.JniPeerType.PeerReference.Handle;
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			get { return _members; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override nint ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The only constructor is internal, so outside code cannot create this object; it only
		/// wraps Java instances the runtime passes in.
		/// </summary>
		internal WebPurchaseRedemption (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer)
		{
		}
	}
}
