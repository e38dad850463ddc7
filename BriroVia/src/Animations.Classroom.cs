/*
 * Per-frame and setup handlers for classroom objects, each taking a view and reading or writing
 * named values on that view's object. Beaker runs a small chemistry machine: one reaction at a
 * time owns "chem-rule" and counts "chem-timer" down, and on completion it swaps ingredients for a
 * product, spawns puffs through CreateSmokePuff and starts a colour blend. It then draws the
 * liquid as a masked polygon, which MPC_beaker redraws without touching any state. Setup handlers
 * such as Blackboard_init, Init_oscilloscope, Globe_init, Init_blinds and the emitter inits build
 * child views once, and the matching update handlers find those children again by type, position
 * or stored temp value.
 */
using System;
using CocosSharp;
using Claunia.PropertyList;
using ExtensionMethods;

using System.Collections.Generic;


namespace BriroVia
{
    partial class Animations
    {
		/// <summary>
		/// Rebuilt every frame from the object's stored values. The background volume is multiplied
		/// rather than set, so the full/90 factor applies again on each call; at full 45 it halves
		/// every frame.
		/// </summary>
		public static void Beaker(ObjectView view)
		{
			float full = (float) view.Object.NumberValue("full");
			Cook(view);

			if (view.BackgroundSound != null)
			{
				view.BackgroundSound.Volume *= full / 90;
			}

			// An empty beaker stops here, before the reactions and the drawing, so the liquid
			// polygon keeps whatever shape it had last.
			if (full == 0)
			{
				return;
			}

			// The ingredient amounts are read once as a snapshot, so later rules in the same frame
			// still see an amount that an earlier rule has just set to zero.
			NSDictionary chemicals = view.Object.ObjectValue("chemicals") as NSDictionary;
			double A = chemicals["a"].DoubleValue();

			double B = chemicals["b"].DoubleValue();
			double C = chemicals["c"].DoubleValue();
			double D = chemicals["d"].DoubleValue();
			double M = chemicals["m"].DoubleValue();
			double O = chemicals["o"].DoubleValue();
			double P = chemicals["p"].DoubleValue();
			// rule_state is 0 when idle or 1 to 5 for the reaction that owns the timer, and
			// rule_time is the number of frames left; both are written back near the end.
			int rule_time = (int)(view.Object.NumberValue("chem-timer"));
			int rule_state = (int)(view.Object.NumberValue("chem-rule"));
			int trans_state = (int)(view.Object.NumberValue("transx"));
			double trans_r = 0.97;

			// Moves each colour component 3% of the way toward its target per frame. With slurpc
			// at 0 and slurpcx at 1, it becomes 0.03, then about 0.059; transx counts the frames
			// the blend has left.
			if (trans_state != 0)
			{
				view.Object.NumberValue("slurpc", (1 - trans_r) * view.Object.NumberValue("slurpcx") + trans_r * view.Object.NumberValue("slurpc"));
				view.Object.NumberValue("slurpm", (1 - trans_r) * view.Object.NumberValue("slurpmx") + trans_r * view.Object.NumberValue("slurpm"));
				view.Object.NumberValue("slurpy", (1 - trans_r) * view.Object.NumberValue("slurpyx") + trans_r * view.Object.NumberValue("slurpy"));
				view.Object.NumberValue("slurpa", (1 - trans_r) * view.Object.NumberValue("slurpax") + trans_r * view.Object.NumberValue("slurpa"));
				trans_state--;
				if (trans_state < 0)
				{
					trans_state = 0;
				}
				view.Object.NumberValue("transx", trans_state);
			}

			float heat = (float)view.Object.NumberValue("heat");

			// a,b,heat -> x
			if ((A > 20) && (B > 20) && (heat > 250))
			{
				// Each rule follows the same pattern. When its condition first holds and nothing
				// owns the state, it claims the state and sets the timer; on later frames it
				// counts down and fires at zero. If the condition fails while the rule owns the
				// state, the state is released. Only one rule can count at once, so a second
				// matching rule waits.
				if (rule_state == 1)
				{
					rule_time--;
					if (rule_time == 0)
					{
						chemicals.SetValueForKey(NSObject.Wrap(0), "a");
						chemicals.SetValueForKey(NSObject.Wrap(0), "b");

						// The product amount is the sum of the inputs, so a 30 and b 25 give x 55;
						// the colour targets then blend in over the 200 frames set in transx.
						chemicals["x"] = NSObject.Wrap(A + B);
						view.Object.NumberValue("slurpyx", 0.95);
						view.Object.NumberValue("slurpcx", 0.05);
						view.Object.NumberValue("slurpmx", 1);
						view.Object.NumberValue("slurpax", 1);
						view.Object.NumberValue("transx", 200);
						CreateSmokePuff(view);
						CreateSmokePuff(view);
						CreateSmokePuff(view);
						CreateSmokePuff(view);
						CreateSmokePuff(view);
						view.RoomView.PlaySoundMustFinish("transition");
					}
				}
				else if (rule_state == 0)
				{
					// Claiming takes one frame and the countdown 100 more. After firing, the
					// zeroed ingredients make the condition fail on the next frame, which returns
					// rule_state to 0.
					rule_state = 1;
					rule_time = 100;
				}
			}
			else
			{
				if (rule_state == 1)
				{
					rule_state = 0;
					rule_time = 0;
				}
			}


			// d,c -> m
			if ((D > 20) && (C > 20))
			{
				// Unlike rules 1 and 3, this reaction needs no heat.
				if (rule_state == 2)
				{
					rule_time--;
					if (rule_time == 0)
					{
						chemicals.SetValueForKey(NSObject.Wrap(0), "d");
						chemicals.SetValueForKey(NSObject.Wrap(0), "c");

						chemicals["m"] = NSObject.Wrap(D + C);
						view.Object.NumberValue("slurpyx", 0.1);
						view.Object.NumberValue("slurpcx", 0);
						view.Object.NumberValue("slurpmx", 0);
						view.Object.NumberValue("slurpax", 1);
						view.Object.NumberValue("transx", 200);
						CreateSmokePuff(view);
						CreateSmokePuff(view);
						CreateSmokePuff(view);
						CreateSmokePuff(view);
						CreateSmokePuff(view);
						view.RoomView.PlaySoundMustFinish("transition");
					}
				}
				else if (rule_state == 0)
				{
					rule_state = 2;
					rule_time = 100;
				}
			}
			else
			{
				if (rule_state == 2)
				{
					rule_state = 0;
					rule_time = 0;
				}
			}


			// m,heat -> n
			if ((M > 40) && (heat > 250))
			{
				// Converts all of m at once and takes 300 frames. It has the longest colour blend
				// (1000 frames) and the most puffs.
				if (rule_state == 3)
				{
					rule_time--;
					if (rule_time == 0)
					{
						chemicals.SetValueForKey(NSObject.Wrap(0), "m");
						chemicals["n"] = NSObject.Wrap(M);
						view.Object.NumberValue("slurpyx", 0.9);
						view.Object.NumberValue("slurpcx", 0.9);
						view.Object.NumberValue("slurpmx", 0.7);
						view.Object.NumberValue("slurpax", 0.75);
						view.Object.NumberValue("transx", 1000);
						CreateSmokePuff(view);
						CreateSmokePuff(view);
						CreateSmokePuff(view);
						CreateSmokePuff(view);
						CreateSmokePuff(view);
						CreateSmokePuff(view);
						CreateSmokePuff(view);
						CreateSmokePuff(view);
						CreateSmokePuff(view);
						CreateSmokePuff(view);
						view.RoomView.PlaySoundMustFinish("transition");
					}
				}
				else if (rule_state == 0)
				{
					rule_state = 3;
					rule_time = 300;
				}
			}
			else
			{
				if (rule_state == 3)
				{
					rule_state = 0;
					rule_time = 0;
				}
			}


			// b,c -> o
			if ((B > 20) && (C > 20))
			{
				if (rule_state == 4)
				{
					rule_time--;
					if (rule_time == 0)
					{
						chemicals.SetValueForKey(NSObject.Wrap(0), "b");
						chemicals.SetValueForKey(NSObject.Wrap(0), "c");

						chemicals["o"] = NSObject.Wrap(B + C);
						view.Object.NumberValue("slurpyx", 0.8);
						view.Object.NumberValue("slurpcx", 0.8);
						view.Object.NumberValue("slurpmx", 0.2);
						view.Object.NumberValue("slurpax", 1);
						view.Object.NumberValue("transx", 200);
						CreateSmokePuff(view);
						CreateSmokePuff(view);
						CreateSmokePuff(view);
						view.RoomView.PlaySoundMustFinish("transition");
					}
				}
				else if (rule_state == 0)
				{
					rule_state = 4;
					rule_time = 100;
				}
			}
			else
			{
				if (rule_state == 4)
				{
					rule_state = 0;
					rule_time = 0;
				}
			}


			// Any o drains 0.1 per frame from both o and the fill level and keeps the "smoking"
			// flag on. For example, o at 45 lasts about 450 frames.
			if (O > 0)
			{
				view.Object.BoolValue("smoking", true);
				chemicals["o"] = NSObject.Wrap(O - 0.1);
				full -= (float)0.1;
				view.Object.NumberValue("full", full);
			}
			else
			{
				view.Object.BoolValue("smoking", false);
			}



			// a,c -> p
			if ((A > 20) && (C > 20))
			{
				if (rule_state == 5)
				{
					rule_time--;
					if (rule_time == 0)
					{
						chemicals.SetValueForKey(NSObject.Wrap(0), "a");
						chemicals.SetValueForKey(NSObject.Wrap(0), "c");

						chemicals["p"] = NSObject.Wrap(A + C);
						view.Object.NumberValue("slurpyx", 0.1);
						view.Object.NumberValue("slurpcx", 0.9);
						view.Object.NumberValue("slurpmx", 0.8);
						view.Object.NumberValue("slurpax", 1);
						view.Object.NumberValue("transx", 200);
						CreateSmokePuff(view);
						CreateSmokePuff(view);
						CreateSmokePuff(view);
						view.RoomView.PlaySoundMustFinish("transition");
					}
				}
				else if (rule_state == 0)
				{
					rule_state = 5;
					rule_time = 100;
				}
			}
			else
			{
				if (rule_state == 5)
				{
					rule_state = 0;
					rule_time = 0;
				}
			}



			// Same drain as o, for p and the "fuming" flag; both drains lower the local full used
			// by the boiling and drawing below.
			if (P > 0)
			{
				view.Object.BoolValue("fuming", true);
				chemicals["p"] = NSObject.Wrap(P - 0.1);
				full -= (float)0.1;
				view.Object.NumberValue("full", full);
			}
			else
			{
				view.Object.BoolValue("fuming", false);
			}


			view.Object.NumberValue("chem-rule", rule_state);
			view.Object.NumberValue("chem-timer", rule_time);

			// While a reaction is counting down, the beaker plays its sound and gets a small
			// random tilt each frame. When idle, rotation and sound reset only if the object is
			// not being moved.
			if (rule_time != 0)
			{
				view.PlaySound(-1);
				view.Rotation = (Utils.arc4random() % 6 - 3f);
			}
			else
			{
				if (!view.Object.Moving)
				{
					view.Rotation = 0;
					view.StopSound();
				}
			}


			// Keeps the last DHPolygon found. On the first frame with liquid, it builds one inside
			// a 0.8-alpha view masked by the beaker-mask image, so the liquid is clipped to the
			// glass shape.
			DHPolygon dhpol = null;

			foreach (var subview in view.AllSubViews)
			{
				if (subview is DHPolygon)
				{
					dhpol = (DHPolygon) subview;
				}
			}

			if (null == dhpol)
			{
				DHView maskView = new DHView(view.Bounds);
				maskView.Alpha = 0.8f;
				view.AddSubview(maskView);
				dhpol = new DHPolygon(view.Bounds);
				maskView.AddSubview(dhpol);

				DHImage mask;
				DHLayer mask_layer = new DHLayer();

				bool isRetina = false;
				bool isFHD = false;

                mask = DHImage.ImageNamed("" + "beaker-mask" + ".png", isRetina, isFHD, false);

                mask_layer.Frame = CGRect.Make(0, 0, mask.Size.Width, mask.Size.Height);
				mask_layer.Contents = mask;
				maskView.Layer.Mask = mask_layer;

				view.BringSubviewToFront(maskView);
			}



			CGRect rect = new CGRect(0, 0, view.Bounds.size.Width, full * view.Bounds.size.Height / 110);

			// Steam appears only above heat 150 with more than 10 units of liquid, and only when
			// the random value modulo 20 is 19, which is a 1-in-20 chance.
			if (heat > 150)
			{
				double full_i = full;
				if (full_i > 10)
				{
					if ((Utils.arc4random() % 20) > 18)
					{
						var obj2 = CreateSmokePuff(view);
						obj2.BoolValue("steam", true);
					}
				}
			}

			// Above heat 250, boiling removes 0.01 units a frame, shared out in proportion. A
			// chemical at 45 in a beaker holding 90 loses 0.01*45/90 = 0.005. Boiling stops once
			// less than 1.01 remains.
			if (heat > 250)
			{
				double full_i = full;
				double percent = (0.01);
				if (full_i - percent > 1)
				{
					var _chemicals = (NSDictionary)view.Object.ObjectValue("chemicals");
					// The keys are copied into a list first, so writing entries back does not
					// disturb the enumeration.
					foreach (var key in new List<string>(_chemicals.Keys))
					{
						var val = _chemicals[key].DoubleValue();
						val -= percent * (val / full_i);
						_chemicals[key] = NSObject.Wrap(val);
					}

					view.Object.NumberValue("full", full_i - percent);
				}
			}


			dhpol.superview.SetMaskDirty();



			// The liquid is a rectangle whose top rises 36 units above the base at -23 when full
			// is 90. Above heat 150 it jitters by 0 or 1/36 of that height.
			float liquid_amount = full / 90;
			if (heat > 150)
			{
				liquid_amount += (Utils.arc4random() % 2) / 36f;
			}

			CCPoint[] points = {
				new CCPoint(-11.5f, -23),
				new CCPoint(14.5f, -23),
				new CCPoint(14.5f, -23 + 36 * liquid_amount),
				new CCPoint(-11.5f, -23 + 36 * liquid_amount)
			};

			dhpol.SetPoints(points);
			// The stored values are subtracted from 1 to give red, green and blue: c drives red, m
			// drives green and y drives blue. Liquid of 4 units or less is hidden.
			dhpol.SetColor(new CCColor4F(1 - (float)view.Object.NumberValue("slurpc"), 1 - (float)view.Object.NumberValue("slurpm"), 1 - (float)view.Object.NumberValue("slurpy"), 0.9f));
			dhpol.Visible = (full > 4);
		}

		/// <summary>
		/// Draw-only form of Beaker. It uses the same mask and polygon setup and the same liquid
		/// geometry, but runs no reactions, sound, steam or boiling, and writes no object values.
		/// </summary>
		public static void MPC_beaker(ObjectView view)
		{
			float full = (float) view.Object.NumberValue("full");
			DHPolygon dhpol = null;

			foreach (var subview in view.AllSubViews)
			{
				if (subview is DHPolygon)
				{
					dhpol = (DHPolygon)subview;
				}
			}

			if (null == dhpol)
			{
				DHView maskView = new DHView(view.Bounds);
				maskView.Alpha = 0.8f;
				view.AddSubview(maskView);
				dhpol = new DHPolygon(view.Bounds);
				maskView.AddSubview(dhpol);

				DHImage mask;
				DHLayer mask_layer = new DHLayer();

				bool isRetina = false;
				bool isFHD = false;

                mask = DHImage.ImageNamed("" + "beaker-mask" + ".png", isRetina, isFHD, false);

                mask_layer.Frame = CGRect.Make(0, 0, mask.Size.Width, mask.Size.Height);
				mask_layer.Contents = mask;
				maskView.Layer.Mask = mask_layer;

				view.BringSubviewToFront(maskView);
			}



			CGRect rect = new CGRect(0, 0, view.Bounds.size.Width, full * view.Bounds.size.Height / 110);

			float heat = (float) view.Object.NumberValue("heat");

			dhpol.superview.SetMaskDirty();

			float liquid_amount = full / 90;
			if (heat > 150)
			{
				liquid_amount += (Utils.arc4random() % 2) / 36f;
			}

			CCPoint[] points = {
				new CCPoint(-11.5f, -23),
				new CCPoint(14.5f, -23),
				new CCPoint(14.5f, -23 + 36 * liquid_amount),
				new CCPoint(-11.5f, -23 + 36 * liquid_amount)
			};

			dhpol.SetPoints(points);
			dhpol.SetColor(new CCColor4F(1 - (float)view.Object.NumberValue("slurpc"), 1 - (float)view.Object.NumberValue("slurpm"), 1 - (float)view.Object.NumberValue("slurpy"), 0.9f));
			dhpol.Visible = (full > 4);
		}

		/// <summary>
		/// Adds a new room object with the smoke image and animator. It is placed at the subject's
		/// centre in room coordinates, offset by (-50, -60), at z one below the subject. Returns
		/// null without creating anything when the subject has no room view.
		/// </summary>
		public static DHObject CreateSmokePuff(ObjectView subject)
        {
	        if (null == subject.RoomView) return null;

            NSDictionary particle = new NSDictionary();

	        particle.SetObjectForKey("smoke", "name");
            particle.SetObjectForKey("smoke.png", "image");
            particle.SetObjectForKey("smoke", "animator");
            particle.SetValueForKey(NSObject.Wrap((double)(subject.RoomView.ConvertPointFromView(subject.Center, subject.superview).X -50)), "x");
			particle.SetValueForKey(NSObject.Wrap((double)(subject.RoomView.ConvertPointFromView(subject.Center, subject.superview).Y -60) ), "y");
            particle.SetValueForKey(NSObject.Wrap((double)(subject.Object.Z -1)), "z");
            particle.SetValueForKey(NSObject.Wrap(0.3), "scale");
            DHObject smoke = new DHObject(particle, subject.Object.Room);
            subject.Object.Room.AddObject(smoke);
            // The random drift gives x roughly between -0.5 and 0.4 and y roughly between -0.5 and
            // -1.4 per frame; Smoke adds this to the position each frame.
            smoke.Vector_x =  ((Utils.arc4random() % 10 - 5f) / 10f);
            smoke.Vector_y =  ((Utils.arc4random() % 10) / -10f - 0.5f);

            // Layout has to run before FindObjectView so the new object has a view whose starting
            // alpha can be set.
            subject.RoomView.LayoutContents();

	        subject.RoomView.FindObjectView(smoke).Alpha = 0.35f;
            return smoke;
        }

		/// <summary>
		/// Moves one smoke view each frame. A view whose alpha is under 0.001 is destroyed, but the
		/// rest of this frame's update still runs.
		/// </summary>
		public static void Smoke(ObjectView smoke)
        {
            DHObject obj = smoke.Object;
            
            bool steam = smoke.Object.BoolValue("steam");
            if (smoke.Alpha < 0.001)
            {
                smoke.Destroy();
            }
            if (smoke.Alpha > 0.6)
            {
                smoke.Alpha = 0.6f;
            }
            // Steam is capped at alpha 0.1 and fades 0.001 a frame, so it lasts about 100 frames.
            // Ordinary smoke starts at 0.35 and fades 0.003 a frame, lasting about 117 frames.
            if ( (smoke.Alpha > 0.1) & steam)
            {
                smoke.Alpha = 0.1f;
            }
	
	        smoke.Scale += (steam ? 0.01f : 0.02f);
	        // Rotation grows with the elapsed animator interval rather than per frame. The z
	        // position is the object's Z times 200.
	        smoke.Rotation += (float)(Animator.Interval() / 0.01);
	        smoke.Alpha -= (steam ? 0.001f : 0.003f);
	        obj.Center = new CCPoint(obj.Center.X + obj.Vector_x, obj.Center.Y + obj.Vector_y);
	        smoke.Layer.ZPosition = (int) (obj.Z * 200);
	        smoke.Center = obj.Center;
        }

		/// <summary>
		/// Starts and at once stops chalk1 to chalk3. Reuses the DHBlackboard stored in "board", or
		/// creates a cleared one at the object's size, then shows its image in a flipped,
		/// half-scale child view.
		/// </summary>
		public static void Blackboard_init(ObjectView board)
        {
            for (int i = 1; i < 4; i++)
            {
                string sound_name = "chalk" + i;
                board.RoomView.PlaySoundMustFinish(sound_name).Stop();
            }

            var db = (DHBlackboard)board.Object.ObjectValue("board").ToObject();
            if (null == db)
            {
                db = new DHBlackboard((int)board.Object.Width, (int)board.Object.Height);
                db.Clear();

                board.Object.ObjectValue("board", db);
            }

	        var bview = new DHView(board.Bounds);

	        board.AddSubview(bview);
	        bview.ScaleY = -1;
	        bview.Layer.Contents = db.CGImageRef();
	        board.AnchorPoint = board.AnchorPoint;
	        bview.ScaleY = -0.5f;
	        bview.ScaleX = 0.5f;
	        bview.Layer.sprite.BlendFunc = new CCBlendFunc(1,769);

        }

		public static void Board_update(ObjectView board)
		{
		}

		/// <summary>
		/// Refreshes the child view's image only when the blackboard reports Dirty. It reads
		/// Subviews[0], so it expects the view added by Blackboard_init to be first.
		/// </summary>
		public static void MPC_board_update(ObjectView board)
		{
			var db = (DHBlackboard)board.Object.ObjectValue("board").ToObject();
			if (db.Dirty)
			{
				var bview = board.Subviews[0];
				bview.Layer.Contents = db.CGImageRef();
			}
		}

		/// <summary>
		/// Creates or reuses a 250x200 board and shows it shrunk to 0.13, centred at (43, 37) and
		/// tilted 5 degrees. Oscilloscope reads this view back as Subviews[0].
		/// </summary>
		public static void Init_oscilloscope(ObjectView view)
        {
			DHBlackboard db = (DHBlackboard)view.Object.ObjectValue("board").ToObject();
			if (null == db)
			{
				db = new DHBlackboard(250, 200, false);
				db.NoMPC = true;
				view.Object.ObjectValue("board", db);
			}

			var bview = new DHView(CGRect.Make(0, 0, 250, 200));
			view.AddSubview(bview);
			bview.Scale = 0.13f;
			bview.Center = new CCPoint(43, 37);
			bview.Rotation = 5;
			bview.Alpha = 0.5f;
			view.AnchorPoint = view.AnchorPoint;

			bview.Layer.sprite.BlendFunc = new CCBlendFunc(1,769);
        }

		public static void MPC_oscilloscope(ObjectView view)
        {
	        Oscilloscope(view);
        }

		/// <summary>
		/// Clears the board and redraws 100 connected segments each call, 2.5 units apart across x
		/// from 0 to 247.5, around a centre line at y 100. The first segment starts at (0, 100)
		/// because p2 starts there.
		/// </summary>
		public static void Oscilloscope(ObjectView view)
        {
            view.Object.NumberValue("now", 3);

            DHHouse house = DHHouse.SharedDHHouse();
            int jump = 1;

            DHBlackboard db = (DHBlackboard)view.Object.ObjectValue("board");
            db.Clear();

            CCPoint p = new CCPoint(0, 0);
            CCPoint p2 = new CCPoint(0, 100);
	
	        int offset = 0;
            if (view.SoundPlaying)
            {
                // While a sound plays, the current millisecond times 0.025 gives a phase shift of
                // 0 to 24 for the sine wave, which has an amplitude of 30 units.
                offset = (int)(DateTime.UtcNow.Millisecond * 0.025);
            }

	        double a = (Utils.arc4random() % 100) / 50.0;
            for (int i = 0; i < 100; i += jump)
            {
		        float amp;
		        if (view.SoundPlaying)
		        {
                    amp = (float)Math.Sin(i / 2.0 + offset);

			        p = p2;
			        p2 = new CCPoint(i * 2.5f, (amp * 30) + 100);
		        }
		        else
		        {
                    // Without sound, each point samples the microphone buffer spread evenly over
                    // samples times channels. Without mic data it draws noise between about -0.05
                    // and 0.05, scaled by a random a from 0 to 1.98.
                    if (null != house.MicData)
                    {
                        
                        amp = house.MicData[(i * house.MicSamples * house.MicChannels) / 100];
                    }
                    else
                    {
                        amp = (float)(((Utils.arc4random() % 100) / 1000.0 - 0.05) * a);
                    }

                    // Above a background level of 0.1, the amplitude is divided by ten times that
                    // level. The result is drawn 200 units per unit of amplitude.
                    if (house.MicBackgroundLevel > 0.1)
                    {
                        amp = amp / house.MicBackgroundLevel / 10;
                    }
			        p = p2;
			        p2 = new CCPoint(i * 2.5f, (amp * 200) + 100);
		        }

		        db.DrawSimple(p.X, p.Y, p2.X, p2.Y);
            }
	            var bview = view.Subviews[0];
                bview.Layer.Contents = db.CGImageRef();
        }

		public static void Mpc_housemusic(ObjectView v)
        {
	        MPC_housemusic(v);
        }

		/// <summary>
		/// Acts only when the handler exists, is connected and is neither room client nor room
		/// server. It then plays or stops the stereo object's mp3 on the stage.
		/// </summary>
		public static void MPC_housemusic(ObjectView v)
        {
            bool MPC = (MPCHandler.Singleton() != null)
            	                   && MPCHandler.Singleton().Connected
            	                   && !MPCHandler.Singleton().IsRoomClient
            	                   && !MPCHandler.Singleton().IsRoomServer;
            if(MPC)
            {
                var obj = DHHouse.GetObjectWithUID("stereo");
                if (obj.Bool("playing"))
                {
                    ((StageView)v.RoomView.Superview).PlayBackgroundSound(obj.String("mp3"));
                }
                else
                {
	                ((StageView)v.RoomView.Superview).StopBackgroundSound();
                }
            }
        }

		/// <summary>
		/// Mirrors the stereo: while it plays, its mp3 goes through Ps_stores_background, which
		/// also records the track on the "stores_ambience" object.
		/// </summary>
		public static void Housemusic(ObjectView v)
        {
	        var obj = DHHouse.GetObjectWithUID("stereo");
	        if (obj.BoolValue("playing"))
	        {
		        var f = DHHouse.GetObjectWithUID("stores_ambience");
		        Ps_stores_background(obj.StringValue("mp3"), f, (StageView) v.RoomView.superview);
	        }
	        else
	        {
		        ((StageView) v.RoomView.superview).StopBackgroundSound();
	        }
        }

		public static void Ps_stores_background(string bg, DHObject obj, StageView stage)
		{
			stage.PlayBackgroundSound(bg, true);

			var handler = MPCHandler.Singleton();

			// A room client does not store the music
			if (null != handler && handler.IsRoomClient) return;

            obj.StringValue("mp3", bg);
		}

		/// <summary>
		/// Plays the object's "roomsound" and records it. Nothing happens when no "stores_ambience"
		/// object exists.
		/// </summary>
		public static void Roomsound(ObjectView v)
        {
			var sto = DHHouse.GetObjectWithUID("stores_ambience");
			if (null != sto)
		         Ps_stores_background(v.Object.StringValue("roomsound"), sto, (StageView)v.RoomView.superview);
        }

		/// <summary>
		/// Does nothing on iPhone. Elsewhere it creates the water emitter once, finds it again on
		/// later calls, and starts or stops it to match the object's "on" flag.
		/// </summary>
		public static void Sinkinit(ObjectView view)
		{
			var objView = view;

			if (DHHouse.DeviceType() == DeviceType.iPhone)
			{
                return;
            }

			ParticleEmitter pe = null;

			foreach (DHView sub in objView.Subviews)
			{
				if (sub is ParticleEmitter)
				{
					pe = (ParticleEmitter) sub;
				}
			}

			if (null == pe)
			{
                pe = new ParticleEmitter(CGRect.Make(26, 23, 50, view.Object.Height));
				objView.AddSubview(pe);

				if (DHHouse.DeviceType() == DeviceType.iPhone)
				{
					pe.StartAtParticle(new CCPoint(10, 10), typeof(SinkParticle), 3, 0.3f, "water.wav");
				}
				else
				{
					pe.StartAtParticle(new CCPoint(10, 10), typeof(SinkParticle), 10, 1f, "water.wav");
				}
			}

			if (objView.Object.BoolValue("on"))
			{
				pe.Start();
			}
			else
			{
				pe.Stop();
			}
		}

		/// <summary>
		/// Toggles the tap. A running emitter is stopped and "on" cleared; a stopped one is
		/// started, "on" set and a squeak played. With no emitter, as on iPhone, nothing happens.
		/// </summary>
		public static void Sink(ObjectView view)
		{
			ParticleEmitter pe = null;
			var objView = view;

			foreach (DHView sub in objView.Subviews)
			{
				if (sub is ParticleEmitter)
				{
					pe = (ParticleEmitter) sub;
				}
			}

			if (null == pe) return;

			if (!pe.Stopped())
			{
				pe.Stop();
				objView.Object.BoolValue("on", false);
			}
			else
			{
				objView.Object.BoolValue("on", true);
				pe.Start();
	
				view.RoomView.PlaySoundMustFinish("tap-squeak");

			}
		}

		/// <summary>
		/// Moves the room's "map texture" view into a new wrapper tilted -20 degrees. It starts it
		/// half its width to the left, keeps it as temp "texture" and resets "offset" to 0.
		/// </summary>
		public static void Globe_init(ObjectView objectView)
		{
			DHObject obj = objectView.Object;

			DHView dhview = new DHView(objectView.Bounds);

			objectView.AddSubview(dhview);

            ObjectView texture = objectView.RoomView.FindObjectViewWithName("map texture");
			texture.Center = new CCPoint(-texture.Object.Width / 2, texture.Object.Height / 2);
			dhview.AddSubview(texture);

			obj.TempObject("texture", texture);
			obj.ValueValue("offset", 0);

			dhview.Rotation = -20;
		}

		/// <summary>
		/// Draw-only form of Globe. If the wrapper has lost its texture, it is removed and rebuilt
		/// first. The stored offset is applied and the wheel volume follows velocity, without
		/// changing either value.
		/// </summary>
		public static void MPC_globe(ObjectView objectView)
		{

            if (objectView.Subviews[0].Subviews.Count == 0)
            {
                objectView.Subviews[0].RemoveFromSuperview();
                Globe_init(objectView);
            }

			DHObject obj = objectView.Object;

			ObjectView texture = (ObjectView) obj.TempObject("texture");
			float offset = obj.Value("offset");
			float velocity = obj.Value("velocity");

			// C# % keeps the sign of the dividend. With a texture 900 wide, the wrap length is
			// 300, so an offset of -350 becomes -50 and the texture can scroll either way.
			offset = offset % (texture.Object.Width / 3);

			texture.Center = new CCPoint(offset, texture.Center.Y);

			var sound = objectView.BackgroundSound;
			if (null == sound)
			{
				sound = objectView.PlayBackgroundSound("wheel.wav");
			}

			sound.Volume = ((float)Math.Abs(velocity) / 10);
		}

		/// <summary>
		/// Velocity decays by 0.95 for each 0.02 s of elapsed interval, so the slowdown is the same
		/// at any frame rate. An interval of 0.04 gives a factor of 0.9025.
		/// </summary>
		public static void Globe(ObjectView objectView)
		{
            double timePassed = Animator.Interval() / 0.02;
			DHObject obj = objectView.Object;

			ObjectView texture = (ObjectView)obj.TempObject("texture");
			float offset = obj.Value("offset");
			float velocity = obj.Value("velocity");
			velocity *= (float)Math.Pow(0.95, timePassed);

			// Below a speed of 0.01, an existing sound is muted and the method returns without
			// storing the decayed velocity or moving the texture. Without a sound, the velocity
			// snaps to 0 and the update continues.
			if (velocity > -0.01 && velocity < 0.01)
			{
				var sound1 = objectView.BackgroundSound;
				if ( null != sound1)
				{
					sound1.Volume = 0;
					return;
				}

				velocity = 0;
			}

			obj.ValueValue("velocity", velocity);

			offset += velocity;
			offset = offset % (texture.Object.Width / 3);

			texture.Center = new CCPoint(offset, texture.Center.Y);

			obj.ValueValue("offset", offset);

			var sound = objectView.BackgroundSound;
			if (null == sound)
			{
				sound = objectView.PlayBackgroundSound("wheel.wav");
			}
			// Volume is speed over 10, so a velocity of -5 plays at 0.5.
			sound.Volume = ((float)Math.Abs(velocity) / 10);
		}

		public static void MPC_classroom_darkness(ObjectView objectView)
		{
			Do_light_source(objectView);
		}

		/// <summary>
		/// Sets the darkness overlay's alpha to the average of both blinds' heights below a top
		/// margin of 20. In a 220-tall parent, blinds at y 120 and 220 give 0.5 and 1, so alpha is
		/// 0.75. Returns unchanged if either blind is missing.
		/// </summary>
		public static void Classroom_darkness(ObjectView view)
        {
			const int top = 20;
	
			ObjectView blindsr = view.RoomView.FindObjectViewWithName("window blind");
			if (null == blindsr) {
				return;
			}
	
			ObjectView blindsl = view.RoomView.FindObjectViewWithName("window blind left");
			if (null == blindsl) {
				return;
			}

			float blindsrpos = (blindsr.Center.Y - top) / (blindsr.Superview.Bounds.Size.Height - top);
			blindsrpos = (blindsrpos + (blindsl.Center.Y - top) / (blindsl.Superview.Bounds.Size.Height - top)) / 2;
	
			if (blindsrpos != view.Alpha) {
				view.Alpha = blindsrpos;
			}
			Do_light_source(view);
		}

		/// <summary>
		/// Chooses the right or left blind from the object's name. If that blind is missing or
		/// held, only the layout runs.
		/// </summary>
		public static void Init_blinds(ObjectView view)
		{
			const int top = 20;

			bool leftBlind = false;
			var blindName = "window blind";

			if(view.Object.Name.IsEqualToString("left blinds"))
			{
				leftBlind = true;
				blindName = "window blind left";
			}

			ObjectView rblind = view.RoomView.FindObjectViewWithName(blindName);
			if(null == rblind || rblind.Object.held)
			{
				Blinds(view);
				return;
			}

			// A blind not yet inside an ObjectView is taken into this one. Its x is snapped to the
			// centre and its y to "blind_closed", or to 20 when that is 0.
			if (!(rblind.Superview is ObjectView)) 
			{
				view.Object.HoldOn(rblind.Object, "blinds");
				view.AddSubview(rblind);

				// Snap together any blinds not in sync
				if (rblind.Object.Center.X != view.Bounds.Size.Width / 2)
				{
					int val = (int)view.Object.Value("blind_closed");
					if (val == 0)
						val = top;
					rblind.Object.Center = new CCPoint(view.Bounds.Size.Width / 2, val);

				}
				rblind.Center = rblind.Object.Center;
				
				// The left blind is the mirror image of the right
				if(leftBlind)
				{
					rblind.ScaleX = -1;
				}
			}
			// z position 0 marks the real blind for Blinds. The 11 copies get 2, and Blinds then
			// gives them 100 minus their index, so they never clash with the 0.
			rblind.Layer.ZPosition = 0;
		   
			for(int i = 0; i <11; i++)
			{
				ObjectView t = new ObjectView(rblind.Object.Copy());
				
				view.Object.HoldOn(t.Object, "blinds");
				view.AddSubview(t);
				
				// The left blind is the mirror image of the right
				if(leftBlind)
				{
					t.ScaleX = -1;
				}
				
				t.Layer.ZPosition = 2;
			}
			
			Blinds(view);
		}

		/// <summary>
		/// Lays out the slats from the real blind's height. Each subview is cast to ObjectView. The
		/// vertical scale runs from 0.5 to 1: y 50 in a 100-tall object gives 0.75.
		/// </summary>
		public static void Blinds(ObjectView blinds)
        {
            ObjectView main = null;
            foreach (ObjectView sub in blinds.Subviews)
            {
	            if (sub.Layer.ZPosition == 0)
	            {
		            main = sub;
	            }
            }

            if (null == main) return;

            float main_place = (float)(main.Center.Y / blinds.Object.Height) / 2 + 0.5f;

            // count is the number of copies. Copy i sits at main.Y/count*i, so with 11 copies and
            // the real blind at y 110, the copies land at 0, 10 and so on up to 100.
            uint count = (uint)(blinds.Subviews.Count - 1);

            uint i = 0;
            foreach (ObjectView rep in blinds.Subviews)
            {
                if (rep != main)
                {
                    rep.Center = new CCPoint(blinds.Bounds.Size.Width / 2, (main.Center.Y / count) * i);
	                rep.Layer.ZPosition = 100 - (int)i;
	                
                    i++;
                }
                else
                {
                    rep.Center = new CCPoint(blinds.Bounds.Size.Width / 2, rep.Center.Y);
                }
                rep.Object.Center = rep.Center;
                rep.ScaleY = main_place;


            }
        }

		/// <summary>
		/// Runs only while the view has no subviews, so the fish emitter is built once. It is 110
		/// by 50 with 4 fish on iPhone and 7 elsewhere, and the view is passed on as an ObjectView.
		/// </summary>
		public static void TankFish(DHView view)
        {
			if ( view.Subviews.Count > 0) return;

			ParticleEmitter pe = null;

            pe = new ParticleEmitter(CGRect.Make(0, 0, 110, 50));
				view.AddSubview(pe);

			if (DHHouse.DeviceType() == DeviceType.iPhone)
			{
                pe.StartAtParticle(new CCPoint(0, 15), typeof(Fish), 4, 10, null, (ObjectView)view);
            }
			else
			{
                pe.StartAtParticle(new CCPoint(0, 15), typeof(Fish), 7, 10, null, (ObjectView)view);
            }

			pe.Start();
	        pe.JumpFrames(50);
        }
		/// <summary>
		/// No bubbles on iPhone. Elsewhere it builds a 140 by 100 emitter with 40 bubbles, once
		/// only.
		/// </summary>
		public static void TankBubbles(DHView view)
		{
			if (DHHouse.DeviceType() == DeviceType.iPhone) return;

	        if (view.Subviews.Count > 0) return;

			ParticleEmitter pe = null;

            pe = new ParticleEmitter(CGRect.Make(0, 0, 140, 100));
            view.AddSubview(pe);

            pe.StartAtParticle(new CCPoint(0, 75), typeof(Bubbles), 40, 1, null);

			pe.Start();
	        pe.JumpFrames(50);
        }

		/// <summary>
		/// Same create-once, find-later pattern as Sinkinit, but with a larger emitter offset above
		/// and left of the object. There are fewer particles on iPhone and no early return, and it
		/// follows "on" through Bool.
		/// </summary>
		public static void Showerinit(ObjectView view) 
		{
			var objView = view;

			ParticleEmitter pe = null;

			foreach(DHView sub in objView.Subviews)
            {
				if( sub is ParticleEmitter)
				{
					pe = (ParticleEmitter)sub;
				}
            }
		
		
			if( null == pe)
			{
			    pe = new ParticleEmitter(CGRect.Make(-90, -166, 250, 260));
				objView.AddSubview(pe);
		
				
				if(DHHouse.DeviceType() == DeviceType.iPhone)
				{
					pe.StartAtParticle(new CCPoint(10,10), typeof(ParticleView), 10, 0.5f, "water.wav");
		
				}
				else
				{
					pe.StartAtParticle(new CCPoint(10,10), typeof(ParticleView), 60, 3, "water.wav");
		
				}
			}
		
			if ( objView.Object.Bool("on"))
			{
				pe.Start();
			} else {
				pe.Stop();
			}
		}

		/// <summary>
		/// Builds two emitters covering the object on the first call, one for drips and one for
		/// lather, and starts both. Once any emitter exists, later calls do nothing.
		/// </summary>
		public static void Drip(ObjectView view)
		{
			ParticleEmitter pe = null;
			var objView = view;

			foreach(DHView sub in objView.Subviews)
            {
				if(sub is ParticleEmitter)
				{
					pe = (ParticleEmitter) sub;
				}
            }
		
			if(null == pe)
			{
		
			    pe = new ParticleEmitter(CGRect.Make(0, 0, view.Object.Width, view.Object.Height));
				objView.AddSubview(pe);
			    pe.StartAtParticle(new CCPoint(0,0), typeof(DripParticle), 10, 0.1f, null, view);
				pe.Start();
		
		
			    pe = new ParticleEmitter(CGRect.Make(0, 0, view.Object.Width, view.Object.Height));
				objView.AddSubview(pe);
		        pe.StartAtParticle(new CCPoint(0, 0), typeof(LatherParticle), 10, 0.1f, null, view);
				pe.Start();
		    }
		}

    }
}
