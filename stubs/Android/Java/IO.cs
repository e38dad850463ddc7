// Stand-in for Mono.Android's java.io bindings (Java.IO): File as the app's folders hand it out, the
// Serializable marker of the RevenueCat binding, file descriptors over open files, and the readers,
// streams and exceptions the game uses.
using System;
using System.IO;
using System.Text;
using Android.Runtime;

namespace Java.IO
{
	[Register("java/io/Serializable")]
	public interface ISerializable : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
	}

	[Register("java/io/File", DoNotGenerateAcw = true)]
	public class File : Java.Lang.Object
	{
		readonly string _path;

		public File(string pathname)
		{
			_path = pathname ?? throw new ArgumentNullException(nameof(pathname));
		}

		public string AbsolutePath => System.IO.Path.GetFullPath(_path);
	}

	// An open file, or a part of one (an asset): the stream is read from where it stands.
	[Register("java/io/FileDescriptor", DoNotGenerateAcw = true)]
	public sealed class FileDescriptor : Java.Lang.Object
	{
		internal FileDescriptor(FileStream stream)
		{
			Stream = stream;
			Path = stream.Name;
		}

		internal FileStream Stream { get; }

		internal string Path { get; }

		internal void Close() => Stream.Dispose();
	}

	[Register("java/io/Reader", DoNotGenerateAcw = true)]
	public abstract class Reader : Java.Lang.Object
	{
		protected Reader() { }

		internal abstract TextReader Text { get; }

		public virtual void Close() => Text.Dispose();
	}

	[Register("java/io/FileReader", DoNotGenerateAcw = true)]
	public class FileReader : Reader
	{
		readonly StreamReader _reader;

		public FileReader(FileDescriptor fd)
		{
			_reader = new StreamReader(fd.Stream, Encoding.UTF8, false, 1024, leaveOpen: true);
		}

		internal override TextReader Text => _reader;
	}

	[Register("java/io/BufferedReader", DoNotGenerateAcw = true)]
	public class BufferedReader : Reader
	{
		readonly Reader _in;

		public BufferedReader(Reader @in) { _in = @in; }

		internal override TextReader Text => _in.Text;

		public virtual string ReadLine() => Text.ReadLine();
	}

	[Register("java/io/ByteArrayOutputStream", DoNotGenerateAcw = true)]
	public class ByteArrayOutputStream : Java.Lang.Object
	{
		readonly MemoryStream _bytes = new MemoryStream();

		public ByteArrayOutputStream() { }

		public virtual void Write(byte[] buffer, int offset, int len) => _bytes.Write(buffer, offset, len);

		public virtual string ToString(string charsetName) => Encoding.GetEncoding(charsetName).GetString(_bytes.GetBuffer(), 0, (int)_bytes.Length);
	}

	[Register("java/io/IOException", DoNotGenerateAcw = true)]
	public class IOException : Java.Lang.Exception
	{
		public IOException(string message) : base(message) { }
	}

	[Register("java/io/FileNotFoundException", DoNotGenerateAcw = true)]
	public class FileNotFoundException : IOException
	{
		public FileNotFoundException(string message) : base(message) { }
	}
}
