using System.Collections.Generic;
using Stubs;
using Xunit;

namespace BriroVia.Tests
{
	// What the sibling apps send (issue 17), played by the device: a launch at a room.
	public class SiblingTests
	{
		[Fact]
		public void LaunchDataRoom40OpensTheRoomAtGrid40WithNoTitleScreen()
		{
			Device device = Play.Start(extras: new Dictionary<string, string> { ["launchData"] = "room/4/0" });

			DollHouseViewController controller = DHHouse.Controller;
			Assert.False(controller.StartViewController.Paused);
			DHRoom room = controller.CurrentRoomView.Room;
			Assert.Equal((4, 0), (room.RoomNumFromLeft, room.RoomNumFromGround));
			var screen = device.Screen();
			Assert.Contains(screen, i => i.Node == controller.CurrentRoomView.Sprite && i.ScreenFrame.Size.Width == 1024);
			Assert.DoesNotContain(screen, i => i.TextureName == "start_store_button.png");

			Play.Quit(device);
		}
	}
}
