using System.Linq;
using CocosSharp;
using Stubs;
using Xunit;

namespace BriroVia.Tests
{
	// The blackboard in the room at grid (3,0): a stroke draws a line, and the drawing lasts.
	public class BlackboardTests
	{
		// The board's picture on screen (its texture, twice the board's size) and the board's frame.
		static (byte[] Pixels, CCRect Frame) Board(Device device)
		{
			CCDrawnItem drawn = device.Screen().Single(i => i.Node is CCSprite s && s.Texture.PixelsWide == 500
				&& Play.View<ObjectView>(i.Node)?.Object.Name == "blackboard");
			var pixels = new byte[500 * 400 * 4];
			((CCSprite)drawn.Node).Texture.XNATexture.GetData(pixels);
			return (pixels, drawn.ScreenFrame);
		}

		// Chalk at board point (x, y): the pixel of the texture there is not black.
		static bool Chalk(byte[] pixels, int x, int y) => pixels[(2 * y * 500 + 2 * x) * 4] > 0;

		[Fact]
		public void AStrokeAcrossTheBoardColoursThePixelsAlongIt()
		{
			Device device = Play.Start();
			Play.Enter(device);
			CCRect board = Board(device).Frame;

			// a stroke across the middle of the board, from 50 to 200 px of its 250 px width
			float y = board.Origin.Y + 100;
			device.Drag(board.Origin.X + 50, y, board.Origin.X + 200, y, 0.5);
			device.Wait(0.5);

			byte[] pixels = Board(device).Pixels;
			Assert.All(new[] { 50, 80, 125, 170, 200 }, x => Assert.True(Chalk(pixels, x, 100), "no chalk at " + x));
			Assert.False(Chalk(pixels, 125, 50));
			Play.Quit(device);
		}

		[Fact]
		public void ADrawingLastsTwoRestartsWithoutDrawing()
		{
			string data = null;
			for (int start = 1; start <= 3; start++)
			{
				Device device = Play.Start(data);
				data = device.DataFolder;
				Play.Enter(device);
				CCRect board = Board(device).Frame;
				if (start == 1)
					device.Drag(board.Origin.X + 50, board.Origin.Y + 100, board.Origin.X + 200, board.Origin.Y + 100, 0.5);
				device.Wait(5);    // the game saves at most once in 5 s: the quit saves this start's board
				Assert.True(Chalk(Board(device).Pixels, 125, 100), "the drawing is gone on start " + start);
				Play.Quit(device);
			}
		}
	}
}
