using System.Linq;
using CocosSharp;
using Microsoft.Xna.Framework.Graphics;
using Stubs;
using Xunit;

namespace BriroVia.Tests
{
	// The room objects that reach the house's jobs: holders, particles, room music, TV video, gas prices.
	public class RoomObjectTests
	{
		// Play entered in the living room, then the right arrow to the kitchen at grid (4,0).
		static Device Kitchen()
		{
			Device device = Play.Start();
			Play.Enter(device);
			Play.Arrow(device, 993);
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

		[Fact]
		public void ATapOnTheTvPlaysItsVideo()
		{
			Device device = Play.Start();
			Play.Enter(device);
			ObjectView tv = Find("tv");
			// The TV as the screen draws it (it clips its video to itself): how many of its pixels show something.
			int Shown()
			{
				var drawn = (CCSprite)device.Screen().Single(i => Play.View<ObjectView>(i.Node) == tv).Node;
				var pixels = new byte[drawn.Texture.PixelsWide * drawn.Texture.PixelsHigh * 4];
				drawn.Texture.XNATexture.GetData(pixels);
				return Enumerable.Range(0, pixels.Length / 4).Count(p => pixels[p * 4 + 3] > 0);
			}
			Assert.Equal(0, Shown());    // off: its blank art

			device.Tap(560, 475);
			device.Wait(1);

			var frame = (Texture2D)tv.Object.TempObject("tex");
			Assert.Equal(new[] { 64, 48 }, new[] { frame.Width, frame.Height });    // the stream's picture size
			Assert.InRange(Shown(), 120 * 88, 120 * 90);    // the video fills the TV (to the pixel rows it rounds to)
			CCRect shown = device.Screen().Single(i => Play.View<ObjectView>(i.Node) == tv).ScreenFrame;
			Assert.Equal(new[] { tv.Frame.origin.X, tv.Frame.origin.Y, tv.Frame.size.Width, tv.Frame.size.Height },
				new[] { shown.Origin.X, shown.Origin.Y, shown.Size.Width, shown.Size.Height });    // over the TV
			device.Tap(560, 475);
			device.Wait(0.5);
			Assert.Equal(0, Shown());    // off again
			Play.Quit(device);
		}

		[Fact]
		public void ThePriceDisplayShowsTheFallbackGasPrice()
		{
			Device device = Kitchen();

			// The download of today's prices fails here: the display shows the game's own price at its priceidx.
			var price = device.Screen().Single(i => i.Text != null && Play.View<ObjectView>(i.Node) == Find("price display"));
			Assert.Equal("3.920", price.Text);
			Play.Quit(device);
		}
	}
}
