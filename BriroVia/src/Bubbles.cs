/*
 * Bubble particle. Reset places it on one of eight columns 16 apart, right of the start point, and
 * each Update pushes it further negative in y, jitters it sideways and grows it.
 */
using CocosSharp;

namespace BriroVia
{
	public class Bubbles : ParticleView
	{

		public Bubbles (CCPoint point, ParticleEmitter parent) : base(point, parent)
		{
			Contents = DHImage.ImageNamed ("drop.png", false).CGImage;
		}

		public override void Reset ()
		{
			Vector_x = 0.0f;
			Vector_y = -0.3f - Utils.arc4random () % 4 / 10.0f;
			Position = new CCPoint (start.X + Utils.arc4random () % 8 * 16 + 18, start.Y);

			Update ();
		}

		public override void Update ()
		{
			vector_y = vector_y - 0.02f;
			Vector_x = (Utils.arc4random () % 8 / 4f) - 1f;
			// Size grows as vector_y falls: a vector_y of -0.5 gives a 2 by 2 bubble.
			Bounds = new CGRect (0, 0, 1 - (vector_y * 2), 1 - (vector_y * 2));

			Position = new CCPoint (Position.X + vector_x, Position.Y + vector_y);
		}

	}
}
