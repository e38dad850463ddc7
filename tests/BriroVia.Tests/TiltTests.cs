using System.Linq;
using CocosSharp;
using Stubs;
using Xunit;

namespace BriroVia.Tests
{
	// Tilt: the accelerometer's reading reaches the game, and the bouncy ball in the room at grid (3,0)
	// rolls toward the low side.
	public class TiltTests
	{
		static float BallX(Device device)
		{
			CCRect f = device.Screen().Single(i => Play.View<ObjectView>(i.Node)?.Object.Name == "bouncy ball").ScreenFrame;
			return f.Origin.X + f.Size.Width / 2;
		}

		[Fact]
		public void TheBouncyBallRollsTowardTheLowSide()
		{
			Device device = Play.Start();
			Play.Enter(device);
			float flat = BallX(device);

			device.Tilt(0, 4.9f, 8.5f);    // 30 degrees, the right side low
			device.Wait(2);
			float right = BallX(device);
			Assert.True(right > flat + 100, $"the ball stays at {right} (from {flat}) with the right side low");

			device.Tilt(0, -4.9f, 8.5f);   // the left side low
			device.Wait(2);
			Assert.True(BallX(device) < right - 100, $"the ball stays at {BallX(device)} (from {right}) with the left side low");
			device.Tilt(0, 0, 9.81f);
			Play.Quit(device);
		}
	}
}
