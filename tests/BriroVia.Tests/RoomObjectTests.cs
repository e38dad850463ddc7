using System.Linq;
using Stubs;
using Xunit;

namespace BriroVia.Tests
{
	// The objects of issue 15 that reach the house's jobs: holders, particles, room music, TV video, gas prices.
	public class RoomObjectTests
	{
		// Play entered in the living room, then the right arrow to the kitchen at grid (4,0).
		static Device Kitchen()
		{
			Device device = Play.Start();
			Play.Enter(device);
			device.Tap(993, 300);
			device.Wait(2);
			Assert.Equal(4, DHHouse.Controller.CurrentRoomView.Room.RoomNumFromLeft);
			return device;
		}

		static ObjectView Find(string name) => DHHouse.Controller.CurrentRoomView.FindObjectViewWithName(name);

		[Fact]
		public void SkatesTakenOffTheHookHangBackOnIt()
		{
			Device device = Kitchen();
			DHObject hook = Find("hook").Object, skates = Find("skates").Object;

			device.Drag(920, 300, 600, 600);
			device.Wait(2);
			Assert.Null(skates.held_by);
			device.Drag(600, 540, 920, 335, 2);    // slowly, so it is not thrown; a dragged thing rides above the finger
			device.Wait(1);

			Assert.Same(hook, skates.held_by);
			Assert.Contains(skates, hook.GetObjectsOn("hook") as Claunia.PropertyList.NSArray);
			Assert.Contains("creating sfx instance hanger.ogg", device.Log);    // its sound is shipped
			Play.Quit(device);
		}

		[Fact]
		public void TheSinksDropsFall()
		{
			Device device = Kitchen();
			ObjectView sink = Find("sink");

			var drops = device.Screen().Where(i => i.Node is SinkParticle).ToList();
			Assert.NotEmpty(drops);
			Assert.All(drops, i => Assert.Same(sink, Play.View<ObjectView>(i.Node)));
			var before = drops.ToDictionary(i => i.Node, i => i.ScreenFrame.Origin.Y);
			device.Wait(1 / 60.0);

			var after = device.Screen().Where(i => before.ContainsKey(i.Node)).ToList();
			Assert.Contains(after, i => i.ScreenFrame.Origin.Y > before[i.Node]);
			Assert.Contains("creating sfx instance water.ogg", device.Log);    // the running water
			Play.Quit(device);
		}

		[Fact]
		public void TheKitchensMusicPlaysInItAndStopsOnLeaving()
		{
			Device device = Kitchen();
			var stage = (StageView)DHHouse.Controller.CurrentRoomView.superview;
			AVAudioPlayer music = stage.BackgroundSound;
			Assert.Equal("kitchen-music.ogg", music.SoundFile);
			Assert.True(music.IsPlaying);

			device.Tap(30, 300);    // the left arrow, back to the living room
			device.Wait(3);

			Assert.Equal(3, DHHouse.Controller.CurrentRoomView.Room.RoomNumFromLeft);
			Assert.False(music.IsPlaying);
			Assert.Equal("silence.ogg", stage.BackgroundSound.SoundFile);
			Play.Quit(device);
		}
	}
}
