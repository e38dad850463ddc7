// Stand-in for Mono.Android's android.content.pm (Android.Content.PM): the package manager of a device where
// only this app is installed (by hand, so without an installer); its package info comes from the manifest.
using System;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Runtime;
using Stubs;

namespace Android.Content.PM
{
	[Register("android/content/pm/PackageManager", DoNotGenerateAcw = true)]
	public class PackageManager : Java.Lang.Object
	{
		internal PackageManager() { }

		public virtual PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
		{
			CheckInstalled(packageName);
			XElement manifest = Sandbox.Manifest.Root;
			return new PackageInfo
			{
				PackageName = packageName,
				VersionName = (string)manifest.Attribute(Sandbox.AndroidNs + "versionName"),
				VersionCode = (int?)manifest.Attribute(Sandbox.AndroidNs + "versionCode") ?? 0,
			};
		}

		// This device has no system features beyond a plain tablet's (in particular it is no Chromebook).
		public virtual bool HasSystemFeature(string name) => false;

		// Installed by hand: no store installed it.
		public virtual string GetInstallerPackageName(string packageName)
		{
			CheckInstalled(packageName);
			return null;
		}

		// The launcher activity of the app (the [Activity] with MainLauncher = true); null for any other package.
		public virtual Intent GetLaunchIntentForPackage(string packageName)
		{
			if (packageName != Sandbox.PackageName)
				return null;
			Type launcher = AppDomain.CurrentDomain.GetAssemblies()
				.Where(a => !a.IsDynamic && a.GetReferencedAssemblies().Any(r => r.Name == "Stubs"))
				.SelectMany(a => a.GetExportedTypes())
				.FirstOrDefault(t => t.GetCustomAttribute<Android.App.ActivityAttribute>()?.MainLauncher == true);
			return launcher == null ? null : new Intent(Android.App.Application.Context, launcher);
		}

		static void CheckInstalled(string packageName)
		{
			if (packageName != Sandbox.PackageName)
				throw new NameNotFoundException(packageName);
		}

		public class NameNotFoundException : Java.Lang.Exception
		{
			public NameNotFoundException(string name) : base(name) { }
		}
	}

	public class PackageInfo : Java.Lang.Object
	{
		public string PackageName { get; set; }
		public string VersionName { get; set; }
		public int VersionCode { get; set; }
	}

	[Flags]
	public enum PackageInfoFlags
	{
	}

	[Flags]
	public enum ConfigChanges
	{
		Orientation = 0x80,
		ScreenSize = 0x400,
	}
}
