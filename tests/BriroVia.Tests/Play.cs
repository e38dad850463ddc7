using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using CocosSharp;
using Stubs;
using Xunit;

namespace BriroVia.Tests
{
	// What the tests share: a device started on the shipped data, play entered from the title, and the log check.
	static class Play
	{
		// This machine has no route to the game's servers: the downloads fail and the game logs why.
		static readonly string[] offline = { "System.Net.WebException", "System.Net.Http.HttpRequestException", "System.Net.Sockets.SocketException" };

		// A device started on the data folder (a new one by default), with the extras on the launcher's intent,
		// once the house has loaded behind the title and the picture has shrunk to its place.
		public static Device Start(string data = null, IDictionary<string, string> extras = null)
		{
			var device = new Device(data ?? Directory.CreateTempSubdirectory("brirovia-test-").FullName);
			device.Start(extras);
			for (int i = 0; i < 60 && !StartViewController.ReadyToStart; i++)
				device.Wait(0.5);
			Assert.True(StartViewController.ReadyToStart, "the house did not load");
			device.Wait(2);
			return device;
		}

		// A tap on the title's house picture: play in the room shown.
		public static void Enter(Device device)
		{
			device.Tap(765, 236);
			device.Wait(2);
			Assert.False(DHHouse.Controller.StartViewController.Paused);
		}

		// The device is closed; the log holds no exception but the failed downloads.
		public static void Quit(Device device)
		{
			device.Quit();
			var thrown = Regex.Matches(device.Log, @"[\w.]*Exception\b").Select(m => m.Value).Distinct();
			Assert.All(thrown, name => Assert.Contains(name, offline));
		}

		// The app's view that drew a node: the node or its nearest parent of that type.
		public static T View<T>(CCNode node) where T : CCNode
		{
			while (node != null && !(node is T))
				node = node.Parent;
			return (T)node;
		}
	}
}
