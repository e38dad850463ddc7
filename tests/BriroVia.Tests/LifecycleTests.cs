using System.IO;
using System.Linq;
using Claunia.PropertyList;
using CocosSharp;
using Stubs;
using Xunit;

namespace BriroVia.Tests
{
	// The house outlives the app: leaving and coming back, a restart on the same data, and
	// the title's reset.
	public class LifecycleTests
	{
		// The kitchen: the right arrow from the living room at (3,0).
		static void Kitchen(Device device)
		{
			Play.Arrow(device, 993);
			Assert.Equal((4, 0), Play.Room());
		}

		static CCPoint Place(Device device, string name)
		{
			return Play.Object(device, name).ScreenFrame.Origin;
		}

		// In play, the apple dragged from its place in the kitchen (300, 560) to the floor further right.
		static CCPoint MoveTheApple(Device device)
		{
			Play.Enter(device);
			Kitchen(device);
			device.Drag(320, 580, 520, 640, 1);
			device.Wait(0.5);
			CCPoint moved = Place(device, "apple");
			Assert.NotEqual(new CCPoint(300, 560), moved);
			return moved;
		}

		[Fact]
		public void BackgroundSavesTheHouseAndForegroundShowsTheSameRoom()
		{
			Device device = Play.Start();
			Play.Enter(device);
			Kitchen(device);
			Play.SaveDue(device);
			var saved = File.GetLastWriteTimeUtc(Play.SaveFile(device));

			device.Background();
			Assert.Empty(device.Screen());
			Play.Until(device, () => File.GetLastWriteTimeUtc(Play.SaveFile(device)) > saved);

			// Back on the title screen, with the kitchen as the house's picture.
			device.Foreground();
			device.Wait(1);
			var screen = device.Screen();
			Assert.Contains(screen, i => i.TextureName == "start_store_button.png");
			Assert.Contains(screen, i => i.Node == DHHouse.Controller.CurrentRoomView.Sprite);
			Assert.Equal((4, 0), Play.Room());
			Play.Quit(device);
		}

		[Fact]
		public void AnObjectDraggedElsewhereIsThereAfterARestart()
		{
			Device device = Play.Start();
			CCPoint moved = MoveTheApple(device);
			int apple = Play.View<ObjectView>(Play.Object(device, "apple").Node).Object.Oid;
			Play.SaveDue(device);
			Play.Quit(device);

			// The save holds the apple's new centre.
			var change = ((NSArray)Play.Save(device)["o"]).Cast<NSDictionary>().Single(o => o["id"].ToString() == apple.ToString());
			Assert.Equal(moved.X + 20, float.Parse(change["cx"].ToString()), 1);

			device = Play.Start(device.DataFolder);
			Play.Enter(device);
			Assert.Equal((4, 0), Play.Room());
			Assert.Equal(moved.X, Place(device, "apple").X, 1);
			Assert.Equal(moved.Y, Place(device, "apple").Y, 1);
			Play.Quit(device);
		}

		[Fact]
		public void TheTitlesResetPutsAMovedObjectBackAlsoAfterARestart()
		{
			Device device = Play.Start();
			MoveTheApple(device);
			device.Tap(47, 40);    // back to the title
			device.Wait(1);

			int log = device.Log.Length;
			device.Tap(200, 585);    // reset
			Play.Until(device, () => device.Log.Substring(log).Contains("House Loaded"));
			device.Wait(1);
			Assert.Equal((3, 0), Play.Room());
			Play.Enter(device);
			Kitchen(device);
			Assert.Equal(new CCPoint(300, 560), Place(device, "apple"));
			Play.Quit(device);

			device = Play.Start(device.DataFolder);
			Play.Enter(device);
			Assert.Equal((4, 0), Play.Room());
			Assert.Equal(new CCPoint(300, 560), Place(device, "apple"));
			Play.Quit(device);
		}
	}
}
