using System;
using System.IO;
using System.Linq;
using NAudio.Wave;
using Stubs;
using Xunit;

namespace BriroVia.Tests
{
	// The microphone: unpaid, the school stays closed; in the school room, bought by the test's
	// call, the game's microphone level follows what the device's microphone hears.
	public class MicrophoneTests
	{
		[Fact]
		public void TheSchoolsMicrophoneLevelFollowsTheWavsLoudness()
		{
			// a quarter of a second of a loud tone, then of a quiet one (the microphone hears it over and over)
			string wav = Path.Combine(Directory.CreateTempSubdirectory("brirovia-mic-").FullName, "loud-quiet.wav");
			using (var writer = new WaveFileWriter(wav, new WaveFormat(8000, 16, 1)))
			{
				float[] samples = Enumerable.Range(0, 4000).Select(i => (i < 2000 ? 0.5f : 0.01f) * MathF.Sin(i * 0.3f)).ToArray();
				writer.WriteSamples(samples, 0, samples.Length);
			}
			Device device = Play.Start(microphone: wav);

			// Unpaid: the school's blocked marker leads to the school's free room 39, and its arrow stays there.
			Play.Enter(device);
			device.Tap(130, 40);    // the map
			device.Wait(2);
			Play.Tap(device, i => i.TextureName == "map-marker-blocked.png" && Play.View<DHButton>(i.Node).Tag == 39);
			device.Wait(5);
			Assert.Equal(39, DHHouse.Controller.CurrentRoomView.Room.oid);
			int log = device.Log.Length;
			Play.Arrow(device, 993);
			Assert.Contains("moving to room school_outside.png", device.Log.Substring(log));
			Assert.Equal(39, DHHouse.Controller.CurrentRoomView.Room.oid);
			Assert.Equal(0, DHHouse.SharedDHHouse().MicLevel);
			Play.Until(device, () => !DHHouse.Controller.IsRoomMoving());

			// Bought by the test's call, the arrow from the free room enters the school.
			Play.Tap(device, i => i.TextureName == "back_start_button.png");
			device.Wait(3);
			RevenueCatJavaSide.LetNextPurchaseSucceed("access_school");
			Play.Tap(device, i => i.TextureName == "start_store_button.png");
			device.Wait(3);
			PurchaseTests.Buy(device, "School");
			device.Dialog(0);    // the added purchase
			Play.Tap(device, i => i.TextureName == "purchase_close_button.png");
			device.Wait(1);
			Play.Enter(device);
			Play.Arrow(device, 993);
			Assert.Equal(49, DHHouse.Controller.CurrentRoomView.Room.oid);

			var levels = Enumerable.Range(0, 20).Select(_ => { device.Wait(0.05); return DHHouse.SharedDHHouse().MicLevel; }).ToList();
			Assert.InRange(levels.Max(), 0.25f, 0.4f);     // the loud tone: 0.5 / sqrt(2)
			Assert.InRange(levels.Min(), 0f, 0.02f);       // the quiet one
			Play.Quit(device);
		}
	}
}
