/*
 * Static interaction handlers for household objects, mostly taking a moving ObjectView and a
 * target ObjectView and returning true when the interaction takes effect and false when a
 * position, speed, type or state test rejects it. The `_stop` methods undo what their partner set,
 * the `_subview_check` methods decide whether a point in a container's own coordinates falls in
 * its hit region, and the `_test` methods look only at DHObject types. State that must last
 * between calls lives in each object's keyed values, such as "timeblown", "shaving", "ok", "drag"
 * and "forked". Some handlers depend on call order: Poster_hang needs the "ok" flag left by
 * Poster_hover, Shave_stop expects what Shave set up, and Fork_meal_stop clears the timer
 * Fork_meal starts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CocosSharp;
using Claunia.PropertyList;
using ExtensionMethods;

namespace BriroVia
{
    public partial class Interactions
    {
		/// <summary>
		/// Clears Position_state and redraws, so the object goes back to its default image.
		/// </summary>
		public static void Put_in_tube_stop(ObjectView subject)
		{
			subject.Object.Position_state = "";
			subject.UpdateImage ();
		}

        /// <summary>
        /// Converts Object's center into subject's coordinates and blows a bubble only when that
        /// point is low enough, inside the middle half of subject's width, and Object has a nonzero
        /// "bottomy".
        /// </summary>
        public static bool Blow_bubbles(ObjectView Object, ObjectView subject)
        {
            CCPoint people = Object.Center;
            CCPoint tub = Object.Superview.ConvertPointToView(people, subject);

            // The threshold uses Object's own height, not subject's: a height of 300 needs Y of at
            // least 60.
            if (tub.Y < Object.Object.Height / 2 - 90)
                return false;

            // With these two tests and a subject width of 200, X must lie between 50 and 150.
            if (tub.X < subject.Object.Width / 4)
                return false;

            if (tub.X > 3 * subject.Object.Width / 4)
                return false;


            if (Object.Object.Value ("bottomy") == 0)
                return false;


            // Throttle: "timeblown" is restamped only when unset or older than 2000 ms, and
            // blowing stops once that stamp is more than 500 ms old. So bubbles come for about 500
            // ms out of each roughly 2 s cycle. Calls at 0, 300, 800 and 2100 ms blow, blow,
            // refuse and refuse; the 2100 ms call restamps, so the next call blows again.
            DateTime now = DateTime.UtcNow;
            // Any stored value that is not a DateTime turns into null and is treated like a first
            // blow.
            object objtimeblown = subject.Object.ObjectValue ("timeblown").ToObject ();
            DateTime? timeblown = objtimeblown as DateTime?;

            if (timeblown == null || now.Subtract ((DateTime)timeblown).TotalMilliseconds > 2000)
                subject.Object.ObjectValue ("timeblown", DateTime.UtcNow);
            
            // Uses the stamp read before the restamp, so the call that refreshes an expired stamp
            // still returns false.
            if (timeblown != null)
            {
                if (now.Subtract ((DateTime)timeblown).TotalMilliseconds > 500)
                    return false;

            }

            subject.PlaySound ();

            // Builds the definition for a new bubble object that gets its own name, image, pop
            // action and animator.
            NSDictionary params_dict = new NSDictionary ();
            params_dict.SetObjectForKey("bubble","name");
            params_dict.SetObjectForKey("small-bubble.png","image");
            params_dict.SetObjectForKey("bubblepop","action");
            params_dict.SetObjectForKey("blowbubble","animator");

            // Spawn point in room coordinates: 10 left of subject's center, and a subject height
            // up from its center plus 10.
            params_dict.SetValueForKey (NSObject.Wrap (subject.RoomView.ConvertPointFromView (subject.Center, subject.Superview).X - 10), "x");
            params_dict.SetValueForKey(NSObject.Wrap(subject.RoomView.ConvertPointFromView(subject.Center,subject.Superview).Y - subject.Object.Height + 10),"y");
            params_dict.SetValueForKey (NSObject.Wrap (1001), "z");

            NSDictionary bundle = params_dict;

            // The "until" time is now plus a random 0–4999 ms plus 2 s, so 2 to just under 7 s
            // ahead.
            DateTime until = DateTime.UtcNow;
            until = until.AddMilliseconds (Utils.arc4random () % 5000);
            bundle.SetValueForKey ( NSObject.Wrap ( until.AddSeconds (2)), "until");
            // Random scale from 0.5 to 0.995; a remainder of 40 gives 40/200 + 0.5 = 0.7.
            params_dict.SetValueForKey (NSObject.Wrap ((float)(Utils.arc4random()%100)/200.0 + 0.5), "scale");
            DHObject newO = new DHObject(params_dict,Object.Object.Room);
            Object.Object.Room.AddObject(newO);

            // Velocity X is 10 to 24 and velocity Y is -10 to -19; both are set after the object
            // joins the room.
            newO.Vector_x = 10f + (Utils.arc4random () % 15);
            newO.Vector_y = -10f - (Utils.arc4random () % 10);

            // Past room X 512 the horizontal speed is negated, so the bubble heads toward smaller
            // X instead.
            if (subject.RoomView.ConvertPointFromView (subject.Center, subject.Superview).X > 512)
                newO.Vector_x = -newO.Vector_x;

            ObjectView view = new ObjectView (newO);
            subject.RoomView.AddSubview (view);
            return true;
        }

        /// <summary>
        /// Accepts the clothes when, in rail coordinates, neither edge overhangs the rail's ends by
        /// more than half the clothes' width. A width of 60 gives a limit of 30, so a left edge at
        /// -40 is rejected and one at -20 is accepted.
        /// </summary>
        public static bool Hang_clothes(ObjectView clothes, ObjectView rail)
        {
            int cloth_half_width = (int)((float)clothes.Object.Width / 2);
            CCPoint front = rail.ConvertPointFromView(new CCPoint(clothes.Frame.origin.X, 0),clothes.Superview);

            if (front.X < -cloth_half_width)
                return false;

            CCPoint back = rail.ConvertPointFromView(new CCPoint(clothes.Frame.origin.X+clothes.Frame.Size.Width, 0),clothes.Superview);
            if (back.X > rail.Object.Width + cloth_half_width)
                return false;


            // Lifts the view by half its height before the rail takes hold of it.
            clothes.Center = new CCPoint(clothes.Center.X,clothes.Center.Y-clothes.Object.Height/2);
            rail.PlaySound ();
            rail.Hold(clothes,"rail");

            // The overhang found before the hold decides the clamp: an overhanging item is pulled
            // flush to that end, with its Y set to 0 on the rail.
            if (front.X < 0)
                clothes.Object.Center = new CCPoint(clothes.Object.Width / 2, 0);
            else if (back.X > rail.Object.Width)
                clothes.Object.Center = new CCPoint(rail.Object.Width - clothes.Object.Width / 2, 0);


            // The rail position is set on the model first, and UpdatePosition then copies it to
            // the view.
            clothes.Object.SetPositionOnRail();

            clothes.UpdatePosition ();
            return true;
        }

        public static bool Hang_towel(ObjectView xObject, ObjectView subject)
        {
            if (!xObject.Object.IsType("towel"))
                return false;

            // Takes the subject view's center and drops the towel by half its height less 10; a
            // towel 80 high goes 30 below. It also copies the holder's Z.
            xObject.Object.Center = new CCPoint (subject.Center.X, subject.Center.Y + xObject.Object.Height / 2 - 10);
            xObject.Object.Z = subject.Object.Z;

            xObject.UpdatePosition ();


            xObject.Object.Position_state = "hanging";

            return true;
        }

        /// <summary>
        /// Shaves only when Object's center, in subject's coordinates, lies in a narrow band: from
        /// subject height/2 - 80 to height/2 - 55 vertically (70 to 95 for a height of 300) and in
        /// the middle half horizontally. Anything on the "mask" slot blocks it.
        /// </summary>
        public static bool Shave(ObjectView Object, ObjectView subject)
        {
            CCPoint people = Object.Center;
            CCPoint tub = Object.Superview.ConvertPointToView(people, subject);
            if (tub.Y < subject.Object.Height / 2 - 80)
                return false;

            if (tub.Y > subject.Object.Height / 2 - 55)
                return false;


            if (tub.X < subject.Object.Width / 4)
                return false;

            if (tub.X > 3 * subject.Object.Width / 4)
                return false;

            if (subject.Object.GetObjectOn("mask") != null)
            {
                return false;
            }

            // Runs on every accepted call; the "shaving" flag below limits the volume and image
            // setup to the first one.
            subject.PlayBackgroundSound ("shaver-cut.wav");

            if (!Object.Object.Bool ("shaving"))
            {
                // Brings the subject's shaver sound to full and lowers Object's own background
                // sound to 0.2; Shave_stop reverses both.
                subject.BackgroundSound.Volume = 1;
                if (Object.BackgroundSound != null)
                {
                    Object.BackgroundSound.Volume = 0.2f;
                }

                Object.Object.BoolValue ("shaving", true);
                Object.Object.State = "shaving";
                Object.UpdateImage ();
            }

            return true;
        }

        /// <summary>
        /// Dereferences InteractingWith and its BackgroundSound without a check, so both must be
        /// non-null here. It mutes that sound, brings Object's own sound back to full and clears
        /// the shaving flag and state.
        /// </summary>
        public static bool Shave_stop(ObjectView Object)
        {
            Object.InteractingWith.BackgroundSound.Volume = 0;
            if (Object.BackgroundSound != null)
            {
                Object.BackgroundSound.Volume = 1;
            }
            Object.Object.BoolValue("shaving",false);
            Object.Object.State = "";
            Object.UpdateImage ();
            return true;
        }

        /// <summary>
        /// Once the brush is in the "toothpaste" state it takes no more paste until Brush clears
        /// that state.
        /// </summary>
        public static bool Toothpaste(ObjectView brush, ObjectView paste)
        {
            if (brush.Object.State.IsEqualToString("toothpaste"))
                return false;


            // The paste's point (1,5), converted into brush coordinates, must land with Y at most
            // 10 and X from 0 to 20.
            CCPoint tube = brush.ConvertPointFromView(new CCPoint(1,5),paste);

            if (tube.Y > 10 || tube.X < 0 || tube.X > 20)
                return false;

            // A paste tube moving faster than 50 is treated as passing by, not applying.
            if (paste.Object.MovingSpeed() > 50)
                return false;

            brush.Object.State = "toothpaste";
            brush.UpdateImage ();

            paste.PlaySound();
            return true;

        }

        /// <summary>
        /// A person does not dry themselves with a towel they are holding.
        /// </summary>
        public static bool Towel(ObjectView person, ObjectView towel)
        {
            if (towel.Object.Held && towel.Object.Held_by == person.Object)
                return false;

            // Each call takes 1 off "wet" and "soap", and anything under 1 after that becomes 0.
            // Wet 5 becomes 4, and wet 1.5 becomes 0 instead of 0.5. Lather's soap of 100 takes
            // 100 calls to clear.
            float wetness = person.Object.Value ("wet");
            wetness--;

            if (wetness < 1)
                wetness = 0;

            person.Object.ValueValue ("wet", wetness);

            float soap = person.Object.Value ("soap");
            soap--;
            if (soap < 1)
                soap = 0;

            person.Object.ValueValue("soap", soap);

            // Only a swipe with speed strictly between 520 and 1000 makes the towel sound.
            if (towel.Object.MovingSpeed() > 520 && towel.Object.MovingSpeed() < 1000)
            {
                towel.PlaySound();
            }

            return true;


        }

        /// <summary>
        /// Needs a brush speed of at least 320, the person's center at or below height/2 - 80 in
        /// brush coordinates, and no mask.
        /// </summary>
        public static bool Brush(ObjectView person, ObjectView brush)
        {
            if (brush.Object.MovingSpeed() < 320)
                return false;

            CCPoint people = person.Center;
            CCPoint tub = person.Superview.ConvertPointToView(people, brush);
			if (tub.Y < person.Object.Height / 2 - 80)
				return false;

            if (person.Object.GetObjectOn("mask") != null)
            {
                return false;
            }

            brush.PlaySound ();
            // Clearing the state uses up the toothpaste, so Toothpaste can load the brush again.
            brush.Object.State = "";
            return true;
        }
            

        /// <summary>
        /// Uses the same placement tests as Blow_bubbles, then sets "soap" to full, and Towel later
        /// counts it down.
        /// </summary>
        public static bool Lather(ObjectView Object, ObjectView subject)
        {
            CCPoint people = Object.Center;
            CCPoint tub = Object.Superview.ConvertPointToView(people, subject);

			if (tub.Y < Object.Object.Height/2 - 90)
				return false;

			if (tub.X < subject.Object.Width / 4)
				return false;

			if (tub.X > 3 * subject.Object.Width / 4)
				return false;


            Object.Object.ValueValue ("soap", 100);
            subject.PlaySound ();
            return true;
        }


        public static bool Replace_toilet_roll(ObjectView roll, ObjectView holder)
        {
            // The "reset_items" preference decides whether the old roll is reset or destroyed.
            bool reset = Utils.GetBoolPref ("reset_items");
            if (reset)
                roll.Reset ();
            else
                roll.Destroy();

            // Refills the holder by copying its "papercountfull" capacity into "papercount".
            holder.Object.ValueValue ("papercount", holder.Object.Value ("papercountfull"));
            holder.Object.State = "full";
            holder.UpdateImage ();

            return true;
        }

        /// <summary>
        /// Ignored while the poster is held. Otherwise it marks the poster as placeable, with "ok"
        /// true, and enlarges it to 1.1 as feedback.
        /// </summary>
        public static bool Poster_hover(ObjectView poster, ObjectView wall)
        {
            if (poster.Object.Held)
                return false;

            poster.Object.Position_state = "held";
            poster.Object.BoolValue ("ok", true);
            poster.UpdateImage ();



            poster.Scale = 1.1f;

            return true;
        }

        public static bool Poster_hover_stop(ObjectView poster)
        {
            // Only a poster still moving drops back to the "moving" look and loses its "ok" flag.
            if (!poster.Object.Moving)
                return false;

            poster.Object.Position_state = "moving";

            poster.Object.BoolValue ("ok", false);
            poster.UpdateImage ();

            return true;
        }


        /// <summary>
        /// Hangs only after a hover that no stop has cancelled since.
        /// </summary>
        public static bool Poster_hang(ObjectView poster, ObjectView wall)
        {
            if (!poster.Object.Bool ("ok"))
                return false;

            wall.Hold (poster,"wallposter");
            poster.Object.BoolValue ("ok", false);

            // Clamps the poster, now read in wall coordinates after Hold, so it lies fully on the
            // wall. With a wall 500 wide, a poster 100 wide at X 470 overhangs (470 + 50 > 500)
            // and moves to X 450.
            if (poster.Object.Center.X - poster.Object.Width / 2 < 0)
                poster.Object.Center = new CCPoint (poster.Object.Width / 2, poster.Object.Center.Y);

            if (poster.Object.Center.X + poster.Object.Width / 2 > wall.Object.Width)
                poster.Object.Center = new CCPoint (wall.Object.Width - poster.Object.Width / 2, poster.Object.Center.Y);

            if (poster.Object.Center.Y - poster.Object.Height / 2 < 0)
                poster.Object.Center = new CCPoint (poster.Object.Center.X, poster.Object.Height / 2);

            if (poster.Object.Center.Y + poster.Object.Height / 2 > wall.Object.Height)
                poster.Object.Center = new CCPoint (poster.Object.Center.X, wall.Object.Height - poster.Object.Height / 2);

            poster.UpdatePosition ();
            poster.PlayDropSound ();

            return true;
        }

        public static bool Open_book(ObjectView Object, ObjectView subject)
        {
            // Anything that is not a book still counts as handled: it only plays the drop sound.
            if (!Object.Object.IsType("book"))
            {
                Object.PlayDropSound ();
                return true;
            }

            // The desk's "deskdirection" picks the open image: "left", "down", or the default
            // "open" for any other value.
            if (subject.Object.String ("deskdirection").IsEqualToString ("left"))
                Object.Object.Position_state = "openleft";
            else if (subject.Object.String ("deskdirection").IsEqualToString ("down"))
                Object.Object.Position_state = "opendown";
            else 
                Object.Object.Position_state = "open";
            
            Object.UpdateImage ();
            return true;
        }

        /// <summary>
        /// Accepts every pair and changes nothing.
        /// </summary>
        public static bool Null(ObjectView ob1, ObjectView ob2)
        {
            return true;

        }


        public static bool Drag_doll(ObjectView doll, ObjectView floor)
        {
            // Tests the doll's feet, the point half its frame height from its center in Y, against
            // the floor's bounds.
            CCPoint feet = doll.Superview.ConvertPointToView(new CCPoint(doll.Center.X,doll.Center.Y+ doll.Frame.Size.Height / 2),floor);
            if (CGRect.ContainsPoint (floor.Bounds, feet))
            {
                doll.Object.StringValue("drag","doll");
                doll.Scale = 1;
                return true;
            }

            return false;
        }

        /// <summary>
        /// A doll still moving is reset and its drag mode cleared; a doll at rest is tagged
        /// "doll_hack". Either way its layer goes to 200000.
        /// </summary>
        public static bool Drag_doll_stop(ObjectView Object)
        {
            if (Object.Object.Moving)
            {
                Object.Object.State = "";
                Object.UpdateImage();
                Object.Object.StringValue("drag",null);		}
            else
            {
                Object.Object.StringValue("drag","doll_hack");
            }
            Object.Layer.ZPosition = 200000;
            return true;
        }

        public static bool Place_doll(ObjectView doll, ObjectView house)
        {
            CCPoint feet = doll.Superview.ConvertPointToView(new CCPoint(doll.Center.X,doll.Center.Y+ doll.Frame.Size.Height / 2),house);
            if (CGRect.ContainsPoint (house.Bounds, feet))
            {
                // Layer depth is 200 times the model Z, so Z 12.5 gives 2500.
                doll.Layer.ZPosition = (int)(200*doll.Object.Z);
                doll.Object.Position_state = "hanging";
                doll.Scale = 1;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Balloons, balloon holders, persons, objects flagged "not-for-locker" and objects with a
        /// physics body never go on a locker surface.
        /// </summary>
        public static bool Locker_surface(ObjectView thing, ObjectView surface)
        {
            if (thing.Object.IsType("balloon") || thing.Object.IsType("balloon holder") || thing.Object.IsType("person") || thing.Object.Bool ("not-for-locker"))
                return false;

            if (thing.B2Body != null) {
                return false;
            }

            // Saves the current state and shows the default image while the fit is tested; if any
            // test fails, the saved state is restored.
            string oldstate = thing.Object.Position_state.Copy ();
            thing.Object.Position_state = "";
            thing.UpdateImage ();

            bool ok = true;


            // The thing's center must fall within the surface's width in surface coordinates.
            CCPoint topLeft = surface.ConvertPointFromView (thing.Center, thing.Superview);

            if (topLeft.X > surface.Object.Width)
                ok = false;

            if (topLeft.X < 0)
                ok = false;

            // Size limits: 90% of the height may be at most the surface height + 20, and 81% of
            // the width at most the surface width. On a 100-high surface a thing 130 high fits
            // (117 ≤ 120) but one 134 high does not (120.6).
            if (thing.Object.Height * 0.9f > surface.Object.Height+20)
                ok = false;

            if (thing.Object.Width * 0.81f > surface.Object.Width)
                ok = false;

            if (!ok)
            {
                thing.Object.Position_state =  oldstate ;
                thing.UpdateImage ();
                return false;

            }

            // Hold takes the thing over under the "lockersurface" key.
            surface.Hold(thing,"lockersurface");
            thing.PlayDropSound();
            return true;
        }

        public static bool Over_makeup(ObjectView makeup, ObjectView brush)
        {
            // Only a moving brush reacts, and it flips to 180 degrees only if it is still upright,
            // so repeated calls start no new animation.
            if (!brush.Object.Moving) {
                return false;
            }

            if (brush.Rotation == 0) {
                DHView.Animate (0.2, () => {
                    brush.Rotation = 180;
                });
            }
            return true;

        }

        /// <summary>
        /// Turns the brush back upright.
        /// </summary>
        public static void Over_makeup_stop(ObjectView subject)
        {
            DHView.Animate (0.2, () => {
                subject.Rotation = 0;
            });
        }

        public static bool Drawer_subview_check(ObjectView drawer,CCPoint p)
        {
            // The drawer's closed center Y is "origy" plus half its height, cut to an int.
            int orig_y = (int)(drawer.Object.Value ("origy") + drawer.Object.Height / 2);

            // A drawer opened less than 5 holds nothing. Past that, points with Y under 15 count,
            // and once it is open more than 10 the limit rises to 40 on a pad and 60 elsewhere.
            // With origy 100 and height 50 (closed at 125), a center of 133 allows only Y < 15,
            // while a center of 140 on a phone accepts Y 50.
            if (drawer.Object.Center.Y - orig_y < 5)
                return false;

            if (p.Y < 15)
                return true;

            if (DHHouse.isPad () && (drawer.Object.Center.Y - orig_y > 10) && p.Y < 40)
                return true;

            if (!DHHouse.isPad () && (drawer.Object.Center.Y - orig_y > 10) && p.Y < 60)
                return true;

			return false;
        }

		/// <summary>
		/// Fixed-depth checks: a point counts when its Y is below the container's limit.
		/// </summary>
		public static bool Bag_subview_check(ObjectView bag, CCPoint p)
		{
			if (p.Y < 40)
				return true;

			return false;
		}

		public static bool Plate_subview_check(ObjectView bag, CCPoint p)
		{
			if (p.Y < 20)
				return true;

			return false;
		}

		public static bool Toaster_subview_check(ObjectView bag, CCPoint p)
		{
			if (p.Y < 25)
				return true;

			return false;
		}

		public static bool Bread_subview_check(ObjectView bag, CCPoint p)
		{
            // Bread on the shelf or being moved takes no subviews; otherwise only the part past X
            // 50 counts.
            if (bag.Object.Position_state.IsEqualToString ("shelf") || bag.Object.Position_state.IsEqualToString ("moving"))
                return false;

			if (p.X > 50)
				return true;

			return false;
		}

		/// <summary>
		/// A stroller in its default state accepts X over 80; any other state accepts X under 90.
		/// </summary>
		public static bool Stroller_subview_check(ObjectView chair, CCPoint p)
		{
            if (chair.Object.State == "")
            {
                if (p.X > 80)
                    return true;
            }
            else
            {
                if (p.X < 90)
                    return true;
            }

			return false;
		}

		public static bool Wheelchair_subview_check(ObjectView chair, CCPoint p)
		{
			if (p.Y < 80)
				return true;

			return false;
		}

		/// <summary>
		/// The fuel cap and the tank are checked before the general region below Y 120.
		/// </summary>
		public static bool Car_subview_check(ObjectView car, CCPoint p)
		{
			if (Car_fuel_input_check (car, p))
				return true;

			if (p.Y < 120)
				return true;

			return false;
		}

        /// <summary>
        /// Rejects the drop when the thing's frame reaches lower than the surface's own bounds,
        /// both measured in the thing's superview.
        /// </summary>
        public static bool Put_in_pickup(ObjectView thing,ObjectView surface)
        {
            if (CGRect.GetMaxY (surface.ConvertRectToView (surface.Bounds, thing.Superview)) < CGRect.GetMaxY (thing.Frame))
                return false;

            CCPoint topLeft = surface.ConvertPointFromView (thing.Center, thing.Superview);

            if (topLeft.X > surface.Object.Width)
                return false;

            if (topLeft.X < 0)
                return false;

            // Objects flagged "not-for-locker" or "fixed_to_room" stay off the flatbed as well.
            if (thing.Object.Bool ("not-for-locker") || thing.Object.Bool ("fixed_to_room"))
				return false;

            surface.Hold (thing,"flatbed");
            thing.PlayDropSound();
            return true;
        }

		/// <summary>
		/// Shared by Car_subview_check and Pickup_subview_check. A missing cap or tank is logged
		/// and skipped, not treated as an error.
		/// </summary>
		private static bool Car_fuel_input_check(ObjectView car, CCPoint p)
		{
				ObjectView cap = car.Object.TempObject("cap") as ObjectView;
				if (cap == null) Utils.Log("fuel cap not found");
				else
				{
					CCPoint point = car.ConvertPointToView(p,cap);
					// A closed cap takes points on itself. An open cap instead takes a cap-sized
					// area shifted one cap width right, X from W to 2W.
					if (!cap.Object.Open && CGRect.ContainsPoint (cap.Bounds,point))
						return true;
					else if(cap.Object.Open && CGRect.ContainsPoint (CGRect.Make (cap.Bounds.size.Width,0,cap.Bounds.size.Width, cap.Bounds.size.Height),point))
						return true;

				}

				// The tank's first subview counts as the water level, and a point inside its
				// bounds counts. An empty tank is skipped.
				ObjectView tank = car.Object.TempObject ("tank") as ObjectView;
				if (tank == null) Utils.Log ("tank not found");
				else if (tank.Subviews.Count > 0)
				{
					ObjectView water = tank.Subviews[0] as ObjectView;
					CCPoint point = car.ConvertPointToView (p,water);
					if (CGRect.ContainsPoint (water.Bounds, point))
						return true;
				}
			return false;
		}

		public static bool Pickup_subview_check(ObjectView car, CCPoint p)
		{
			if (Car_fuel_input_check (car, p))
				return true;

			if (p.Y < 120)
				return true;

			// Adds a band from Y 120 to 150 for X under 250 on top of the car region.
			if (p.X < 250 && p.Y < 150)
				return true;

			return false;
		}

		/// <summary>
		/// Only a strip under Y 20 and left of X 167 counts.
		/// </summary>
		public static bool Bumpercar_subview_check(ObjectView chair, CCPoint p)
		{
			if (p.Y < 20 && p.X < 167)
				return true;

			return false;
		}

		/// <summary>
		/// The region below Y 75 counts everywhere. Further out, only X of 180 or more counts, up
		/// to Y 205: (100,100) is rejected and (200,100) is accepted.
		/// </summary>
		public static bool Ambulance_subview_check(ObjectView chair, CCPoint p)
		{
			if (p.Y < 75)
				return true;

			if (p.X < 180)
				return false;

			if (p.Y < 205)
				return true;

			return false;
		}

		public static bool Schoolbus_subview_check(ObjectView chair, CCPoint p)
		{
			if (p.Y < 180)
				return true;

			return false;
		}

		/// <summary>
		/// The limit follows the bag's height: a height of 200 accepts Y under 160.
		/// </summary>
		public static bool Schoolbag_subview_check(ObjectView bag, CCPoint p)
		{
			if (p.Y < bag.Object.Height - 40)
				return true;

			return false;
		}

		public static bool Mopbucket_subview_check(ObjectView bag, CCPoint p)
		{
			if (p.Y < 70)
				return true;

			return false;
		}

		public static bool Tray_subview_check(ObjectView bag, CCPoint p)
		{
			if (p.Y < 24)
				return true;

			return false;
		}

		public static bool Vase_subview_check(ObjectView bag, CCPoint p)
		{
			if (p.Y < 2)
				return true;

			return false;
		}

		/// <summary>
		/// Non-plates are accepted unchanged; plates move 8 lower in Y on the model only.
		/// </summary>
		public static bool Plate_hack(ObjectView Object, ObjectView subject)
		{		
			if (!Object.Object.IsType ("plate"))
				return true;

			Object.Object.Center = new CCPoint (Object.Object.Center.X, Object.Object.Center.Y - 8);
			return true;
		}


		public static bool Plate_stand(ObjectView Object, ObjectView subject)
		{
            // The drop sound plays for every object. Only an empty plate switches to the "stand"
            // image and moves 2 in Y.
            Object.PlayDropSound ();
			if (!Object.Object.IsType ("plate"))
				return true;

			if (Object.Subviews.Count > 0)
				return true;

			Object.Object.Position_state = "stand";
            Object.UpdateImage ();
			Object.Object.Center = new CCPoint (Object.Object.Center.X, Object.Object.Center.Y - 2);


			return true;
		}

		/// <summary>
		/// Unconditional: the mixer always takes the bowl.
		/// </summary>
		public static bool Mixer_bowl_hold(ObjectView bowl, ObjectView mixer)
		{
			mixer.Hold (bowl, "mixerbowl");
			bowl.PlayDropSound ();
			return true;
		}

		public static bool Salt(ObjectView food, ObjectView shaker)
		{
			// A shaker already busy with another food, or held by anything other than a person,
			// does not salt.
			if (shaker.InteractingWith != null && shaker.InteractingWith != food)
				return false;

			if (shaker.Object.Held && !shaker.Object.Held_by.IsType ("person"))
				return false;

			// Sounds once per shake: only when vertical velocity goes from positive on the last
			// call to negative now. A last value of 3 and a current -2 plays; -2 followed by -4
			// does not.
			if (shaker.Object.Vector_y < 0 && shaker.Object.Value ("lastvectory") > 0)
				shaker.PlaySound ();

			shaker.Object.ValueValue ("lastvectory", shaker.Object.Vector_y);
			DHView.Animate (0.3, () => { shaker.Rotation = -145; });
			return true;
		}

		/// <summary>
		/// Turns the shaker back upright.
		/// </summary>
		public static void Salt_stop(ObjectView shaker)
		{
			DHView.Animate (0.3, () => { shaker.Rotation = 0; });
		}


		public static bool Put_in_pot(ObjectView food, ObjectView pot)
		{
			// Only fruit, meat, or an object named "egg" go in the pot.
			if(!(food.Object.IsType("fruit") || food.Object.Name.IsEqualToString("egg") || food.Object.IsType("meat")))
				return false;

            pot.PlaySound ();
            pot.Hold ( food,"pot");
			// Places the food at X 18, a quarter of its height into the pot's top edge, then
			// animates the view there while shrinking it to half size.
			food.Object.Center = new CCPoint (18, pot.Object.Height - food.Object.Height/4);
            DHView.Animate (0.3, 0, UIViewAnimationOption.AllowUserInteraction, () => {
                food.Center = food.Object.Center;
                food.Scale = 0.5f;
            }, (bool finished) => {
                // After the animation, whether or not it finished, the food is reset or destroyed
                // depending on the "reset_items" preference.
                bool reset_items = Utils.GetBoolPref ("reset_items");
                if(!reset_items)
                    food.Destroy();
                else
                    food.Reset();


            });
           
			
			return true;
		}

        /// <summary>
        /// Plays the splash but always returns false.
        /// </summary>
        public static bool Garden_splash(ObjectView v1,ObjectView v2)
        {
            v1.RoomView.PlaySoundMustFinish("water-splash",false);
            return false;
        }


		public static bool Bread_in_toaster(ObjectView bread, ObjectView toaster)
		{
			// The bread's point (0, height), in toaster coordinates, must reach no further than
			// half the toaster's height.
			if (bread.ConvertPointToView (new CCPoint (0, bread.Object.Height), toaster).Y > toaster.Object.Height / 2)
				return false;

			// The toaster has two slots, "toaster" and "toaster2", and rejects bread only when
			// both hold something.
			if (((NSArray)toaster.Object.GetObjectsOn("toaster")).Count > 0 && ((NSArray)toaster.Object.GetObjectsOn("toaster2")).Count > 0)
				return false;

			string name;
			CCPoint center;
			float z;
			// The second slot is used only when the first is taken; it sits at (32,5), further
			// back at layer -30.
			if (((NSArray)toaster.Object.GetObjectsOn("toaster")).Count > 0)
			{
				name = "toaster2";
				center = new CCPoint(32,5);
				z = - 30;
			}
			else
			{
				name = "toaster";
				center = new CCPoint(26,7);
				z = -10;
			}

			toaster.Hold (bread, name);
            // Any "toasting" value other than NSNull raises the bread by 13, so the first slot
            // while toasting gives (26,20).
            if (!(toaster.Object.ObjectValue ("toasting") is NSNull))
                center = new CCPoint (center.X, center.Y + 13);
			bread.Center = center;
			bread.Object.Center = center;
			bread.Layer.ZPosition = (int)z;
			// Keeps the bread touchable inside the toaster.
			bread.UserInteractionEnabled = true;

			return true;
		}


        public static bool Bookshelf(ObjectView Object, ObjectView subject)
        {
            Object.PlayDropSound ();
            // Non-books are accepted with just the drop sound.
            if (!Object.Object.IsType("book"))
                return true;
            
            
            Object.Object.Position_state = "shelf";  
			Object.UpdateImage ();
            return true;
        }

		/// <summary>
		/// Accepts any pair.
		/// </summary>
		public static bool Bookshelf_test(DHObject Object, DHObject subject)
		{
			return true;
		}

		public static bool Return_pencil_test(DHObject Object,DHObject subject)
		{
			if (!Object.IsType("pencil"))
				return false;

			return true;
		}

		/// <summary>
		/// Sinks the pencil into the box center one Z below the box, then destroys it 0.25 s later.
		/// </summary>
		public static bool Return_pencil(ObjectView pencil, ObjectView box)
		{
			pencil.Object.Position_state = "moving";
			pencil.UpdateImage ();
			pencil.Object.Center = new CCPoint (box.Center.X, box.Center.Y);
			pencil.Object.Z = box.Object.Z-1;
			pencil.Layer.ZPosition = (int)(pencil.Object.Z*200);
            // Pencils wider than 50 shrink to width 50; a width of 80 gives a scale of 0.625.
            if (pencil.Object.Width > 50)
            {
                float scale = 50 / pencil.Object.Width;
                pencil.Scale = scale;
            }
            box.PlaySound ();
            pencil.ScheduleOnce (pencil.Destroy,0.25f);
			return true;
		}

		public static bool Blow_nose(ObjectView person, ObjectView tissue)
		{
			// A tissue moving faster than 80 is rejected, as is a person with a mask.
			if (tissue.Object.MovingSpeed() > 80)
				return false;

			if (person.Object.GetObjectOn("mask" ) != null)
			{
				return false;
			}

			// The nose Y comes from "mouthy", and 65 is used when that value is 0.
			int nose = (int)person.Object.Value("mouthy");
			if (nose == 0) nose = 65;

			// A 2×2 target on the person's horizontal middle, which the tissue frame, converted
			// into person coordinates, must overlap.
			CGRect nostrils = CGRect.Make (person.Object.Width / 2 - 1, nose, 2, 2);
			CGRect tissueRect = tissue.Superview.ConvertRectToView (tissue.Frame,person);

			if( !CGRect.IntersectsRect (tissueRect, nostrils))
				return false;

			// While the tissue sound is playing, further contact is accepted but does not restart
			// it.
			if (!tissue.SoundPlaying)
			{
				tissue.PlaySound();
				tissue.Object.State = "used";
				tissue.UpdateImage ();
			}

			return true;
		}

		/// <summary>
		/// Scales a dragged person or wheelchair for depth and always returns false. A held object
		/// animates back to scale 1 and stores that scale.
		/// </summary>
		public static bool Perspective_drag(ObjectView person, ObjectView v)
		{
			if (!person.Object.IsType("person") && !person.Object.IsType("wheelchair"))
				return false;

			DHObject obj = person.Object;

			if (obj.Held)
			{
				DHView.Animate (0.3,0,UIViewAnimationOption.AllowUserInteraction|UIViewAnimationOption.BeginFromCurrentState,() => { person.Scale = 1;},null);
				obj.ValueValue ("scale", 1);
				return false;
			}

			// Moves the model to the view's position only to let MoveToSurface find the surface
			// below, then restores the saved center.
			CCPoint current = obj.Center;
			obj.Center = person.Center;
			DHObject surface = obj.MoveToSurface ();
			float newy = obj.Center.Y;
			float newy2 = (obj.Value ("ground_point"));

			// With no surface, a nonzero "ground_point" lower than the found Y becomes the
			// object's Z.
			if (surface == null && newy2 != 0 && newy2 > newy)
			{
			        newy = newy2;
				obj.Z = newy;
			}

			obj.Center = current;

			float scale = 1;
			// Scale runs linearly from "perspective_scale_top" at the surface's top edge to
			// "perspective_scale_bottom" at its bottom edge. With top 0.6, bottom 1.0, a surface
			// centered at Y 500 and 400 high (so top at 300), Z 400 gives 0.6 + 100/400 × 0.4 =
			// 0.7.
			if (surface != null && surface.Value ("perspective_scale_top") != 0)
			{
				// A nonzero wall Z at the point is a floor for Z, kept at wall Z + 1.
				int wall_z = person.RoomView.GetWallZatPoint (person.Center);
				if (wall_z != 0 && obj.Z < wall_z)
					obj.Z = wall_z + 1;

				float top = surface.Value ("perspective_scale_top");
				float bottom = surface.Value ("perspective_scale_bottom");
				float surfy = surface.Center.Y - (surface.Height / 2);
				scale = top + (obj.Z - surfy) / surface.Height * (bottom - top);

				// Z is recomputed as the person's scaled bottom; if that falls behind the wall, Z
				// and scale are clamped and recomputed.
				obj.Z = person.Center.Y + person.Object.Height * scale / 2;
				if (wall_z != 0 && obj.Z < wall_z)
				{
					obj.Z = wall_z+1;
					scale = top + (obj.Z - surfy) / surface.Height * (bottom - top);
				}
				person.Layer.ZPosition = (int)(obj.Z * 200);
			}
			else
			{
			    // Off any scaling surface, the person goes to a fixed, high layer.
			    person.Layer.ZPosition = 400000;
			}

			person.Scale = scale;
			obj.ValueValue ("scale", scale);
      
			return false;
		}

		/// <summary>
		/// Docking is unconditional; the two docks differ in their hold key and in which object
		/// plays the sound.
		/// </summary>
		public static bool Coffee_pot_dock(ObjectView phone, ObjectView dock)
		{
			dock.Hold (phone, "coffeepot");
			phone.PlayDropSound ();
			return true;
		}

		public static bool Dock_phone(ObjectView phone, ObjectView dock)
		{
			dock.Hold (phone, "phonedock");
            dock.PlaySound ();
			return true;
		}

		/// <summary>
		/// Only a moving fork with no scoop already on it reacts.
		/// </summary>
		public static bool Fork_meal(ObjectView fork, ObjectView meal)
		{
			if (!fork.Object.Moving)
				return false;

			if (fork.Subviews.Count > 0)
				return false;

			// "forked" stamps when contact began. For the first 0.5 s nothing happens, then the
			// fork flips, and from 1 s a scoop can be taken.
			object objforked = fork.Object.ObjectValue ("forked").ToObject ();
			DateTime? forked = objforked as DateTime?;

			if (forked == null)
			{
				forked = DateTime.UtcNow;
				fork.Object.ObjectValue ("forked", forked);
			}

			// The negated difference is the time elapsed since the stamp.
			if (-((DateTime)forked).Subtract(DateTime.UtcNow).TotalSeconds < 0.5)
				return true;

			if (fork.Rotation == 0)
			{
                DHView.Animate (0.2, () => { fork.Rotation = 180;});
			}

			if (-((DateTime)forked).Subtract(DateTime.UtcNow).TotalSeconds < 1)
				return true;

			CCPoint c = new CCPoint (10,20);
			CCPoint d = meal.ConvertPointFromView (c, fork);

			// Needs a slow upward vertical velocity, strictly between 0 and 4, and the fork's
			// point (10,20) inside the meal's bounds.
			if (fork.Object.Vector_y > 0 && fork.Object.Vector_y < 4 && CGRect.ContainsPoint (meal.Bounds, d))
			{
				NSDictionary params_dict = new NSDictionary ();
				List<string> foods = new List<string> { "chips", "chicken", "greenstuff" };
				// Picks one of the three foods at random by remainder.
				string food = foods [(int)(Utils.arc4random () % foods.Count)];
				params_dict.SetObjectForKey ("food-scoop-" + food,"name");
				params_dict.SetObjectForKey ("food-scoop","type");
				params_dict.SetObjectForKey ("serving-" + food + ".png","image");
				params_dict.SetObjectForKey ("ice-cream-eat","sound");
				params_dict.SetValueForKey (NSObject.Wrap(true),"rubbish");
				params_dict.SetValueForKey (NSObject.Wrap(true),"ignore_touch");
				params_dict.SetValueForKey (NSObject.Wrap(true),"sound-wait");
                params_dict.SetValueForKey (NSObject.Wrap(true),"sound_must_finish");
				// The placeholder position is replaced below, once the view is in the room.
				params_dict.SetValueForKey (NSObject.Wrap(-10),"x");
				params_dict.SetValueForKey (NSObject.Wrap(-10),"y");

				DHObject newO = new DHObject (params_dict, fork.Object.Room);
				newO.State = "eaten3";
				fork.Object.Room.AddObject (newO);

				ObjectView view = new ObjectView (newO);
                fork.RoomView.AddSubview (view);
                view.Center = fork.RoomView.ConvertPointFromView (new CCPoint (8, fork.Object.Height - 4), fork);
                // Once held, the scoop makes the subview checks here and in Return_fork refuse.
                fork.Hold (view,"fork");
			}

			return true;
		}

		public static void Fork_meal_stop(ObjectView subject)
		{
            // A fork in the "placed" state keeps its timer and rotation.
            if (subject.Object.State.IsEqualToString ("placed"))
                return;
        
            // Clearing "forked" makes the next Fork_meal contact start its timing again.
            subject.Object.ObjectValue ("forked",null);
            DHView.Animate (0.2, () => { subject.Rotation = 0;});
		}

		/// <summary>
		/// Accepts only empty cutlery whose center is no lower in Y than the holder's.
		/// </summary>
		public static bool Return_fork(ObjectView fork, ObjectView holder)
		{
			if (fork.Subviews.Count > 0)
				return false;
            if (!fork.Object.IsType ("cutlery"))
                return false;

            if (fork.Center.Y > holder.Center.Y)
                return false;

            fork.RoomView.PlaySoundMustFinish("cutlery-return",false);
			holder.Hold (fork, "forkstack");
			return true;
		}


    }
}
