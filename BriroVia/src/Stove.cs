/*
 * Stove flame particle 6 wide and 6 plus arc4random() % 10 tall. Reset spawns it within 11 of the
 * start point, and each Update steps it -30 in y with a 0 to 2 jitter.
 */
using CocosSharp;
using Claunia.PropertyList;

namespace BriroVia
{
	public class Stove : ParticleView
	{
		public Stove (CCPoint point, ParticleEmitter parent) : base(point, parent)
		{
			Alpha = 1;
			float size = 6 + Utils.arc4random () % 10;
			Bounds = new CGRect (0, 0, 6, size);
		}

		public override void Reset ()
		{
			Vector_x = 0.0f;
			Vector_y = -30;

			Position = new CCPoint (start.X + Utils.arc4random () % 22 - 11, start.Y);

			Update ();
		}

		public override void Update ()
		{
			Position = new CCPoint (Position.X + vector_x, Position.Y + vector_y + (Utils.arc4random () % 3));
		}
	}
}
