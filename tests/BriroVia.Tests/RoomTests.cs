using System.IO;
using System.Linq;
using CocosSharp;
using Stubs;
using Xunit;

namespace BriroVia.Tests
{
	// Moving about the house: the arrows and a drop past a room's edge change rooms, the
	// paid shop stays shut; the title screen comes back and starts play again.
	public class RoomTests
	{
		// The frame of the room shown: the full screen in play, the small picture on the title.
		static CCRect Picture(Device device)
		{
			return device.Screen().Single(i => i.Node == DHHouse.Controller.CurrentRoomView.Sprite).ScreenFrame;
		}

		[Fact]
		public void ArrowsAndDropsPastTheEdgeChangeRoomsButNotIntoTheLockedShop()
		{
			Device device = Play.Start();
			Play.Enter(device);
			Assert.Equal((3, 0), Play.Room());
			Play.Arrow(device, 993);
			Assert.Equal((4, 0), Play.Room());
			Play.Arrow(device, 29);
			Assert.Equal((3, 0), Play.Room());
			Play.Arrow(device, 993);

			// The apple dropped on the kitchen's left edge goes with the player to the living room's right edge.
			device.Drag(320, 580, 5, 580, 1);
			Play.Arrived(device);
			Assert.Equal((3, 0), Play.Room());
			Assert.InRange(Play.Object(device, "apple").ScreenFrame.Origin.X, 900, 1024);

			// The shop at (5,0) needs the "stores" area, unpaid here: its arrow leads elsewhere.
			Play.Arrow(device, 993);
			Assert.Equal((4, 0), Play.Room());
			Play.Arrow(device, 993);
			Assert.NotEqual((5, 0), Play.Room());
			Play.Quit(device);
		}

		[Fact]
		public void TheBackButtonShowsTheHouseSmallOnTheTitleAndATapPlaysAgain()
		{
			var device = new Device(Directory.CreateTempSubdirectory("brirovia-test-").FullName);
			device.Start();

			// A tap on the title while the house loads (the spinner turns) does not start play.
			Play.Until(device, () => device.Screen().Any(i => i.TextureName == "spinner.png"));
			StartViewController title = DHHouse.Controller.StartViewController;
			device.Tap(765, 236);
			Play.Until(device, () => StartViewController.ReadyToStart);
			device.Wait(2);
			Assert.True(title.Paused, "started while loading");
			Assert.InRange(Picture(device).Size.Width, 370, 420);

			Play.Enter(device);
			Assert.Equal(1024, Picture(device).Size.Width);
			device.Tap(47, 40);
			device.Wait(1);
			Assert.True(title.Paused);
			CCRect picture = Picture(device);
			Assert.InRange(picture.Size.Width, 370, 420);
			Assert.InRange(picture.Origin.X + picture.Size.Width / 2, 760, 770);
			Assert.InRange(picture.Origin.Y + picture.Size.Height / 2, 231, 241);
			Assert.Contains(device.Screen(), i => i.TextureName == "start_store_button.png");

			Play.Enter(device);
			Assert.Equal(1024, Picture(device).Size.Width);
			Play.Quit(device);
		}
	}
}
