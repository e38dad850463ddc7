/*
 * Sets up pickup and SUV car views by finding their named child objects and placing each at a
 * fixed point, scale, rotation and depth. Most parts are also stored in the car's temp objects
 * under keys such as "seat1", "wheel1" or "tank". Those keys are shared state: the setup reads
 * "seat1" to tell a fresh car from one already set up, and its left-facing branch reads the seats
 * and the pickup bed back from them. Fuel_intake uses a mouse joint stored on the tank to pull a
 * body toward the tank, and releases it when the body moves or drifts too far. MPC_carXX ramps the
 * engine sound's gain and pitch from the car's "on" flag and "pitch" value, starting from the zero
 * gain the setup methods leave on it.
 */
using System;
using CocosSharp;
using Box2D.Dynamics;
using Box2D.Dynamics.Joints;
using System.Collections.Generic;
using System.Reflection;
using Box2D.Common;
using ExtensionMethods;

namespace BriroVia
{
	[Obfuscation(Exclude = true,ApplyToMembers = true)]
	partial class Animations
	{
		/// <summary>
		/// Lays out a pickup: seats go into the car view, the flatbed's objects are placed from
		/// their stored X, and the wheels, fuel parts, horn and brake light get fixed points and
		/// depths. If the car faces left, the layout is then mirrored.
		/// </summary>
		public static void Car_init_pickup(ObjectView car)
		{
			// Set by the loop below and used at the end to show or hide the fuel parts.
			ObjectView tank=null,tankOverlay=null,fuelCap=null;
			ObjectView carContents = null;
			// "seat1" is stored further down, so a null here means this car object has not been
			// laid out yet, and only then is the position array prepared.
			if (car.Object.TempObject("seat1") == null)
			{
				//! New car not intialized yet
				var arr=car.Object.ObjectValue ("xpos");
				// An NSNull means nothing is stored yet, so a new NSArray of size 51 is saved
				// under "xpos". Otherwise the existing array is emptied.
				if (arr is Claunia.PropertyList.NSNull)
				{
					//Create array for tracking people positions
					arr = new Claunia.PropertyList.NSArray (51);
					car.Object.ObjectValue ("xpos", arr);
				}
				else
				{
					(arr as Claunia.PropertyList.NSArray).Clear ();
				}
			}
			var carsound = car.RoomView.PlaySoundMustFinish ("car", true);
			// The engine sound starts silent. MPC_carXX raises its gain while the car is on.
			carsound.Gain = 0;
			foreach (ObjectView cv in car.Subviews)
			{
				if (cv!=null && cv.Object.Name.IsEqualToString("car view"))
				{
					// The car view is centred horizontally in the car, with its Y set to half its
					// own height plus 10. Clipping limits the seats moved into it to its bounds.
					cv.Object.Center = new CCPoint(car.Object.Width / 2f, cv.Object.Height / 2f+10);
					carContents = cv;
					cv.Center = cv.Object.Center;
					cv.ClipsToBounds = true;
				}
			}
			// Iterates a snapshot, so moving seats into the car view with AddSubview does not
			// change the sequence being enumerated.
			foreach(var subview in new List<DHView>(car.AllSubViews))
			{
				if (subview is ObjectView)
				{
					var subv = subview as ObjectView;
					if (subv.Object.Name.IsEqualToString("car seat 1"))
					{
						// Each seat is placed at its fixed point. If a car view exists, the seat
						// is moved into it and its Y is reduced by 10, so seat 1 goes from (315,
						// 175) to (315, 165). It is then stored under the key the left-facing swap
						// reads back.
						subv.Object.Center = new CCPoint(315, 175);
						subv.Center = subv.Object.Center;
						if (carContents!=null)
						{
							carContents.AddSubview(subv);
							subv.Center = new CCPoint(subv.Center.X, subv.Center.Y - 10);
						}
						car.Object.TempObject("seat1",subv);
						subv.Scale = 0.8f;
						// Within the car view, seat 1 (190) draws over the baby seat (180), which
						// draws over seat 3 (170).
						subv.Layer.ZPosition = 190;
						subv.Rotation = -10;
					}
					else if (subv.Object.Name.IsEqualToString("car seat 3"))
					{
						subv.Object.Center = new CCPoint(360, 148);
						subv.Center = subv.Object.Center;
						if (carContents!=null)
						{
							carContents.AddSubview(subv);
							subv.Center = new CCPoint(subv.Center.X, subv.Center.Y - 10);
						}
						car.Object.TempObject("seat3",subv);
						subv.Scale = 0.7f;
						subv.Rotation = -10;
						subv.Layer.ZPosition = 170;
					}
					else if (subv.Object.Name.IsEqualToString("car seat baby"))
					{
						subv.Object.Center = new CCPoint(340, 160);
						subv.Center = subv.Object.Center;
						if (carContents!=null)
						{
							carContents.AddSubview(subv);
							subv.Center = new CCPoint(subv.Center.X, subv.Center.Y - 10);
						}
						car.Object.TempObject("babyseat",subv);
						subv.Scale = 0.85f;
						subv.Layer.ZPosition = 180;
					}
					else if (subv.Object.Name.IsEqualToString("flatbed"))
					{
						subv.Object.Center = new CCPoint(130, 82);
						subv.Center = subv.Object.Center;
						if (carContents!=null)
						{
							carContents.AddSubview(subv);
							subv.Center = new CCPoint(subv.Center.X, subv.Center.Y - 10);
						}
						car.Object.TempObject("pickupbed",subv);
						subv.Scale = 1f;
						subv.Layer.ZPosition = 180;
						
						//here goes the subviews of the pickup
						foreach(ObjectView subobject in subv.Subviews)
						{
							// Each object on the bed takes its X from its stored "fbx" value and
							// keeps its Y. Wheelchairs reset to the empty state, and persons sit
							// facing the car's direction.
							subobject.Center = new CCPoint(subobject.Object.Value("fbx"),subobject.Center.Y);
							if ( subobject.Object.IsType("wheelchair") )
							{
								subobject.Object.State = "";
								subobject.UpdateImage();
							}
							else if ( subobject.Object.IsType("person"))
							{
								subobject.Object.Position_state = car.Object.Bool("left")? "sitting-left":"sitting-right";
								subobject.UpdateImage();
							}
						}
					}
					else if (subv.Object.Name.IsEqualToString("car wheel 1"))
					{
						subv.Object.Center = new CCPoint(132, 230);
						subv.Center = subv.Object.Center;
						car.Object.TempObject("wheel1",subv);
						// Both wheels share depth 800000, below the fuel parts.
						subv.Layer.ZPosition = 800000;
					}
					else if (subv.Object.Name.IsEqualToString("car wheel 2"))
					{
						subv.Object.Center = new CCPoint(488, 233);
						subv.Center = subv.Object.Center;
						car.Object.TempObject("wheel2",subv);
						subv.Layer.ZPosition = 800000;
					}
					else if (subv.Object.Name.IsEqualToString("fuel tank"))
					{
						tank = subv;
						subv.Object.Center = new CCPoint(220, 168);
						subv.Center = subv.Object.Center;
						// Among siblings, the fuel parts stack by depth: the tank at 1000000, the
						// overlay at 1010000 and the cap at 1020000.
						subv.Layer.ZPosition = 1000000;
						car.Object.TempObject("tank",subv);
					}
					else if (subv.Object.Name.IsEqualToString("fuel overlay"))
					{
						tankOverlay = subv;
						subv.Object.Center = new CCPoint(235, 180);
						subv.Center = subv.Object.Center;
						subv.Layer.ZPosition = 1010000;
					}
					else if (subv.Object.Name.IsEqualToString("fuel cap"))
					{
						fuelCap = subv;
						car.Object.TempObject("cap",subv);
						subv.Object.Center =new CCPoint(210, 168);
						subv.Center = subv.Object.Center;
						subv.Layer.ZPosition = 1020000;
						fuelCap.DoCocosDoorTransform();
					}
					else if (subv.Object.Name.IsEqualToString("car horn"))
					{
						subv.Object.Center = new CCPoint(420, 90);
						subv.Center = subv.Object.Center;
						subv.Layer.ZPosition = 800000;
					}
					else if (subv.Object.Name.IsEqualToString("brake light"))
					{
						subv.Object.Center = new CCPoint(60, 183);
						subv.Center = subv.Object.Center;
						subv.Layer.ZPosition = 800000;
						car.Object.TempObject("brakelight",subv);
					}
				}
			}
			
			// For a left-facing car, seats 1 and 3 trade position, scale and depth while keeping
			// their rotation. The baby seat moves 20 units toward smaller X, the fuel parts are
			// hidden and the bed is mirrored.
			if (car.Object.Bool("left"))
			{
				var seat1 = car.Object.TempObject("seat1") as ObjectView;
				var seat2 = car.Object.TempObject("seat2") as ObjectView;
				var seat3 =car.Object.TempObject("seat3") as ObjectView;
				var seat4 =car.Object.TempObject("seat4") as ObjectView;
				var babyseat = car.Object.TempObject("babyseat") as ObjectView;
				var dogseat = car.Object.TempObject("dogseat") as ObjectView;
				// Seat 1's values are saved before being overwritten, so seat 3 can take them
				// afterwards.
				int zpos = seat1.Layer.ZPosition;
				CCPoint pos = seat1.Center;
				float scale = seat1.Scale;
				seat1.Center = seat3.Center;
				seat1.Scale = seat3.Scale;
				seat1.Layer.ZPosition = seat3.Layer.ZPosition;
				seat3.Center = (pos);
				seat3.Layer.ZPosition = zpos;
				seat3.Scale = scale;
				
				babyseat.Center = new CCPoint(babyseat.Center.X - 20, babyseat.Center.Y);
				
				tankOverlay.Hidden=true;
				tank.Hidden=true;
				fuelCap.Hidden=true;
				
				var pickupbed = car.Object.TempObject("pickupbed") as ObjectView;
				// ScaleX of -1 flips the bed's image. Each child's X is then mirrored within the
				// bed's width, so with width 300 a child at X 40 ends at 260, and wheelchairs take
				// the "left" state.
				pickupbed.ScaleX =-1;
				float width = pickupbed.Object.Width;
				foreach(ObjectView subobject in pickupbed.Subviews)
				{
					subobject.Center = new CCPoint(width - subobject.Center.X, subobject.Center.Y);
					if ( subobject.Object.IsType("wheelchair") )
					{
						subobject.Object.State ="left";
						subobject.UpdateImage();
					}
				}
			}
			else
			{
				// The fuel parts are made visible whenever the car faces right.
				fuelCap.Hidden=false;
				tankOverlay.Hidden=false;
				tank.Hidden=false;
			}
		}
		/// <summary>
		/// Follows the same steps as the pickup setup, but also places seats 2 and 4, a dog seat
		/// and bags, and has no bed. The left-facing branch swaps two seat pairs instead of one.
		/// </summary>
		public static void Car_init_suv(ObjectView car)
		{
			ObjectView tank=null,tankOverlay=null,fuelCap=null;
			ObjectView carContents = null;
			if (car.Object.TempObject("seat1") == null)
			{
				//! New car not intialized yet
				Claunia.PropertyList.NSObject arr = car.Object.ObjectValue("xpos");
				if (arr is Claunia.PropertyList.NSNull)
				{
					//Create array for tracking people positions
					arr = new Claunia.PropertyList.NSArray(51);
					car.Object.ObjectValue("xpos", arr);
				}
				else
				{
					(arr as Claunia.PropertyList.NSArray).Clear();
				}
			}
			var carsound = car.RoomView.PlaySoundMustFinish("car", true);
			carsound.Gain = 0;
			
			foreach (ObjectView cv in car.Subviews)
			{
				if (cv != null && cv.Object.Name.IsEqualToString("car view"))
				{
					cv.Object.Center = new CCPoint(car.Object.Width / 2f, cv.Object.Height / 2f + 10);
					carContents = cv;
					cv.Center = cv.Object.Center;
					cv.ClipsToBounds = true;
				}
			}
			foreach (var subview in new List<DHView>(car.AllSubViews))
			{
				if (subview is ObjectView)
				{
					var subv = subview as ObjectView;
					if (subv.Object.Name.IsEqualToString("car seat 1"))
					{
						// Seat 1 sits at X 305 here, 10 units left of the pickup's 315. It still
						// ends 10 lower in Y once moved into the car view.
						subv.Object.Center = new CCPoint(305, 175);
						subv.Center = subv.Object.Center;
						if (carContents != null)
						{
							carContents.AddSubview(subv);
							subv.Center = new CCPoint(subv.Center.X, subv.Center.Y - 10);
						}
						car.Object.TempObject("seat1", subv);
						subv.Scale = 0.8f;
						subv.Layer.ZPosition = 190;
						subv.Rotation = -10;
					}
					else if (subv.Object.Name.IsEqualToString("car seat 2"))
					{
						subv.Object.Center = new CCPoint(180, 175);
						subv.Center = subv.Object.Center;
						if (carContents != null)
						{
							carContents.AddSubview(subv);
							subv.Center = new CCPoint(subv.Center.X, subv.Center.Y - 10);
						}
						car.Object.TempObject("seat2", subv);
						subv.Scale = 0.8f;
						// Seat depths in the car view run from 190 (seat 1) down through 181, 180,
						// 170, 150 and 140 to 130 (seat 4), which fixes which seat draws over
						// which.
						subv.Layer.ZPosition = 150;
						subv.Rotation = -10;
					}
					else if (subv.Object.Name.IsEqualToString("car seat 3"))
					{
						subv.Object.Center = new CCPoint(360, 148);
						subv.Center = subv.Object.Center;
						if (carContents != null)
						{
							carContents.AddSubview(subv);
							subv.Center = new CCPoint(subv.Center.X, subv.Center.Y - 10);
						}
						car.Object.TempObject("seat3", subv);
						subv.Scale = 0.7f;
						subv.Layer.ZPosition = 170;
						subv.Rotation = -10;
					
					}
					else if (subv.Object.Name.IsEqualToString("car seat 4"))
					{
						subv.Object.Center = new CCPoint(225, 140);
						subv.Center = subv.Object.Center;
						if (carContents != null)
						{
							carContents.AddSubview(subv);
							subv.Center = new CCPoint(subv.Center.X, subv.Center.Y - 10);
						}
						car.Object.TempObject("seat4", subv);
						subv.Scale = 0.7f;
						subv.Rotation = -10;
						subv.Layer.ZPosition = 130;
					}
					else if (subv.Object.Name.IsEqualToString("car seat baby"))
					{
						subv.Object.Center = new CCPoint(170, 160);
						subv.Center = subv.Object.Center;
						if (carContents != null)
						{
							carContents.AddSubview(subv);
							subv.Center = new CCPoint(subv.Center.X, subv.Center.Y - 10);
						}
						car.Object.TempObject("babyseat", subv);
						subv.Scale = 0.85f;
						subv.Layer.ZPosition = 180;
					}
					else if (subv.Object.Name.IsEqualToString("car seat dog"))
					{
						subv.Object.Center = new CCPoint(200, 160);
						subv.Center = subv.Object.Center;
						if (carContents != null)
						{
							carContents.AddSubview(subv);
							subv.Center = new CCPoint(subv.Center.X, subv.Center.Y - 10);
						}
						car.Object.TempObject("dogseat", subv);
						subv.Scale = 0.85f;
						subv.Layer.ZPosition = 140;
					}
					else if (subv.Object.Name.IsEqualToString("car bags"))
					{
						subv.Object.Center = new CCPoint(170, 100);
						subv.Center = subv.Object.Center;
						if (carContents != null)
						{
							carContents.AddSubview(subv);
							subv.Center = new CCPoint(subv.Center.X, subv.Center.Y - 10);
						}
						car.Object.TempObject("carbags", subv);
						subv.Scale = 0.85f;
						subv.Layer.ZPosition = 181;
					}
					else if (subv.Object.Name.IsEqualToString("car wheel 1"))
					{
						subv.Object.Center = new CCPoint(102, 225);
						subv.Center = subv.Object.Center;
						car.Object.TempObject("wheel1", subv);
						// Wheel 1 is set to 1040000, above the fuel cap's 1020000, while wheel 2
						// stays at 800000.
						subv.Layer.ZPosition = 1040000;
					}
					else if (subv.Object.Name.IsEqualToString("car wheel 2"))
					{
						subv.Object.Center = new CCPoint(456, 230);
						subv.Center = subv.Object.Center;
						car.Object.TempObject("wheel2", subv);
						subv.Layer.ZPosition = 800000;
					}
					else if (subv.Object.Name.IsEqualToString("fuel tank"))
					{
						tank = subv;
						subv.Object.Center = new CCPoint(65, 143);
						subv.Center = subv.Object.Center;
						subv.Layer.ZPosition = 1000000;
						car.Object.TempObject("tank", subv);
					}
					else if (subv.Object.Name.IsEqualToString("fuel overlay"))
					{
						tankOverlay = subv;
						subv.Object.Center = new CCPoint(80, 155);
						subv.Center = subv.Object.Center;
						subv.Layer.ZPosition = 1010000;
					}
					else if (subv.Object.Name.IsEqualToString("fuel cap"))
					{
						fuelCap = subv;
						car.Object.TempObject("cap", subv);
						subv.Object.Center = new CCPoint(55, 143);
						subv.Center = subv.Object.Center;
						subv.Layer.ZPosition = 1020000;
						fuelCap.DoCocosDoorTransform();
					}
					else if (subv.Object.Name.IsEqualToString("car horn"))
					{
						// The horn gets no depth here, unlike the pickup's 800000.
						subv.Object.Center = new CCPoint(375, 120);
						subv.Center = subv.Object.Center;
					}
					else if (subv.Object.Name.IsEqualToString("brake light"))
					{
						subv.Object.Center = new CCPoint(34, 110);
						subv.Center = subv.Object.Center;
						subv.Layer.ZPosition = 800000;
						car.Object.TempObject("brakelight", subv);
					}
				}
			}
			
			if (car.Object.Bool("left"))
			{
				var seat1 = car.Object.TempObject("seat1") as ObjectView;
				var seat2 = car.Object.TempObject("seat2") as ObjectView;
				var seat3 =car.Object.TempObject("seat3") as ObjectView;
				var seat4 =car.Object.TempObject("seat4") as ObjectView;
				var babyseat =car.Object.TempObject("babyseat") as ObjectView;
				var dogseat = car.Object.TempObject("dogseat") as ObjectView;
				int zpos = seat1.Layer.ZPosition;
				CCPoint pos = seat1.Center;
				float scale = seat1.Scale;
				seat1.Center = seat3.Center;
				seat1.Scale = seat3.Scale;
				seat1.Layer.ZPosition = seat3.Layer.ZPosition;
				seat3.Center = (pos);
				seat3.Layer.ZPosition = zpos;
				seat3.Scale = scale;
				
				// The second pair swaps the same way: seats 2 and 4 trade position, depth and
				// scale, reusing the temporaries.
				zpos = seat2.Layer.ZPosition;
				pos = seat2.Center;
				scale = seat2.Scale;
				seat2.Center =  seat4.Center;
				seat2.Layer.ZPosition = seat4.Layer.ZPosition;
				seat2.Scale = seat4.Scale;
				seat4.Center = (pos);
				seat4.Layer.ZPosition = zpos;
				seat4.Scale = scale;
				
				babyseat.Center = new CCPoint(babyseat.Center.X - 20, babyseat.Center.Y);
				// The dog seat shifts 20 units toward smaller X, like the baby seat.
				dogseat.Center = new CCPoint(dogseat.Center.X - 20, dogseat.Center.Y);
				
				tankOverlay.Hidden=true;
				tank.Hidden=true;
				fuelCap.Hidden=true;
			}
			else
			{
				fuelCap.Hidden=false;
				tankOverlay.Hidden=false;
				tank.Hidden=false;
				}
			
		}

		/// <summary>
		/// Keeps the body held by the tank's mouse joint pinned to the tank's centre. It lets go
		/// once that body is moving or too far from the tank.
		/// </summary>
		public static void Fuel_intake(ObjectView tank)
		{
			// An empty "tank" string ends here. A null string makes the comparison false, so the
			// method goes on to the joint check.
			if(tank.Object.String("tank")?.Length<1){
				return;
			}
			b2MouseJoint joint = tank.Object.TempObject("mousejoint") as b2MouseJoint;
			if(joint==null){
				return;
			}
			// Body B's user data is read as the pulled object's view. Its centre is converted into
			// the tank's coordinate space.
			ObjectView b = joint.GetBodyB().UserData as ObjectView;
			CCPoint p = tank.ConvertPointFromView(b.Center , b.Superview);
			// 1000000/1000 is integer division giving 1000, so the joint is released when the
			// squared distance exceeds 1000 (about 31.6 units) or the object is moving. For p =
			// (30, 12) the square is 1044, so it is released.
			if ((b.Object.Moving||  p.X*p.X+p.Y*p.Y > 1000000/1000))
			{
				// The joint is destroyed in the body's world before its temp references are
				// cleared, and "intank" is set false.
				b.B2Body.World.DestroyJoint(joint);
				tank.Object.TempObject("mousejoint",null);
				tank.Object.TempObject("tank",null);
				b.Object.BoolValue("intank",false);
				return;
			}
			
			// Otherwise the target follows the tank: its centre is converted to room coordinates,
			// divided by 90, with Y measured down from the room's height. A centre at (450, 300)
			// in a room 720 high becomes (5, 4.67).
			CCPoint p0 = tank.Superview.ConvertPointToView(tank.Center, tank.RoomView);
			b2Vec2 point = new b2Vec2(p0.X / 90, (tank.Object.Room.Height-p0.Y) / 90);
			joint.SetTarget(point);
		}
		
		/// <summary>
		/// Adjusts the looping "car" sound on each call. The pitch is first set from the car's
		/// "pitch" value.
		/// </summary>
		static public void MPC_carXX(ObjectView car)
		{
			var s = car.RoomView.PlaySoundMustFinish("car", true);
			s.Pitch = car.Object.Value("pitch");
			s.Loop = true;
			float gain = s.Gain;
			if (car.Object.Bool("on"))
			{
				// While on, the gain aims at pitch minus 0.5 but rises at most 0.05 per call. With
				// pitch 1.2 and gain 0.3, the target 0.7 is capped to 0.35. A target below the
				// current gain is taken at once.
				gain = s.Pitch - .5f;
				if (gain > s.Gain)
				{
					gain = s.Gain + .05f;
				}
			}// car is on set to last volume and increase volume as car is on
			else
			{
				// While off, the gain falls 0.01 per call and the pitch follows as gain plus 0.5,
				// so a gain of 0.35 becomes 0.34 with pitch 0.84.
				gain -= .01f;
				s.Pitch= gain + .5f;
			}// decrease volume an pitch as car is turned off
			// The gain is clamped to the range 0 to 1 before being applied.
			gain = Math.Min(gain, 1);
			gain = Math.Max(gain, 0);
			s.Gain = gain;
		}
	}
}
