/*
 * Wraps a Java enum of paywall event kinds for use from managed code. Each constant property reads
 * the matching static field from Java on every access and wraps the reference it returns. Value
 * calls the constant's getValue, ValueOf looks up a constant by name, and Values returns all
 * constants as a managed array. Every call goes through the shared _members table.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Revenuecat.Purchases.Paywalls.Events {

	[global::Android.Runtime.Register ("com/revenuecat/purchases/paywalls/events/PaywallEventType", DoNotGenerateAcw=true)]
	public sealed class PaywallEventType : global::Java.Lang.Enum {

		/// <summary>
		/// Reads the CANCEL static field on every access rather than caching it. GetObject takes
		/// ownership of the returned local reference.
		/// </summary>
		[global::Android.Runtime.Register ("CANCEL")]
		public static global::Com.Revenuecat.Purchases.Paywalls.Events.PaywallEventType Cancel {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Paywalls.Events.PaywallEventType> (_members.StaticFields.GetObjectValue ("CANCEL.Lcom/revenuecat/purchases/paywalls/events/PaywallEventType;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("CLOSE")]
		public static global::Com.Revenuecat.Purchases.Paywalls.Events.PaywallEventType Close {
			get {
				// Same field read and wrapping as Cancel, for the CLOSE constant.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Paywalls.Events.PaywallEventType> (_members.StaticFields.GetObjectValue ("CLOSE.Lcom/revenuecat/purchases/paywalls/events/PaywallEventType;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("IMPRESSION")]
		public static global::Com.Revenuecat.Purchases.Paywalls.Events.PaywallEventType Impression {
			get {
				// Same pattern again, reading the IMPRESSION static field.
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Paywalls.Events.PaywallEventType> (_members.StaticFields.GetObjectValue ("IMPRESSION.Lcom/revenuecat/purchases/paywalls/events/PaywallEventType;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// This field is declared after the properties, but as a static readonly field it is set
		/// when the type initializes, before any property can run.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/revenuecat/purchases/paywalls/events/PaywallEventType", typeof (PaywallEventType));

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
			// Class handle that the runtime compares with an instance's type when it chooses how
			// to dispatch calls.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Only the runtime uses this constructor, to wrap existing Java constants. Managed code
		/// has no constructor for creating new values.
		/// </summary>
		internal PaywallEventType (IntPtr javaReference, JniHandleOwnership transfer)
				: base (javaReference, transfer)
		{
		}

		public unsafe string Value {
			[global::Android.Runtime.Register ("getValue", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getValue.()Ljava/lang/String;";
				// Calls getValue on this constant directly and converts the Java string. GetString
				// frees the local reference.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/revenuecat/purchases/paywalls/events/PaywallEventType;", "")]
		public unsafe static global::Com.Revenuecat.Purchases.Paywalls.Events.PaywallEventType ValueOf (string? value)
		{
			const string __id = "valueOf.(Ljava/lang/String;)Lcom/revenuecat/purchases/paywalls/events/PaywallEventType;";
			// The name becomes a Java string for the static valueOf. Java's enum valueOf throws
			// for a name that matches no constant, and the finally deletes the reference in either
			// case.
			IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				// A static call, so no instance is passed, only the one argument in the stack
				// buffer.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Revenuecat.Purchases.Paywalls.Events.PaywallEventType> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
			}
		}

		[global::Android.Runtime.Register ("values", "()[Lcom/revenuecat/purchases/paywalls/events/PaywallEventType;", "")]
		public unsafe static global::Com.Revenuecat.Purchases.Paywalls.Events.PaywallEventType[] Values ()
		{
			const string __id = "values.()[Lcom/revenuecat/purchases/paywalls/events/PaywallEventType;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// GetArray copies the Java array into a new managed array and wraps each element as
			// PaywallEventType. TransferLocalRef releases the reference to the Java array.
			return (global::Com.Revenuecat.Purchases.Paywalls.Events.PaywallEventType[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Revenuecat.Purchases.Paywalls.Events.PaywallEventType));
		}
	}
}
