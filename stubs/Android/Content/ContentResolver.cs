// Stand-in for Mono.Android's android.content.ContentResolver (Android.Content), as a context's package uses it:
// file:// URIs open the file; content:// URIs open through the provider the app's manifest declares for the
// authority (none: no other app is installed here). Another package may read only what the provider exports or,
// where it allows grants (grantUriPermissions), what the app granted it (Stubs.UriGrants).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.OS;
using Android.Runtime;
using Stubs;

namespace Android.Content
{
	[Register("android/content/ContentResolver", DoNotGenerateAcw = true)]
	public class ContentResolver : Java.Lang.Object
	{
		static readonly Dictionary<string, ContentProvider> _providers = new Dictionary<string, ContentProvider>();

		readonly Context _context;

		internal ContentResolver(Context context) { _context = context; }

		public Stream OpenInputStream(Android.Net.Uri uri) => Open(uri);

		public ParcelFileDescriptor OpenFileDescriptor(Android.Net.Uri uri, string mode)
		{
			if (mode != "r")
				throw new Java.IO.FileNotFoundException("Only read mode is supported here: " + mode);
			return new ParcelFileDescriptor(new Java.IO.FileDescriptor(Open(uri)));
		}

		FileStream Open(Android.Net.Uri uri)
		{
			if (uri == null) throw new ArgumentNullException(nameof(uri));
			string text = uri.ToString();
			if (text.StartsWith("file://", StringComparison.Ordinal))
				return ParcelFileDescriptor.Open(new Java.IO.File(System.Uri.UnescapeDataString(text.Substring("file://".Length))),
					ParcelFileMode.ReadOnly).FileDescriptor.Stream;
			XElement declared = text.StartsWith("content://", StringComparison.Ordinal)
				? Sandbox.Manifest.Root.Element("application")?.Elements("provider")
					.FirstOrDefault(p => ((string)p.Attribute(Sandbox.AndroidNs + "authorities"))?.Split(';').Contains(uri.Authority) == true)
				: null;
			if (declared == null)
				throw new Java.IO.FileNotFoundException("No content provider: " + text);
			string name = (string)declared.Attribute(Sandbox.AndroidNs + "name");
			string package = _context.PackageName;
			if (package != Sandbox.PackageName && (bool?)declared.Attribute(Sandbox.AndroidNs + "exported") != true
				&& !((bool?)declared.Attribute(Sandbox.AndroidNs + "grantUriPermissions") == true
					&& UriGrants.All.Any(g => g.Package == package && g.Uri == text && (g.Mode & ActivityFlags.GrantReadUriPermission) != 0)))
				throw new Java.Lang.SecurityException("Permission Denial: reading " + name + " uri " + text + " from " + package
					+ " requires the provider be exported, or grantUriPermission()");
			return Provider(name).OpenFile(uri, "r").FileDescriptor.Stream;
		}

		// The app's provider class the manifest names ("<package>.Class", ".Class": the class's own name is its end),
		// created and told OnCreate on first use.
		static ContentProvider Provider(string name)
		{
			lock (_providers)
			{
				if (!_providers.TryGetValue(name, out ContentProvider provider))
				{
					string className = name.Substring(name.LastIndexOf('.') + 1);
					provider = (ContentProvider)Activator.CreateInstance(Sandbox.AppTypes
						.First(t => t.Name == className && typeof(ContentProvider).IsAssignableFrom(t)));
					provider.OnCreate();
					_providers[name] = provider;
				}
				return provider;
			}
		}
	}
}
