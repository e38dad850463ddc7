/*
 * Half-transparent juice drop whose image name comes from the parent object's "juice" string.
 * Reset starts it at the start point with a sideways speed of 2, and each Update bends it along y.
 */
using System;
using CocosSharp;
using Claunia.PropertyList;

namespace BriroVia
{
	public class JuiceParticle : ParticleView
	{

		public JuiceParticle (CCPoint point, ParticleEmitter parent) : base(point, parent)
		{
			Contents = DHImage.ImageNamed ("fs-drop-" + parent.ParentObjectView.Object.StringValue ("juice") + ".png", false).CGImage;
			Alpha = 0.5f;
		}

		public override void Reset ()
		{
			Vector_x = 2.0f;
			Vector_y = 0.0f;

			Position = new CCPoint (start.X, start.Y);

			Bounds = new CGRect (0, 0, 7, (vector_y + 7));

			Update ();
		}

		public override void Update ()
		{
			vector_x *= (0.99f);
			// The extra pull of 1 per update applies only once Y passes 10. A random 0 to 0.75 is
			// always added, while vector_x decays by 1% per step.
			vector_y += ((Position.Y > 10) ? 1 : 0) + Utils.arc4random () % 4 / 4f;

			Position = new CCPoint (Position.X + vector_x, Position.Y + vector_y);
		}
	}
}
