using System;
using System.Linq;
using CocosSharp;
using Stubs;
using Xunit;

namespace BriroVia.Tests
{
	// The family bar: it shows the family, a person dragged out of it stands in the room, and its
	// button steps through the sets of people. A person's hunger after a meal.
	public class FamilyTests
	{
		[Fact]
		public void APersonDraggedOutOfTheFamilyBarIsInTheRoom()
		{
			Device device = Play.Start();
			Play.Enter(device);
			DHRoom room = DHHouse.Controller.CurrentRoomView.Room;
			var bar = device.Screen().Where(i => Play.View<FetcherView>(i.Node) != null && Play.View<ObjectView>(i.Node) != null).ToList();
			Assert.Equal(5, bar.Count);
			CCRect daddy = bar.Single(i => Play.View<ObjectView>(i.Node).Object.Name == "daddy1").ScreenFrame;

			device.Drag(daddy.Origin.X + daddy.Size.Width / 2, daddy.Origin.Y + daddy.Size.Height / 2, 500, 500, 1);
			device.Wait(2);

			var person = device.Screen().Single(i => Play.View<ObjectView>(i.Node)?.Object.Name == "daddy1");
			Assert.Null(Play.View<FetcherView>(person.Node));
			Assert.Same(room, Play.View<ObjectView>(person.Node).Object.Room);
			CCRect frame = person.ScreenFrame;
			Assert.Equal((100f, 250f), (frame.Size.Width, frame.Size.Height));
			Assert.InRange(frame.Origin.Y + frame.Size.Height, 560, 740);    // on the floor
			Play.Quit(device);
		}

		[Fact]
		public void AMealTakesThirtyOffTheHungerAndEachSecondSinceAddsOne()
		{
			Device device = Play.Start();
			Play.Enter(device);
			DHObject daddy = Play.View<ObjectView>(Play.Object(device, "daddy1").Node).Object;
			daddy.UpdateHunger(null);    // never fed: at the cap of 100
			daddy.NumberValue("lastate", DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() - 10000);    // the meal was 10 s ago
			Assert.InRange(daddy.GetHunger(), 80f, 80.5f);
			Play.Quit(device);
		}

		[Fact]
		public void TheFamilyButtonStepsThroughTheSets()
		{
			Device device = Play.Start();
			Play.Enter(device);

			Play.Tap(device, i => i.TextureName == "family.png");
			device.Wait(1);

			var screen = device.Screen();
			CCRect button = screen.Single(i => i.TextureName == "daddys.png").ScreenFrame;
			Assert.Equal(new[] { 944f, 10f, 80f, 80f }, new[] { button.Origin.X, button.Origin.Y, button.Size.Width, button.Size.Height });
			var shown = screen.Where(i => Play.View<FetcherView>(i.Node) != null && Play.View<ObjectView>(i.Node) != null);
			Assert.Equal(new[] { "daddy1", "daddy2", "daddy3" }, shown.Select(i => Play.View<ObjectView>(i.Node).Object.Name).OrderBy(n => n));
			Play.Quit(device);
		}
	}
}
