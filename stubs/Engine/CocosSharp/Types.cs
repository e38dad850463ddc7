// Stand-in for CocosSharp (the game's fork): value types, colours, affine transforms, enums, CCRawList and CCLog.
using System;
using System.Collections;
using System.Collections.Generic;

namespace CocosSharp
{
	public struct CCPoint
	{
		public float X;
		public float Y;

		public CCPoint(float x, float y)
		{
			X = x;
			Y = y;
		}

		public bool Equals(CCPoint p)
		{
			return X == p.X && Y == p.Y;
		}

		public override bool Equals(object obj)
		{
			return obj is CCPoint p && Equals(p);
		}

		public override string ToString()
		{
			return string.Format("CCPoint : (x={0}, y={1})", X, Y);
		}

		public static CCPoint operator +(CCPoint p1, CCPoint p2)
		{
			return new CCPoint(p1.X + p2.X, p1.Y + p2.Y);
		}

		public static bool operator ==(CCPoint p1, CCPoint p2)
		{
			return p1.Equals(p2);
		}

		public static bool operator !=(CCPoint p1, CCPoint p2)
		{
			return !p1.Equals(p2);
		}
	}

	public struct CCPoint3
	{
		public float X;
		public float Y;
		public float Z;

		public CCPoint3(float x, float y, float z)
		{
			X = x;
			Y = y;
			Z = z;
		}
	}

	public struct CCSize
	{
		public float Width;
		public float Height;

		public static readonly CCSize Zero = new CCSize(0, 0);

		public CCSize(float width, float height)
		{
			Width = width;
			Height = height;
		}

		public bool Equals(CCSize s)
		{
			return Width == s.Width && Height == s.Height;
		}
	}

	public struct CCRect
	{
		public CCPoint Origin;
		public CCSize Size;

		public CCRect(float x, float y, float width, float height)
		{
			Origin = new CCPoint(x, y);
			Size = new CCSize(width, height);
		}

		internal float MinX => Origin.X;
		internal float MinY => Origin.Y;
		internal float MaxX => Origin.X + Size.Width;
		internal float MaxY => Origin.Y + Size.Height;
	}

	public struct CCColor3B
	{
		public byte R;
		public byte G;
		public byte B;

		internal static readonly CCColor3B White = new CCColor3B(255, 255, 255);

		public CCColor3B(byte red, byte green, byte blue)
		{
			R = red;
			G = green;
			B = blue;
		}
	}

	public struct CCColor4B
	{
		public static readonly CCColor4B Black = new CCColor4B(0, 0, 0, 255);
		public static readonly CCColor4B Transparent = new CCColor4B(0, 0, 0, 0);

		public byte R { get; }
		public byte G { get; }
		public byte B { get; }
		public byte A { get; }

		public CCColor4B(byte red, byte green, byte blue) : this(red, green, blue, 255)
		{
		}

		public CCColor4B(byte red, byte green, byte blue, byte alpha)
		{
			R = red;
			G = green;
			B = blue;
			A = alpha;
		}

		public CCColor4B(float red, float green, float blue, float alpha)
			: this(ToByte(red), ToByte(green), ToByte(blue), ToByte(alpha))
		{
		}

		internal static byte ToByte(float f)
		{
			return (byte)Math.Clamp(f * 255f, 0f, 255f);
		}

		public static bool operator ==(CCColor4B p1, CCColor4B p2)
		{
			return p1.R == p2.R && p1.G == p2.G && p1.B == p2.B && p1.A == p2.A;
		}

		public static bool operator !=(CCColor4B p1, CCColor4B p2)
		{
			return !(p1 == p2);
		}
	}

	public struct CCColor4F
	{
		public float R { get; }
		public float G { get; }
		public float B { get; }
		public float A { get; set; }

		public CCColor4F(float red, float green, float blue, float alpha)
		{
			R = red;
			G = green;
			B = blue;
			A = alpha;
		}

		public bool Equals(CCColor4F other)
		{
			return R == other.R && G == other.G && B == other.B && A == other.A;
		}

		public static implicit operator CCColor4B(CCColor4F point)
		{
			return new CCColor4B(point.R, point.G, point.B, point.A);
		}
	}

	// A 2D affine transform: x' = A*x + C*y + Tx, y' = B*x + D*y + Ty.
	public struct CCAffineTransform
	{
		public float A, B, C, D, Tx, Ty;

		public static readonly CCAffineTransform Identity = new CCAffineTransform(1, 0, 0, 1, 0, 0);

		public CCAffineTransform(float a, float b, float c, float d, float tx, float ty)
		{
			A = a;
			B = b;
			C = c;
			D = d;
			Tx = tx;
			Ty = ty;
		}

		public float ScaleX => (float)Math.Sqrt(A * A + B * B);

		public CCAffineTransform Inverse
		{
			get
			{
				float det = A * D - B * C;
				if (det == 0)
					return this;
				float inv = 1 / det;
				return new CCAffineTransform(D * inv, -B * inv, -C * inv, A * inv,
					(C * Ty - D * Tx) * inv, (B * Tx - A * Ty) * inv);
			}
		}

		public CCPoint Transform(CCPoint point)
		{
			return new CCPoint(A * point.X + C * point.Y + Tx, B * point.X + D * point.Y + Ty);
		}

		// The axis-aligned box around the transformed rectangle.
		internal CCRect Transform(CCRect rect)
		{
			var p1 = Transform(new CCPoint(rect.MinX, rect.MinY));
			var p2 = Transform(new CCPoint(rect.MaxX, rect.MinY));
			var p3 = Transform(new CCPoint(rect.MinX, rect.MaxY));
			var p4 = Transform(new CCPoint(rect.MaxX, rect.MaxY));
			float minX = Math.Min(Math.Min(p1.X, p2.X), Math.Min(p3.X, p4.X));
			float maxX = Math.Max(Math.Max(p1.X, p2.X), Math.Max(p3.X, p4.X));
			float minY = Math.Min(Math.Min(p1.Y, p2.Y), Math.Min(p3.Y, p4.Y));
			float maxY = Math.Max(Math.Max(p1.Y, p2.Y), Math.Max(p3.Y, p4.Y));
			return new CCRect(minX, minY, maxX - minX, maxY - minY);
		}

		// tOut applies t1, then t2.
		public static void Concat(ref CCAffineTransform t1, ref CCAffineTransform t2, out CCAffineTransform tOut)
		{
			tOut = new CCAffineTransform(
				t1.A * t2.A + t1.B * t2.C, t1.A * t2.B + t1.B * t2.D,
				t1.C * t2.A + t1.D * t2.C, t1.C * t2.B + t1.D * t2.D,
				t1.Tx * t2.A + t1.Ty * t2.C + t2.Tx, t1.Tx * t2.B + t1.Ty * t2.D + t2.Ty);
		}
	}

	public struct CCBlendFunc
	{
		public static readonly CCBlendFunc Opaque = new CCBlendFunc(CCOGLES.GL_ONE, CCOGLES.GL_ZERO);
		public static readonly CCBlendFunc NonPremultiplied = new CCBlendFunc(CCOGLES.GL_SRC_ALPHA, CCOGLES.GL_ONE_MINUS_SRC_ALPHA);

		public int Source;
		public int Destination;

		public CCBlendFunc(int src, int dst)
		{
			Source = src;
			Destination = dst;
		}
	}

	public static class CCOGLES
	{
		public const int GL_ZERO = 0;
		public const int GL_ONE = 1;
		public const int GL_ONE_MINUS_SRC_COLOR = 0x0301;
		public const int GL_SRC_ALPHA = 0x0302;
		public const int GL_ONE_MINUS_SRC_ALPHA = 0x0303;
		public const int GL_DST_ALPHA = 0x0304;
	}

	public enum CCTextAlignment
	{
		Left, Center, Right
	}

	public enum CCSurfaceFormat
	{
		Color
	}

	public enum CCDepthFormat
	{
		None
	}

	public enum CCLineCap
	{
		Butt, Round
	}

	public enum CCSceneResolutionPolicy
	{
		ExactFit
	}

	public static class CCLog
	{
		public static void Log(string format, params object[] args)
		{
			Console.WriteLine("cocos2d: " + (args == null || args.Length == 0 ? format : string.Format(format, args)));
		}
	}

	// A list over a plain array: enumerating reads the live array, so the list may change while it is walked.
	public class CCRawList<T> : IList<T>
	{
		T[] elements;
		int count;

		public CCRawList(bool useArrayPool = false) : this(4, useArrayPool)
		{
		}

		public CCRawList(int initialCapacity, bool useArrayPool = false)
		{
			elements = new T[Math.Max(initialCapacity, 1)];
		}

		public CCRawList(IList<T> elements, bool useArrayPool = false) : this(elements.Count, useArrayPool)
		{
			foreach (T e in elements)
				Add(e);
		}

		public T[] Elements => elements;

		public int Count => count;

		public bool IsReadOnly => false;

		// As the engine's: the backing array within its capacity, whatever the count.
		public T this[int index]
		{
			get { return elements[index]; }
			set { elements[index] = value; }
		}

		public void Add(T item)
		{
			if (count == elements.Length)
				Array.Resize(ref elements, elements.Length * 2);
			elements[count++] = item;
		}

		public void AddRange(CCRawList<T> items)
		{
			for (int i = 0; i < items.count; i++)
				Add(items.elements[i]);
		}

		public void Insert(int index, T item)
		{
			if ((uint)index > (uint)count)
				throw new ArgumentOutOfRangeException(nameof(index));
			if (count == elements.Length)
				Array.Resize(ref elements, elements.Length * 2);
			Array.Copy(elements, index, elements, index + 1, count - index);
			elements[index] = item;
			count++;
		}

		public int IndexOf(T item)
		{
			return Array.IndexOf(elements, item, 0, count);
		}

		// By reference for classes (no Equals calls).
		public int FastIndexOf(T item)
		{
			for (int i = 0; i < count; i++)
			{
				if (typeof(T).IsValueType ? EqualityComparer<T>.Default.Equals(elements[i], item) : ReferenceEquals(elements[i], item))
					return i;
			}
			return -1;
		}

		public bool Contains(T item)
		{
			return IndexOf(item) >= 0;
		}

		public bool Remove(T item)
		{
			int i = IndexOf(item);
			if (i < 0)
				return false;
			RemoveAt(i);
			return true;
		}

		// Removes by reference, moving the last element into the hole (order is not kept).
		public bool FastRemove(T item)
		{
			int i = FastIndexOf(item);
			if (i < 0)
				return false;
			elements[i] = elements[count - 1];
			elements[--count] = default;
			return true;
		}

		public void RemoveAt(int index)
		{
			if ((uint)index >= (uint)count)
				throw new ArgumentOutOfRangeException(nameof(index));
			count--;
			Array.Copy(elements, index + 1, elements, index, count - index);
			elements[count] = default;
		}

		public void Clear()
		{
			Array.Clear(elements, 0, count);
			count = 0;
		}

		public void Reverse()
		{
			Array.Reverse(elements, 0, count);
		}

		public void CopyTo(T[] array, int arrayIndex)
		{
			Array.Copy(elements, 0, array, arrayIndex, count);
		}

		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		IEnumerator<T> IEnumerable<T>.GetEnumerator()
		{
			return GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public struct Enumerator : IEnumerator<T>
		{
			readonly CCRawList<T> list;
			int index;

			internal Enumerator(CCRawList<T> list)
			{
				this.list = list;
				index = -1;
			}

			public T Current => list.elements[index];

			object IEnumerator.Current => Current;

			public bool MoveNext()
			{
				return ++index < list.count;
			}

			public void Reset()
			{
				index = -1;
			}

			public void Dispose()
			{
			}
		}
	}
}
