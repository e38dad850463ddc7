/*
 * Per-frame animation handlers for the car types, the school bus and a car-park barrier, as part
 * of the Animations class. Car reads child views cached as the car object's temp objects and keeps
 * its state between calls in the object's stored values ("on", "left", "pitch", "xpos",
 * "fueldelay"). From these it sets ignition, facing, siren flares and engine sound, then applies
 * inertia and hands the car to a neighbouring room when it passes an edge. Schoolbus_init
 * positions the bus's seats and wheels and caches them under the keys Car reads. Barrier_open
 * starts a timestamped "opening" state, which Car_park_barrier turns into a rotation each frame.
 */
using System;
using System.Collections.Generic;
using CocosSharp;
using System.Reflection;
using Claunia.PropertyList;
using ExtensionMethods;

namespace BriroVia
{
	partial class Animations
	{
		/// <summary>
		/// Runs one step for a car view: cached parts and stored values in, updated view geometry,
		/// sounds, flags and velocity out.
		/// </summary>
		public static void Car(ObjectView car)
		{
			var isAmbulance = car.Object.IsType("ambulance");
			var isSchoolbus = car.Object.IsType("schoolbus");
			var isConvertible = car.Object.Uid.Equals("convertible");

			//probably dragging from palette
			if(double.IsInfinity(car.Object.Center.X))
			{
				car.Object.Center = new CCPoint (512f, 750f);
				car.Center = car.Object.Center;
			}
			// Parts are cached per car by key (Schoolbus_init stores these for the bus); any of
			// them can be null for a car that lacks that part.
			var wheel1 = (ObjectView)car.Object.TempObject("wheel1");
			var wheel2 = (ObjectView)car.Object.TempObject("wheel2");
			var seat1 = (ObjectView)car.Object.TempObject("seat1");
			var seat2 = (ObjectView)car.Object.TempObject("seat2");
			var seat3 = (ObjectView)car.Object.TempObject("seat3");
			var seat4 = (ObjectView)car.Object.TempObject("seat4");
			var carbags = (ObjectView)car.Object.TempObject("carbags");
			var babyseat = (ObjectView)car.Object.TempObject("babyseat");
			var dogseat = (ObjectView)car.Object.TempObject("dogseat");
			var brakelight = (ObjectView)car.Object.TempObject("brakelight");

			if(isAmbulance)
			{
				var blanket = (ObjectView)car.Object.TempObject("blanket");
				var bed = (ObjectView)car.Object.TempObject("bed");
				// The blanket shows only when a patient lies on the bed and that patient is not a
				// baby.
				var patient = bed.Object.GetObjectOn("ambulance");
				blanket.Hidden = patient == null || patient.PersonType.Equals("baby");

				var flare1 = (ObjectView)car.Object.TempObject("flare1");
				var flare2 = (ObjectView)car.Object.TempObject("flare2");
				var flare3 = (ObjectView)car.Object.TempObject("flare3");
				var flare4 = (ObjectView)car.Object.TempObject("flare4");
				var flare5 = (ObjectView)car.Object.TempObject("flare5");
				var flare6 = (ObjectView)car.Object.TempObject("flare6");
				var flare7 = (ObjectView)car.Object.TempObject("flare7");
				var flare8 = (ObjectView)car.Object.TempObject("flare8");

				if(car.Object.Bool("siren"))
				{
					// Ticks count 100 ns units, so this is seconds as a double. At 20 ticks per
					// second, flare1 shows when tick%20 <= 10 and tick is even, flare2 when
					// tick%20 >= 10 and even; at tick%20 = 10 both show. The three rates (20, 16,
					// 25 per second) keep the flare pairs out of phase.
					double seconds = DateTime.UtcNow.Ticks / 10000000D;
					ulong tick = (ulong)(seconds*20);
					flare1.Hidden = tick %20 > 10 || (tick %2 != 0);
					flare2.Hidden = tick %20 < 10 || (tick %2 != 0);
					tick = (ulong)(seconds*16);
					flare3.Hidden = tick %20 > 10 || (tick %2 != 0);
					flare4.Hidden = flare3.Hidden;
					flare7.Hidden = tick %20 < 10 || (tick %2 != 0);
					flare8.Hidden = flare7.Hidden;
					tick = (ulong)(seconds*25);
					flare5.Hidden = tick %20 > 10 || (tick %2 != 0);
					flare6.Hidden = tick %20 < 10 || (tick %2 != 0);
					Bother_dog(car);
				}
				else
				{
					flare1.Hidden = true;
					flare2.Hidden = true;
					flare3.Hidden = true;
					flare4.Hidden = true;
					flare5.Hidden = true;
					flare6.Hidden = true;
					flare7.Hidden = true;
					flare8.Hidden = true;
				}
			}

			// Scale is recomputed only on entering a new room, from the bottom edge: (Center.Y +
			// Height/2 - 100) / 680, capped at 1. Example: Center.Y 600, Height 200 gives 600/680
			// ≈ 0.88.
			if (car.Object.Value("lastroom") != car.Object.Room.oid) {
				car.Scale = (float) Math.Min((car.Center.Y + car.Object.Height / 2 - 100) / 680, 1);
				car.Object.ValueValue("lastroom", car.Object.Room.oid);
				car.Object.ValueValue ("scale", car.Scale);
			}

			// Speed before this step, compared against the current speed for the brake light
			// further down.
			float xSpeed = Math.Abs (car.Object.Vector_x);
			bool fueldelay = false;
			// While something sits in the fuel tank slot the delay is reset to 250; after it is
			// removed the counter drops by one per call. Either way fueldelay blocks starting, so
			// the car can start again only 250 calls after refuelling.
			var fueltank = car.Object.GetObjectOn ("fueltank");
			if (fueltank?.GetObjectOn ("fuel_tank") == null)
			{
				int fd = (int)car.Object.Value ("fueldelay");
				if (fd > 0) 
				{
					car.Object.ValueValue ("fueldelay", fd - 1);
					fueldelay = true;
				}
			} 
			else 
			{
				car.Object.ValueValue ("fueldelay", 250);
				fueldelay = true;
			}
			// tOn is the state from the previous call. In the test below && binds tighter than ||,
			// so the school bus is always on and ignores the fuel delay, while other cars need a
			// driver in seat1 or seat3 and no fuel delay.
			bool tOn = car.Object.Bool ("on") || isSchoolbus;
			//car is on if there's someone sitting (at the wheel) -> turn on ignition sound etc.
			if (isSchoolbus || ((seat1 != null && seat1.Object.GetObjectOn("seat") != null) || (seat3 != null && seat3.Object.GetObjectOn("seat") != null)) && !fueldelay) 
			{
				// Runs only on the off-to-on transition: ignition sound, siren on, and an open cap
				// is closed with a half-second animation.
				if(!tOn){
					car.Object.Bool ("on", true);
					car.RoomView.PlaySoundMustFinish (isConvertible ? "car-ignition2" : "car-ignition", true);
					car.Object.Bool ("siren", true);


					var cap = car.Object.TempObject ("cap") as ObjectView;
					if (cap != null && cap.Object.Open) {
						cap.Object.Open = false;
						DHView.Animate (0.5, 0.0, UIViewAnimationOption.CurveEaseIn | UIViewAnimationOption.AllowUserInteraction, () => {
							cap.DoCocosDoorTransform ();
						}, null);
					}
				}

				// Next()%2 is 0 or 1, so up is 0 or 0.4. The car is offset up and wheel1 down from
				// their model centers, so the idle shake never accumulates.
				double up = (new Random ().Next () % 2) / 2.5;
				car.Center = new CCPoint (car.Center.X, (float)(car.Object.Center.Y + up));
				wheel1.Center = new CCPoint(wheel1.Center.X, (float)(wheel1.Object.Center.Y - up));
			} 
			else if (tOn) 
			{
				// No driver, or refuelling, switches the engine and siren off.
				car.Object.Bool ("on", false);
				car.Object.Bool ("siren", false);
			}

			//store x-pos every n seconds to determine direction of movement
			NSObject tObject = car.Object.ObjectValue ("xpos");
			NSArray xarray = null;
			if (tObject is NSArray)
			{
				xarray = (NSArray)tObject;
				xarray.Insert (0, (int)car.Center.X);
				if (xarray.Count > 30) 
				{
					xarray.RemoveAt (xarray.Count - 1);
					int move = (int)(car.Center.X - xarray [xarray.Count - 1].IntValue ());
					if (car.Object.Moving) 
					{
						if (move > 200) 
						{
							car.Object.Bool("left", false);
						} 
						else if (move < -200) 
						{
							car.Object.Bool("left", true);
						}
					}
				}
			}

			//check interaction target for direction series
			//if interaction target is pt to the left, car is moving left
			if (car.InteractingWith != null) 
			{
				// Touching a "carleft" or "carright" target overrides the direction from the
				// position history.
				if (car.InteractingWith.Object.Name.Equals ("carleft")) 
				{
					car.Object.Bool("left", true);
				}
				if (car.InteractingWith.Object.Name.Equals ("carright")) 
				{
					car.Object.Bool("left", false);
				}
			}

			bool left = car.Object.Bool("left");

			//cannot put fuel tank on either side, so it can't move left
			if (left) 
			{
				// A filled fuel tank slot forces the car to face right.
				var ft = car.Object.GetObjectOn ("fueltank");
				if (ft?.GetObjectOn("fuel_tank") != null) 
				{
					left = false;
					car.Object.Bool ("left", false);
				}
			}

			// Wheel angle follows X divided by ScaleY (and by 1.2 more for the ambulance), in
			// whole degrees mod 360, negated when facing left. Example: X 500, ScaleY 0.8 gives
			// 625 % 360 = 265; for the ambulance it is 520 % 360 = 160. A negative ScaleX mirrors
			// the car.
			if (wheel1 != null) 
			{
				if (left) 
				{
					car.ScaleX = (float)-Math.Abs (car.ScaleX);
					if (car.Object.IsType ("ambulance")) 
					{
						wheel1.Rotation = wheel2.Rotation = -(int)(car.Center.X / 1.2 / car.ScaleY) % 360;
					} 
					else 
					{
						wheel1.Rotation = wheel2.Rotation = -(int)(car.Center.X / car.ScaleY) % 360;
					}
				} 
				else
				{
					car.ScaleX = (float)Math.Abs (car.ScaleX);
					if (car.Object.IsType ("ambulance")) 
					{
						wheel1.Rotation = wheel2.Rotation = (int)(car.Center.X / 1.2 / car.ScaleY) % 360;
					} 
					else 
					{
						wheel1.Rotation = wheel2.Rotation = (int)(car.Center.X / car.ScaleY) % 360;
					}
				}
			}

			if (!isSchoolbus) {
				string lr = "right";
				string state = "sitting-right";
				if (left) {
					lr = "left";
					state = "sitting-left";
				}

				// Each present seat is told the direction, mirrored to match, and its first
				// subview, taken as the passenger, switches to the matching sitting image.
				var seats = new [] { seat1, seat3, seat2, seat4, babyseat, dogseat, carbags };
				foreach (var seat in seats) {
					if (seat != null) {
						//notify seat (passengers) of our intent (left or right)
						seat.Object.StringValue ("seat", lr);
						seat.ScaleX = left ? -Math.Abs (seat.ScaleX) : Math.Abs (seat.ScaleX);
						if (seat.Subviews.Count > 0) {
							var passenger = (ObjectView)seat.Subviews [0];
							passenger.Object.Position_state = state;
							passenger.UpdateImage ();
						}
					}
				}
			}

			//make sure that objects (as children) are beloved
			if (car.Object.Bool ("lastleft") != left) {
				// Reruns the object's own animation handler by reflection after a direction
				// change. The "animation" string with its first letter uppercased names a static
				// method of Animations. lastleft is stored first, so a handler that calls back
				// into Car does not repeat this step.
				car.Object.Bool ("lastleft", left);
				var expr = typeof(Animations).GetMethod (car.Object.String ("animation").Substring (0, 1).ToUpper () + car.Object.String ("animation").Substring (1));
				expr?.Invoke (null, new[] { car });
			}

			// A wheelchair carried in any sub-view faces the car's direction through a small
			// Vector_x. When facing left it shifts 44 to the right, unless it is also a stroller.
			foreach(ObjectView tv in car.AllSubObjectViews)
			{
				if(tv.Subviews.Count > 0 && tv.Subviews[0] is ObjectView){
					ObjectView realview = tv.Subviews[0] as ObjectView;
					if(realview.Object.IsType ("wheelchair"))
					{
						realview.Object.Vector_x = (float)(left ? -0.1f : 0.1f);
						realview.Center = realview.Object.Center;
						if (left) 
						{
							realview.Center = new CCPoint (realview.Object.Center.X + (realview.Object.IsType ("stroller") ? 0 : 44), realview.Object.Center.Y);
						}
					}
				}
			}

			// The terms telescope to xarray[0] - xarray[4], the distance covered over the last
			// four stored positions. Example: 600, 590, 580, 570, 560 gives 40.
			float sum = 0;
			if (xarray != null && xarray.Count > 5)
			{
				for (int k = 1; k < 5; k++)
				{
					sum += xarray [k - 1].IntValue () - xarray [k].IntValue ();
				}
			}

			FISound st = null;

			if (isAmbulance) 
			{
				// Siren pitch moves 0.01 per call toward |sum|/500 + 1. With the siren on, gain
				// follows pitch - 0.5 but rises at most 0.05 per call. With it off, gain fades
				// 0.01 per call and pitch follows it. Example: pitch 1.0 and gain 0.2 gives target
				// 0.5, capped to 0.25.
				st = car.RoomView.PlaySoundMustFinish ("siren", true);
				float pitch1 = car.Object.Value ("pitch");
				st.Loop = true;
				float pitch2 = Math.Abs (sum) / 500 + 1;
				if (pitch1 < pitch2)
					pitch1 += 0.01f;
				else if (pitch1 > pitch2)
					pitch1 -= 0.01f;
				
				float gain = st.Gain;
				if (car.Object.Bool ("siren")) 
				{
					gain = pitch1 - 0.5f;
					if (gain > st.Gain)
						gain = st.Gain + 0.05f;
				} 
				else 
				{
					gain -= 0.01f;
					pitch1 = gain + 0.5f;
				}
				gain = Math.Min (gain, 1);
				gain = Math.Max (gain, 0);
				st.Gain = (gain);
				st.Pitch = (pitch1);

				car.Object.ValueValue ("pitch", pitch1);
			} 
			else 
			{
				// Engine pitch targets |sum|/50 + 1 with a ±0.01 dead band, so it settles instead
				// of flipping around the target. Pitch is stored before the engine-off branch
				// rewrites it, so that rewrite only changes what plays during this call.
				st = car.RoomView.PlaySoundMustFinish(isConvertible? "car2" : "car", true);
				float pitch1 = car.Object.Value ("pitch");
				st.Loop = true;
				float pitch2 = Math.Abs (sum) / 50 + 1;
				if(pitch1 < pitch2-0.01f)
					pitch1 += 0.01f;
				else if(pitch1 > pitch2+0.01f)
					pitch1 -= 0.01f;

				car.Object.ValueValue ("pitch", pitch1);
				float gain = st.Gain;
				if (isSchoolbus || car.Object.Bool ("on")) 
				{
					gain = pitch1 - 0.5f;
					if (gain > st.Gain)
						gain = st.Gain + 0.05f;
				} 
				else 
				{
					gain -= 0.01f;
					pitch1 = gain + 0.5f;
				}

				gain = Math.Min (gain, 1);
				gain = Math.Max (gain, 0);
				st.Gain = gain;
				st.Pitch = pitch1;
			}

			if (brakelight != null) 
			{
				// Hidden when the car is faster than at the start of this step or almost stopped.
				brakelight.Hidden = Math.Abs (car.Object.Vector_x) > xSpeed || Math.Abs (car.Object.Vector_x) < 0.1;
			}

			// A car that is Moving skips depth, road check, inertia and room changes for this
			// step.
			if(car.Object.Moving)
				return;

			// Depth comes from the scaled bottom edge, so cars lower on screen draw in front.
			car.Object.Z = (float)(car.Object.Center.Y + (car.Object.Height * car.ScaleY) / 2.0);
			car.Layer.ZPosition = (int) (200 * car.Object.Z);
			bool mc = MPCHandler.Singleton() != null && MPCHandler.Singleton().Connected && !MPCHandler.Singleton().IsRoomClient;

			// A shrunken car that is off every road is stopped.
			List<DHObject> roads = car.Object.Room.FindObjectsWithType ("road");
			//car goes underway
			if (car.ScaleY < 1 && (!CustomDrags._isCarOnRoad (car, roads)))
				car.Object.Vector_x = 0;

			// On the hospital road, a shrunken car never hands off to another room.
			bool noShift = car.Scale < 1 && (car.Object.Room.Image.IsEqualToString ("hospital-road.jpg"));

			//animate movement and speed/inertia if car is not being dragged
			double tamount = Animator.Interval () / 0.02;
			// tamount is the elapsed interval in 0.02 s units, so force^tamount keeps the slowdown
			// per second independent of frame rate. Example: an interval of 0.04 gives 0.95² =
			// 0.9025.
			float force = 0.95f;
			bool close = false;

			// Past a quarter width beyond the left edge. The object moves into the left room at
			// its right edge, and the view slides out, fades, and is removed once the animation
			// ends. Other devices only stop the view 500 past the edge, and with no room to the
			// left a leftward car brakes harder while any other speed becomes a push of 6 back in.
			if (car.Object.Center.X < -car.Object.Width / 4) 
			{
				//shift room left
				//team master shifts room
				if (DHHouse.SharedDHHouse().GetRoomAlongRightUp (car.Object.Room, -1, 0) != null) 
				{
					if (mc && !noShift) 
					{
						car.Object.Room.MoveObjectToRoom (car.Object, DHHouse.SharedDHHouse().GetRoomAlongRightUp (car.Object.Room, -1, 0));
						car.Object.Center = new CCPoint (car.Object.Room.Width, car.Object.Center.Y);

						car.UserInteractionEnabled = false;
						// and remove it
						Animator.SharedAnimator.StopAnimatingRecursive(car);
						DHView.Animate(0.5, 0, UIViewAnimationOption.CurveEaseInOut, ()=>{
							car.Center = new CCPoint(car.Center.X + 15 * car.Object.Vector_x, car.Center.Y);
							car.Alpha = (0);
						}, (bool f) => {
							car.RemoveFromSuperview ();
							FetcherView.SharedFetcherView.SetNeedsLayout ();
							st?.Stop ();
						});
						return;
					}
					// Only cars moving left faster than 1 stop here.
					if(car.Object.Vector_x < -1 && car.Center.X < -500)
						car.Object.Vector_x = (0);
				}
				else 
				{
					if(car.Object.Vector_x < 0)
						close = true;
					if(car.Object.Vector_x >= 0)
						car.Object.Vector_x = 6;
				}
			}
			else if (car.Object.Center.X > (car.Object.Room.Width + car.Object.Width / 4))
			{
				//shift room right
				//team master shifts room
				if (DHHouse.SharedDHHouse().GetRoomAlongRightUp (car.Object.Room, 1, 0) != null) 
				{
					if (mc && !noShift) 
					{
						car.Object.Room.MoveObjectToRoom (car.Object, DHHouse.SharedDHHouse().GetRoomAlongRightUp (car.Object.Room, 1, 0));
						// Mirror of the left edge: the object enters the right room at X 50 and
						// the view slides 150 further before it is removed.
						car.Object.Center = new CCPoint (50, car.Object.Center.Y);

						car.UserInteractionEnabled = false;
						// and remove it
						Animator.SharedAnimator.StopAnimatingRecursive(car);
						DHView.Animate(0.5, 0, UIViewAnimationOption.CurveEaseInOut, ()=>{
							car.Center = new CCPoint(car.Center.X + 150, car.Center.Y);
							car.Alpha = (0);

						}, (bool f) => {
							st?.Stop ();
							car.RemoveFromSuperview ();
							FetcherView.SharedFetcherView.SetNeedsLayout ();
						});
						return;
					}
					if(car.Object.Vector_x > 1 && car.Center.X > 1024 + 500)
						car.Object.Vector_x = (0);
				}
				else 
				{
					if(car.Object.Vector_x > 0)
						close = true;
					if(car.Object.Vector_x <= 0)
						car.Object.Vector_x = -6;
				}
			}

			if (close)
				force = 0.8f;
			
			// Velocity decays every call, and speeds under 0.01 snap to zero so the car comes to
			// rest.
			car.Object.Vector_x = (float)(car.Object.Vector_x * Math.Pow (force, tamount));
			if (Math.Abs (car.Object.Vector_x) < 0.01)
				car.Object.Vector_x = 0;
			
			car.Object.Center = new CCPoint ( car.Object.Center.X + car.Object.Vector_x, car.Object.Center.Y);
			// Only X is copied to the view, so the idle shake on Y survives.
			car.Center = new CCPoint (car.Object.Center.X, car.Center.Y);

			if (brakelight != null) 
			{
				// The brake light is lit only while the engine is on and the car is slowing below
				// speed 2 without being stopped.
				brakelight.Hidden = !(tOn && Math.Abs(car.Object.Vector_x) < 2 && car.Object.Vector_x != 0);
			}
		}

		/// <summary>
		/// Starts or reverses the opening of the shared "barrier" object. It returns early if the
		/// barrier is already opening or open.
		/// </summary>
		public static void Barrier_open(ObjectView view)
		{
			// PlaySound(-1) runs only when DHHouse.SHA("mall") differs from this fixed value.
			if (DHHouse.SHA ("mall") != 193486302)
				view.PlaySound (-1);

			var o = DHHouse.GetObjectWithUID("barrier");
			if(o.State.IsEqualToString("opening") || o.State.IsEqualToString("open"))
				return;
			if(o.State.IsEqualToString("closing"))
			{
				o.State = "opening";
				view.RoomView.FindObjectView(o).StopBackgroundSound();
				// Reversing mid-close: the swing takes 48/20 = 2.4 s, so the timestamp is moved
				// back until the opening angle equals the current closing angle. Example: 1 s into
				// closing the angle is -28; elapsed becomes 1.4, and -20 × 1.4 = -28.
				var ts2 = DateTime.UtcNow.Ticks/10000000D - o.NumberValue("ts");
				o.NumberValue("ts",DateTime.UtcNow.Ticks/10000000D - (2.4-ts2));
			} 
			else 
			{
				o.State = "opening";
				o.NumberValue("ts",DateTime.UtcNow.Ticks/10000000D);
			}
		}

		/// <summary>
		/// Prepares the barrier arm to pivot 8 units from its left end, moving its center left by
		/// half the object width. The first subview gets the same pivot and sits at the arm's far
		/// end.
		/// </summary>
		public static void Car_park_barrier_init(ObjectView barrier)
		{
			//barriers start out open
			barrier.Layer.AnchorPoint = new CCPoint(8/barrier.Object.Width, 0.5f);
			barrier.Center = new CCPoint(barrier.Object.Center.X - barrier.Object.Width/2, barrier.Object.Center.Y);
			var tv = (ObjectView)barrier.Subviews[0];
			tv.Layer.AnchorPoint = new CCPoint(8/tv.Object.Width, 0.5f);
			tv.Center = new CCPoint(barrier.Object.Width-6, barrier.Object.Height/2);
			// A barrier that does not start open hides and disables the "arrow in" view.
			if(!barrier.Object.State.IsEqualToString("open"))
			{
				var view = barrier.RoomView.FindObjectViewWithName("arrow in");
				view.Alpha = 0;
				view.UserInteractionEnabled = false;
			}
		}

		/// <summary>
		/// Turns the stored state and the seconds since "ts" into the arm angle, road position,
		/// sign state and sound. Opening and closing end by changing state once the angle passes
		/// -48 or 0.
		/// </summary>
		public static void Car_park_barrier(ObjectView barrier)
		{
			var tv = (ObjectView)barrier.Subviews[0];
			//rotate barrier

			var ro = DHHouse.GetObjectWithUID("barrier road");

			bool opening = false, closing = false;
			float rotation = 0;
			double ts2 = DateTime.UtcNow.Ticks/10000000.0 - barrier.Object.NumberValue("ts");

			var entrance = barrier.RoomView.FindObjectViewWithName("entrance");
			// The entrance can be used only while the barrier is open or opening.
			entrance.Hidden = !barrier.Object.State.IsEqualToString("open") && !barrier.Object.State.IsEqualToString("opening");
			entrance.UserInteractionEnabled = !entrance.Hidden;

			var arrow = barrier.RoomView.FindObjectViewWithName("arrow in");

			var sign = barrier.RoomView.FindObjectViewWithName("sign");

			var sound = barrier.BackgroundSound;
			sign.Hidden = false;
			if(barrier.Object.State.IsEqualToString("opening"))
			{
				// Opening swings at -20 degrees per second from 0. The road moves to Y 455 while
				// open or opening and back to 496 otherwise.
				rotation = (float)(ts2*-20);
				opening = true;
				ro.Center = new CCPoint(ro.Center.X, 455);
				if(sound == null)
					sound = barrier.PlayBackgroundSound("barrier.wav");
				sound.Play();

				sign.Object.State = "open";
				// The sign blinks, shown in the later half of each second.
				var tenths = (long)((DateTime.UtcNow.Ticks/10000000.0) * 10) % 10;
				if(tenths > 4) {
					sign.Hidden = false;
				} else {
					sign.Hidden = true;
				}
			} 
			else if(barrier.Object.State.IsEqualToString("closing")) 
			{
				// Closing swings back from -48 at 20 degrees per second.
				rotation = (float)(-48+ts2*20);
				ro.Center = new CCPoint(ro.Center.X, 496);
				closing = true;
				DHView.Animate(1, ()=>{
					arrow.Alpha = (0);
					arrow.UserInteractionEnabled = false;
				});

				if(sound == null)
					sound = barrier.PlayBackgroundSound("barrier.wav");
				sound.Play();
				sign.Object.State = "stop";
			}
			else if(barrier.Object.State.IsEqualToString("open"))
			{
				rotation = -48;
				ro.Center = new CCPoint(ro.Center.X, 455);

				if(sound != null)
					barrier.StopBackgroundSound();

				// After 10 s open the barrier starts closing. Adding 10 to ts makes the closing
				// start at about zero elapsed. Example: ts 100 and now 110.3 give ts 110 and an
				// angle of -42.
				if(ts2 > 10)
				{
					barrier.Object.State = "closing";
					barrier.Object.NumberValue("ts", barrier.Object.NumberValue("ts")+10);
				}

				sign.Object.State = "open";
			}
			else if(barrier.Object.State.IsEqualToString("closed"))
			{
				rotation = 0;
				ro.Center = new CCPoint(ro.Center.X, 496);

				if(sound != null)
					barrier.StopBackgroundSound();

				sign.Object.State = "stop";
			}
			sign.UpdateImage ();

			// Overshooting the end angle clamps it and fixes the final state. The arrow fades in
			// once open and out once closed.
			if(opening && rotation < -48)
			{
				barrier.Object.State = "open";
				opening = false;
				rotation = -48;
				ro.Center = new CCPoint(ro.Center.X, 455);
				DHView.Animate(1, ()=>{
					arrow.Alpha = 1;
					arrow.UserInteractionEnabled = true;
				});
			}

			if(closing && rotation > 0)
			{
				barrier.Object.State = "closed";
				closing = false;
				rotation = 0;
				ro.Center = new CCPoint(ro.Center.X, 496);
				DHView.Animate(1, ()=>{
					arrow.Alpha = 0;
					arrow.UserInteractionEnabled = false;
				});
			}


			// The subview counter-rotates to stay level with the screen. While moving, both get a
			// small random jitter.
			if(!opening && !closing)
			{
				barrier.Rotation = rotation;
				tv.Rotation = -rotation;
			} 
			else
			{
				double rand = Utils.arc4random()%20/25.0;
				barrier.Rotation = (float)(rotation+rand);
				tv.Rotation = (float)(-rotation-rand+Utils.arc4random()%20/210.0);
			}
		}

		/// <summary>
		/// Lays out the bus's seats, wheels and horn and caches them under the keys Car reads.
		/// </summary>
		public static void Schoolbus_init(ObjectView car)
		{
			// Unless DHHouse.SHA("school") equals this fixed value, the bus is removed when
			// MPCHandler is not connected.
			if(DHHouse.SHA("school") != 255420506){
				MPCHandler s = MPCHandler.Singleton();
				if(!s.Connected){
					car.RemoveFromSuperview();
					return;
				}
			}
			// On the first setup (seat1 not yet cached) the position history Car reads is
			// recreated or emptied.
			if(car.Object.TempObject("seat1") == null)
			{
				var f = car.Object.ObjectValue("xpos");
				if(f is NSNull)
				{
					f = new NSArray(51);
					car.Object.ObjectValue ("xpos", f);
				} 
				else 
				{
					((NSArray)f).Clear ();
				}
			}
			

			// The engine loop starts muted, and Car raises its gain.
			FISound s2 = car.RoomView.PlaySoundMustFinish("car", true);
			s2.Gain = (0);


			ObjectView viewView = null;

			// The "schoolbus view" is offset by -dx, -dy and clips its contents. Seats moved into
			// it are shifted by dx, dy, so they keep their listed positions.
			float dx = -20, dy = -80;

			foreach(ObjectView tv in car.Subviews)
			{
				if(tv != null && tv.Object.Name.IsEqualToString("schoolbus view"))
				{
					tv.Object.Center = new CCPoint(tv.Object.Width/2-dx, tv.Object.Height/2-dy);
					viewView = tv;
					tv.Center = tv.Object.Center;
					tv.ClipsToBounds = true;
				}
			}


			// The list is copied because AddSubview reparents seats while the loop runs.
			foreach(DHView view in new List<DHView>(car.AllSubViews))
			{
				if(view is ObjectView)
				{
					var pv = (ObjectView)view;
					if(pv.Object.Name.IsEqualToString("car seat 1"))
					{
						// Front row (seats 1–3) sits at Y 225 with scale 0.8 and depth 190. The
						// back row (seats 4–6) sits at Y 180 with scale 0.75 and depth 170.
						pv.Object.Center = new CCPoint(60, 225);
						pv.Center = pv.Object.Center;
						if (viewView != null) 
						{
							viewView.AddSubview(pv);
							pv.Center = new CCPoint(pv.Center.X + dx ,pv.Center.Y + dy);
						}
						car.Object.TempObject("seat1", pv);
						pv.Scale = 0.8f;
						pv.Layer.ZPosition = 190;
					}
					else if(pv.Object.Name.IsEqualToString("car seat 2"))
					{
						pv.Object.Center = new CCPoint(150, 225);
						pv.Center = pv.Object.Center;
						if (viewView != null) 
						{
							viewView.AddSubview(pv);
							pv.Center = new CCPoint(pv.Center.X + dx ,pv.Center.Y + dy);
						}
						car.Object.TempObject("seat2", pv);
						pv.Scale = 0.8f;
						pv.Layer.ZPosition = 190;
					}
					else if(pv.Object.Name.IsEqualToString("car seat 3"))
					{
						pv.Object.Center = new CCPoint(250, 225);
						pv.Center = pv.Object.Center;
						if (viewView != null) 
						{
							viewView.AddSubview(pv);
							pv.Center = new CCPoint(pv.Center.X + dx ,pv.Center.Y + dy);
						}
						car.Object.TempObject("seat3", pv);
						pv.Scale = 0.8f;
						pv.Layer.ZPosition = 190;
					}
					else if(pv.Object.Name.IsEqualToString("car seat 4"))
					{
						pv.Object.Center = new CCPoint(80, 180);
						pv.Center = pv.Object.Center;
						if (viewView != null) 
						{
							viewView.AddSubview(pv);
							pv.Center = new CCPoint(pv.Center.X + dx ,pv.Center.Y + dy);
						}
						car.Object.TempObject("seat4", pv);
						pv.Scale = 0.75f;
						pv.Layer.ZPosition = 170;
					}
					else if(pv.Object.Name.IsEqualToString("car seat 5"))
					{
						pv.Object.Center = new CCPoint(180, 180);
						pv.Center = pv.Object.Center;
						if (viewView != null) 
						{
							viewView.AddSubview(pv);
							pv.Center = new CCPoint(pv.Center.X + dx ,pv.Center.Y + dy);
						}
						car.Object.TempObject("seat5", pv);
						pv.Scale = 0.75f;
						pv.Layer.ZPosition = 170;
					}
					else if(pv.Object.Name.IsEqualToString("car seat 6"))
					{
						pv.Object.Center = new CCPoint(280, 180);
						pv.Center = pv.Object.Center;
						if (viewView != null) 
						{
							viewView.AddSubview(pv);
							pv.Center = new CCPoint(pv.Center.X + dx ,pv.Center.Y + dy);
						}
						car.Object.TempObject("seat6", pv);
						pv.Scale = 0.75f;
						pv.Layer.ZPosition = 170;
					}
					else if(pv.Object.Name.IsEqualToString("car wheel 1"))
					{
						pv.Object.Center = new CCPoint(125, 325);
						pv.Center = pv.Object.Center;
						// Wheels get a very high depth so they draw above every seat.
						car.Object.TempObject("wheel1", pv);
						pv.Scale = 1.15f;
						pv.Layer.ZPosition = 8*100000;
					}
					else if(pv.Object.Name.IsEqualToString("car wheel 2"))
					{
						pv.Object.Center = new CCPoint(505, 334);
						pv.Center = pv.Object.Center;
						car.Object.TempObject("wheel2", pv);
						pv.Layer.ZPosition = 8*100000;
					}
					else if(pv.Object.Name.IsEqualToString("car horn"))
					{
						pv.Object.Center = new CCPoint(525, 120);
						pv.Center = pv.Object.Center;
					}
				}
			}
				
			// A bus facing left swaps each front seat with the back seat behind it (1↔4, 2↔5,
			// 3↔6): center, scale and depth. The front row then shows on the other side.
			if(car.Object.Bool("left"))
			{
				var seat1 = (ObjectView)car.Object.TempObject("seat1");
				var seat2 = (ObjectView)car.Object.TempObject("seat2");
				var seat3 = (ObjectView)car.Object.TempObject("seat3");
				var seat4 = (ObjectView)car.Object.TempObject("seat4");
				var seat5 = (ObjectView)car.Object.TempObject("seat5");
				var seat6 = (ObjectView)car.Object.TempObject("seat6");

				int z = seat1.Layer.ZPosition;
				var center = seat1.Center;
				var scale = seat1.Scale;
				seat1.Center = seat4.Center;
				seat1.Scale = seat4.Scale;
				seat1.Layer.ZPosition = seat4.Layer.ZPosition;

				seat4.Center = center;
				seat4.Layer.ZPosition = z;
				seat4.Scale = scale;

				z = seat2.Layer.ZPosition;
				center = seat2.Center;
				scale = seat2.Scale;
				seat2.Center = seat5.Center;
				seat2.Layer.ZPosition = seat5.Layer.ZPosition;
				seat2.Scale = seat5.Scale;

				seat5.Center = center;
				seat5.Layer.ZPosition = z;
				seat5.Scale = scale;

				z = seat3.Layer.ZPosition;
				center = seat3.Center;
				scale = seat3.Scale;
				seat3.Center = seat6.Center;
				seat3.Layer.ZPosition = seat6.Layer.ZPosition;
				seat3.Scale = seat6.Scale;

				seat6.Center = center;
				seat6.Layer.ZPosition = z;
				seat6.Scale = scale;
			}
		}
	}
}
