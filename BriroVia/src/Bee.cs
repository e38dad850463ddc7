/*
 * Moves one fish image from a randomly offset start point with a randomly wandering horizontal
 * speed.
 */
using CocosSharp;
using Claunia.PropertyList;
using System.Drawing;

namespace BriroVia
{
	public class Bee : ParticleView
	{

		public Bee(CCPoint point, ParticleEmitter parent) : base(point, parent)
		{
			DHImage image = DHImage.ImageNamed("fish.png", false);
			float scale = 1.0f;
			Bounds = new CGRect(0, 0, image.Size.Width * scale, image.Size.Height * scale);
			Contents = image.CGImage;
		}

		public override void Reset()
		{
			vector_x = Utils.arc4random() % 8 / 8.0f - 0.5f;
			Vector_y = Utils.arc4random() % 8 / 16.0f - 1;

			Alpha = 1;

			// Picks one of eight start slots 16 units apart; for example, a draw of 3 gives an
			// offset of 48.
			Position = new CCPoint(start.X + Utils.arc4random() % 8 * 16, start.Y);

			Update();
		}

		public override void Update()
		{
			// The vertical step is redrawn every frame as 0 to 0.9, while the horizontal speed
			// changes by -1 to 0.9, so it drifts like a random walk.
			vector_y = (Utils.arc4random() % 10) / 10.0f;
			vector_x += (Utils.arc4random() % 20) / 10.0f - 1;

			Position = new CCPoint(Position.X + vector_x, Position.Y + vector_y);
		}

	}
}
