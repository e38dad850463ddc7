/*
 * Static handlers for interactions between school and household objects. Each takes the views
 * involved in a drag or contact and either rejects it by returning false or changes the objects'
 * keyed values, position state, holding slots and view geometry. The *_test methods check only
 * DHObject types and flags. The plain methods act on views and are called repeatedly while an
 * interaction lasts, so state such as "full", "chemicals", "tipped" and "eattimer" builds up
 * across calls. The *_stop methods undo what a running handler left behind, such as a tilt or a
 * background sound; Pour_into_cup keeps the cup in a temp slot so its stop method can find it.
 */
using System;
using Claunia.PropertyList;
using System.Collections.Generic;
using System.Reflection;
using CocosSharp;
using ExtensionMethods;
using Box2D.Dynamics;
using Box2D.Dynamics.Contacts;
namespace BriroVia
{
	[Obfuscation(Exclude=true, ApplyToMembers=true)]
	public partial class Interactions
	{

		/// <summary>
		/// Passes a quarter of the contact impulse to PlaySound, so an impulse of 8 becomes 2.
		/// </summary>
		public static void Cradle_ball(ObjectView ball, b2Contact contact, float impulse)
		{
			ball.PlaySound (impulse / 4);
		}

		/// <summary>
		/// The "baghook" slot holds one bag at a time. If anything already hangs there, the first
		/// item is dropped and eased back to its object's position before the new bag is hung. The
		/// method always returns true.
		/// </summary>
		public static bool Hang_schoolbag(ObjectView bag, ObjectView hook) 
		{
			NSArray bag_on_hook = (NSArray)hook.Object.GetObjectsOn ("baghook");
			if (bag_on_hook != null &&
			    bag_on_hook.Count > 0) {
				DHObject ob = (DHObject)bag_on_hook [0];
				ObjectView dropper = hook.FindObjectView (ob);
				hook.Drop (dropper);
				// The dropped object is placed first, so the 0.1 s animation can move the view to
				// the object's new center and clear its transform.
				dropper.Object.PlaceAtMinz (dropper.Center, 0f);
				DHView.Animate (0.1, () => {
					dropper.Center = dropper.Object.Center;  
					dropper.SetIdentityTransform ();
				});
			}
			hook.Hold (bag, "baghook");
			return true;
		}

		/// <summary>
		/// Runs once per frame while a flask is over a beaker. Each call adds 0.2 to "full" and to
		/// the flask chemical's entry, tilts the flask and blends its colour into the beaker's
		/// liquid.
		/// </summary>
		public static bool Fill_beaker(ObjectView beaker, ObjectView chemical_flask)
		{
			var beakerY = beaker.RoomView.ConvertPointFromView(beaker.Center, beaker.Superview).Y;
			var bottleY = beaker.RoomView.ConvertPointFromView(chemical_flask.Center, chemical_flask.superview).Y;
			// Rejects the pour when the beaker's Y in room coordinates is smaller than the flask's
			// Y.
			if (beakerY < bottleY) {
				return false;
			}

			float full = beaker.Object.Value("full");
			// The check happens before adding 0.2, so filling stops just past 80: a beaker at 80.0
			// passes once more and ends at 80.2.
			if (full > 80) {
				return false;	//your done mate
			}
			//fill it up
			ObjectView chem;
			// A flask with no child view gets a 1x1 "dummy" object held in its "dummy" slot, which
			// then carries the pouring sound. Later calls reuse Subviews[0], and Fill_beaker_stop
			// stops the sound on that same first subview.
			if (chemical_flask.Subviews.Count == 0) {
				NSDictionary dict = new NSDictionary ();
				dict.SetObjectForKey ("dummy", "name");
				dict.SetObjectForKey (NSNumber.Wrap (1), "w");
				dict.SetObjectForKey (NSNumber.Wrap (1), "h");
				DHObject dummy = new DHObject (dict, chemical_flask.Object.Room);
				chem = new ObjectView (dummy);
				chemical_flask.Hold (chem, "dummy");
			} else {
				chem = (ObjectView)chemical_flask.Subviews [0];
			}
			chem.PlayBackgroundSound ("pouring.wav");
			//rotate bottle
			if (beaker.RoomView.ConvertPointFromView(beaker.Center, beaker.Superview).X > beaker.RoomView.ConvertPointFromView(chemical_flask.Center, chemical_flask.Superview).X) {
				if (chemical_flask.Rotation < 50) {
					chemical_flask.Rotation += 2;
				}
			} else {
				if (chemical_flask.Rotation > -50) {
					chemical_flask.Rotation -= 2;
				}
			}

			double add = 0.2;
			string cc = chemical_flask.Object.StringValue ("chemical");
			// Expects the beaker's "chemicals" dictionary to already have an entry for the flask's
			// "chemical" string.
			NSDictionary chemicals = (NSDictionary)beaker.Object.ObjectValue ("chemicals");
			double c = chemicals [cc].DoubleValue ();
			c += add;
			chemicals [cc] = NSNumber.Wrap (c);

			//slurp

			ObjectView slurp = beaker;
			if (full > 99) {
				full = 99;
			}

			//add color to liquid
			float r = 0;
			float g = 0;
			float b = 0;
			float alpha = 1;
			if (cc != null) {
				if (cc.IsEqualToString ("red")) {
					r = 1; g = 0; b = 1;
				} else if (cc.IsEqualToString ("green")) {
					r = 0.76f; g = 1; b = 0.29f;
				} else if (cc.IsEqualToString ("cc")) {
					r = 0.29f; g = 0.87f; b = 1;
				} else if (cc.IsEqualToString ("dd")) {
					r = 0.19f; g = 0.77f; b = 0.8f; alpha = 0.4f;
				} else if (cc.IsEqualToString ("a")) {
					r = 0.75f; g = 1; b = 0.5f; alpha = 0.6f;
				} else if (cc.IsEqualToString ("b")) {
					r = 0.7f; g = 0.12f; b = 0.8f; alpha = 0.4f;
				} else if (cc.IsEqualToString ("c")) {
					r = 0.99f; g = 0.8f; b = 0.5f;
				} else if (cc.IsEqualToString ("purple")) {
					r = 0.73f; g = 0.29f; b = 1;
				} else if (cc.IsEqualToString ("orange")) {
					r = 0.92f; g = 0.58f; b = 0.25f;
				} else if (cc.IsEqualToString ("d")) {
					r = 1; g = 0.1f; b = 0.7f;
				}
			}
			// The stored channels hold the complement of the chemical's colour; red 1 is stored as
			// 0.
			float rDiv = 1 - r;
			float gDiv = 1 - g;
			float bDiv= 1 - b;

			float cr = slurp.Object.Value ("slurpc");
			float cg = slurp.Object.Value ("slurpm");
			float cb = slurp.Object.Value ("slurpy");
			float ca = slurp.Object.Value ("slurpa");
			// A running average weighted by the current fill. With full 10, a stored channel of 0
			// and a complement of 1, the result is (0*10 + 1*0.4) / 10.2 ≈ 0.039. Alpha is blended
			// the same way but weighted by 0.2 instead of 0.4.
			cr = (float)(cr * full + rDiv * (add * 2)) / (float)(full + add);
			cg = (float)(cg * full + gDiv * (add * 2)) / (float)(full + add);
			cb = (float)(cb * full + bDiv * (add * 2)) / (float)(full + add);
			ca = (float)(ca * full + alpha * add) / (float)(full + add);

			slurp.Object.NumberValue("slurpc", cr);
			slurp.Object.NumberValue("slurpm", cg);
			slurp.Object.NumberValue("slurpy", cb);
			slurp.Object.NumberValue("slurpa", ca);

			// The fill is written back after blending, so the blend above used the level before
			// this pour.
			full += (float)add;
			if (full > 100) {
				full = 100;
			}
			slurp.Object.NumberValue ("full", full);

			return true;
		}


		/// <summary>
		/// Stops the sound on the flask's first child view, which is the view Fill_beaker played it
		/// on, then eases the flask upright over 0.2 s.
		/// </summary>
		public static bool Fill_beaker_stop(ObjectView Object)
		{
			if (Object.Subviews.Count != 0) {
				ObjectView chemical = (ObjectView)Object.Subviews [0];
				chemical.StopBackgroundSound ();
			}

			DHView.Animate (0.2, () => {
				Object.Rotation = 0;	
			});

			return true;
		}

		/// <summary>
		/// Drains the beaker 3 units per call while it rests unheld over the sink.
		/// </summary>
		public static bool Pour_beaker_in_sink(ObjectView sink, ObjectView beaker)
		{
			if (beaker.Object.held) {
				return false;
			}
			double pourspeed = 3;		//in percentage
			double full = beaker.Object.Value ("full");

			//do pouring anim
			beaker.Rotation = -(90 - (float)full);
			// Below 4 units the beaker only tilts; nothing more drains and no sound plays.
			if (full - pourspeed < 1) {
	
				return true;
			}

			RoomView roomView = beaker.RoomView;

			roomView.PlaySoundMustFinish("splash", true);

			NSDictionary chemicals = (NSDictionary)beaker.Object.ObjectValue ("chemicals");
			foreach(string key in new List<string>(chemicals.Keys)) {	//cause its a copy of the array
				double p = chemicals [key].DoubleValue ();
				// Each chemical loses its share of the 3 units, which keeps the mixture's
				// proportions. With full 60 and a chemical at 30, that chemical drops by 1.5 to
				// 28.5.
				p -= ( pourspeed * (p / full) );	//just minus chemicals
				chemicals [key] = NSNumber.Wrap (p);
			}
			beaker.Object.NumberValue ("full", full - pourspeed);

			return true;
		}

		public static bool Pour_beaker_in_sink_stop(ObjectView obj)
		{
			DHView.Animate (0.2, () => {
				obj.Rotation = 0;	
			});
			return true;
		}

		/// <summary>
		/// Erases the board along the segment from the eraser's previous position to its current
		/// one, both in board coordinates. The mop uses a fixed tip point in its own coordinates
		/// instead of its center.
		/// </summary>
		public static bool Erase(ObjectView boardView, ObjectView eraser)
		{
			ObjectView oscilloscope = boardView.RoomView.FindObjectViewWithName("oscilloscope");
			if(oscilloscope != null) {
				oscilloscope.Object.NumberValue("now", 10);
			}
			DHBlackboard board = (DHBlackboard)boardView.Object.ObjectValue ("board");
			//cause of dirty little mop with modified tipoff
			bool mop = eraser.Object.Name.IsEqualToString ("mop");
			CCPoint? last;
			CCPoint now = boardView.ConvertPointFromView (eraser.Center, eraser.Superview);
			if (mop) {
				now = boardView.ConvertPointFromView (new CCPoint (24, 190), eraser);
			}
			// With no stored location the segment starts and ends at the current point, so the
			// first call erases a single spot.
			if (!(eraser.Object.TempObject ("lastlocation") is CCPoint)) {
				last = now;
			} else {
				last = (CCPoint)eraser.Object.TempObject("lastlocation");
			}
			board.Erase(last.HasValue ? last.Value.X : 0, last.HasValue ? last.Value.Y : 0, now.X, now.Y);
			eraser.Object.TempObject("lastlocation", now);
			// The board image is pushed into the board view's first subview after every stroke.
			boardView.Subviews[0].Layer.Contents = board.CGImageRef();
			if (eraser.Object.Name.IsEqualToString ("mop")) {
				return true;
			}
			// Only non-mop erasers switch image; Erase_stop puts them back to the empty state.
			eraser.Object.Position_state = "erasing";
			eraser.UpdateImage();
			return true;
		}

		public static void Erase_stop(ObjectView eraser)
		{
			if (eraser.Object.Name.IsEqualToString ("mop")) {
				return;
			}
			eraser.Object.Position_state = "";
			eraser.UpdateImage();
		}

		/// <summary>
		/// Only "board eraser" items may use the sloped shelf slot.
		/// </summary>
		public static bool School_eraser_place_test(DHObject item, DHObject shelf)
		{
			if (item.IsType ("board eraser")) {
				return true;
			}

			return false;
		}

		/// <summary>
		/// Places the eraser on a slanted shelf. The X where it was dropped is kept, and Y is
		/// chosen so the item sits on the shelf's diagonal edge.
		/// </summary>
		public static bool School_eraser_place(ObjectView item, ObjectView shelf)
		{
			item.Object.Vector_x = 0;
			int shelfWidth = (int)shelf.Object.Width;
			float left = shelf.Object.Center.X - shelfWidth / 2;
			int clickedAt = (int)item.Object.Center.X;
			int bottom = (int)(shelf.Object.Center.Y + shelf.Object.Height / 2);
			// Example: a shelf at center (100, 50), 200 wide and 40 high, gives left 0 and bottom
			// 70. An item at x 50 then lands at y = 70 − 50/200·40 = 60.
			item.Object.Center = new CCPoint (clickedAt, bottom - ((clickedAt - left) / shelfWidth * shelf.Object.Height));
			item.Object.Z = shelf.Object.Z;
			item.UpdatePosition();
			item.Object.Position_state = "hanging";
			return true;
		}

		/// <summary>
		/// Same type rule as the sloped placement; the flat variant only changes the position
		/// state.
		/// </summary>
		public static bool School_eraser_place_flat_test(DHObject item, DHObject shelf)
		{
			if (item.IsType ("board eraser")) {
				return true;
			}

			return false;
		}

		public static bool School_eraser_place_flat(ObjectView item, ObjectView shelf)
		{
			item.Object.Position_state = "flat";
			return true;
		}

		/// <summary>
		/// Type and flag checks mirrored by School_put_in_bag. Items fixed to the room or marked
		/// not-for-locker are refused, as are bags sitting in a basket.
		/// </summary>
		public static bool School_put_in_bag_test(DHObject item, DHObject bag)
		{
			if (!item.IsType("product") && ! item.IsType("baggable")) {
				return false;
			}
			if (item.Bool ("not-for-locker")) {
				return false;
			}
			if (item.Bool ("fixed_to_room")) {
				return false;
			}
			if (bag.held && bag.held_by.IsType ("basket")) {
				return false;
			}
			if (item.Bool ("fixed_to_room")) {
				return false;
			}

			return true;
		}


		/// <summary>
		/// Puts an item into a bag when it is dropped over the bag's lower half, then fits it
		/// inside the bag's bounds. When the bag reaches its "fullcount" while a person carries it,
		/// that person leaves with it.
		/// </summary>
		public static bool School_put_in_bag(ObjectView item, ObjectView bag)
		{
			if (item.Object.Bool ("fixed_to_room")) {
				return false;
			}
			if (item.Object.Bool ("not-for-locker")) {
				return false;
			}
			if (item.Object.Bool ("fixed_to_room")) {
				return false;
			}


			// Wide items get a second try with the default image. If UpdateImage still leaves them
			// wider than 70, the old state and image are restored and the item is refused.
			if (item.Object.Width > 70) {
				string state = item.Object.Position_state.Copy();
				item.Object.Position_state = "";
				item.UpdateImage();
				if (item.Object.Width > 70) {
					item.Object.Position_state = state;
					item.UpdateImage();
					return false;
				}
			}
			if (bag.Object.held && bag.Object.held_by.IsType ("basket")) {
				return false;
			}

			// The item's center is converted into bag coordinates. It must not be above half the
			// bag's height and must be past the left margin, which is 10 for briefcases and 20
			// otherwise.
			CCPoint p = item.Center;
			CCPoint bp = item.Superview.ConvertPointToView(p, bag);
			if (bp.Y > bag.Object.Height / 2) {
				return false;
			}
			bool b = bag.Object.IsType ("briefcase");
			if (bp.X < (b ? 10 : 20)) {
				return false; //not over bag
			}
			bag.Hold (item, "schoolbag");
			if (item.Object.IsType ("clothes")) {
				item.Object.Position_state = "";
				item.UpdateImage();
			}
			// Clothes are clamped using their height as the horizontal extent, and other items
			// using their width. For a bag 200 wide, an item 60 wide and a margin of 20, X ends
			// between 50 and 169.
			item.Scale = 0.68f;
			if (item.Object.IsType ("clothes")) {
				if (item.Object.Center.X + item.Object.Height / 2 > bag.Object.Width - 1) {
					item.Object.Center = new CCPoint (bag.Object.Width - item.Object.Height / 2 - 1, 0);
				}
				if (item.Object.Center.X < (item.Object.Height / 2) + 20) {
					item.Object.Center = new CCPoint (item.Object.Height / 2 + 20, 0);
				}
			} else {
				if (item.Object.Center.X + item.Object.Width / 2 > bag.Object.Width - 1) {
					item.Object.Center = new CCPoint (bag.Object.Width - item.Object.Width / 2 - 1, 0);
				}
				if (item.Object.Center.X < item.Object.Width / 2 + (b ? 10 : 20)) {
					item.Object.Center = new CCPoint (item.Object.Width / 2 + (b ? 10 : 20), 0);
				}
			}
			item.RoomView.PlaySoundMustFinish ("paperbag", false);
			if (b) {
				item.Object.Center = new CCPoint (item.Object.Center.X, item.Object.Height / 2 + ((Utils.arc4random () % 4) - 4));	//put it towards the bottom
			} else {
				// For normal bags the item sinks lower the further right it sits. With X 60 and
				// height 40 it gets Y = 20 + (0..3) + 40 − 30, which is 30 to 33.
				item.Object.Center = new CCPoint (item.Object.Center.X, item.Object.Height / 2 + ((Utils.arc4random () % 4) + (40 - item.Object.Center.X / 2)));	//put it towards the bottom
			}
			if (item.Object.Height > 100) {
				item.Object.Center = new CCPoint (item.Object.Center.X, item.Object.Center.Y - 15);	//put it towards the bottom
			}
			// The scaled top edge is kept 10 below the bag's top.
			if (item.Object.Center.Y + item.Object.Height * ((CCNode)item).ScaleY / 2 > bag.Object.Height - 10) {	//10px of train width
				item.Object.Center = new CCPoint (item.Object.Center.X, bag.Object.Height - 10 - item.Object.Height * ((CCNode)item).ScaleY / 2);
			}
			item.UpdatePosition();
			// Triggers only when the bag is full, not moving, and held by a person.
			if (((NSArray)bag.Object.GetObjectsOn ("schoolbag")).Count >= bag.Object.Value ("fullcount")) {
				if ( ! bag.Object.Moving) {
					if (bag.Object.held) {
						if (bag.Object.held_by.IsType ("person")) {

							bag.UserInteractionEnabled = false;
							ObjectView person = bag.RoomView.FindObjectView (bag.Object.held_by);
							// Over 1.5 s the bag flies off to x 500, 600 higher, and turns 100
							// degrees. When the animation finishes, the carrier is removed from
							// this room, re-added to room 39, and re-attached to the room view if
							// it was detached.
							DHView.Animate(1.5, 0, UIViewAnimationOption.AllowUserInteraction | UIViewAnimationOption.CurveEaseIn, () => {	//moving for 1.5s
								person.Center = person.Object.Center = person.ConvertPointToView (person.Center, bag);
								person.Object.Center = person.ConvertPointFromView (person.Object.Center, bag);
								person.Center = person.Object.Center;
								bag.Object.PlaceAt (new CCPoint (500, bag.Object.Center.Y + 600));
								bag.Rotation = 100f;
								bag.Center = bag.Object.Center;
							}, (bool obj) => {
								person.Object.Room.RemoveObject(person.Object);
								person.RemoveFromSuperview();
								person.Object.PlaceAt(bag.Object.Center);
								DHHouse house = DHHouse.SharedDHHouse();
								DHRoom school = DHHouse.GetRoomWithId(39);	// school_outside: the school entrance, where a locked school redirects
								person.Object.Room = school;
								school.AddObject(person.Object);
								if (person.Superview == null) {
									bag.RoomView.AddSubview(person);
								}
							});
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Rejects people whose bottom edge is past the door's. Otherwise it pushes the person to Y
		/// 2000 before the regular Entrance checks run.
		/// </summary>
		public static bool Entrance_downstairs(ObjectView person, ObjectView door)	//exists for a weird reason
		{
			//its the downstairs exit
			if (CGRect.GetMaxY (person.Frame) > CGRect.GetMaxY (door.Frame)) {	//check if hes below the door
				return false;
			}
			person.Center = new CCPoint (person.Center.X, 2000);
			return Entrance (person, door);
		}

		/// <summary>
		/// Moves a person, wheelchair or car through a door to a neighbouring room. The target room
		/// is found by the door's up/right offsets. The view fades out when the local player holds
		/// it, and is removed at once otherwise.
		/// </summary>
		public static bool Entrance(ObjectView person, ObjectView door)	//entering a room through its door
		{
			if ( ! person.Object.IsType ("person") && ! person.Object.IsType("wheelchair") && ! person.Object.IsType("car")) {
				return false;
			}

			// A door linked by name through "entrance_door" must be open, if that object exists.
			DHObject doorObj = door.RoomView.Room.FindObjectWithName (door.Object.String ("entrance_door"));
			if (doorObj != null && ! doorObj.Open) {
				return false;
			}

			if (door.Hidden || door.Object.State.IsEqualToString("blocked") || door.Object.State.IsEqualToString ("icon")) {
				return false;
			}

			DHHouse house = DHHouse.SharedDHHouse ();
			int above = (int)door.Object.Value ("entrance_room_up");
			int above_abs = (int)door.Object.Value ("entrance_room_up_abs");
			int right = (int)door.Object.Value ("entrance_room_right");
			int right_abs = (int)door.Object.Value ("entrance_room_right_abs");
			// If either absolute coordinate is non-zero, both offsets are recomputed relative to
			// the current room. For example, absolute up 2 from a room at ground level 1 gives
			// above = 1.
			if (above_abs != 0 || right_abs != 0) {
				above = above_abs - door.Object.Room.RoomNumFromGround;
			}
			// Doors leading up or level require the person's bottom edge not to be past the
			// door's. Doors leading down require the person's midpoint to be past it, except for
			// cars.
			if (above >= 0 && CGRect.GetMaxY (person.Frame) > CGRect.GetMaxY (door.Frame)) {	//if up is 1 or 2 we want person to be at the bottom
				return false;
			}
			if (above < 0 && CGRect.GetMidY (person.Frame) < CGRect.GetMaxY (door.Frame) && ! person.Object.IsType ("car")) {
				return false;
			}
			if (above_abs != 0 || right_abs != 0) {
				right = right_abs - door.Object.Room.RoomNumFromLeft;
			}
			DHRoom room = house.GetRoomAlongRightUp (door.Object.Room, right, above);
			if (room.Access != null) {
				uint access = DHHouse.SHA (room.Access);
				char c = (char)new Random ().Next ('a', 'z');
				string s = c + room.Access;	//used only if someone explicitly sets an access string
				if (access != (  
					 Utils.Sha (s))) {
							Utils.Log ("Cannot move to " + room.ForApp);
							return false;
				}
			}

			int mx = (int)door.Object.Value ("entrance_offset");
			// A non-zero "entrance_offset" shifts arrival by 512 per step, but only when the
			// target room's width differs from the current one.
			mx *= 512;
			if (room.Width == person.RoomView.Room.Width) {	//not for outside
				mx = 0;
			}
			person.RoomView.Room.MoveObjectToRoom (person.Object, room);

			CCPoint ep = new CCPoint ( door.Object.Value ("entrance_x"), door.Object.Value ("entrance_y") - person.Object.Height / 2);

			// A positive entrance Y places the person's feet at the door's entrance point.
			// Otherwise X is jittered by −50..49 plus the offset, and Y lands between 650 and 749
			// minus half the height; cars go to a fixed 830.
			if (ep.Y > 0) {
				person.Object.Center = ep;
			} else {
				person.Object.Center = new CCPoint (person.Object.Center.X + mx + Utils.arc4random () % 100 - 50, 650 + Utils.arc4random () % 100 - person.Object.Height / 2);
				if (person.Object.IsType ("car")) {
					person.Object.Center = new CCPoint (person.Object.Center.X, 830 - person.Object.Height / 2);
				}
			}
			// Z follows the bottom edge so depth ordering matches the new position.
			person.Object.Z = person.Object.Center.Y + person.Object.Height/2;
			if (person.MPCisLocalTouch) {
				Animator.SharedAnimator.StopAnimatingRecursive (person);
				// The room change waits until the 0.3 s fade finishes, so the view is removed
				// before the controller switches rooms.
				DHView.Animate (0.3, () => {
					person.Alpha = 0.0f;
				}, (bool finished) => {
					person.RemoveFromSuperview ();
					DHHouse.Controller.GotoRoomOffset (room, (int)door.Object.Value ("entrance_offset"), false);
				});
			} else {
				person.RemoveFromSuperview ();	//not being grabbed by other mp player, remove from room
			}

			return true;
		}


		public static void TryOn_stop(ObjectView Object)
		{
			// Hands the end of a try-on to the view it is interacting with.
			ObjectView mirror = Object.InteractingWith;
			mirror.StopTryingOn(Object);
		}

		public static void Sitting_stop(ObjectView Object)
		{
			// Held objects keep their state; a released sitter goes back to "moving".
			if ( Object.Object.held) {
				return;
			}
			Object.Object.Position_state = "moving";
			Object.UpdateImage();
		}

		/// <summary>
		/// Seats a person only if its center, converted into swing coordinates, is inside the
		/// swing's "seat" rect.
		/// </summary>
		public static bool Swing(ObjectView person, ObjectView swing)
		{
			CCPoint p = person.Center;
			CCPoint bp = person.Superview.ConvertPointToView(p, swing);
			CGRect seat = swing.Object.GetRectFor ("seat").CGRectValue ();
			if ( ! CGRect.ContainsPoint (seat, bp)) {
				return false;
			}
			DHObject seatOb = swing.Object.GetObjectOn ("seat");
			// The current occupant stops moving and loses its "inswing" flag before the new person
			// takes the slot.
			if (seatOb != null) {		//remove from list
				seatOb.StopMoving ();
				seatOb.BoolValue ("inswing", false);
			}
			swing.Hold (person, "seat");
			person.Object.BoolValue ("inswing", true);
			person.Center = new CCPoint (CGRect.GetMidX (seat), CGRect.GetMidY (seat));
			person.Object.Center = person.Center;
			swing.Object.StopMoving ();
			// "seatangle" is stored in radians and turned into degrees, so 0.5 becomes about 28.6.
			person.Rotation = (float)(swing.Object.Value ("seatangle") * 180f / Math.PI);
			person.Object.BoolValue ("transparency_hitbox", false);	//so that you can see yourself in the transparency _animation
			return true;
		}

		/// <summary>
		/// Tips the food container on first contact, then pours a burst of particles each time its
		/// vertical velocity flips from positive to negative while tipped.
		/// </summary>
		public static bool Fishfoodpour(ObjectView obj, ObjectView subject)
		{
			ObjectView fish = subject;
			if (fish == null) {
				return false;
			}

			ParticleEmitter fish_food_particles = null;
			// The last ParticleEmitter among the subject's children is used.
			foreach (DHView v in fish.Subviews) {
				if (v is ParticleEmitter) {
					fish_food_particles = (ParticleEmitter)v;
				}
			}
		
			if (!obj.Object.Bool ("tipped") && !obj.Object.Bool ("tipping")) {	//if you just held it, we need to tip it back
				DHView.Animate(0.3, 0, UIViewAnimationOption.AllowUserInteraction, () => {
					obj.Scale = 1.2f;
					obj.Rotation = -135;
				}, (bool finished) => {
					obj.Object.BoolValue ("tipped", true);
					obj.Object.BoolValue ("tipping", false);
				});
				// "tipping" is set right away so later calls don't restart the 0.3 s tip; the
				// completion then swaps it for "tipped".
				obj.Object.BoolValue ("tipping", true);
			}
			if (obj.Object.Bool ("tipped") && obj.Object.Vector_y < 0 && obj.Object.Value ("lastvectory") > 0)	//vector_y reaches 0 when at end of a parabolic arc, and lastvectory was > 0 before that
			{
				//pour food
				CCPoint p = obj.ConvertPointToView (new CCPoint (obj.Object.Width / 2, 0), subject);
				fish_food_particles.StartAtParticle (p, typeof(FishfoodParticle), DHHouse.DeviceType() == DeviceType.iPhone ? 2 : 5, DHHouse.DeviceType() == DeviceType.iPhone ? 2 : 5, null);
				obj.PlaySound(-1);
				fish_food_particles.Start();
				fish_food_particles.UpdateParticles(0);
				fish_food_particles.Stop();
				// Records when the fish was last fed.
				obj.RoomView.FindObjectViewWithName("fish").Object.ObjectValue ("food", DateTime.UtcNow);
			}

			obj.Object.ValueValue ("lastvectory", obj.Object.Vector_y);
			return true;
		}

		/// <summary>
		/// Clears both tip flags, and eases the container upright only if it actually rotated.
		/// </summary>
		public static bool Fishfoodpour_stop(ObjectView obj)
		{
			ObjectView fish = obj.InteractingWith;
			if (fish == null) {
				return false;
			}
			obj.Object.BoolValue ("tipped", false);
			obj.Object.BoolValue ("tipping", false);
			if (obj.Rotation == 0) {	//haven't tipped yet
				return false;
			}
			DHView.Animate (0.3, 0, UIViewAnimationOption.AllowUserInteraction, () => {
				obj.Rotation = 0;
			});
			return true;
		}

		/// <summary>
		/// Swaps CDs. The new one is moved under the stereo, with its position converted first so
		/// it doesn't jump on screen, and slides into the slot over 1.2 s. The old one, found by
		/// the name stored in "cd", goes back to the room view with an X jitter of −60..59.
		/// </summary>
		public static bool Changecd(ObjectView newcd, ObjectView stereo)
		{
			if ( ! newcd.Object.IsType ("cd")) {
				return false;
			}
			newcd.Center = newcd.Superview.ConvertPointToView (newcd.Center, stereo);
			stereo.AddSubview (newcd);
			stereo.Object.BoolValue ("playing", true);
			Animations.Stereo(stereo);
			DHView.Animate(1.2, 0, UIViewAnimationOption.AllowUserInteraction | UIViewAnimationOption.CurveLinear, () => {
				newcd.Center = new CCPoint (stereo.Object.Width / 2, -20);
			}, (bool finished) => {
				Animations.Stereo(stereo);
			});
			newcd.UserInteractionEnabled = false;
			ObjectView oldcd = stereo.RoomView.FindObjectViewWithName (stereo.Object.String ("cd"));
			oldcd.UserInteractionEnabled = true;
			oldcd.Center = stereo.RoomView.ConvertPointFromView (oldcd.Center, stereo);
			stereo.RoomView.AddSubview (oldcd);
			// Stores the new disc's name so the next swap can find it.
			stereo.Object.StringValue("cd", newcd.Object.Name);
			oldcd.Object.PlaceAt(new CCPoint(oldcd.Center.X + Utils.arc4random() % 120 - 60, oldcd.Center.Y));
			oldcd.UpdatePosition();
			return true;
		}


		/// <summary>
		/// Only flowers are accepted; they go into the vase's "seat" slot and switch to their
		/// "held" image.
		/// </summary>
		public static bool Vase(ObjectView xobject, ObjectView subject)
		{
			if ( ! xobject.Object.IsType ("flower")) {
				return false;
			}
			subject.Hold (xobject, "seat");
			subject.Object.StopMoving ();
			xobject.Object.Position_state = "held";
			xobject.UpdateImage();
			subject.PlaySound (-1);
			xobject.UpdatePosition ();
			xobject.Layer.ZPosition = 1;	//to show stems and leaves
			return true;
		}

		/// <summary>
		/// One bite per call. Rejects fast-moving or blocked food and food that doesn't touch the
		/// mouth. Containers and tools are resolved to the actual food, and the method waits for
		/// the eater's previous sound to end. Food then steps through "eaten1", "eaten2" and so on
		/// until the last stage destroys or resets it.
		/// </summary>
		public static bool Eat(ObjectView person, ObjectView food)
		{
			if (food.Object.MovingSpeed () > 80) {	//moving too fast
				return false;
			}
			if ( (food.Object.IsType ("cup")) && ! food.Object.IsType ("slurpee_cup") && food.Object.State.IsEqualToString("")) {
				return false;	//has no slurpieness
			}
			if (food.Object.held && food.Object.held_by.IsType ("tray")) {
				return false;
			}
			if (food.Object.Bool ("dont_eat")) {
				return false;
			}
			if (person.Object.GetObjectOn ("mask") != null) {
				return false;
			}

			// The mouth is a 2x2 rect at "mouthy", which defaults to 65 when unset.
			int mouthY = (int)person.Object.Value ("mouthy");
			if (mouthY == 0) {
				mouthY = 65;
			}
			CGRect mouth = CGRect.Make (person.Object.Width / 2 - 1, mouthY, 2, 2);
			// Dogs get a taller strip over the lower half of the body, placed at one third or two
			// thirds of the width depending on "faceleft".
			if (person.Object.IsType ("dog")) {
				if (person.Object.Position_state.IsEqualToString ("sleep")) {
					return false;
				}
				//increase mouth for bigger animals
				if (person.Object.Bool ("faceleft")) {
					mouth = CGRect.Make (person.Object.Width / 3, person.Object.Height / 2, 5, person.Object.Height / 2);
				} else {
					mouth = CGRect.Make (person.Object.Width / 3 * 2, person.Object.Height / 2, 5, person.Object.Height / 2);
				}
			}
			CGRect foodRect = food.Superview.ConvertRectToView (food.Frame, person);
			if (!CGRect.IntersectsRect(foodRect, mouth)) {
				return false;
			}
			// A straw counts as its slurpee cup only while that cup holds it.
			if (food.Object.Name.IsEqualToString ("straw")) {	//asume its in the slurp
				if (food.Object.Held && food.Object.held_by.IsType ("slurpee_cup")) {
					food = (ObjectView)food.Superview;
				} else {
					return false;
				}
			}
			// Each sip takes 1 from "full"; below 1 the cup is refused.
			if (food.Object.IsType ("slurpee_cup")) {
				float full = food.Object.Value ("full");
				if (full < 1) {
					return false;
				}
				full--;	//drink out of slurpee

				if (full < 0) {
					full = 0;
				}
				food.Object.ValueValue ("full", full);


			}
			if (food.Object.IsType ("cone")) {
				NSArray cones = (NSArray)food.Object.GetObjectsOn ("cone");
				if (cones.Count > 0) {
					return false;		//has in it
				}
			}
			// Cutlery needs a fork on it and allows one bite every 3 s, tracked in "eattimer". The
			// food becomes the first child view.
			if (food.Object.IsType ("cutlery")) {	//this is the container, fork is the utensil
				NSArray utensil = (NSArray)food.Object.GetObjectsOn ("fork");
				if (utensil == null || utensil.Count == 0) {
					return false;
				}
				DateTime now = DateTime.UtcNow;
				if (food.Object.ObjectValue ("eattimer") is NSDate) {
					if (now.Subtract (((NSDate)food.Object.ObjectValue ("eattimer")).Date).TotalSeconds < 3) {
						return false;
					}
				}
				food.Object.ObjectValue ("eattimer", DateTime.UtcNow);
				food = (ObjectView)food.Subviews [0];
			}
			// Plates follow the same 3 s rule and hand over their first child.
			if (food.Object.IsType ("plate")) {	//plate is override
				if (food.Subviews.Count == 0) {
					return false;
				}
				DateTime now = DateTime.UtcNow;
				if (food.Object.ObjectValue ("eattimer") is NSDate) {
					if (now.Subtract (((NSDate)food.Object.ObjectValue ("eattimer")).Date).TotalSeconds < 3) {
						return false;
					}
				}
				food.Object.ObjectValue ("eattimer", DateTime.UtcNow);
				food = (ObjectView)food.Subviews [0];
			}
			// A spatula must be slower than 30 and carry something in its "seat" slot, which
			// becomes the food.
			if (food.Object.IsType ("spatula")) {	//spatula is override
				if (food.Object.MovingSpeed () > 30) {
					return false;
				}
				DHObject ing = food.Object.GetObjectOn ("seat");
				if (ing == null) {
					return false;
				}
				food = food.FindObjectView (ing);
			}
			// Only the last scoop on the cone's "cone" list can be eaten.
			if (food.Object.IsType ("icecream-ball")) {
				ObjectView cone = (ObjectView)food.Superview;
				NSArray cones = (NSArray)cone.Object.GetObjectsOn ("cone");
				DHObject lastIcecream = (DHObject)cones.LastObject ();
				if (lastIcecream != food.Object) {
					return false;
				}
			}

			// While the eater's sound plays, the bite is refused, which paces eating by sound
			// length.
			if (!person.SoundPlaying) {
				//change food state

				if (!food.Object.IsType ("slurpee_cup")) {
					if (food.Object.IsType ("cup")) {
						food.Object.State = "";
					} else {
						int s = (int)food.Object.Value ("eaten-states");
						// "eaten-states" defaults to 3. A state starting with "eaten3" (for
						// example "eaten3apple") is the final bite.
						if (s == 0) {
							s = 3;
						}
						if (food.Object.State.Length > 5 && food.Object.State.Substring (0, 6).IsEqualToString ("eaten" + s.ToString ())) {
							if (food.Object.Bool ("dont_eat_everything")) {
								return false;
							}

							person.ChangeSound (food.Object.SoundFile); //needed cause we mightve picked no. 3 so it needs d omnom sound no.3
							person.Object.BoolValue ("sound_must_finish", true);
							person.Object.BoolValue ("sound-wait", true);
							person.PlaySound (-1);
							bool reset_items = Utils.GetBoolPref ("reset_items");
							if (food.Object.GetHolderOfType ("person") != null) {
								food.Object.GetHolderOfType ("person").NeedsFetcherUpdate = true;	//to update on mp
							}
							// Resets the item only when the item flag and the "reset_items"
							// preference are both true; otherwise it is moved off-screen and
							// destroyed.
							if (food.Object.Bool ("reset_when_eaten") & reset_items) {
								food.Reset ();
							} else {
								if (food.Object.Held && food.Object.Held_by.IsType ("spatula")) {
									food.Object.Held_by.BoolValue ("infront", false);
								}
								Animator.SharedAnimator.StopAnimating (food);	//if this is an animal
								food.Center = new CCPoint(500, 0);	//otherwise eaten animals will become visible again after reset
								food.Destroy ();
							}
								person.Object.UpdateHunger (food.Object);
							return true;
						} else if ( ! food.Object.Bool ("dont_consume")) {
							// Raises the stage digit, so "eaten1apple" becomes "eaten2apple", and
							// a state without the prefix gets "eaten1" added in front. Items
							// marked "dont_consume" keep their state.
							if (food.Object.State.Length > 5 && food.Object.State.Substring (0, 5).IsEqualToString ("eaten")) {
								int wg = int.Parse (food.Object.State.Substring (5, 1));
								wg++;
								food.Object.State = "eaten" + wg.ToString () + food.Object.State.Substring (6);
							} else {
								food.Object.State = "eaten1" + food.Object.State;

							}
						}
					}
				}
				food.UpdateImage ();
				if (food.Object.IsType ("bowl")) {
					if (food.Object.State.Contains ("soup")) {
						food.ChangeSound ("sip-gulp");
					} else {
						food.ChangeSound ("omnom");
					}
				}
				person.ChangeSound (food.Object.SoundFile);
				person.Object.BoolValue ("sound_must_finish", true);
				person.Object.BoolValue ("sound-wait", true);
				person.PlaySound (-1);
				if (food.Object.GetHolderOfType ("person") != null) {
					food.Object.GetHolderOfType ("person").NeedsFetcherUpdate = true;	//to update on mp
				}

			} else {
				return false;
			}
			person.Object.UpdateHunger (food.Object);
			return true;
		}


		/// <summary>
		/// Continuous pour from a bottle into a cup until the cup passes 98. The first call tilts
		/// the bottle ±40 toward the cup, starts the sound and stores the cup in temp "cup"; every
		/// call hands the fill step to Animations.Ic_slurpee_fillFrom.
		/// </summary>
		public static bool Pour_into_cup(ObjectView bottle, ObjectView cup)
		{
			if (cup.Object.Value ("full") > 98) {
				return false;
			}
			if ( bottle.Object.Held && ! bottle.Object.Held_by.IsType("person")) {
				return false;
			}
			// The spout is the bottle's top-center, 5 down, in cup coordinates. An unheld bottle
			// pours only when that point is at X 0 or more.
			CCPoint p = cup.ConvertPointFromView (new CCPoint (bottle.Object.Width / 2, 5), bottle);	//point where stuff comes out of bootle

			if ( ! bottle.Object.Held && p.X < 0) {
				return false;	//only pour if your holding the bottle
			}
			if ( ! bottle.Object.Bool ("on")) {
				DHView.Animate (0.2, () => {
					if (p.X > 0) {
						bottle.Rotation = -40;
					} else {
						bottle.Rotation = 40;
					}
				});
				bottle.Object.BoolValue ("on", true);		//turn bottle on
				cup.PlayBackgroundSound ("pour.wav");
				bottle.Object.TempObject ("cup", cup);
			}
			Animations.Ic_slurpee_fillFrom(cup, bottle);
			return true;
		}

		/// <summary>
		/// Turns the bottle off and eases it upright. It then stops the sound on the cup saved by
		/// Pour_into_cup, if one was stored.
		/// </summary>
		public static void Pour_into_cup_stop(ObjectView bottle)
		{
			bottle.Object.BoolValue ("on", false);
			DHView.Animate (0.2, () => {
				bottle.Rotation = 0;	
			});
			ObjectView cup = (ObjectView)bottle.Object.TempObject ("cup");
			if (cup != null) {
				cup.StopBackgroundSound ();
			}
		}
	}
}
