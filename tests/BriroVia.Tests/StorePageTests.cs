using System.Linq;
using CocosSharp;
using Stubs;
using Xunit;

namespace BriroVia.Tests
{
	// The store page: the map with a marker for each area of the catalog, the strip of product tiles
	// under it, both on the screen, and the store's music found.
	public class StorePageTests
	{
		static bool OnScreen(CCRect f) => f.Origin.X >= 0 && f.Origin.Y >= 0 && f.Origin.X + f.Size.Width <= 1024 && f.Origin.Y + f.Size.Height <= 768;

		[Fact]
		public void TheStorePageShowsItsTilesAndMarkersOnTheScreen()
		{
			Device device = Play.Start();
			Play.Tap(device, i => i.TextureName == "start_store_button.png");
			device.Wait(4);

			var screen = device.Screen();
			CCRect map = screen.Single(i => i.TextureName == "purchase_map.jpg").ScreenFrame;
			var markers = screen.Where(i => i.TextureName == "purchase_map_marker_buy.png").Select(i => i.ScreenFrame).ToList();
			Assert.Equal(5, markers.Count);
			Assert.All(markers, f => Assert.True(OnScreen(f) && f.Origin.Y + f.Size.Height <= map.Origin.Y + map.Size.Height, "a marker is off the map"));
			var tiles = screen.Where(i => i.TextureName == "iap_button.png").Select(i => i.ScreenFrame).ToList();
			Assert.Equal(5, tiles.Count);
			Assert.True(OnScreen(tiles[0]), "the first tile is off the screen");
			Assert.All(tiles, f => Assert.True(f.Origin.Y >= map.Origin.Y + map.Size.Height && f.Origin.Y + f.Size.Height <= 768, "a tile is not under the map on the screen"));
			Assert.DoesNotContain("No such file - iap_ambient", device.Log);
			Play.Quit(device);
		}
	}
}
