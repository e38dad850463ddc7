/*
 * Soap bubble particle. Each Reset takes 3 from the parent object's "soap" value, sets the
 * emitter's particle cap from what is left, and tries to spawn the bubble on an opaque pixel of
 * the object. Each Update ages the bubble, grows it, and moves it off to -100,-100 after age 150.
 */
using System;
using CocosSharp;

namespace BriroVia
{
	public class LatherParticle : ParticleView
	{
		protected int age;

		public LatherParticle (CCPoint point, ParticleEmitter parent) : base(point, parent)
		{
			Contents = DHImage.ImageNamed ("soap-bubble.png", false).CGImage;
		}

		public override void Reset ()
		{
			//look for wetness of object
			float soapiness = Emitter.ParentObjectView.Object.Value ("soap");

			soapiness -= 3;

			if (soapiness < 0) {
				soapiness = 0;
			}

			Emitter.ParentObjectView.Object.NumberValue ("soap", soapiness);

			// The cap is soap / 10 + 1, so soap 47 gives 5 particles. At the floor of 1, the
			// bubble is hidden and given a vector_y of 40.
			Emitter.Max_particles = (int)(soapiness / 10) + 1;

			Alpha = 1;
			vector_y = 0;
			vector_x = 0;
			if (Emitter.Max_particles == 1) {
				Alpha = 0;
				Vector_y = 40;
			} else {
				Alpha = 1;
			}

			age = 0;

			//find transparent pixel
			int loop = 20;
			// Bubbles on pet objects spawn 40 further along y.
			int plusY = (emitter.ParentObjectView.Object.IsType ("pet")) ? 40 : 0;
			// The loop makes up to 21 random tries for a non-transparent pixel; if every try
			// misses, the last tried position is kept.
			do {
				Position = new CCPoint ((float)(Utils.arc4random () % ((int)Emitter.ParentObjectView.Object.Width + 1)), (float)(Utils.arc4random () % 30 + plusY));
				if (!Emitter.ParentObjectView.IsTransparentAtXAndY ((int)Position.X, (int)Position.Y)) {
					break;
				}
			} while (loop-- > 0);

			Bounds = new CGRect (0, 0, 15, 15);

			Update ();
		}

		public override void Update ()
		{
			// A hidden bubble stays frozen while soap is 0.
			if (Alpha == 0 && Emitter.ParentObjectView.Object.Value ("soap") == 0) {
				return;
			}
			// Age rises by 1 to 3 per update, so the size of 10 + age/15 reaches about 20 by age
			// 150.
			age += (int)(1 + (Utils.arc4random () % 10 / 4.0f));

			Bounds = new CGRect (0, 0, 10 + age / 15.0f, 10 + age / 15.0f);

			//Gravity
			if (Emitter.ParentObjectView.Object.Value ("wet") == 100)
				vector_y = Utils.arc4random () % 14 / 4.0f;

			Position = new CCPoint (Position.X + vector_x, Position.Y + vector_y);

			if (age > 150) {
				Position = new CCPoint (-100, -100);
			}

			// While drying, bubbles drift by -1 in x and fade by 0.1 alpha each update.
			if (Emitter.ParentObjectView.Object.BoolValue ("drying")) {
				Vector_x = -1;
				Alpha -= 0.1f;
			}
		}

	}
}
