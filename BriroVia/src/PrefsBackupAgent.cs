/*
 * Backs up the shared preference files named old and brirovia through Android's backup service.
 */
using Android.App;
using Android.App.Backup;

namespace BriroVia
{
	public class PrefsBackupAgent : BackupAgentHelper
	{
		public override void OnCreate ()
		{
			var helper = new SharedPreferencesBackupHelper (this, "old", "brirovia");
			AddHelper ("old", helper);
			base.OnCreate ();
		}
	}
}
