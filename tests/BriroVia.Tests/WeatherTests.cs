using System.Linq;
using Stubs;
using Xunit;

namespace BriroVia.Tests
{
	// Weather: the weather button's night and rain reach the living room's window (its
	// daynight animator).
	public class WeatherTests
	{
		[Fact]
		public void NightAndRainReachTheWindow()
		{
			Device device = Play.Start();
			Play.Enter(device);
			ObjectView window = DHHouse.Controller.CurrentRoomView.FindObjectViewWithName("window");
			Assert.DoesNotContain(device.Screen(), i => i.TextureName == "window.png");    // day: clear glass

			device.Tap(213, 40);     // the weather button opens its icons
			device.Wait(1);
			device.Tap(288, 107);    // night with rain
			device.Wait(2);

			// Night darkens the window's glass over the room; rain falls in it.
			var glass = device.Screen().Single(i => i.TextureName == "window.png");
			Assert.Same(window, Play.View<ObjectView>(glass.Node));
			Assert.Equal(new[] { 220f, 80f, 200f, 160f }, new[] { glass.ScreenFrame.Origin.X, glass.ScreenFrame.Origin.Y, glass.ScreenFrame.Size.Width, glass.ScreenFrame.Size.Height });
			Assert.True(glass.Node.DisplayedOpacity > 200);
			var rain = (ParticleEmitter)window.Object.TempObject("r");
			Assert.False(rain.Stopped());
			Assert.NotEmpty(rain.spriteBatchNode.Children);
			var rainView = (DHView)window.Object.TempObject("rain");
			Assert.True(rainView.Alpha > 0);
			Assert.Equal(glass.ScreenFrame, device.Screen().Single(i => Play.View<DHView>(i.Node) == rainView).ScreenFrame);    // over the glass
			Assert.True(((ParticleEmitter)window.Object.TempObject("s")).Stopped());

			Play.Quit(device);
		}
	}
}
