/*
 * Flush particle. Each Reset drains the parent object's "flush" value by 0.3, sizes the emitter's
 * particle cap from what remains, and stops the emitter once the value reaches zero.
 */
using System;
using CocosSharp;
using Claunia.PropertyList;

namespace BriroVia
{
	public class FlushParticle : ParticleView
	{
		public FlushParticle (CCPoint point, ParticleEmitter parent) : base(point, parent)
		{
			Bounds = new CGRect (0, 0, 11, 25);
		}

		public override void Reset ()
		{
			float flush = Emitter.ParentObjectView.Object.Value ("flush");

			flush -= 0.3f;

			if (flush < 0) {
				flush = 0;
				Emitter.Stop ();
			}

			Emitter.ParentObjectView.Object.NumberValue ("flush", flush);

			// The cap follows flush up to 20: flush 5.7 gives 6, and flush 30 gives 20.
			Emitter.Max_particles = (flush > 20) ? 20 : (int)flush + 1;

			Vector_x = 0.0f;
			Vector_y = Utils.arc4random () % 4 + 4;

			// x lands from 10 to Width - 11, keeping a margin of 10 on each side.
			Position = new CCPoint ((float)(Utils.arc4random () % (int)(Emitter.ParentObjectView.Object.Width - 20) + 10), (float)(4 + Utils.arc4random () % 4));

			Update ();
		}

		public override void Update ()
		{
			vector_y += 1 + Utils.arc4random () % 4 / 4;

			Position = new CCPoint (Position.X + vector_x, Position.Y + vector_y);
		}

	}
}
