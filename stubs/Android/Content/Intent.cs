// Stand-in for Mono.Android's android.content.Intent (Android.Content): action, data, MIME type, flags, string
// extras and the activity class it names.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Content
{
	[Register("android/content/Intent", DoNotGenerateAcw = true)]
	public class Intent : Java.Lang.Object
	{
		public const string ActionSend = "android.intent.action.SEND";
		public const string CategoryDefault = "android.intent.category.DEFAULT";

		readonly Dictionary<string, string> _extras = new Dictionary<string, string>();
		Android.Net.Uri _data;

		public Intent() { }

		public Intent(string action) { Action = action; }

		// An explicit intent for an activity class of this app.
		public Intent(Context packageContext, Type type)
		{
			Component = type ?? throw new ArgumentNullException(nameof(type));
		}

		// A copy of o.
		public Intent(Intent o)
		{
			Action = o.Action;
			Component = o.Component;
			Flags = o.Flags;
			Type = o.Type;
			_data = o._data;
			lock (o._extras)
				foreach (KeyValuePair<string, string> extra in o._extras)
					_extras.Add(extra.Key, extra.Value);
		}

		public virtual string Action { get; }

		// The activity class the intent starts (null: implicit).
		internal Type Component { get; private set; }

		public virtual Intent SetClass(Context packageContext, Type type)
		{
			Component = type ?? throw new ArgumentNullException(nameof(type));
			return this;
		}

		public virtual ActivityFlags Flags { get; private set; }

		public virtual Intent AddFlags(ActivityFlags flags)
		{
			Flags |= flags;
			return this;
		}

		public virtual Intent SetData(Android.Net.Uri data)
		{
			_data = data;
			return this;
		}

		public virtual string DataString => _data?.ToString();

		public virtual string Type { get; private set; }

		public virtual Intent SetType(string type)
		{
			Type = type;
			return this;
		}

		public virtual Intent PutExtra(string name, string value)
		{
			lock (_extras)
				_extras[name] = value;
			return this;
		}

		public virtual string GetStringExtra(string name)
		{
			lock (_extras)
				return _extras.TryGetValue(name, out string value) ? value : null;
		}

		public virtual void RemoveExtra(string name)
		{
			lock (_extras)
				_extras.Remove(name);
		}
	}

	[Register("android/content/ActivityNotFoundException", DoNotGenerateAcw = true)]
	public class ActivityNotFoundException : Java.Lang.Exception
	{
		public ActivityNotFoundException(string message) : base(message) { }
	}
}
