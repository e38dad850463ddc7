// Stand-in for the game's own fork of plist-cil (Claunia.PropertyList), which was compiled into the app.
// The game subclasses NSObject (DHObject, DHRoom, DHBlackboard, FakeTouch) and overrides its internal
// writers, reads a missing key as NSNull (whose ToString() is null), and converts strings and numbers to
// NSObject implicitly. Reading and writing binary and XML property lists is handed to the served plist-cil
// package (extern alias PlistCil) by converting between its object tree and this one.
extern alias PlistCil;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Cil = PlistCil::Claunia.PropertyList;

[assembly: InternalsVisibleTo("BriroVia")]

namespace Claunia.PropertyList
{
	public abstract class NSObject
	{
		// The game's NSObject subclasses override these writers with empty bodies: they are saved as
		// dictionaries through DHHouse.Plist. Property lists are written by plist-cil (see ToCil), so
		// an object of another class writes nothing, as those overrides say.
		internal virtual void ToXml(StringBuilder xml, int level)
		{
		}

		internal virtual void ToBinary(BinaryPropertyListWriter outPlist)
		{
		}

		internal virtual void ToASCII(StringBuilder ascii, int level)
		{
		}

		internal virtual void ToASCIIGnuStep(StringBuilder ascii, int level)
		{
		}

		public virtual bool Equals(NSObject obj)
		{
			return ReferenceEquals(this, obj);
		}

		// The plain .NET value: DateTime, string, bool/long/double, byte[], object[]; null for NSNull.
		// A dictionary and any other NSObject give themselves (DHRoom.GetRoomPosForApp casts the result
		// to NSDictionary, the blackboard animations cast it to DHBlackboard).
		public virtual object ToObject()
		{
			return this;
		}

		public string ToXmlPropertyList()
		{
			Cil.NSObject cil = ToCil(this);
			if (cil == null)
			{
				throw new InvalidOperationException(GetType().Name + " cannot be written as a property list");
			}
			return cil.ToXmlPropertyList();
		}

		public static NSNumber Wrap(long value)
		{
			return new NSNumber(value);
		}

		public static NSNumber Wrap(double value)
		{
			return new NSNumber(value);
		}

		public static NSNumber Wrap(bool value)
		{
			return new NSNumber(value);
		}

		public static NSData Wrap(byte[] value)
		{
			return new NSData(value);
		}

		public static NSObject Wrap(object o)
		{
			switch (o)
			{
				case null:
					return null;
				case NSObject ns:
					return ns;
				case string s:
					return new NSString(s);
				case bool b:
					return new NSNumber(b);
				case byte or sbyte or short or ushort or int or uint or long:
					return new NSNumber(Convert.ToInt64(o));
				case float or double or decimal:
					return new NSNumber(Convert.ToDouble(o));
				case DateTime d:
					return new NSDate(d);
				case byte[] bytes:
					return new NSData(bytes);
				case Array array:
					NSArray a = new NSArray(array.Length);
					foreach (object item in array)
					{
						a.Add(Wrap(item));
					}
					return a;
			}
			throw new ArgumentException("Cannot wrap an object of type " + o.GetType() + " as a property list object");
		}

		public static implicit operator NSObject(string value)
		{
			return value == null ? null : new NSString(value);
		}

		public static implicit operator NSObject(int value)
		{
			return new NSNumber(value);
		}

		public static implicit operator NSObject(float value)
		{
			return new NSNumber(value);
		}

		public static implicit operator NSObject(double value)
		{
			return new NSNumber(value);
		}

		public static implicit operator NSObject(bool value)
		{
			return new NSNumber(value);
		}

		public static explicit operator string(NSObject value)
		{
			return value?.ToString();
		}

		// Conversion to plist-cil's tree for writing. Values a property list cannot hold (null, NSNull,
		// the game's own NSObject subclasses) are left out.
		internal static Cil.NSObject ToCil(NSObject o)
		{
			switch (o)
			{
				case NSDictionary d:
					Cil.NSDictionary cd = new Cil.NSDictionary(d.Count);
					foreach (KeyValuePair<string, NSObject> entry in d)
					{
						Cil.NSObject value = ToCil(entry.Value);
						if (value != null)
						{
							cd.Add(entry.Key, value);
						}
					}
					return cd;
				case NSArray a:
					Cil.NSArray ca = new Cil.NSArray(a.Count);
					foreach (NSObject item in a)
					{
						Cil.NSObject value = ToCil(item);
						if (value != null)
						{
							ca.Add(value);
						}
					}
					return ca;
				case NSSet s:
					Cil.NSSet cs = new Cil.NSSet();
					foreach (NSObject item in s.Items)
					{
						Cil.NSObject value = ToCil(item);
						if (value != null)
						{
							cs.AddObject(value);
						}
					}
					return cs;
				case NSNumber n:
					return n.Kind == NSNumber.NumberKind.Boolean ? new Cil.NSNumber(n.ToBool())
						: n.Kind == NSNumber.NumberKind.Integer ? new Cil.NSNumber(n.ToLong())
						: new Cil.NSNumber(n.ToDouble());
				case NSString str:
					return new Cil.NSString(str.ToString());
				case NSDate date:
					return new Cil.NSDate(date.Date);
				case NSData data:
					return new Cil.NSData(data.Bytes);
			}
			return null;
		}

		// Conversion from plist-cil's tree after parsing.
		internal static NSObject FromCil(Cil.NSObject o)
		{
			switch (o)
			{
				case null:
					return null;
				case Cil.NSDictionary cd:
					NSDictionary d = new NSDictionary(cd.Count);
					foreach (KeyValuePair<string, Cil.NSObject> entry in cd)
					{
						d[entry.Key] = FromCil(entry.Value);
					}
					return d;
				case Cil.NSArray ca:
					NSArray a = new NSArray(ca.Count);
					foreach (Cil.NSObject item in ca)
					{
						a.Add(FromCil(item));
					}
					return a;
				case Cil.NSSet cs:
					NSSet s = new NSSet();
					foreach (Cil.NSObject item in cs.AllObjects())
					{
						s.AddObject(FromCil(item));
					}
					return s;
				case Cil.NSNumber cn:
					return cn.isBoolean() ? new NSNumber(cn.ToBool())
						: cn.isInteger() ? new NSNumber(cn.ToLong())
						: new NSNumber(cn.ToDouble());
				case Cil.NSString cstr:
					return new NSString(cstr.Content);
				case Cil.NSDate cdate:
					return new NSDate(cdate.Date);
				case Cil.NSData cdata:
					return new NSData(cdata.Bytes);
				case Cil.UID uid:
					return new NSNumber((long)uid.ToUInt64());
			}
			throw new InvalidDataException("Unsupported property list element " + o.GetType().Name);
		}
	}

	// What a dictionary gives for a key it does not hold: callers test `x is NSNull` and read
	// ToString() as null.
	public sealed class NSNull : NSObject
	{
		internal static readonly NSNull Null = new NSNull();

		private NSNull()
		{
		}

		public override string ToString()
		{
			return null;
		}

		public override object ToObject()
		{
			return null;
		}
	}

	public class NSDictionary : NSObject, IEnumerable<KeyValuePair<string, NSObject>>
	{
		private readonly Dictionary<string, NSObject> dict;

		public NSDictionary()
		{
			dict = new Dictionary<string, NSObject>();
		}

		public NSDictionary(int capacity)
		{
			dict = new Dictionary<string, NSObject>(capacity);
		}

		// A key that is not there reads as NSNull; a key set to null reads as null.
		public NSObject this[string key]
		{
			get { return ObjectForKey(key); }
			set { dict[key] = value; }
		}

		public NSObject ObjectForKey(string key)
		{
			NSObject value;
			return key != null && dict.TryGetValue(key, out value) ? value : NSNull.Null;
		}

		public int Count
		{
			get { return dict.Count; }
		}

		public ICollection<string> Keys
		{
			get { return dict.Keys; }
		}

		// Add replaces what the key held (the game sets values again through Add, e.g. DHObject.NumberValue).
		public void Add(string key, NSObject value)
		{
			dict[key] = value;
		}

		public void Add(string key, double obj)
		{
			dict[key] = Wrap(obj);
		}

		public void Add(string key, bool obj)
		{
			dict[key] = Wrap(obj);
		}

		public bool ContainsKey(string key)
		{
			return key != null && dict.ContainsKey(key);
		}

		public bool Remove(string key)
		{
			return key != null && dict.Remove(key);
		}

		public bool TryGetValue(string key, out NSObject value)
		{
			value = null;
			return key != null && dict.TryGetValue(key, out value);
		}

		public void Clear()
		{
			dict.Clear();
		}

		public IEnumerator<KeyValuePair<string, NSObject>> GetEnumerator()
		{
			return dict.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public class NSArray : NSObject, IEnumerable<NSObject>
	{
		private readonly List<NSObject> list;

		public NSArray(int length)
		{
			list = new List<NSObject>(length);
		}

		public NSArray(params NSObject[] a)
		{
			list = new List<NSObject>(a);
		}

		public NSObject this[int index]
		{
			get { return list[index]; }
			set { list[index] = value; }
		}

		public int Count
		{
			get { return list.Count; }
		}

		public void Add(NSObject item)
		{
			list.Add(item);
		}

		public void Add(object item)
		{
			list.Add(Wrap(item));
		}

		public void Insert(int index, NSObject item)
		{
			list.Insert(index, item);
		}

		public bool Contains(NSObject item)
		{
			return IndexOf(item) >= 0;
		}

		public bool Remove(NSObject item)
		{
			int i = IndexOf(item);
			if (i < 0)
			{
				return false;
			}
			list.RemoveAt(i);
			return true;
		}

		public void RemoveAt(int index)
		{
			list.RemoveAt(index);
		}

		public void Clear()
		{
			list.Clear();
		}

		public NSObject LastObject()
		{
			return list.Count == 0 ? null : list[list.Count - 1];
		}

		public override object ToObject()
		{
			return list.Select(o => o?.ToObject()).ToArray();
		}

		public IEnumerator<NSObject> GetEnumerator()
		{
			return list.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		private int IndexOf(NSObject item)
		{
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i] == null ? item == null : list[i].Equals(item))
				{
					return i;
				}
			}
			return -1;
		}
	}

	// An unordered collection of distinct objects; the game passes touches (FakeTouch) and rooms in it.
	public class NSSet : NSObject
	{
		private readonly List<NSObject> items = new List<NSObject>();

		public NSSet()
		{
		}

		public NSSet(params NSObject[] objects)
		{
			foreach (NSObject o in objects)
			{
				AddObject(o);
			}
		}

		internal IEnumerable<NSObject> Items
		{
			get { return items; }
		}

		public void AddObject(NSObject obj)
		{
			if (obj != null && !ContainsObject(obj))
			{
				items.Add(obj);
			}
		}

		public bool ContainsObject(NSObject obj)
		{
			return items.Any(o => o.Equals(obj));
		}

		public NSObject AnyObject()
		{
			return items.Count == 0 ? null : items[0];
		}
	}

	public class NSNumber : NSObject
	{
		internal enum NumberKind { Integer, Real, Boolean }

		internal readonly NumberKind Kind;
		private readonly long longValue;
		private readonly double doubleValue;

		public NSNumber(int i) : this((long)i)
		{
		}

		internal NSNumber(long l)
		{
			Kind = NumberKind.Integer;
			longValue = l;
			doubleValue = l;
		}

		public NSNumber(double d)
		{
			Kind = NumberKind.Real;
			doubleValue = d;
			longValue = (long)d;
		}

		public NSNumber(bool b)
		{
			Kind = NumberKind.Boolean;
			longValue = b ? 1 : 0;
			doubleValue = longValue;
		}

		public bool ToBool()
		{
			return Kind == NumberKind.Real ? doubleValue != 0 : longValue != 0;
		}

		public long ToLong()
		{
			return longValue;
		}

		public double ToDouble()
		{
			return doubleValue;
		}

		public override object ToObject()
		{
			switch (Kind)
			{
				case NumberKind.Boolean:
					return ToBool();
				case NumberKind.Integer:
					return longValue;
				default:
					return doubleValue;
			}
		}

		public override string ToString()
		{
			switch (Kind)
			{
				case NumberKind.Boolean:
					return ToBool() ? "true" : "false";
				case NumberKind.Integer:
					return longValue.ToString(CultureInfo.InvariantCulture);
				default:
					return doubleValue.ToString(CultureInfo.InvariantCulture);
			}
		}
	}

	public class NSString : NSObject
	{
		private readonly string content;

		public NSString(string text)
		{
			content = text;
		}

		public override string ToString()
		{
			return content;
		}

		public override object ToObject()
		{
			return content;
		}
	}

	public class NSDate : NSObject
	{
		public NSDate(DateTime d)
		{
			Date = d;
		}

		public DateTime Date { get; }

		public override object ToObject()
		{
			return Date;
		}
	}

	public class NSData : NSObject
	{
		public NSData(byte[] bytes)
		{
			Bytes = bytes;
		}

		public byte[] Bytes { get; }

		public override object ToObject()
		{
			return Bytes;
		}
	}

	// Named only in the signature of NSObject.ToBinary, which the game's NSObject subclasses override.
	public class BinaryPropertyListWriter
	{
		private BinaryPropertyListWriter()
		{
		}
	}

	public static class PropertyListParser
	{
		public static NSObject Parse(byte[] bytes)
		{
			return NSObject.FromCil(Cil.PropertyListParser.Parse(bytes));
		}

		public static NSObject Parse(Stream fs)
		{
			using (MemoryStream ms = new MemoryStream())
			{
				fs.CopyTo(ms);
				return Parse(ms.ToArray());
			}
		}

		public static NSObject Parse(string filePath)
		{
			return Parse(File.ReadAllBytes(filePath));
		}
	}
}
