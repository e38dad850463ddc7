// Stand-in for Mono.Android's java.util bindings (Java.Util, Java.Util.Concurrent): the peer types the
// RevenueCat binding passes through as handles, and Locale as the game sets and reads it.
using System;
using System.Globalization;
using Android.Runtime;

namespace Java.Util
{
	[Register("java/util/Date", DoNotGenerateAcw = true)]
	public class Date : Java.Lang.Object
	{
		protected Date(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		// new Date(milliseconds since 1970-01-01 UTC): the Java object holds the milliseconds (the Amazon IAP binding's README example).
		public Date(long date) : base(Stubs.JavaSide.NewJava("java/util/Date", date), JniHandleOwnership.TransferLocalRef) { }

		// getTime()
		public long Time => (long)Stubs.JavaSide.Get(Handle).State;
	}

	[Register("java/util/UUID", DoNotGenerateAcw = true)]
	public sealed class UUID : Java.Lang.Object
	{
		internal UUID(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}

	[Register("java/util/Locale", DoNotGenerateAcw = true)]
	public sealed class Locale : Java.Lang.Object
	{
		static Locale _default;
		static readonly object _lock = new object();

		readonly string _language;
		readonly string _country;

		internal Locale(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public Locale(string language) : this(language, "") { }

		Locale(string language, string country)
		{
			_language = (language ?? "").ToLowerInvariant();
			_country = (country ?? "").ToUpperInvariant();
		}

		// The device's locale: the host's current culture (en_US when it names none).
		public static Locale Default
		{
			get
			{
				lock (_lock)
				{
					if (_default == null)
					{
						CultureInfo culture = CultureInfo.CurrentCulture;
						if (string.IsNullOrEmpty(culture.Name))
							_default = new Locale("en", "US");
						else
						{
							string[] parts = culture.Name.Split('-');
							_default = new Locale(parts[0], parts.Length > 1 ? parts[parts.Length - 1] : "");
						}
					}
					return _default;
				}
			}
			set
			{
				lock (_lock)
					_default = value ?? throw new ArgumentNullException(nameof(value));
			}
		}

		public string Language => _language;

		// java.util.Locale.toString(): language, then _COUNTRY when there is one.
		public override string ToString() => _language == null ? base.ToString() : _country.Length == 0 ? _language : _language + "_" + _country;
	}
}

namespace Java.Util.Concurrent
{
	[Register("java/util/concurrent/ExecutorService")]
	public interface IExecutorService : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
	}
}
