using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace BriroVia.Tests
{
	// The services a start reaches: analytics and the backup of the preferences.
	public class ServicesTests
	{
		// The house asks for a backup once per process (its constructor checks the sibling apps), so this start is
		// the README's: the device program in a process of its own.
		[Fact]
		public void TheStartSendsAppStartedAndBacksUpThePreferences()
		{
			string data = Directory.CreateTempSubdirectory("brirovia-test-").FullName;
			var start = new ProcessStartInfo(Path.Combine(AppContext.BaseDirectory, "Device"), "--data " + data)
			{
				RedirectStandardInput = true,
				RedirectStandardOutput = true,
			};
			using Process device = Process.Start(start);
			device.StandardInput.Write("wait 3\nquit\n");
			device.StandardInput.Close();
			string log = device.StandardOutput.ReadToEnd();
			Assert.True(device.WaitForExit(30000));
			Assert.Equal(0, device.ExitCode);

			Assert.Contains("D/AppCenter: Analytics event: App Started", log);

			// PrefsBackupAgent's helper (key "old") keeps the preference files "old" and "brirovia" that exist.
			string prefs = Path.Combine(data, "shared_prefs"), backup = Path.Combine(data, "backup", "old");
			Assert.True(File.Exists(Path.Combine(backup, "old.xml")));
			foreach (string file in Directory.GetFiles(backup))
			{
				Assert.Contains(Path.GetFileName(file), new[] { "old.xml", "brirovia.xml" });
				Assert.Equal(File.ReadAllText(Path.Combine(prefs, Path.GetFileName(file))), File.ReadAllText(file));
			}
		}
	}
}
