/*
 * Flame particle with a random height of 16 plus arc4random() % 10. Reset places it up to 25
 * either side of the start point, and each Update steps it -30 in y plus a jitter of arc4random()
 * % 4.
 */
using CocosSharp;
using Claunia.PropertyList;

namespace BriroVia
{
	public class BBQ : ParticleView
	{
		public BBQ (CCPoint point, ParticleEmitter parent) : base(point, parent)
		{
			Contents = DHImage.ImageNamed ("bbq-flame.png", false).CGImage;
			Alpha = 1;
			float size = 16 + Utils.arc4random () % 10;
			Bounds = new CGRect (0, 0, 11, size);
		}

		public override void Reset ()
		{
			Vector_x = 0.0f;
			Vector_y = -30;

			Position = new CCPoint (start.X + Utils.arc4random () % 50 - 25, start.Y);

			Update ();
		}

		public override void Update ()
		{
			Position = new CCPoint (Position.X + vector_x, Position.Y + vector_y + (Utils.arc4random () % 4));
		}
	}
}
