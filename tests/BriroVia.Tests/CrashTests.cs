using System;
using System.IO;
using Stubs;
using Xunit;

namespace BriroVia.Tests
{
	// A crash on the main thread: the app's handlers store it in crash.txt, the next start posts it to
	// BugSplat and deletes it.
	public class CrashTests
	{
		[Fact]
		public void ACrashOnTheMainThreadIsPostedOnTheNextStart()
		{
			Device device = Play.Start();
			string crash = Path.Combine(device.DataFolder, "cache", "crash.txt");
			MainThread.Post(() => throw new InvalidOperationException("posted crash"));
			try
			{
				device.Wait(0.1);
				Assert.Fail("the posted exception did not escape the main thread");
			}
			catch (InvalidOperationException e)
			{
				device.Crash(e);    // as the device's program does before it prints FATAL and exits
			}
			Assert.Contains("posted crash", File.ReadAllText(crash));
			device.Quit();

			device = Play.Start(device.DataFolder);
			Assert.Contains("D/BugSplat: report to database BriroVia: myjalvivia", device.Log);
			Assert.Contains("stack: System.InvalidOperationException: posted crash", device.Log);
			Assert.False(File.Exists(crash));
			Play.Quit(device, "System.InvalidOperationException");
		}
	}
}
