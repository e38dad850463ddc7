// Stand-in for Mono.Android's Java collection wrappers (Android.Runtime.JavaList, JavaDictionary, JavaSet): a
// .NET collection handed to Java becomes a java.util ArrayList/HashMap/HashSet of the fake heap, and a Java
// collection read back is a live view over it whose elements convert to the element type on access (Java
// objects keep their one managed peer).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Stubs;

namespace Android.Runtime
{
	[Register("java/util/ArrayList", DoNotGenerateAcw = true)]
	public class JavaList : Java.Lang.Object
	{
		protected JavaList(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

		internal List<object> Items => (List<object>)JavaSide.Get(Handle).State;

		public static IntPtr ToLocalJniHandle(IList items) => JavaSide.ToHandle(items);
	}

	public class JavaList<T> : JavaList, IList<T>
	{
		public JavaList(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

		public static IntPtr ToLocalJniHandle(IList<T> items) => JavaSide.ToHandle(items);

		public static IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) =>
			handle == IntPtr.Zero ? null : GetObject<JavaList<T>>(handle, transfer);

		static T Managed(object value) => (T)JavaSide.ToManaged(value, typeof(T));

		public T this[int index]
		{
			get => Managed(Items[index]);
			set => Items[index] = JavaSide.ToJava(value);
		}

		public int Count => Items.Count;

		public bool IsReadOnly => false;

		public void Add(T item) => Items.Add(JavaSide.ToJava(item));

		public void Clear() => Items.Clear();

		public bool Contains(T item) => Items.Contains(JavaSide.ToJava(item));

		public void CopyTo(T[] array, int arrayIndex)
		{
			foreach (T item in this)
				array[arrayIndex++] = item;
		}

		public IEnumerator<T> GetEnumerator() => Items.ToList().Select(Managed).GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

		public int IndexOf(T item) => Items.IndexOf(JavaSide.ToJava(item));

		public void Insert(int index, T item) => Items.Insert(index, JavaSide.ToJava(item));

		public bool Remove(T item) => Items.Remove(JavaSide.ToJava(item));

		public void RemoveAt(int index) => Items.RemoveAt(index);
	}

	[Register("java/util/HashMap", DoNotGenerateAcw = true)]
	public class JavaDictionary : Java.Lang.Object
	{
		protected JavaDictionary(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

		internal Dictionary<object, object> Map => (Dictionary<object, object>)JavaSide.Get(Handle).State;

		public static IntPtr ToLocalJniHandle(IDictionary dictionary) => JavaSide.ToHandle(dictionary);
	}

	public class JavaDictionary<K, V> : JavaDictionary, IDictionary<K, V>
	{
		public JavaDictionary(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

		public static IntPtr ToLocalJniHandle(IDictionary<K, V> dictionary) => JavaSide.ToHandle(dictionary);

		public static IDictionary<K, V> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) =>
			handle == IntPtr.Zero ? null : GetObject<JavaDictionary<K, V>>(handle, transfer);

		static K Key(object value) => (K)JavaSide.ToManaged(value, typeof(K));

		static V Value(object value) => (V)JavaSide.ToManaged(value, typeof(V));

		public V this[K key]
		{
			get => Map.TryGetValue(JavaSide.ToJava(key), out object value) ? Value(value) : throw new KeyNotFoundException(Convert.ToString(key));
			set => Map[JavaSide.ToJava(key)] = JavaSide.ToJava(value);
		}

		public ICollection<K> Keys => Map.Keys.Select(Key).ToList();

		public ICollection<V> Values => Map.Values.Select(Value).ToList();

		public int Count => Map.Count;

		public bool IsReadOnly => false;

		public void Add(K key, V value) => Map.Add(JavaSide.ToJava(key), JavaSide.ToJava(value));

		public void Add(KeyValuePair<K, V> item) => Add(item.Key, item.Value);

		public void Clear() => Map.Clear();

		public bool Contains(KeyValuePair<K, V> item) => TryGetValue(item.Key, out V value) && Equals(value, item.Value);

		public bool ContainsKey(K key) => Map.ContainsKey(JavaSide.ToJava(key));

		public void CopyTo(KeyValuePair<K, V>[] array, int arrayIndex)
		{
			foreach (KeyValuePair<K, V> pair in this)
				array[arrayIndex++] = pair;
		}

		public IEnumerator<KeyValuePair<K, V>> GetEnumerator() =>
			Map.ToList().Select(p => new KeyValuePair<K, V>(Key(p.Key), Value(p.Value))).GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

		public bool Remove(K key) => Map.Remove(JavaSide.ToJava(key));

		public bool Remove(KeyValuePair<K, V> item) => Contains(item) && Remove(item.Key);

		public bool TryGetValue(K key, out V value)
		{
			bool found = Map.TryGetValue(JavaSide.ToJava(key), out object javaValue);
			value = found ? Value(javaValue) : default;
			return found;
		}
	}

	[Register("java/util/HashSet", DoNotGenerateAcw = true)]
	public class JavaSet : Java.Lang.Object
	{
		protected JavaSet(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

		internal HashSet<object> Items => (HashSet<object>)JavaSide.Get(Handle).State;
	}

	public class JavaSet<T> : JavaSet, ICollection<T>
	{
		public JavaSet(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

		public static IntPtr ToLocalJniHandle(ICollection<T> items) =>
			items == null || items is IJavaObject ? JNIEnv.ToLocalJniHandle(items as IJavaObject) : JavaSide.ToHandle(new HashSet<T>(items));

		public static ICollection<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) =>
			handle == IntPtr.Zero ? null : GetObject<JavaSet<T>>(handle, transfer);

		static T Managed(object value) => (T)JavaSide.ToManaged(value, typeof(T));

		public int Count => Items.Count;

		public bool IsReadOnly => false;

		public void Add(T item) => Items.Add(JavaSide.ToJava(item));

		public void Clear() => Items.Clear();

		public bool Contains(T item) => Items.Contains(JavaSide.ToJava(item));

		public void CopyTo(T[] array, int arrayIndex)
		{
			foreach (T item in this)
				array[arrayIndex++] = item;
		}

		public IEnumerator<T> GetEnumerator() => Items.ToList().Select(Managed).GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

		public bool Remove(T item) => Items.Remove(JavaSide.ToJava(item));
	}
}
