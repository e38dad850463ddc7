using System.Linq;
using CocosSharp;
using Stubs;
using Xunit;

namespace BriroVia.Tests
{
	// Moves in play: a dragged object follows the finger, the title comes back small, the ball throws
	// again and again.
	public class DragTests
	{
		// The frame on screen of the object's view with that name.
		static CCRect Frame(Device device, string name)
			=> Play.Object(device, name).ScreenFrame;

		[Fact]
		public void ADragOverHalfASecondEndsWithTheObjectAtTheFinger()
		{
			Device device = Play.Start();
			Play.Enter(device);
			Play.Arrow(device, 993);    // the arrow to the kitchen

			device.Drag(320, 580, 600, 300, 0.5);

			// At the release the apple is drawn at the finger, lifted 45 px plus half its height above it.
			CCRect apple = Frame(device, "apple");
			Assert.InRange(apple.Origin.X + apple.Size.Width / 2, 598, 602);
			Assert.InRange(apple.Origin.Y + apple.Size.Height / 2, 300 - 65 - 2, 300 - 65 + 2);
			Play.Quit(device);
		}

		[Fact]
		public void BackInPlayShowsTheHouseSmallOnTheTitle()
		{
			Device device = Play.Start();
			Play.Enter(device);

			device.Back();
			device.Wait(2);

			Assert.True(DHHouse.Controller.StartViewController.Paused);
			CCRect picture = device.Screen().Single(i => i.Node == DHHouse.Controller.CurrentRoomView.Sprite).ScreenFrame;
			Assert.Equal(new[] { 569, 84, 392, 304 }, new[] { picture.Origin.X, picture.Origin.Y, picture.Size.Width, picture.Size.Height }
				.Select(v => (int)System.Math.Round(v)));
			Play.Quit(device);
		}

		[Fact]
		public void TheBallThrownTwiceMovesBothTimes()
		{
			Device device = Play.Start();
			Play.Enter(device);

			for (int i = 0; i < 2; i++)
			{
				device.Wait(3);
				CCRect ball = Frame(device, "ball");
				float far = Distance(ball, 500, 300);
				device.Drag(ball.Origin.X + ball.Size.Width / 2, ball.Origin.Y + ball.Size.Height / 2, 500, 300, 0.3);

				// The finger pulls the ball up into the air: at the release it is well on its way to the finger.
				Assert.True(Distance(Frame(device, "ball"), 500, 300) < far / 2, "the ball stayed where it lay");
			}
			Play.Quit(device);
		}

		static float Distance(CCRect frame, float x, float y)
		{
			float dx = frame.Origin.X + frame.Size.Width / 2 - x, dy = frame.Origin.Y + frame.Size.Height / 2 - y;
			return (float)System.Math.Sqrt(dx * dx + dy * dy);
		}
	}
}
