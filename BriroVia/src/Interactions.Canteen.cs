/*
 * Static handlers decide what happens when one room object meets another: each takes the acting
 * ObjectView and a target, checks type, named state flags and geometry, and on success reparents
 * the object with Hold, repositions it and plays a sound. The _test variants read only the
 * DHObject models and change nothing. The _stop variants take a single view and undo or settle
 * what the matching handler set. Handlers share state through string-keyed values on the models,
 * such as "infront" and "dugin" (written by Scoop_food_stop, read by Scoop_food, cleared by
 * Food_on_plate) and "writing" on books. Most return true once they act, but several, such as
 * Fork_food, Floor_test and both slide rides, return false even after moving or reparenting the
 * object.
 */
using System;
using CocosSharp;
using ExtensionMethods;

using Claunia.PropertyList;

namespace BriroVia
{
	[System.Reflection.Obfuscation (Exclude = true, ApplyToMembers = true)]
	public partial class Interactions
	{
		/// <summary>
		/// Accepts only "plate" objects, reparents them into the holder's "platestack" slot, then
		/// copies the view center into the model so the stored position matches where the plate was
		/// dropped.
		/// </summary>
		public static bool Return_plate(ObjectView tray, ObjectView holder)
		{
			if (!tray.Object.IsType ("plate"))
				return false;
			holder.Hold (tray, "platestack");
			tray.Object.Center = tray.Center;
			// The count is read after Hold, so it includes this plate; with three or more plates
			// the stack sound plays and must finish, otherwise the ordinary drop sound plays.
			if (((NSArray)holder.Object.GetObjectsOn ("platestack")).Count > 2)
				tray.RoomView.PlaySoundMustFinish ("platestack", false);
			else
				tray.PlayDropSound ();
			return true;
		}

		public static bool Return_cup(ObjectView cup, ObjectView holder)
		{
			if (!cup.Object.IsType ("slurpee_cup"))
				return false;
			// Cups whose "full" value is above 1 are refused, so full = 2 stays out while 0 or 1
			// is stacked.
			if (cup.Object.Value ("full") > 1)
				return false;
			holder.Hold (cup, "cupstack");
			cup.Object.Center = cup.Center;
			// Position state changes before UpdateImage so the image is picked for the stacked
			// pose.
			cup.Object.Position_state = "stacked";
			cup.UpdateImage ();
			return true;
		}

		/// <summary>
		/// Model-only check: any spatula passes, whatever the subject is.
		/// </summary>
		public static bool Spatula_rest_test(DHObject Object, DHObject subject)
		{
			if (!Object.IsType ("spatula"))
				return false;
			return true;
		}

		public static bool Spatula_rest(ObjectView Object, ObjectView subject)
		{
			if (!Object.Object.IsType ("spatula"))
				return false;
			Object.Object.Position_state = "infood";
			// Adds a random offset from arc4random() % 5 to Y; a raw value of 13 shifts it by 3.
			// The rotation below works the same way with % 10.
			Object.Center = new CCPoint (Object.Center.X, Object.Center.Y + Utils.arc4random () % 5);
			Object.Rotation = Utils.arc4random () % 10;
			subject.RoomView.PlaySoundMustFinish ("dropsquelch", false);
			Object.UpdateImage ();
			return true;
		}

		/// <summary>
		/// Ends a scoop gesture. If the spatula still carries a scoop subview, "infront" is set so
		/// Scoop_food refuses new scoops until Food_on_plate clears it.
		/// </summary>
		public static bool Scoop_food_stop(ObjectView Object)
		{
			if (Object.Subviews.Count > 0)
				Object.Object.BoolValue ("infront", true);
			Object.Object.BoolValue ("dugin", false);
			return true;
		}

		public static bool Scoop_food(ObjectView spatula, ObjectView subject)
		{
			// Converts the spatula's origin into the food's coordinate space; a negative X means
			// the origin lies left of the food's origin, and the pair is rejected.
			if (spatula.ConvertPointToView (new CCPoint (0, 0), subject).X < 0)
				return false;
			if (spatula.Object.Bool ("infront"))
				return false;
			// While "dugin" is false the call succeeds without scooping, so the interaction stays
			// live.
			if (!spatula.Object.Bool ("dugin"))
				return true;
			// A scoop is only made while Vector_y is in (0, 8]; 3 scoops, while 0 or 9 returns
			// true with nothing made.
			if (spatula.Object.Vector_y <= 0 || spatula.Object.Vector_y > 8)
				return true;
			// The spatula must be empty, so it never carries more than one scoop at a time.
			if (spatula.Subviews.Count == 0)
			{
				// Builds the scoop's model data. Name and image come from the food's "food"
				// string, so "peas" gives "food-scoop-peas" and "serving-peas.png".
				// SetObjectForKey takes the value first and the key second.
				NSDictionary dict = new NSDictionary ();
				dict.SetObjectForKey ("food-scoop-" + subject.Object.String ("food"), "name");
				dict.SetObjectForKey ("food-scoop", "type");
				dict.SetObjectForKey ("serving-" + subject.Object.String ("food") + ".png", "image");
				dict.SetObjectForKey ("ice-cream-eat", "sound");
				dict.SetValueForKey (NSObject.Wrap(true), "rubbish");
				dict.SetValueForKey (NSObject.Wrap(true), "ignore_touch");
				dict.SetValueForKey (NSObject.Wrap(true), "sound-wait");
				dict.SetValueForKey (NSObject.Wrap(true), "sound_must_finish");
				dict.SetValueForKey (NSObject.Wrap(-10L), "x");
				dict.SetValueForKey (NSObject.Wrap(-10L), "y");
				// The scoop model is created in the spatula's room and added to that room before
				// its view exists.
				DHObject scoop = new DHObject (dict, spatula.Object.Room);
				scoop.State = "eaten3";
				spatula.Object.Room.AddObject (scoop);
				scoop.StringValue ("food", subject.Object.String ("food"));

				ObjectView scoopView = new ObjectView (scoop);
				spatula.RoomView.AddSubview (scoopView);
				// The point (8, Height - 4) in the spatula's space is converted into room
				// coordinates for the new view's center, then the spatula holds the scoop in its
				// "seat" slot.
				scoopView.Center = spatula.RoomView.ConvertPointFromView (new CCPoint (8, spatula.Object.Height - 4), spatula);
				spatula.Hold (scoopView, "seat");
				spatula.UpdateImage ();
				scoopView.UpdatePosition ();

				spatula.Object.BoolValue ("scooped", true);
				subject.RoomView.PlaySoundMustFinish (subject.Object.String ("noise"), false);
			} 
			return true;
		}

		/// <summary>
		/// Transfers a carried scoop onto a plate. Every check below must pass, and any failure
		/// leaves both objects untouched.
		/// </summary>
		public static bool Food_on_plate(ObjectView plate, ObjectView spatula)
		{
			if (spatula.Subviews.Count == 0)
				return false;
			if (!plate.Object.IsType ("plate"))
				return false;
			if (plate.Object.Position_state.IsEqualToString ("stand"))
				return false;
			// Another plate held in this plate's "plate" slot blocks serving onto it.
			var c = plate.Object.Holding?["plate"] as NSArray;
			if (c != null && c.Count > 0)
				return false;
			// The first empty slot among food1 to food4 wins. If food1 is filled and food2 is
			// empty, the holder is "food2"; if all four are filled, nothing is served.
			string holder = null;
			var b = plate.Object.Holding?.ObjectForKey ("food1") as NSArray;
			if (b == null || b.Count == 0)
				holder = "food1";
			if (holder == null)
			{
				b = plate.Object.Holding?.ObjectForKey ("food2") as NSArray;
				if (b == null || b.Count == 0)
					holder = "food2";
			}
			if (holder == null)
			{
				b = plate.Object.Holding?.ObjectForKey ("food3") as NSArray;
				if (b == null || b.Count == 0)
					holder = "food3";
			}
			if (holder == null)
			{
				b = plate.Object.Holding?.ObjectForKey ("food4") as NSArray;
				if (b == null || b.Count == 0)
					holder = "food4";
			}
			if (holder == null)
				return false;

			if (!plate.UserInteractionEnabled)
				return false;

			if (plate.Subviews.Count > 3)
				return false;
			// Spatula speed must be at most 200 and Vector_y at least 1.
			if (spatula.Object.MovingSpeed () > 200)
				return false;
			if (spatula.Object.Vector_y < 1)
				return false;
			ObjectView scoopView = spatula.Subviews [0] as ObjectView;
			// In room-view coordinates the plate center's Y must be at least the scoop center's Y,
			// and the scoop must overlap the plate.
			if (plate.Superview.ConvertPointToView (plate.Center, plate.RoomView).Y < scoopView.Superview.ConvertPointToView (scoopView.Center, plate.RoomView).Y)
				return false;
			if (!scoopView.IntersectsWith (plate))
				return false;
			// The scoop's current spot is captured in plate space before Drop and Hold reparent
			// it. The view center is reset to this point below, while the model Center receives
			// the slot target.
			CCPoint oldPosition = plate.ConvertPointFromView (scoopView.Center, scoopView.Superview);

			spatula.Drop (scoopView);
			plate.Hold (scoopView, holder);

			// Slot targets for an 80 by 60 plate: food1 (40, 33), food2 (20, 24), food3 (60, 23),
			// food4 (40, 13).
			if (holder.IsEqualToString ("food1")) {
				scoopView.Object.Center = new CCPoint (plate.Object.Width / 2, plate.Object.Height / 2 + 3);
			}else if (holder.IsEqualToString ("food2")) {
				scoopView.Object.Center = new CCPoint (plate.Object.Width / 4, plate.Object.Height / 3 + 4);
			} else if (holder.IsEqualToString ("food3")) {
				scoopView.Object.Center = new CCPoint (plate.Object.Width / 4 * 3, plate.Object.Height / 3 + 3);
			} else if (holder.IsEqualToString ("food4")) {
				scoopView.Object.Center = new CCPoint (plate.Object.Width / 2, plate.Object.Height / 4 - 2);
			}
			scoopView.CancelMoveAnim ();
			scoopView.Center = oldPosition;
			scoopView.UpdatePosition ();
			// If a person holds the plate, it is flagged for a fetcher update.
			if (plate.Object.GetHolderOfType ("person") != null)
				plate.Object.GetHolderOfType ("person").NeedsFetcherUpdate = true;
			// Clearing "infront" lets Scoop_food make a new scoop.
			spatula.Object.BoolValue ("infront", false);
			plate.RoomView.PlaySoundMustFinish ("servefood", false);
			return true;
		}

		/// <summary>
		/// Moves food from a plate onto an empty, moving fork. The fork point (10, 20) is converted
		/// into the food's space, and the transfer happens only if it lands inside the food's
		/// bounds. The method returns false even after a transfer.
		/// </summary>
		public static bool Fork_food(ObjectView food, ObjectView fork)
		{
			if (fork.Subviews.Count > 0)
				return false;
			if (!fork.Object.Moving)
				return false;
			if (!food.UserInteractionEnabled)
				return false;
			if (!food.Object.held || !food.Object.Held_by.IsType ("plate"))
				return false;
			CCPoint veq = new CCPoint (10, 20);
			CCPoint v = food.ConvertPointFromView (veq, fork);
			if (CGRect.ContainsPoint (food.Bounds, v)) {
				food.Object.Held_by.Drop (food.Object);
				fork.Hold (food, "fork");
			}
			return false;
		}

		/// <summary>
		/// When an empty, moving fork passes over an interactive plate that carries something, the
		/// fork turns to 180 degrees over 0.2 seconds.
		/// </summary>
		public static bool Put_over_plate(ObjectView plate, ObjectView fork)
		{
			if (!fork.Object.Moving)
				return false;
			if (!plate.UserInteractionEnabled)
				return false;
			if (fork.Subviews.Count > 0)
				return false;
			if (plate.Subviews.Count == 0)
				return false;
			DHView.Animate (0.2,delegate() {
				fork.Rotation = 180;
				return;
			});
			return true;
		}

		/// <summary>
		/// Turns the fork back to 0 unless its state is "placed". Hold_on_tray sets that state on
		/// cutlery, so cutlery laid on a tray keeps its -90 rotation.
		/// </summary>
		public static void Put_over_plate_stop(ObjectView subject)
		{
			if (subject.Object.State.IsEqualToString ("placed"))
				return;
			DHView.Animate (0.2,delegate() {
				subject.Rotation = 0;
				return;
			});
		}

		public static bool Prioritise_placement(ObjectView thing, ObjectView surface)
		{
			if (!thing.Object.Stackable)
				return false;
			// The surface's "targetz" value is cast to int. A nonzero value such as 3 sets the
			// layer Z to 600; zero leaves the layer Z as it is. PutDownAtMinZ runs in both cases.
			int targetZ = (int)surface.Object.Value ("targetz");
			if(targetZ != 0)
				thing.Layer.ZPosition = targetZ * 200;
			thing.PutDownAtMinZ (targetZ);
			return true;
		}

		public static bool Tray_on_counter(ObjectView tray, ObjectView counter)
		{
			// The drop sound plays for any object, and a non-tray object returns true without
			// being held.
			tray.PlayDropSound ();
			if (!tray.Object.IsType ("tray"))
				return true;
			counter.Hold (tray, "surface");
			// Only Y is forced to -10 in the counter's "surface" slot; X keeps its previous value.
			tray.Object.Center = new CCPoint (tray.Object.Center.X, -10);
			tray.UpdatePosition ();
			return true;
		}

		public static bool Canteen_place_in_basket_test(DHObject fruit, DHObject basket)
		{
			if (fruit.IsType ("fruit"))
				return true;
			return false;
		}

		public static bool Canteen_place_in_basket(ObjectView fruit, ObjectView basket)
		{
			// Sends the fruit to the basket center, offset by half the basket's height, sets its Z
			// 10 below the basket, shrinks it to 0.7 and destroys it 0.25 seconds later. The type
			// check lives only in the _test method.
			fruit.Object.Center = new CCPoint (basket.Center.X, basket.Center.Y - basket.Object.Height/2);
			fruit.Object.Z = basket.Object.Z - 10;
			fruit.Scale = 0.7f;
			fruit.ScheduleOnce (fruit.Destroy, 0.25f);
			return true;
		}

		public static bool Hold_tray(ObjectView trayView, ObjectView holder)
		{
			if (trayView == null)
				return false;
			if (holder == null)
				return false;
			// A holder that already shows any subview refuses a second tray.
			if (holder.Subviews.Count > 0)
				return false;
			if (!trayView.Object.IsType ("tray"))
				return false;
			holder.Hold (trayView, "trayshelf");
			// The tray is centered in the holder and switched to the "righter" image.
			trayView.Object.Center = new CCPoint (holder.Object.Width / 2, holder.Object.Height / 2);
			trayView.UpdatePosition ();
			trayView.Object.Position_state = "righter";
			trayView.UpdateImage ();
			return true;
		}

		/// <summary>
		/// Places small objects on a tray. Trays themselves and anything larger than 100 in either
		/// dimension are refused.
		/// </summary>
		public static bool Hold_on_tray(ObjectView thing, ObjectView trayView)
		{
			if (trayView == null)
				return false;
			if (!trayView.UserInteractionEnabled)
				return false;
			if (thing == null)
				return false;
			if (thing.Object.IsType ("tray"))
				return false;
			if (thing.Object.Height > 100)
				return false;
			if (thing.Object.Width > 100)
				return false;
			DHObject tray = trayView.Object;
			// Follows the "stack" chain, taking each tray's first stacked entry in turn, so an
			// object dropped on a pile of trays lands on the topmost one.
			NSArray next = tray.Holding?.ObjectForKey ("stack") as NSArray;

			while (next != null && next.Count > 0)
			{
				tray = next [0] as DHObject;
				next = tray.Holding.ObjectForKey ("stack") as NSArray;
			}
			if (tray != trayView.Object)
				trayView = trayView.FindObjectView (tray);
				
			// Both centers are compared in room coordinates. The tray's Y must be at least the
			// object's Y, and the object's horizontal span must lie within the tray's span. With a
			// tray at X 200 that is 100 wide (150 to 250), an object at X 240 that is 30 wide
			// spans 225 to 255 and is refused.
			var trayPoint = trayView.RoomView.ConvertPointFromView (trayView.Center, trayView.Superview);
			var thingPoint = trayView.RoomView.ConvertPointFromView (thing.Center, thing.Superview);
			if (trayPoint.Y < thingPoint.Y)
				return false;
			if (trayPoint.X + trayView.Frame.Size.Width / 2 < thingPoint.X + thing.Frame.Size.Width / 2)
				return false;
			if (trayPoint.X - trayView.Frame.Size.Width / 2 > thingPoint.X - thing.Frame.Size.Width / 2)
				return false;
			trayView.Hold (thing, "tray");
			// Clamps X inside the tray's width; the Y set here is replaced on the next step. With
			// a tray width of 100, an object width of 30 and X = 95, the object's right edge 110
			// exceeds 100, so X becomes 85.
			if (thing.Object.Center.X + thing.Object.Width / 2 > trayView.Object.Width)
				thing.Object.Center = new CCPoint (trayView.Object.Width - thing.Object.Width / 2, 0);
			if (thing.Object.Center.X < thing.Object.Width / 2)
				thing.Object.Center = new CCPoint (thing.Object.Width / 2, 0);
			// Resting height is the tray height minus 11 minus half the object height. Cutlery,
			// cups and products then adjust it by type.
			thing.Object.Center = new CCPoint (thing.Object.Center.X, trayView.Object.Height - 11 - thing.Object.Height / 2);
			if (thing.Object.IsType ("cutlery"))
			{
				thing.Rotation = -90;
				thing.Object.State = "placed";
				thing.UpdateImage ();
				Holders.Fork (thing);
				thing.Object.Center = new CCPoint (thing.Object.Center.X, trayView.Object.Height - 15);
			}
			if (thing.Object.IsType ("slurpee_cup"))
				thing.Object.Center = new CCPoint (thing.Object.Center.X, 2);
			if (thing.Object.IsType ("product"))
				thing.Object.Center = new CCPoint (thing.Object.Center.X, thing.Object.Center.Y - 10);
			thing.UpdatePosition ();
			thing.PlayDropSound ();
			return true;
		}

		/// <summary>
		/// Works like Hold_on_tray without the vertical check, and allows 40 extra on each side
		/// horizontally.
		/// </summary>
		public static bool Hold_on_round_tray(ObjectView thing, ObjectView trayView)
		{
			if (!trayView.UserInteractionEnabled)
				return false;
			if (thing.Object.IsType ("tray"))
				return false;
			if (thing.Object.Height > 100)
				return false;
			if (thing.Object.Width > 100)
				return false;
			DHObject tray = trayView.Object;
			NSArray next = tray.Holding == null ? null : tray.Holding.ObjectForKey ("stack") as NSArray;

			while (next != null && next.Count > 0)
			{
				tray = next [0] as DHObject;
				next = tray.Holding.ObjectForKey ("stack") as NSArray;
			}
			if (tray != trayView.Object)
				trayView = trayView.FindObjectView (tray);
				
			CCPoint trayPoint = trayView.RoomView.ConvertPointFromView (trayView.Center, trayView.Superview);
			CCPoint thingPoint = trayView.RoomView.ConvertPointFromView (thing.Center, thing.Superview);
			if (trayPoint.X + trayView.Frame.Size.Width / 2 + 40 < thingPoint.X + thing.Frame.Size.Width / 2)
				return false;
			if (trayPoint.X - trayView.Frame.Size.Width / 2 - 40 > thingPoint.X - thing.Frame.Size.Width / 2)
				return false;
			// The object's point (Width/2, Height) is converted into tray space before Hold
			// reparents the object, so it reflects where the object was dropped.
			CCPoint tp = trayView.ConvertPointFromView(new CCPoint(thing.Object.Width/2, thing.Object.Height), thing);
			trayView.Hold (thing, "roundtray");
			if (thing.Object.Center.X + thing.Object.Width / 2 > trayView.Object.Width)
				thing.Object.Center = new CCPoint (trayView.Object.Width - thing.Object.Width / 2, 0);
			if (thing.Object.Center.X < thing.Object.Width / 2)
				thing.Object.Center = new CCPoint (thing.Object.Width / 2, 0);
			// If that point falls inside the tray, the object's Y is set so the point stays where
			// it was dropped; otherwise it gets a base height plus arc4random() % 20.
			if (CGRect.ContainsPoint (trayView.Bounds, tp))
				thing.Object.Center = new CCPoint (thing.Object.Center.X, tp.Y - thing.Object.Height / 2);
			else
				thing.Object.Center = new CCPoint (thing.Object.Center.X,  trayView.Object.Height - 24 - thing.Object.Height / 2 + (Utils.arc4random() % 20));
			// The layer Z follows the resting Y (Y 30 gives 80). It is computed before the cutlery
			// and cup overrides change Y.
			thing.Layer.ZPosition = (int)thing.Object.Center.Y + 50;
			if (thing.Object.IsType ("cutlery"))
			{
				thing.Rotation = -90;
				thing.Object.State = "placed";
				thing.UpdateImage ();
				Holders.Fork (thing);
				thing.Object.Center = new CCPoint (thing.Object.Center.X, trayView.Object.Height - 15);
			}
			if (thing.Object.IsType ("slurpee_cup"))
				thing.Object.Center = new CCPoint (thing.Object.Center.X, 2);
			thing.UpdatePosition ();
			thing.PlayDropSound ();
			return true;
		}

		/// <summary>
		/// Model-only check: persons and wheelchairs taller than 190 pass.
		/// </summary>
		public static bool Floor_test_test(DHObject Object, DHObject subject)
		{
			if (!Object.IsType ("person") && !Object.IsType ("wheelchair"))
				return false;
			if (Object.Height > 190)
				return true;
			return false;
		}

		public static bool Addfish(ObjectView bag, ObjectView tank)
		{
			return false;
		}

		public static bool Addfishtest(ObjectView bag, ObjectView subject)
		{
			return Addfish(bag, subject);
		}

		public static bool Addfishtest_test(DHObject Object, DHObject subject)
		{
			// Matches on the object's Name rather than its type.
			return Object.Name.IsEqualToString ("fish bag");
		}

		/// <summary>
		/// For persons and wheelchairs no taller than 190, snaps the object's Y so its base sits 2
		/// inside the floor's base. With a floor at Y 100 and height 40, and an object of height
		/// 60, Y = 100 + 20 - 30 + 2 = 92. Always returns false.
		/// </summary>
		public static bool Floor_test(ObjectView Object, ObjectView subject)
		{
			if (!Object.Object.IsType ("person") && !Object.Object.IsType ("wheelchair"))
				return false;
			if (Object.Object.Height > 190)
				return false;
			Object.Object.Center = new CCPoint (Object.Object.Center.X, subject.Object.Center.Y + (subject.Object.Height / 2) - Object.Object.Height / 2 + 2);
			Object.Center = Object.Object.Center;
			return false;
		}

		/// <summary>
		/// Model-only check: persons and wheelchairs shorter than 260 pass.
		/// </summary>
		public static bool Floor_test_no_parents_test(DHObject Object, DHObject subject)
		{
			if (!Object.IsType ("person") && !Object.IsType ("wheelchair"))
				return false;
			if (Object.Height < 260)
				return true;
			return false;
		}

		public static bool Floor_test_pets_test(DHObject Object, DHObject subject)
		{
			return true;
		}

		/// <summary>
		/// Snaps every object except "pet" types to the floor with the same formula as Floor_test.
		/// </summary>
		public static bool Floor_test_pets(ObjectView Object, ObjectView subject)
		{
			if (Object.Object.IsType ("pet"))
				return false;
			Object.Object.Center = new CCPoint (Object.Object.Center.X, subject.Object.Center.Y + (subject.Object.Height / 2) - Object.Object.Height / 2 + 2);
			Object.Center = Object.Object.Center;
			return false;
		}

		/// <summary>
		/// Applies the same floor snap only to persons and wheelchairs at least 260 tall.
		/// </summary>
		public static bool Floor_test_no_parents(ObjectView Object, ObjectView subject)
		{
			if (!Object.Object.IsType ("person") && !Object.Object.IsType ("wheelchair"))
				return false;
			if (Object.Object.Height < 260)
				return false;
			Object.Object.Center = new CCPoint (Object.Object.Center.X, subject.Object.Center.Y + (subject.Object.Height / 2) - Object.Object.Height / 2 + 2);
			Object.Center = Object.Object.Center;
			return false;
		}

		public static bool Drag_perspective(ObjectView person, ObjectView floor)
		{
			if (person.Object.IsType ("server"))
				return false;
			// Takes the person's center X and the center Y plus half the frame height, converts
			// that point into the floor's space, and switches the person to "clerk" dragging if it
			// falls inside the floor. Servers are excluded.
			var o1 = person.Superview.ConvertPointToView (new CCPoint (person.Center.X, person.Center.Y + person.Frame.Size.Height / 2), floor);
			if (CGRect.ContainsPoint (floor.Bounds, o1))
			{
				person.Object.StringValue ("drag", "clerk");
				return true;
			}
			return false;
		}

		public static bool Drag_perspective_stop(ObjectView Object)
		{
			// On release, "drag" becomes "clerk_hack" and the layer returns to Z 200000, the same
			// value the slide hover stops restore.
			Object.Object.StringValue ("drag", "clerk_hack");
			Object.Layer.ZPosition = 200000;
			return true;
		}

		public static bool Principal_drawer(ObjectView thing, ObjectView drawer)
		{
			// The drawer's center must be at least 10 beyond origy plus half its height. With
			// origy 50 and height 40, oy is 70, so center Y 75 is refused and 85 is accepted.
			int oy = (int)(drawer.Object.Value ("origy") + drawer.Object.Height / 2);
			if (drawer.Object.Center.Y - oy < 10)
				return false;
			if (thing.Object.Width > drawer.Object.Width)
				return false;
			// The object's center is converted into drawer space and must fall within the drawer's
			// width and height. The object may be up to 20 taller than the drawer.
			CCPoint loc = drawer.ConvertPointFromView (thing.Center, thing.Superview);
			if (loc.X > drawer.Object.Width)
				return false;
			if (thing.Object.Height > drawer.Object.Height + 20)
				return false;
			if (loc.X < 0)
				return false;
			if (loc.Y + thing.Object.Height / 2 > drawer.Object.Height)
				return false;
			drawer.Hold (thing, "principaldrawer");
			thing.PlayDropSound ();
			return true;
		}

		public static bool Intray(ObjectView paper, ObjectView inbox)
		{
			// Matches on the name "photocopy" and accepts while the inbox shows at most 10
			// subviews. The paper's center, in inbox space, must lie within the inbox's width and
			// not above its height.
			if (!paper.Object.Name.IsEqualToString ("photocopy"))
				return false;
			if (inbox.Subviews.Count > 10)
				return false;
			CCPoint center = paper.Center;
			CCPoint p = paper.Superview.ConvertPointToView (center, inbox);
			if (p.Y > inbox.Object.Height)
				return false;
			if (p.X > inbox.Object.Width)
				return false;
			if (p.X < 0)
				return false;
			inbox.Hold (paper, "Inbox");
			paper.PlayDropSound ();
			return true;
		}

		public static bool Return_lollipop_test(DHObject lollipop, DHObject basket)
		{
			if (lollipop.IsType ("lollipop"))
				return true;
			return false;
		}

		public static bool Return_lollipop(ObjectView lollipop, ObjectView basket)
		{
			// Like Canteen_place_in_basket, and also switches the lollipop to its "moving" image
			// and plays the basket's own sound.
			lollipop.Object.Position_state = "moving";
			lollipop.UpdateImage ();
			lollipop.Object.Center = new CCPoint (basket.Center.X, basket.Center.Y - basket.Object.Height/2);
			lollipop.Object.Z = basket.Object.Z - 10;
			lollipop.Scale = 0.7f;
			basket.PlaySound ();
			lollipop.ScheduleOnce (lollipop.Destroy, 0.25f);
			return true;
		}

		public static bool Scribble(ObjectView book, ObjectView pencil)
		{
			if (!book.Object.IsType ("book") && !book.Object.IsType ("paper") && !book.Object.IsType ("patient file"))
				return false;
			// Books must be in one of the three open states; paper and patient files need no
			// state.
			if (book.Object.IsType ("book") && !book.Object.Position_state.IsEqualToString ("open") && !book.Object.Position_state.IsEqualToString ("opendown") && !book.Object.Position_state.IsEqualToString ("openleft"))
				return false;
			// The pencil point (0, Height - 2) must fall inside the page bounds.
			CCPoint tip = new CCPoint (0, pencil.Object.Height - 2);
			CCPoint pp = book.ConvertPointFromView (tip, pencil);
			if (!CGRect.ContainsPoint (book.Bounds, pp))
				return false;
			// Each call adds 0.3 to "writing", so the sound starts after 17 calls (5.1). After
			// roughly 334 calls the value passes 100 and resets to 0, and only books play the
			// page-turn sound at that point.
			float w = book.Object.Value ("writing");
			w += 0.3f;
			if (w > 100) {
				w = 0;
				if (book.Object.IsType ("book"))
				{
					pencil.StopSound ();
					pencil.RoomView.PlaySoundMustFinish ("pageturn");
				}
			}
			book.Object.ValueValue ("writing", w);
			if (w > 5)
				pencil.PlaySound ();
			return true;
		}

		public static void Scribble_stop(ObjectView pencil)
		{
			pencil.StopSound ();
		}

		/// <summary>
		/// Previews the ride while an unheld person is within 25 in X and 45 in Y of the slide. The
		/// tilt and the Y track the horizontal offset: 15 to the right gives Y = 225 + 10 = 235.
		/// </summary>
		public static bool Yellow_slide_hover(ObjectView person, ObjectView slide)
		{
			if (person.Object.Held)
				return false;
			if (Math.Abs (slide.Center.X - person.Center.X) > 25)
				return false;
			if (Math.Abs (slide.Center.Y - person.Center.Y) > 45)
				return false;
			person.Object.Position_state = "sitting-right";
			person.UpdateImage ();
			person.Scale = 0.8f;
			person.Layer.ZPosition = 19800;
			person.Rotation = -35;
			person.Center = new CCPoint (person.Center.X, 225 + ((person.Center.X - slide.Center.X) / 1.5f));
			return true;
		}

		public static bool Yellow_slide_hover_stop(ObjectView person)
		{
			// Yellow_slide turns interaction off during the ride, so this returns early and leaves
			// the riding pose alone.
			if (!person.UserInteractionEnabled)
				return true;
			person.Object.Position_state = "";
			person.UpdateImage ();
			person.Layer.ZPosition = 200000;
			person.Rotation = 0;
			return true;
		}

		public static bool Yellow_slide(ObjectView person, ObjectView slide)
		{
			// Only objects with an animator method, and without "put_as_normal", can ride.
			if (person.Object.Animator_method == null || person.Object.Bool ("put_as_normal"))
				return false;
			if (Math.Abs (slide.Center.X - person.Center.X) > 25)
				return false;
			if (Math.Abs (slide.Center.Y - person.Center.Y) > 45)
				return false;
			person.Object.StartMoving ();
			person.CancelRotateAnim ();
			person.UserInteractionEnabled = false;
			person.Object.Position_state = "sitting-right";
			person.UpdateImage ();
			person.Layer.ZPosition = (int)slide.Object.Z * 200;
			slide.PlaySound ();
			person.Rotation = -35;
			person.Scale = 0.8f;
			// A person eases back to upright after 0.7 seconds, while a ball resets to 0 and spins
			// to 179 over the 1.4-second ride.
			if (!person.Object.IsType ("ball"))
				DHView.Animate (0.7, 0.7, UIViewAnimationOption.CurveEaseInOut,() => {
					person.Rotation = 0;
				});
			else
			{
				person.Rotation = 0;
				DHView.Animate (1.4, 0, UIViewAnimationOption.CurveEaseIn, () => {
					person.Rotation = 179;
				});
			}

			// The "playground dummy object" moves from (0, 0) to (1, 1) after a 0.7-second delay.
			// Its completion seats the dummy at "yellow slide end" if the person is still in a
			// room.
			ObjectView dummy = person.RoomView.FindObjectView (DHHouse.GetObjectWithUID ("playground dummy object"));
			dummy.Center = new CCPoint (0, 0);
			DHView.Animate (0.1, 0.7, UIViewAnimationOption.CurveEaseInOut, () => {
				dummy.Center = new CCPoint (1,1);
			}, f => {
				if (person.RoomView != null)
				{
					ObjectView oview = person.RoomView.FindObjectView (DHHouse.GetObjectWithUID ("yellow slide end"));
					dummy.Sit (oview);
				}
			});

			// Carries the rider to a fixed room point over 1.4 seconds. The completion re-enables
			// touch, syncs the model center, then seats persons at the slide end or sends other
			// objects onward with Vector_x 13.
			DHView.Animate (1.4, 0, person.Object.IsType ("ball") ? UIViewAnimationOption.CurveEaseInOut : UIViewAnimationOption.CurveLinear, () => {
				person.Center = new CCPoint (1447, 462);
			}, f => {
				person.UserInteractionEnabled = true;
				person.Object.StopMoving ();
				person.Object.Center = person.Center;
				if (person.Object.IsType ("person"))
				{
					if (person.RoomView != null)
					{
						ObjectView oview = person.RoomView.FindObjectView (DHHouse.GetObjectWithUID ("yellow slide end"));
						person.Sit (oview);
						person.Object.ValueValue ("scale", 1);
					}
				}
				else
				{
					person.Object.Vector_x = 13;
					person.Scale = 1;
				}
			});
			// Returns false even though the ride has started.
			return false;
		}

		public static bool Tube_slide_hover(ObjectView person, ObjectView slide)
		{
			if (person.Object.Held)
				return false;
			if (Math.Abs (slide.Center.X - person.Center.X) > 25)
				return false;
			if (Math.Abs (slide.Center.Y - person.Center.Y) > 45)
				return false;
			person.Object.Position_state = "sitting-left";
			person.UpdateImage ();
			person.Scale = 0.8f;
			person.Layer.ZPosition = 19800;
			person.Rotation = 65;
			// Same preview as the yellow slide, mirrored: offset 20 gives Y = 215 - 10 = 205.
			person.Center = new CCPoint (person.Center.X, 215 - ((person.Center.X - slide.Center.X) / 2));
			return true;
		}

		public static bool Tube_slide_hover_stop(ObjectView person)
		{
			if (!person.UserInteractionEnabled)
				return true;
			person.Object.Position_state = "";
			person.UpdateImage ();
			person.Layer.ZPosition = 200000;
			person.Rotation = 0;
			// Unheld persons are also put back at Y 160.
			if (!person.Object.Held)
				person.Center = new CCPoint (person.Center.X, 160);
			return true;
		}

		public static bool Tube_slide(ObjectView person, ObjectView slide)
		{
			if (person.Object.Animator_method == null || person.Object.Bool ("put_as_normal"))
				return false;
			if (Math.Abs (slide.Center.X - person.Center.X) > 25)
				return false;
			if (Math.Abs (slide.Center.Y - person.Center.Y) > 45)
				return false;
			person.Object.StartMoving ();
			person.UserInteractionEnabled = false;
			person.Object.Position_state = "sitting-left";
			person.CancelRotateAnim ();
			person.UpdateImage ();
			slide.PlaySound ();
			person.Layer.ZPosition = 19800;
			person.Rotation = 65;
			person.Scale = 0.8f;
			person.Center = new CCPoint (person.Center.X, 215 - ((person.Center.X - slide.Center.X) / 2));
			// A chain of animations moves the rider through fixed points. The first leg takes 0.7
			// seconds, then the rider jumps to a new point, and the second leg starts after 0.85
			// seconds with a nested return to upright after 1 second.
			DHView.Animate (0.7, 0, UIViewAnimationOption.CurveEaseIn, () => {
				person.Center = new CCPoint (872, 270);
			}, delegate(bool f) {
				person.Center = new CCPoint (964, 440);
				DHView.Animate (0.7, 0.85, UIViewAnimationOption.CurveEaseIn, delegate() {
					person.Center = new CCPoint (741, 485);
					DHView.Animate (0.5, 1, UIViewAnimationOption.CurveEaseInOut, () => {
						person.Rotation = 0;
					});
				}, f2 => {
					// Mirrors the yellow slide's finish, with "tube slide end" as the seat and
					// Vector_x -13 for anything that is not a person.
					person.UserInteractionEnabled = true;
					person.Object.Center = person.Center;
					person.Object.StopMoving ();
					if (person.Object.IsType ("person"))
					{
						if (person.RoomView != null)
						{
							ObjectView oview = person.RoomView.FindObjectView (DHHouse.GetObjectWithUID ("tube slide end"));
							person.Sit (oview);
							person.Object.ValueValue ("scale", 1);
						}
					}
					else
					{
						person.Object.Vector_x = -13;
						person.Scale = 1;
					}
				});
			});
			return false;
		}

		public static bool Hold_hat(ObjectView subject, ObjectView Object)
		{
			// If the statue head already holds something, its first subview is dropped and put
			// down at the statue's center before the new hat takes the slot.
			NSArray kids = Object.Object.GetObjectsOn ("statuehead") as NSArray;
			if (kids != null && kids.Count > 0)
			{
				ObjectView hat = Object.Subviews [0] as ObjectView;
				Object.Drop (hat);
				hat.Center = Object.Center;
				hat.PutDown ();
			}
			Object.Hold (subject, "statuehead");
			subject.Object.Center = new CCPoint (Object.Object.Width / 2, Object.Object.Height / 2);
			subject.UpdatePosition ();
			return true;
		}

		public static bool Hold_mop(ObjectView mop, ObjectView bucket)
		{
			// The mop point (15, Height - 20) must fall inside the bucket's bounds before the mop
			// is held and the splash sound plays.
			CCPoint tip = new CCPoint (15, mop.Object.Height - 20);
			CCPoint pp = bucket.ConvertPointFromView (tip, mop);
			if (!CGRect.ContainsPoint (bucket.Bounds, pp))
				return false;
			bucket.Hold (mop, "mopbucket");
			bucket.RoomView.PlaySoundMustFinish ("splash");					
			return true;
		}
	}
}
