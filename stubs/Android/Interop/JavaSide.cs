// Stand-in for the Java VM behind Mono.Android's interop. There is no JVM here: this is the table of "Java
// objects" by handle, the one managed peer of each, and the registry where the "Java side" of an SDK
// (stubs/RevenueCat, stubs/AmazonIap) answers the calls the bindings make through JniPeerMembers and JNIEnv.
//
// Handler-registration API for a Java side:
//   JavaSide.Register(cls, id, (self, args) => result)
//       Answers method `id` of JNI class `cls`, written exactly as in the binding: "name.(params)ret", e.g.
//       JavaSide.Register("com/revenuecat/purchases/Purchases",
//           "getOfferings.(Lcom/revenuecat/purchases/interfaces/ReceiveOfferingsCallback;)V", (self, args) => ...);
//       Constructors are "<init>.(params)V": `self` is the new object, the handler fills self.State.
//       Static methods get self == null. An Action overload serves void methods.
//       args are decoded by the signature: Z B C S I J F D -> bool sbyte char short int long float double;
//       Ljava/lang/String; -> string; boxed java.lang numbers -> the C# value; any other object -> JavaInstance
//       (null for null). Java lists/maps/sets are JavaInstances whose State is List<object> /
//       Dictionary<object, object> / HashSet<object> of such values. A game listener arrives as a JavaInstance
//       whose Peer is the C# object.
//       The result is converted by the return signature: string, JavaInstance, a managed peer, a C# number or bool,
//       an IList / IDictionary / ISet<T> (a new java.util ArrayList / HashMap / HashSet), an array, or null.
//   JavaSide.New(cls, state)            a fake Java object of class `cls` holding any C# state.
//   JavaSide.EnumConstant(cls, name)    the enum constant cls.name: the same instance a binding reads through its
//       static field (no registration needed); its State and toString() are its name. `name` is the field name the
//       binding reads, e.g. ("com/revenuecat/purchases/Store", "PLAY_STORE") but
//       ("com/revenuecat/purchases/PurchasesErrorCode", "PaymentPendingError") (Kotlin enums keep their case).
//   JavaSide.DefineClass(cls, supertypes...)   Java superclass and interfaces of `cls`: handlers registered on a
//       supertype answer calls on `cls` objects too, and instanceof checks see them.
//   JavaSide.Call(target, id, args...)  calls a method on a Java object (its handler) or on a managed object: on a
//       game listener (a C# class deriving from Java.Lang.Object) the method of its class or interfaces whose
//       [Register] name and signature match `id` runs, arguments converted to its parameter types. An exception
//       thrown there is reported through AndroidEnvironment.UnhandledExceptionRaiser, then rethrown.
// A Java object of a class no binding type is registered for is wrapped as the type the binding asks for (its
// Invoker for an interface, e.g. a "my/StoreProduct" object read as IStoreProduct), so any class name works.
// Lookup order for a call on an object: its class, its supertypes (DefineClass; for managed objects the [Register]
// names of its base types and interfaces), the class the binding called through, java/lang/Object.
// A call that no handler answers throws JavaSideException naming the JNI class and member id.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Runtime;

namespace Stubs
{
	// One object of the fake Java heap.
	public sealed class JavaInstance
	{
		internal JavaInstance(IntPtr handle, string cls, object state, bool managed)
		{
			Handle = handle;
			Class = cls;
			State = state;
			IsManaged = managed;
		}

		public IntPtr Handle { get; }
		public string Class { get; }
		public object State { get; set; }

		// A C#-created object (game listener, Implementor): its class is the managed type; Peer is that object.
		public bool IsManaged { get; }

		// The managed peer: the binding object wrapping this Java object, or the C# object itself.
		public IJavaObject Peer { get; internal set; }

		public override string ToString() => Class.Replace('/', '.') + "@" + Handle.ToString("x");
	}

	public class JavaSideException : InvalidOperationException
	{
		public JavaSideException(string message) : base(message) { }
	}

	public static class JavaSide
	{
		const string StringClass = "java/lang/String";
		const string ClassClass = "java/lang/Class";
		const string ObjectClass = "java/lang/Object";

		static readonly object gate = new object();
		static readonly Dictionary<IntPtr, JavaInstance> heap = new Dictionary<IntPtr, JavaInstance>();
		static readonly Dictionary<string, JavaInstance> strings = new Dictionary<string, JavaInstance>();
		static readonly Dictionary<string, JavaInstance> classes = new Dictionary<string, JavaInstance>();
		static readonly Dictionary<(string, string), Func<JavaInstance, object[], object>> methods = new Dictionary<(string, string), Func<JavaInstance, object[], object>>();
		static readonly Dictionary<(string, string), object> staticFields = new Dictionary<(string, string), object>();
		static readonly Dictionary<string, string[]> supertypes = new Dictionary<string, string[]>();
		static readonly Dictionary<IntPtr, (string cls, string id)> methodIds = new Dictionary<IntPtr, (string, string)>();
		static readonly Dictionary<(string, string), IntPtr> methodIdTokens = new Dictionary<(string, string), IntPtr>();
		static readonly Dictionary<(Type, string), MethodInfo> managedMethods = new Dictionary<(Type, string), MethodInfo>();
		static readonly Dictionary<string, List<Type>> registeredTypes = new Dictionary<string, List<Type>>();
		static readonly HashSet<Assembly> scanned = new HashSet<Assembly>();
		static long nextHandle = 0x1000;

		static readonly Dictionary<Type, string> boxes = new Dictionary<Type, string> {
			{ typeof(bool), "java/lang/Boolean" }, { typeof(int), "java/lang/Integer" }, { typeof(long), "java/lang/Long" },
			{ typeof(float), "java/lang/Float" }, { typeof(double), "java/lang/Double" },
		};

		static JavaSide()
		{
			// What java.lang.Object and java.lang.Throwable answer themselves.
			Register(ObjectClass, "toString.()Ljava/lang/String;", (self, args) =>
				self.State is bool b ? (b ? "true" : "false")
				: self.State is string || (self.State != null && self.State.GetType().IsPrimitive)
					? Convert.ToString(self.State, System.Globalization.CultureInfo.InvariantCulture)
					: self.Class.Replace('/', '.') + "@" + self.Handle.ToString("x"));
			Register("java/lang/Throwable", "getMessage.()Ljava/lang/String;", (self, args) => self.State as string);
		}

		// ---- the registration API ----

		public static void Register(string cls, string id, Func<JavaInstance, object[], object> handler)
		{
			lock (gate)
				methods[(cls, id)] = handler;
		}

		public static void Register(string cls, string id, Action<JavaInstance, object[]> handler)
		{
			Register(cls, id, (self, args) => { handler(self, args); return null; });
		}

		public static JavaInstance EnumConstant(string cls, string name)
		{
			lock (gate)
			{
				if (staticFields.TryGetValue((cls, name), out object value) && value is JavaInstance constant)
					return constant;
				constant = Allocate(cls, name, false);
				staticFields[(cls, name)] = constant;
				return constant;
			}
		}

		public static JavaInstance New(string cls, object state = null)
		{
			lock (gate)
				return Allocate(cls, state, false);
		}

		public static void DefineClass(string cls, params string[] superTypes)
		{
			lock (gate)
				supertypes[cls] = superTypes;
		}

		// Calls `id` on target (a JavaInstance, a managed peer or a handle), as Java code would.
		public static object Call(object target, string id, params object[] args)
		{
			JavaInstance self = target as JavaInstance
				?? (target is IJavaObject peer ? Get(peer.Handle) : target is IntPtr handle ? Get(handle) : null);
			if (self == null)
				throw new JavaSideException("Java side: call of " + id + " on null");
			if (self.IsManaged && self.Peer != null)
			{
				MethodInfo method = ManagedMethod(self.Peer.GetType(), id);
				if (method != null)
					return CallManaged(self.Peer, method, args ?? new object[0]);
			}
			return Dispatch(self, null, id, args ?? new object[0]);
		}

		// ---- the heap ----

		static JavaInstance Allocate(string cls, object state, bool managed)
		{
			IntPtr handle = new IntPtr(nextHandle++);
			JavaInstance instance = new JavaInstance(handle, cls, state, managed);
			heap[handle] = instance;
			return instance;
		}

		internal static JavaInstance Get(IntPtr handle)
		{
			if (handle == IntPtr.Zero)
				return null;
			lock (gate)
			{
				if (heap.TryGetValue(handle, out JavaInstance instance))
					return instance;
			}
			throw new JavaSideException("Java side: no Java object has handle 0x" + handle.ToString("x"));
		}

		internal static IntPtr NewString(string value)
		{
			if (value == null)
				return IntPtr.Zero;
			lock (gate)
			{
				if (!strings.TryGetValue(value, out JavaInstance instance))
					strings[value] = instance = Allocate(StringClass, value, false);
				return instance.Handle;
			}
		}

		internal static string GetString(IntPtr handle)
		{
			JavaInstance instance = Get(handle);
			if (instance == null)
				return null;
			return instance.State as string ?? (string)Dispatch(instance, null, "toString.()Ljava/lang/String;", new object[0]);
		}

		internal static IntPtr ClassRef(string cls)
		{
			lock (gate)
			{
				if (!classes.TryGetValue(cls, out JavaInstance instance))
					classes[cls] = instance = Allocate(ClassClass, cls, false);
				return instance.Handle;
			}
		}

		internal static string ClassName(IntPtr classRef) => (string)Get(classRef).State;

		internal static IntPtr ObjectClassRef(IntPtr handle) => ClassRef(Get(handle).Class);

		internal static IntPtr MethodId(IntPtr classRef, string name, string sig)
		{
			var key = (ClassName(classRef), name + "." + sig);
			lock (gate)
			{
				if (!methodIdTokens.TryGetValue(key, out IntPtr token))
				{
					token = new IntPtr(nextHandle++);
					methodIdTokens[key] = token;
					methodIds[token] = key;
				}
				return token;
			}
		}

		internal static (string cls, string id) Method(IntPtr methodId)
		{
			lock (gate)
			{
				if (methodIds.TryGetValue(methodId, out var method))
					return method;
			}
			throw new JavaSideException("Java side: unknown method id 0x" + methodId.ToString("x"));
		}

		// A C# object created by `new` gets its Java object here (Java.Lang.Object(), Throwable(string)).
		internal static IntPtr NewManaged(Type type)
		{
			lock (gate)
				return Allocate(ManagedClass(type), null, true).Handle;
		}

		internal static IntPtr NewJava(string cls, object state)
		{
			lock (gate)
				return Allocate(cls, state, false).Handle;
		}

		// The Java class a managed type stands for, and whether the type is a binding of an existing Java class
		// (its own [Register(..., DoNotGenerateAcw = true)]) rather than a C# class Java only sees through a wrapper.
		internal static bool IsBinding(Type type, out string cls)
		{
			RegisterAttribute register = type.GetCustomAttribute<RegisterAttribute>(false);
			cls = register?.Name;
			return register != null && register.DoNotGenerateAcw;
		}

		static string ManagedClass(Type type)
		{
			string cls = type.GetCustomAttribute<RegisterAttribute>(false)?.Name ?? "crc/" + type.FullName.Replace('.', '/');
			if (!supertypes.ContainsKey(cls))
			{
				List<string> supers = new List<string>();
				for (Type t = type.BaseType; t != null; t = t.BaseType)
					AddRegisterName(supers, t);
				foreach (Type i in type.GetInterfaces())
					AddRegisterName(supers, i);
				supertypes[cls] = supers.ToArray();
			}
			return cls;
		}

		static void AddRegisterName(List<string> names, Type type)
		{
			string name = type.GetCustomAttribute<RegisterAttribute>(false)?.Name;
			if (name != null && !names.Contains(name))
				names.Add(name);
		}

		// Links a managed peer to its Java object (a binding's SetHandle, an Invoker's ctor, a C# object's ctor).
		internal static void Attach(IntPtr handle, IJavaObject peer)
		{
			if (handle == IntPtr.Zero)
				return;
			JavaInstance instance = Get(handle);
			lock (gate)
			{
				if (instance.Peer == null)
					instance.Peer = peer;
			}
		}

		internal static void Detach(IntPtr handle, IJavaObject peer)
		{
			lock (gate)
			{
				if (heap.TryGetValue(handle, out JavaInstance instance) && instance.Peer == peer)
					instance.Peer = null;
			}
		}

		// StartCreateInstance: a binding type runs the Java side's constructor; a C# subclass, a game listener
		// or a mono/...Implementor gets a Java object that stands for the C# object.
		internal static IntPtr Construct(string declaringClass, string sig, Type type, object[] args)
		{
			if (IsBinding(type, out string cls))
			{
				JavaInstance instance;
				lock (gate)
					instance = Allocate(cls, null, false);
				Dispatch(instance, declaringClass, "<init>." + sig, args);
				return instance.Handle;
			}
			return NewManaged(type);
		}

		internal static IntPtr Construct(string cls, string sig)
		{
			lock (gate)
			{
				bool managed = cls.StartsWith("mono/", StringComparison.Ordinal) || cls.StartsWith("crc", StringComparison.Ordinal);
				return Allocate(cls, null, managed).Handle;
			}
		}

		// ---- calls ----

		static IEnumerable<string> Lineage(string cls, string declaringClass)
		{
			List<string> order = new List<string>();
			Queue<string> queue = new Queue<string>();
			queue.Enqueue(cls);
			if (declaringClass != null)
				queue.Enqueue(declaringClass);
			while (queue.Count > 0)
			{
				string c = queue.Dequeue();
				if (c == null || order.Contains(c))
					continue;
				order.Add(c);
				lock (gate)
				{
					if (supertypes.TryGetValue(c, out string[] supers))
						foreach (string s in supers)
							queue.Enqueue(s);
				}
			}
			order.Remove(ObjectClass);
			order.Add(ObjectClass);
			return order;
		}

		// A call the Java side answers: instance (self != null) or static (self == null, declaringClass set).
		internal static object Dispatch(JavaInstance self, string declaringClass, string id, object[] args)
		{
			string cls = self?.Class ?? declaringClass;
			Func<JavaInstance, object[], object> handler = null;
			IEnumerable<string> lineage = self == null ? new[] { declaringClass } : Lineage(cls, declaringClass);
			foreach (string c in lineage)
			{
				lock (gate)
				{
					if (methods.TryGetValue((c, id), out handler))
						break;
				}
			}
			if (handler == null)
				throw new JavaSideException("Java side: nothing answers " + (declaringClass ?? cls) + " " + id
					+ (self == null ? " (static)" : " on a " + cls + " object"));
			return handler(self, args);
		}

		internal static object StaticField(string cls, string encodedMember)
		{
			int dot = encodedMember.IndexOf('.');
			string name = dot < 0 ? encodedMember : encodedMember.Substring(0, dot);
			string sig = dot < 0 ? "" : encodedMember.Substring(dot + 1);
			lock (gate)
			{
				if (staticFields.TryGetValue((cls, name), out object value))
					return value;
			}
			if (sig == "L" + cls + ";")
				return EnumConstant(cls, name);
			throw new JavaSideException("Java side: nothing answers static field " + cls + " " + encodedMember);
		}

		// A call from the bindings (JniPeerMembers, JNIEnv.Call*Method) on the Java object of `self`.
		internal static object CallFromManaged(string declaringClass, string id, IntPtr self, object[] args)
		{
			if (self == IntPtr.Zero)
				throw new JavaSideException("Java side: " + declaringClass + " " + id + " called on a null object");
			return Dispatch(Get(self), declaringClass, id, args);
		}

		internal static bool IsInstanceOf(IntPtr handle, string cls)
		{
			JavaInstance instance = Get(handle);
			if (instance == null)
				return false;
			bool known;
			lock (gate)
				known = supertypes.ContainsKey(instance.Class);
			// A Java side that never defined the class's hierarchy: trust the binding's static type.
			return !known || cls == ObjectClass || Lineage(instance.Class, null).Contains(cls);
		}

		static MethodInfo ManagedMethod(Type type, string id)
		{
			lock (gate)
			{
				if (managedMethods.TryGetValue((type, id), out MethodInfo cached))
					return cached;
			}
			int split = id.IndexOf(".(", StringComparison.Ordinal);
			string name = id.Substring(0, split), sig = id.Substring(split + 1);
			MethodInfo found = null;
			const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
			IEnumerable<MethodInfo> candidates = type.GetInterfaces().SelectMany(i => i.GetMethods())
				.Concat(Enumerable.Repeat(type, 1).Concat(BaseTypes(type)).SelectMany(t => t.GetMethods(flags | BindingFlags.DeclaredOnly)));
			foreach (MethodInfo m in candidates)
			{
				RegisterAttribute r = m.GetCustomAttribute<RegisterAttribute>(false);
				if (r != null && r.Name == name && r.Signature == sig)
				{
					found = m;
					break;
				}
			}
			lock (gate)
				managedMethods[(type, id)] = found;
			return found;
		}

		static IEnumerable<Type> BaseTypes(Type type)
		{
			for (Type t = type.BaseType; t != null; t = t.BaseType)
				yield return t;
		}

		static object CallManaged(object target, MethodInfo method, object[] args)
		{
			ParameterInfo[] parameters = method.GetParameters();
			object[] managedArgs = new object[parameters.Length];
			for (int i = 0; i < parameters.Length; i++)
				managedArgs[i] = ToManaged(i < args.Length ? args[i] : null, parameters[i].ParameterType);
			object result;
			try
			{
				result = method.Invoke(target, managedArgs);
			}
			catch (TargetInvocationException e)
			{
				AndroidEnvironment.RaiseUnhandled(e.InnerException);
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
			return ToJava(result);
		}

		// ---- values: Java values are null, string, bool/sbyte/char/short/int/long/float/double and JavaInstance ----

		internal static object FromHandle(IntPtr handle)
		{
			JavaInstance instance = Get(handle);
			if (instance == null)
				return null;
			if (instance.Class == StringClass)
				return instance.State;
			if (instance.State != null && boxes.TryGetValue(instance.State.GetType(), out string box) && box == instance.Class)
				return instance.State;
			return instance;
		}

		// A Java value or a managed object as a handle: strings, boxed numbers and C# collections become new
		// Java objects; peers give their own handle.
		internal static IntPtr ToHandle(object value)
		{
			switch (value)
			{
				case null:
					return IntPtr.Zero;
				case JavaInstance instance:
					return instance.Handle;
				case IJavaObject peer:
					return peer.Handle;
				case string s:
					return NewString(s);
			}
			if (boxes.TryGetValue(value.GetType(), out string box))
				return NewJava(box, value);
			if (value is IDictionary dictionary)
			{
				Dictionary<object, object> map = new Dictionary<object, object>();
				foreach (DictionaryEntry entry in dictionary)
					map[ToJava(entry.Key)] = ToJava(entry.Value);
				return NewJava("java/util/HashMap", map);
			}
			if (value is Array array)
				return NewJava("[Ljava/lang/Object;", array.Cast<object>().Select(ToJava).ToList());
			if (value is IEnumerable items)
			{
				bool isSet = value.GetType().GetInterfaces().Any(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(ISet<>));
				IEnumerable<object> elements = items.Cast<object>().Select(ToJava);
				return isSet ? NewJava("java/util/HashSet", new HashSet<object>(elements)) : NewJava("java/util/ArrayList", elements.ToList());
			}
			throw new ArgumentException("Java side: a " + value.GetType() + " cannot be passed to Java");
		}

		internal static object ToJava(object value)
		{
			if (value == null || value is string || value is JavaInstance || value.GetType().IsPrimitive)
				return value;
			return FromHandle(ToHandle(value));
		}

		// A Java value as the managed type a binding or a listener declares.
		internal static object ToManaged(object value, Type type)
		{
			if (value == null)
				return type.IsValueType ? Activator.CreateInstance(type) : null;
			if (type.IsInstanceOfType(value) && !(value is JavaInstance))
				return value;
			if (type.IsPrimitive)
				return Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
			if (type == typeof(string))
				return value is JavaInstance j ? GetString(j.Handle) : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
			IntPtr handle = ToHandle(value);
			JavaInstance instance = Get(handle);
			if (type.IsArray)
				return JNIEnv.GetArray(handle, JniHandleOwnership.DoNotTransfer, type.GetElementType());
			if (type.IsGenericType && type.IsInterface)
			{
				Type[] arguments = type.GetGenericArguments();
				Type wrapper = instance.State is IDictionary ? typeof(JavaDictionary<,>).MakeGenericType(arguments)
					: instance.State is IList ? typeof(JavaList<>).MakeGenericType(arguments)
					: typeof(JavaSet<>).MakeGenericType(arguments);
				if (type.IsAssignableFrom(wrapper))
					return GetObject(handle, wrapper);
			}
			return GetObject(handle, type);
		}

		// ---- peers ----

		// Java.Lang.Object.GetObject<T>: one managed peer per Java object; an unknown object gets the binding type
		// registered for its Java class (or its supertypes), else the requested type, else the interface's Invoker.
		internal static object GetObject(IntPtr handle, Type type)
		{
			JavaInstance instance = Get(handle);
			if (instance == null)
				return null;
			IJavaObject existing = instance.Peer;
			if (existing != null && type.IsInstanceOfType(existing))
				return existing;
			Type peerType = PeerType(instance, type);
			object created = Activator.CreateInstance(peerType, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance,
				null, new object[] { handle, JniHandleOwnership.DoNotTransfer }, null);
			lock (gate)
			{
				if (instance.Peer == null)
					instance.Peer = (IJavaObject)created;
				return type.IsInstanceOfType(instance.Peer) ? instance.Peer : created;
			}
		}

		static Type PeerType(JavaInstance instance, Type type)
		{
			foreach (string cls in Lineage(instance.Class, null))
			{
				Type match = RegisteredTypes(cls)
					.Where(t => !t.IsInterface && !t.IsAbstract && type.IsAssignableFrom(t) && HasHandleConstructor(t))
					.OrderBy(t => t.Name.EndsWith("Invoker", StringComparison.Ordinal) ? 1 : 0)
					.FirstOrDefault();
				if (match != null)
					return match;
			}
			if (!type.IsInterface && !type.IsAbstract && HasHandleConstructor(type))
				return type;
			Type invoker = Invoker(type);
			if (invoker != null)
				return invoker;
			throw new InvalidCastException("Java side: no managed type can wrap a " + instance.Class + " object as " + type.FullName);
		}

		static bool HasHandleConstructor(Type type) =>
			type.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null,
				new[] { typeof(IntPtr), typeof(JniHandleOwnership) }, null) != null;

		static Type Invoker(Type type)
		{
			string named = type.GetCustomAttribute<RegisterAttribute>(false)?.Connector;
			Type invoker = null;
			if (!string.IsNullOrEmpty(named))
				invoker = type.Assembly.GetType(named.Split(',')[0].Trim()) ?? Type.GetType(named);
			invoker ??= type.Assembly.GetType(type.FullName + "Invoker");
			return invoker != null && type.IsAssignableFrom(invoker) && HasHandleConstructor(invoker) ? invoker : null;
		}

		static List<Type> RegisteredTypes(string cls)
		{
			lock (gate)
			{
				foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
				{
					if (!scanned.Add(assembly))
						continue;
					if (assembly != typeof(JavaSide).Assembly && !assembly.GetReferencedAssemblies().Any(a => a.Name == typeof(JavaSide).Assembly.GetName().Name))
						continue;
					Type[] types;
					try { types = assembly.GetTypes(); }
					catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
					foreach (Type t in types)
					{
						string name = t.GetCustomAttribute<RegisterAttribute>(false)?.Name;
						if (name == null)
							continue;
						if (!registeredTypes.TryGetValue(name, out List<Type> list))
							registeredTypes[name] = list = new List<Type>();
						list.Add(t);
					}
				}
				return registeredTypes.TryGetValue(cls, out List<Type> found) ? found : new List<Type>();
			}
		}
	}
}
