using System.Linq;
using Stubs;
using Xunit;

namespace BriroVia.Tests
{
	// The door in the kitchen to the locked shop: its area check finds "stores" unpaid, so the door is
	// blocked and a tap on it goes to the title with the store open instead of into the shop.
	public class DoorTests
	{
		[Fact]
		public void ATapOnTheShopDoorWhileUnpaidOpensTheStoreAndTheShopStaysLocked()
		{
			Device device = Play.Start();
			Play.Enter(device);
			DollHouseViewController controller = DHHouse.Controller;
			Play.Arrow(device, 993);    // the right arrow: the kitchen at grid (4,0)
			DHRoom kitchen = controller.CurrentRoomView.Room;
			Assert.Equal(4, kitchen.RoomNumFromLeft);

			Play.Tap(device, i => Play.View<ObjectView>(i.Node)?.Object.Name == "shop door");
			device.Wait(2);

			var screen = device.Screen();
			Assert.True(controller.StartViewController.Paused);
			Assert.Contains(screen, i => i.TextureName == "start_store_button.png");
			Assert.Contains(screen, i => i.TextureName == "purchase_close_button.png");
			Assert.Contains(screen, i => i.Text == "Stores");
			Assert.Same(kitchen, controller.CurrentRoomView.Room);
			Assert.DoesNotContain(screen, i => i.TextureName == "Rooms/shop.png");

			Play.Quit(device);
		}
	}
}
