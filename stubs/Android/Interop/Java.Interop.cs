// Stand-in for Java.Interop (the JNI layer under Mono.Android): JniPeerMembers, through which the generated
// bindings call Java members by (JNI class, "name.(sig)ret"), here routed to the Java-side handlers of
// Stubs.JavaSide; JniArgumentValue (decoded by the member's signature), JniObjectReference, JniType,
// IJavaPeerable and the EventHelper the bindings' events use.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Stubs;

namespace Java.Interop
{
	public interface IJavaPeerable : IDisposable
	{
		JniObjectReference PeerReference { get; }

		JniPeerMembers JniPeerMembers { get; }
	}

	public struct JniObjectReference
	{
		public JniObjectReference(IntPtr handle)
		{
			Handle = handle;
		}

		public IntPtr Handle { get; }
	}

	public sealed class JniType
	{
		internal JniType(string name)
		{
			Name = name;
		}

		public string Name { get; }

		public JniObjectReference PeerReference => new JniObjectReference(JavaSide.ClassRef(Name));
	}

	// One JNI argument: 8 bytes holding a jboolean, jint, jlong, jfloat, jdouble or object handle.
	[StructLayout(LayoutKind.Explicit, Size = 8)]
	public struct JniArgumentValue
	{
		[FieldOffset(0)] bool z;
		[FieldOffset(0)] int i;
		[FieldOffset(0)] long j;
		[FieldOffset(0)] double d;
		[FieldOffset(0)] IntPtr l;

		public JniArgumentValue(bool value) : this() { z = value; }
		public JniArgumentValue(int value) : this() { i = value; }
		public JniArgumentValue(long value) : this() { j = value; }
		public JniArgumentValue(double value) : this() { d = value; }
		public JniArgumentValue(IntPtr value) : this() { l = value; }
	}

	public class JniPeerMembers
	{
		JniType type;

		public JniPeerMembers(string jniPeerTypeName, Type managedPeerType, bool isInterface = false)
		{
			JniPeerTypeName = jniPeerTypeName;
			ManagedPeerType = managedPeerType;
			InstanceMethods = new JniInstanceMethods(this);
			StaticMethods = new JniStaticMethods(this);
			StaticFields = new JniStaticFields(this);
		}

		public string JniPeerTypeName { get; }

		public Type ManagedPeerType { get; }

		public JniType JniPeerType => type ??= new JniType(JniPeerTypeName);

		public JniInstanceMethods InstanceMethods { get; }

		public JniStaticMethods StaticMethods { get; }

		public JniStaticFields StaticFields { get; }

		// Decodes the arguments of a "name.(params)ret" member (or a bare "(params)ret") from 8-byte JNI slots.
		internal static unsafe object[] Decode(string encodedMember, void* arguments)
		{
			List<string> types = Signature.Parameters(encodedMember);
			object[] values = new object[types.Count];
			byte* slot = (byte*)arguments;
			for (int k = 0; k < values.Length; k++, slot += 8)
			{
				values[k] = types[k][0] switch {
					'Z' => *(bool*)slot,
					'B' => *(sbyte*)slot,
					'C' => *(char*)slot,
					'S' => *(short*)slot,
					'I' => *(int*)slot,
					'J' => *(long*)slot,
					'F' => *(float*)slot,
					'D' => *(double*)slot,
					_ => JavaSide.FromHandle(*(IntPtr*)slot),
				};
			}
			return values;
		}

		internal unsafe object Call(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
		{
			return JavaSide.CallFromManaged(JniPeerTypeName, encodedMember, self?.PeerReference.Handle ?? IntPtr.Zero, Decode(encodedMember, parameters));
		}

		internal unsafe object CallStatic(string encodedMember, JniArgumentValue* parameters)
		{
			return JavaSide.Dispatch(null, JniPeerTypeName, encodedMember, Decode(encodedMember, parameters));
		}

		public sealed class JniInstanceMethods
		{
			readonly JniPeerMembers members;

			internal JniInstanceMethods(JniPeerMembers members)
			{
				this.members = members;
			}

			public unsafe JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters)
			{
				return new JniObjectReference(JavaSide.Construct(members.JniPeerTypeName, constructorSignature, declaringType, Decode(constructorSignature, parameters)));
			}

			public unsafe void FinishCreateInstance(string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters)
			{
			}

			public unsafe JniObjectReference InvokeNonvirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) =>
				new JniObjectReference(JavaSide.ToHandle(members.Call(encodedMember, self, parameters)));

			public unsafe JniObjectReference InvokeVirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) =>
				new JniObjectReference(JavaSide.ToHandle(members.Call(encodedMember, self, parameters)));

			public unsafe JniObjectReference InvokeAbstractObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) =>
				new JniObjectReference(JavaSide.ToHandle(members.Call(encodedMember, self, parameters)));

			public unsafe void InvokeNonvirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) =>
				members.Call(encodedMember, self, parameters);

			public unsafe void InvokeVirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) =>
				members.Call(encodedMember, self, parameters);

			public unsafe void InvokeAbstractVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) =>
				members.Call(encodedMember, self, parameters);

			public unsafe bool InvokeNonvirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) =>
				Convert.ToBoolean(members.Call(encodedMember, self, parameters));

			public unsafe bool InvokeVirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) =>
				Convert.ToBoolean(members.Call(encodedMember, self, parameters));

			public unsafe int InvokeNonvirtualInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) =>
				Convert.ToInt32(members.Call(encodedMember, self, parameters));

			public unsafe int InvokeAbstractInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) =>
				Convert.ToInt32(members.Call(encodedMember, self, parameters));

			public unsafe long InvokeNonvirtualInt64Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) =>
				Convert.ToInt64(members.Call(encodedMember, self, parameters));
		}

		public sealed class JniStaticMethods
		{
			readonly JniPeerMembers members;

			internal JniStaticMethods(JniPeerMembers members)
			{
				this.members = members;
			}

			public unsafe JniObjectReference InvokeObjectMethod(string encodedMember, JniArgumentValue* parameters) =>
				new JniObjectReference(JavaSide.ToHandle(members.CallStatic(encodedMember, parameters)));

			public unsafe void InvokeVoidMethod(string encodedMember, JniArgumentValue* parameters) =>
				members.CallStatic(encodedMember, parameters);

			public unsafe bool InvokeBooleanMethod(string encodedMember, JniArgumentValue* parameters) =>
				Convert.ToBoolean(members.CallStatic(encodedMember, parameters));

			public unsafe long InvokeInt64Method(string encodedMember, JniArgumentValue* parameters) =>
				Convert.ToInt64(members.CallStatic(encodedMember, parameters));

			public unsafe double InvokeDoubleMethod(string encodedMember, JniArgumentValue* parameters) =>
				Convert.ToDouble(members.CallStatic(encodedMember, parameters));
		}

		public sealed class JniStaticFields
		{
			readonly JniPeerMembers members;

			internal JniStaticFields(JniPeerMembers members)
			{
				this.members = members;
			}

			public JniObjectReference GetObjectValue(string encodedMember) =>
				new JniObjectReference(JavaSide.ToHandle(JavaSide.StaticField(members.JniPeerTypeName, encodedMember)));
		}
	}

	// JNI type signatures: "(Ljava/lang/String;I[J)V" -> parameter types "Ljava/lang/String;", "I", "[J".
	static class Signature
	{
		internal static List<string> Parameters(string encodedMember)
		{
			List<string> types = new List<string>();
			int p = encodedMember.IndexOf('(') + 1;
			if (p == 0)
				return types;
			while (encodedMember[p] != ')')
			{
				int start = p;
				while (encodedMember[p] == '[')
					p++;
				p = encodedMember[p] == 'L' ? encodedMember.IndexOf(';', p) + 1 : p + 1;
				types.Add(encodedMember.Substring(start, p - start));
			}
			return types;
		}
	}

	// The add/remove of a binding's C# event: one Implementor per listener slot, created on the first handler.
	public static class EventHelper
	{
		public static void AddEventHandler<TInterface, TImplementor>(ref WeakReference implementor, Func<TImplementor> creator,
			Action<TInterface> setListener, Action<TImplementor> add)
			where TImplementor : Java.Lang.Object, TInterface
		{
			TImplementor impl = implementor?.Target as TImplementor;
			if (impl == null)
			{
				impl = creator();
				implementor = new WeakReference(impl, true);
				setListener(impl);
			}
			add(impl);
		}

		public static void RemoveEventHandler<TInterface, TImplementor>(ref WeakReference implementor, Func<TImplementor, bool> empty,
			Action<TInterface> unsetListener, Action<TImplementor> remove)
			where TImplementor : Java.Lang.Object, TInterface
		{
			TImplementor impl = implementor?.Target as TImplementor;
			if (impl == null)
				return;
			remove(impl);
			if (empty(impl))
			{
				unsetListener(impl);
				implementor = null;
				impl.Dispose();
			}
		}
	}

	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor, AllowMultiple = false)]
	public sealed class JavaTypeParametersAttribute : Attribute
	{
		public JavaTypeParametersAttribute(string[] typeParameters)
		{
			TypeParameters = typeParameters;
		}

		public string[] TypeParameters { get; }
	}
}
