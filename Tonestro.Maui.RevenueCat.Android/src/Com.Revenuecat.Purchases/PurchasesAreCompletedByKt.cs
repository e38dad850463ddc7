/*
 * Exposes the Java static method getFinishTransactions, which takes a PurchasesAreCompletedBy
 * value and returns a Java boolean. It also declares a nested peer for the Java class's
 * $WhenMappings inner class, which binds no methods. Both classes follow the same peer pattern: a
 * static _members cache keyed by the JNI class name backs the class handle, the JniPeerMembers
 * override and the threshold properties.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Revenuecat.Purchases
{
	// Metadata.xml XPath class reference: path="/package/class[@name='PurchasesAreCompletedByKt']"
	[global::Android.Runtime.Register ("com/revenuecat/purchases/PurchasesAreCompletedByKt", DoNotGenerateAcw=true)]
	public sealed class PurchasesAreCompletedByKt : global::Java.Lang.Object {
		/// <summary>
		/// Outer-class cache; getFinishTransactions is resolved through its static method table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/PurchasesAreCompletedByKt", typeof (PurchasesAreCompletedByKt));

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
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal PurchasesAreCompletedByKt (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/package/class[@name='PurchasesAreCompletedByKt']/method[@name='getFinishTransactions' and count(parameter)=1 and parameter[1][@type='com.revenuecat.purchases.PurchasesAreCompletedBy']]"
		[global::Android.Runtime.Register ("getFinishTransactions", "(Lcom/revenuecat/purchases/PurchasesAreCompletedBy;)Z", "")]
		public unsafe static bool GetFinishTransactions (global::Com.Revenuecat.Purchases.PurchasesAreCompletedBy? obj)
		{
			// The descriptor ends in Z, the JNI code for boolean, which is why the call below uses
			// InvokeBooleanMethod.
			const string __id = "getFinishTransactions.(Lcom/revenuecat/purchases/PurchasesAreCompletedBy;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A single slot holds the enum-like value's handle, or Zero when obj is null.
				__args [0] = new JniArgumentValue ((obj == null) ? IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
				// Returns the Java boolean result directly as a C# bool.
				return _members.StaticMethods.InvokeBooleanMethod (__id, __args);
			} finally {
				// Keeps obj reachable until the boolean has come back, so its handle stays valid
				// during the call.
				global::System.GC.KeepAlive (obj);
			}
		}

		// Metadata.xml XPath class reference: path="/package/class[@name='PurchasesAreCompletedByKt']/class[@name='WhenMappings']"
		[global::Android.Runtime.Register ("com/revenuecat/purchases/PurchasesAreCompletedByKt$WhenMappings", DoNotGenerateAcw=true)]
		public sealed class WhenMappings : global::Java.Lang.Object {
			/// <summary>
			/// This separate cache hides the outer _members inside the nested class, so
			/// WhenMappings' overrides resolve against the $WhenMappings JNI name and not the outer
			/// class.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/revenuecat/purchases/PurchasesAreCompletedByKt$WhenMappings", typeof (WhenMappings));

			/// <summary>
			/// Class handle of the nested Java class, taken from the nested cache.
			/// </summary>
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
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Only the runtime creates instances of this peer, by wrapping an existing Java
			/// object.
			/// </summary>
			internal WhenMappings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

		}
	}
}
