global using ExtensionMethods;	// the Animations pieces and ObjectView call these without a using of their own
using System;
using System.Globalization;
using Claunia.PropertyList;

namespace ExtensionMethods
{
	// Objective-C style messages on strings and property list objects. Like a message to nil, a null
	// (or NSNull) receiver answers 0, false or null.
	public static class MyExtensions
	{
		public static bool IsEqualToString(this string s, string other)
		{
			return s != null && string.Equals(s, other, StringComparison.Ordinal);
		}

		public static string Copy(this string s)
		{
			return s;
		}

		// The value of an NSNumber (bool, long or double) or NSString (string); null for anything else.
		static object Plain(NSObject o)
		{
			if (o is NSNumber || o is NSString)
				return o.ToObject();
			return null;
		}

		public static double DoubleValue(this NSObject o)
		{
			object v = Plain(o);
			if (v is bool b)
				return b ? 1 : 0;
			if (v is string s)
			{
				double d;
				return double.TryParse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0;
			}
			if (v is IConvertible c)
				return c.ToDouble(CultureInfo.InvariantCulture);
			return 0;
		}

		public static float FloatValue(this NSObject o)
		{
			return (float)DoubleValue(o);
		}

		public static int IntValue(this NSObject o)
		{
			object v = Plain(o);
			if (v is long l)
				return (int)l;
			if (v is int i)
				return i;
			return (int)DoubleValue(o);
		}

		public static bool BoolValue(this NSObject o)
		{
			object v = Plain(o);
			if (v is bool b)
				return b;
			if (v is string s)
			{
				// as NSString: YES on Y, y, T, t or a digit 1-9 after blanks, a sign and zeros
				s = s.TrimStart();
				if (s.Length > 0 && "YyTt".IndexOf(s[0]) >= 0)
					return true;
				s = s.TrimStart('+', '-').TrimStart('0');
				return s.Length > 0 && s[0] >= '1' && s[0] <= '9';
			}
			return DoubleValue(o) != 0;
		}

		public static string StringValue(this NSObject o)
		{
			object v = Plain(o);
			if (v is string s)
				return s;
			if (v is bool b)
				return b ? "1" : "0";
			if (v is IFormattable f)
				return f.ToString(null, CultureInfo.InvariantCulture);
			if (o == null || o is NSNull)
				return null;
			return o.ToString();
		}

		// setObject:forKey: (the value comes first); plain values are wrapped, null removes the key.
		public static void SetObjectForKey(this NSDictionary d, object value, string key)
		{
			if (d == null)
				return;
			if (value == null)
			{
				d.Remove(key);
				return;
			}
			d[key] = value as NSObject ?? NSObject.Wrap(value);
		}

		public static void SetValueForKey(this NSDictionary d, NSObject value, string key)
		{
			if (d == null)
				return;
			if (value == null)
				d.Remove(key);
			else
				d[key] = value;
		}

		public static NSArray Copy(this NSArray a)
		{
			if (a == null)
				return null;
			NSArray copy = new NSArray(a.Count);
			foreach (NSObject o in a)
			{
				copy.Add(o);
			}
			return copy;
		}

		public static NSDictionary Copy(this NSDictionary d)
		{
			if (d == null)
				return null;
			NSDictionary copy = new NSDictionary();
			copy.AddEntriesFromDictionary(d);
			return copy;
		}

		// Nested dictionaries and arrays are copied too; other objects are shared.
		public static NSDictionary MutableDeepCopy(this NSDictionary d)
		{
			if (d == null)
				return null;
			NSDictionary copy = new NSDictionary();
			foreach (string key in d.Keys)
			{
				NSObject value;
				d.TryGetValue(key, out value);
				copy[key] = DeepCopy(value);
			}
			return copy;
		}

		static NSObject DeepCopy(NSObject o)
		{
			if (o is NSDictionary d)
				return d.MutableDeepCopy();
			if (o is NSArray a)
			{
				NSArray copy = new NSArray(a.Count);
				foreach (NSObject element in a)
				{
					copy.Add(DeepCopy(element));
				}
				return copy;
			}
			return o;
		}

		// The entries of other replace those with the same key.
		public static void AddEntriesFromDictionary(this NSDictionary d, NSDictionary other)
		{
			if (d == null || other == null)
				return;
			foreach (string key in other.Keys)
			{
				NSObject value;
				other.TryGetValue(key, out value);
				d[key] = value;
			}
		}

		public static void RemoveAllObjects(this NSDictionary d)
		{
			d?.Clear();
		}

		public static void AddAll(this NSArray a, NSArray other)
		{
			if (a == null || other == null)
				return;
			foreach (NSObject o in other)
			{
				a.Add(o);
			}
		}
	}
}
