// Stand-in for Mono.Android's android.app.backup (Android.App.Backup): the app's backup agent and the
// backup manager. This device has no backup transport: when the app says its data changed, the manager
// runs the manifest's backup agent at once and its helpers copy their files into the data folder's backup/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Content;
using Android.Runtime;

namespace Android.App.Backup
{
	[Register("android/app/backup/BackupAgent", DoNotGenerateAcw = true)]
	public abstract class BackupAgent : Context
	{
		protected BackupAgent() { }

		public virtual void OnCreate() { }

		internal abstract void Backup(string folder);
	}

	[Register("android/app/backup/BackupAgentHelper", DoNotGenerateAcw = true)]
	public class BackupAgentHelper : BackupAgent
	{
		readonly Dictionary<string, IBackupHelper> _helpers = new Dictionary<string, IBackupHelper>();

		public BackupAgentHelper() { }

		public void AddHelper(string keyPrefix, IBackupHelper helper) => _helpers[keyPrefix] = helper;

		internal override void Backup(string folder)
		{
			foreach (KeyValuePair<string, IBackupHelper> helper in _helpers)
				((SharedPreferencesBackupHelper)helper.Value).Backup(Path.Combine(folder, helper.Key));
		}
	}

	public interface IBackupHelper : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
	}

	[Register("android/app/backup/SharedPreferencesBackupHelper", DoNotGenerateAcw = true)]
	public class SharedPreferencesBackupHelper : Java.Lang.Object, IBackupHelper
	{
		readonly string[] _prefGroups;

		public SharedPreferencesBackupHelper(Context context, params string[] prefGroups) { _prefGroups = prefGroups; }

		internal void Backup(string folder)
		{
			Directory.CreateDirectory(folder);
			foreach (string group in _prefGroups)
			{
				string file = Path.Combine(Stubs.Sandbox.SharedPrefsFolder, group + ".xml");
				if (File.Exists(file))
					File.Copy(file, Path.Combine(folder, group + ".xml"), true);
			}
		}
	}

	[Register("android/app/backup/BackupManager", DoNotGenerateAcw = true)]
	public class BackupManager : Java.Lang.Object
	{
		public BackupManager(Context context) { }

		public virtual void DataChanged()
		{
			string agentName = (string)Stubs.Sandbox.Manifest.Root.Element("application")?.Attribute(Stubs.Sandbox.AndroidNs + "backupAgent");
			if (string.IsNullOrEmpty(agentName))
				return;
			// Android's name is "<package>.Class", ".Class" or a generated one; the class's own name is its end.
			string className = agentName.Substring(agentName.LastIndexOf('.') + 1);
			Type agentType = AppDomain.CurrentDomain.GetAssemblies()
				.Where(a => !a.IsDynamic && a.GetReferencedAssemblies().Any(r => r.Name == "Stubs"))
				.SelectMany(a => a.GetExportedTypes())
				.FirstOrDefault(t => t.Name == className && typeof(BackupAgent).IsAssignableFrom(t));
			if (agentType == null)
				return;
			var agent = (BackupAgent)Activator.CreateInstance(agentType);
			agent.OnCreate();
			agent.Backup(Path.Combine(Stubs.Sandbox.DataFolder, "backup"));
		}
	}
}
