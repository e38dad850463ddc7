/*
 * Emits a short-lived exhaust puff at the emitter's point that widens, spins and fades while
 * drifting sideways.
 */
using System;
using CocosSharp;
using Claunia.PropertyList;

namespace BriroVia
{
	public class ExhaustSmokeParticle : SmokeParticle
	{

		public ExhaustSmokeParticle (CCPoint point, ParticleEmitter parent) : base(point, parent)
		{
			Contents = DHImage.ImageNamed ("smoke.png", false).CGImage;
		}

		public override void Reset ()
		{
			// The horizontal speed falls between -2 and about -2.98; for example, a draw of 25
			// gives -2.5.
			Vector_x = -2.0f - Utils.arc4random () % 50 / 50.0f;
			Vector_y = -(Utils.arc4random () % 50 / 50.0f);

			Position = emitter.Point;
			Rotation = 0;
			size = 10;
			Alpha = 0.5f;
			Update ();
		}

		public override void Update ()
		{
			// Starting from 0.5, with Reset's own Update included, alpha reaches zero on the 17th
			// update.
			Alpha -= (0.03f);

			if (Alpha <= 0) {
				Position = new CCPoint (50000, 50000);
				return;
			}

			size += 1.5f;
			Rotation += 6;

			Bounds = new CGRect (0, 0, size, size);

			//find left object
			if (emitter.ParentObjectView.Object.BoolValue ("left")) {
				// If the owning object is flagged "left", vector_x is subtracted, which mirrors
				// the drift to the other side.
				Position = new CCPoint (Position.X - vector_x, Position.Y + vector_y);
				return;
			}

			Position = new CCPoint (Position.X + vector_x, Position.Y + vector_y);
		}
	}
}
