using System.Linq;
using Stubs;
using Xunit;

namespace BriroVia.Tests
{
	// The map: the map button shows the jump map with its markers; a free marker jumps to its room,
	// the marker of a paid area that is not bought goes to the area's free room, for the stores the living room.
	public class MapTests
	{
		// Play in the living room at grid (3,0), or in the kitchen at (4,0), with the map open.
		static Device MapIn(bool kitchen)
		{
			Device device = Play.Start();
			Play.Enter(device);
			if (kitchen)
			{
				Play.Arrow(device, 993);    // the right arrow
				Assert.Equal(4, DHHouse.Controller.CurrentRoomView.Room.RoomNumFromLeft);
			}
			device.Tap(130, 40);     // the map button
			device.Wait(2);
			return device;
		}

		[Fact]
		public void AFreeMarkerJumpsToItsRoom()
		{
			Device device = MapIn(kitchen: false);
			var screen = device.Screen();
			Assert.Contains(screen, i => i.TextureName == "jump-map.jpg");
			Assert.Equal(10, screen.Count(i => i.TextureName == "map-marker-blocked.png"));

			Play.Tap(device, i => i.TextureName == "map-marker.png");
			device.Wait(4);

			DHRoom room = DHHouse.Controller.CurrentRoomView.Room;
			Assert.Equal((4, 0), (room.RoomNumFromLeft, room.RoomNumFromGround));
			screen = device.Screen();
			Assert.Contains(screen, i => i.TextureName == "Rooms/kitchen.png" && i.ScreenFrame.Origin.X == 0 && i.ScreenFrame.Size.Width == 1024);
			Assert.DoesNotContain(screen, i => i.TextureName == "jump-map.jpg");
			Play.Quit(device);
		}

		[Fact]
		public void TheUnpaidStoresMarkerGoesToTheStoresFreeRoomNotTheShop()
		{
			Device device = MapIn(kitchen: true);

			Play.Tap(device, i => i.TextureName == "map-marker-blocked.png" && Play.View<DHButton>(i.Node).Tag == 15);
			device.Wait(4);

			DHRoom room = DHHouse.Controller.CurrentRoomView.Room;
			Assert.Equal((3, 0), (room.RoomNumFromLeft, room.RoomNumFromGround));
			var screen = device.Screen();
			Assert.Contains(screen, i => i.TextureName == "Rooms/living.png");
			Assert.DoesNotContain(screen, i => i.TextureName == "Rooms/shop.png");
			Play.Quit(device);
		}
	}
}
