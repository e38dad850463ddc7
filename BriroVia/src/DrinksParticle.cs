/*
 * Drop particle whose image name comes from the parent object's "slurpee" string. Reset starts it
 * up to 4 right of the start point with vector_y 4, and each Update adds 0.5 to vector_y, so the
 * drop accelerates.
 */
using System;
using CocosSharp;

namespace BriroVia
{
	public class DrinksParticle : ParticleView
	{

		public DrinksParticle (CCPoint point, ParticleEmitter parent) : base(point, parent)
		{
			Contents = DHImage.ImageNamed ("ic-drop-" + parent.ParentObjectView.Object.StringValue ("slurpee") + ".png", false).CGImage;
		}

		public override void Reset ()
		{
			Vector_x = 0.0f;
			Vector_y = 4.0f;

			Position = new CCPoint (start.X + Utils.arc4random () % 5, start.Y);

			Bounds = new CGRect (0, 0, 6, (vector_y + 8));
			
			Update ();
		}

		public override void Update ()
		{
			vector_y = vector_y + 0.5f;

			Position = new CCPoint (Position.X + vector_x, Position.Y + vector_y);
		}
	}
}
