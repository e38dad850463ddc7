// Stand-in for Mono.Android's android.content.SharedPreferences and its editor (Android.Content): values kept
// per name in the app's data folder as shared_prefs/<name>.xml, in Android's own file format, so they
// outlive the run as they do on a device.
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Android.Runtime;

namespace Android.Content
{
	public interface ISharedPreferences : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		bool GetBoolean(string key, bool defValue);
		int GetInt(string key, int defValue);
		string GetString(string key, string defValue);
		ISharedPreferencesEditor Edit();
	}

	public interface ISharedPreferencesEditor : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		ISharedPreferencesEditor PutBoolean(string key, bool value);
		ISharedPreferencesEditor PutInt(string key, int value);
		ISharedPreferencesEditor PutString(string key, string value);
		bool Commit();
		void Apply();
	}

	sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
	{
		readonly string _file;
		readonly Dictionary<string, object> _values = new Dictionary<string, object>();

		public SharedPreferences(string file)
		{
			_file = file;
			if (!System.IO.File.Exists(file))
				return;
			foreach (XElement e in XDocument.Load(file).Root.Elements())
			{
				string key = (string)e.Attribute("name");
				switch (e.Name.LocalName)
				{
					case "boolean": _values[key] = (bool)e.Attribute("value"); break;
					case "int": _values[key] = (int)e.Attribute("value"); break;
					case "string": _values[key] = e.Value; break;
				}
			}
		}

		public bool GetBoolean(string key, bool defValue) => Get(key, defValue);
		public int GetInt(string key, int defValue) => Get(key, defValue);
		public string GetString(string key, string defValue) => Get(key, defValue);

		T Get<T>(string key, T defValue)
		{
			lock (_values)
			{
				if (!_values.TryGetValue(key, out object value))
					return defValue;
				if (value is T typed)
					return typed;
				throw new InvalidCastException($"preference {key} is a {value.GetType().Name}");
			}
		}

		public ISharedPreferencesEditor Edit() => new Editor(this);

		// Writes the changes and the file: Apply and Commit both do it at once here.
		void Write(Dictionary<string, object> changes)
		{
			lock (_values)
			{
				foreach (KeyValuePair<string, object> change in changes)
				{
					if (change.Value == null)
						_values.Remove(change.Key);
					else
						_values[change.Key] = change.Value;
				}
				var map = new XElement("map");
				foreach (KeyValuePair<string, object> entry in _values)
				{
					switch (entry.Value)
					{
						case bool b: map.Add(new XElement("boolean", new XAttribute("name", entry.Key), new XAttribute("value", b ? "true" : "false"))); break;
						case int i: map.Add(new XElement("int", new XAttribute("name", entry.Key), new XAttribute("value", i))); break;
						case string s: map.Add(new XElement("string", new XAttribute("name", entry.Key), s)); break;
					}
				}
				string temp = _file + ".tmp";
				new XDocument(new XDeclaration("1.0", "utf-8", "yes"), map).Save(temp);
				System.IO.File.Move(temp, _file, true);
			}
		}

		sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
		{
			readonly SharedPreferences _prefs;
			readonly Dictionary<string, object> _changes = new Dictionary<string, object>();

			public Editor(SharedPreferences prefs) { _prefs = prefs; }

			ISharedPreferencesEditor Put(string key, object value)
			{
				_changes[key ?? throw new ArgumentNullException(nameof(key))] = value;
				return this;
			}

			public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);
			public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);
			public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);

			public bool Commit()
			{
				_prefs.Write(_changes);
				_changes.Clear();
				return true;
			}

			public void Apply() => Commit();
		}
	}
}
