// Stand-in for Mono.Android's android.content.res (Android.Content.Res): the app's assets read from the
// installed package's Assets folder, and its string resources read from Resources/values[-lang]/strings.xml,
// found by the ids of the app's generated Resource.String class.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Content.Res
{
	[Register("android/content/res/AssetManager", DoNotGenerateAcw = true)]
	public sealed class AssetManager : Java.Lang.Object
	{
		readonly string _root;

		internal AssetManager(string root) { _root = root; }

		string PathOf(string fileName)
		{
			string path = Path.GetFullPath(Path.Combine(_root, fileName));
			if (!path.StartsWith(_root, StringComparison.Ordinal) || !System.IO.File.Exists(path))
				throw new Java.IO.FileNotFoundException(fileName);
			return path;
		}

		public Stream Open(string fileName) => System.IO.File.OpenRead(PathOf(fileName));

		public AssetFileDescriptor OpenFd(string fileName)
		{
			FileStream stream = System.IO.File.OpenRead(PathOf(fileName));
			return new AssetFileDescriptor(new Java.IO.FileDescriptor(stream), 0, stream.Length);
		}
	}

	[Register("android/content/res/AssetFileDescriptor", DoNotGenerateAcw = true)]
	public class AssetFileDescriptor : Java.Lang.Object
	{
		internal AssetFileDescriptor(Java.IO.FileDescriptor fd, long startOffset, long length)
		{
			FileDescriptor = fd;
			StartOffset = startOffset;
			Length = length;
		}

		public Java.IO.FileDescriptor FileDescriptor { get; }
		public long StartOffset { get; }
		public long Length { get; }

		public virtual void Close() => FileDescriptor.Close();
	}

	[Register("android/content/res/Configuration", DoNotGenerateAcw = true)]
	public class Configuration : Java.Lang.Object
	{
		static readonly string[] RtlLanguages = { "ar", "fa", "he", "iw", "ur", "yi" };

		internal Configuration() { Locale = Java.Util.Locale.Default; }

		public Configuration(Configuration o) { Locale = o.Locale; }

		public Java.Util.Locale Locale { get; set; }

		public void SetLocale(Java.Util.Locale loc) => Locale = loc;

		public LayoutDirection LayoutDirection => RtlLanguages.Contains(Locale.Language) ? LayoutDirection.Rtl : LayoutDirection.Ltr;
	}

	[Register("android/content/res/Resources", DoNotGenerateAcw = true)]
	public class Resources : Java.Lang.Object
	{
		static Dictionary<int, string> _stringNames;
		Configuration _configuration;
		Dictionary<string, string> _strings;

		internal Resources(Configuration configuration) { _configuration = configuration; }

		public virtual Configuration Configuration => _configuration;

		public virtual DisplayMetrics DisplayMetrics
		{
			get
			{
				var metrics = new DisplayMetrics();
				Display.Default.GetMetrics(metrics);
				return metrics;
			}
		}

		public virtual void UpdateConfiguration(Configuration config, DisplayMetrics metrics)
		{
			lock (this)
			{
				_configuration = new Configuration(config);
				_strings = null;
			}
		}

		public virtual string GetString(int id)
		{
			string name = StringName(id);
			lock (this)
			{
				_strings ??= LoadStrings(_configuration.Locale.Language);
				if (_strings.TryGetValue(name, out string value))
					return value;
			}
			throw new NotFoundException($"String resource ID #0x{id:x} ({name})");
		}

		// The ids are the constants of the app's generated Resource.String class.
		static string StringName(int id)
		{
			if (_stringNames == null)
			{
				var names = new Dictionary<int, string>();
				foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
				{
					if (assembly.IsDynamic)
						continue;
					foreach (Type type in assembly.GetExportedTypes())
					{
						if (type.Name != "String" || type.DeclaringType?.Name != "Resource" || type.DeclaringType.Namespace == "Android")
							continue;
						foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Static))
							if (field.FieldType == typeof(int))
								names[(int)field.GetValue(null)] = field.Name;
					}
				}
				_stringNames = names;
			}
			if (_stringNames.TryGetValue(id, out string name))
				return name;
			throw new NotFoundException($"String resource ID #0x{id:x}");
		}

		// values-<language>/strings.xml over values/strings.xml, as Android picks them for the locale.
		static Dictionary<string, string> LoadStrings(string language)
		{
			var strings = new Dictionary<string, string>();
			string resources = Path.Combine(Stubs.Sandbox.AppFolder, "Resources");
			foreach (string folder in new[] { "values", "values-" + language })
			{
				string file = Path.Combine(resources, folder, "strings.xml");
				if (!System.IO.File.Exists(file))
					continue;
				foreach (XElement e in XDocument.Load(file).Root.Elements("string"))
					strings[(string)e.Attribute("name")] = Unescape(e.Value);
			}
			return strings;
		}

		// aapt's rules: enclosing double quotes are dropped, \n \t \' \" \\ \@ \? are escapes.
		static string Unescape(string raw)
		{
			string s = raw.Trim();
			if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"')
				s = s.Substring(1, s.Length - 2);
			var sb = new StringBuilder(s.Length);
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					char n = s[++i];
					sb.Append(n == 'n' ? '\n' : n == 't' ? '\t' : n);
				}
				else
					sb.Append(c);
			}
			return sb.ToString();
		}

		public class NotFoundException : Java.Lang.Exception
		{
			public NotFoundException(string name) : base(name) { }
		}
	}
}
