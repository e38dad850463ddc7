using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using CocosSharp;
using Microsoft.Xna.Framework.Graphics;
using Stubs;
using Xunit;

namespace BriroVia.Tests
{
	// Multiplayer: this test's device and a peer device, a child process with its own data folder fed
	// commands on its standard input, both with the same mpc setting on a free loopback port. The peer starts
	// first and listens, so when both show the same room it is the room server and this device its client.
	public class MultiplayerTests
	{
		[Fact]
		public void InTheKitchenTheServersDragAndWeatherShowOnTheClientUntilItLeaves()
		{
			using Peer peer = new Peer("room/4/0");
			Device device = peer.Join();
			Assert.True(MPCHandler.Singleton().IsRoomClient);

			// The peer drags the apple: its finger shows here and the apple follows.
			peer.Send("drag 320 580 520 480 2");
			Assert.True(peer.Until(device, () => Shows(device, "finger.png")), "no finger for the peer's touch");
			Assert.True(peer.Until(device, () => !Shows(device, "finger.png") && Apple(device).Origin.X > 450), "the apple stayed at " + Apple(device));

			// The peer picks the night: the moon shows here.
			peer.Send("tap 213 40");
			peer.Send("wait 1");
			peer.Send("tap 213 108");
			Assert.True(peer.Until(device, () => Shows(device, "moon.png") && !Shows(device, "day.png")), "the weather stayed");

			// The peer leaves the app: the connected icon leaves the screen here.
			peer.Send("background");
			Assert.True(peer.Until(device, () => !device.Screen().Any(i => i.TextureName?.StartsWith("connect") == true
				&& i.ScreenFrame.Origin.X + i.ScreenFrame.Size.Width > 0)), "the connect icon stayed");
			Assert.False(MPCHandler.Singleton().Connected);
			Play.Quit(device);
		}

		[Fact]
		public void InTheLivingRoomTheClientsSwitchAndTheServersChalkShowOnBoth()
		{
			using Peer peer = new Peer("room/3/0");
			Device device = peer.Join();

			// This device, the client, switches the light off: the darkness covers the room on both devices.
			device.Tap(140, 330);
			Assert.True(peer.Until(device, () => Shows(device, "darkness.png")), "no darkness here");
			Assert.Contains("darkness.png", peer.Screen(device));

			// The peer draws a line on the blackboard: the chalk shows on this device's board.
			Assert.Equal(0, Chalk(device));
			peer.Send("drag 700 250 800 300 1");
			Assert.True(peer.Until(device, () => Chalk(device) > 0), "no chalk on the board");
			Play.Quit(device);
		}

		// The peer device, started on the room given (a sibling's launchData), listening on a free port.
		sealed class Peer : IDisposable
		{
			readonly Process process;
			readonly StringBuilder output = new StringBuilder();
			readonly Dictionary<string, string> extras = new Dictionary<string, string>();

			public Peer(string room)
			{
				var free = new TcpListener(IPAddress.Loopback, 0);
				free.Start();
				extras["mpc"] = "127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port;
				extras["launchData"] = room;
				free.Stop();
				var start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true };
				start.ArgumentList.Add(typeof(Device).Assembly.Location);
				start.ArgumentList.Add("--data");
				start.ArgumentList.Add(Directory.CreateTempSubdirectory("brirovia-peer-").FullName);
				foreach (var extra in extras)
				{
					start.ArgumentList.Add("--extra");
					start.ArgumentList.Add(extra.Key + "=" + extra.Value);
				}
				process = Process.Start(start);
				process.OutputDataReceived += (sender, e) => { lock (output) output.AppendLine(e.Data); };
				process.BeginOutputReadLine();
			}

			string Output { get { lock (output) return output.ToString(); } }

			public void Send(string command) => process.StandardInput.WriteLine(command);

			// This device joins the peer once it listens: both show the connected icon.
			public Device Join()
			{
				for (int i = 0; i < 120 && !Output.Contains("MPC: waiting for the peer"); i++)
				{
					Send("wait 0.5");
					System.Threading.Thread.Sleep(500);
				}
				Device device = Play.Start(null, extras);
				Assert.True(Until(device, () => device.Screen().Any(i => i.TextureName == "connected-icon.png" && i.ScreenFrame.Origin.X > -1)),
					"no connected icon here");
				Assert.True(Until(device, () => Regex.IsMatch(Screen(device), @"DHButton +0 +0 +60 +60  connected-icon.png")), "no connected icon on the peer");
				return device;
			}

			// The peer's screen, while this device plays on.
			public string Screen(Device device)
			{
				int start = Output.Length;
				Send("screen");
				Func<int> end = () => Output.IndexOf("> screen", start) is int s && s >= 0 ? Output.IndexOf("\n> ", s) : -1;
				Assert.True(Until(device, () => end() > 0));
				return Output.Substring(start, end() - start);
			}

			// Runs the frames of both devices until the condition holds, at most the seconds given.
			public bool Until(Device device, Func<bool> condition, double seconds = 30)
			{
				for (double waited = 0; !condition() && waited < seconds; waited += 0.1)
				{
					Send("wait 0.1");
					device.Wait(0.1);
				}
				return condition();
			}

			public void Dispose()
			{
				if (process.HasExited)
					return;
				process.Kill();
				process.WaitForExit();
			}
		}

		static bool Shows(Device device, string image) => device.Screen().Any(i => i.TextureName == image);

		static CCRect Apple(Device device) => device.Screen().Single(i => i.TextureName == "apple.png").ScreenFrame;

		// Chalk on the blackboard's picture on screen: its light pixels.
		static int Chalk(Device device)
		{
			Texture2D picture = device.Screen().Select(i => i.Node).OfType<CCSprite>().Single(n => n.Texture.XNATexture != null
				&& Play.View<ObjectView>(n)?.Object.Name == "blackboard").Texture.XNATexture;
			var pixels = new byte[picture.Width * picture.Height * 4];
			picture.GetData(pixels);
			return Enumerable.Range(0, pixels.Length / 4).Count(i => pixels[i * 4] > 100);
		}
	}
}
