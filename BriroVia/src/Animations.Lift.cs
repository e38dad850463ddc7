using System;
using System.Reflection;
using CocosSharp;
using Claunia.PropertyList;
using ExtensionMethods;
using System.Collections.Generic;
using System.Drawing;

namespace BriroVia
{
	#region Animations
	partial class Animations 
	{
        public static void Hopscotch_marker(ObjectView objectView)
        {
			DHObject object_obj = objectView.Object;

			if (object_obj.Moving || object_obj.Held || object_obj.Hidden) {
				return;
			}

			float normalise_timing = (float)Animator.Interval() / 0.02f;
			// try and stop the marker floating to the ground
			CCPoint old_center = new CCPoint(object_obj.Center.X - object_obj.Vector_x, object_obj.Center.Y - object_obj.Vector_y);
			// how much rotation the user has spun the object around the ground point
			CCPoint current_center = object_obj.Center;
			// test to see what the object is stopped on
			DHObject new_ground = object_obj.MoveToSurface(object_obj.Value("minz"));
			float ground_point = object_obj.Center.Y;
			if (new_ground == null && object_obj.Value("ground_point") != 0) {
				ground_point = object_obj.Value("ground_point");
			}			
			// set ground point to the original, not where we are now
			// value is toub coordinates
			// ground point is where the user has placed the base of the marker on the floor.
			// This allows the user to spin the marker and create trajectories for skittles from this point
			ground_point = object_obj.Value("ground_point");
			object_obj.Center = current_center;

			float bounceforce = .5f;
			bool hitsound = false;
            // acceleration given by orientation of device
            double td_ax = DHHouse.SharedDHHouse().Accelerationy;
			td_ax /= 2f; // maximum to 45 degrees
            if ((td_ax > 0) && (td_ax < .1))
            {
                td_ax = 0; // prevents constant motion due to roundoff error
            }
            if ((td_ax < 0) && (td_ax > -.1))
            {
                td_ax = 0; // prevents constant motion due to roundoff error
            }
			object_obj.Vector_x += (float)((td_ax) * normalise_timing);
			if (object_obj.Center.Y + object_obj.Vector_y >= ground_point) {
				object_obj.Vector_x = object_obj.Vector_x * (float)Math.Pow(.8, normalise_timing);
			}

			if (object_obj.Center.Y + object_obj.Vector_y >= ground_point && object_obj.Vector_y > 0) {

				if (new_ground != null || (object_obj.Center.Y + object_obj.Vector_y < ground_point + object_obj.Vector_y * 2)) {
					// ball is flying up. so use y height at this frame
					// to calc new velocity, which decays for bounceback
					// the ball will never be too far from the bottom, so no need
					// to calc y based on permitted movement distances
					object_obj.Vector_y = -object_obj.Vector_y * bounceforce + 2;
					if ((object_obj.Vector_y < 3 * normalise_timing) && (object_obj.Vector_y > -3 * normalise_timing)) {
						// finished bouncing on a full surface. Stop the bouncing
						object_obj.Vector_y = 0;
					}
					// update the center
					// but don not update the height, keep at mimimum height
					// to prevent animation overshooting future mimimum save height
					object_obj.Center = new CCPoint(object_obj.Center.X, ground_point + object_obj.Vector_y);
					hitsound = true;
				}
				else {
					// we are moving beyond a hole. let us speed down
					object_obj.Vector_y = object_obj.Vector_y * (float)Math.Pow(.9, normalise_timing);
				}

				if (new_ground != null) {
					// hit a new target, so make the reaction interactions
					foreach (DHInteraction interaction_obj in new_ground.Interactions) {
						if (interaction_obj.Placing) {
							MethodInfo m = typeof(Interactions).GetMethod("" + interaction_obj.Action.Substring(0, 1).ToUpper() + interaction_obj.Action.Substring(1));
							if (m != null) {
								m.Invoke(null, new ObjectView[] { objectView, objectView.RoomView.FindObjectView(new_ground) });
							}
						}
					}
					// reset the minZ. This can affect how an object rests on a surface.
					object_obj.ValueValue("minz", (double)new_ground.Z);
				}
			}
			else if (object_obj.Center.Y >= ground_point && object_obj.Vector_y <= 0) {
				// we are going down, to bounce. In this case
				// ignore y height and just decay velocity and add it to x velocity
				object_obj.Vector_y = object_obj.Vector_y * (float)Math.Pow((float)bounceforce, normalise_timing);
				if (new_ground != null) {
					// bounce the ball upwards until its y equals the ground point
					object_obj.Center = new CCPoint(object_obj.Center.X, ground_point);
					object_obj.ValueValue("minz", (double)new_ground.Z);
				}
			}
			else {
				// we are moving beyond a hole. let us speed down
				object_obj.Vector_y += (float)Math.Pow(1.3, normalise_timing);
			}

			if (object_obj.Center.X + object_obj.Width / 2 >= object_obj.Room.Width) {
				// the ball is bouncing off the right
				object_obj.Vector_x = -object_obj.Vector_x * (float)Math.Pow(bounceforce, normalise_timing);
				object_obj.Center = new CCPoint(object_obj.Room.Width - object_obj.Width / 2 + object_obj.Vector_x * normalise_timing, object_obj.Center.Y);
				hitsound = true;
			}
			if (object_obj.Center.X < 20) {
				// the ball is bouncing off the left
				object_obj.Vector_x = -object_obj.Vector_x * (float)Math.Pow(bounceforce, normalise_timing);
				object_obj.Center = new CCPoint(20 + object_obj.Vector_x * normalise_timing, object_obj.Center.Y);
				hitsound = true;
			}
			if (object_obj.Center.Y < 0 && object_obj.Vector_y < 0) {
				// the ball went above the ceiling
				// we hae to subtract velocity of ball to compensate for roundoff error
				object_obj.Vector_y = -object_obj.Vector_y * (float)Math.Pow(bounceforce, normalise_timing);
				object_obj.Center = new CCPoint(object_obj.Center.X, object_obj.Vector_y);
				hitsound = true;
			}
			if (object_obj.Center.Y > 750) {
				// somehow the ball has hit a surface beneath the floor. The item position is so low
				// it can no longer bounce back up, so set its speed to make it go up
				object_obj.Vector_y = -1; 
			}
			if (object_obj.Vector_x < .1 * normalise_timing && object_obj.Vector_x > -.1 * normalise_timing) {
				// finished bouncing on a full surface. Stop the bouncing
				object_obj.Vector_x = 0;
			}

			object_obj.Center = new CCPoint(object_obj.Center.X + object_obj.Vector_x * normalise_timing, object_obj.Center.Y + object_obj.Vector_y * normalise_timing);
			objectView.Center = object_obj.Center;
			objectView.Layer.ZPosition = (int)object_obj.Z * 200;
			if (hitsound) {
				var track = objectView.PlaySound(-1);
				track.Gain = (float)Math.Sqrt(object_obj.Vector_squared) / 50;
			}
		}

		public static void Fountain_init(ObjectView view)
		{
			var emitter = new ParticleEmitter(view.Bounds);
			view.AddSubview(emitter);
			emitter.Center = new CCPoint(view.Object.Width / 2, view.Object.Height / 2);
			emitter.StartAtParticle(new CCPoint(view.Object.Width / 2 - 10, view.Object.Height - 20), typeof(FountainParticle), 350, 5, "silence.wav");
			emitter.Start();
		}

		public static void Fountain_soak(ObjectView shower)
        {
		    foreach (DHView view_obj in shower.RoomView.Subviews) {
            	if (shower != view_obj) {
                	var object_view = (ObjectView) view_obj;
                	if (object_view.Object.IsType("person")) {
                    	if (object_view.Layer.ZPosition / 200 <= shower.Object.Z) {
                        	if (CGRect.ContainsPoint (shower.Bounds, shower.ConvertPointFromView (new CCPoint(object_view.Object.Width/2, object_view.Object.Height), object_view))) {
                            	object_view.Object.ValueValue ("wet", 40);
                            	foreach (DHView subview in object_view.AllSubViews) {
									if (subview is ObjectView) {
										ObjectView candle = subview as ObjectView;
										if (candle.Object.Name.IsEqualToString ("candle")) {
											candle.Object.BoolValue ("on", false);
											candle.Object.GetObjectOn ("flame").BoolValue ("on", false);
										}
									}
                            	}
                        	}
                    	}
                	}
				}
            }
        }

        public static void Soak(ObjectView shower)
        {
			if (!shower.Object.Bool("on")) {
				return;
			}
            foreach (DHView view_obj in shower.RoomView.Subviews) {
                if (shower != view_obj) {
                    foreach (DHView subview in view_obj.AllSubViews) {
                        if (subview is ObjectView) {
                            var object_view = (ObjectView)subview;
                            if (object_view.Object.IsType("person")) {
								bool protect = false;
								if (object_view.Object.GetObjectOn("lefthand")?.IsType("umbrella") ?? false) { 
									protect = true;
								}
								if (object_view.Object.GetObjectOn("righthand")?.IsType("umbrella") ?? false) { 
									protect = true;
								}
								if (!protect) {
									if (!object_view.Object.Held || object_view.Object.Held_by.String ("seat") == null || object_view.Object.Held_by.Bool ("getwet")) {
										object_view.Object.ValueValue ("wet", 100);
									}
								}
                            }
					        if (object_view.Object.Name.IsEqualToString("candle")) {
								object_view.Object.BoolValue("on", false);
								object_view.Object.GetObjectOn("flame").BoolValue("on", false);
							}
                        }
                    }
                }
            }
        }

		public static void Keyboard(ObjectView keyboard)
		{
			var track = keyboard.PlaySound(-1);
			track.Gain = (Utils.arc4random()%10) / 20.0f + 0.25f;
			track.Pitch = (Utils.arc4random()%10) / 200.0f + 1;
		}

		public static void Change_monitor(ObjectView view)
		{
			var view2 = view;
			if (!view.Object.Name.IsEqualToString("monitor")) {
				view2 = view.RoomView.FindObjectViewWithName("monitor");
			}
			if (view2.Object.State.IsEqualToString("")) {
				view2.Object.State = "2";
			}
			else if (view2.Object.State.IsEqualToString("2")) {
				view2.Object.State = "3";
			}
			else if (view2.Object.State.IsEqualToString("3")) {
				view2.Object.State = "4";
			}
			else if (view2.Object.State.IsEqualToString("4")) {
				view2.Object.State = "";
			}
			view2.UpdateImage();
		}

		public static void Init_lift(ObjectView view)
		{
			DHObject controller = DHHouse.GetObjectWithUID(view.Object.String("controller"));
			int floor = (int)view.Object.Value("floor");
			ObjectView doorholder = view.RoomView.FindObjectViewWithName("door holder");
			ObjectView leftdoor_view = view.RoomView.FindObjectViewWithName("lift door left");
			ObjectView rightdoor_view = view.RoomView.FindObjectViewWithName("lift door right");
			doorholder.AddSubview(leftdoor_view);
			doorholder.AddSubview(rightdoor_view);
            leftdoor_view.Object.Center = new CCPoint(leftdoor_view.Object.Width / 2, leftdoor_view.Object.Height / 2);
			rightdoor_view.Object.Center = new CCPoint(rightdoor_view.Object.Width / 2 + leftdoor_view.Object.Width, rightdoor_view.Object.Height / 2);
			bool open = controller.Bool("dooropen");
			// if we are at the wrong height, close the doors
			if (open) {
				floor = (int)controller.Value("floor");
   				// find my floor. If not 0 or 1, my view is wrong
				DHHouse house = DHHouse.SharedDHHouse();;
				var lroom = house.GetRoomAtPositionLeftHeight((int)controller.Value("floor0x"), (int)controller.Value("floor0y"));
				int myfloor;
				if (view.RoomView.Room == lroom) {
					myfloor = 0;
				}
				else {
					myfloor = 1;
				}
				if (floor != myfloor) {
					open = false;
				}
			}
			if (open) {
				leftdoor_view.Object.Center = new CCPoint(leftdoor_view.Object.Center.X - leftdoor_view.Object.Width, leftdoor_view.Object.Center.Y);
				rightdoor_view.Object.Center = new CCPoint(rightdoor_view.Object.Center.X + rightdoor_view.Object.Width, rightdoor_view.Object.Center.Y);
			}
			leftdoor_view.Center=leftdoor_view.Object.Center;
			rightdoor_view.Center=rightdoor_view.Object.Center;
		}

        public static void Call_lift(ObjectView cv)
        {
			DHObject controller = DHHouse.GetObjectWithUID(cv.Object.String("controller"));
			if (controller.Bool("moving")) {
				// collision of people, etc.
				return;
			}
			int floor = (int)controller.Value("floor");
			if (floor == cv.Object.Value("thisfloor")) {
				// same floor. Reset direction
				controller.BoolValue("awaiting move", false);
				controller.StringValue("direction", "");
				controller.BoolValue("moving", false);
				if (!controller.Bool("dooropen")) {
								cv.RoomView.PlaySoundMustFinish("elevator_ding", false);
					var doors = cv.RoomView.FindObjectViewWithName("door holder");
					doors.StopSound();
					doors.PlaySound(-1);
				}
				controller.BoolValue("dooropen", true);
			}
			else if (!controller.Bool("awaiting move")) {
				// awaiting move set false in lift_move_done and change_floor
				controller.BoolValue("awaiting move", true);
				controller.BoolValue("dooropen", false);
				if (cv.Object.Value("thisfloor") == 0) {
					controller.StringValue("direction", "down");
				}
				else {
					controller.StringValue("direction", "up");
				}
				// if someone has touched other lifts, don't move until
				// the call arrives
				var mpc = MPCHandler.Singleton();
				if (mpc != null && mpc.Connected) {
					new TimerCall<DHObject>(Lift_move, controller, 5);
				}
				else {
					new TimerCall<DHObject>(Lift_move, controller, 2);
				}
			}
		}

		public static void Lift_doors(ObjectView v)
		{
			DHObject controller = DHHouse.GetObjectWithUID(v.Object.String("controller"));			
			bool open = controller.Bool("dooropen");
			var doorholder = v.RoomView.FindObjectViewWithName("door holder");
			if (open) {
				int floor = (int)controller.Value("floor");
   				// find my floor. If not 0 or 1, my view is wrong
				DHHouse house = DHHouse.SharedDHHouse();;
				var lroom = house.GetRoomAtPositionLeftHeight((int)controller.Value("floor0x"), (int)controller.Value("floor0y"));
				int myfloor;
				if (v.RoomView.Room == lroom) {
					myfloor = 0;
				}
				else {
					myfloor = 1;
				}
				if (floor != myfloor) {
					open = false;
				}
			}
			ObjectView leftdoor_view = v.RoomView.FindObjectViewWithName("lift door left");
			float door_target;
			if (open) {
				door_target = -leftdoor_view.Object.Width / 2;
			}
			else {
				door_target = leftdoor_view.Object.Width / 2;
			}
			float door_position = leftdoor_view.Object.Center.X;
			float door_distance = (door_target - door_position) / 80;
			if (Math.Abs(door_distance) < 1) {
				door_distance *= 4;
			}
			doorholder.ClipsToBounds = door_distance != 0 || open;
			float normalise_timing = (float)Animator.Interval() / 0.02f;
			door_position += door_distance * normalise_timing;
			leftdoor_view.Object.Center = new CCPoint(door_position, leftdoor_view.Object.Center.Y);
			leftdoor_view.Center = leftdoor_view.Object.Center;
			ObjectView rightdoor_view = leftdoor_view.RoomView.FindObjectViewWithName("lift door right");
			if (open) {
				door_target = leftdoor_view.Object.Width + 1.5f * rightdoor_view.Object.Width;
				door_position = leftdoor_view.Object.Width + rightdoor_view.Object.Width / 2;
			}
			else {
				door_position = leftdoor_view.Object.Width + 1.5f * rightdoor_view.Object.Width;
				door_target = leftdoor_view.Object.Width + rightdoor_view.Object.Width / 2;
			}
			door_position = rightdoor_view.Object.Center.X;
			door_distance = (door_target - door_position) / 80;
			if (Math.Abs(door_distance) < 1) {
				door_distance *= 4;
			}
			normalise_timing = (float)Animator.Interval() / 0.02f;
			door_position += door_distance * normalise_timing;
			rightdoor_view.Object.Center = new CCPoint(door_position, rightdoor_view.Object.Center.Y);
			rightdoor_view.Center=rightdoor_view.Object.Center;
		}

		public static void Lift_change_floor(ObjectView button)
        {
			DHObject controller = DHHouse.GetObjectWithUID(button.Object.String("controller"));			
			if (controller.Bool("awaiting move")) {
				return;
			}
			// we pushed a button. Lets go!
			// setting awaiting move to true will eventually
			// force the lift to move. This is done in the network context
			// it is not an issue if two devices do this at the same time
			controller.BoolValue("awaiting move", true);
			controller.BoolValue("dooropen", false);
			if (button.Object.Value("floor") == 1.0) {
				controller.StringValue("direction", "down");
			}
			else {
				controller.StringValue("direction", "up");
			}
			controller.BoolValue("localtouch", button.MPCisLocalTouch);
			// delay to compensate for door shut. Remote, be sure to hear the ding first
			var mpc = MPCHandler.Singleton();
			new TimerCall<DHObject>(Lift_move, controller, (mpc != null && mpc.Connected ? 6 : 4));
			var dh = button.RoomView.FindObjectViewWithName("door holder");
			dh.StopSound();
			dh.PlaySound(-1);
		}


        public static void Lift_move(DHObject liftController)
        {
			if (!liftController.Bool("awaiting move")) {
				return;
			}

			liftController.BoolValue("moving", true);
			DHHouse house = DHHouse.SharedDHHouse();
			DHRoom ground = house.GetRoomAtPositionLeftHeight((int)liftController.Value("floor0x"), (int)liftController.Value("floor0y"));
			DHRoom upstairs = house.GetRoomAtPositionLeftHeight((int)liftController.Value("floor1x"), (int)liftController.Value("floor1y"));
            int floor = (int)liftController.Value("floor");
			DHRoom from_room = (floor == 0) ? ground : upstairs;
			floor = 1 - floor;
			liftController.ValueValue("floor", floor);
			DHRoom to_room = (floor == 0) ? ground : upstairs;
			// move everything in the lift from the old room to the new room
			var liftfloor = liftController.Room.FindObjectWithName("lift floor");
			float left = liftfloor.Center.X - liftfloor.Width / 2;
			float right = liftfloor.Center.X + liftfloor.Width / 2;
			float bottom = liftfloor.Center.Y + liftfloor.Height / 2;
			foreach (DHObject o in new List<DHObject>(from_room.Objects)) {
				if (o.Movable && o.Z <= bottom && o.Center.X >= left && o.Center.X <= right) {
					from_room.MoveObjectToRoom(o, to_room);
				}
			}
			if (DHHouse.Controller.CurrentRoomView.Room == to_room) {
				DHHouse.Controller.CurrentRoomView.ContentsNeedLayout();
				FetcherView.SharedFetcherView.SetNeedsLayout();
			}

			if (DHHouse.Controller.CurrentRoomView.Room == from_room) {
				var mpc = MPCHandler.Singleton();
				if (mpc == null || !mpc.Connected || !mpc.IsRoomServer || (mpc.IsRoomServer && liftController.Bool("localtouch"))) {
					// move the view - other players will follow this one
			    	((CCNode)DHHouse.Controller.CurrentRoomView).ScheduleOnce((float a) => {
						// do this outside the layout loop
						// the layout loop has started the move and we must not go
						// renavigate for some reason.
			            DHHouse.Controller.GotoRoomOffset(to_room, 0, false);
			    	}, 0.1f);
				}
				else {
					MPCHandler.SendKey("movetoroom", new NSArray( new NSObject[] { (NSObject)to_room.RoomNumFromLeft, (NSObject)to_room.RoomNumFromGround, (NSObject)0}));
				}
			}
			liftController.BoolValue("awaiting move", false);
			new TimerCall<DHObject>(Lift_open_door, liftController, 2);
        }

        public static void Lift_open_door(DHObject liftController)
        {
			liftController.BoolValue("dooropen", true);
			liftController.StringValue("direction", "");
			liftController.BoolValue("moving", false);
			DHHouse.Controller.CurrentRoomView.PlaySoundMustFinish("elevator_ding", false);
			var doors = DHHouse.Controller.CurrentRoomView.FindObjectViewWithName("door holder");
			if (doors != null) {
				doors.StopSound();
				doors.PlaySound(-1);
			}
		}

		public static void Lift_signal_down(ObjectView arrow)
		{
			DHObject controller = DHHouse.GetObjectWithUID(arrow.Object.String("controller"));			
			if (controller.Bool("dooropen") || !controller.String("direction").IsEqualToString("down")) {
				arrow.Hidden = true;
			}
			else {
				if (DateTime.UtcNow.Millisecond > 400) {
					arrow.Hidden = true;
				} 
				else {
					arrow.Hidden = false;
				}
			}
		}

		public static void Lift_signal(ObjectView arrow)
		{
			DHObject controller = DHHouse.GetObjectWithUID(arrow.Object.String("controller"));			
			if (controller.Bool("dooropen") || controller.String("direction") == null || (controller.String("direction").IsEqualToString("up") && arrow.Object.Value("floor") == 0) || (controller.String("direction").IsEqualToString("down") && arrow.Object.Value("floor") == 1)) {
				arrow.Hidden = true;
			}
			else {
				if (DateTime.UtcNow.Millisecond > 400) {
					arrow.Hidden = false;
				} 
				else {
					arrow.Hidden = true;
				}
			}
		}

		public static void Lift_signal_up(ObjectView arrow)
		{
			DHObject controller = DHHouse.GetObjectWithUID(arrow.Object.String("controller"));			
			if (controller.Bool("dooropen") || !controller.String("direction").IsEqualToString("up")) {
				arrow.Hidden = true;
			}
			else {
				if (DateTime.UtcNow.Millisecond > 400) {
					arrow.Hidden = true;
				} 
				else {
					arrow.Hidden = false;
				}
			}
		}

		public static void Init_closet(ObjectView closet)
		{
			closet.ClipsToBounds = true;
		}

		public static void Init_footprint(ObjectView footprint)
		{
			// alpha is determined by the position in the chain of footprints
			footprint.Alpha = (float)footprint.Object.Value("alpha");
			if (footprint.Object.Bool("right")) {
				((CCNode)footprint).ScaleX = -1;
			}
			var h = MPCHandler.Singleton();
			if (h != null && h.IsRoomClient) {
				return;
			}
			DateTime? time = footprint.Object.ObjectValue("timestamp").ToObject() as DateTime?;
			if (DateTime.UtcNow.Subtract(time.Value).TotalSeconds > 300) {
				footprint.Destroy();
			}
		}

		public static void Create_footprints(ObjectView view)
		{
			var h = MPCHandler.Singleton();
			if (h != null && h.IsRoomClient) {
				return;
			}
			if (Utils.arc4random()%100 > 10) {
				// stop footprints all the time at irregular intervals
				return;
			}
			int n = view.Object.Room.FindObjectsWithType("footprint").Count;
			if (n > 5) {
				return;
			}
			var plist = new NSDictionary();
			plist.SetObjectForKey("footprint", "name");
			plist.SetObjectForKey("footprint", "type");
			plist.SetObjectForKey("footprint1.png", "image");
			if (Utils.arc4random()%100 > 50) {
				plist.SetObjectForKey("footprint2.png", "image");
			}
			plist.SetObjectForKey("init_footprint", "animation");
			plist.SetValueForKey(NSObject.Wrap(0L), "x");
			plist.SetValueForKey(NSObject.Wrap((long)(580 + Utils.arc4random()%160)), "y");
			plist.SetValueForKey(NSObject.Wrap(1L), "z");
			plist.SetValueForKey(NSObject.Wrap(.07), "alpha");
			plist.SetValueForKey(NSObject.Wrap(Utils.arc4random()%10 > 4), "right");
			plist.SetObjectForKey(DateTime.UtcNow, "timestamp");

			var f = new DHObject(plist, view.Object.Room);
			view.Object.Room.AddObject(f);
			float x = (int)f.Center.X;
			int y = (int)f.Center.Y;
			float alpha = f.Value("alpha");
			while (x < view.Object.Room.Width - 150) {
				x += f.Width * 1.2f;
				var f2 = f.Copy();
				view.Object.Room.AddObject(f2);
				y += Utils.arc4random()%20 - 10;
				f2.Center = new CCPoint(x, y);
				if (x > view.Object.Room.Width / 2) {
					alpha -= .08f;
				}
				else {
					alpha += .08f;
				}
				f2.ValueValue("alpha", alpha);
			}
			view.RoomView.LayoutContents();
		}

		public static void Spraycleaner(ObjectView spray)
		{
			int stage = (int)spray.Object.Value("stage");
			int originalstage = stage;
			var time = DateTimeOffset.UtcNow - DateTimeOffset.FromUnixTimeMilliseconds((long)spray.Object.NumberValue("stagetime"));
			if ((time.TotalMilliseconds/1000) > 1) {
				// fresh start for this manual squirt
				stage = 0;
			}
			// in case other devices keep switching it on
			if (stage < 3 && time.TotalMilliseconds / 1000 < 0.1) {
				spray.Object.BoolValue("spraynow", false);
			}
			// 4 complete cycles required to confirm. Reduce false positives
			if (spray.Object.Vector_squared > 100) {
				if (stage == 0 && time.TotalMilliseconds/1000 > 0.5) {
					if (spray.Object.Vector_x > 0) {
						stage = 1;
					}
				}
				else if (stage == 1) {
					if (spray.Object.Vector_x < 0) {
						stage = 2;
					}
				}
				else if (stage == 2) {
					if (spray.Object.Vector_x > 0) {
						stage = 3;
					}
				}
				else if (stage == 3 && spray.Object.Vector_x < 0) {
					stage = 4;
				}
			}
			if (stage == 4) {
				stage = 0;
				spray.Object.BoolValue("spraynow", true);
				spray.PlaySound(-1);
				var smoke = CreateSmokePuff(spray);
				smoke.Vector_x = -5;
				spray.RoomView.FindObjectView(smoke).Alpha = .85f;
				smoke.StringValue("animator", "spraypuff");
			}
			if (stage != originalstage) {
				spray.Object.ValueValue("stage", stage);
				spray.Object.NumberValue("stagetime", DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
				// otherwise we get continual timing updates
			}
		}

		public static void Spraypuff(ObjectView smoke)
		{
			var object_obj = smoke.Object;
			if (smoke.Alpha < .001f) {
				smoke.Destroy();
			}
			if (smoke.Alpha > .6f) {
				smoke.Alpha = .6f;
			}
			smoke.Scale += .04f;
			smoke.Alpha -= .03f;
			object_obj.Center = new CCPoint(object_obj.Center.X + object_obj.Vector_x, object_obj.Center.Y + object_obj.Vector_y);
			smoke.Layer.ZPosition = (int)object_obj.Z * 200;
			smoke.Center = object_obj.Center;
		}

		public static void Glass_surface(ObjectView glass)
		{
		    foreach (DHView view_obj in new CCRawList <DHView> (glass.Subviews)) {
		        if (view_obj.Scale == 1) {
		            view_obj.Alpha = view_obj.Alpha - .002f;
					// user has spread the liquid (scale not 1). Don't disappear it
		        }
		        if (view_obj.Alpha < .05f) {
		            ((ObjectView)view_obj).Destroy();
		        }
		    }
		}

		public static void Ceiling_fan_switch(ObjectView fan)
		{
			bool on = fan.Object.Bool("on");
			fan.Object.BoolValue("on", !on);
			fan.RoomView.PlaySoundMustFinish("switch");
		}

		public static void MPC_ceiling_fan(ObjectView fan)
		{
			((CCNode)fan).ScaleY = .15f;
			float rotation = fan.Object.Value("rotation");
			bool on = fan.Object.Bool("on");
			float speed = fan.Object.Value("speed");
			fan.Sprite.Rotation = -rotation;
			fan.Center = new CCPoint(517, 118);
            var track = fan.PlaySound(-1);
			track.Loop = true;
			track.Gain = (float)Math.Pow(speed / 11.0, 2);
			track.Pitch = speed / 22 + .5f;
		}

		public static void Ceiling_fan(ObjectView fan)
		{
			MPC_ceiling_fan(fan);
			float rotation = fan.Object.Value("rotation");
			bool on = fan.Object.Bool("on");
			float speed = fan.Object.Value("speed");
			if (!on) {
				speed -= 0.02f;
				if (speed < 0) {
					speed = 0;
				}
			}
			else {
				speed += 0.04f;
				if (speed > 11) {
					speed = 11;
				}
			}
			float normalise_timing = (float)Animator.Interval() / 0.02f;
			rotation += speed * normalise_timing;
			if (rotation > 360) {
				rotation -= 360;
			}
			fan.Object.ValueValue("rotation", rotation);
			fan.Object.ValueValue("speed", speed);
		}

		public static void MPC_book_write(ObjectView book)
		{
			Book_write(book);
		}

		public static void Book_write(ObjectView book)
		{
			bool new_writing = false;
			if (!book.Object.Position_state.IsEqualToString("open") && !book.Object.Position_state.IsEqualToString("openleft") && !book.Object.Position_state.IsEqualToString("opendown")) {
				if (book.Subviews.Count == 0) {
					return;
				}
				foreach (DHView subview in book.Subviews) {
					subview.Hidden = true;
				}
				return;
			}
			DHView writeview;
			if (book.Subviews.Count == 0) {
				new_writing = true;
				var handwriting = new DHImageView(DHImage.ImageNamed("school-book-writing.png"));
				writeview = handwriting;
				var holder = new DHView(handwriting.Frame);
				holder.Center = new CCPoint(book.Object.Width / 2, book.Object.Height / 2);
				book.AddSubview(holder);
				holder.AddSubview(handwriting);
				var image = DHImage.ImageNamed("school-book-open.png");
				var mask_layer = new DHLayer();
				mask_layer.Frame = CGRect.Make(0, 0, image.Size.Width, image.Size.Height);
				mask_layer.Contents = image;
				holder.Layer.Mask = mask_layer;
			}
			else {
				// object to move to create writing
				writeview = book.Subviews[0];
				writeview = writeview.Subviews[0];
			}
			float writing = (float)book.Object.Value("writing");
			writeview.Superview.Hidden = (writing == 0);
			writing = writing / 160 + 0.4f;
			float w = -(1 - writing) * book.Object.Width;
			if (book.Object.Position_state.IsEqualToString("openleft")) {
				w = -w;
			}
			var w2 = new CCPoint(book.Object.Width / 2 + w, book.Object.Height / 2);
			if (!w2.Equals(writeview.Superview.Center )) {
				writeview.Superview.Center = w2;
				writeview.Center = new CCPoint(book.Object.Width / 2 - w, book.Object.Height / 2);
			}
			if (writeview.Hidden) {
				writeview.Hidden = false;
			}
			if (book.Object.Position_state.IsEqualToString("openleft") || book.Object.Position_state.IsEqualToString("opendown")) {
				((CCNode)writeview.Superview).ScaleX = -1;
				((CCNode)writeview).ScaleX = -1;
				if (book.Object.Position_state.IsEqualToString("opendown")) {
					book.Rotation = 52;
				}
			}
			else {
				((CCNode)writeview.Superview).ScaleX = 1;
				((CCNode)writeview).ScaleX = 1;
			}
		}

		public static void Hide_advert(ObjectView ad) 
		{
			var door = ad.RoomView.FindObjectViewWithName("entrance arrow");
			DHView.Animate(.3, (() => {
				door.Alpha = 1;
				ad.Alpha = 0;
			}), ((bool finished) => {
				ad.Hidden = true; //needed to prevent the door arrow from appearing at the beginning
			}));
		}

		public static void Arrow_to_house(ObjectView arrow)
		{
			var ad = arrow.RoomView.FindObjectViewWithName("advert");
			if (ad != null) {
				ad.Hidden = true;
			}

			// The ground floor will not get streaks unless an arrow points back to the street
			if (arrow.Object.Room.RoomNumFromLeft == 3) {
				arrow.Object.State = "open";
				arrow.UpdateImage();
				arrow.Center = arrow.Object.Center;
				arrow.RoomView.Room.BlockUp = false; // if we got this far, the setup is all good to go
				new TimerCall<ObjectView>(arrow.SetNeedsDisplay, 0.2f); //extra call to force the batch to update to make the arrow visible
			}
			else {
				Animations.arrow(arrow);
			}
		}

        public static void Arrow_to_street_mall(ObjectView arrow)
        {
			arrow.Center = new CCPoint(arrow.Center.X, 800);
		}

        public static void Arrow_to_street(ObjectView arrow)
        {
			if (arrow.RoomView.Room.GetScreenEdge() < arrow.Center.Y) {
				arrow.Center = new CCPoint(arrow.Center.X, arrow.RoomView.Room.GetScreenEdge());
				arrow.Object.Z = arrow.Center.Y;
				arrow.Layer.ZPosition = (int)arrow.Object.Z * 200;
			}
		}

        public static void Arrow_to_stores(ObjectView arrow)
        {
			Animations.arrow(arrow);
        }

		public static void Arrow_to_school(ObjectView arrow)
		{
			Animations.arrow(arrow);
		}

		public static void Arrow_to_hospital(ObjectView arrow)
		{
			Animations.arrow(arrow);
		}

		public static void Arrow_to_mall(ObjectView arrow)
		{
			Animations.arrow(arrow);
		}

        public static void Cot_mobile(ObjectView carousel)
        {
            double angle = carousel.Object.Value("angle");
            double speed = carousel.Object.Value("speed");
            if (carousel.Object.Bool("on")) {
                if (speed < 114) {
                    speed++;
                }
            }
            else {
                if (speed > 0) {
                    speed--;
                }
            }
			carousel.Object.ValueValue("speed", speed);
			angle -= ((speed / 100) * Animator.Interval()/0.02);
			if (angle < 0) {
				angle += 360;
			}
            carousel.Object.ValueValue("angle", angle);
        }
    }
	#endregion
}
