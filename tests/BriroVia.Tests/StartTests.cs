using System.IO;
using System.Linq;
using CocosSharp;
using Stubs;
using Xunit;

// The app, the sandbox and the engine are one per process (as on a phone): tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BriroVia.Tests
{
	// The program's start: the device starts the launcher activity on the shipped data, the house
	// loads behind the title screen, and a tap on the house picture starts play in the room at grid (3,0).
	public class StartTests
	{
		[Fact]
		public void TapOnTheHousePictureStartsPlayInTheRoomAtGrid30()
		{
			Device device = Play.Start();

			// The title screen: the house is loaded and shown as a small tilted picture at (765, 236).
			DollHouseViewController controller = DHHouse.Controller;
			StartViewController title = controller.StartViewController;
			Assert.True(StartViewController.ReadyToStart);
			Assert.True(title.Paused);
			DHRoom room = controller.CurrentRoomView.Room;
			Assert.Equal(3, room.RoomNumFromLeft);
			Assert.Equal(0, room.RoomNumFromGround);
			var screen = device.Screen();
			Assert.Contains(screen, i => i.TextureName == "start_background.png");
			Assert.Contains(screen, i => i.TextureName == "start_store_button.png");
			CCRect picture = screen.Single(i => i.Node == controller.CurrentRoomView.Sprite).ScreenFrame;
			Assert.InRange(picture.Size.Width, 370, 420);    // 1024 * 0.366, tilted by 3.6 degrees
			Assert.InRange(picture.Origin.X + picture.Size.Width / 2, 760, 770);
			Assert.InRange(picture.Origin.Y + picture.Size.Height / 2, 231, 241);

			device.Tap(765, 236);
			device.Wait(2);

			// Play: the room at grid (3,0) fills the screen with its objects, the title's controls are gone.
			Assert.False(title.Paused);
			Assert.Same(room, controller.CurrentRoomView.Room);
			screen = device.Screen();
			CCRect full = screen.Single(i => i.Node == controller.CurrentRoomView.Sprite).ScreenFrame;
			Assert.Equal(new[] { 0f, 0f, 1024f, 768f }, new[] { full.Origin.X, full.Origin.Y, full.Size.Width, full.Size.Height });
			Assert.DoesNotContain(screen, i => i.TextureName == "start_store_button.png");
			var objects = screen.Where(i => Play.View<ObjectView>(i.Node)?.Object.Room == room).ToList();
			Assert.Subset(objects.Select(i => Play.View<ObjectView>(i.Node).Object.Name).ToHashSet(),
				new[] { "switch", "clock", "minute hand", "second hand", "blackboard", "ball" }.ToHashSet());
			Assert.All(objects, i => Assert.True(i.ScreenFrame.Origin.X >= 0 && i.ScreenFrame.Origin.X < 1024
				&& i.ScreenFrame.Origin.Y >= 0 && i.ScreenFrame.Origin.Y < 768, i.TextureName + " is off screen"));

			Play.Quit(device);
		}
	}
}
