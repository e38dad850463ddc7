/*
 * Animates a steam puff like the smoke puff, but spawned across a wider horizontal band and given
 * no new horizontal speed on Reset.
 */
using CocosSharp;

namespace BriroVia
{
	public class SteamParticle : ParticleView
	{
		protected float rotation;
		protected float size;

		public SteamParticle (CCPoint point, ParticleEmitter parent) : base(point, parent)
		{
			Contents = DHImage.ImageNamed ("smoke.png", false).CGImage;
		}

		public override void Reset ()
		{
			Vector_y = -1 - Utils.arc4random () % 50 / 50.0f;
			// The spawn offset is arc4random modulo 200; for example, a draw of 150 starts 150
			// units right of start.
			Position = new CCPoint ((float)(start.X + Utils.arc4random () % 200), (float)start.Y);
			Rotation = 0;
			size = 180;
			Alpha = 0;
			Update ();
		}

		public override void Update ()
		{
			if (size < 220) {
				if (Alpha < 0.225) {
					Alpha += 0.01f;
				}
			} else {
				Alpha -= (0.003f);

				if (Alpha <= 0) {
					Position = new CCPoint (50000, 50000);
					return;
				}
			}

			size += 0.1f;
			Rotation += 2;

			Bounds = new CGRect (0, 0, size, size);

			// The horizontal step uses whatever vector_x already holds, because Reset sets only
			// the vertical speed.
			Position = new CCPoint (Position.X + vector_x, Position.Y + vector_y);
		}
	}
}
