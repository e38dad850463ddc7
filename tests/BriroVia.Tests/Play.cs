using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Claunia.PropertyList;
using CocosSharp;
using Stubs;
using Xunit;

namespace BriroVia.Tests
{
	// What the tests share: a device started on the shipped data, play entered from the title, and the log check.
	static class Play
	{
		static Device last;

		// This machine has no route to the game's servers: the downloads fail and the game logs why.
		static readonly string[] offline = { "System.Net.WebException", "System.Net.Http.HttpRequestException", "System.Net.Sockets.SocketException" };

		// A device started on the data folder (a new one by default), with the extras on the launcher's intent and its
		// microphone hearing the WAV file, once the house has loaded behind the title and the picture has shrunk to its
		// place.
		public static Device Start(string data = null, IDictionary<string, string> extras = null, string microphone = null)
		{
			if (last != null)
				SavesDone(last);
			var device = new Device(data ?? Directory.CreateTempSubdirectory("brirovia-test-").FullName) { Microphone = microphone };
			device.Start(extras);
			last = device;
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

		// The device is closed; the save that closing starts on its own thread ends before the next start, as it does
		// on a phone; the log holds no exception but the failed downloads (a named one: the purchases log handler
		// writes an error as "…, Exception: " and the throwable, none for a refused purchase), and the one a test expects.
		public static void Quit(Device device, string expected = null)
		{
			int closed = device.Log.Length;
			device.Quit();
			Unlocked(device, closed, 3000);
			SavesDone(device);
			var thrown = Regex.Matches(device.Log, @"[\w.]+Exception\b").Select(m => m.Value).Distinct();
			Assert.All(thrown.Where(name => name != expected), name => Assert.Contains(name, offline));
		}

		// The saves the device's app started, each on a thread of its own, have ended (they write into its data folder
		// and read the app's state, which the next start sets anew).
		static void SavesDone(Device device)
		{
			for (int i = 0; i < 200 && Regex.Matches(device.Log, "lock pastedboard at").Count > Regex.Matches(device.Log, "unlock pastedboard").Count; i++)
				Thread.Sleep(50);
		}

		// A tap on the middle of the one drawn item that matches, or of a frame on screen.
		public static void Tap(Device device, Func<CCDrawnItem, bool> which)
		{
			Tap(device, device.Screen().Single(which).ScreenFrame);
		}

		public static void Tap(Device device, CCRect frame)
		{
			device.Tap(frame.Origin.X + frame.Size.Width / 2, frame.Origin.Y + frame.Size.Height / 2);
		}

		// Runs frames until the condition holds (at most the given seconds), looking at it each step of seconds.
		public static void Until(Device device, Func<bool> condition, double seconds = 10, double step = 0.05)
		{
			for (int i = 0; i < seconds / step && !condition(); i++)
				device.Wait(step);
			Assert.True(condition(), "still not so after " + seconds + " s");
		}

		// The saved house: files/savegame/savegame.plist, a gzipped plist.
		public static string SaveFile(Device device) => Path.Combine(device.DataFolder, "files", "savegame", "savegame.plist");

		public static NSDictionary Save(Device device)
		{
			using var data = new MemoryStream();
			using (var gzip = new GZipStream(File.OpenRead(SaveFile(device)), CompressionMode.Decompress))
				gzip.CopyTo(data);
			return (NSDictionary)PropertyListParser.Parse(data.ToArray());
		}

		// The game saves at most once in 5 s of the clock: waits until the last save is older.
		public static void SaveDue(Device device)
		{
			Until(device, () => DateTime.Now - File.GetLastWriteTime(SaveFile(device)) > TimeSpan.FromSeconds(5.2), 6);
		}

		// The save that leaving the app started (logged after log) runs on a thread of its own: waits until it has
		// unlocked the save folder again.
		public static void Saved(Device device, int log)
		{
			Assert.True(Unlocked(device, log, 5000));
		}

		static bool Unlocked(Device device, int log, int milliseconds)
		{
			return SpinWait.SpinUntil(() => device.Log.Substring(log).Contains("unlock pastedboard"), milliseconds);
		}

		// What the screen shows of the object with that name, and the grid position of the room shown.
		public static CCDrawnItem Object(Device device, string name)
		{
			return device.Screen().First(i => View<ObjectView>(i.Node)?.Object.Name == name);
		}

		public static (int left, int ground) Room()
		{
			DHRoom room = DHHouse.Controller.CurrentRoomView.Room;
			return (room.RoomNumFromLeft, room.RoomNumFromGround);
		}

		// Taps the arrow at x (29 left, 993 right) and waits until the room it leads to fills the screen alone.
		public static void Arrow(Device device, float x)
		{
			device.Tap(x, 300);
			Arrived(device);
		}

		public static void Arrived(Device device)
		{
			Until(device, () => device.Screen().Where(i => i.Node == View<RoomView>(i.Node)?.Sprite).ToList() is var rooms
				&& rooms.Count == 1 && rooms[0].Node == DHHouse.Controller.CurrentRoomView.Sprite && rooms[0].ScreenFrame.Size.Width == 1024);
			device.Wait(0.3);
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
