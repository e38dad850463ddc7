/*
 * Touch-drag handlers for room objects. Each is a public static method that takes a FakeTouch and
 * returns a flag, and DoDrag reaches them by name, caching each bound delegate. Most handlers
 * branch on touch.Phase: Began sets up the drag (StartMoving, a Box2D mouse-joint target, a
 * sound), Moved applies the finger delta or a limited form of it, and Ended or Cancelled settles
 * the object, stops sounds or hands it to another room. Values written in one phase are read back
 * in later ones through the object's keyed stores (ValueValue/Value, BoolValue/Bool, StringValue,
 * TempObject), for example "mousejoint", "prevrect" and "targetx". Physics handlers convert room
 * pixels to Box2D units at 90 pixels per unit with Y flipped. Layer depth is mostly 200 times the
 * object's Z, taken from its bottom edge.
 */
using System.Collections.Generic;
using System.Reflection;
using CocosSharp;
using System;
using Box2D.Dynamics;
using Claunia.PropertyList;
using Box2D.Dynamics.Joints;
using Box2D.Common;
using ExtensionMethods;

namespace BriroVia
{
	/// <summary>
	/// Static collection of drag handlers. Each public method's name doubles as an action string,
	/// so renaming a handler changes which action reaches it.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
	public class CustomDrags
	{
		/// <summary>
		/// Maps the raw action string to its bound handler. Only successful lookups are stored, so
		/// an unknown action repeats the reflection lookup on every call.
		/// </summary>
		public static Dictionary<string, Func<FakeTouch, bool>> DelegateCache = new Dictionary<string, Func<FakeTouch, bool>>();
		/// <summary>
		/// Resolves the action to a handler, runs it with the touch and returns the handler's flag.
		/// </summary>
		public static bool DoDrag(string action, FakeTouch touch)
		{
			Func<FakeTouch, bool> method;

			if (!DelegateCache.TryGetValue(action, out method))
			{
				// Only the first character is upper-cased: "pump_handle" becomes "Pump_handle" and
				// "car" becomes "Car", and the rest must match the method name exactly. The action
				// must be non-empty, or Substring throws. The lookup takes a public method with a
				// single FakeTouch parameter.
				var pi = typeof(CustomDrags).GetMethod(action.Substring(0, 1).ToUpper() + action.Substring(1), new Type[] { typeof(FakeTouch) });
				if (pi != null)
				{
					// Binding the static method into a typed delegate lets later touches skip
					// reflection. CreateDelegate throws if the method found does not return bool.
					method = (Func<FakeTouch, bool>)Delegate.CreateDelegate(typeof(Func<FakeTouch, bool>), pi);
					DelegateCache[action] = method;
				}
			}

			// An action with no matching handler returns false without calling anything.
			return (method == null) ? (false) : (method(touch));
		}

		/// <summary>
		/// Drags a Box2D body with a mouse joint. The joint is created when missing, re-targeted on
		/// each move and destroyed when the touch ends. Returns false only when the view has no
		/// body.
		/// </summary>
		public static bool Physics(FakeTouch touch)
		{
			var view = (ObjectView)touch.View;

			b2Body b2body = view.B2Body;
			if (b2body == null)
			{
				return false;
			}
			b2World b2world = b2body.World;

			CCPoint location = touch.LocationInView(view.RoomView);

			// The joint is kept in the object's TempObject store under "mousejoint", so later
			// phases of the same drag find the same joint.
			b2MouseJoint mousejoint = (b2MouseJoint)view.Object.TempObject("mousejoint");
			if (b2body != null)
			{
				if (mousejoint == null)
				{
					// A new empty body anchors the joint as BodyA, and the dragged body is BodyB.
					b2BodyDef BodyDef = new b2BodyDef();
					var ground = b2world.CreateBody(BodyDef);
					b2MouseJointDef md = new b2MouseJointDef();
					md.BodyA = ground;
					md.BodyB = b2body;
                    // Pixels become physics units by dividing by 90, and Y is flipped against the
                    // room height. A touch at (450, 300) in a 768-high room targets (5, 5.2).
                    md.target.Set(location.X / 90.0f, (view.RoomView.Bounds.size.Height - location.Y) / 90.0f);
					// The force of 300 caps how hard the joint pulls, and the 60 Hz frequency
					// makes its spring stiff, so the body tracks the finger closely.
					md.maxForce = 300.0f;
					md.frequencyHz = 60.0f;
					mousejoint = (b2MouseJoint)b2world.CreateJoint(md);
					view.Object.TempObject("mousejoint", mousejoint);
				}
			}
			if (touch.Phase == UITouchPhase.Began)
			{
				view.Object.StartMoving();
				return true;
			}
			else if (touch.Phase == UITouchPhase.Moved)
			{
                // Applies the same pixel-to-physics conversion as at creation, using the newest
                // touch point.
                float x = location.X / 90.0f;
                float y = (view.RoomView.Bounds.size.Height - location.Y) / 90.0f;
				b2Vec2 p3 = new b2Vec2(x, y);
                mousejoint.SetTarget(p3);
				return true;
			}
			else if (touch.Phase == UITouchPhase.Ended || touch.Phase == UITouchPhase.Cancelled)
			{
				// Destroying the joint and clearing the key lets the creation step above build a
				// fresh joint for the next drag.
				b2world.DestroyJoint(mousejoint);
				view.Object.TempObject("mousejoint", null);
				view.Object.StopMoving();
				return true;
			}

			return true;
		}

		/// <summary>
		/// Chalk drawing on a blackboard. Began plays a chalk sound. Moved and Ended each draw the
		/// segment from the previous touch point to the current one, then push the rendered board
		/// image into the first subview's layer.
		/// </summary>
		public static bool Draw(FakeTouch touch)
		{
			var view = (ObjectView)touch.View;

			if (touch.Phase == UITouchPhase.Began)
			{
                // arc4random() % 3 + 1 yields 1, 2 or 3, so the sound is chalk1, chalk2 or chalk3.
                string sound = "chalk" + ((Utils.arc4random() % 3) + 1).ToString();
                view.RoomView.PlaySoundMustFinish(sound, false);
				return true;
			}
			if (touch.Phase == UITouchPhase.Moved)
			{
                var pos = touch.LocationInView(view);
                var prev = touch.PreviousLocationInView(view);

                // The board comes from the object's "board" value, and the view needs at least one
                // subview to show it.
                var board = (view.Object.ObjectValue("board") as DHBlackboard);
				board.Draw(prev.X, prev.Y, pos.X, pos.Y);

                view.Subviews[0].Layer.Contents = board.CGImageRef();
				return true;
			}
			// Drawing one last segment on release makes the stroke reach the final finger
			// position.
			if (touch.Phase == UITouchPhase.Ended || touch.Phase == UITouchPhase.Cancelled)
			{
				var pos = touch.LocationInView(view);
				var prev = touch.PreviousLocationInView(view);
				var board = (DHBlackboard)view.Object.ObjectValue("board");
                board.Draw(prev.X, prev.Y, pos.X, pos.Y);
                view.Subviews[0].Layer.Contents = board.CGImageRef();

				return true;
			}
			return true;
		}

		static bool Nusll(FakeTouch touch)
		{
			return true;
		}

		/// <summary>
		/// Once the house's snow amount passes 0.8, touching a snow patch turns it into a ball and
		/// leaves a fresh copy of the patch in its place. An object that is already moving, or
		/// already a ball, returns false at once.
		/// </summary>
		public static bool Snowball(FakeTouch touch)
		{
			var snow = (ObjectView)touch.View;

			if (snow.Object.Moving || snow.Object.State.IsEqualToString("ball"))
			{
				return false;
			}

			if (DHHouse.SnowAmount > 0.8)
			{		
				if (touch.Phase == UITouchPhase.Began)
				{
					// The copy stays at the original spot in a new view, so the patch is not used
					// up.
					var copy = snow.Object.Copy();
					copy.Center = snow.Object.Center;

					var newsnow = new ObjectView(copy);
					snow.RoomView.AddSubview(newsnow);
					newsnow.Center = snow.Center;

					// The touched object is flagged and switched to "ball", and the early check
					// above then stops it from being split again.
					snow.Object.Bool("touched", true);
					snow.Object.State = "ball";
					snow.UpdateImage();

					// Centers the new ball under the finger in room coordinates, then returns
					// false.
					snow.Center = touch.LocationInView(snow.RoomView);

					return false;
				}
			}

			// Below the snow threshold, and on any phase other than Began, the handler changes
			// nothing and returns true.
			return true;
		}

		/// <summary>
		/// Spins a globe from horizontal finger motion. Each move adds its X delta to "offset" and
		/// records it as "angular_velocity", with "velocity" held at 0.02. On release, that last
		/// delta becomes "velocity".
		/// </summary>
		public static bool Globe(FakeTouch touch)
		{
			var view = (ObjectView)touch.View;
			var obj = view.Object;
			var roomView = view.RoomView;
			// Reuses the running background sound or starts the wheel loop, and mutes it on every
			// call.
			var sound = view.BackgroundSound ?? view.PlayBackgroundSound("wheel.wav");
			sound.Volume = 0;

			if (touch.Phase == UITouchPhase.Began)
			{
				// Touch-down clears any spin left over from a previous flick.
				obj.ValueValue("angular_velocity", 0.0);
				obj.ValueValue("velocity", 0.0);

			}

			if (touch.Phase == UITouchPhase.Moved)
			{
				var pos = touch.LocationInView(roomView);
				var prev = touch.PreviousLocationInView(roomView);

				// The delta is in room coordinates. A move from x 300 to 312 adds 12 to "offset".
				var delta = pos.X - prev.X;

				obj.ValueValue("angular_velocity", delta);
                double offset = obj.Value("offset");
                offset += delta;
				obj.ValueValue("offset", offset);

				obj.ValueValue("velocity", 0.02);
			}
			if (touch.Phase == UITouchPhase.Cancelled || touch.Phase == UITouchPhase.Ended)
			{
				// A release right after a fast move carries that move's delta on as the spin.
				obj.ValueValue("velocity", obj.Value("angular_velocity"));
			}

			return true;
		}

		/// <summary>
		/// Drags blinds vertically. If the touched view's layer is not at ZPosition 0, the handler
		/// works on a sibling that is, taking the last such sibling in subview order.
		/// </summary>
		public static bool Blinds(FakeTouch touch)
		{
			var view = (ObjectView)touch.View;
			if (view.Layer.ZPosition != 0)
			{
				foreach (ObjectView subview in view.Superview.Subviews)
				{
					if (subview.Layer.ZPosition == 0)
					{
						view = subview;
					}
				}
			}
				// Both points are in room coordinates, so their difference is a room-space delta.
				var touchlocation = touch.LocationInView(view.RoomView);
			var prevtouchlocation = touch.PreviousLocationInView(view.RoomView);


			if (touch.Phase == UITouchPhase.Began)
			{
				view.Object.StartMoving();
				view.RoomView.PlaySoundMustFinish("blinds", false);
				return true;
			}
			else if (touch.Phase == UITouchPhase.Moved)
			{
                // The new Y is the object's center plus the finger's vertical delta, kept between
                // 20 and the parent's height. With a height of 600, a center at 590 moved by 30
                // stops at 600.
                float delta = touchlocation.Y - prevtouchlocation.Y;
				float newY = view.Object.Center.Y + delta;
				if (newY < 20)
				{
					newY = 20;
				}
				else if (newY > view.Superview.Bounds.Size.Height)
				{
					newY = view.Superview.Bounds.Size.Height;
				}
				view.Object.Center = new CCPoint(view.Object.Center.X, newY);
				// View and object centers are set equal, so the model and the display agree.
				view.Center = view.Object.Center;
				return true;
			}
			else if (touch.Phase == UITouchPhase.Cancelled || touch.Phase == UITouchPhase.Ended)
			{
				// Release stops the movement and returns false.
				view.Object.StopMoving();
				return false;
			}
			return false;

		}



		/// <summary>
		/// The car counts as on a road only when its bottom 50-pixel strip lies entirely inside a
		/// single road rectangle. Overlapping two roads at once does not count.
		/// </summary>
		public static bool _isCarOnRoad(ObjectView car, List<DHObject> roads)
		{
			var carrect = new CGRect(car.Frame.origin.X, car.Frame.origin.Y + car.Frame.Size.Height - 50, car.Frame.Size.Width, 50);
			foreach (var road in roads)
			{
				if (CGRect.Contains(road.Rect, carrect))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// A looser test. The strip is inset 50 pixels on each side, and it passes if it lies fully
		/// inside one road or more than 90% of it is covered by one road. For a 300-wide car the
		/// strip is 200 by 50, so more than 9000 square pixels must overlap one road.
		/// </summary>
		static bool _isCarOnRoadSmaller(ObjectView car, List<DHObject> roads)
		{
			var carrect = new CGRect(car.Frame.origin.X+50, car.Frame.origin.Y + car.Frame.size.Height - 50, car.Frame.size.Width-100, 50);
			var carrectarea = (float)(carrect.size.Width * carrect.size.Height);
			foreach (var road in roads)
			{
				if (CGRect.Contains(road.Rect, carrect))
				{
					return true;
				}
				var intersection = CGRect.Intersect(road.Rect, carrect);
				// A null intersection is skipped before its area is read.
				if (intersection != null && intersection.size.Width * intersection.size.Height > 0.9 * carrectarea)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns the road rectangle with the largest overlap with the car's bottom strip, or null
		/// if no road intersects it. The first intersecting road is taken even at zero area. A road
		/// covering the whole strip (within 0.0001) ends the search at once.
		/// </summary>
		public static CGRect RoadRect(ObjectView car, List<DHObject> roads)
		{
			var carrect = new CGRect(car.Frame.origin.X, car.Frame.origin.Y + car.Frame.size.Height - 50, car.Frame.size.Width, 50);
			CGRect maxroad = null;
			float carrectarea = (float)(carrect.size.Width * carrect.size.Height);
			float maxintersectionarea = 0.0f;
			foreach (var road in roads)
			{
				var intersection = CGRect.Intersect(road.Rect, carrect);
				var intersectionarea = (float)0.0;
				if (intersection != null)
				{
					intersectionarea = (float)(intersection.size.Width * intersection.size.Height);
					if(intersectionarea > maxintersectionarea || maxroad == null)
					{
						maxintersectionarea = intersectionarea;
						maxroad = road.Rect;

						if(Math.Abs(carrectarea - intersectionarea) < 0.0001)
						{
							return maxroad; // same car road
						}
					}
				}
			}

			return maxroad;
		}

		/// <summary>
		/// Keeps a dragged car on the road it is driving on; "prevrect" holds the last road it was
		/// known to be on. If the car leaves the roads, or jumps to a road disjoint from the
		/// previous one, it is pushed back inside the road rectangle. If that push exceeds 10
		/// pixels, the car returns to its starting point and is clamped against the previous road
		/// instead.
		/// </summary>
		public static void _keepWithinRoadRoads(ObjectView view, List<DHObject> roads)
		{
			var roadrect = RoadRect(view, roads);
			var prevrect = (CGRect)view.Object.TempObject("prevrect");
			// With neither a current road nor a remembered one, there is nothing to clamp against.
			if(roadrect == null && prevrect == null)
			{
				return;
			}

			// True when both rectangles exist but do not touch, which means the best-overlap road
			// is not connected to the previous road.
			bool worstcast = prevrect != null && roadrect != null && !CGRect.IntersectsRect(prevrect,roadrect);

			if(!_isCarOnRoad(view, roads) || worstcast)
			{
				// The strip is measured once, before any clamping, and every comparison below uses
				// it rather than the moved car.
				var carrect = new CGRect(CGRect.GetMinX(view.Frame), CGRect.GetMinY(view.Frame) + view.Frame.Size.Height - 50, view.Frame.Size.Width, 50);

				// is not on a known road
				if (roadrect == null || worstcast)
				{
					if(worstcast)
					{
						Utils.Log("not same road");

						// A jump to a disconnected road is refused by clamping against the
						// remembered road instead.
						roadrect = prevrect;
					}
				}
				else
				{
					// is on a known road
					view.Object.TempObject("prevrect", roadrect); // store road
				}

				// The starting center is kept both to measure how far the clamp moved the car and
				// to restore it.
				var intialpos = view.Center;// save initial point

				if(roadrect != null) // has road
				{

					// keep within road extents - ignoring intersect
					if (CGRect.GetMaxX(carrect) > CGRect.GetMaxX(roadrect))
					{
						view.Center = new CCPoint(CGRect.GetMaxX(roadrect) - view.Frame.Size.Width/2, view.Center.Y);
					}
					else if (CGRect.GetMinX(carrect) < CGRect.GetMinX(roadrect))
					{
						view.Center = new CCPoint(CGRect.GetMinX(roadrect) + view.Frame.Size.Width/2, view.Center.Y);
					}

					// If the strip's top is above the road's top, the car's bottom is set to the
					// road top plus 50, which puts the strip's top at the road's top edge. If the
					// strip's bottom is below the road's bottom, the car's bottom is set to the
					// road's bottom edge.
					if (CGRect.GetMinY(carrect) < CGRect.GetMinY(roadrect))
					{
						view.Center = new CCPoint(view.Center.X, CGRect.GetMinY(roadrect) - view.Frame.Size.Height/2 + 50); // more like the bottom of car
					}
					else if (CGRect.GetMaxY(carrect) > CGRect.GetMaxY(roadrect))
					{
						view.Center = new CCPoint(view.Center.X, CGRect.GetMaxY(roadrect) - view.Frame.Size.Height/2);
					}
				}
				else
				{
					roadrect = null; // so we dont consider it against the distance
				}

				// This is the squared distance, so the limit of 100 means 10 pixels. A clamp of 6
				// across and 8 down gives 36 + 64 = 100 and is still accepted.
				float distance = (float)Math.Pow(intialpos.X - view.Center.X, 2) + (float)Math.Pow(intialpos.Y - view.Center.Y, 2);

				// not on a road for sure, move the car back
				if (roadrect == null || distance > 100.0f)
				{
					// Restores the starting position, stores the remembered road again as
					// "prevrect" and clamps against it three times, each time comparing the same
					// pre-clamp strip.
					if (prevrect != null) // we had a road but the road wasnt enough to edge back
					{
						view.Center = intialpos;

						roadrect = prevrect;
						view.Object.TempObject("prevrect", roadrect);
						for (int i=0; i < 3; i++)
						{
							// keep within road extents
							if (CGRect.GetMaxX(carrect) > CGRect.GetMaxX(roadrect))
							{
								view.Center = new CCPoint(CGRect.GetMaxX(roadrect) - view.Frame.Size.Width/2, view.Center.Y);
							}
							else if (CGRect.GetMinX(carrect) < CGRect.GetMinX(roadrect))
							{
								view.Center = new CCPoint(CGRect.GetMinX(roadrect) + view.Frame.Size.Width/2, view.Center.Y);
							}

							if (CGRect.GetMinY(carrect) < CGRect.GetMinY(roadrect))
							{
								view.Center = new CCPoint(view.Center.X, CGRect.GetMinY(roadrect) - view.Frame.Size.Height/2 + 50);
							}
							else if (CGRect.GetMaxY(carrect) > CGRect.GetMaxY(roadrect))
							{
								view.Center = new CCPoint(view.Center.X, CGRect.GetMaxY(roadrect) - view.Frame.Size.Height/2);
							}

							// Depth scale is (bottom − 100) / 680, capped at 1. A bottom at 440
							// gives 0.5, and a bottom at 780 or more gives full size.
							view.ScaleY = (float)Math.Min((view.Center.Y + view.Object.Height / 2 - 100.0f) / (780f - 100.0f), 1);
						}

					}
				}

				view.ScaleY = (float)Math.Min((view.Center.Y + view.Object.Height / 2  - 100.0f) / (780f - 100.0f), 1);
			}
			else
			{
				// The car is fully on a road and has not jumped, so this road is simply
				// remembered.
				view.Object.TempObject("prevrect", roadrect);
			}

		}

		/// <summary>
		/// Drags a pump handle through a Box2D mouse joint that must already be stored under
		/// "mousejoint". Began and Moved re-target the joint. Release leaves the force at 1300,
		/// lets the body rotate again and makes the hose solid.
		/// </summary>
		public static bool Pump_handle(FakeTouch touch)
		{
			var view = (ObjectView)touch.View;

			b2Body b2body = view.B2Body;

			if (b2body == null)
			{
				return false;

			}

			CCPoint location = touch.LocationInView(view.RoomView);

			if (touch.Phase == UITouchPhase.Began)
			{


				view.Object.StartMoving();
				// Only a held handle plays its take-off sound and starts moving as a view.
				if (view.Object.Held)
				{
					if (!view.Object.Bool("incar"))
					{
						// The holder's name must be at least four characters long. Names starting
						// with "pump" count as the pump holder.
						if (view.Object.Held_by.Name.Substring(0, 4).IsEqualToString("pump"))
						{
							// The pumped "total" is reset unless the handle was returned less than
							// 5 seconds ago, and an NSNull "returned" always resets it. A handle
							// returned 3 s ago keeps its total; one returned 6 s ago loses it.
							if (view.Object.ObjectValue("returned") is NSNull || ((NSDate)view.Object.ObjectValue("returned")).Date.ToUniversalTime().AddSeconds(5) < DateTime.UtcNow)
							{
                                view.Object.ValueValue("total", 0.0);
                            }
							view.PlaySound();
						}
					}
					else
					{
						// A handle taken from the car clears "incar" instead of checking the pump.
						view.Object.BoolValue("incar", false);
						view.PlaySound();
					}
					view.StartMoving();
				}

				if (b2body != null)
				{
					b2body.SetAwake(true);
					b2MouseJoint mousejoint = (b2MouseJoint)view.Object.TempObject("mousejoint");
					// The high force of 1300 lets the joint pull the handle firmly toward the
					// target.
					mousejoint.SetMaxForce(1300.0f);
                    float x = location.X / 90.0f;
                    // Adding 40 before dividing puts the target 40 pixels above the finger. A
                    // touch at y 400 in a 768-high room gives (768 − 400 + 40) / 90 ≈ 4.53.
                    float y = (view.RoomView.Bounds.Size.Height - location.Y + 40) / 90.0f;
                    b2Vec2 p3 = new b2Vec2(x, y);
					mousejoint.SetTarget(p3);
					// Locking rotation and resetting the angle to 0 keeps the handle upright while
					// it is carried.
					b2body.SetFixedRotation(true);
					b2body.SetTransform(b2body.Position, 0);
				}
				view.Object.State = ""; // remove deployed hose text
				view.UpdateImage(); // remove deployed hose text
				return true;
			}
			else if (touch.Phase == UITouchPhase.Moved)
			{
				b2MouseJoint mousejoint = (b2MouseJoint)view.Object.TempObject("mousejoint");
				float x = location.X / 90.0f;
				float y = (view.RoomView.Bounds.Size.Height - location.Y +40) / 90.0f;
				b2Vec2 p3 = new b2Vec2(x, y);

				mousejoint.SetTarget(p3);
				return true;
			}
			else if (touch.Phase == UITouchPhase.Ended || touch.Phase == UITouchPhase.Cancelled)
			{
				b2MouseJoint mousejoint = (b2MouseJoint)view.Object.TempObject("mousejoint");
				mousejoint.SetMaxForce(1300.0f);
				// Release frees rotation again but leaves the force at 1300.
				b2body.SetFixedRotation(false);

				// Every "rope" object in the room, plus the handle, has its fixtures made solid
				// (no longer sensors) and its depth set to 450, so the hose collides normally once
				// placed. Each of these objects needs a view with a body.
				var ropehoses = view.Object.Room.FindObjectsWithType("rope");
				ropehoses.Add(view.Object);

				foreach (var hose in ropehoses)
				{
					ObjectView seg = view.RoomView.FindObjectView(hose);

					var fixture = seg.B2Body.FixtureList;
					while (fixture != null)
					{
						fixture.IsSensor = false;
						fixture = fixture.Next;
					}
					hose.Z = 450;
				}

				view.Object.StopMoving();
				return false;
			}

			return true;
		}

		/// <summary>
		/// Drags a car on a perspective street. Began stores the target X, the grab offset and
		/// whether the car starts on a road. Moved shifts the car by the finger delta and rescales
		/// it for depth, then either keeps it on a road or keeps its bottom in the 820–880 band.
		/// Release can enter an entrance, drop the car back into the band, pass it to a
		/// neighbouring room or scroll the stage.
		/// </summary>
		public static bool Car(FakeTouch touch)
		{

			var view = (ObjectView)touch.View;
			var stageview = (StageView)view.RoomView.Parent;

			var roads = view.Object.Room.FindObjectsWithType("road");
			bool isonroad = view.Object.Bool("onroad");
			// Computed once on entry, from the position before this move, and used for this move's
			// road decisions.
			bool carunderjunction = view.Center.Y + view.Object.Height / 2 >= 820;

			if (touch.Phase == UITouchPhase.Began)
			{

				view.Object.StartMoving();
				view.Object.ValueValue("targetx", touch.LocationInView(view.RoomView).X);

				// The grab offset from the car's middle flips sign when the view is mirrored, so
				// it means the same thing whichever way the car faces.
				var offsetx = touch.LocationInView(view).X - view.Frame.Size.Width / 2;
				if (view.ScaleX < 0)
				{
					offsetx = -offsetx;
				}
				view.Object.ValueValue("targetoffsetx", offsetx);
				// Seeds the "onroad" flag and the remembered road that _keepWithinRoadRoads starts
				// from.
				bool onroad = _isCarOnRoadSmaller(view, roads);

				view.Object.Bool("onroad", onroad);
				var rt = RoadRect(view, roads);
				view.Object.TempObject("prevrect", rt);

				return true;
			}
			else if (touch.Phase == UITouchPhase.Moved)
			{

				// Moves that arrive after the car has stopped moving are ignored.
				if (!view.Object.Moving)
				{
					return true;
				}

				bool junctionint = false;
				bool parkingint = false;

				if (view.InteractingWith != null && view.InteractingWith.Object.Name == "junction")
				{
					junctionint = true;
				}

				// With the bottom at or below 820, the stored "onroad" flag is refreshed, but the
				// local isonroad keeps the value read on entry for the rest of this move.
				if (carunderjunction)
				{
					if (_isCarOnRoadSmaller(view, roads))
					{
						view.Object.Bool("onroad", true);
					}
					else
					{
						view.Object.Bool("onroad", false);
					}
				}

				// Touching a junction treats the car as off road for this move.
				if (junctionint)
				{
					isonroad = false;
				}

				// Deltas are measured in stage coordinates and added straight to the view's
				// center.
				CCPoint pos = touch.LocationInView(stageview);
				CCPoint prev = touch.PreviousLocationInView(stageview);
				view.Object.ValueValue("targetx", touch.LocationInView(view.RoomView).X);

				var deltay = pos.Y - prev.Y;
				var deltax = pos.X - prev.X;

				view.Center = new CCPoint(view.Center.X + deltax, view.Center.Y + deltay);

				if (parkingint)
				{
					view.ScaleY = (float)Math.Min((view.Center.Y + view.Object.Height / 2 - 300.0f) / 400.0f, 1);
					if (view.Center.Y + view.Object.Height * view.ScaleY / 2 < 485)
					{
						view.Center = new CCPoint(view.Center.X, 485 - view.Object.Height * view.ScaleY / 2);
					}
				}
				else
				{
					// Uses the same depth scale as _keepWithinRoadRoads.
					view.ScaleY = (float)Math.Min((view.Center.Y + view.Object.Height / 2 - 100.0f) / (780f - 100.0f), 1);
				}

				if (!carunderjunction && isonroad)
				{
					_keepWithinRoadRoads(view, roads);
				}
				else
				{
					// Off road, or with the bottom at 820 or lower, no road is remembered, so the
					// next road clamp starts fresh.
					view.Object.TempObject("prevrect", null); // this can be null now
				}
				view.Object.BoolValue("stop", false);

				if (junctionint)
				{
					// At a junction, a car below full size loses its sideways drift and grab
					// offset and snaps horizontally to the finger.
					if (view.ScaleY < 1)
					{
						view.Object.Vector_x = 0;
						view.Object.ValueValue("targetoffsetx", 0);
						view.Center = new CCPoint(touch.LocationInView(view.RoomView).X, view.Center.Y);
					}
				}
				else if (!isonroad)
				{
					// Off road, the bottom is capped at 880. At or above 820, a full-size car is
					// set back to 820, while a smaller car has this move undone (both axes when
					// moving up, X only otherwise) and is flagged "stop". An off-road car
					// therefore stays in the 820–880 band.
					if (view.Center.Y + view.Object.Height / 2f > (880.0f))
					{
						view.Center = new CCPoint(view.Center.X, (880.0f) - view.Object.Height / 2);
					}
					if (view.Center.Y + view.Object.Height / 2 <= (820.0f))
					{
						if (view.ScaleY == 1f)
						{
							view.Center = new CCPoint(view.Center.X, 820.0f - view.Object.Height / 2);
						}
						else
						{
							// parallel stop here
							if (deltay < 0)
							{
								view.Center = new CCPoint(view.Center.X - deltax, view.Center.Y - deltay);
							}
							else{
								view.Center = new CCPoint(view.Center.X - deltax, view.Center.Y);
							}
							view.Object.BoolValue("stop", true);

						}
					}

					view.ScaleY = (float)Math.Min((view.Center.Y + view.Object.Height / 2f - 100.0f) / (780f - 100.0f), 1);

				}
				// Depth is the bottom of the scaled car. Center Y 700, height 200 and ScaleY 0.8
				// give Z 780 and layer ZPosition 156000.
				view.Object.Z = (float)(view.Center.Y + view.Object.Height * view.ScaleY / 2);
				view.Layer.ZPosition = (int)(200 * view.Object.Z);
				view.Object.Center = view.Center;

				// ScaleX takes ScaleY's size, with its sign set by the "left" flag.
				if (view.Object.BoolValue("left"))
				{
					view.ScaleX = -Math.Abs(view.ScaleY);
				}
				else
				{
					view.ScaleX = Math.Abs(view.ScaleY);
				}
				return true;
			}
			else if (touch.Phase == UITouchPhase.Ended || touch.Phase == UITouchPhase.Cancelled)
			{
				DHRoom newroom = null;
				// car
				view.Object.StopMoving();




				// Only a car released outside the band (bottom at or below 820, or above 880)
				// checks entrance views under its center. Failing the smaller road test, it
				// animates back to full size with its bottom at 821.
				if (view.Center.Y + view.Object.Height / 2 <= 820 || view.Center.Y + view.Object.Height / 2 > 880)
				{
					foreach (ObjectView v in view.RoomView.FindObjectViewsWithType("entrance"))
					{

						if (CGRect.ContainsPoint(v.Frame, view.Center))
						{

							if (Interactions.Entrance(view, v))
							{
								// this cleanly returns us to the earlier touchbegan animated position
								return true;
							}
						}
					}



					if (!_isCarOnRoadSmaller(view, roads))
					{
						if (view.Object.BoolValue("left"))
						{
							view.ScaleX = -Math.Abs(view.ScaleX);
						}
						DHView.Animate(0.3, () =>
						{
							view.Center = new CCPoint(view.Center.X, 821 - view.Object.Height / 2);
							view.Object.Center = view.Center;


							if (view.Object.BoolValue("left"))
							{
								view.ScaleX = -1.0f;
							}
							else
							{
								view.ScaleX = 1.0f;
							}

							view.ScaleY = 1f;
							view.Object.Z = view.Object.Center.Y + view.Object.Height / 2;
							view.Layer.ZPosition = (int)(200 * view.Object.Z);
						});
					}
				}



				// Throw velocity comes from the "xpos" history, which needs more than 5 entries.
				// The four differences between the first five entries telescope to (x0 − x4) / 4,
				// so 100, 90, 80, 70, 60 gives 10.
				var tempv = view.Object.ObjectValue("xpos");
				float vectorx = 0;


				if (tempv is NSArray && ((NSArray)tempv).Count > 5)
				{
					for (int i = 1; i < 5; i++)
					{
						vectorx += ((NSArray)tempv)[i - 1].IntValue() - ((NSArray)tempv)[i].IntValue();
					}
					view.Object.Vector_x = vectorx / 4f;
				}

				// The room hand-off runs only when there is no MPCHandler or it is not connected.
				var mpc = MPCHandler.Singleton();
				if (mpc == null || !mpc.Connected)
				{
					// The edge margin grows with speed. Width 200 and Vector_x 10 give 200 / 2 ×
					// 10 / 50 = 20, so passing X = room width − 20 moves the car into the room on
					// the right.
					var objectdistancebackin = view.Object.Width / 2 * (view.Object.Vector_x / 50.0f);
					if (view.Center.X > view.Object.Room.Width - objectdistancebackin)
					{
						newroom = DHHouse.SharedDHHouse().GetRoomAlongRightUp(view.Object.Room, 1, 0);
						if (newroom != null)
						{
                            // The two steps net out to X − room width, so the car keeps its
                            // overshoot past the edge in the new room's coordinates.
                            view.Object.Center = new CCPoint(view.Object.Center.X - view.Object.Room.Width - 7* view.Object.Vector_x, view.Object.Center.Y);
							view.Object.Center = new CCPoint(view.Object.Center.X + 7 * view.Object.Vector_x, view.Object.Center.Y);
						}
					}
					else if (view.Center.X < -objectdistancebackin && view.ScaleY > 0.9)
					{ 
						// Leaving on the left needs nearly full size (ScaleY above 0.9). The car
						// then appears at new room width + X − 7 × Vector_x.
						newroom = DHHouse.SharedDHHouse().GetRoomAlongRightUp(view.Object.Room, -1, 0);
						if (newroom != null)
						{
							view.Object.Center = new CCPoint(newroom.Width + view.Object.Center.X - 7 * view.Object.Vector_x, view.Object.Center.Y);
						}
					}
				}

				// Stops the "car" or "siren" sound by object name, moves the object to the new
				// room, parks the old view far off-screen and detaches it. Only the local
				// toucher's device follows with GotoRoom.
				if (newroom != null)
				{
					if (view.Object.Name.Equals("car"))
					{
						view.RoomView.StopSound("car");
					} else {
						view.RoomView.StopSound("siren");
					}
					view.Object.Room.MoveObjectToRoom(view.Object, newroom);
					view.Center = new CCPoint(0, -1000);
					view.RemoveFromSuperview();

					
					if (view.MPCisLocalTouch){
						DHHouse.Controller.GotoRoom(newroom);
					}

				}
				// On a multi-screen stage, each RoomOffset step is 512 pixels of a 1024-pixel
				// screen. At offset 1, a release left of 512 scrolls left and one right of 1536
				// scrolls right.
				if (stageview.MaxRoomOffset > 1)
				{
					if (stageview.RoomOffset > 0 && view.Center.X < stageview.RoomOffset * 512)
					{
						// change room
						if (view.MPCisLocalTouch)
							DHHouse.Controller.GotoRoomLeft();
					}
                    else if (stageview.RoomOffset < stageview.MaxRoomOffset && view.Center.X > 1024 + stageview.RoomOffset * 512)
					{
						if (view.MPCisLocalTouch)
							DHHouse.Controller.GotoRoomRight();
					}
				}

			}
			// Reached on release (unless an entrance took the car) and on any phase not handled
			// above. Stores the final depth scale.
			view.Object.ValueValue("scale", view.ScaleY);

			return true;

		}


		/// <summary>
		/// A variant car drag. A road is any overlap with the bottom 50-pixel strip, a parking spot
		/// has its own scale curve, and the room hand-off runs whether or not a connection exists.
		/// </summary>
		public static bool CaXr(FakeTouch touch)
		{
			var view = (ObjectView)touch.View;

			// A car without a room view is refused.
			if (view.RoomView == null)
			{
				return false;
			}
			var stageview = (StageView)view.RoomView.Superview;

			// True if the bottom strip touches any road at all. It is computed before this move.
			bool onroadOneRoad = false;
			var carrect = CGRect.Make(CGRect.GetMinX(view.Frame), CGRect.GetMinY(view.Frame) + view.Frame.Size.Height - 50, view.Frame.Size.Width, 50);
			var roads = view.Object.Room.FindObjectsWithType("road");
			foreach (var road in roads)
			{
				if (CGRect.IntersectsRect(road.Rect, carrect))
				{
					onroadOneRoad = true;
				}
			}

			if (touch.Phase == UITouchPhase.Began)
			{

				view.Object.StartMoving();
				view.Object.ValueValue("targetx", touch.LocationInView(view.RoomView).X);

				var offsetx = touch.LocationInView(view).X - view.Frame.Size.Width / 2;
				if (view.ScaleX < 0)
				{
					offsetx = -offsetx;
				}
				view.Object.ValueValue("targetoffsetx", offsetx);
				return true;
			}
			else if (touch.Phase == UITouchPhase.Moved)
			{

				if (!view.Object.Moving)
				{
					return true;
				}

				bool junctionint = false;
				bool parkingint = false;

				if (view.InteractingWith != null && view.InteractingWith.Object.Name.IsEqualToString("junction"))
				{
					junctionint = true;
				}
				else if (view.InteractingWith != null && view.InteractingWith.Object.Name.IsEqualToString("parking"))
				{
                    parkingint = true;
				}

				CCPoint pos = touch.LocationInView(stageview);
				CCPoint prev = touch.PreviousLocationInView(stageview);
				view.Object.ValueValue("targetx", touch.LocationInView(view.RoomView).X);
				var deltay = pos.Y - prev.Y;
				var deltax = pos.X - prev.X;

				view.Center = new CCPoint(view.Center.X + deltax, view.Center.Y + deltay);

				if (parkingint)
				{
					// Parking scale is (bottom − 300) / 400, capped at 1, and the scaled bottom is
					// kept at 485 or more. A 200-high car at ScaleY 0.5 is held at center Y 435 or
					// more.
					view.ScaleY = (float)Math.Min((view.Center.Y + view.Object.Height / 2 - 300.0f) / 400.0f, 1);
					if (view.Center.Y + view.Object.Height * view.ScaleY / 2 < 485)
					{
						view.Center = new CCPoint(view.Center.X, 485 - view.Object.Height * view.ScaleY / 2);
					}
				}
				else
				{
					view.ScaleY = (float)Math.Min((view.Center.Y + view.Object.Height / 2 - 100.0f) / 680.0f, 1);
				}

				// While on a road with the bottom above 880, the car is re-tested with a 5-pixel
				// strip at its bottom. If that strip misses every road, the move is undone, the
				// scale recomputed, and the car still counts as on road.
				if (onroadOneRoad && view.Center.Y + view.Object.Height / 2 < 880)
				{
					onroadOneRoad = false;

					carrect = CGRect.Make(CGRect.GetMinX(view.Frame), CGRect.GetMinY(view.Frame) + view.Frame.Size.Height - 5, view.Frame.Size.Width, 5);
					foreach (var road in roads)
					{
						if (CGRect.IntersectsRect(road.Rect, carrect))
						{
							onroadOneRoad = true;
						}
					}
					if (!onroadOneRoad)
					{
						view.Center = new CCPoint(view.Center.X - deltax, view.Center.Y - deltay);
						view.ScaleY = (float)Math.Min((view.Center.Y + view.Object.Height / 2 - 100.0f) / 680.0f, 1);
						onroadOneRoad = true;
					}
				}
				view.Object.BoolValue("stop", false);
				if (junctionint)
				{
					if (view.ScaleY < 1)
					{
						view.Object.Vector_x = 0;
						view.Object.ValueValue("targetoffsetx", 0);
						view.Center = new CCPoint(touch.LocationInView(view.RoomView).X, view.Center.Y);
					}
				}
				else if (parkingint)
				{
					if (view.ScaleY < 1)
					{
						view.Object.Vector_x = 0;
						view.Object.ValueValue("targetoffsetx", 0);
					}
				}
				else
				{

					// On a road, only the scale is saved. Off road, the same 820–880 band rule as
					// in Car applies.
					if (onroadOneRoad)
					{
						view.Object.ValueValue("scale", view.ScaleY);
					}
					else
					{
						if (view.Center.Y + view.Object.Height / 2f > (880.0f))
						{
							view.Center = new CCPoint(view.Center.X, (880.0f) - view.Object.Height / 2);
						}

						if (view.Center.Y + view.Object.Height / 2 < (820.0f))
						{
							if (view.ScaleY == 1f)
							{
								view.Center = new CCPoint(view.Center.X, (820.0f) - view.Object.Height / 2);
							}
							else
							{

								// getting into parallel
								if (deltay < 0)
								{
									view.Center = new CCPoint(view.Center.X - deltax, view.Center.Y - deltay);
								}
								else
								{
									view.Center = new CCPoint(view.Center.X - deltax, view.Center.Y);
								}

								view.Object.BoolValue("stop", true);

							}
						}

						view.ScaleY = (float)Math.Min((view.Center.Y + view.Object.Height / 2f - 100.0f) / 680.0f, 1);
						view.Object.ValueValue("scale", view.ScaleY);
					}
				}

				// Depth is the object's bottom with the scaled height, truncated to a whole number
				// before the layer position is set.
				view.Object.Z = (int)(view.Object.Center.Y + view.Object.Height * view.ScaleY / 2);
				view.Layer.ZPosition = (int)(200 * view.Object.Z);
				view.Object.Center = view.Center;

				if (view.Object.Bool("left"))
				{
					view.ScaleX = -Math.Abs(view.ScaleY);
				}
				else
				{
					view.ScaleX = Math.Abs(view.ScaleY);
				}
				return true;
			}
			else if (touch.Phase == UITouchPhase.Ended || touch.Phase == UITouchPhase.Cancelled)
			{

				bool atobj = false;
				// A car released at a parking spot keeps its current scale.
				if (view.InteractingWith != null && view.InteractingWith.Object.Name.IsEqualToString("parking"))
				{
					atobj = true;
				}

				DHRoom newroom = null;
				view.Object.StopMoving();

				if (atobj)
				{
					// keep full size
					view.Object.ValueValue("scale", view.ScaleY);
				}
				else if (view.Center.Y + view.Object.Height / 2 < 820 || view.Center.Y + view.Object.Height / 2 > 880)
				{
					// Only the first view named "entrance" is checked, whereas Car tries every
					// view of type "entrance".
					var below = view.RoomView.FindObjectViewWithName("entrance");
					if (below != null && CGRect.ContainsPoint(below.Frame, view.Center) && Interactions.Entrance(view, below))
					{
						// this cleanly returns us to the earlier touchbegan animated position

						return true;
					}

					if (!onroadOneRoad)
					{
						if (view.Object.Bool("left"))
						{
							view.ScaleX = -Math.Abs(view.ScaleX);
						}
						DHView.Animate(0.3, () =>
						{
							view.Center = new CCPoint(view.Center.X, 820.0f - view.Object.Height / 2);
							view.Object.Center = view.Center;
							if (view.Object.Bool("left"))
							{
								view.ScaleX = -1.0f;
							}
							else
							{
								view.ScaleX = 1.0f;
							}

							view.ScaleY = 1f;
							view.Object.Z = view.Object.Center.Y + view.Object.Height / 2;
							view.Layer.ZPosition = (int)(200 * view.Object.Z);
						});
						// Scale 1 is stored immediately, before the 0.3 s animation finishes.
						view.Object.ValueValue("scale", 1.0f);
					}

				}





				var tempv = view.Object.ObjectValue("xpos");
				float vectorx = 0;
				if (tempv is NSArray && ((NSArray)tempv).Count > 5)
				{
					for (int i = 1; i < 5; i++)
					{
						vectorx += ((NSArray)tempv)[i - 1].IntValue() - ((NSArray)tempv)[i].IntValue();
					}
					view.Object.Vector_x = vectorx / 4;
				}

				// Uses the same speed-dependent edge margin as Car.
				var objectdistancebackin = view.Object.Width / 2 * (view.Object.Vector_x / 50.0f);
				var mpc = MPCHandler.Singleton();
				if (view.Center.X > view.Object.Room.Width - objectdistancebackin)
				{
					newroom = DHHouse.SharedDHHouse().GetRoomAlongRightUp(view.Object.Room, 1, 0);
					if (newroom != null)
					{
						view.Object.Center = new CCPoint(view.Object.Center.X - view.Object.Room.Width -  7* view.Object.Vector_x, view.Object.Center.Y);
						view.Object.Center = new CCPoint(view.Object.Center.X + 7 * view.Object.Vector_x, view.Object.Center.Y);
					}
				}
				else if (view.Center.X < -objectdistancebackin && view.ScaleY > 0.9)
				{
					newroom = DHHouse.SharedDHHouse().GetRoomAlongRightUp(view.Object.Room, -1, 0);
					if (newroom != null)
					{
						view.Object.Center = new CCPoint(newroom.Width + view.Object.Center.X - 7 * view.Object.Vector_x, view.Object.Center.Y);
					}
				}

				if (newroom != null)
				{
                    if (view.Object.Name.IsEqualToString("car"))
					{
						view.RoomView.StopSound("car");
					} else {
						view.RoomView.StopSound("siren");
					}
					view.Object.Room.MoveObjectToRoom(view.Object, newroom);
					view.Center = new CCPoint(0, -1000);
					view.RemoveFromSuperview();
					// The view was just parked at Y −1000, so this test holds for any ordinary
					// height, and the object's bottom is set to 820 in the new room.
					if (view.Center.Y + view.Object.Height / 2 < 820)
					{
						view.Object.Center = new CCPoint(view.Object.Center.X, 820 - view.Object.Height / 2);
					}

					if (view.MPCisLocalTouch){
						// Only the local toucher's device moves to the new room, here at offset 0
						// and without animation.
						DHHouse.Controller.GotoRoomOffset(newroom, 0, false);
					} 
				}

				if (stageview.MaxRoomOffset > 1)
				{
					if (stageview.RoomOffset > 0 && view.Center.X < stageview.RoomOffset * 512)
					{
						// change room
						if (view.MPCisLocalTouch)
							DHHouse.Controller.GotoRoomLeft();
					}
                    else if (stageview.RoomOffset < stageview.MaxRoomOffset && view.Center.X > 1024 + stageview.RoomOffset * 512)
					{
						if (view.MPCisLocalTouch)
							DHHouse.Controller.GotoRoomRight();
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Turns a wheel by following the finger's angle around the view's center. The running
		/// total is kept in "angle" and applied as rotation in degrees. The latest step, clamped to
		/// ±0.3 radians, becomes "velocity" and, on release, "angular_velocity".
		/// </summary>
		public static bool Wheel(FakeTouch touch)
		{
			var view = (ObjectView)touch.View;
			var obj = view.Object;
			var roomView = view.RoomView;
			var sound = view.BackgroundSound ?? view.PlayBackgroundSound("wheel.wav");
			sound.Volume = 0;

			if (touch.Phase == UITouchPhase.Began)
			{
				obj.ValueValue("angular_velocity", 0.0);
				var center = view.Center;
				var pos = touch.LocationInView(roomView);

				double delta_x = pos.X - center.X;
				double delta_y = pos.Y - center.Y;
				// A zero vertical offset becomes 0.00001 to avoid dividing by zero, so a touch
				// straight to the right gives about −π/2.
				if (delta_y == 0.0)
				{
					delta_y = 0.00001;
				}
				delta_x /= delta_y;
				// The angle is −atan(dx/dy), plus π when dy is negative, so values fall between
				// −π/2 and 3π/2. A touch straight below the center (dy > 0, dx = 0) gives 0.
				var atan = -Math.Atan(delta_x);
				if (delta_y < 0.0)
				{
					atan += Math.PI;
				}

				obj.ValueValue("touch_angle", atan);

			}

			if (touch.Phase == UITouchPhase.Moved)
			{
				var center = view.Center;
				var pos = touch.LocationInView(roomView);

				double delta_x = pos.X - center.X;
				double delta_y = pos.Y - center.Y;
				if (delta_y == 0.0)
				{
					delta_y = 0.00001;
				}
				delta_x /= delta_y;
				var atan = -Math.Atan(delta_x);
				if (delta_y < 0.0)
				{
					atan += Math.PI;
				}
				double oldatan = obj.Value("touch_angle");
				// The turn since the last event. Adding it to "angle" accumulates rotation over
				// many moves.
				var deltaatan = atan - oldatan;
				double addangle = obj.Value("angle");

				addangle += deltaatan;

				obj.ValueValue("angle", addangle);
				obj.ValueValue("touch_angle", atan);

				// Only the velocity is clamped: a step of 0.5 is stored as velocity 0.3, but the
				// full 0.5 has already gone into "angle".
				float width = 0.3f;
				if (deltaatan > width)
				{
					deltaatan = width;
				}
				if (deltaatan < -width)
				{
					deltaatan = -width;
				}

				obj.ValueValue ("velocity", deltaatan);
				view.Rotation = (float)(obj.Value ("angle") * 180.0 / Math.PI);
			}

			if (touch.Phase == UITouchPhase.Cancelled || touch.Phase == UITouchPhase.Ended)
			{
				obj.ValueValue("angular_velocity", obj.Value("velocity"));
			}

			return true;
		}
		/// <summary>
		/// Pulls a carrot out of the ground. Only upward moves count, with a small sideways jitter.
		/// Once the carrot is more than 40 pixels above its resting center, it lifts free, jumps
		/// above the finger, and a small copy is made.
		/// </summary>
		public static bool Carrot(FakeTouch touch)
		{
			var view = (ObjectView)touch.View;
			var roomView = view.RoomView;
			CCPoint location;
			if (touch.Phase == UITouchPhase.Began)
			{
				// A carrot below scale 0.6 makes no stretch sound, and further down it also cannot
				// be pulled.
				if (view.Object.Value("scale") >= 0.6)
					view.RoomView.PlaySoundMustFinish("stretch", true);
			}

			else if (touch.Phase == UITouchPhase.Moved)
			{
				location = touch.LocationInView(roomView);
				var prevlocation = touch.PreviousLocationInView(roomView);
				// A tenth of the finger's vertical move. Any downward move (positive delta) ends
				// the call.
				var delta = (location.Y - prevlocation.Y) / 10;
				if (delta > 0) return true;
				if (view.Object.Value("scale") < 0.6) { delta = 0; }
				// arc4random() % 4 − 2 shakes X by −2 to +1 around the object's own center.
				view.Center = new CCPoint(view.Object.Center.X + (Utils.arc4random() % 4) - 2, view.Center.Y + delta);
				// start_y plus half the height is the resting center, and more than 40 pixels
				// above it counts as pulled out.
				if (view.Object.Value("start_y") + (view.Object.Height / 2) - view.Center.Y > 40)
				{
					view.Object.StartMoving();
					view.Layer.ZPosition = 200000;
					// Animates the carrot to 40 pixels above the finger on a pad and 70 pixels
					// otherwise.
					DHView.Animate(0.2, 0.0, UIViewAnimationOption.AllowUserInteraction, () => view.Center = new CCPoint(location.X, location.Y - (DHHouse.isPad() ? 40 : 70)), null);
					view.Object.StringValue("drag", null);
					view.Object.StringValue("animator", null);

					//MustFinish for the pre animation
					var mfsound = view.RoomView.PlaySoundMustFinish("stretch", true);
					if (mfsound != null) mfsound.Stop();
					var audioPlayer = view.RoomView.PlaySoundMustFinish("pop2", true);
					// Enable rest again
					view.Object.BoolValue("dont_eat", false);

					// The copy is reset, set to scale 0.3 and stamped with the current UTC time.
					var copy = view.Object.Copy();
					copy.Reset();
					copy.ValueValue("scale", 0.3);
					copy.ObjectValue("last_time", DateTime.UtcNow);
					view.RoomView.ContentsNeedLayout();
				}
			}
			else if (touch.Phase == UITouchPhase.Cancelled || touch.Phase == UITouchPhase.Ended)
			{
				// Release stops the stretch sound. The player is fetched through
				// PlaySoundMustFinish and may be null.
				var mfsound = view.RoomView.PlaySoundMustFinish("stretch", true);
				if (mfsound != null) mfsound.Stop();
			}
			return true;
		}

		/// <summary>
		/// Uses the same pull-out scheme as Carrot, with a 15-pixel threshold and a 30-pixel lift,
		/// and also limits how many flowers the house keeps.
		/// </summary>
		public static bool Pick_flower(FakeTouch touch)
		{
			var view = (ObjectView)touch.View;
			var roomView = view.RoomView;
			CCPoint location;
			if (touch.Phase == UITouchPhase.Began)
			{
				return true;
			}

			else if (touch.Phase == UITouchPhase.Moved)
			{
				location = touch.LocationInView(roomView);
				var prevlocation = touch.PreviousLocationInView(roomView);
				var delta = (location.Y - prevlocation.Y) / 10;
				if (delta > 0) return true;
				if (view.Object.Value("scale") < 0.6) delta = 0;
				view.Center = new CCPoint(view.Object.Center.X + (Utils.arc4random() % 4) - 2, view.Center.Y + delta);
				if (view.Object.Value("start_y") + view.Object.Height / 2 - view.Center.Y > 15)
				{
					view.Object.StartMoving();
					view.Layer.ZPosition = 200000;
					view.Layer.AnchorPoint = new CCPoint(0.5f, 0.5f);
					DHView.Animate(0.2, 0.0, UIViewAnimationOption.AllowUserInteraction, () => view.Center = new CCPoint(location.X, location.Y - 30), null);
					view.Object.StringValue("drag", null);
					view.Object.StringValue("animator", null);

					var audioPlayer = view.RoomView.PlaySoundMustFinish("pop2", true);

					var copy = view.Object.Copy();
					copy.Reset();
					copy.ValueValue("scale", 0.3);
					copy.ObjectValue("last_time", DateTime.UtcNow);
					view.RoomView.SetNeedsLayout();

					// All "flower" objects in the house are sorted by "last_time". The comparer
					// compares its second argument's time with its first, which puts later times
					// first. If the second argument has no time, the first argument is placed
					// before it.
					var fs = new List<object>((DHHouse.SharedDHHouse().GetObjectsNamed("flower").ToObject() as object[]));
					fs.Sort((object b, object a) =>
					{
						var bb = ((DHObject)a).ObjectValue("last_time").ToObject() as DateTime?;
						var aa = ((DHObject)b).ObjectValue("last_time").ToObject() as DateTime?;
						if(!bb.HasValue){
							return -1;
						}
						return bb.Value.CompareTo(aa);
					}); // swapped a and b sorting


					// With more than 20 flowers, the one at index 1 of that order fades out over
					// 0.5 s and is destroyed. If it has no view in this room, it is destroyed
					// directly.
					if (fs.Count > 20)
					{
						var deadcarrot = (DHObject)fs[1];

						var deadcarrotview = view.RoomView.FindObjectView(deadcarrot);
						if (deadcarrotview != null)
						{
							DHView.Animate(0.5, () =>
							{
								deadcarrotview.Alpha = 0.0f;
								deadcarrot.Destroyed = true;
							}, c => deadcarrotview.Destroy());

						}
					else deadcarrot.Destroy();

					}
				}
			}
			else if (touch.Phase == UITouchPhase.Cancelled || touch.Phase == UITouchPhase.Ended)
			{
				view.Center = new CCPoint(view.Object.Center.X, view.Object.Center.Y); // reset where you pick

			}
			return true;
		}
		/// <summary>
		/// Pushes neighbouring hangers along a rail when one moves, recursing down the chain, and
		/// returns the correction the mover must apply. A non-zero result means the chain hit a
		/// rail end and the mover has to back off by that amount.
		/// </summary>
		public static float Hanger_rail_helper(ObjectView rail, int objIdx, float deltax)
		{
			int space = 10;
			// Hangers are spaced 10 pixels apart, or 5 when the rail holds more than (width − 60)
			// / 10 items. A 260-wide rail switches to 5 at 21 items.
			if (((NSArray)rail.Object.GetObjectsOn("rail")).Count > (rail.Object.Width - 60) / 10)
			{
				space = 5;
			}

			var objView = (ObjectView)rail.Subviews[objIdx];

			if (deltax > 0.0f)
			{
				var objPos = rail.ConvertPointFromView(new CCPoint(objView.Object.Center.X + objView.Object.Width / 2.0f, 0.0f), objView.Superview);

				int otherIdx;
				// Subview order runs against X unless "rail-flip" is set, so a move to the right
				// normally pushes the neighbour at the lower index.
				if (rail.Object.Bool("rail-flip"))
				{
					otherIdx = objIdx + 1;
				}
				else
				{
					otherIdx = objIdx - 1;
				}
				if (otherIdx >= 0 && otherIdx < rail.Subviews.Count)
				{
					ObjectView otherObjView = (ObjectView)rail.Subviews[otherIdx];

					// The neighbour is pushed only when it is closer than the spacing.
					if (objView.Object.Center.X + space > otherObjView.Object.Center.X)
					{
						// A clack plays only if the gap before this step was more than 11 pixels,
						// so a hanger that was already touching does not clack again.
						if (objView.Object.Center.X - deltax + 10 + 1.0f < otherObjView.Object.Center.X)
						{
							objView.RoomView.PlaySoundMustFinish("clack", false);
						}
						// Pushes the neighbour by the overlap: a hanger at 205 with spacing 10 and
						// a neighbour at 212 moves the neighbour by 3 to 215. The recursive call
						// then carries the push on down the chain.
						float newdeltax = (objView.Object.Center.X + space) - otherObjView.Object.Center.X;
						otherObjView.Object.Center = new CCPoint(otherObjView.Object.Center.X + newdeltax, otherObjView.Object.Center.Y);
						float rdeltax = Hanger_rail_helper(rail, otherIdx, newdeltax);
						// The recursive result is how far the far end of the chain had to be
						// pulled back. The neighbour takes that correction, and the same value is
						// returned for the caller.
						float roffsetx = otherObjView.Object.Center.X + rdeltax;

						// On a push to the right, Y is written as 0 before SetPositionOnRail
						// recomputes the rail position.
						otherObjView.Object.Center = new CCPoint(roffsetx, 0.0f);
						otherObjView.Object.SetPositionOnRail();
						otherObjView.Scale = (float)otherObjView.Object.Value("scale");
						otherObjView.Center = otherObjView.Object.Center;
						return rdeltax;
					}
				}
				else
				{
					// At the end of the chain, a right edge at or past the rail width returns the
					// negative overshoot. Width 500 and an edge at 512 return −12.
					if (objPos.X >= rail.Object.Width)
					{
						return rail.Object.Width - objPos.X;
					}
				}
			}
			else
			{
				var objPos = rail.ConvertPointFromView(new CCPoint(objView.Object.Center.X - objView.Object.Width / 2.0f, 0.0f), objView.Superview);

				int otherIdx;
				if (rail.Object.Bool("rail-flip"))
				{
					otherIdx = objIdx - 1;
				}
				else
				{
					otherIdx = objIdx + 1;
				}
				if (otherIdx >= 0 && otherIdx < rail.Subviews.Count)
				{
					ObjectView otherObjView = (ObjectView)rail.Subviews[otherIdx];
					if (objView.Object.Center.X - space < otherObjView.Object.Center.X)
					{

						if (objView.Object.Center.X - deltax - space - 1.0f > otherObjView.Object.Center.X)
						{
							objView.RoomView.PlaySoundMustFinish("clack", false);
						}

						float newdeltax = (objView.Object.Center.X - space) - otherObjView.Object.Center.X;
						otherObjView.Object.Center = new CCPoint(otherObjView.Object.Center.X + newdeltax, otherObjView.Object.Center.Y);
						float rdeltax = Hanger_rail_helper(rail, otherIdx, newdeltax);

						otherObjView.Object.Center = new CCPoint(otherObjView.Object.Center.X + rdeltax, otherObjView.Object.Center.Y);
						otherObjView.Object.SetPositionOnRail();
						otherObjView.Scale = (float)otherObjView.Object.Value("scale");
						otherObjView.Center = otherObjView.Object.Center;
						return rdeltax;
					}
				}
				else
				{
					// At the left end, a left edge below 0 returns the distance back in, so an
					// edge at −8 returns 8.
					if (objPos.X < 0.0f)
					{
						return -objPos.X;
					}
				}
			}
			// No push and no overshoot means no correction.
			return 0.0f;
		}

		/// <summary>
		/// Slides a hanger along its rail, pushing its neighbours, and yanks it off the rail into
		/// the room when the finger strays far enough.
		/// </summary>
		public static bool Hanger_rail(FakeTouch touch)
		{
			var view = (ObjectView)touch.View;

			// Works only for a hanger whose parent is an object view with at least one item on its
			// "rail".
			if (!(view.Superview is ObjectView))
			{
				return false;
			}
			if (((NSArray)((ObjectView)view.Superview).Object.GetObjectsOn("rail")).Count == 0)
			{
				return false;
			}

			var stageview = (StageView)view.RoomView.Superview;

			if (touch.Phase == UITouchPhase.Began)
			{
				// Began marks the hanger as moving and runs Holders.Rail on the rail view. It also
				// stores, in stage coordinates, how far below the hanger's center the finger
				// grabbed it.
				view.Object.Moving = true;				
				Holders.Rail((ObjectView)view.superview);
				var pos = touch.LocationInView(stageview);
				view.Object.ValueValue("hanging_position", pos.Y - view.Object.Center.Y);
				return true;
			}
			if (touch.Phase == UITouchPhase.Moved)
			{


				CCPoint pos = touch.LocationInView(stageview);
				CCPoint prev = touch.PreviousLocationInView(stageview);

				float deltax = (pos.X - prev.X) / 1f;


				int idx = view.Superview.Subviews.FastIndexOf(view);

				// The hanger first moves by the full delta. The helper then pushes the neighbours
				// and returns a correction for a rail end or blocked chain, which the hanger also
				// applies.
				view.Object.Center = new CCPoint(view.Object.Center.X + deltax, view.Center.Y);

				deltax = Hanger_rail_helper((ObjectView)view.Superview, idx, deltax);

				view.Object.Center = new CCPoint(view.Object.Center.X + deltax, view.Center.Y);

				view.Object.SetPositionOnRail();

				view.Scale = (float)view.Object.Value("scale");
				view.Center = view.Object.Center;

				bool canyank = false;

				// Moving the finger more than 40 pixels vertically from where it grabbed, or more
				// than 40 pixels past either side of the hanger, yanks the hanger off.
				if (Math.Abs((pos.Y - view.Object.Value("hanging_position")) - view.Object.Center.Y) > 40)
				{
					canyank = true;
				}
				if (!canyank)
				{
					// start and end pos need to be relative tothe head touch pos
					var touchlocal = touch.LocationInView(view);

					if (touchlocal.X > view.Object.Width + 40)
					{
						canyank = true;
					}
					if (touchlocal.X < -40)
					{
						canyank = true;
					}
				}

				if (canyank)
				{
					// A yank resets scale and transform, lowers the center by half the height and
					// drops the hanger from the rail. The hanger is then re-parented to the room
					// at front depth 200000, placed 30 pixels above the finger and grown to 1.2.
					view.Object.ValueValue("scale", 1.0);
					view.SetIdentityTransform();
					view.Center = new CCPoint(view.Center.X, view.Center.Y + view.Object.Height / 2);
					view.Object.Held_by.DropFrom(view.Object, "rail");
					view.Object.StartMoving();
					view.RoomView.AddSubview(view);
					view.Layer.ZPosition = 200000;
					view.Layer.AnchorPoint = new CCPoint(0.5f, 0.5f);
					view.Object.Center = view.Superview.ConvertPointFromView(new CCPoint(pos.X, pos.Y - 30), stageview);
					view.Center = view.Object.Center;
					DHView.Animate(0.2, 0.0, UIViewAnimationOption.AllowUserInteraction, () => view.Scale = 1.2f, null);
					view.Object.StringValue("drag", null);
					view.Object.StringValue("animator", null);
					view.RoomView.PlaySoundMustFinish("hanger", true);
				}

			}
			else if (touch.Phase == UITouchPhase.Cancelled || touch.Phase == UITouchPhase.Ended)
			{
				view.Center = new CCPoint(view.Object.Center.X, view.Object.Center.Y); // reset where you pick

				view.Object.Moving = false;

			}
			return true;
		}

				/// <summary>
				/// On release, picks the drop sound from how full the cup is: a "full" value above
				/// 10 uses the full-cup sound. Always returns false.
				/// </summary>
				public static bool Papercup(FakeTouch touch)
		{
			var view = (ObjectView)touch.View;
			if (touch.Phase == UITouchPhase.Ended || touch.Phase == UITouchPhase.Cancelled)
			{
				if (view.Object.Value("full") > 10)
				{
					view.Object.StringValue("dropsound", "paper-cup-full-drop");
				}
				else
				{
					view.Object.StringValue("dropsound", "paper-cup-drop");
				}

			}
			return false;
		}
		/// <summary>
		/// Tears a sheet off a toilet-roll holder. Each touch-down lowers the holder's count,
		/// updates its image, hangs a fresh copy of the sheet on the holder, and removes an older
		/// sheet once there are too many.
		/// </summary>
		public static bool Toiletpaper(FakeTouch touch)
		{
			var view = (ObjectView)touch.View;
			if (view.Object.Moving)
			{
				return false;
			}
			if(!(view.Superview is ObjectView))
			{
				return false;
			}
			var holder = (ObjectView)view.Superview;
			int count;
			// Only sheets held by "toilet roll holder" are torn off. When "papercount" is 0, the
			// handler returns true and gives nothing.
			if (view.Object.Held_by.Name.IsEqualToString("toilet roll holder"))
			{
				count = (int)holder.Object.Value("papercount");
				if (count == 0)
				{
					return true;
				}
				if (touch.Phase == UITouchPhase.Began)
				{

					ObjectView holderview = (ObjectView)view.Superview;
					count--;
					holderview.Object.ValueValue("papercount", count);

					// The holder's image changes to "empty" at 0 and to "half" exactly when the
					// count reaches 10. Other counts keep the current image.
					if (count == 0)
					{
						holderview.Object.State = "empty";

						holderview.UpdateImage();

					}
					if (count == 10)
					{
						holderview.Object.State = "half";
						holderview.UpdateImage();

					}

					// A time-stamped copy becomes the next sheet. It is added to both the room
					// view and the room, and held in the holder's "toiletroll" slot.
					var copy = view.Object.Copy();
					copy.ObjectValue("last_time", DateTime.UtcNow);

					var newview = new ObjectView(copy);
					holderview.RoomView.AddSubview(newview);
					holderview.RoomView.Room.AddObject(copy);

					holderview.Hold(newview, "toiletroll");
					holderview.PlaySound();

					// Sorted by "last_time", oldest first: the comparer compares its first
					// argument's time with its second. If the first argument has no time, it is
					// placed after the other.
					var tpobjs = view.RoomView.Room.FindObjectsWithName(view.Object.Name); // get tp objects

					tpobjs.Sort((DHObject b, DHObject a) =>
					{
						var bb = a.ObjectValue("last_time").ToObject() as DateTime?;
						var aa = b.ObjectValue("last_time").ToObject() as DateTime?;
						if(!aa.HasValue){
							return 1;
						}
						return aa.Value.CompareTo(bb);
					});

					// With more than 7 sheets in the room, the one at index 1 of that order fades
					// out and is destroyed.
					if (tpobjs.Count > 7)
					{
						var deadcarrot = tpobjs[1];						
						var deadcarrotview = view.RoomView.FindObjectView(deadcarrot);

						if (deadcarrotview != null)
						{
							DHView.Animate(0.5, () =>
							{
								deadcarrotview.Alpha = 0.0f;
								deadcarrot.Destroyed = true;
							}, c => deadcarrotview.Destroy());


						}
						else
							deadcarrot.Destroy();

					}
				}
			}
			// Returns false in every case except the empty holder.
			return false;
		}

		/// <summary>
		/// Picks a doll up out of a dollhouse. If there is no "dollhouse" view, or the doll's
		/// bottom-center point is outside it, the doll's drag string and state are cleared and
		/// false is returned.
		/// </summary>
		public static bool Doll_hack(FakeTouch touch)
		{
			var view = (ObjectView)touch.View;
			if (touch.Phase == UITouchPhase.Began)
			{
				var houseview = view.RoomView.FindObjectViewWithName("dollhouse");
				if (houseview == null)
				{
					view.Object.StringValue("drag", null);
					view.Object.State = "";
					view.UpdateImage();
					// use the cancel touches above
					return false;
				}
				// Tests the doll's bottom-center point, converted into the dollhouse view's
				// coordinates, against the house bounds.
				var xoffset = view.Superview.ConvertPointToView(new CCPoint(view.Center.X, view.Center.Y + view.Frame.Size.Height / 2), houseview);

				if (!CGRect.ContainsPoint(houseview.Bounds, xoffset))
				{
					view.Object.StringValue("drag", null);
					view.Object.State = "";
					view.UpdateImage();
					// use the cancel touches above
					return false;
				}
				// Lifts the doll 20 pixels from where it was picked up and clears its drop
				// position state.
				view.StartMoving();

				view.Object.Drop_position_state = "";

				view.Object.Center = view.Center;
				view.Object.Center = new CCPoint(view.Object.Center.X, view.Object.Center.Y - 20);
				view.UpdatePosition();
				return true;
			}
			return false; // string based hack
		}

		/// <summary>
		/// Moves a doll freely by stage deltas, and derives its depth and pose from where it is.
		/// </summary>
		public static bool Doll(FakeTouch touch)
		{
			var view = (ObjectView)touch.View;
			if (touch.Phase == UITouchPhase.Began)
			{
				view.StartMoving();
				view.Object.Center = view.Center;
				view.Object.Center = new CCPoint(view.Object.Center.X, view.Object.Center.Y - 20);
				view.UpdatePosition();
				return true;
			}
			if (touch.Phase == UITouchPhase.Moved)
			{
				var stageview = (StageView)view.RoomView.Superview;
				var loc = touch.LocationInView(stageview);
				var prev = touch.PreviousLocationInView(stageview);
				var delta = new CCPoint(loc.X - prev.X, loc.Y - prev.Y);
				view.Center = new CCPoint(view.Center.X + delta.X, view.Center.Y + delta.Y);
				view.Object.Center = view.Center;
				view.Object.Vector_x = delta.X;
				view.Object.Vector_y = delta.Y;
				// z is the bottom minus 350. Z gets +100 below 160, a further +200 below 110, and
				// becomes 1200 above 200. A bottom at 450 gives z 100 and Z 400, a bottom at 480
				// gives Z 230, and a bottom at 600 gives Z 1200.
				var z = (view.Object.Center.Y + view.Object.Height / 2) - (350);
				view.Object.Z = z;
				if (z < 160)
				{
					view.Object.Z += 100;
				}
				if (z < 110)
				{
					view.Object.Z += 200;
				}
				if (z > 200)
				{
					view.Object.Z = 1200;
				}

				var doll = view;
				// The pose uses the raw z. Right of X 865 with z under 90 is "sleep", left of X
				// 840 is "flipped", and anything else is the default.
				if (view.Object.Center.X > 865 && z < 90)
				{
					// on seat
					doll.Object.State = "sleep";
				}
				else if (view.Object.Center.X < 840)
				{
					doll.Object.State = "flipped";
				}
				else
				{
					doll.Object.State = "";
				}
				doll.UpdateImage();
				doll.Layer.ZPosition = (int)(200 * doll.Object.Z);

				return true;
			}
			return false; // string based hack
		}


		/// <summary>
		/// A mouse-joint drag like Pump_handle, with force 300. The hairdryer loop starts muted on
		/// touch-down and moves return false. Release drops the force to 0, stops the sounds and
		/// plays the switch-off sound.
		/// </summary>
		public static bool Hairdryer(FakeTouch touch)
		{
			var view = (ObjectView)touch.View;

			b2Body b2body = view.B2Body;

			if (b2body == null)
			{
				return false;

			}

			CCPoint location = touch.LocationInView(view.RoomView);

			if (touch.Phase == UITouchPhase.Began)
			{

                view.PlayBackgroundSound("hairdryer-loop.wav").Volume = 0;


                view.Object.StartMoving();

				if (view.Object.Held)
				{
					view.StartMoving();
				}

				if (b2body != null)
				{
					b2body.SetAwake(true);
					b2MouseJoint mousejoint = (b2MouseJoint)view.Object.TempObject("mousejoint");
					mousejoint.SetMaxForce(300.0f);
                    float x = location.X / 90.0f;
                    float y = (view.RoomView.Bounds.Size.Height - location.Y + 40) / 90.0f;
                    b2Vec2 p3 = new b2Vec2(x, y);
					mousejoint.SetTarget(p3);
					b2body.SetFixedRotation(true);
					b2body.SetTransform(b2body.Position, 0);
				}
				view.UpdateImage(); // plug acts normally because semi transparent
				return true;
			}
			else if (touch.Phase == UITouchPhase.Moved)
			{
				b2MouseJoint mousejoint = (b2MouseJoint)view.Object.TempObject("mousejoint");
				float x = location.X / 90.0f;
				float y = (view.RoomView.Bounds.Size.Height - location.Y + 40) / 90.0f;
				b2Vec2 p3 = new b2Vec2(x, y);

				mousejoint.SetTarget(p3);
				return false; // dont need to send an end
			}
			else if (touch.Phase == UITouchPhase.Ended || touch.Phase == UITouchPhase.Cancelled)
			{
				b2MouseJoint mousejoint = (b2MouseJoint)view.Object.TempObject("mousejoint");
				mousejoint.SetMaxForce(0.0f);
				b2body.SetFixedRotation(false);

				// Released above Y 550, the hairdryer and every object named with its name plus
				// "-seg" become solid and get depth 450 (layer 90000).
				if (view.Center.Y < 450 + 100)
				{
					var ropehoses = view.Object.Room.FindObjectsWithName(view.Object.Name + "-seg");
					ropehoses.Add(view.Object);

					foreach (var hose in ropehoses)
					{
						ObjectView seg = view.RoomView.FindObjectView(hose);

						var fixture = seg.B2Body.FixtureList;
						while (fixture != null)
						{
							fixture.IsSensor = false;
							fixture = fixture.Next;
						}
						hose.Z = 450;
						seg.Layer.ZPosition = 200*(int)hose.Z;

					}
				 }


				view.Object.StopMoving();
				view.UpdateImage(); // plug acts normally because semi transparent

				view.StopBackgroundSound();
                view.StopSound();
                view.RoomView.PlaySoundMustFinish("hairdryer-off", false);

                return false;
			}

			return true;
		}

		/// <summary>
		/// Scoops food with a spatula. It digs in when pushed down into a food area, its motion is
		/// damped while dug in, and elsewhere it trails the finger at a fixed offset. Its depth
		/// puts it behind the food (its dug-in Z) or in front (2000).
		/// </summary>
		public static bool Spatula(FakeTouch touch)
		{
			var view = (ObjectView)touch.View;

			// When a ghost view exists, the ghost is the one handled.
			if (view.Ghost != null)
				view = view.Ghost;

			int duginoffset = 0;
			string intfood = null;

			if (view.InteractingWith != null)
			{
				// The interacting object supplies the food name and a "duginoffset", which raises
				// every threshold below by that many pixels.
				intfood = view.InteractingWith.Object.String("food");
				duginoffset = (int)view.InteractingWith.Object.Value("duginoffset");
			}


			string carriedfood = null;
			if (view.Subviews.Count > 0)
			{
				var carriedview = view.Subviews[0] as ObjectView;
				carriedfood = carriedview.Object.String("food");

			}

			var spatpos = view.Superview.ConvertPointToView(view.Center, view.RoomView);

			// restore z here
			if (intfood != null && intfood.IsEqualToString(carriedfood) && view.Object.Vector_y > 0)
			{
				// Moving down (Vector_y > 0 from the last move) over the same food as the spatula
				// carries clears "infront".
				view.Object.BoolValue("infront", false);
			}

			bool dropappropriate = false;
			if (!view.Object.Bool("infront"))
			{
				// Scooping fits when nothing is carried or the carried food matches.
				if (carriedfood == null || intfood.IsEqualToString(carriedfood))
				{
					dropappropriate = true;
				}
			}
			if (dropappropriate && view.Object.Bool("dugin"))
			{
				var newz = (int)view.Object.Value("duginz");

				// A missing "duginz" reads as 0 and falls back to 544.
				if (newz == 0)
				{
					newz = 544;
				}
				view.Object.Z = newz;
			}
			else
			{
				view.Object.Z = 2000;
			}
			view.Layer.ZPosition = (int)view.Object.Z * 200;

			if (touch.Phase == UITouchPhase.Began)
			{
				view.StartMoving();

				view.Scale = 1.2f;
				view.Object.Position_state = "moving";
				view.UpdateImage();
			}


			if (touch.Phase == UITouchPhase.Moved || touch.Phase == UITouchPhase.Began)
			{
				CCPoint pos = touch.LocationInView(view.RoomView);
				CCPoint prev = touch.PreviousLocationInView(view.RoomView);
				bool gdug = false;
				var deltay = pos.Y - prev.Y;
				var deltax = pos.X - prev.X;
				view.Object.Vector_x = deltax;
				view.Object.Vector_y = deltay;

				// The dig zone is a spatula Y between 320 and 400 (minus the offset) while over a
				// food.
				if (dropappropriate && spatpos.Y > 320 - duginoffset && spatpos.Y < 400 - duginoffset && intfood != null)
				{
					// Digs in only while empty, moving down and still above 340 − offset.
					if (carriedfood == null && deltay > 0 && spatpos.Y < (340 - duginoffset)) // only while moving
					{ // dig in food
						view.Object.BoolValue("dugin", true);
					}
					if (view.Object.Bool("dugin"))
					{
						// Once dug in, downward moves always pass. Upward moves pass only while
						// the touch is above 500 − offset; otherwise vertical motion is zeroed.
						if (deltay > 0 || touch.LocationInView(view.RoomView).Y < (500 - duginoffset)) // can always dig
						{
							// Damping stacks. Past 320 the move is divided by 3 vertically and 2
							// sideways, and past 340 by a further 4 and 3, giving 12 and 6
							// overall. A 24-pixel push becomes 2.
							if (spatpos.Y > (320 - duginoffset))
							{
								deltay /= 3;
								deltax /= 2;
							}
							if (spatpos.Y > (340 - duginoffset))
							{
								deltay /= 4;
								deltax /= 3;
							}
						}
						else
						{
							deltay = 0;
						}
						gdug = true;
					}
				}

				view.Center = new CCPoint(view.Center.X + deltax, view.Center.Y + deltay);

				// While dug in, the center is held at 346 − offset whenever it lies between that
				// line and 500 − offset.
				if (dropappropriate && gdug && view.Center.Y > (346 - duginoffset) && view.Center.Y < (500 - duginoffset) && view.Center.X < 111500)
				{

					view.Center = new CCPoint(view.Center.X, 346 - duginoffset);

				}

				// gently cap the spatula off by drag direction
				if (!gdug)
				{
					// When not dug in, the target is the touch point raised by scoopstart (90)
					// plus half the height. The spatula snaps there unless its squared distance
					// from the target already lies between 8100 and 8200, about 90 to 90.6 pixels.
					var newtouchpos = touch.LocationInView(view.Superview);

					int scoopstart = DHHouse.isPad() ? 35 : 70;
					scoopstart = 90;
					newtouchpos = new CCPoint(newtouchpos.X, newtouchpos.Y - scoopstart - view.Object.Height / 2);

					double hypot = (double)(Math.Pow(newtouchpos.X - view.Center.X, 2) + Math.Pow(newtouchpos.Y - view.Center.Y, 2));
					if (hypot > (scoopstart * scoopstart) + 100 || hypot < scoopstart * scoopstart)
					{
						view.Center = newtouchpos;
					}
				}

				return true;
			}

			// Release returns false.
			if (touch.Phase == UITouchPhase.Cancelled || touch.Phase == UITouchPhase.Ended)
			{
				return false;
			}

			return true;
		}


		public static bool Fork(FakeTouch touch)
		{
			return false;
		}




		/// <summary>
		/// On touch-down, starts moving but restores the layer depth saved before StartMoving, and
		/// clears "drag" and the drop position state. Other phases return false.
		/// </summary>
		public static bool Clerk_hack(FakeTouch touch)
		{
			var view = (ObjectView)touch.View;
			if (touch.Phase == UITouchPhase.Began)
			{
				int h = view.Layer.ZPosition;
				view.StartMoving();
				view.Layer.ZPosition = h;
				view.Object.StringValue("drag", null);
				view.Object.Drop_position_state = "";

				return true;
			}
			return false;
		}

		/// <summary>
		/// Moves the figure by stage deltas. MoveToSurface with "minz" is used only to find a
		/// surface Y for depth, after which the center is restored.
		/// </summary>
		public static bool Clerk(FakeTouch touch)
		{
			var view = (ObjectView)touch.View;
			if (touch.Phase == UITouchPhase.Began)
			{
				view.Object.StartMoving();
				return true;
			}
			if (touch.Phase == UITouchPhase.Moved)
			{
				var stageview = (StageView)view.RoomView.Superview;
				var loc = touch.LocationInView(stageview);
				var prev = touch.PreviousLocationInView(stageview);
				var delta = new CCPoint(loc.X - prev.X, loc.Y - prev.Y);
				view.Center = new CCPoint(view.Center.X + delta.X, view.Center.Y + delta.Y);
				view.Object.Center = view.Center;
				view.Object.Vector_x = delta.X;
				view.Object.Vector_y = delta.Y;

				var cloth = view;
				var tempcenter = view.Center;
				var newcloth = cloth.Object.MoveToSurface(cloth.Object.Value("minz"));
				var z2 = cloth.Object.Center.Y;
				cloth.Object.Center = tempcenter;
				// Layer depth is 200 times the surface Y plus half the height.
				cloth.Layer.ZPosition = (int)(200 * (z2 + cloth.Object.Height / 2));

				return true;
			}
			return false; // string based hack
		}

		/// <summary>
		/// A drawer that slides diagonally: Y follows the finger and X moves the opposite way,
		/// within 18 pixels of the closed position. A tap with no movement toggles it open or
		/// closed.
		/// </summary>
		public static bool Po_drawer(FakeTouch touch)
		{
			var view = (ObjectView)touch.View;
			if (view.Layer.ZPosition != 0)
			{
				foreach (ObjectView subview in view.Superview.Subviews)
				{
					if (subview.Layer.ZPosition == 0)
					{
						view = subview;
					}
				}
			}
			var touchlocation = touch.LocationInView(view.RoomView);
			var prevtouchlocation = touch.PreviousLocationInView(view.RoomView);
			if (touch.Phase == UITouchPhase.Began)
			{
				view.Object.StartMoving();

				view.Object.BoolValue("flipopen", true);

				return true;
			}
			else if (touch.Phase == UITouchPhase.Moved)
			{
				view.Object.BoolValue("flipopen", false);
				float delta = touchlocation.Y - prevtouchlocation.Y;
				float newY = view.Object.Center.Y + delta;
				float newX = view.Object.Center.X - delta;
				// tempy is the closed center Y (origy plus half the height). With origy 300 and
				// height 40 it is 320, and the open position is Y 338 with X 18 pixels less.
				int tempy = (int)(view.Object.Value("origy") + view.Object.Height / 2);
				if (newY < tempy)
				{
					newY = tempy;
					newX = view.Object.Value("origx") + view.Object.Width / 2;
				}
				if (newY > tempy + 18)
				{
					newY = tempy + 18;
					newX = view.Object.Value("origx") + view.Object.Width / 2 - 18;
				}
				view.Object.Center = new CCPoint(newX, newY);

				view.Center = view.Object.Center;
				return true;
			}
			else if (touch.Phase == UITouchPhase.Ended || touch.Phase == UITouchPhase.Cancelled)
			{
				// Still set only if no move happened since touch-down.
				if (view.Object.Bool("flipopen"))
				{
					int tempy = (int)(view.Object.Value("origy") + view.Object.Height / 2);

					int newY, newX;
					// Within 7 pixels of closed, the drawer opens fully; otherwise it closes.
					if (view.Object.Center.Y - tempy < 7)
					{
						newY = tempy + 18;
						newX = (int)(view.Object.Value("origx") + view.Object.Width / 2) - 18;
					}
					else
					{
						newY = tempy;
						newX = (int)(view.Object.Value("origx") + view.Object.Width / 2);
					}
					view.Object.Center = new CCPoint(newX, newY);
					view.UpdatePosition();

				}
				return false;
			}
			return false;
		}

		/// <summary>
		/// Runs the water particle emitter while the button is held. The "fountain water" view must
		/// exist and have a ParticleEmitter subview; the last one found is used.
		/// </summary>
		public static bool Drinking_fountain(FakeTouch touch)
		{
			var view = (ObjectView)touch.View;

			ParticleEmitter particle = null;
			ObjectView objview = view.RoomView.FindObjectViewWithName("fountain water");
			foreach (DHView subview in objview.Subviews)
			{
				if (subview is ParticleEmitter)
				{
					particle = (ParticleEmitter)subview;
				}
			}

			if (touch.Phase == UITouchPhase.Began)
			{
				particle.Start();
			}

			if (touch.Phase == UITouchPhase.Cancelled || touch.Phase == UITouchPhase.Ended)
			{
				particle.Stop();
			}

			return true; // string based hack
		}
		/// <summary>
		/// Pulls a rider on a seesaw through a mouse joint on the seesaw's body. The rider's
		/// parent's parent must be the "seesaw" view; otherwise its drag state is cleared and false
		/// is returned.
		/// </summary>
		public static bool Seesaw(FakeTouch touch)
		{
			var view = (ObjectView)touch.View;
			var body2view = view.Superview.Superview as ObjectView;
			if (body2view == null || !body2view.Object.Name.IsEqualToString("seesaw"))
			{
				view.Object.Drop_position_state = "";
				view.Object.ObjectValue("mousejoint", (object)null);
				view.Object.StringValue("drag", null);
				return false;
			}
			b2Body b2body = body2view.B2Body;
			b2World b2world = b2body.World;

			CCPoint location = touch.LocationInView(view.RoomView);
			b2MouseJoint mousejoint = (b2MouseJoint)view.Object.TempObject("mousejoint");
			if (mousejoint == null)
			{
				b2BodyDef BodyDef = new b2BodyDef();
				var ground = b2world.CreateBody(BodyDef);
				b2MouseJointDef md = new b2MouseJointDef();
				md.BodyA = ground;
				md.BodyB = b2body;
				// Uses the same 90-pixel conversion and Y flip as Physics, with force 350.
				md.target.Set(location.X / 90.0f, (view.RoomView.Bounds.size.Height - location.Y) / 90.0f);
				md.maxForce = 350.0f;
				md.frequencyHz = 60.0f;
				mousejoint = (b2MouseJoint)b2world.CreateJoint(md);
				view.Object.TempObject("mousejoint", mousejoint);
			}

			if (touch.Phase == UITouchPhase.Began)
			{
				view.Object.StartMoving();
				// The pose becomes "sitting-" plus the "seat" string of the view holding the
				// rider.
				view.Object.Position_state = "sitting-" + ((ObjectView)view.Superview).Object.String("seat");
				view.UpdateImage();
				return true;
			}
			else if (touch.Phase == UITouchPhase.Moved)
			{
				float x = location.X / 90.0f;
				float y = (view.RoomView.Bounds.size.Height - location.Y) / 90.0f;
				b2Vec2 p3 = new b2Vec2(x, y);
				mousejoint.SetTarget(p3);
				// if pulled too far off from superview, drop the object like the rope holder
				CCPoint objectviewpos = view.Superview.ConvertPointToView(view.Center, view.RoomView);

				// Squared distance from the finger to the rider's position in the room. Beyond
				// 20000, about 141 pixels, the rider breaks away.
				var diff = ((objectviewpos.X - location.X) * (objectviewpos.X - location.X) + (objectviewpos.Y - location.Y) * (objectviewpos.Y - location.Y));

				if (diff > 20000)
				{
					// Breaking away destroys the joint and drops the rider from its holder. The
					// rider is re-parented to the room at depth 200000 and animated to the finger.
					b2world.DestroyJoint(mousejoint);
					view.Object.Held_by.Drop(view.Object);
					view.Object.StartMoving();
					view.Center = view.RoomView.ConvertPointFromView(view.Center, view.Superview);
					view.RoomView.AddSubview(view);
					view.Layer.ZPosition = 200000;
					DHView.Animate(0.3, () => view.Center = location);
					view.Object.Drop_position_state = "";
					view.Object.ObjectValue("mousejoint", (object)null);
					view.Object.StringValue("drag", null);
				}

				return true;
			}
			else if (touch.Phase == UITouchPhase.Ended || touch.Phase == UITouchPhase.Cancelled)
			{
				b2world.DestroyJoint(mousejoint);
				view.Object.ObjectValue("mousejoint", (object)null);

				view.Object.StopMoving();


				return true;
			}
			return true;
		}

		/// <summary>
		/// Slides a tray held by "counter front" sideways only, tilting its image by where it sits
		/// on screen, and drops it off the counter when it is dragged away.
		/// </summary>
		public static bool Tray(FakeTouch touch)
		{
			var tray = (ObjectView)touch.View;
			var holder = tray.Object.Held_by;
			if (holder == null || !holder.Name.IsEqualToString("counter front"))
			{
				return false;
			}
			var location = touch.LocationInView(tray.RoomView);
			var prevlocation = touch.PreviousLocationInView(tray.RoomView);
			if (touch.Phase == UITouchPhase.Began)
			{

				// Restores the drop sound saved on the last release.
				var tempdropsoundobject = tray.Object.String("tempdropsound");
				if (tempdropsoundobject != null)
				{
					tray.Object.StringValue("dropsound", tempdropsoundobject);
				}

				tray.Object.StartMoving();
				return true;
			}
			else if (touch.Phase == UITouchPhase.Moved)
			{
				var deltax = location.X - prevlocation.X;
				tray.Object.Center = new CCPoint(tray.Object.Center.X + deltax, tray.Object.Center.Y);
				tray.Center = tray.Object.Center;
				// The tray leaves the counter when the finger is more than 50 pixels above or
				// below it, or when its X leaves the range 0 to the holder's width.
				if (Math.Abs(tray.Center.Y - touch.LocationInView(tray.Superview).Y) > 50 || tray.Center.X < 0 || tray.Center.X > holder.Width)
				{
					tray.Object.Held_by.Drop(tray.Object);
					tray.Center = tray.RoomView.ConvertPointFromView(tray.Center, tray.Superview);
					tray.RoomView.AddSubview(tray);
					tray.Layer.ZPosition = 200000;
					DHView.Animate(0.3, () =>
					{
						tray.Center = location;
						tray.Scale = 1.2f;
					});
					return false;
				}
				else
				{
					// Splits the room width into fifths. Below 0.2 is "lefter", below 0.4 "left",
					// below 0.6 the default, below 0.8 "right", else "righter". X 700 of 1024
					// gives 0.68, which is "right".
					var ratio = tray.Superview.ConvertPointToView(tray.Center, tray.RoomView).X / tray.RoomView.Frame.Size.Width;
					if (ratio < 0.2)
					{
						tray.Object.State = "lefter";
					}
					else if (ratio < 0.4)
					{
						tray.Object.State = "left";
					}
					else if (ratio < 0.6)
					{
						tray.Object.State = "";
					}
					else if (ratio < 0.8)
					{
						tray.Object.State = "right";
					}
					else
					{
						tray.Object.State = "righter";
					}
					tray.UpdateImage();

				}

				return true;
			}
			else if (touch.Phase == UITouchPhase.Ended || touch.Phase == UITouchPhase.Cancelled)
			{
				// to make the tray drag always silent
				var tempdropsoundobject = tray.Object.String("dropsound");
				if (tempdropsoundobject != null)
				{
					tray.Object.StringValue("tempdropsound", tempdropsoundobject);
				}

				// Saving and then clearing "dropsound" makes the release silent, and the next
				// Began puts the sound back.
				tray.Object.StringValue("dropsound", null);
				return false;
			}
			return false;
		}

		/// <summary>
		/// Sets the mop's pose from its horizontal speed and plays a swishing sound whose pitch
		/// alternates. Always returns false.
		/// </summary>
		public static bool Mop(FakeTouch touch)
		{
			var view = (ObjectView)touch.View;

			if (touch.Phase == UITouchPhase.Moved)
			{

				string oldstate = view.Object.Position_state.Copy();
				// Low on screen (Y over 450), the pose follows the horizontal speed: over 3 is
				// "right", under −3 is "left", and anything else is "moving".
				if (view.Center.Y > 450 && view.Object.Vector_x > 3)
				{
					view.Object.Position_state = "right";
				}
				else if (view.Center.Y > 450 && view.Object.Vector_x < -3)
				{
					view.Object.Position_state = "left";
				}
				else
				{
					view.Object.Position_state = "moving";
				}

				// The sound plays only when moving faster than 3, with nothing already playing and
				// a changed pose. "splish" flips each time, so the pitch alternates between 0.7
				// and 1.0.
				if (Math.Abs(view.Object.Vector_x) > 3 && !view.SoundPlaying && !oldstate.IsEqualToString(view.Object.Position_state))
				{
					FISound sound = view.PlaySound();
					sound.Pitch = 1.0f;
					bool splish = !view.Object.Bool("splish");
					if (splish)
					{
						sound.Pitch = 0.7f;
					}
					view.Object.BoolValue("splish", splish);
				}

				view.UpdateImage();
			}
			return false;
		}

		/// <summary>
		/// An ice-cream scoop version of Spatula with fixed thresholds. It sits behind the freezer
		/// contents (Z 621) only left of X 500 and above Y 451, its dig zone is 420–500, damping
		/// starts at 420 and 440, and it is held at 450.
		/// </summary>
		public static bool Ic_scoop(FakeTouch touch)
		{
			var view = (ObjectView)touch.View;

			if (view.Ghost != null)
				view = view.Ghost;

			string intfood = null;

			if (view.InteractingWith != null)
			{
				intfood = view.InteractingWith.Object.String("icecream");
			}


			string carriedfood = null;
			if (view.Subviews.Count > 0)
			{
				var carriedview = view.Subviews[0] as ObjectView;
				carriedfood = carriedview.Object.String("icecream");

			}


			var spatpos = view.Superview.ConvertPointToView(view.Center, view.RoomView);
			if (intfood != null && intfood.IsEqualToString(carriedfood) && view.Object.Vector_y > 0)
			{
				view.Object.BoolValue("infront", false);
			}


			// bounds of freezer
			bool dropappropriate = false;
			if (!view.Object.Bool("infront") && spatpos.X < 500 && spatpos.Y < 451 && (carriedfood == null || intfood.IsEqualToString(carriedfood)))
			{
				view.Object.Z = 621;
				dropappropriate = true;
			}
			else
			{
				view.Object.Z = 2000;
			}
			view.Layer.ZPosition = (int)view.Object.Z * 200;

			var roomview = (StageView)view.RoomView.Superview;

			if (touch.Phase == UITouchPhase.Began)
			{
				view.StartMoving();

				view.Scale = 1.2f;
			}


			if (touch.Phase == UITouchPhase.Moved || touch.Phase == UITouchPhase.Began)
			{
				CCPoint pos = touch.LocationInView(view.RoomView);
				CCPoint prev = touch.PreviousLocationInView(view.RoomView);
				bool gdug = false;
				var deltay = pos.Y - prev.Y;
				var deltax = pos.X - prev.X;
				view.Object.Vector_x = deltax;
				view.Object.Vector_y = deltay;

				// Unlike Spatula, any downward move in the zone digs in, regardless of height, as
				// long as the carried food is absent or matches.
				if (dropappropriate && spatpos.Y > 420 - 0 && spatpos.Y < 500 - 0 && intfood != null)
				{
					if (carriedfood == null || intfood.IsEqualToString(carriedfood))
					{
						if (deltay > 0)
						{ // dig in food
							view.Object.BoolValue("dugin", true);
						}
						if (view.Object.Bool("dugin"))
						{
							if (deltay > 0 || touch.LocationInView(view.RoomView).Y < 600 - 0)
							{
								if (spatpos.Y > 420 - 0)
								{
									deltay /= 3;
									deltax /= 2;
								}
								if (spatpos.Y > 440 - 0)
								{
									deltay /= 4;
									deltax /= 3;
								}
							}
							else
							{
								deltay = 0;
							}
							gdug = true;
						}
					}

				}
				view.Center = new CCPoint(view.Center.X + deltax, view.Center.Y + deltay);

				if (dropappropriate && gdug && view.Center.Y > (450 - 0) && view.Center.Y < (500 - 0) && view.Center.X < 500)
				{
					view.Center = new CCPoint(view.Center.X, 450 - 0);
				}

				if (!gdug)
				{
					var newtouchpos = touch.LocationInView(view.Superview);

					int scoopstart = DHHouse.isPad() ? 35 : 70;
					scoopstart = 90;
					newtouchpos = new CCPoint(newtouchpos.X, newtouchpos.Y - scoopstart - view.Object.Height / 2);

					float hypot = (float)(Math.Pow(newtouchpos.X - view.Center.X, 2) + Math.Pow(newtouchpos.Y - view.Center.Y, 2));
					if (hypot > (scoopstart * scoopstart) + 100 || hypot < scoopstart * scoopstart)
					{
						// On touch-down, the jump to the trailing position is animated over 0.2 s
						// instead of happening at once.
						if (touch.Phase == UITouchPhase.Began)
						{
							DHView.Animate(0.2, 0.0, UIViewAnimationOption.AllowUserInteraction, () => view.Center = newtouchpos, null);
						}
						else
						{
							view.Center = newtouchpos;

						}
					}
				}

				return true;
			}

			if (touch.Phase == UITouchPhase.Cancelled || touch.Phase == UITouchPhase.Ended)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Drags a shopping or school bag whose load changes how it moves. Between the heavy and
		/// full counts the drag is slowed. A full bag that is not held only stretches and springs
		/// back.
		/// </summary>
		public static bool Shoppingbag(FakeTouch touch)
		{

			var view = (ObjectView)touch.View;
			var roomview = view.RoomView;
			if (view.Ghost != null)
				view = view.Ghost;

			string bagname = "bag";
			if (view.Object.Name.IsEqualToString("school bag"))
			{
				bagname = "schoolbag";
			}


			// The number of items on the bag is compared with two counts read from the object:
			// "heavycount" and "fullcount".
			var loadCount = ((NSArray)view.Object.GetObjectsOn(bagname)).Count;
			var heavycount = (int)view.Object.Value("heavycount");
			var fullcount = (int)view.Object.Value("fullcount");



			if(touch.Phase == UITouchPhase.Moved && loadCount >= heavycount && loadCount < fullcount){
	
				var touchlocation = touch.LocationInView(roomview);
				var prevtouchlocation = touch.PreviousLocationInView(roomview);

				// loadCount becomes 1 at the heavy threshold. With heavy 3 and 5 items it is 3, so
				// X is divided by 1.6, upward moves by 2.5, and downward moves by 4 only while the
				// touch is above the bag center plus 40.
				loadCount = loadCount - heavycount + 1;
				float deltay = touchlocation.Y - prevtouchlocation.Y;
				float deltax = (touchlocation.X - prevtouchlocation.X) / (1.0f + loadCount / 5.0f);

				if (deltay < 0.0f)
				{
					deltay /= 1 + (loadCount) / 2.0f;
				}
				else
				{
					if (touch.LocationInView(view.Superview).Y < view.Center.Y + 40)
					{
						deltay /= 1 + loadCount;
					}
				}


				view.Center = new CCPoint(view.Center.X + deltax, view.Center.Y + deltay);
				view.Object.Center = view.Center;


				// Tells the room that this surface moved.
				view.Object.Room.SurfaceMoved(view.Object);
				return true;

			}

			else if (view.Object.Moving)
			{
				return false;
			}

			else
			{
			


				// The stretch behaviour applies only to a bag that is full and not held.
				if (((NSArray)view.Object.GetObjectsOn(bagname)).Count < fullcount)
				{
					return false;
				}

				if (view.Object.Held)
				{
					return false;
				};

				if (touch.Phase == UITouchPhase.Began)
				{
					view.RoomView.PlaySoundMustFinish("stretch", true);
				}
				if (touch.Phase == UITouchPhase.Moved)
				{
					//pull with jitter
					var touchlocation = touch.LocationInView(roomview);
					var prevtouchlocation = touch.PreviousLocationInView(roomview);

					// Pulling a full bag stretches it. Y moves by the delta over a random 3 to 12,
					// X by a fifth, and the view squashes by its vertical displacement over 900,
					// so 90 pixels gives ScaleX 0.9 and ScaleY 1.1.
					float deltay = (touchlocation.Y - prevtouchlocation.Y) / (3 + (Utils.arc4random() % 10));
					float deltax = (touchlocation.X - prevtouchlocation.X) / (5);
					view.ScaleX = 1.0f - (Math.Abs(view.Center.Y - view.Object.Center.Y) / 900);
					view.ScaleY = 1.0f + (Math.Abs(view.Center.Y - view.Object.Center.Y) / 900);
					view.Center = new CCPoint(view.Center.X + deltax, view.Center.Y + deltay);
				}

				var ydelta = view.Center.Y - view.Object.Center.Y;
				var xdelta = view.Center.X - view.Object.Center.X;
				var delta = xdelta * xdelta + ydelta * ydelta;
				// Past 50 pixels (2500 squared), or on release, the bag snaps back. The stretch
				// sound stops, the view is re-added to its parent, the object is placed at the
				// view's X and its old Y, and the view animates back to the identity transform.
				if (delta > 2500 || touch.Phase == UITouchPhase.Cancelled || touch.Phase == UITouchPhase.Ended)
				{
					var stopsound = view.RoomView.PlaySoundMustFinish("stretch", true);
					if (stopsound != null) stopsound.Stop();
					var oldsuperview = view.Superview;

					view.RemoveFromSuperview();
					oldsuperview.AddSubview(view); // set scale here but also the center is way off
					view.Object.Center = new CCPoint(view.Center.X, view.Object.Center.Y);
					view.Object.PlaceAt(view.Object.Center);

					DHView.Animate(0.1, () =>
					{
						view.Center = view.Object.Center;
						view.SetIdentityTransform();

					});
					view.RoomView.PlaySoundMustFinish("drop-short", false); // to stop the stretch
				}
			}
			return true;


		}

		/// <summary>
		/// Moves by stage deltas, then lets MoveToSurface with "minz" choose the Y while the
		/// dragged X is kept. Layer depth follows the bottom edge.
		/// </summary>
		public static bool Trolley(FakeTouch touch)
		{
			var view = (ObjectView)touch.View;
			StageView stageview = (StageView)view.RoomView.Superview;
			if (touch.Phase == UITouchPhase.Began)
			{
				view.Object.StartMoving();
				return true;
			}
			else if (touch.Phase == UITouchPhase.Moved)
			{
				CCPoint pos = touch.LocationInView(stageview);
				CCPoint prev = touch.PreviousLocationInView(stageview);
				float deltax = pos.X - prev.X;
				float deltay = pos.Y - prev.Y;
				view.Center = new CCPoint(view.Center.X + deltax, view.Center.Y + deltay);

				view.Object.Center = view.Center;

				view.Object.Vector_x = deltax;
				view.Object.Vector_y = deltay;
				CCPoint initCenter = view.Center;
				var yo = view.Object.MoveToSurface(view.Object.Value("minz"));

				view.Center = new CCPoint(initCenter.X, view.Object.Center.Y);
				view.Layer.ZPosition = 200 * (int)(view.Object.Center.Y + view.Object.Height / 2);
				return true;
			}
			return false;
		}

		/// <summary>
		/// A mouse-joint drag like Hairdryer. Touch-down resets "dialcount" and plays the pick-up
		/// sound only when the phone is taken from a "phone holder". Release above Y 500 makes the
		/// cord segments solid.
		/// </summary>
		public static bool Phone(FakeTouch touch)
		{
			var view = (ObjectView)touch.View;

			b2Body b2body = view.B2Body;

			if (b2body == null)
			{
				return false;

			}

			CCPoint location = touch.LocationInView(view.RoomView);

			if (touch.Phase == UITouchPhase.Began)
			{
				view.Object.ValueValue("dialcount", 0);

				if (view.Object.Held && view.Object.Held_by.IsType("phone holder"))
				{
					view.PlaySound();
				}

				view.Object.StartMoving();

				if (view.Object.Held)
				{
					view.StartMoving();
				}

				if (b2body != null)
				{
					b2body.SetAwake(true);
					b2MouseJoint mousejoint = (b2MouseJoint)view.Object.TempObject("mousejoint");
					mousejoint.SetMaxForce(300.0f);
                    float x = location.X / 90.0f;
                    float y = (view.RoomView.Bounds.Size.Height - location.Y + 40) / 90.0f;
                    b2Vec2 p3 = new b2Vec2(x, y);
					mousejoint.SetTarget(p3);
					b2body.SetFixedRotation(true);
					b2body.SetTransform(b2body.Position, 0);
				}
				return true;
			}
			else if (touch.Phase == UITouchPhase.Moved)
			{
				b2MouseJoint mousejoint = (b2MouseJoint)view.Object.TempObject("mousejoint");
				float x = location.X / 90.0f;
				float y = (view.RoomView.Bounds.Size.Height - location.Y + 40) / 90.0f;
				b2Vec2 p3 = new b2Vec2(x, y);

				mousejoint.SetTarget(p3);
				return true;
			}
			else if (touch.Phase == UITouchPhase.Ended || touch.Phase == UITouchPhase.Cancelled)
			{
				b2MouseJoint mousejoint = (b2MouseJoint)view.Object.TempObject("mousejoint");
				mousejoint.SetMaxForce(0.0f);
				b2body.SetFixedRotation(false);

				if (view.Center.Y < 450 + 50)
				{
					var ropehoses = view.Object.Room.FindObjectsWithName(view.Object.Name + "-seg");
					ropehoses.Add(view.Object);

					foreach (var hose in ropehoses)
					{
						ObjectView seg = view.RoomView.FindObjectView(hose);

						var fixture = seg.B2Body.FixtureList;
						while (fixture != null)
						{
							fixture.IsSensor = false;
							fixture = fixture.Next;
						}
						hose.Z = 450;
						seg.Layer.ZPosition = 200*(int)hose.Z;

					}
				}

				view.Object.StopMoving();


				return false;
			}

			return true;


		}
		/// <summary>
		/// Pushes a wheelchair or stroller. It follows the finger, its depth comes from the surface
		/// under it, and its wheels turn with its X position.
		/// </summary>
		public static bool Wheelchair(FakeTouch touch)
		{
			var view = (ObjectView)touch.View;
			StageView stageview = (StageView)view.RoomView.Superview;
			if (touch.Phase == UITouchPhase.Began)
			{
				view.StartMoving();

				return true;
			}
			if (touch.Phase == UITouchPhase.Moved)
			{
				CCPoint pos = touch.LocationInView(stageview);
				CCPoint prev = touch.PreviousLocationInView(stageview);

				float deltax = pos.X - prev.X;
				float deltay = pos.Y - prev.Y;
				view.Center = new CCPoint(view.Center.X + deltax, view.Center.Y + deltay);
				view.Object.Center = view.Center; // move

				view.Object.Vector_x = deltax;
				view.Object.Vector_y = deltay;

				// While "bycar" is set, it is drawn at depth 400000 and no surface or wheel update
				// runs.
				if (view.Object.Bool("bycar"))
				{
					view.Layer.ZPosition = 400000;
				}
				else
				{
					view.Object.MoveToSurface(0.0f);

					float z2 = view.Object.Center.Y;
					// The wheels turn only when the surface Y is below the dragged center, or
					// above it by less than 5 pixels.
					if (z2 - 5 < view.Center.Y)
					{
						ObjectView wheel = (ObjectView)view.Object.TempObject("wheel");
						ObjectView wheel2 = (ObjectView)view.Object.TempObject("wheel2");
						ObjectView wheel3 = (ObjectView)view.Object.TempObject("wheel3");
						ObjectView wheel4 = (ObjectView)view.Object.TempObject("wheel4");

						// The wheel angle is X mod 360 degrees, three times faster for a stroller:
						// X 500 gives 140, or 1500 mod 360 = 60 for a stroller. "wheel" and
						// "wheel2" must exist; "wheel3" and "wheel4" are optional.
						int rot = 0;
						if (view.Object.IsType("stroller"))
						{
							rot = (int)view.Center.X * 3 % 360;
						}
						else
						{
							rot = (int)view.Center.X % 360;
						}
						wheel.Rotation = rot;
						wheel2.Rotation = rot;
						if (wheel3 != null)
						{
							wheel3.Rotation = rot;
						}
						if (wheel4 != null)
						{
							wheel4.Rotation = rot;
						}
					}

					view.Layer.ZPosition = 200 * (int)(view.Object.Center.Y + view.Object.Height / 2);
				}
				// The object center returns to the dragged position, so the surface snap only fed
				// the depth and wheel check.
				view.Object.Center = view.Center;

				return true;
			}



			return false;
		}

		/// <summary>
		/// Drags a balloon by its own mouse joint with force 200. Moves return false. Release drops
		/// the force to 0 and resets the rope's stretch state.
		/// </summary>
		public static bool Balloon(FakeTouch touch)
		{
			var view = (ObjectView)touch.View;

			b2Body b2body = view.B2Body;

			if (b2body == null)
			{
				return false;

			}

			CCPoint location = touch.LocationInView(view.RoomView);

			if (touch.Phase == UITouchPhase.Began)
			{
				view.Object.StartMoving();

				if (view.Object.Held)
				{
					view.StartMoving();
				}
				// If the balloon's rope end is held, that rope's joint gets force 4400 and the
				// balloon may detach it again.
				var rope = view.RoomView.FindObjectViewWithName(view.Object.String("rope_end"));
				if (rope != null && rope.Object.Held)
				{
					b2MouseJoint mousejoint = (b2MouseJoint)rope.Object.TempObject("mousejoint");
					mousejoint.SetMaxForce(4400.0f);
					view.Object.BoolValue("dont_detach_rope", false);
					b2body.SetFixedRotation(false);
				}
				if (b2body != null)
				{
					b2body.SetAwake(true);
					b2MouseJoint mousejoint = (b2MouseJoint)view.Object.TempObject("mousejoint");
					mousejoint.SetMaxForce(200.0f);
                    float x = location.X / 90.0f;
                    float y = (view.RoomView.Bounds.Size.Height - location.Y + 40) / 90.0f;
                    b2Vec2 p3 = new b2Vec2(x, y);
					mousejoint.SetTarget(p3);
					b2body.SetTransform(b2body.Position, 0);
				}

				return true;
			}
			else if (touch.Phase == UITouchPhase.Moved)
			{
				b2MouseJoint mousejoint = (b2MouseJoint)view.Object.TempObject("mousejoint");
				float x = location.X / 90.0f;
				float y = (view.RoomView.Bounds.Size.Height - location.Y + 40) / 90.0f;
				b2Vec2 p3 = new b2Vec2(x, y);

				mousejoint.SetTarget(p3);
				return false; // dont need to send an end
			}
			else if (touch.Phase == UITouchPhase.Ended || touch.Phase == UITouchPhase.Cancelled)
			{
				b2MouseJoint mousejoint = (b2MouseJoint)view.Object.TempObject("mousejoint");
				mousejoint.SetMaxForce(0.0f);
				var rope = view.RoomView.FindObjectViewWithName(view.Object.String("rope_end"));
				// On release, detaching is blocked again, and the rope's stretch sound and stress
				// frame counter are reset.
				view.Object.BoolValue("dont_detach_rope", true);

				if (rope != null)
				{
					rope.RoomView.StopSound("stretch");
					rope.Object.ValueValue("stress_framecount", 0.0);
				}
                b2body.SetFixedRotation(false);

				view.Object.StopMoving();


				return false;
			}
			return true;

		}

		public static bool Balloon_holder(FakeTouch touch)
		{
			var view = (ObjectView)touch.View;

			b2Body b2body = view.B2Body;

			if (b2body == null)
			{
				return false;

			}

			CCPoint location = touch.LocationInView(view.RoomView);

			if (touch.Phase == UITouchPhase.Began)
			{
				view.Object.StartMoving();

				if (view.Object.Held)
				{
					view.StartMoving();
				}

				if (b2body != null)
				{
					b2body.SetAwake(true);
					b2MouseJoint mousejoint = (b2MouseJoint)view.Object.TempObject("mousejoint");
					// Without a stored joint, Began returns true before touching the joint.
					if(mousejoint == null){
						return true;
					}
					mousejoint.SetMaxForce(300.0f);
                    float x = location.X / 90.0f;
                    float y = (view.RoomView.Bounds.Size.Height - location.Y + 40) / 90.0f;
                    b2Vec2 p3 = new b2Vec2(x, y);
					mousejoint.SetTarget(p3);
					b2body.SetFixedRotation(true);
					b2body.SetTransform(b2body.Position, 0);
				}
				return true;
			}
			else if (touch.Phase == UITouchPhase.Moved)
			{
				b2MouseJoint mousejoint = (b2MouseJoint)view.Object.TempObject("mousejoint");
				float x = location.X / 90.0f;
				float y = (view.RoomView.Bounds.Size.Height - location.Y + 40) / 90.0f;
				b2Vec2 p3 = new b2Vec2(x, y);

				mousejoint.SetTarget(p3);
				return false; // dont need to send an end
			}
			else if (touch.Phase == UITouchPhase.Ended || touch.Phase == UITouchPhase.Cancelled)
			{
				b2MouseJoint mousejoint = (b2MouseJoint)view.Object.TempObject("mousejoint");
				mousejoint.SetMaxForce(0.0f);
				b2body.SetFixedRotation(false);


				view.Object.StopMoving();
				return false;
			}
			return true;

		}

		/// <summary>
		/// Drags a stethoscope by its mouse joint with force 200 and rotation left free. Release
		/// drops the force to 0, resets the rope's stretch state and picks the holding hand.
		/// </summary>
		public static bool Stethoscope(FakeTouch touch)
		{
			var view = (ObjectView)touch.View;

			b2Body b2body = view.B2Body;

			if (b2body == null)
			{
				return false;

			}

			CCPoint location = touch.LocationInView(view.RoomView);

			if (touch.Phase == UITouchPhase.Began)
			{
				view.Object.StartMoving();

				var rope = view.RoomView.FindObjectViewWithName(view.Object.String("rope_end"));

				if (b2body != null)
				{
					b2body.SetAwake(true);
					b2MouseJoint mousejoint = (b2MouseJoint)view.Object.TempObject("mousejoint");
					mousejoint.SetMaxForce(200.0f);
                    float x = location.X / 90.0f;
                    float y = (view.RoomView.Bounds.Size.Height - location.Y + 40) / 90.0f;

                    b2Vec2 p3 = new b2Vec2(x, y);
					mousejoint.SetTarget(p3);
					b2body.SetTransform(b2body.Position, 0);
				}
				return true;
			}
			else if (touch.Phase == UITouchPhase.Moved)
			{
				b2MouseJoint mousejoint = (b2MouseJoint)view.Object.TempObject("mousejoint");
				float x = location.X / 90.0f;
				float y = (view.RoomView.Bounds.Size.Height - location.Y + 40) / 90.0f;
				b2Vec2 p3 = new b2Vec2(x, y);

				mousejoint.SetTarget(p3);
				return false; // dont need to send an end
			}
			else if (touch.Phase == UITouchPhase.Ended || touch.Phase == UITouchPhase.Cancelled)
			{
				b2MouseJoint mousejoint = (b2MouseJoint)view.Object.TempObject("mousejoint");
				mousejoint.SetMaxForce(0.0f);
				view.Object.BoolValue("dont_detach_rope", true);
				var rope = view.RoomView.FindObjectViewWithName(view.Object.String("rope_end"));
				if (rope != null)
				{
					rope.RoomView.StopSound("stretch");
					rope.Object.ValueValue("stress_framecount", 0.0);
				}


				view.Object.StopMoving();

				// The hand is chosen from the holder's own holder: whichever of its "lefthand" and
				// "righthand" rectangle centers is nearer the release point, by squared distance,
				// sets "lefthand".
				if (view.Object.held_by.held)
				{

					var leftpos = view.Object.Held_by.Held_by.GetRectFor("lefthand").CGRectValue();
					var rightpos = view.Object.Held_by.Held_by.GetRectFor("righthand").CGRectValue();
					var endpos = touch.LocationInView(view.Superview.Superview);

					float left = (float)(Math.Pow(endpos.X-CGRect.GetMidX(leftpos), 2) + Math.Pow(endpos.Y-CGRect.GetMidY(leftpos), 2));
					float right = (float)(Math.Pow(endpos.X-CGRect.GetMidX(rightpos), 2) + Math.Pow(endpos.Y-CGRect.GetMidY(rightpos), 2));

					view.Object.Held_by.BoolValue("lefthand", left<right);
				}
				return false; // dont need to send an end
			}
			return true;

		}




		/// <summary>
		/// Drags the far end of the stethoscope like Stethoscope, with force 300 and rotation
		/// locked, and picks the holding hand the same way on release.
		/// </summary>
		public static bool Stethoscope_end(FakeTouch touch)
		{
			var view = (ObjectView)touch.View;

			b2Body b2body = view.B2Body;

			if (b2body == null)
			{
				return false;

			}

			CCPoint location = touch.LocationInView(view.RoomView);

			if (touch.Phase == UITouchPhase.Began)
			{
				view.Object.StartMoving();

				if (b2body != null)
				{
					b2body.SetAwake(true);
					b2MouseJoint mousejoint = (b2MouseJoint)view.Object.TempObject("mousejoint");
					mousejoint.SetMaxForce(300.0f);
                    float x = location.X / 90.0f;
                    float y = (view.RoomView.Bounds.Size.Height - location.Y + 40) / 90.0f;

                    b2Vec2 p3 = new b2Vec2(x, y);
					mousejoint.SetTarget(p3);
					b2body.SetFixedRotation(true);
					b2body.SetTransform(b2body.Position, 0);
				}
				return true;
			}
			else if (touch.Phase == UITouchPhase.Moved)
			{
				b2MouseJoint mousejoint = (b2MouseJoint)view.Object.TempObject("mousejoint");
				float x = location.X / 90.0f;
				float y = (view.RoomView.Bounds.Size.Height - location.Y + 40) / 90.0f;
				b2Vec2 p3 = new b2Vec2(x, y);

				mousejoint.SetTarget(p3);
				return false; // dont need to send an end
			}
			else if (touch.Phase == UITouchPhase.Ended || touch.Phase == UITouchPhase.Cancelled)
			{
				b2MouseJoint mousejoint = (b2MouseJoint)view.Object.TempObject("mousejoint");
				mousejoint.SetMaxForce(0.0f);
				b2body.SetFixedRotation(false);


				view.Object.StopMoving();

				if (view.Object.Held_by.Held)
				{
					var leftpos = view.Object.Held_by.Held_by.GetRectFor("lefthand").CGRectValue();
					var rightpos = view.Object.Held_by.Held_by.GetRectFor("righthand").CGRectValue();
					var endpos = touch.LocationInView(view.Superview.Superview);

					float left = (float)(Math.Pow(endpos.X - CGRect.GetMidX(leftpos), 2) + Math.Pow(endpos.Y - CGRect.GetMidY(leftpos), 2));
					float right = (float)(Math.Pow(endpos.X - CGRect.GetMidX(rightpos), 2) + Math.Pow(endpos.Y - CGRect.GetMidY(rightpos), 2));

					view.Object.Held_by.BoolValue("lefthand", left < right);
				}

				return false; // dont need to send an end
			}
			return true;

		}

		/// <summary>
		/// Touch-down runs Animations.Take_syringe, then centers the syringe 25 pixels (pad) or 40
		/// above the finger in its parent's coordinates. Always returns false.
		/// </summary>
		public static bool Syringe(FakeTouch touch)
		{
			var view = (ObjectView)touch.View;


			if (touch.Phase == UITouchPhase.Began)
			{

				Animations.Take_syringe(view);
				var touchlocation = touch.LocationInView(view.Superview);
				view.Center = new CCPoint(touchlocation.X, touchlocation.Y - (DHHouse.isPad() ? 25 : 40));
			}

			return false;
		}

		/// <summary>
		/// A mouse-joint drag with a gentle force of 100 and rotation locked while held. Release
		/// drops the force to 0.
		/// </summary>
		public static bool Oxygen_mask(FakeTouch touch)
		{
			var view = (ObjectView)touch.View;

			b2Body b2body = view.B2Body;

			if (b2body == null)
			{
				return false;

			}

			CCPoint location = touch.LocationInView(view.RoomView);

			if (touch.Phase == UITouchPhase.Began)
			{

				view.Object.StartMoving();

				if (view.Object.Held)
				{
					view.StartMoving();
				}

				if (b2body != null)
				{
					b2body.SetAwake(true);
					b2MouseJoint mousejoint = (b2MouseJoint)view.Object.TempObject("mousejoint");
					mousejoint.SetMaxForce(100.0f);
                    float x = location.X / 90.0f;
                    float y = (view.RoomView.Bounds.Size.Height - location.Y + 40) / 90.0f;

                    b2Vec2 p3 = new b2Vec2(x, y);
					mousejoint.SetTarget(p3);
					b2body.SetFixedRotation(true);
					b2body.SetTransform(b2body.Position, 0);
				}
				return true;
			}
			else if (touch.Phase == UITouchPhase.Moved)
			{
				b2MouseJoint mousejoint = (b2MouseJoint)view.Object.TempObject("mousejoint");
				float x = location.X / 90.0f;
				float y = (view.RoomView.Bounds.Size.Height - location.Y + 40) / 90.0f;
				b2Vec2 p3 = new b2Vec2(x, y);

				mousejoint.SetTarget(p3);
				return false; // dont need to send an end
			}
			else if (touch.Phase == UITouchPhase.Ended || touch.Phase == UITouchPhase.Cancelled)
			{
				b2MouseJoint mousejoint = (b2MouseJoint)view.Object.TempObject("mousejoint");
				mousejoint.SetMaxForce(0.0f);
				b2body.SetFixedRotation(false);


				view.Object.StopMoving();
				return false; // dont need to send an end
			}
			return true;

		}

		/// <summary>
		/// A mouse-joint drag with force 300. Release above Y 500 makes the otoscope and its "-seg"
		/// objects solid at depth 450.
		/// </summary>
		public static bool Otoscope(FakeTouch touch)
		{
			var view = (ObjectView)touch.View;

			b2Body b2body = view.B2Body;

			if (b2body == null)
			{
				return false;

			}

			CCPoint location = touch.LocationInView(view.RoomView);

			if (touch.Phase == UITouchPhase.Began)
			{
				view.Object.StartMoving();

				if (view.Object.Held)
				{
					view.StartMoving();
				}

				if (b2body != null)
				{
					b2body.SetAwake(true);
					b2MouseJoint mousejoint = (b2MouseJoint)view.Object.TempObject("mousejoint");
					mousejoint.SetMaxForce(300.0f);
                    float x = location.X / 90.0f;
                    float y = (view.RoomView.Bounds.Size.Height - location.Y + 40) / 90.0f;

                    b2Vec2 p3 = new b2Vec2(x, y);
					mousejoint.SetTarget(p3);
					b2body.SetFixedRotation(true);
					b2body.SetTransform(b2body.Position, 0);
				}
				return true;
			}
			else if (touch.Phase == UITouchPhase.Moved)
			{
				b2MouseJoint mousejoint = (b2MouseJoint)view.Object.TempObject("mousejoint");
				float x = location.X / 90.0f;
				float y = (view.RoomView.Bounds.Size.Height - location.Y + 40) / 90.0f;
				b2Vec2 p3 = new b2Vec2(x, y);

				mousejoint.SetTarget(p3);
				return false; // dont need to send an end
			}
			else if (touch.Phase == UITouchPhase.Ended || touch.Phase == UITouchPhase.Cancelled)
			{
				b2MouseJoint mousejoint = (b2MouseJoint)view.Object.TempObject("mousejoint");
				mousejoint.SetMaxForce(0.0f);
				b2body.SetFixedRotation(false);
				if (view.Center.Y < 500)
				{
					var ropehoses = view.Object.Room.FindObjectsWithName(view.Object.Name + "-seg");
					ropehoses.Add(view.Object);

					foreach (var hose in ropehoses)
					{
						ObjectView seg = view.RoomView.FindObjectView(hose);

						var fixture = seg.B2Body.FixtureList;
						while (fixture != null)
						{
							fixture.IsSensor = false;
							fixture = fixture.Next;
						}
						hose.Z = 450;
						seg.Layer.ZPosition = 200*(int)hose.Z;

					}
				}

				view.Object.StopMoving();
				return false; // dont need to send an end
			}
			return true;

		}
		/// <summary>
		/// Steers the camera view stored under "cam", not the touched top, along X only. Release
		/// sets "targetx" to 0.
		/// </summary>
		public static bool Xray_machine_top(FakeTouch touch)
		{
			var view = (ObjectView)touch.View;
			view = view.Object.TempObject("cam") as ObjectView;
			if (touch.Phase == UITouchPhase.Began)
			{
				// Movement is horizontal only, so "dragoffsety" and "targety" are zeroed.
				view.Object.ValueValue("dragoffsetx", touch.LocationInView(view).X - view.Object.Width / 2);
				view.Object.ValueValue("dragoffsety", 0);
				view.Object.ValueValue("targety", 0);
			}
			if (touch.Phase == UITouchPhase.Moved)
			{
				view.Object.ValueValue("targetx", touch.LocationInView(view.Superview).X);
			}
			if (touch.Phase == UITouchPhase.Cancelled || touch.Phase == UITouchPhase.Ended)
			{
				view.Object.ValueValue("targetx", 0);
			}
			return true;

		}

		/// <summary>
		/// Steers the machine on both axes by writing target coordinates. The grab offset from its
		/// middle is recorded on touch-down.
		/// </summary>
		public static bool Xray_machine(FakeTouch touch)
		{
			var view = (ObjectView)touch.View;




			if (touch.Phase == UITouchPhase.Began)
			{
				view.Object.ValueValue("dragoffsetx", touch.LocationInView(view).X - view.Object.Width / 2);
				view.Object.ValueValue("dragoffsety", touch.LocationInView(view).Y - view.Object.Height / 2);

			}
			if (touch.Phase == UITouchPhase.Moved)
			{
				view.Object.ValueValue("targetx", touch.LocationInView(view.Superview).X);
				view.Object.ValueValue("targety", touch.LocationInView(view.Superview).Y);
			}
			if (touch.Phase == UITouchPhase.Cancelled || touch.Phase == UITouchPhase.Ended)
			{
				view.Object.ValueValue("targetx", 0);
				// A hydraulic-stop sound at half gain plays only if moves were counted. Then the
				// counter resets and the background loop is muted, so the view needs a background
				// sound.
				if (view.Object.Value("soundcount") > 0)
				{
					var audioPlayer = view.RoomView.PlaySoundMustFinish("hydraulic-stop", true);
					if (audioPlayer != null) audioPlayer.Gain = 0.5f;
				}
				view.Object.ValueValue("soundcount", 0);
				view.BackgroundSound.Volume = 0;
			}
			return true;
		}
		/// <summary>
		/// Each press flips "bedup" on the "xray bed" and sets "bedmoving" while the finger is
		/// down. The bed view must exist.
		/// </summary>
		public static bool Xray_bed_button(FakeTouch touch)
		{
			var view = (ObjectView)touch.View;


			if (touch.Phase == UITouchPhase.Began)
			{
				ObjectView bedview;
				bedview = view.RoomView.FindObjectViewWithName("xray bed");
				bedview.Object.BoolValue("bedmoving", true);
				bedview.Object.BoolValue("bedup", !bedview.Object.Bool("bedup"));
			}
			if (touch.Phase == UITouchPhase.Cancelled || touch.Phase == UITouchPhase.Ended)
			{
				ObjectView bedview;
				bedview = view.RoomView.FindObjectViewWithName("xray bed");
				bedview.Object.BoolValue("bedmoving", false);
			}
			return true;
		}

		/// <summary>
		/// Release clears the state and redraws. Always returns false.
		/// </summary>
		public static bool Shaker(FakeTouch touch)
		{
			var view = (ObjectView)touch.View;
			if (touch.Phase == UITouchPhase.Cancelled || touch.Phase == UITouchPhase.Ended)
			{
				view.Object.State = "";
				view.UpdateImage();
			}
			return false;
		}

		/// <summary>
		/// The first move while upright tilts the object to −90 degrees over 0.3 s, and any phase
		/// other than Began and Moved sets it back to 0. Always returns false.
		/// </summary>
		public static bool Mustard(FakeTouch touch)
		{
			var view = (ObjectView)touch.View;

			if (touch.Phase == UITouchPhase.Moved)
			{
				if (view.Rotation == 0)
				{
					DHView.Animate(0.3, () =>
					{
						view.Rotation = -90;
					});
				}
			}
			else if (touch.Phase != UITouchPhase.Began)
			{
				view.Rotation = 0;
			}

			return false;
		}

		/// <summary>
		/// On release, picks the drop sound from how full the cup is: a "full" value above 10 uses
		/// the full-cup sound. Always returns false.
		/// </summary>
		public static bool Plasticcup(FakeTouch touch)
		{
			var view = (ObjectView)touch.View;
			if (touch.Phase == UITouchPhase.Ended || touch.Phase == UITouchPhase.Cancelled)
			{
				if (view.Object.Value("full") > 10)
				{
					view.Object.StringValue("dropsound", "plastic-cup-full-drop");
				}
				else
				{
					view.Object.StringValue("dropsound", "plastic-cup-drop");
				}

			}
			return false;
		}

		/// <summary>
		/// A basket with a dog on its seat cannot be carried off. Touch-down re-adds it to its
		/// parent. The first move stops it, places it at its current X and model Y, and plays the
		/// drop sound. Without a dog the handler returns false.
		/// </summary>
		public static bool Dogbasket(FakeTouch touch)
		{
			var view = (ObjectView)touch.View;
			var roomview = view.RoomView;

			if (view.Ghost != null)
				view = view.Ghost;

			var dogbasket = view;

			var dog = dogbasket.Object.GetObjectOn("seat");
			if (touch.Phase == UITouchPhase.Began && dog != null)
			{

				var supertmp = dogbasket.Superview;

				dogbasket.RemoveFromSuperview();
				supertmp.AddSubview(dogbasket);
			}
			else if (touch.Phase == UITouchPhase.Moved && dog != null)
			{


				var supertmp = dogbasket.Superview;

				dogbasket.RemoveFromSuperview();
				supertmp.AddSubview(dogbasket);
				dogbasket.Object.StopMoving();

				dogbasket.UpdateImage();

				dogbasket.Object.Center = new CCPoint(dogbasket.Center.X, dogbasket.Object.Center.Y); // hold where we clicked
				dogbasket.Object.PlaceAt(dogbasket.Object.Center);
				dogbasket.UpdatePosition();
				dogbasket.PlayDropSound();
			}
			else
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Tears a slice off a pie. Only a slice held by a "pizza pie" holder with slices left is
		/// taken. Touch-down lowers "pizzacount", shows the count as the holder's state, adds a
		/// copy slice held in the "pizza" slot and clears the touched slice's state.
		/// </summary>
		public static bool Pizza(FakeTouch touch)
		{
			var view = (ObjectView)touch.View;
			if (view.Object.Moving)
			{
				return false;
			}
			var holder = view.Superview as ObjectView;
			if (holder != null && view.Object.Held_by.IsType("pizza pie"))
			{
				int count = (int)holder.Object.Value("pizzacount");
				if (count == 0)
				{
					return true;
				}
				if (touch.Phase == UITouchPhase.Began)
				{

					ObjectView holderview = (ObjectView)view.Superview;
					count--;
					holderview.Object.ValueValue("pizzacount", count);
					holderview.Object.State = count.ToString();
					holderview.UpdateImage();

					var copy = view.Object.Copy();

					var newview = new ObjectView(copy);
					holderview.RoomView.AddSubview(newview);
					holderview.RoomView.Room.AddObject(copy);

					holderview.Hold(newview, "pizza");
					view.Object.State = "";
					view.UpdateImage();


					view.RoomView.PlaySoundMustFinish("take-pizza", false);
				}
			}

			return false;
		}
		public static bool Pizzapie(FakeTouch touch)
		{
			var view = (ObjectView)touch.View;


			// Only a pie whose State is the empty string is handled; a null or any other state
			// returns true.
			if (view.Object.State == null || !view.Object.State.IsEqualToString(""))
			{
				// no pizzapie
				return true;
			}


			if (touch.Phase == UITouchPhase.Ended || touch.Phase == UITouchPhase.Cancelled)
			{
				ObjectView objectview = null;

				view.Object.StopMoving();




				// Checks trays 3, 2 and 1 in that order and gives the pie to the first whose
				// "pizzatray" item has a count of 0. Each named tray view must exist. If none
				// qualifies, the pie goes back through the pizza peel.
				foreach (string ss in new string[] { "pizza tray 3", "pizza tray 2", "pizza tray 1" })
				{
					var available = view.RoomView.FindObjectViewWithName(ss);
					var pizzatray = available.Object.GetObjectOn("pizzatray");
					if (pizzatray != null)
					{
						if (pizzatray.Value("pizzacount") == 0)
						{
							objectview = available;
						}
					}

					if (objectview != null)
					{
						Interactions.Pizza_tray(view, objectview);
						return true;
					}
				}

				var pizzapeel = view.RoomView.FindObjectViewWithName("pizza peel");

				Interactions.Remove_pizza_from_oven(view, pizzapeel);
				return true;
			}
			return false;
		}
		/// <summary>
		/// Drags the pizza peel, lifting it 20 pixels on touch-down. While it is rotated or behind
		/// the glass, its movement is limited. On release it goes back to its shelf.
		/// </summary>
		public static bool Pizza_peel(FakeTouch touch)
		{
			var view = (ObjectView)touch.View;

			if (touch.Phase == UITouchPhase.Began)
			{
				view.StartMoving();

				view.Center = new CCPoint(view.Center.X, view.Center.Y - 20);

				return true;

			}

			if (touch.Phase == UITouchPhase.Moved)
			{
				CCPoint pos = touch.LocationInView(view.RoomView);
				CCPoint prev = touch.PreviousLocationInView(view.RoomView);
				var deltay = pos.Y - prev.Y;
				var deltax = pos.X - prev.X;
				view.Object.Vector_x = deltax;
				view.Object.Vector_y = deltay;
				// While rotated, moves up are blocked at or above Y 190 and moves left at or below
				// X 1410, checked both by delta and by finger position.
				if (view.Rotation != 0)
				{



					if (deltay < 0 && view.Center.Y < 170 + 20)
					{
						deltay = 0;
					}

					if (pos.Y < view.Center.Y && view.Center.Y <= (170 + 20))
					{
						deltay = 0;
					}

					if (deltax < 0 && view.Center.X < 1500 - 90)
					{
						deltax = 0;
					}

					if (pos.X < view.Center.X && view.Center.X <= (1500 - 90))
					{
						deltax = 0;
					}

				}
				// Behind the glass, moves down stop at Y 320 and moves left at X 1650. Motion is
				// also zeroed when the finger is more than 40 below the center at Y 320 or more,
				// or left of center plus 80 at X 1650 or less.
				if (view.Object.Bool("behindglass"))
				{
					if (deltay > 0 && view.Center.Y > 320)
					{
						deltay = 0;
					}

					if (pos.Y > view.Center.Y + 40 && view.Center.Y >= 320)
					{
						deltay = 0;
					}

					if (deltax < 0 && view.Center.X < 1650)
					{
						deltax = 0;
					}

					if (pos.X < view.Center.X + 80 && view.Center.X <= 1650)
					{
						deltax = 0;
					}
				}

				view.Center = new CCPoint(view.Center.X + deltax, view.Center.Y + deltay);

				return true;
			}
			if (touch.Phase == UITouchPhase.Cancelled || touch.Phase == UITouchPhase.Ended)
			{
				ObjectView shelfObjView = view.RoomView.FindObjectViewWithName("peel shelf");

				// Release puts the peel in the "peelshelf" slot of the "peel shelf" view and
				// animates it to rotation 0, scale 1 and center (150, 0).
				shelfObjView.Hold(view, "peelshelf");

				view.Object.StopMoving();
				DHView.Animate(.4, () =>
				{
					view.Rotation = 0.0f;
					view.Scale = 1.0f;
					view.Center = new CCPoint(150, 0);
					view.Object.Center = view.Center; // to stop jumps?
				});
				return true;

			}



			return true;
		}
	}
}
