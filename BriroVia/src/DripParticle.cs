using System;
using CocosSharp;
using Claunia.PropertyList;

namespace BriroVia
{
	public class DripParticle : ParticleView
	{
		public DripParticle (CCPoint point, ParticleEmitter parent) : base(point, parent)
		{
			Bounds = new CGRect (0, 0, 11, 15);
		}

		public override void Reset ()
		{
			//look for wetness of object
			float wetness = Emitter.ParentObjectView.Object.Value ("wet");

			wetness -= 0.1f;

			if (wetness < 0) {
				wetness = 0;
			}

			//Client does not decrement this, the host does. Which is great because this function is called only... I don't know how many times a second. But a lot.
			if (!MPCHandler.Singleton().IsRoomClient) {
				Emitter.ParentObjectView.Object.NumberValue ("wet", wetness);
			}

			// One drip per 10 wetness plus one, e.g. 45 gives 5; on phones 5 / 3 + 1 gives 2.
			Emitter.Max_particles = (int)(wetness / 10) + 1;

			//Reduced performance on Phones..
			if (DHHouse.DeviceType () == 0) {
				Emitter.Max_particles = Emitter.Max_particles / 3 + 1;
			}

			// A cap of 1 means almost dry (below 10, or below 20 on phones), so the last drip is
			// hidden.
			if (Emitter.Max_particles == 1) {
				Alpha = 0;
			} else {
				Alpha = 1;
			}

			Vector_x = 0.0f;
			Vector_y = Utils.arc4random () % 4;

			// While shaking, the drip flies the other way three times faster, and sideways from -8
			// to 6 in steps of 2.
			if (emitter.ParentObjectView.Object.Bool ("shakedry")) {
				vector_y = -vector_y * 3;
				vector_x = (Utils.arc4random () % 8 - 4) * 2;
				Bounds = new CGRect (0, 0, 11, 11);
			} else {
				Bounds = new CGRect (0, 0, 11, (3 + vector_y + 8));
			}

			//find transparent pixel
			int loop = 20;
			// Up to 21 tries; stops at the first pixel that is not transparent, or else keeps the
			// last try.
			do {
				Position = new CCPoint ((float)(Utils.arc4random () % ((int)(Emitter.ParentObjectView.Object.Width + 1))), (float)(Utils.arc4random () % 100));
				if (!Emitter.ParentObjectView.IsTransparentAtXAndY ((int)Position.X, (int)Position.Y)) {
					break;
				}
			} while (loop-- > 0);

			//Always make it bigger on iPad.
			if (DHHouse.DeviceType () > 0) {
				Bounds = new CGRect (0, 0, 11, (3 + vector_y + 8));
			}

			Update ();
		}

		public override void Update ()
		{
			// Once hidden and fully dry, the drip stays still.
			if (Alpha == 0 && Emitter.ParentObjectView.Object.Value ("wet") == 0) {
				return;
			}

			//Gravity
			vector_y += 1 + Utils.arc4random () % 4 / 4;

			Position = new CCPoint (Position.X + vector_x, Position.Y + vector_y);

			//Sucked in by the towel. The sucked in quality is not really noticeable when there is a lot of drips, but helps when there are few drips.
			if (Emitter.ParentObjectView.Object.BoolValue ("drying")) {
				Vector_x = -3;
			}
		}

	}
}
