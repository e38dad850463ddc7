// Stand-in for Mono.Android's Android.Runtime: JNIEnv (strings, references, arrays and the raw JNI calls of the
// old-style Invokers, all over the fake Java heap of Stubs.JavaSide), JValue, JniHandleOwnership,
// RegisterAttribute, XAPeerMembers, JNINativeWrapper, IJavaObject, GeneratedEnumAttribute and
// AndroidEnvironment.UnhandledExceptionRaiser (raised when a Java-side call into managed code throws, and by the
// device when an exception escapes the main thread).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Java.Interop;
using Stubs;

namespace Android.Runtime
{
	public interface IJavaObject : IDisposable
	{
		IntPtr Handle { get; }
	}

	public enum JniHandleOwnership
	{
		DoNotTransfer = 0,
		TransferLocalRef = 1,
	}

	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor
		| AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
	public sealed class RegisterAttribute : Attribute
	{
		public RegisterAttribute(string name)
		{
			Name = name;
		}

		public RegisterAttribute(string name, string signature, string connector)
		{
			Name = name;
			Signature = signature;
			Connector = connector;
		}

		public string Name { get; }

		public string Signature { get; }

		public string Connector { get; }

		public bool DoNotGenerateAcw { get; set; }
	}

	[AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
	public sealed class GeneratedEnumAttribute : Attribute
	{
	}

	public class XAPeerMembers : JniPeerMembers
	{
		public XAPeerMembers(string jniPeerTypeName, Type managedPeerType, bool isInterface = false)
			: base(jniPeerTypeName, managedPeerType, isInterface)
		{
		}
	}

	// One argument of a raw JNI call: the same 8-byte slot as JniArgumentValue.
	[StructLayout(LayoutKind.Explicit, Size = 8)]
	public struct JValue
	{
		[FieldOffset(0)] bool z;
		[FieldOffset(0)] IntPtr l;

		public JValue(bool value) : this() { z = value; }
		public JValue(IntPtr value) : this() { l = value; }
		public JValue(IJavaObject value) : this() { l = value?.Handle ?? IntPtr.Zero; }
	}

	public static class JNINativeWrapper
	{
		// Java calls a managed listener through Stubs.JavaSide.Call, so the n_* callbacks need no wrapping.
		public static Delegate CreateDelegate(Delegate dlg) => dlg;
	}

	public static class JNIEnv
	{
		public static IntPtr NewString(string text) => JavaSide.NewString(text);

		public static string GetString(IntPtr value, JniHandleOwnership transfer) => JavaSide.GetString(value);

		public static IntPtr ToLocalJniHandle(IJavaObject value) => value?.Handle ?? IntPtr.Zero;

		// The fake heap keeps every object for the life of the process: references need no bookkeeping.
		public static void DeleteLocalRef(IntPtr jobject) { }

		public static IntPtr NewGlobalRef(IntPtr jobject) => jobject;

		public static void DeleteGlobalRef(IntPtr jobject) { }

		public static IntPtr GetObjectClass(IntPtr jobject) => JavaSide.ObjectClassRef(jobject);

		public static bool IsInstanceOf(IntPtr obj, IntPtr clazz) => JavaSide.IsInstanceOf(obj, JavaSide.ClassName(clazz));

		public static string GetClassNameFromInstance(IntPtr jobject) => JavaSide.Get(jobject)?.Class;

		public static IntPtr GetMethodID(IntPtr kls, string name, string signature) => JavaSide.MethodId(kls, name, signature);

		public static unsafe void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Call(jobject, jmethod, parms);

		public static unsafe IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod) => JavaSide.ToHandle(Call(jobject, jmethod, null));

		static unsafe object Call(IntPtr jobject, IntPtr jmethod, JValue* parms)
		{
			(string cls, string id) = JavaSide.Method(jmethod);
			return JavaSide.CallFromManaged(cls, id, jobject, JniPeerMembers.Decode(id, parms));
		}

		// Legacy Implementor construction: a Java object for a mono/... class that stands for the C# object.
		public static IntPtr StartCreateInstance(string jniClassName, string signature) => JavaSide.Construct(jniClassName, signature);

		public static void FinishCreateInstance(IntPtr instance, string signature) { }

		public static Array GetArray(IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
		{
			JavaInstance instance = JavaSide.Get(array_ptr);
			if (instance == null)
				return null;
			List<object> items = ((IEnumerable<object>)instance.State).ToList();
			Array result = Array.CreateInstance(element_type, items.Count);
			for (int k = 0; k < items.Count; k++)
				result.SetValue(JavaSide.ToManaged(items[k], element_type), k);
			return result;
		}

		public static T[] GetArray<T>(IntPtr array_ptr, JniHandleOwnership transfer) => (T[])GetArray(array_ptr, transfer, typeof(T));
	}

	public class RaiseThrowableEventArgs : EventArgs
	{
		public RaiseThrowableEventArgs(Exception e)
		{
			Exception = e;
		}

		public Exception Exception { get; }
	}

	public static class AndroidEnvironment
	{
		// Told of every exception a managed method throws back into Java, before the app goes down with it.
		public static event EventHandler<RaiseThrowableEventArgs> UnhandledExceptionRaiser;

		public static void RaiseUnhandled(Exception e)
		{
			UnhandledExceptionRaiser?.Invoke(null, new RaiseThrowableEventArgs(e));
		}
	}
}
