// Stand-in for Mono.Android's android.graphics Bitmap and BitmapFactory (Android.Graphics), plain: a decoded
// bitmap has the size its PNG or WebP header gives and blank (transparent) ARGB_8888 pixels; decoding the
// picture itself would outgrow its callers. Compress writes those pixels as a real PNG.
using System;
using System.Buffers.Binary;
using System.IO;
using System.IO.Compression;
using System.Text;
using Android.Runtime;

namespace Android.Graphics
{
	[Register("android/graphics/Bitmap", DoNotGenerateAcw = true)]
	public sealed class Bitmap : Java.Lang.Object
	{
		byte[] _pixels;

		internal Bitmap(int width, int height)
		{
			Width = width;
			Height = height;
			_pixels = new byte[RowBytes * height];
		}

		public int Width { get; }
		public int Height { get; }
		public int RowBytes => Width * 4;

		byte[] Pixels => _pixels ?? throw new InvalidOperationException("Can't call this on a recycled bitmap");

		public void Recycle() => _pixels = null;

		public void CopyPixelsToBuffer(Java.Nio.Buffer dst) => ((Java.Nio.ByteBuffer)dst).Put(Pixels);

		public bool Compress(CompressFormat format, int quality, Stream stream)
		{
			if (format != CompressFormat.Png)
				throw new NotSupportedException("Only PNG is written here");
			byte[] pixels = Pixels;
			var png = new BinaryWriter(stream, Encoding.ASCII, true);
			png.Write(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 0x0d, 0x0a, 0x1a, 0x0a });
			var ihdr = new byte[13];
			BinaryPrimitives.WriteInt32BigEndian(ihdr, Width);
			BinaryPrimitives.WriteInt32BigEndian(ihdr.AsSpan(4), Height);
			ihdr[8] = 8;	// bits per channel
			ihdr[9] = 6;	// RGBA
			Chunk(png, "IHDR", ihdr);
			var raw = new MemoryStream();
			using (var zlib = new ZLibStream(raw, CompressionLevel.Optimal, true))
			{
				for (int y = 0; y < Height; y++)
				{
					zlib.WriteByte(0);	// no filter; ARGB_8888 lies in memory as R, G, B, A like PNG's RGBA
					zlib.Write(pixels, y * RowBytes, RowBytes);
				}
			}
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			png.Flush();
			return true;
		}

		static void Chunk(BinaryWriter png, string type, byte[] data)
		{
			var buffer = new byte[4 + data.Length];
			Encoding.ASCII.GetBytes(type, 0, 4, buffer, 0);
			data.CopyTo(buffer, 4);
			var word = new byte[4];
			BinaryPrimitives.WriteInt32BigEndian(word, data.Length);
			png.Write(word);
			png.Write(buffer);
			BinaryPrimitives.WriteUInt32BigEndian(word, Crc32(buffer));
			png.Write(word);
		}

		static uint Crc32(byte[] data)
		{
			uint crc = 0xffffffff;
			foreach (byte b in data)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++)
					crc = (crc & 1) != 0 ? 0xedb88320 ^ (crc >> 1) : crc >> 1;
			}
			return ~crc;
		}

		public sealed class CompressFormat : Java.Lang.Object
		{
			CompressFormat() { }

			public static CompressFormat Png { get; } = new CompressFormat();
		}
	}

	public static class BitmapFactory
	{
		// Null when the stream is no PNG or WebP picture, as Android answers for what it cannot decode.
		public static Bitmap DecodeStream(Stream @is)
		{
			var head = new byte[30];
			int n = 0, read;
			while (n < head.Length && (read = @is.Read(head, n, head.Length - n)) > 0)
				n += read;
			if (n < 30)
				return null;
			string riff = Encoding.ASCII.GetString(head, 0, 4), webp = Encoding.ASCII.GetString(head, 8, 4), chunk = Encoding.ASCII.GetString(head, 12, 4);
			if (head[0] == 0x89 && Encoding.ASCII.GetString(head, 1, 3) == "PNG")
				return new Bitmap(BinaryPrimitives.ReadInt32BigEndian(head.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(head.AsSpan(20)));
			if (riff != "RIFF" || webp != "WEBP")
				return null;
			switch (chunk)
			{
				case "VP8X":	// extended: canvas size minus one, 24 bits each
					return new Bitmap((head[24] | head[25] << 8 | head[26] << 16) + 1, (head[27] | head[28] << 8 | head[29] << 16) + 1);
				case "VP8L":	// lossless: 14 bits each after the 0x2f signature
					int bits = BinaryPrimitives.ReadInt32LittleEndian(head.AsSpan(21));
					return new Bitmap((bits & 0x3fff) + 1, ((bits >> 14) & 0x3fff) + 1);
				case "VP8 ":	// lossy: after the frame tag and start code, 14 bits each
					return new Bitmap(BinaryPrimitives.ReadUInt16LittleEndian(head.AsSpan(26)) & 0x3fff, BinaryPrimitives.ReadUInt16LittleEndian(head.AsSpan(28)) & 0x3fff);
				default:
					return null;
			}
		}
	}
}
