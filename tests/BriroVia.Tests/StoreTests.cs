using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Android.App;
using Claunia.PropertyList;
using CocosSharp;
using Stubs;
using Xunit;

namespace BriroVia.Tests
{
	// The title's store and support pages. Nothing is bought here: the billing
	// stand-in refuses every purchase and has none to restore, so every area stays locked.
	public class StoreTests
	{
		static readonly string[] words = { "ONE", "TWO", "THREE", "FOUR", "FIVE", "SIX", "SEVEN", "EIGHT", "NINE" };

		static List<CCDrawnItem> Labels(Device device, string text = null)
		{
			return device.Screen().Where(i => i.Text != null && (text == null || i.Text == text)).ToList();
		}

		static void OpenStore(Device device)
		{
			device.Tap(200, 465);
			Play.Until(device, () => Labels(device, "Restore purchases").Count == 1);
		}

		// The product page's buy button (its price), then the "Ask a grown-up" alert, then the gate's four digits.
		internal static void Buy(Device device, bool rightAnswer)
		{
			Play.Tap(device, Labels(device, "$2.99").Single(i => i.ScreenFrame.Origin.Y < 100).ScreenFrame);
			Assert.Equal("Ask a grown-up", AlertDialog.Showing?.Title);
			device.Dialog(0);
			string question = Labels(device).Single(i => Regex.IsMatch(i.Text, @"^ [A-Z]+(, [A-Z]+){3}$")).Text;
			var code = question.Split(',').Select(w => System.Array.IndexOf(words, w.Trim()) + 1).ToList();
			if (!rightAnswer)
				code[0] = code[0] % 9 + 1;
			foreach (int digit in code)
				Play.Tap(device, Labels(device, digit.ToString()).Single().ScreenFrame);
			Play.Until(device, () => Labels(device, question).Count == 0, 3);
		}

		static void AllAreasLocked()
		{
			foreach (string area in new[] { "houses", "stores", "school", "hospital", "mall", "mallfood" })
				Assert.Equal(0x37AEBA4Au, DHHouse.SHA(area));
		}

		[Fact]
		public void TheStoreListsTheAreasAndAPurchasePassesTheGateButIsRefused()
		{
			Device device = Play.Start();
			OpenStore(device);

			// A tile for each area of the catalog, with its title and the offering's price.
			var catalog = (NSDictionary)PropertyListParser.Parse(Path.Combine(Device.AppFolder, "Assets", "Content", "Store", "catalog.plist"));
			var titles = ((NSArray)catalog["iaps"]).Cast<NSDictionary>().Select(a => ((NSDictionary)a["title"])["en"].ToString()).ToList();
			var prices = new Dictionary<string, string> { ["Homes"] = "$2.99", ["Stores"] = "$2.99", ["School"] = "$2.99", ["Hospital"] = "$2.99", ["Mall"] = "$3.99" };
			var tiles = device.Screen().Where(i => i.TextureName == "iap_button.png").Select(i => i.ScreenFrame).ToList();
			Assert.Equal(titles.Count, tiles.Count);
			foreach (CCRect tile in tiles)
			{
				var texts = Labels(device).Where(i => i.ScreenFrame.Origin.X >= tile.Origin.X && i.ScreenFrame.Origin.X < tile.Origin.X + tile.Size.Width
					&& i.ScreenFrame.Origin.Y > tile.Origin.Y && i.ScreenFrame.Origin.Y < tile.Origin.Y + tile.Size.Height).Select(i => i.Text).ToList();
				string title = titles.Single(texts.Contains);
				Assert.Contains(prices[title], texts);
			}

			// The Stores tile opens its product page.
			Play.Tap(device, tiles[titles.IndexOf("Stores")]);
			device.Wait(1);
			Assert.Contains(device.Screen(), i => i.TextureName == "iap_background.png");
			Assert.Contains(Labels(device, "Stores"), i => i.ScreenFrame.Origin.Y < 100);

			int log = device.Log.Length;
			Buy(device, false);
			Assert.DoesNotContain("Purchase of", device.Log.Substring(log));
			Buy(device, true);
			Play.Until(device, () => AlertDialog.Showing != null);
			Assert.Contains("Purchase of access_stores failed", device.Log.Substring(log));
			Assert.Contains("Billing is not available", AlertDialog.Showing.Message + AlertDialog.Showing.Title);
			device.Dialog(0);
			Play.Until(device, () => Labels(device, "Restore purchases").Count == 0, 3);    // the store closed
			AllAreasLocked();

			// Restore finds nothing to restore.
			OpenStore(device);
			log = device.Log.Length;
			Play.Tap(device, Labels(device, "Restore purchases").Single().ScreenFrame);
			Play.Until(device, () => device.Log.Substring(log).Contains("RestoreListener"));
			AllAreasLocked();
			Play.Quit(device);
		}

		[Fact]
		public void SupportShowsTheSupportIdAndItsQrCode()
		{
			Device device = Play.Start();
			device.Tap(100, 725);
			device.Wait(0.5);

			// The id is RevenueCat's anonymous app user id kept in the preferences, without "$RCAnonymousID:".
			string prefs = File.ReadAllText(Path.Combine(device.DataFolder, "shared_prefs", "com.brirovia.plus_preferences.xml"));
			string id = Regex.Match(prefs, @"\$RCAnonymousID:([0-9a-f]{32})").Groups[1].Value;
			Assert.Single(Labels(device, id));

			// 32 bytes at error correction Q take QR version 3: 29 modules and a quiet zone of 4 on each side, 10 px each.
			Assert.Contains(device.Screen(), i => i.TextureName == "texture 370x370" && Play.View<DHImageView>(i.Node) != null);
			Play.Quit(device);
		}
	}
}
