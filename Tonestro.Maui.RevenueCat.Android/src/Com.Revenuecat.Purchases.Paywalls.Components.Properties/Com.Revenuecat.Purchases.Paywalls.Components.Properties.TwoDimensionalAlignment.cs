/*
 * Binds the Java enum TwoDimensionalAlignment as a managed class with one static property per
 * constant, covering nine positions. These are the centre, the four edges and the four corners,
 * named top or bottom combined with leading or trailing. Each property getter reads the matching
 * static field of the Java enum through the _members table every time it is called and wraps the
 * returned local reference as a managed peer. ValueOf and Values call the enum's static valueOf
 * and values methods in the same way. Instances come only from these calls or from the internal
 * constructor.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Revenuecat.Purchases.Paywalls.Components.Properties {

	/// <summary>
	/// <para>Describes the all the possible alignment of all the subviews in two dimensions. </para>
	/// <para><para/>Android <docs href="https://developer.android.com/reference/kotlin/com/revenuecat/purchases/paywalls/components/properties/TwoDimensionalAlignment.html">See the Kotlin docs</docs></para>
	/// </summary>
	[global::Android.Runtime.Register ("com/revenuecat/purchases/paywalls/components/properties/TwoDimensionalAlignment", DoNotGenerateAcw=true)]
	public sealed class TwoDimensionalAlignment : global::Java.Lang.Enum {
		/// <summary>
		/// <para>The bottom alignment. </para>
		/// <para><para/>Android <docs href="https://developer.android.com/reference/kotlin/com/revenuecat/purchases/paywalls/components/properties/TwoDimensionalAlignment.html#BOTTOM">See the Kotlin docs</docs></para>
		/// </summary>
		[global::Android.Runtime.Register ("BOTTOM")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Properties.TwoDimensionalAlignment Bottom {
			// Reads the static field by its name and JNI type on every access. TransferLocalRef
			// hands the returned local reference to GetObject, which takes ownership of it.
			get { return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Properties.TwoDimensionalAlignment> (_members.StaticFields.GetObjectValue ("BOTTOM.Lcom/revenuecat/purchases/paywalls/components/properties/TwoDimensionalAlignment;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef); }
		}

		/// <summary>
		/// <para>The bottom leading alignment. </para>
		/// <para><para/>Android <docs href="https://developer.android.com/reference/kotlin/com/revenuecat/purchases/paywalls/components/properties/TwoDimensionalAlignment.html#BOTTOM_LEADING">See the Kotlin docs</docs></para>
		/// </summary>
		[global::Android.Runtime.Register ("BOTTOM_LEADING")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Properties.TwoDimensionalAlignment BottomLeading {
			// Same pattern as Bottom; the field name BOTTOM_LEADING must match the Java constant
			// exactly, or the lookup fails.
			get { return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Properties.TwoDimensionalAlignment> (_members.StaticFields.GetObjectValue ("BOTTOM_LEADING.Lcom/revenuecat/purchases/paywalls/components/properties/TwoDimensionalAlignment;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef); }
		}

		/// <summary>
		/// <para>The bottom trailing alignment. </para>
		/// <para><para/>Android <docs href="https://developer.android.com/reference/kotlin/com/revenuecat/purchases/paywalls/components/properties/TwoDimensionalAlignment.html#BOTTOM_TRAILING">See the Kotlin docs</docs></para>
		/// </summary>
		[global::Android.Runtime.Register ("BOTTOM_TRAILING")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Properties.TwoDimensionalAlignment BottomTrailing {
			// Reads the BOTTOM_TRAILING field the same way, with ownership of the local reference
			// passed to the wrapper.
			get { return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Properties.TwoDimensionalAlignment> (_members.StaticFields.GetObjectValue ("BOTTOM_TRAILING.Lcom/revenuecat/purchases/paywalls/components/properties/TwoDimensionalAlignment;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef); }
		}

		/// <summary>
		/// <para>The center alignment. </para>
		/// <para><para/>Android <docs href="https://developer.android.com/reference/kotlin/com/revenuecat/purchases/paywalls/components/properties/TwoDimensionalAlignment.html#CENTER">See the Kotlin docs</docs></para>
		/// </summary>
		[global::Android.Runtime.Register ("CENTER")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Properties.TwoDimensionalAlignment Center {
			// Fetches CENTER from the Java enum on each call rather than caching it in a managed
			// field.
			get { return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Properties.TwoDimensionalAlignment> (_members.StaticFields.GetObjectValue ("CENTER.Lcom/revenuecat/purchases/paywalls/components/properties/TwoDimensionalAlignment;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef); }
		}

		/// <summary>
		/// <para>The leading alignment. </para>
		/// <para><para/>Android <docs href="https://developer.android.com/reference/kotlin/com/revenuecat/purchases/paywalls/components/properties/TwoDimensionalAlignment.html#LEADING">See the Kotlin docs</docs></para>
		/// </summary>
		[global::Android.Runtime.Register ("LEADING")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Properties.TwoDimensionalAlignment Leading {
			// Reads LEADING through the static field table, with the enum's own class as the field
			// type.
			get { return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Properties.TwoDimensionalAlignment> (_members.StaticFields.GetObjectValue ("LEADING.Lcom/revenuecat/purchases/paywalls/components/properties/TwoDimensionalAlignment;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef); }
		}

		/// <summary>
		/// <para>The top alignment. </para>
		/// <para><para/>Android <docs href="https://developer.android.com/reference/kotlin/com/revenuecat/purchases/paywalls/components/properties/TwoDimensionalAlignment.html#TOP">See the Kotlin docs</docs></para>
		/// </summary>
		[global::Android.Runtime.Register ("TOP")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Properties.TwoDimensionalAlignment Top {
			// Reads TOP the same way; the field signature string pairs the name with the enum's
			// JNI type.
			get { return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Properties.TwoDimensionalAlignment> (_members.StaticFields.GetObjectValue ("TOP.Lcom/revenuecat/purchases/paywalls/components/properties/TwoDimensionalAlignment;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef); }
		}

		/// <summary>
		/// <para>The top leading alignment. </para>
		/// <para><para/>Android <docs href="https://developer.android.com/reference/kotlin/com/revenuecat/purchases/paywalls/components/properties/TwoDimensionalAlignment.html#TOP_LEADING">See the Kotlin docs</docs></para>
		/// </summary>
		[global::Android.Runtime.Register ("TOP_LEADING")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Properties.TwoDimensionalAlignment TopLeading {
			// Fetches TOP_LEADING on each access and wraps the local reference as a managed peer.
			get { return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Properties.TwoDimensionalAlignment> (_members.StaticFields.GetObjectValue ("TOP_LEADING.Lcom/revenuecat/purchases/paywalls/components/properties/TwoDimensionalAlignment;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef); }
		}

		/// <summary>
		/// <para>The top trailing alignment. </para>
		/// <para><para/>Android <docs href="https://developer.android.com/reference/kotlin/com/revenuecat/purchases/paywalls/components/properties/TwoDimensionalAlignment.html#TOP_TRAILING">See the Kotlin docs</docs></para>
		/// </summary>
		[global::Android.Runtime.Register ("TOP_TRAILING")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Properties.TwoDimensionalAlignment TopTrailing {
			// Reads the TOP_TRAILING static field and wraps the reference it returns.
			get { return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Properties.TwoDimensionalAlignment> (_members.StaticFields.GetObjectValue ("TOP_TRAILING.Lcom/revenuecat/purchases/paywalls/components/properties/TwoDimensionalAlignment;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef); }
		}

		/// <summary>
		/// <para>The trailing alignment. </para>
		/// <para><para/>Android <docs href="https://developer.android.com/reference/kotlin/com/revenuecat/purchases/paywalls/components/properties/TwoDimensionalAlignment.html#TRAILING">See the Kotlin docs</docs></para>
		/// </summary>
		[global::Android.Runtime.Register ("TRAILING")]
		public static Com.Revenuecat.Purchases.Paywalls.Components.Properties.TwoDimensionalAlignment Trailing {
			// Reads TRAILING the same way as the other eight constants.
			get { return global::Java.Lang.Object.GetObject<Com.Revenuecat.Purchases.Paywalls.Components.Properties.TwoDimensionalAlignment> (_members.StaticFields.GetObjectValue ("TRAILING.Lcom/revenuecat/purchases/paywalls/components/properties/TwoDimensionalAlignment;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef); }
		}

		/// <summary>
		/// JNI handle of the enum class, resolved through _members.
		/// </summary>
		internal static IntPtr class_ref {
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
		/// Wraps an existing Java enum reference; the getters and methods above reach it through
		/// GetObject.
		/// </summary>
		internal TwoDimensionalAlignment (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// <para>Returns an enum type from this string. </para>
		/// <para><para>Java docs for <c>TwoDimensionalAlignment.valueOf(String)</c></para></para>
		/// </summary>
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/revenuecat/purchases/paywalls/components/properties/TwoDimensionalAlignment;", "")]
		public static unsafe global::Com.Revenuecat.Purchases.Paywalls.Components.Properties.TwoDimensionalAlignment ValueOf (string? p0)
		{
			// Converts the name to a local Java string for valueOf and deletes it in the finally
			// block.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				 JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// Calls the Java static valueOf with the one string argument. The lookup is done
				// in Java, so a name that matches no constant fails there rather than in this
				// code.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/revenuecat/purchases/paywalls/components/properties/TwoDimensionalAlignment;", __args);
				// Wraps the returned local reference, taking ownership; the null-forgiving
				// operator asserts that the result is not null.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Paywalls.Components.Properties.TwoDimensionalAlignment> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Deletes the local string reference even if valueOf throws.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// <para>Returns an array containing all constants of this enum type, in the order they are declared. </para>
		/// <para><para>Java docs for <c>TwoDimensionalAlignment.values()</c></para></para>
		/// </summary>
		[global::Android.Runtime.Register ("values", "()[Lcom/revenuecat/purchases/paywalls/components/properties/TwoDimensionalAlignment;", "")]
		public static unsafe global::Com.Revenuecat.Purchases.Paywalls.Components.Properties.TwoDimensionalAlignment?[]? Values ()
		{
			// Calls the static values method, which takes no arguments, so null is passed for the
			// argument list.
			JniObjectReference __ret = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/revenuecat/purchases/paywalls/components/properties/TwoDimensionalAlignment;", null);
			// Converts the returned Java array into a managed array of peers, taking ownership of
			// the array's local reference.
			return global::Android.Runtime.JNIEnv.GetArray<Com.Revenuecat.Purchases.Paywalls.Components.Properties.TwoDimensionalAlignment> (__ret.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		/// <summary>
		/// Static member table through which every static field read and static method call in this
		/// class is resolved.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/paywalls/components/properties/TwoDimensionalAlignment", typeof (TwoDimensionalAlignment));
	}
}
