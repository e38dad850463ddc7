using System;
using System.IO;
using System.Linq;
using NAudio.Wave;
using Stubs;
using Xunit;

namespace BriroVia.Tests
{
	// The microphone (issue 16): in the school room, bought by the test's call, the game's microphone level follows
	// what the device's microphone hears.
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
			RevenueCatJavaSide.LetNextPurchaseSucceed("access_school");
			Play.Tap(device, i => i.TextureName == "start_store_button.png");
			device.Wait(3);
			PurchaseTests.Buy(device, "School");
			device.Dialog(0);    // the added purchase
			Play.Tap(device, i => i.TextureName == "purchase_close_button.png");
			device.Wait(1);
			Play.Enter(device);
			device.Tap(130, 40);    // the map, and the school's marker
			device.Wait(2);
			Play.Tap(device, i => i.TextureName == "map-marker.png" && Play.View<DHButton>(i.Node).Tag == 39);
			for (int i = 0; i < 10 && DHHouse.Controller.CurrentRoomView.Room.oid != 39; i++)
				device.Wait(0.5);
			Assert.Equal(39, DHHouse.Controller.CurrentRoomView.Room.oid);

			var levels = Enumerable.Range(0, 20).Select(_ => { device.Wait(0.05); return DHHouse.SharedDHHouse().MicLevel; }).ToList();
			Assert.InRange(levels.Max(), 0.25f, 0.4f);     // the loud tone: 0.5 / sqrt(2)
			Assert.InRange(levels.Min(), 0f, 0.02f);       // the quiet one
			Play.Quit(device);
		}
	}
}
