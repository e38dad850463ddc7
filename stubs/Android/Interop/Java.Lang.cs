// Stand-in for Mono.Android's java.lang bindings (Java.Lang): Object, the base of every Java peer, with its handle
// into the fake Java heap (Stubs.JavaSide), Enum, Throwable/Exception (System.Exception subclasses, as in
// Mono.Android) and the boxed types the bindings name.
using System;
using Android.Runtime;
using Java.Interop;
using Stubs;

namespace Java.Lang
{
	[Register("java/lang/Object", DoNotGenerateAcw = true)]
	public class Object : IDisposable, IJavaObject, IJavaPeerable
	{
		static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Object", typeof(Object));

		IntPtr handle;

		// A C# object: a game listener gets a Java object standing for it; `new` of a binding type, a plain
		// Java object of its class.
		public Object()
		{
			Type type = GetType();
			IntPtr created = JavaSide.IsBinding(type, out string cls) ? JavaSide.NewJava(cls, null) : JavaSide.NewManaged(type);
			SetHandle(created, JniHandleOwnership.TransferLocalRef);
		}

		// A peer for an existing Java object (IntPtr.Zero: the binding's constructor creates it next).
		protected Object(IntPtr javaReference, JniHandleOwnership transfer)
		{
			SetHandle(javaReference, transfer);
		}

		public IntPtr Handle => handle;

		public JniObjectReference PeerReference => new JniObjectReference(handle);

		public virtual JniPeerMembers JniPeerMembers => _members;

		protected virtual IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		protected virtual Type ThresholdType => _members.ManagedPeerType;

		protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
		{
			handle = value;
			JavaSide.Attach(value, this);
		}

		public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			return (T)JavaSide.GetObject(handle, typeof(T));
		}

		public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			return (T)JavaSide.GetObject(handle, typeof(T));
		}

		// java.lang.Object.toString() of the Java object.
		public override string ToString()
		{
			if (handle == IntPtr.Zero)
				return base.ToString();
			return (string)JavaSide.CallFromManaged("java/lang/Object", "toString.()Ljava/lang/String;", handle, new object[0]);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (handle == IntPtr.Zero)
				return;
			JavaSide.Detach(handle, this);
			handle = IntPtr.Zero;
		}
	}

	[Register("java/lang/Enum", DoNotGenerateAcw = true)]
	public abstract class Enum : Object
	{
		protected Enum(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}

	[Register("java/lang/Throwable", DoNotGenerateAcw = true)]
	public class Throwable : System.Exception, IJavaObject, IJavaPeerable
	{
		static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Throwable", typeof(Throwable));

		IntPtr handle;

		public Throwable(string message)
		{
			Type type = GetType();
			SetHandle(JavaSide.NewJava(JavaSide.IsBinding(type, out string cls) ? cls : "java/lang/Throwable", message), JniHandleOwnership.TransferLocalRef);
		}

		protected Throwable(IntPtr javaReference, JniHandleOwnership transfer)
		{
			SetHandle(javaReference, transfer);
		}

		public IntPtr Handle => handle;

		public JniObjectReference PeerReference => new JniObjectReference(handle);

		public virtual JniPeerMembers JniPeerMembers => _members;

		protected virtual IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		protected virtual Type ThresholdType => _members.ManagedPeerType;

		// Throwable.getMessage() of the Java object.
		public override string Message =>
			handle == IntPtr.Zero ? base.Message : (string)JavaSide.CallFromManaged("java/lang/Throwable", "getMessage.()Ljava/lang/String;", handle, new object[0]);

		protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
		{
			handle = value;
			JavaSide.Attach(value, this);
		}

		// Java prints the throwable and its trace to standard error.
		public virtual void PrintStackTrace()
		{
			Console.Error.WriteLine(GetType().FullName + ": " + Message + Environment.NewLine + StackTrace);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (handle == IntPtr.Zero)
				return;
			JavaSide.Detach(handle, this);
			handle = IntPtr.Zero;
		}
	}

	[Register("java/lang/Exception", DoNotGenerateAcw = true)]
	public class Exception : Throwable
	{
		public Exception(string message) : base(message) { }

		protected Exception(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}

	[Register("java/lang/SecurityException", DoNotGenerateAcw = true)]
	public class SecurityException : Exception
	{
		public SecurityException(string message) : base(message) { }
	}

	// Boxed numbers: the Java side's C# value is the State of the Java object (JavaSide boxes and unboxes them).
	[Register("java/lang/Boolean", DoNotGenerateAcw = true)]
	public sealed class Boolean : Object
	{
		internal Boolean(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}

	[Register("java/lang/Integer", DoNotGenerateAcw = true)]
	public sealed class Integer : Object
	{
		internal Integer(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}

	[Register("java/lang/Float", DoNotGenerateAcw = true)]
	public sealed class Float : Object
	{
	}

	[Register("java/lang/Double", DoNotGenerateAcw = true)]
	public sealed class Double : Object
	{
	}
}
