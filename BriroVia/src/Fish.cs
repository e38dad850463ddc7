/*
 * Fish particle that wanders inside the emitter's bounds, swims toward food recently dropped on
 * the parent object, and bolts when that object's "scare" counter is high. Each fish keeps its own
 * food, max_food and hunger counters. Feeding raises food until it passes max_food, which starts a
 * random hunger countdown during which food is ignored. While "scare" is non-zero, every fish
 * decrements it on each Update, so more fish drain it faster.
 */
using System;
using CocosSharp;
using Claunia.PropertyList;

namespace BriroVia
{
	public class Fish : ParticleView
	{
		/// <summary>
		/// Food units this fish eats before it stops feeding: 200 plus arc4random() % 500.
		/// </summary>
		protected int max_food;
		protected int food;
		protected int hunger;

		public Fish (CCPoint point, ParticleEmitter parent) : base(point, parent, "fish.png")
		{
			DHImage image;
			// Choice of image depends on how many children the sprite batch node already holds:
			// fewer than 4 gives fish.png, otherwise fish2.png.
			if (parent.spriteBatchNode.ChildrenCount < 4) {
				image = DHImage.ImageNamed ("fish.png", false);
			} else {
				image = DHImage.ImageNamed ("fish2.png", false);
			}

			// Scale from 0.5 to 0.95, in steps of 0.05.
			float scale = (Utils.arc4random () % 10) / 20.0f + 0.5f;

			max_food = Utils.arc4random () % 500 + 200;
			food = 0;
			hunger = 0;
			// ZPosition grows by 20 for each child already in the emitter, so later fish draw on
			// top.
			ZPosition = parent.ChildrenCount * 20;

			Contents = image.CGImage;

			Bounds = new CGRect (0, 0, ContentSize.Width * scale, ContentSize.Height * scale);
		}

		public override void Reset ()
		{
			vector_x = Utils.arc4random () % 8 / 8.0f - 0.5f;
			Vector_y = Utils.arc4random () % 8 / 16.0f - 1;
			Alpha = 1;

			Position = new CCPoint (start.X + Utils.arc4random () % 8 * 16, start.Y + Utils.arc4random () % 6 * 8);

			Update ();
		}

		public override void Update ()
		{
			//Code to make fish flap towards food
			bool foodNearby = false;
			if (emitter.ParentObjectView.Object.NumberValue ("scare") != 0) {
				// Only while scare is above 392 does the fish reverse and triple its horizontal
				// speed, clamped to ±5. For example, a vector_x of 1 becomes -3.
				if (emitter.ParentObjectView.Object.Value ("scare") > 392) {
					vector_x *= -3;
					if (vector_x > 5) {
						vector_x = 5;
					}
					if (vector_x < -5) {
						vector_x = -5;
					}
					vector_y = Utils.arc4random () % 8 / 8.0f - 0.5f;
				}

				emitter.ParentObjectView.Object.NumberValue ("scare", emitter.ParentObjectView.Object.Value (
				"scare") - 1);
			} else if (hunger == 0 && emitter.ParentObjectView.Object.ObjectValue ("food") is NSDate) {
				// Subtract gives the stored date minus now, which stays above -10 for 10 seconds
				// after the food date, so food counts as nearby only in that window.
				if (((NSDate)emitter.ParentObjectView.Object.ObjectValue ("food")).Date.Subtract (DateTime.UtcNow).TotalSeconds > -10) {
					foodNearby = true;
					if (food > max_food) {
						foodNearby = false;
						// A full fish ignores food for a hunger countdown of 0 to 490 updates, in
						// steps of 10.
						hunger = (Utils.arc4random () % 50) * 10;
					}
				}
			}

			if (foodNearby) {
				food++;
			} else {
				food--;
			}

			if (food < 0) {
				food = 0;
			}

			hunger--;
			if (hunger < 0) {
				hunger = 0;
			}

			// Speed is damped by 1% each update. Once it drops below a random threshold, a new
			// random heading is picked below.
			vector_y = vector_y * (0.99f);
			vector_x = vector_x * (0.99f);
			if (foodNearby) {
				vector_y = -(Utils.arc4random () % 8 / 13.0f);
				if (System.Math.Abs (vector_x) < 0.0002 + Utils.arc4random () % 8 / 30.0) {
					vector_x = Utils.arc4random () % 50 / 40.0f;
					if (Utils.arc4random () % 100 > 50) {
						vector_x = -vector_x;
					}
					vector_y = Utils.arc4random () % 8 / 8.0f - 0.5f;
				}
			} else if (System.Math.Abs (vector_x) < 0.2 + Utils.arc4random () % 8 / 30.0) {
				var oldDir = vector_x;
				vector_x = Utils.arc4random () % 50 / 40.0f;
				// A fish moving left keeps going left; a fish moving right turns left only when
				// the draw exceeds 80.
				if (oldDir < 0 || Utils.arc4random () % 100 > 80) {
					vector_x = -vector_x;
				}
				vector_y = Utils.arc4random () % 8 / 8.0f - 0.5f;
			}

			// The image mirrors to face the direction of travel.
			if (vector_x < 0) {
				ScaleX = -System.Math.Abs (ScaleX);
			} else {
				ScaleX = System.Math.Abs (ScaleX);
			}

			// The fish tilts 55 degrees while feeding near y 0.
			if (foodNearby && Position.Y < 5) {
				if (ScaleX < 0) {
					Rotation = -55;
				} else {
					Rotation = 55;
				}
			} else {
				Rotation = 0;
			}

			// The fish bounces off the emitter bounds by flipping whichever velocity component
			// would take it outside.
			if (Position.X + vector_x < 0) {
				vector_x = -vector_x;
			}

			if (Position.X + vector_x > CGRect.GetMaxX (emitter ?.Bounds)) {
				vector_x = -vector_x;
			}		

			if (Position.Y + vector_y < 0) {
				vector_y = -vector_y;
			}

			if (Position.Y + vector_y > CGRect.GetMaxY (emitter ?.Bounds)) {
				vector_y = -vector_y;
			}

			Position = new CCPoint (Position.X + vector_x, Position.Y + vector_y);
		}
	}
}
