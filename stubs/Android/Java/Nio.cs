// Stand-in for Mono.Android's java.nio buffers (Java.Nio): a byte buffer with its position, as the game
// fills one from a bitmap, rewinds it and reads it out.
using System;
using Android.Runtime;

namespace Java.Nio
{
	[Register("java/nio/Buffer", DoNotGenerateAcw = true)]
	public abstract class Buffer : Java.Lang.Object
	{
		protected Buffer() { }

		public int Position { get; protected set; }

		public Buffer Rewind()
		{
			Position = 0;
			return this;
		}
	}

	[Register("java/nio/ByteBuffer", DoNotGenerateAcw = true)]
	public class ByteBuffer : Buffer
	{
		readonly byte[] _bytes;

		ByteBuffer(int capacity) { _bytes = new byte[capacity]; }

		public static ByteBuffer Allocate(int capacity) => new ByteBuffer(capacity);

		public virtual ByteBuffer Get(byte[] dst)
		{
			if (dst.Length > _bytes.Length - Position)
				throw new Java.Nio.BufferUnderflowException();
			Array.Copy(_bytes, Position, dst, 0, dst.Length);
			Position += dst.Length;
			return this;
		}

		// Writes bytes at the position (Bitmap.CopyPixelsToBuffer).
		internal void Put(byte[] src)
		{
			if (src.Length > _bytes.Length - Position)
				throw new BufferOverflowException();
			Array.Copy(src, 0, _bytes, Position, src.Length);
			Position += src.Length;
		}
	}

	[Register("java/nio/BufferUnderflowException", DoNotGenerateAcw = true)]
	public class BufferUnderflowException : Java.Lang.Exception
	{
		public BufferUnderflowException() : base("BufferUnderflowException") { }
	}

	[Register("java/nio/BufferOverflowException", DoNotGenerateAcw = true)]
	public class BufferOverflowException : Java.Lang.Exception
	{
		public BufferOverflowException() : base("BufferOverflowException") { }
	}
}
