using System.Linq;
using Claunia.PropertyList;
using CocosSharp;
using Stubs;
using Xunit;

namespace BriroVia.Tests
{
	// What the player does with the house's objects: the weather button, a switch, a drop on
	// the bin, the clock's hands, the ball's fall.
	public class ObjectTests
	{
		static CCRect Frame(Device device, string name)
		{
			return Play.Object(device, name).ScreenFrame;
		}

		static CCPoint Middle(CCRect frame)
		{
			return new CCPoint(frame.Origin.X + frame.Size.Width / 2, frame.Origin.Y + frame.Size.Height / 2);
		}

		static void TapImage(Device device, string image)
		{
			Play.Tap(device, device.Screen().First(i => i.TextureName == image).ScreenFrame);
			device.Wait(0.6);
		}

		// Play in the living room at (3,0), or in the kitchen at (4,0) to its right.
		static Device InPlay()
		{
			Device device = Play.Start();
			Play.Enter(device);
			return device;
		}

		static Device InTheKitchen()
		{
			Device device = InPlay();
			Play.Arrow(device, 993);
			Assert.Equal((4, 0), Play.Room());
			return device;
		}

		[Fact]
		public void EachWeatherIconSetsDayRainAndSnowAsTheSaveHoldsThem()
		{
			Device device = InPlay();
			var icons = new (string image, bool day, bool rain, bool snow)[] { ("rain-icon.png", true, true, false),
				("snow-icon.png", true, false, true), ("moon.png", false, false, false), ("rain-moon-icon.png", false, true, false),
				("day.png", true, false, false), ("snow-moon-icon.png", false, false, true) };
			string shown = device.Screen().Single(i => icons.Any(c => c.image == i.TextureName)).TextureName;
			foreach (var icon in icons)
			{
				TapImage(device, shown);    // the button shows the weather's icon; a tap opens all six
				Assert.Equal(6, device.Screen().Count(i => icons.Any(c => c.image == i.TextureName)));
				TapImage(device, icon.image);
				shown = device.Screen().Single(i => icons.Any(c => c.image == i.TextureName)).TextureName;
				Assert.Equal(icon.image, shown);
				Assert.Equal((icon.day, icon.rain, icon.snow), (DHHouse.Day, DHHouse.Rain, DHHouse.Snow));
			}

			Play.SaveDue(device);
			int log = device.Log.Length;
			device.Background();
			Play.Saved(device, log);
			NSDictionary save = Play.Save(device);
			Assert.Equal((false, false, true), ((bool)save["day"].ToObject(), (bool)save["rain"].ToObject(), (bool)save["snow"].ToObject()));
			Play.Quit(device);
		}

		[Fact]
		public void TheLightSwitchTurnsTheRoomDarkAndLightAgain()
		{
			Device device = InPlay();
			CCPoint light = Middle(Frame(device, "switch"));
			Assert.DoesNotContain(device.Screen(), i => i.TextureName == "darkness.png");

			device.Tap(light.X, light.Y);
			device.Wait(0.5);
			CCRect dark = device.Screen().Single(i => i.TextureName == "darkness.png").ScreenFrame;
			Assert.Equal(new[] { 0f, 0f, 1024f, 768f }, new[] { dark.Origin.X, dark.Origin.Y, dark.Size.Width, dark.Size.Height });

			device.Tap(light.X, light.Y);
			device.Wait(0.5);
			Assert.DoesNotContain(device.Screen(), i => i.TextureName == "darkness.png");
			Play.Quit(device);
		}

		[Fact]
		public void TheAppleDroppedOnTheFloorLiesThereAndOnTheBinIsTakenAway()
		{
			Device device = InTheKitchen();
			Assert.Equal(new CCPoint(300, 560), Frame(device, "apple").Origin);

			// No interaction on the floor: the apple is put down where it is let go.
			device.Drag(320, 580, 520, 640, 1);
			device.Wait(0.5);
			CCRect apple = Frame(device, "apple");
			Assert.InRange(Middle(apple).X, 500, 540);
			Assert.InRange(apple.Origin.Y + apple.Size.Height, 560, 740);    // on the kitchen's floor

			// The bin's interaction takes it (and with reset_items on the house puts it back in its place).
			CCRect bin = Frame(device, "bin");
			device.Drag(Middle(apple).X, Middle(apple).Y, Middle(bin).X, Middle(bin).Y + 50, 1);
			device.Wait(0.5);
			Assert.Equal(new CCPoint(300, 560), Frame(device, "apple").Origin);
			Play.Quit(device);
		}

		[Fact]
		public void TheClocksSecondHandMovesInASecond()
		{
			Device device = InPlay();
			CCRect before = Frame(device, "second hand");
			device.Wait(1);
			Assert.NotEqual(before, Frame(device, "second hand"));
			Play.Quit(device);
		}

		[Fact]
		public void TheBallLetGoInTheAirFallsToTheFloor()
		{
			Device device = InPlay();
			CCRect ball = Frame(device, "ball");
			device.Drag(Middle(ball).X, Middle(ball).Y, Middle(ball).X, 300, 1);
			Assert.True(Frame(device, "ball").Origin.Y < 400, "the ball was not lifted");
			// it bounces: it touches the floor a frame at a time, so each frame is looked at
			Play.Until(device, () => Frame(device, "ball").Origin.Y >= ball.Origin.Y - 5, 3, 1 / 60.0);
			Play.Quit(device);
		}
	}
}
