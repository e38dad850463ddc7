/*
 * Per-frame and on-touch behaviours for objects in a room: cars handed between rooms, exhaust
 * smoke, a sliding door's sound, a washing machine drum, a flying insect, bouncing balls and
 * snowballs, a stereo, a lamp, fish food and a slurpee dispenser and cup. Every method is static
 * and takes an ObjectView (one also takes a DHObject), and state passes between calls through
 * values keyed on each DHObject, such as "on", "flying", "playing", "full" and "minz". Toggle
 * methods set these keys and per-frame methods read them back. The init and MPC_ variants rebuild
 * or reconcile that same keyed state. Ball physics scale each step by Animator.Interval() / .02,
 * so speeds are measured per 0.02 s step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using CocosSharp;

namespace BriroVia {
	partial class Animations
	{
		/// <summary>
		/// Moves a car into view's room once it has crossed into it from a neighbouring room,
		/// shifting its center into the new room's coordinates and relaying out the room and the
		/// shared fetcher view. It returns early when the car is null, already in view's room, or
		/// the MPCHandler check below holds. Two fixed room pairs get fixed placements; after that,
		/// only the left and right neighbours are checked.
		/// </summary>
		public static void _find_vehicleView(DHObject car, ObjectView view)
		{
			if(null == car) return;
			if(car.Room == view.Object.Room) return;
			var mpch = MPCHandler.Singleton();
			if(null != mpch && mpch.Connected && (car.Room == mpch.PeerRoom || mpch.IsRoomClient))
			{
				// dont polish if it was a MPC (people may walk away from each other)
				return;
			}
			// A car in the room at ground 100 and left 101 is placed at a fixed point in the room
			// at ground -1 and left 4, whatever its position.
			if(view.Object.Room.RoomNumFromGround == -1 
				&& view.Object.Room.RoomNumFromLeft == 4
				&& car.Room.RoomNumFromGround == 100
				&& car.Room.RoomNumFromLeft == 101)
			{
				car.Center = new CCPoint(700, 300);
				car.Room.MoveObjectToRoom(car, view.Object.Room);
				view.RoomView.ContentsNeedLayout();
				FetcherView.SharedFetcherView.SetNeedsLayout();
				return;
			}
			// The reverse hand-over happens only while the car's Y is below 500, and it resets the
			// car's "scale" value to 1.
			if(view.Object.Room.RoomNumFromGround == 100
				&& view.Object.Room.RoomNumFromLeft == 101
				&& car.Center.Y < 500
				&& car.Room.RoomNumFromGround == -1
				&& car.Room.RoomNumFromLeft == 4)
			{
				car.Center = new CCPoint(600, 700);
				car.Room.MoveObjectToRoom(car, view.Object.Room);
				view.RoomView.ContentsNeedLayout();
				FetcherView.SharedFetcherView.SetNeedsLayout();
				car.ValueValue("scale", 1);
				return;
			}
			// An X step of -1 from GetRoomAlongRightUp gives the left neighbour. The car moves
			// once its right edge, with its width scaled by "scale", passes that room's width.
			var prev = DHHouse.SharedDHHouse().GetRoomAlongRightUp(view.Object.Room, -1, 0);
			if(null != prev && car.Room == prev)
			{
				// approaching from left
				if(car.Center.X + car.Width / 2 * car.Value("scale") > car.Room.Width)
				{
					// Subtracting the old room's width keeps the car in the same place on screen.
					// For example, X 1100 in a room 1024 wide becomes X 76.
					car.Center = new CCPoint(car.Center.X - car.Room.Width, car.Center.Y);
					prev.MoveObjectToRoom(car, view.Object.Room);
					view.RoomView.ContentsNeedLayout();
					FetcherView.SharedFetcherView.SetNeedsLayout();
				}
				return;
			}
			// The right neighbour hands over once the car's scaled left edge drops below 0.
			prev =  DHHouse.SharedDHHouse().GetRoomAlongRightUp(view.Object.Room, +1, 0);
			if(null != prev && car.Room == prev)
			{
				// approaching from right
				if(car.Center.X - car.Width / 2 * car.Value("scale") < 0)
				{
					// Here the new room's width is added. For example, X -30 entering a room 1024
					// wide lands at X 994.
					car.Center = new CCPoint(car.Center.X + view.Object.Room.Width, car.Center.Y);
					prev.MoveObjectToRoom(car, view.Object.Room);
					view.RoomView.ContentsNeedLayout();
					FetcherView.SharedFetcherView.SetNeedsLayout();
				}
				return;
			}
		}

		public static void MPC_exhaust(ObjectView view)
		{
			Exhaust(view);
		}
		/// <summary>
		/// Keeps one ParticleEmitter per car view in the room, cached on the car under the temp key
		/// "pe". Each emitter is pointed at the car's exhaust and runs only while the car's "on"
		/// flag is set. The exhaust view is then layered just below the lowest car.
		/// </summary>
		public static void Exhaust(ObjectView view)
		{
			var cars = view.RoomView.FindObjectViewsWithType("car");
			float zpos = 100000000;
			foreach(var carview in cars)
			{
				var pe = (ParticleEmitter)carview.Object.TempObject("pe");
				// A new emitter is built when none is cached or the cached one is attached to a
				// different car view.
				if(null == pe || pe.ParentObjectView != carview)
				{
					pe = new ParticleEmitter(new CGRect(-1024, -768, 3072, 1768));
					view.AddSubview(pe);
					// It is started only to set the particle type, count and rate, and it is
					// stopped at once. Whether it runs is decided further down from the car's "on"
					// flag.
					pe.StartAtParticle(new CCPoint(1024, 768), typeof(ExhaustSmokeParticle), 5, 0.4f, null, carview);
					pe.Stop();
					carview.Object.TempObject("pe", pe);
				}
				var relPos = new CCPoint(carview.Object.Value("exx"), carview.Object.Value("exy"));
				CCPoint exhaustPoint;
				// An "exy" of zero counts as no exhaust point being set, and the offset (11, 186)
				// in car coordinates is used instead.
				if(relPos.Y == 0)
				{
					exhaustPoint = pe.ConvertPointFromView(new CCPoint(11, 186), carview);
				}
				else
				{
					exhaustPoint = pe.ConvertPointFromView(relPos, carview);
				}
				pe.Source(exhaustPoint);
				if(carview.Object.Bool("on"))
				{
					pe.Start();
				}
				else
				{
					pe.Stop();
				}
				// zpos ends as the lowest ZPosition among the cars. With no cars it keeps its
				// large starting value.
				if(zpos > carview.Layer.ZPosition)
				{
					zpos = carview.Layer.ZPosition;
				}
			}
			// if a car has left this room, remove the exhaust object
			foreach(ParticleEmitter pe in view.Subviews)
			{
				if(pe.ParentObjectView.Object.Room != view.RoomView.Room)
				{
					Utils.Log("removing exhaust");
					pe.RemoveFromSuperview();
				}
			}
			// One below the lowest car puts the smoke behind every car in the room.
			view.Layer.ZPosition = (int)(zpos - 1);
		}

		/// <summary>
		/// Only acts while the door's sound is playing. The sound's gain follows the horizontal
		/// speed, and a thud plays when the door comes to rest at either end of its track.
		/// </summary>
		public static void MPC_slidingDoor(ObjectView objectView)
		{
			var obj = objectView.Object;

			if(objectView.SoundPlaying)
			{
				var sound = objectView.PlaySound();
				// A thud needs all of these: the door was moving on the last step ("last_vector"
				// above 0), its X speed is now 0, and its left edge sits exactly on "minx" or
				// "maxx".
				if(obj.Moving && sound.Gain > 0 && obj.Value("last_vector") > 0 && obj.Vector_x == 0)
				{
					if(obj.Center.X - obj.Width / 2 == obj.Value("maxx")
					|| obj.Center.X - obj.Width / 2 == obj.Value("minx"))
					{
						var sound2 = objectView.RoomView.PlaySoundMustFinish("door_thud");
						// The thud copies the slide's gain before that gain is recomputed below.
						sound2.Gain = sound.Gain;
					}
				}
				// Gain is speed divided by 3, so Vector_x -1.5 gives 0.5. Below 0.05, with the
				// door no longer moving, the loop stops.
				sound.Gain = Math.Abs( obj.Vector_x) / 3;
				if(sound.Gain < 0.05 && !obj.Moving)
				{
					sound.Stop();
				}
			}
		}

		/// <summary>
		/// When the "washing" view's "drum" flag is set, the flag is cleared and Washing_machine is
		/// called, which flips the drum by its "on" flag.
		/// </summary>
		public static void Washing_machine_init(ObjectView view)
		{
			var drum = view.RoomView.FindObjectViewWithName("washing");
			if(null == drum) return;
			if(drum.Object.Bool("drum"))
			{
				drum.Object.BoolValue("drum", false);
				Washing_machine(view);
			}
		}

		/// <summary>
		/// Acts only when "on" and "wason" differ. For example, "on" true with "wason" false leaves
		/// "on" false and "wason" true, and then the drum is toggled.
		/// </summary>
		public static void MPC_washing_machine_mpc(ObjectView laundry)
		{
			var was_on = laundry.Object.Bool("wason");
			var on = laundry.Object.Bool("on");
			if(on == was_on) return;
			laundry.Object.BoolValue("on", !on);
			laundry.Object.BoolValue("wason", on);
			Washing_machine(laundry);
		}

		public static void Washing_machine_mpc(ObjectView laundry)
		{
			if(laundry.Object.Bool("on"))
			{
				Bother_dog(laundry);
			}
		}

		/// <summary>
		/// Toggles the view named "washing" by its "on" flag: it either stops its actions and the
		/// room's background sound, or starts the sound and a spin.
		/// </summary>
		public static void Washing_machine(ObjectView view)
		{
			var drum = view.RoomView.FindObjectViewWithName("washing");
			if(null == drum) return;
			if(drum.Object.Bool("on"))
			{
				drum.Object.BoolValue("on", false);
				drum.StopAllActions();
				drum.RoomView.StopBackgroundSound();
			}
			else
			{
				var filename = "washing-machine.mp3";
				drum.RoomView.PlayBackgroundSound(filename);
				drum.Object.BoolValue("on", true);
				// A 90 degree turn every 0.1 s, repeated, spins the drum at 900 degrees per second
				// until StopAllActions runs.
				var action = new CCRotateBy(0.1f, -90);
				var repeatforever = new CCRepeatForever(action);
				drum.RunAction(repeatforever);
			}
		}

		/// <summary>
		/// Marks the insect dead and gives it negative X and Y speed. Insect then adds 1 to
		/// Vector_y every frame while "dead" is set.
		/// </summary>
		public static void Killbee(ObjectView objectView)
		{
			objectView.Object.BoolValue("dead", true);
			objectView.Object.Vector_y = -5;
			objectView.Object.Vector_x = -5;
			objectView.RoomView.PlaySoundMustFinish("toothpaste");
		}

		/// <summary>
		/// Launches the room's "bee" view unless it is already flying. It starts at this object's
		/// center Y, at a random X across the object's width, with zero speed.
		/// </summary>
		public static void Start_insect(ObjectView objectView)
		{
			var insect = objectView.RoomView.FindObjectViewWithName("bee");
			if(null == insect || insect.Object.Bool("flying")) return;
			insect.Object.BoolValue("flying", true);
			insect.Object.BoolValue("dead", false);
			insect.Alpha = 1;
			// arc4random % 100 / 100 gives a fraction from 0 to 0.99. For example, 37 places the
			// bee 0.37 of the width in from the left edge.
			insect.Center = new CCPoint(
				objectView.Center.X - objectView.Object.Width / 2 + Utils.arc4random() % 100 / 100f * objectView.Object.Width,
				objectView.Center.Y);
			insect.Object.Vector_x = 0;
			insect.Object.Vector_y = 0;
		}

		/// <summary>
		/// Per frame: hides the insect when it is not flying; otherwise it handles the buzz volume,
		/// falls if dead or wanders at random, faces its direction of travel and moves by its
		/// speed.
		/// </summary>
		public static void Insect(ObjectView objectView)
		{
			if(!objectView.Object.Bool("flying"))
			{
				objectView.Alpha = 0;
				return;
			}
			AVAudioPlayer sound = objectView.BackgroundSound;
			if(null == sound)
			{
				sound = objectView.PlayBackgroundSound("bee.wav");
			}
			DHObject obj = objectView.Object;
			// Past the edge means X outside -10..1034 or Y outside -10..778.
			var past_edge = (
				objectView.Center.X > 1034 
				|| objectView.Center.X < -10 
				|| objectView.Center.Y < -10
				|| objectView.Center.Y > 778);
			if(past_edge)
			{
				// Past the edge the volume drops by 0.02 each frame, so from 1 it takes about 50
				// frames. After that "flying" is cleared, and the next call hides the view.
				if(sound.Volume > 0)
				{
					sound.Volume -= 0.02f;
				}
				else
				{
					sound.Volume = 0;
					objectView.Object.BoolValue("flying", false);
				}
			}
			else
			{
				sound.Volume = 1;
			}
			if(obj.Bool("dead"))
			{
				if(sound.Volume > 0)
				{
					// A dead insect drops to a volume of 0.02, so one frame past the edge ends the
					// fade.
					sound.Volume = 0.02f;
				}
				obj.Vector_y += 1;
			}
			else
			{
				// Each random term is -1 to 0.99 divided by 5, so the speed changes by at most
				// about 0.2 per frame on each axis.
				obj.Vector_y += (Utils.arc4random() % 200 / 100f - 1) / 5;
				obj.Vector_x += (Utils.arc4random() % 200 / 100f - 1) / 5;
			}
			// A negative X scale mirrors the image so the insect faces left when moving left.
			if(obj.Vector_x < 0)
			{
				objectView.ScaleX = -1f;
			}
			else
			{
				objectView.ScaleX = 1;
			}
			objectView.Center = new CCPoint(objectView.Center.X + obj.Vector_x, objectView.Center.Y + obj.Vector_y);
		}

		/// <summary>
		/// Advances a ball one step unless it is moving, held or hidden. The order is: tilt and
		/// friction, collisions with person, block, leftblock, rightblock, basket and pointblock
		/// views, spin, floor bounce or gravity, walls and ceiling, a cut-off for slow sliding, and
		/// a hit sound.
		/// </summary>
		public static void Bouncer(ObjectView objectView)
		{
			var obj = objectView.Object;
			if(obj.Moving || obj.held || obj.Hidden) return;
			
			// elapsed counts 0.02 s steps, so a 0.04 s frame gives 2.
			var elapsed = Animator.Interval() / .02;
			///
			/// Get last step's position
			var last_center = new CCPoint(obj.Center.X - obj.Vector_x, obj.Center.Y - obj.Vector_y);
			var this_center = obj.Center;

			// MoveToSurface is used only as a probe. The Y it leaves becomes floor_level, and the
			// next lines restore the center.
			var floor_obj = obj.MoveToSurface(obj.Value("minz"));

			var floor_level = obj.Center.Y;

			obj.Center = this_center;

			float restitution = 0.8f;

			// Friction is .99 to the power elapsed. For example, 2 steps multiply X speed by
			// 0.9801.
			obj.Vector_x = obj.Vector_x * (float) (Math.Pow(.99, elapsed));
			bool do_collision_sound = false;

			// Half the device tilt pushes sideways, with magnitudes under 0.1 treated as zero. For
			// example, 0.15 halves to 0.075 and is dropped.
			double ayy = DHHouse.SharedDHHouse().Accelerationy;
			ayy /= 2;
			if(ayy > 0 && ayy < 0.1) ayy = 0;
			if(ayy < 0 && ayy > -0.1) ayy = 0;
			obj.Vector_x += (float)(ayy * elapsed);

			foreach(ObjectView v in objectView.Superview.Subviews)
			{
				if(v == objectView) continue;
				// For each obstacle the ball is moved back to last_center. If that clears the
				// overlap, the hit is new and its speed is reflected. If the overlap remains, the
				// ball was already inside, and its speed is left alone so it does not flip every
				// frame.
				if(v.Object.IsType("person") && v.IntersectsWith(objectView))
				{
					objectView.Center = last_center;
					if(!v.IntersectsWith(objectView))
					{
						objectView.Center = this_center;
						// A person reflects the ball's X speed at 0.8 and adds the person's own X
						// speed. For example, a ball at 4 hitting a standing person gets -3.2.
						obj.Vector_x = -obj.Vector_x * (float)restitution + v.Object.Vector_x;
						do_collision_sound = true;
						if(obj.Vector_y > 0)
						{
							obj.Vector_y = -obj.Vector_y + v.Object.Vector_y;
						}
					}
					else
					{
						objectView.Center = this_center;
					}
				}

				if(v.Object.IsType("block") && v.IntersectsWith(objectView))
				{
					objectView.Center = last_center;
					if(!v.IntersectsWith(objectView))
					{
						objectView.Center = this_center;
						do_collision_sound = true;
						if(obj.Vector_y > 0)
						{
							obj.Vector_y = -obj.Vector_y + v.Object.Vector_y;
						}
					}
					else
					{
						objectView.Center = this_center;
					}
				}
				// A leftblock only turns back positive X speed, and a rightblock only negative, so
				// each acts as a one-sided wall.
				if(v.Object.IsType("leftblock") && v.IntersectsWith(objectView))
				{
					objectView.Center = last_center;
					if(!v.IntersectsWith(objectView))
					{
						objectView.Center = this_center;
						do_collision_sound = true;
						if(obj.Vector_x > 0)
						{
							obj.Vector_x = -obj.Vector_x;
						}
					}
					else
					{
						objectView.Center = this_center;
					}
				}
				if(v.Object.IsType("rightblock") && v.IntersectsWith(objectView))
				{
					objectView.Center = last_center;
					if(!v.IntersectsWith(objectView))
					{
						objectView.Center = this_center;
						do_collision_sound = true;
						if(obj.Vector_x < 0)
						{
							obj.Vector_x = -obj.Vector_x;
						}
					}
					else
					{
						objectView.Center = this_center;
					}
				}
				if(v.Object.IsType("basket"))
				{
					// While falling through a basket, the ball is steered toward its center by a
					// tenth of the gap each step. Its Y speed is eased toward 1 (9 becomes 5), and
					// it is drawn above the basket at Z 600. "score" records that the overlay is
					// stretched.
					if(obj.Vector_y > 0 && v.IntersectsWith(objectView))
					{
						obj.Vector_x = (v.Center.X - objectView.Center.X) / 10;
						obj.Vector_y += (1 - obj.Vector_y) / 2;
						obj.Z = 600;
						var overlay = objectView.RoomView.FindObjectViewWithName("basket overlay");
						overlay.Layer.AnchorPoint = new CCPoint(0.5f, 0f);
						overlay.Center = new CCPoint(overlay.Center.X, overlay.Object.Center.Y - overlay.Object.Height / 2);
						if(obj.Center.Y > v.Center.Y)
						{
							// When the ball is below the basket center the overlay stretches. For
							// example, 60 below gives ScaleY 1.1.
							overlay.ScaleY = 1 - (v.Center.Y - obj.Center.Y) / 600;
						}
						v.Object.BoolValue("score", true);
					}
					else if(v.Object.Bool("score"))
					{
						var overlay = objectView.RoomView.FindObjectViewWithName("basket overlay");
						v.Object.BoolValue("score", false);
						DHView.Animate(0.1, delegate
						{
							overlay.ScaleY = 1;
						});
					}
				}
				// A pointblock only deflects a falling ball whose center is within half the ball's
				// width of the block's center. "bouncing" stops the same overlap from deflecting
				// it again.
				if(obj.Vector_y > 0 && v.Object.IsType("pointblock") && v.IntersectsWith(objectView))
				{
					double dist_x = objectView.Center.X - v.Center.X;
					double dist_y = objectView.Center.Y - v.Center.Y;
					var dist = objectView.Object.Width / 2;
					if(dist_x * dist_x + dist_y * dist_y < dist * dist)
					{
						if(!objectView.Object.Bool("bouncing"))
						{
							if(dist_y == 0)
							{
								if(dist_x > 0)
								{
									dist_x = 1;
								}
								else if(dist_x < 0)
								{
									dist_x = -1;
								}
							}
							else
							{
								// dist_x becomes the slope from the block's center. With no Y
								// offset it is forced to 1 or -1, giving a 45 degree deflection.
								dist_x = dist_x / dist_y;
							}
							var angle = -Math.Atan(dist_x);
							if(obj.Bool("bouncing")) continue;
							// A hit straight from above gives angle 0, which reverses Y speed and
							// sets X speed to 0. Off-center hits add up to 5 sideways.
							obj.Vector_y = -(float)Math.Cos(angle) * obj.Vector_y;
							obj.Vector_x = (float)Math.Sin(angle) * obj.Vector_x;
							obj.Vector_x += (float)Math.Sin(angle) * 5;
							do_collision_sound = true;
							objectView.Object.BoolValue("bouncing", true);
						}
					}
					else
					{
						objectView.Object.BoolValue("bouncing", false);
					}
				}
				else
				{
					objectView.Object.BoolValue("bouncing", false);
				}
			}
			// Spin follows X speed at 1.45 degrees per unit of speed per step, so it looks like
			// rolling.
			obj.Rotation += obj.Vector_x * 1.45f * (float)elapsed;
			objectView.Rotation = obj.Rotation;

			if(obj.Center.Y + obj.Vector_y >= floor_level && obj.Vector_y > 0)
			{
				// It bounces when there is a floor object or when the last position, Center.Y
				// minus Vector_y, was still above floor level.
				if(floor_obj != null || obj.Center.Y + obj.Vector_y < floor_level + obj.Vector_y * 2)
				{
					// Restitution 0.8 plus 2: falling at 10 comes back at -6. Falling at 5 gives
					// -2, which is under 3 times elapsed, so it is set to 0.
					obj.Vector_y = - obj.Vector_y * (float)restitution + 2;
					// Minimum velocity will create an infinite sequence of diminishing bounces
					if((float)(obj.Vector_y) < 3 * elapsed && (float)(obj.Vector_y) > -3 * elapsed)
					{
						obj.Vector_y = 0;
					}
					obj.Center = new CCPoint(obj.Center.X, floor_level + obj.Vector_y);
					do_collision_sound = true;
				}
				else
				{
					obj.Vector_y *= (float)Math.Pow(0.9, elapsed);
				}
				// floor is a new object
				if(null != floor_obj)
				{
					// Every interaction marked Placing on the new floor object calls the static
					// Interactions method named by its Action with the first letter uppercased.
					// For example, "dropIn" calls DropIn, passing the ball view and the floor's
					// view.
					foreach(DHInteraction inter in floor_obj.Interactions)
					{
						if(inter.Placing)
						{
							var mi = typeof(Interactions).GetMethod(inter.Action.Substring(0,1).ToUpper()
								+ inter.Action.Substring(1));
							if(null != mi)
							{
								mi.Invoke(null, new ObjectView[]{objectView, objectView.RoomView.FindObjectView(floor_obj)});
							}
						}
					}
					// "minz" records the floor's Z, so the next step searches for a surface from
					// that height.
					obj.ValueValue("minz", floor_obj.Z);
				}
			}
			else if(obj.Center.Y >= floor_level && obj.Vector_y <= 0)
			{
				obj.Vector_y *= (float)Math.Pow(restitution, elapsed);
				if(null != floor_obj)
				{
					obj.Center = new CCPoint(obj.Center.X, floor_level);
					obj.ValueValue("minz", floor_obj.Z);
				}
			}
			else
			{
				// Gravity adds 1.3 to the power elapsed: 1.3 for one step, 1.69 for two.
				obj.Vector_y += (float)Math.Pow(1.3, elapsed);
			}
			
			if(obj.Center.X + obj.Width / 2f >= obj.Room.Width)
			{
				// At the right wall X speed is reversed and damped by 0.8 to the power elapsed,
				// and the ball is placed back inside the room.
				obj.Vector_x = - obj.Vector_x * (float)Math.Pow(restitution, elapsed);
				obj.Center = new CCPoint(obj.Room.Width - obj.Width / 2 + obj.Vector_x * (float)elapsed, obj.Center.Y);
				do_collision_sound = true;
			}
			// The left limit applies to the center at X 20, not to the ball's edge.
			if(obj.Center.X < 20)
			{
				obj.Vector_x = - obj.Vector_x * (float)Math.Pow(restitution, elapsed);
				obj.Center = new CCPoint(20 + obj.Vector_x * (float)elapsed, obj.Center.Y);
				do_collision_sound = true;
			}
			if(obj.Center.Y < 0 && obj.Vector_y < 0)
			{
				obj.Vector_y = - obj.Vector_y * (float)Math.Pow(restitution, elapsed);
				obj.Center = new CCPoint(obj.Center.X, obj.Vector_y);
				do_collision_sound = true;
			}
			// A ball below Y 750 is nudged upward with speed -1.
			if(obj.Center.Y > 750)
			{
				obj.Vector_y = -1;
			}

			// Minimum velocity will create an infinite sequence of diminishing slides
			if(obj.Vector_x < 0.1 * elapsed && obj.Vector_x > -0.1 * elapsed)
			{
				obj.Vector_x = 0;
			}
			// Speeds are per step, so the move is scaled by elapsed.
			obj.Center = new CCPoint(obj.Center.X + obj.Vector_x * (float)elapsed, obj.Center.Y + obj.Vector_y * (float)elapsed);
			objectView.Center = obj.Center;
			objectView.Layer.ZPosition=(int)obj.Z * 200;

			if(do_collision_sound)
			{
				var sound = objectView.PlaySound();
				// Gain is the square root of Vector_squared over 50. For example, 100 gives 0.2.
				sound.Gain = (float)Math.Sqrt(obj.Vector_squared) / 50;
			}
		}

		/// <summary>
		/// Builds the equalizer image view only if the stereo has no subviews yet. It shows and
		/// animates the equalizer only while "playing" is set. It then moves the view named by the
		/// "cd" string into the stereo and clips to the stereo's bounds.
		/// </summary>
		public static void Stereoinit(ObjectView objectView)
		{
			if(objectView.Subviews.Count == 0)
			{
				DHImage image1 = DHImage.ImageNamed("eq1.png", false, false, false);
				DHImage image2 = DHImage.ImageNamed("eq2.png", false, false, false);
				DHImage image3 = DHImage.ImageNamed("eq3.png", false, false, false);
				DHImage image4 = DHImage.ImageNamed("eq4.png", false, false, false);
				DHImage image5 = DHImage.ImageNamed("eq5.png", false, false, false);
				DHImage image6 = DHImage.ImageNamed("eq6.png", false, false, false);
				DHImage image7 = DHImage.ImageNamed("eq7.png", false, false, false);

				var anim = new DHImageView(image1);
				anim.Center = new CCPoint(79, 12);
				// 28 frames drawn from seven images, in a fixed order, make the equalizer flicker.
				anim.AnimationImages = new List<DHImage>{
					image1, image2, image3, image4, image5, image6, image7,
					image1, image3, image7, image2, image1, image5, image4,
					image1, image5, image7, image3, image2, image6, image1,
					image4, image3, image7, image6, image2, image4, image5,
				};
				anim.AnimationRepeatCount = -1;
				anim.AnimationDuration = (DHHouse.DeviceType() == DeviceType.iPhone ? 60 : 3);
				anim.UserInteractionEnabled = false;
				objectView.AddSubview(anim);

				if(objectView.Object.Bool("playing"))
				{
					anim.StartAnimating();
				}
				else
				{
					anim.Alpha = 0;
				}
			}
			objectView.ClipsToBounds = true;
			var cd = objectView.RoomView.FindObjectViewWithName(objectView.Object.String("cd"));
			// The CD's center is converted into the stereo's coordinates before reparenting, and
			// it is then set to the stereo's horizontal middle at Y -20.
			cd.Center = cd.Superview.ConvertPointToView(cd.Center, objectView);
			objectView.AddSubview(cd);
			cd.UserInteractionEnabled = false;
			cd.Center = new CCPoint(objectView.Object.Width / 2, -20);
		}

		/// <summary>
		/// The equalizer's Alpha stands for the shown state. It is brought into line with "playing"
		/// only when the two differ.
		/// </summary>
		public static void MPC_stereo_mpc(ObjectView objectView)
		{
			DHImageView anim = null;
			foreach(DHView subview in objectView.Subviews)
			{
				if(subview is DHImageView)
				{
					anim = (DHImageView)subview;
				}
			}
			var was_on = anim.Alpha > 0;
			var on = objectView.Object.Bool("playing");
			if(was_on == on) return;
			if(on)
			{
				anim.Alpha = 1;
				anim.StartAnimating();
			}
			else
			{
				anim.Alpha = 0;
				anim.StopAnimating();
			}
		}
		/// <summary>
		/// Toggles "playing" and the equalizer, then starts or stops the music on the stage view
		/// that holds the current room view.
		/// </summary>
		public static void Stereo(ObjectView objectView)
		{
			DHImageView anim = null;
			foreach(DHView subview in objectView.Subviews)
			{
				if(subview is DHImageView)
				{
					anim = (DHImageView)subview;
				}
			}
			if(null == anim) return;
			if(!objectView.Object.BoolValue("playing"))
			{
				objectView.Object.BoolValue("playing", true);
				anim.Alpha = 1;
				anim.StartAnimating();
			}
			else
			{
				objectView.Object.BoolValue("playing", false);
				anim.Alpha = 0;
				anim.StopAnimating();
			}
			Stereo_playmusic(objectView.Object, (StageView)DHHouse.Controller.CurrentRoomView.superview);
		}

		/// <summary>
		/// Like Bouncer, but it only checks person and block views and skips the stereo, basket and
		/// pointblock rules. The first hit of any kind shatters the snowball.
		/// </summary>
		public static void Snowball(ObjectView objectView)
		{
			var obj = objectView.Object;
			// Once the state becomes "hit" below, every later call returns here.
			if(obj.State != "ball" || obj.Moving || obj.Held) return;
			var elapsed = (float)(Animator.Interval() / .02);
			var last_center = new CCPoint(obj.Center.X - obj.Vector_x, obj.Center.Y - obj.Vector_y);
			var this_center = obj.Center;
			
			var floor_obj = obj.MoveToSurface(obj.Value("minz"));
			float floor_level = obj.Center.Y;
			obj.Center = this_center;
			
			float restitution = 0.8f;
			obj.Vector_x = (float)(obj.Vector_x * Math.Pow(.99, elapsed));
			bool do_collision_sound = false;
			ObjectView collision_target = null;
			double ayy = DHHouse.SharedDHHouse().Accelerationy;
			ayy /= 2;
			if(ayy > 0 && ayy < 0.1) ayy = 0;
			if(ayy < 0 && ayy > -0.1) ayy = 0;
			obj.Vector_x += (float)(ayy * elapsed);
			foreach(ObjectView v in objectView.Superview.Subviews)
			{
				if(v == objectView) continue;
				if(v.Object.IsType("person") && v.IntersectsWith(objectView))
				{
					objectView.Center = last_center;
					if(!v.IntersectsWith(objectView))
					{
						objectView.Center = this_center;
						obj.Vector_x = -obj.Vector_x * restitution + v.Object.Vector_x;
						do_collision_sound = true;
						collision_target = v;
						
						if(obj.Vector_y > 0)
						{
							obj.Vector_y = -obj.Vector_y + v.Object.Vector_y;
						}
					}
					else
					{
						objectView.Center = this_center;
					}
				}
				
				if(v.Object.IsType("block") && v.IntersectsWith(objectView))
				{
					objectView.Center = last_center;
					if(!v.IntersectsWith(objectView))
					{
						objectView.Center = this_center;
						do_collision_sound = true;
						collision_target = v;
						if(obj.Vector_y > 0)
						{
							obj.Vector_y = -obj.Vector_y + v.Object.Vector_y;
						}
					}
					else
					{
						objectView.Center = this_center;
					}
				}
			}
			obj.Rotation += (float)(obj.Vector_x * 1.45f * elapsed);
			objectView.Rotation = obj.Rotation;

			if(obj.Center.Y + obj.Vector_y >= floor_level && obj.Vector_y > 0)
			{
				// On the floor, X speed flips and Y speed drops to a fifth. For example, 10
				// becomes 2, which is under 3 times elapsed and is zeroed.
				if(floor_obj != null || obj.Center.Y + obj.Vector_y < floor_level + obj.Vector_y * 2)
				{
					obj.Vector_x = -obj.Vector_x;
					obj.Vector_y = obj.Vector_y / 5;
					if(obj.Vector_y < 3 * elapsed && obj.Vector_y > -3 * elapsed)
					{
						obj.Vector_y = 0;
					}
					obj.Center = new CCPoint(obj.Center.X, floor_level + obj.Vector_y);
					do_collision_sound = true;
				}
				else
				{
					obj.Vector_y *= (float)Math.Pow(.9, elapsed);
				}
			}
			else if(obj.Center.Y >= floor_level && obj.Vector_y <= 0)
			{
				obj.Vector_y *= (float)Math.Pow(restitution, elapsed);
				if(null != floor_obj)
				{
					// A snowball resting on a surface is sent back down at a fixed speed. For
					// example, -1 with elapsed 1 becomes -0.8, then 2.64.
					obj.Vector_y = - obj.Vector_y * restitution + 2;
					obj.Center = new CCPoint(obj.Center.X, floor_level);
					obj.ValueValue("minz", floor_obj.Z);
				}
			}
			else
			{
				obj.Vector_y += (float)Math.Pow(1.3, elapsed);
			}
			
			// Side walls apply only when the room's "outside" value is false, so outdoors a
			// snowball can leave sideways.
			var roomoutside = obj.Room.Values.ObjectForKey("outside").BoolValue();
			if(!roomoutside)
			{
				if(obj.Center.X + obj.Width / 2 >= obj.Room.Width)
				{
					obj.Vector_x = - obj.Vector_x * (float)Math.Pow(restitution, elapsed);
					obj.Center = new CCPoint((float)(obj.Room.Width - obj.Width / 2 + obj.Vector_x * elapsed), obj.Center.Y);
					do_collision_sound = true;
				}
				if(obj.Center.X < 20)
				{
					obj.Vector_x = - obj.Vector_x * (float)Math.Pow(restitution, elapsed);
					obj.Center = new CCPoint((float)(20 + obj.Vector_x * elapsed), obj.Center.Y);
					do_collision_sound = true;
				}
			}
			// Falling below Y 750 also counts as a hit, so the snowball shatters there.
			if(obj.Center.Y > 750)
			{
				obj.Vector_y = -1;
				do_collision_sound = true;
			}
			if(obj.Vector_x < 0.1 * elapsed && obj.Vector_x > -0.1 * elapsed)
			{
				obj.Vector_x = 0;
			}
			obj.Center = new CCPoint(obj.Center.X + obj.Vector_x * elapsed, obj.Center.Y + obj.Vector_y * elapsed);
			objectView.Center = obj.Center;
			objectView.Layer.ZPosition = (int)(obj.Z) * 200;
			if(do_collision_sound)
			{
				var sound = objectView.PlaySound();
				sound.Gain = (float)Math.Sqrt(obj.Vector_squared) / 50;
				// Pitch varies at random from 0.5 to 0.995.
				sound.Pitch = .5f + (float)(Utils.arc4random() % 100 / 200d);
				// The burst emitter is started, advanced two frames and stopped, so only its first
				// particles play out.
				var particless = new ParticleEmitter(CGRect.Make(0, 0, 4 * 100, 4 * 100));
				particless.StartAtParticle(new CCPoint(200, 200), typeof(SnowBallHitParticle), 50, 50, null, objectView);
				objectView.AddSubview(particless);
				particless.Center = new CCPoint(0, 0);
				particless.Start();
				particless.JumpFrames(2);
				particless.Stop();
				obj.State = "hit";
				objectView.UpdateImage();
				objectView.Rotation = 0;
				objectView.UserInteractionEnabled = false;
				if(null != collision_target)
				{
					// Puts the broken snowball above the view it hit.
					objectView.Layer.ZPosition = collision_target.Layer.ZPosition + 100;
				}
				// The view is destroyed one second after the hit.
				objectView.ScheduleOnce(objectView.Destroy, 1);
			}
		}

		/// <summary>
		/// Picks the track for the stereo's "cd" value, stores it under "mp3" and plays it on the
		/// stage. When the stereo is off it stores "silence.mp3" and stops the sound.
		/// </summary>
		public static void Stereo_playmusic(DHObject obj, StageView stage)
		{
			
			if(obj.Bool("playing"))
			{
				
				string filename = null;
				if(obj.StringValue("cd").IsEqualToString("cd-purple"))
				{
					filename = "Bach_Prelude.mp3";
				}
				if(obj.StringValue("cd").IsEqualToString("cd-yellow"))
				{
					filename = "Up_Jazz_Quartet.mp3";
				}
				if(obj.StringValue("cd").IsEqualToString("cd-red"))
				{
					filename = "Luck_Struck.mp3";
				}
				if(obj.StringValue("cd").IsEqualToString("cd-rainbow"))
				{
					filename = "please-come-back.mp3";
				}
				obj.StringValue("mp3",filename);
				stage.PlayBackgroundSound(filename);
			}
			else
			{
				obj.StringValue("mp3","silence.mp3");
				stage.StopBackgroundSound();
			}
		}
		
		/// <summary>
		/// Toggles the room's "darkness" view. Its state "lights" or empty chooses the image
		/// UpdateImage shows.
		/// </summary>
		public static void Lamp(ObjectView objectView)
		{
			var darkness = objectView.RoomView.FindObjectViewWithName("darkness");
			darkness.Object.BoolValue("on", !darkness.Object.Bool("on"));
			if(darkness.Object.Bool("on"))
			{
				darkness.Object.State = "lights";
			}
			else
			{
				darkness.Object.State = "";
			}
			darkness.UpdateImage();
		}

		/// <summary>
		/// Adds a ParticleEmitter the size of the view if none exists, with 2 particles on iPhone
		/// and 5 elsewhere. It then clears "on".
		/// </summary>
		public static void Fishfood(ObjectView view)
		{
			var view2 = view;
			ParticleEmitter particles = null;
			foreach(DHView subview in view2.Subviews)
			{
				if(subview is ParticleEmitter)
				{
					particles = (ParticleEmitter)subview;
				}
			}
			if(null == particles)
			{
				particles = new ParticleEmitter(view2.Bounds);
				view2.AddSubview(particles);
				if(DHHouse.DeviceType() == DeviceType.iPhone)
				{
					particles.StartAtParticle(new CCPoint(10, 10), typeof(ParticleView), 2, 2);
				}
				else
				{
					particles.StartAtParticle(new CCPoint(10, 10), typeof(ParticleView), 5, 5);
				}
			}
			view2.Object.BoolValue("on", false);
		}

		public static void MPC_ic_slurpee_cup(ObjectView view)
		{
			Ic_slurpee_cup(view);
		}
		/// <summary>
		/// Draws the cup's fill as a quadrilateral of colour with a fixed bottom, whose top rises
		/// and widens with "full" divided by 110. Nothing changes when "full" is 0.
		/// </summary>
		public static void Ic_slurpee_cup(ObjectView view)
		{
			var amount = view.Object.Value("full");
			if(amount == 0) return;
			DHPolygon poly = null;
			foreach(var node in view.Children)
			{
				if(node is DHPolygon)
				{
					poly = node as DHPolygon;
				}
			}
			if(poly == null)
			{
				poly = new DHPolygon(view.Bounds);
				view.AddChild(poly);
			}
			var size = (float)amount / 110f;
			// For example, full 55 gives size 0.5, so the top edge sits at Y 0 and spans X -9 to
			// 10 over a bottom at Y -18 from -6 to 8.
			var points = new CCPoint[] {
				new CCPoint(-3 * 2, -6 * 3),
				new CCPoint( 4 * 2, -6 * 3),
				new CCPoint( 4 * 2 + 2 * 2 * size, -6 * 3 + 12 * 3 * size),
				new CCPoint(-3 * 2 - 3 * 2 * size, -6 * 3 + 12 * 3 * size)
			};
			poly.SetPoints(points);
			// Each colour channel is 1 minus the "slurpc", "slurpm" or "slurpy" value, with alpha
			// 0.9.
			poly.SetColor(new CCColor4F(1 - (float)view.Object.Value("slurpc"), 
				1 - (float)view.Object.Value("slurpm"), 1 - (float)view.Object.Value("slurpy"), 0.9f));
		}

		/// <summary>
		/// Flips the last ParticleEmitter subview between running and stopped, keeping "on" in step
		/// with it.
		/// </summary>
		public static void Ic_slurpee(ObjectView view)
		{
			ParticleEmitter dp = null;
			foreach(DHView subview in view.Subviews)
			{
				if(subview is ParticleEmitter)
				{
					dp = (ParticleEmitter)subview;
				}
			}
			if(!dp.Stopped())
			{
				dp.Stop();
				view.Object.BoolValue("on", false);
			}
			else
			{
				view.Object.BoolValue("on", true);
				dp.Start();
			}
		}
		/// <summary>
		/// On iPhone no pour is built. Elsewhere an emitter covering the lower half of the view
		/// pours slurpee particles from its top middle with the "slurpee.wav" sound. It runs or
		/// stops by "on".
		/// </summary>
		public static void Ic_slurpee_init(ObjectView view)
		{
			var view2 = view;
			
			if(DHHouse.DeviceType() == DeviceType.iPhone)
			{
				return;
			}
			ParticleEmitter particles = null;
			foreach(DHView subview in view2.Subviews)
			{
				if(subview is ParticleEmitter)
				{
					particles = (ParticleEmitter)subview;
				}
			}
			if(null == particles)
			{
				particles = new ParticleEmitter(CGRect.Make(0, view.Object.Height / 2, view.Object.Width, view.Object.Height / 2));
				view2.AddSubview(particles);
				particles.StartAtParticle(new CCPoint((float)view.Object.Width / 2, 0), typeof(SlurpeeParticle), 10, 1, "slurpee.wav");
			}
			if(view2.Object.Bool("on"))
			{
				particles.Start();
			}
			else
			{
				particles.Stop();
			}
		}

		/// <summary>
		/// While the dispenser is on, each movable slurpee_cup whose frame overlaps the dispenser's
		/// frame, after conversion into the dispenser's superview coordinates, is filled by
		/// Ic_slurpee_fillFrom.
		/// </summary>
		public static void Ic_slurpee_fill(ObjectView shower)
		{
			if(!shower.Object.Bool("on"))
			{
				return;
			}
			foreach(DHView view in shower.RoomView.Subviews)
			{
				if(shower == view) continue;
				ObjectView ov = (ObjectView)view;
				ObjectView shower1 = shower;
				if(ov.Object.Movable && ov.Object.IsType("slurpee_cup") 
					&& CGRect.IntersectsRect(shower1.Superview.ConvertRectFromView(ov.Frame, ov.Superview), shower1.Frame))
				{
					Ic_slurpee_fillFrom(ov, shower1);
				}
			}
		}
	}
}
