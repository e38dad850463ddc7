// Stand-in for BugSplatDotNetStandard: a crash report is written to the app log (logcat) as BugSplat would post it
// (database, application, version, description, user, the stack and the attachments); nothing is sent.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Android.Util;

namespace BugSplatDotNetStandard
{
	public class ExceptionPostOptions
	{
		public List<FileInfo> Attachments { get; } = new List<FileInfo>();
	}

	public class BugSplat
	{
		private readonly string database;
		private readonly string application;
		private readonly string version;

		public BugSplat(string database, string application, string version)
		{
			this.database = database;
			this.application = application;
			this.version = version;
		}

		public string Description { get; set; }

		public string User { get; set; }

		public List<FileInfo> Attachments { get; } = new List<FileInfo>();

		public Task Post(Exception ex, ExceptionPostOptions options = null)
		{
			return Post(ex.ToString(), options);
		}

		public Task Post(string stackTrace, ExceptionPostOptions options = null)
		{
			StringBuilder report = new StringBuilder();
			report.AppendLine($"report to database {database}: {application} {version}");
			report.AppendLine($"  description: {Description}");
			report.AppendLine($"  user: {User}");
			foreach (FileInfo f in Attachments.Concat(options?.Attachments ?? new List<FileInfo>()))
			{
				f.Refresh();
				report.AppendLine($"  attachment: {f.Name} ({(f.Exists ? f.Length + " bytes" : "missing")})");
			}
			report.Append("  stack: ").Append(stackTrace);
			Log.Debug("BugSplat", report.ToString());
			return Task.CompletedTask;
		}
	}
}
