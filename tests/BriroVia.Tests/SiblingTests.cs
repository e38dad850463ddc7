using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Stubs;
using Xunit;

namespace BriroVia.Tests
{
	// What the sibling apps send, played by the device: a launch at a room, the setup handshake, and a read
	// of the save through the app's content provider.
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

		[Fact]
		public void LaunchDataRoom30DrawsTheLivingRoomsBackgroundBesideItsHiddenLeftArrow()
		{
			Device device = Play.Start(extras: new Dictionary<string, string> { ["launchData"] = "room/3/0" });

			Assert.Contains(device.Screen(), i => i.TextureName == "Rooms/living.png" && i.ScreenFrame.Size.Width == 1024);

			Play.Quit(device);
		}

		[Fact]
		public void SetupIntentReturnsOkAndGrantsTheFourSaveUrisToEachSibling()
		{
			Device device = Play.Start();

			var (code, data, grants) = device.Setup("com.brirovia.stores", "com.brirovia.stores");
			device.Wait(1);    // the game, back in front, asks for the customer info again: let it answer

			Assert.Equal(Result.Ok, code);
			Assert.Equal("Result to be returned....", data.DataString);
			string[] siblings = { "com.brirovia", "com.brirovia.stores", "com.brirovia.school", "com.brirovia.hospital", "com.brirovia.plus" };
			string[] files = { "d48.plist", "lock", "family.plist", "lastsave" };
			Assert.Equal(siblings.SelectMany(p => files.Select(f => new UriGrant(p, "content://com.brirovia.plus.savegame/game/" + f,
				ActivityFlags.GrantReadUriPermission | ActivityFlags.GrantWriteUriPermission))), grants);

			Play.Quit(device);
		}

		// An app sharing with no launchData (the activity takes any ACTION_SEND) ends the setup; the game goes on.
		[Fact]
		public void AShareWithoutLaunchDataEndsTheSetupAndTheGamePlaysOn()
		{
			Device device = Play.Start();

			var (code, _, _) = device.Setup("com.example.other", null);

			Assert.Equal(Result.Ok, code);
			Play.Enter(device);
			Play.Quit(device);
		}

		[Fact]
		public void AfterASaveAGrantedSiblingReadsItThroughTheProviderAndAnotherPackageIsRefused()
		{
			Device device = Play.Start();
			device.Setup("com.brirovia.school", "com.brirovia.school");
			device.Wait(4);    // the game answers the customer info, and saves the house no sooner than 5 s after loading it

			int logged = device.Log.Length;
			device.Background();
			Play.Saved(device, logged);

			string save = Path.Combine(device.DataFolder, "files", "savegame");
			foreach (string name in new[] { "lastsave", "family.plist" })
				Assert.Equal(File.ReadAllBytes(Path.Combine(save, name)), device.Read("com.brirovia.school", "content://com.brirovia.plus.savegame/game/" + name));
			Assert.Throws<Java.Lang.SecurityException>(() => device.Read("com.example.other", "content://com.brirovia.plus.savegame/game/lastsave"));

			Play.Quit(device);
		}
	}
}
