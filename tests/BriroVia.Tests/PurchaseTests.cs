using System.Linq;
using Android.App;
using Stubs;
using Xunit;

namespace BriroVia.Tests
{
	// The paid path, open only to a test's own call to the RevenueCat stand-in: the stores area bought
	// through the store page and the parental gate opens the shop.
	public class PurchaseTests
	{
		// Buys the product shown on the open store's page named title, through the parental gate.
		internal static void Buy(Device device, string title)
		{
			Play.Tap(device, i => i.Text == title && i.ScreenFrame.Origin.Y > 400);    // the product on the store
			device.Wait(2);
			StoreTests.Buy(device, rightAnswer: true);
			device.Wait(2);
		}

		[Fact]
		public void TheStoresBoughtAfterTheTestsCallOpenTheShopByTheArrowAndTheDoor()
		{
			Device device = Play.Start();
			RevenueCatJavaSide.LetNextPurchaseSucceed("access_stores");
			Play.Enter(device);
			DollHouseViewController controller = DHHouse.Controller;
			Play.Arrow(device, 993);    // the right arrow: the kitchen
			Play.Tap(device, i => Play.View<ObjectView>(i.Node)?.Object.Name == "shop door");    // unpaid: the store
			device.Wait(3);

			Buy(device, "Stores");

			// The game's success path: the alert of the added purchase, the store shows the area owned.
			Assert.Equal("Your account has been updated", AlertDialog.Showing?.Title);
			Assert.Equal("Stores", AlertDialog.Showing.Message.Trim());
			device.Dialog(0);
			device.Wait(1);
			Assert.Equal(0x1070EB12u, DHHouse.SHA("stores"));    // the area's bought value
			var texts = device.Screen().Select(i => i.Text).Where(t => t != null).ToList();
			Assert.Equal("Owned", texts[texts.IndexOf("Stores") + 1]);    // in place of its price

			// The shop opens by the arrow from the kitchen, and by the kitchen's door.
			Play.Tap(device, i => i.TextureName == "purchase_close_button.png");
			device.Wait(1);
			Play.Enter(device);
			Play.Arrow(device, 993);
			Assert.Equal(5, controller.CurrentRoomView.Room.RoomNumFromLeft);
			Assert.Contains(device.Screen(), i => i.TextureName == "Rooms/shop.png" && i.ScreenFrame.Size.Width == 1024);
			Play.Arrow(device, 29);
			Play.Tap(device, i => Play.View<ObjectView>(i.Node)?.Object.Name == "shop door");
			device.Wait(3);
			Assert.Equal(5, controller.CurrentRoomView.Room.RoomNumFromLeft);
			Assert.False(controller.StartViewController.Paused);
			Play.Quit(device);
		}
	}
}
