using System;
using System.Linq;
using Android.App;
using Stubs;
using Xunit;

namespace BriroVia.Tests
{
	// The paid path (issue 16), open only to a test's own call to the RevenueCat stand-in: the stores area bought
	// through the store page and the parental gate opens the shop.
	public class PurchaseTests
	{
		static readonly string[] digits = { "one", "two", "three", "four", "five", "six", "seven", "eight", "nine" };

		// Buys the product shown on the open store's page named title, through the parental gate.
		internal static void Buy(Device device, string title)
		{
			Play.Tap(device, i => i.Text == title && i.ScreenFrame.Origin.Y > 400);    // the product on the store
			device.Wait(2);
			Play.Tap(device, i => i.Text == "$2.99" && i.ScreenFrame.Origin.Y < 100);  // its buy button
			device.Wait(1);
			device.Dialog(0);    // "Ask a grown-up": OK
			device.Wait(1);
			// the gate asks for four numbers in words: "For grown-ups: tap these numbers"
			string words = device.Screen().Single(i => i.Text != null && i.Text.Split(',').Length == 4).Text;
			foreach (string word in words.Split(',').Select(w => w.Trim().ToLowerInvariant()))
			{
				string digit = (Array.IndexOf(digits, word) + 1).ToString();
				Play.Tap(device, i => i.Text == digit);
			}
			device.Wait(2);
		}

		[Fact]
		public void TheStoresBoughtAfterTheTestsCallOpenTheShopByTheArrowAndTheDoor()
		{
			Device device = Play.Start();
			RevenueCatJavaSide.LetNextPurchaseSucceed("access_stores");
			Play.Enter(device);
			DollHouseViewController controller = DHHouse.Controller;
			device.Tap(990, 300);    // the right arrow: the kitchen
			device.Wait(3);
			Play.Tap(device, i => Play.View<ObjectView>(i.Node)?.Object.Name == "shop door");    // unpaid: the store
			device.Wait(3);

			Buy(device, "Stores");

			// The game's success path: the alert of the added purchase, the store shows the area owned.
			Assert.Equal("Your account has been updated", AlertDialog.Showing?.Title);
			Assert.Equal("Stores", AlertDialog.Showing.Message.Trim());
			device.Dialog(0);
			device.Wait(1);
			var texts = device.Screen().Select(i => i.Text).Where(t => t != null).ToList();
			Assert.Equal("Owned", texts[texts.IndexOf("Stores") + 1]);    // in place of its price

			// The shop opens by the arrow from the kitchen, and by the kitchen's door.
			Play.Tap(device, i => i.TextureName == "purchase_close_button.png");
			device.Wait(1);
			Play.Enter(device);
			device.Tap(990, 300);
			device.Wait(3);
			Assert.Equal(5, controller.CurrentRoomView.Room.RoomNumFromLeft);
			Assert.Contains(device.Screen(), i => i.TextureName == "Rooms/shop.png" && i.ScreenFrame.Size.Width == 1024);
			device.Tap(35, 300);
			device.Wait(3);
			Play.Tap(device, i => Play.View<ObjectView>(i.Node)?.Object.Name == "shop door");
			device.Wait(3);
			Assert.Equal(5, controller.CurrentRoomView.Room.RoomNumFromLeft);
			Assert.False(controller.StartViewController.Paused);
			Play.Quit(device);
		}
	}
}
