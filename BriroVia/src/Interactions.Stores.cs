/*
 * Store-scene interaction handlers: each method gets the view being moved plus the view it meets,
 * or one view for the stop handlers, and returns a bool whose meaning is left to the caller. Most
 * pairs come as a *_test method, which decides eligibility from DHObject models alone, and a view
 * method that repeats those checks and then acts. Acting means calling Hold with a named slot such
 * as "bag", "trolley" or "cone", setting the model Center, playing sounds and running DHView
 * animations. State that lasts between calls, such as countdowns, scan locks and fill limits,
 * lives in each DHObject's keyed values.
 */
using System;
using CocosSharp;
using ExtensionMethods;
using Plugin.CurrentActivity;
using System.Security.Cryptography.X509Certificates;
using Claunia.PropertyList;
using System.Reflection.Metadata.Ecma335;
using static BriroVia.Interactions;
using System.Linq;
using static System.Net.Mime.MediaTypeNames;

namespace BriroVia
{
	public partial class Interactions
	{

		/// <summary>
		/// Takes a point 10 units up from the bottom of the mop, at its horizontal middle, in mop
		/// coordinates, and converts it into footprint coordinates. Each call with that point
		/// inside the footprint fades it by 0.01, so a fully opaque footprint needs about 99
		/// contacting calls before it drops under 0.02 and is destroyed.
		/// </summary>
		public static bool Clean_footprint(ObjectView footprint, ObjectView mop)
		{
			CCPoint point = footprint.ConvertPointFromView(new CCPoint(mop.Object.Width / 2, mop.Object.Height - 10), mop);

			if (CGRect.ContainsPoint(footprint.Bounds, point))
			{
				footprint.Alpha -= 0.01f;
				// Mirrors the view alpha into the model's "alpha" value so the fade is stored on
				// the object and not only on the view.
				footprint.Object.ValueValue("alpha", (double)footprint.Alpha);
				if (footprint.Alpha < 0.02)
					footprint.Destroy();
			}

			return true;
		}

		/// <summary>
		/// Always returns false and changes nothing.
		/// </summary>
		public static bool Spray_clean_stop(ObjectView spray)
		{
			return false;
		}

		/// <summary>
		/// When "spraynow" is false, a puff fires only after the "spraycountdown" value has been
		/// counted down by slow movement. When "spraynow" is true, the countdown is skipped and a
		/// puff fires at once, without the spray sound.
		/// </summary>
		public static bool Spray_clean(ObjectView spray, ObjectView glass)
		{
			if (!spray.Object.Bool("spraynow")) // stop stuff
			{
				// Records the position so that MovingSpeed on the next line reflects the latest
				// movement.
				spray.Object.StoreMovingPosition(spray.Center);

				int probability = (int)spray.Object.Value("spraycountdown");

				// A fast swipe (speed over 800) or a countdown already under 1 restarts the count
				// at 30 without spraying.
				if (spray.Object.MovingSpeed() > 800 || probability < 1)
				{
					spray.Object.ValueValue("spraycountdown", 30d);
					return true;
				}

				probability--;

				spray.Object.ValueValue("spraycountdown", probability);

				// A puff happens only on the call where the decrement reaches 1 or less. Starting
				// from 30, that is the 29th slow call in a row.
				if (probability > 1)
					return true;
			}

			uint subcount = (uint)glass.Subviews.Count;

			// Caps the spray marks on the glass: with more than 3 subviews no new puff or mark is
			// made.
			if (subcount > 3)
				return true;

			if (!spray.Object.Bool("spraynow"))
				spray.PlaySound();

			// After a puff the countdown restarts at 100, so the next countdown puff takes 99 slow
			// calls, and the forced mode is switched off.
			spray.Object.ValueValue("spraycountdown", 100d);
			spray.Object.BoolValue("spraynow", false);

			DHObject puffDhObject = Animations.CreateSmokePuff(spray);

			spray.RoomView.FindObjectView(puffDhObject).Alpha=0.85f;

			puffDhObject.StringValue("animator", "spraypuff");

			NSDictionary baby = new NSDictionary();

			// The mark position starts from the spray centre expressed in glass coordinates and is
			// then offset 50 units toward the side the spray is held on. The puff drifts the same
			// way at 5 units per step.
			CCPoint newPos = glass.ConvertPointFromView(spray.Center, spray.Superview);

			if (spray.Object.Position_state.IsEqualToString("held_right"))
			{
				puffDhObject.Vector_x = 5;
				newPos.X += 50;
			}
			else
			{
				puffDhObject.Vector_x = -5;
				newPos.X  -= 50;
			}

			newPos.Y -= 30;

			baby.SetObjectForKey("shpritz", "name");
			baby.SetObjectForKey("shpritz", "type");
			baby.SetObjectForKey("shpritz.png", "image");

			baby.SetObjectForKey(DateTime.UtcNow, "timestamp");

			// The dictionary built above describes the new mark object: its name, type, image and
			// creation time.
			var shpritz = new DHObject(baby, glass.Object.Room);

			ObjectView shpritzView = new ObjectView(shpritz);

			glass.AddSubview(shpritzView);

			// The mark starts faint and at half size with a random rotation from 0 to 359, then
			// grows to full size at 0.7 alpha over 0.1 seconds.
			shpritzView.Alpha = 0.1f;
			shpritz.Center = newPos;
			shpritzView.Center = newPos;

			shpritzView.Scale = 0.5f;
			shpritzView.Rotation = Utils.arc4random() % 360;

			DHView.Animate(0.1f,
				() => {
					shpritzView.Scale = 1f;
					shpritzView.Alpha = 0.7f;
				});

			return true;
		}

		/// <summary>
		/// Declines when the thing's bottom edge (MaxY) lies below the surface's, when it carries
		/// the "not-for-locker" flag, when its centre falls outside the surface horizontally, or
		/// when it is taller than the surface.
		/// </summary>
		public static bool Put_in_closet(ObjectView thing, ObjectView surface)
		{

			// Math

			if (CGRect.GetMaxY(surface.Frame) < CGRect.GetMaxY(thing.Frame))
				return false;

			if (thing.Object.Bool("not-for-locker"))
				return false;

			CCPoint thing_position = surface.ConvertPointFromView(thing.Center, thing.Superview);

			if (thing_position.X > surface.Object.Width)
				return false;

			if (thing_position.X < 0)
				return false;

			if (thing.Object.Height > surface.Object.Height)
				return false;

			surface.Hold(thing, "closet");

			thing.PlayDropSound();

			return true;

		}

		/// <summary>
		/// Only a plate is accepted, and only while nothing is in the microwave's "microwave" slot.
		/// A null slot list counts as empty.
		/// </summary>
		public static bool Put_in_microwave_test(DHObject fruit, DHObject surface)
		{

			if (!fruit.IsType("plate")) return false;

			var objectsOn = surface.GetObjectsOn("microwave") as NSArray;
			if (objectsOn != null && objectsOn.Count > 0) return false;

			return true;
		}


		/// <summary>
		/// Performs no checks of its own and relies on the test above. The plate is held and placed
		/// at the microwave's horizontal middle (Width / 2) with y 0.
		/// </summary>
		public static bool Put_in_microwave(ObjectView thing, ObjectView surface)
		{

			surface.Hold(thing, "microwave");

			thing.PlayDropSound();
			thing.Object.Center = new CCPoint(surface.Object.Width / 2, 0);

			return true;

		}

		/// <summary>
		/// The drop sound always plays. Only an object with a non-empty Animator_method that has
		/// nearly come to rest is captured: for example, a vector of (6, 7) gives Vector_squared
		/// 85, which is under 100, and |6| &lt; 10, so it is caught.
		/// </summary>
		public static bool Toy_box(ObjectView Object, ObjectView subject)
		{
			Object.PlayDropSound();

			if (Object.Object.Animator_method != null && !Object.Object.Animator_method.IsEqualToString("") && Object.Object.Vector_squared < 100 && Math.Abs(Object.Object.Vector_x) < 10)
			{
				subject.Hold(Object, "toybox");

				// A centre y of -Height / 2 sets the object's edge at y 0 in the box. The view and
				// the model are given the same centre and the vertical speed is zeroed so the
				// object stays put.
				Object.Center = new CCPoint(Object.Object.Center.X, -Object.Object.Height / 2);
				Object.Object.Center = Object.Center;

				Object.Object.Vector_y = 0;

				// Returns false once the object is captured and true when it is left alone.
				return false;
			}

			return true;
		}

		/// <summary>
		/// A cup takes a single straw, and none while the cup sits in the "cup holder". The
		/// captured straw is made untouchable and Holders.Straw arranges it on the cup.
		/// </summary>
		public static bool Ic_straw_in_cup(ObjectView cup, ObjectView straw)
		{
			if ((cup.Object.GetObjectsOn("straw") as NSArray).Count > 0)
				return false;
  
			if (cup.Object.Held && cup.Object.Held_by.Name.IsEqualToString("cup holder"))
				return false;

			cup.Hold(straw, "straw");

			straw.Object.BoolValue("ignore_touch", true);

			Holders.Straw(cup);

			return true;
		}

		/// <summary>
		/// Model-only check: the object must be named "straw" and the cup's "straw" slot must be
		/// empty.
		/// </summary>
		public static bool Ic_straw_on_cup_test(DHObject straw, DHObject cup)
		{
            if (!straw.Name.IsEqualToString("straw"))
				return false;

			if ((cup.GetObjectsOn("straw") as NSArray).Count > 0)
				return false;

			return true;
        }

		/// <summary>
		/// Repeats the test, hands the work to Ic_straw_in_cup with the arguments swapped into
		/// cup-then-straw order, and then copies the view centre back into the model.
		/// </summary>
		public static bool Ic_straw_on_cup(ObjectView straw, ObjectView cup)
		{
			if (!straw.Object.Name.IsEqualToString("straw"))
				return false;

			if ((cup.Object.GetObjectsOn("straw") as NSArray).Count > 0)
				return false;

			Ic_straw_in_cup(cup, straw);

            straw.Object.Center = straw.Center;

            return true;
        }

		public static bool Pay(ObjectView till, ObjectView money)
		{

			// Lifts the money 5 above the till in Z so it draws over the till while it moves.
			money.Object.Z = till.Object.Z + 5;
			ObjectView drawer = till.RoomView.FindObjectViewWithName("till drawer");

			bool open = till.Object.Bool("open");

			// With the till open, the money first moves onto the drawer at half size over 0.5
			// seconds. Only then does the till animation run and the money layer go directly above
			// the drawer, before a second 1-second pass removes it.
			if (open)
			{
				DHView.Animate(0.5f, 0f, UIViewAnimationOption.AllowUserInteraction,
					() => {
						money.Center = drawer.Center;
						money.Scale = 0.5f;
					},
					(bool f) => {
						Animations.Ps_till(till);
						money.Layer.ZPosition = drawer.Layer.ZPosition + 1;
						DHView.Animate(1.0f, 0f, UIViewAnimationOption.AllowUserInteraction,
							() => {
								money.Center = drawer.Center;
								// The money is marked Destroyed and made untouchable inside the
								// final animation, and its view is removed only in the completion
								// block.
								money.Object.Destroyed=true;
								money.UserInteractionEnabled = false;
							},
							(bool f2) => {
								money.Destroy();
							});
					}
				);
			}
			else
			{
				// With the till closed, the till animation starts at once and the money fades and
				// shrinks into the drawer after a 0.3-second delay.
				Animations.Ps_till(till);

				DHView.Animate(1.0f,0.3f, UIViewAnimationOption.AllowUserInteraction,
					() => {
						money.Scale = 0.5f;
						money.Alpha = 0f;
						money.Center = drawer.Center;
						money.Object.Destroyed = true;
						money.UserInteractionEnabled = false;
					},
					(bool f) => {
						money.Destroy();
					});
			}

			return true;
		}

		public static bool Ic_scoop(ObjectView Object, ObjectView subject)
		{
			// Works only with the scoop low in the room (a centre y of 440 or more in room
			// coordinates) and with its origin not left of the tub (x of 0 or more in tub
			// coordinates).
			CCPoint point = Object.Superview.ConvertPointToView(Object.Center, subject.RoomView);
			if (point.Y < 440)
				return false;

			point = Object.ConvertPointToView(new CCPoint(0,0), subject);

			if (point.X < 0)
				return false;

			// A ball is made only while Vector_y is in the range 1 to 4, meaning above 0 and at
			// most 4, and only when the scoop carries nothing yet.
			if (Object.Object.Vector_y > 0 && Object.Object.Vector_y <= 4)
			{

				if (Object.Subviews.Count == 0)
				{
                    NSDictionary scooper = new NSDictionary();
					
                    // Every name and image is built from the tub's "icecream" string: for a value
                    // of mint, the name is "icecream-ball-mint" and the image is
                    // "ic-icecream-ball-mint-scoop.png".
                    scooper.SetObjectForKey("icecream-ball-" +subject.Object.String("icecream"), "name");
					scooper.SetObjectForKey("icecream-ball", "type");
					scooper.SetObjectForKey("ic-icecream-ball-" + subject.Object.String("icecream") + "-scoop.png", "image");
					scooper.SetObjectForKey("ice-cream-eat", "sound");

					scooper.SetValueForKey(NSObject.Wrap(true), "ignore_touch");
					scooper.SetValueForKey(NSObject.Wrap(true), "rubbish");
					scooper.SetValueForKey(NSObject.Wrap(true), "sound-wait");
					scooper.SetValueForKey(NSObject.Wrap(true), "sound_must_finish");
					scooper.SetValueForKey(NSObject.Wrap(-10), "x");
					scooper.SetValueForKey(NSObject.Wrap(-10), "y");
                    NSDictionary states = new NSDictionary();

					// The eaten0 to eaten3 states hold the ball's images for successive bites.
					// Ic_fill_cone sets the first one.
					states.SetObjectForKey("ic-icecream-ball-" + subject.Object.String("icecream") + ".png", "eaten0");
					states.SetObjectForKey("ic-icecream-ball-" + subject.Object.String("icecream") + "-1.png", "eaten1");
					states.SetObjectForKey("ic-icecream-ball-" + subject.Object.String("icecream") + "-2.png", "eaten2");
					states.SetObjectForKey("ic-icecream-ball-" + subject.Object.String("icecream") + "-3.png", "eaten3");

					scooper.SetObjectForKey(states, "states");

                    // Declares that a "person" can "eat" the ball, including while it is moving.
                    NSDictionary interact = new NSDictionary();

                    interact.SetObjectForKey("eat", "action");
					interact.SetObjectForKey("person", "for_type");
					interact.SetValueForKey(NSObject.Wrap(true), "moving");

					NSArray interactions = new NSArray(1);

                    interactions.Add(interact);

					scooper.SetObjectForKey(interactions, "interactions");

					// The ball is created as a room object, copies the flavour, gets a view in the
					// room view, and is placed at the scoop's local point (0, Height - 4) before
					// the scoop holds it in "seat".
					var baby = new DHObject(scooper,Object.Object.Room);

                    Object.Object.Room.AddObject(baby);

					baby.StringValue("icecream", subject.Object.String("icecream"));

					var icecream = new ObjectView(baby);

                    Object.RoomView.AddSubview(icecream);

					icecream.Center = Object.RoomView.ConvertPointFromView(new CCPoint(0f, Object.Object.Height - 4f),Object);
					Object.Hold(icecream, "seat");
					
					Object.UpdateImage();
					icecream.UpdatePosition();
					Object.Object.BoolValue("scooped", true);
					Object.RoomView.PlaySoundMustFinish("icecreamscoop", false);
				}
			}

			// Returns true whether or not a ball was made.
			return true;
		}

		public static bool Ic_scoop_stop(ObjectView Object)
		{
			// A loaded scoop is flagged "infront". The "dugin" flag is always cleared.
			if (Object.Subviews.Count > 0)
			{
				Object.Object.BoolValue("infront", true);
			}

			Object.Object.BoolValue("dugin", false);

			return true;
		}

		/// <summary>
		/// Accepts only objects of type "scoop".
		/// </summary>
		public static bool Ic_scoop_rest_test(DHObject Object, DHObject subject)
		{
			if (!Object.IsType("scoop"))
				return false;
			return true;
		}
		/// <summary>
		/// View version of the same type check.
		/// </summary>
		public static bool Ic_scoop_rest(ObjectView Object, ObjectView subject)
		{
			if (!Object.Object.IsType("scoop"))
				return false;

			return true;
		}

		/// <summary>
		/// The first argument may be the cone itself or a ball sitting on a cone. In the second
		/// case the cone becomes the ball's superview, and the ball is kept for the overlap test.
		/// </summary>
		public static bool Ic_fill_cone(ObjectView cone, ObjectView scoop)
		{
			ObjectView ball = cone;

			if (cone.Object.IsType("icecream-ball"))
				if (cone.Superview != scoop)
				{
					ball = cone;
					cone = (ObjectView)cone.Superview;
				}

			if (!cone.Object.IsType("cone"))
				return false;

			if (!cone.UserInteractionEnabled)
				return false;

			if (scoop.Subviews.Count == 0)
				return false;

			// A cone holding more than 3 subviews takes no more. The scoop must also be slow
			// (speed 80 or less) and have a Vector_y of at least 1.
			if (cone.Subviews.Count > 3)
				return false;

			if (scoop.Object.MovingSpeed() > 80)
				return false;

			if (scoop.Object.Vector_y < 1)
				return false;

			ObjectView subject = scoop.Subviews[0] as ObjectView;

			CCPoint point2 = cone.Superview.ConvertPointToView(cone.Center, cone.RoomView);
			CCPoint point3 = subject.Superview.ConvertPointToView(subject.Center, cone.RoomView);

			// The two centres are compared in room coordinates. The transfer is refused when the
			// cone's y is less than the scooped ball's y.
			if (point2.Y < point3.Y)
				return false;

			if (!subject.IntersectsWith(ball))
				return false;

			if (!cone.Object.State.IsEqualToString(""))
				return false;

			// Moves the ball from the scoop to the cone: after the drop, the view centre takes the
			// model's, and the ball switches to its first eaten image.
			scoop.Drop(subject);
			subject.Center = subject.Object.Center;
			cone.Hold(subject, "cone");

			subject.Object.State = "eaten0";
			subject.UpdateImage();

			// Shakes the scoop by flipping ScaleY back and forth every 0.1 seconds. When that
			// finishes, a second flip run starts after a 0.5-second delay.
			DHView.Animate(
					0.1f,0,
					UIViewAnimationOption.AllowUserInteraction | UIViewAnimationOption.Repeat | UIViewAnimationOption.Autoreverse,
					()=>{
						((CCNode)scoop).ScaleY = -((CCNode)scoop).ScaleY;
					},
					( bool finished)=>{
						DHView.Animate(
							0.1f, 0.5f,
							UIViewAnimationOption.AllowUserInteraction | UIViewAnimationOption.Repeat | UIViewAnimationOption.Autoreverse,
							()=>{
								((CCNode)scoop).ScaleY = -((CCNode)scoop).ScaleY;
							},
							( bool finishe2d)=>{
							});
					});

			// Flags the person holding the cone, if there is one, for a fetcher update because the
			// cone's contents changed.
			DHObject personh = cone.Object.GetHolderOfType("person");
			if (personh != null)
				personh.NeedsFetcherUpdate = true;

			scoop.Object.BoolValue("infront", false);

			return true;
		}

		public static bool Ic_return_cone(ObjectView cone, ObjectView holder)
		{
			// Only the last entry in the holder's "coneholder" slot is checked.
			NSArray holding = holder.Object.GetObjectsOn("coneholder") as NSArray;

			DHObject holdero = null;

			if (holding != null && holding.Count>0)
			{
				holdero = holding[holding.Count - 1] as DHObject;
			}

			// Because && binds tighter than ||, this rejects anything that is not a cone, any cone
			// whose state is non-empty, and any case where the last held entry already holds a
			// "cone".
			if (
					!cone.Object.IsType("cone") ||
					(holdero != null && (holdero.GetObjectsOn("cone") as NSArray).Count>0 || !cone.Object.State.IsEqualToString(""))
					)
				return false;

			holder.Hold(cone,"coneholder");
			Holders.Coneholder(cone);
			cone.Object.Center = cone.Center;

			return true;
		}


		/// <summary>
		/// Performs no checks. The straw bag shows its "held" image, then fades and shrinks onto
		/// the dispenser over 0.3 seconds and is destroyed when the animation completes.
		/// </summary>
		public static bool Ic_put_straw_back(ObjectView bag, ObjectView dispenser)
		{
			bag.Object.Position_state = "held";
			bag.UpdateImage();

			DHView.Animate(0.3f, 0, UIViewAnimationOption.AllowUserInteraction,
				()=> {
					bag.Alpha = 0.1f;
					bag.Center = dispenser.Center;
					bag.Scale = 0.9f;
				},
				(bool f) => {
					bag.Destroy();
				}
			);

			return true;
		}

		/// <summary>
		/// Clothes only, not fixed to the room, and never into a bag that is itself held by a
		/// basket.
		/// </summary>
		public static bool Cs_put_in_bag_test(DHObject item, DHObject bag)
		{
			if (!item.IsType("clothes"))
				return false;

			if (item.Bool("fixed_to_room"))
				return false;

			if (bag.Held && bag.Held_by.IsType("basket"))
				return false;

			return true;
		}

        public static bool Cs_put_in_bag(ObjectView item, ObjectView bag)
        {

			if (!item.Object.IsType("clothes"))
				return false;

			if (item.Object.Bool("fixed_to_room"))
				return false;

			if (bag.Object.Held && bag.Object.Held_by.IsType("basket"))
				return false;

			CCPoint point = item.Center;
            // The item must be dragged into the bag's upper half: a y above Height / 2 in bag
            // coordinates is refused.
            if (item.Superview.ConvertPointToView(point, bag).Y > bag.Object.Height / 2) // drag it down
                return false;

            bag.Hold(item, "bag");
            ((CCNode)item).ScaleY = 0.6f; // Clothes are scaled down, despite being held

            // Keeps the item inside the bag horizontally. For a bag 200 wide and an item 40 wide,
            // the centre x is capped at 175, and a centre under 25 is moved to 30.
            if (item.Object.Center.X + (item.Object.Width / 2) > bag.Object.Width - 5)
            {
                item.Object.Center = new CCPoint(bag.Object.Width - ((item.Object.Width / 2) + 5), 0);
            }

            if (item.Object.Center.X < item.Object.Width / 2 + 5)
            {
                item.Object.Center = new CCPoint(item.Object.Width / 2 + 10, 0);
            }

            item.RoomView.PlaySoundMustFinish("paperbag", false);

            // The final y replaces the 0 set by the clamps: (Height * 0.6) / 2 - 32 plus 0 to 5.
            // For example, an item 100 high ends at -2 to 3.
            item.Object.Center = new CCPoint(item.Object.Center.X, ((item.Object.Height * 0.6f) / 2) - 32 + Utils.arc4random() % 6);

			item.UpdateImage();
            item.UpdatePosition();

			NSArray holding = bag.Object.GetObjectsOn("bag") as NSArray;

			// Once the bag holds at least "fullcount" items and is still, while held by a person,
			// it becomes untouchable and is nudged by (-5, -3) in a repeating 1.5-second
			// animation. On completion it is touchable again and the person puts it down.
			if (holding != null)
				if (holding.Count >= bag.Object.Value("fullcount"))
				{
					if (!bag.Object.Moving)
						if (bag.Object.Held && bag.Object.Held_by.IsType("person"))
						{
							bag.UserInteractionEnabled = false;
							ObjectView person = bag.RoomView.FindObjectView(bag.Object.Held_by);

							DHView.Animate(1.5f, 0f, UIViewAnimationOption.AllowUserInteraction | UIViewAnimationOption.Repeat,
								() => {
									bag.Layer.Position = bag.Layer.Position + new CCPoint(-5, -3);
								},
								(bool f) => {
									bag.UserInteractionEnabled = true;
									person.PutDown();
								});
						}

				}

			return true;
        }

        /// <summary>
        /// Any fruit passes.
        /// </summary>
        public static bool Fs_place_in_basket_test(DHObject fruit, DHObject basket)
        {
			if (fruit.IsType("fruit"))
				return true;

			return false;
        }

        public static bool Fs_place_in_basket(ObjectView fruit, ObjectView basket)
        {
			// The basket's type is taken from the name of its first subview.
			String set=((ObjectView)(basket.Subviews[0])).Object.Name;

			if (!fruit.Object.IsType("fruit"))
				return false;
			
			// A fruit that doesn't match that name isn't taken in. It is shrunk to 0.8 and drawn 2
			// above the basket in Z.
			if (!set.IsEqualToString(fruit.Object.Name))
			{
				fruit.Scale = 0.8f;
				fruit.Object.Z = basket.Object.Z + 2;
				return true;
			}

			// A matching fruit is placed at the basket's top centre, drawn behind it, shrunk to
			// 0.5, and destroyed 0.25 seconds later.
			fruit.Object.Center = new CCPoint(basket.Center.X, basket.Center.Y - basket.Object.Height/2);
			fruit.Object.Z = basket.Object.Z - 1;
            fruit.Scale = 0.5f;

            new TimerCall<ObjectView>(fruit.Destroy, 0.25f);

            return true;
        }

        /// <summary>
        /// Only fruit that has a "juice" string qualifies.
        /// </summary>
        public static bool Fs_put_in_juicer_test(DHObject fruit, DHObject bag)
        {
            if (!fruit.IsType("fruit"))
                return false;

            if (fruit.String("juice")==null)
                return false;

            return true;
        }

        public static bool Fs_put_in_juicer(ObjectView fruit, ObjectView juicer)
        {
            if (!fruit.Object.IsType("fruit"))
                return false;

            if (fruit.Object.String("juice") == null)
                return false;

            Animations.Bother_dog(juicer);

            // The spout is the juicer's local point (Width / 2, -10), converted into the fruit's
            // superview so the fruit can be animated there directly.
            CCPoint spout = fruit.Superview.ConvertPointFromView(new CCPoint(juicer.Object.Width / 2, -10), juicer);

            // Marks the fruit as animating and "moving", with Z 0, while it travels.
            fruit.Animating = true;
            fruit.Object.Z = 0;
            fruit.Object.Position_state = "moving";
            fruit.Layer.ZPosition = 0;

            // Two stages: 0.15 seconds to the spout at 0.8 scale, then a 0.3-second fall of 70 on
            // y. At the end the fruit is removed, its juice name is copied to the juicer, and the
            // juicer animation starts.
            DHView.Animate(0.15f, 0f, UIViewAnimationOption.AllowUserInteraction | UIViewAnimationOption.Repeat | UIViewAnimationOption.Autoreverse,
                () => {
                    fruit.Scale = 0.8f;
                    fruit.Center = spout;
                },
                (bool finished) => {
                    DHView.Animate(0.3f, 0f, UIViewAnimationOption.AllowUserInteraction | UIViewAnimationOption.Repeat,
                        () => {
                            fruit.Center = new CCPoint(fruit.Center.X, fruit.Center.Y + 70);
                        },
                        (bool finished2) => {
                            fruit.Destroy();
                            juicer.Object.StringValue("juice",fruit.Object.String("juice"));
                            Animations.Fs_juicer(juicer);
                        });
                });

            return true;
        }

        public static bool Sm_scan(ObjectView item, ObjectView beep)
        {
            if (!item.Object.IsType("barcode"))
                return false;

			// Only barcode items whose Vector_x is 0 or more can scan.
			if (item.Object.Vector_x < 0)
				return false;

			DateTime timestamp = DateTime.UtcNow;

			// "scanning" acts as a lock: while it is set, further scans return true without a beep
			// until Sm_scan_stop clears it.
			if (beep.Object.Bool("scanning"))
                return true;

            beep.Object.BoolValue("scanning", true);
            beep.Object.ObjectValue("scantime", timestamp);

			// The laser is looked up under the "checkout laser" key. Its running actions are
			// stopped so that the flash (alpha 1, fading to 0.1 over 0.2 seconds) always starts
			// fresh before Sm_scan_init runs.
			DHObject laser = DHHouse.Uids["checkout laser"];

			ObjectView laserView = item.RoomView.FindObjectView(laser);

			((CCNode)laserView).StopAllActions();

			laserView.Alpha = 1;

			DHView.Animate(0.2f, 0f, UIViewAnimationOption.AllowUserInteraction,
				() => {
					laserView.Alpha = 0.1f;
				},
				(bool f) => {
					Animations.Sm_scan_init(laserView);
				});

            beep.PlaySound();

			return true;
        }

		/// <summary>
		/// Clears the lock on the scanner this object is interacting with, so the next scan beeps
		/// again.
		/// </summary>
		public static void Sm_scan_stop(ObjectView Object)
		{
			Object.InteractingWith.Object.BoolValue("scanning",false);
		}


		/// <summary>
		/// Anything taller than 100 must be a person, nothing taller than 255 fits, and a trolley
		/// held by a basket takes nothing. A person 200 high passes, while a non-person 120 high
		/// fails.
		/// </summary>
		public static bool Sm_put_in_trolley_test(DHObject item, DHObject bag)
		{
			if ((item.Height > 100) && !(item.IsType("person")))
				return false;

			if (item.Height > 255)
				return false;

			if (bag.Held && bag.Held_by.IsType("basket"))
				return false;

			return true;
		}

		public static bool Sm_put_in_trolley(ObjectView item, ObjectView bag)
        {

			//-- Adjust for basket nonsense
			if ((item.Object.Height > 100) && !(item.Object.IsType("person")))
				return false; // Will not fit
			
			// Even a person over 255 is refused.
			if (item.Object.Height > 255)
				return false; // Will not fit

			if (bag.Object.Held && bag.Object.Held_by.IsType("basket"))
				return false;

			//-- Adjust for Trolley like space, to include peson
			CCPoint item_container_pos = item.Superview.ConvertPointToView(item.Center, bag);
			
			// The x limits depend on the item, in trolley coordinates. A person's centre must lie
			// between 20 and the trolley width, while anything else needs its left edge at 35 or
			// more.
			if (item.Object.IsType("person"))
			{
				if (item_container_pos.X < 20)
					return false;

				if (item_container_pos.X > bag.Object.Width)
					return false;
			}
			else
			{
				//Added left side wall
				if (item_container_pos.X - item.Object.Width/2 < 35)
					return false;
			}

			// For every item, centre y plus half its height must not exceed 150.
			if (item_container_pos.Y + item.Object.Height / 2 > 150)
				return false;

			bag.Hold(item, "trolley");

			//fix for non itemview being right-way-up rule.
			if (item.Object.IsType("clothes"))
			{
				// Clothes get their Position_state reset to empty and their image redrawn.
				item.Object.Position_state = "";
				item.UpdateImage();
			}
			
			//moved up so that left right fence checks dont fail unless its a person being put in
			item.Scale = 0.95f;

			//adjust position if trolly is full code from paper-bag

			if (item.Object.IsType("person"))
			{
				// After holding, a person's centre x is clamped to the range 65 to Width - 35.
				if (item.Object.Center.X > (bag.Object.Width)-35)
				{
					item.Object.Center = new CCPoint(bag.Object.Width - 35, 0);
				}

				if (item.Object.Center.X < 65)
				{
					item.Object.Center = new CCPoint(65, 0);
				}

			}
			else
			{
				// Other items are clamped between Width / 2 + 35 and trolley width - (Width / 2 +
				// 25). For a trolley 300 wide and an item 50 wide, that is 60 to 250.
				if (item.Object.Center.X + item.Object.Width/2 > (bag.Object.Width - 25))
				{
					item.Object.Center = new CCPoint(bag.Object.Width - (item.Object.Width / 2 + 25), 0);
				}

				if (item.Object.Center.X < item.Object.Width / 2 + 35)
				{
					item.Object.Center = new CCPoint(item.Object.Width / 2 + 35, 0);
				}

			}

			item.PlayDropSound();
            // The trolley's own "dropsound" plays at 0.6 gain on top of the item's drop sound.
            item.RoomView.PlaySoundMustFinish(bag.Object.String("dropsound"), false).Gain = 0.6f;

            //Added random position on items being place in the basket*
            float bump = (float)(Utils.arc4random() % 21);

			
			// y is -Height / 2 + 105 plus a bump of 0 to 20. The same bump becomes the layer
			// ZPosition, so items that land at different offsets also draw at different depths.
			item.Object.Center = new CCPoint(item.Object.Center.X, (-item.Object.Height / 2) + 105 + bump);


			item.Layer.ZPosition = (int)bump;
			item.UpdatePosition();

            return true;
        }

        /// <summary>
        /// Refuses only people taller than 140.
        /// </summary>
        public static bool Sm_rollers_place_test(DHObject item, DHObject bag)
        {

			if ((item.IsType("person")) && (item.Height) > 140)
				return false;

			return true;
        }

        public static bool Sm_rollers_place(ObjectView item, ObjectView bag)
        {

			// Before refusing a tall person, moves them 2 units on y.
			if ((item.Object.IsType("person")) && (item.Object.Height) > 140)
			{
				item.Object.Center = new CCPoint(item.Object.Center.X, item.Object.Center.Y + 2);
				return false;
			}
			
			// Horizontal speed is zeroed, the image is reset to its default state, and the centre
			// y of -Height / 2 rests the item on the rollers' line at y 0.
			item.Object.Vector_x = 0;

			bag.Hold(item, "rollers");

			//fix for non itemview being right-way-up rule.
			item.Object.Position_state = "";
			item.UpdateImage();

			item.PlayDropSound();
			item.Object.Center = new CCPoint(item.Object.Center.X, - item.Object.Height / 2);

            return true;
        }

		public static bool Sm_conveyer_place_test(DHObject item, DHObject bag)
		{

			if ((item.IsType("person")) && (item.Height) > 140)
				return false;

			return true;
		}

		public static bool Sm_conveyer_place(ObjectView item, ObjectView bag)
		{
			// Same rule and nudge as the rollers.
			if ((item.Object.IsType("person")) && (item.Object.Height) > 140)
			{
				item.Object.Center = new CCPoint(item.Object.Center.X, item.Object.Center.Y + 2);
				return false;
			}

			item.Object.Vector_x = 0;

			bag.Hold(item, "conveyer");

			//fix for non itemview being right-way-up rule.
			item.Object.Position_state = "";
			item.UpdateImage();

			item.PlayDropSound();

			// Unlike the rollers, adds a random 0 to 19 offset to y and uses the same value as the
			// layer ZPosition.
			float bump = (float)(Utils.arc4random() % 20);

			item.Object.Center = new CCPoint(item.Object.Center.X, (-item.Object.Height / 2) + bump);
			item.UpdatePosition();

			item.Layer.ZPosition = (int)bump;

			return true;
		}

		/// <summary>
		/// Accepts "product" or "baggable" items, and never into a bag held by a basket.
		/// </summary>
		public static bool Fs_put_in_bag_test(DHObject item, DHObject bag)
        {
            if (!item.IsType("product") && !item.IsType("baggable"))
                return false;

            if (bag.Held && bag.Held_by.IsType("basket"))
                return false;

			return true;
        }

        public static bool Fs_put_in_bag(ObjectView item, ObjectView bag)
        {
			Utils.Log($"Fs_put_in_bag {item.Object.uuid} in to {bag.Object.uuid} {bag.Object.Name}");

			if (!item.Object.IsType("product") && !item.Object.IsType("baggable"))
                return false;

			if (item.Object.Bool("fixed_to_room"))
				return false;

			if (bag.Object.Held && bag.Object.Held_by.IsType("basket"))
                return false;

			// Without a superview, the coordinate conversion below can't be made, so the item is
			// refused and logged.
			if (item.superview == null) {
				Utils.Log("superview is null");
				return false;
			}

			CCPoint point = item.Center;
            if (item.Superview.ConvertPointToView(point, bag).Y > bag.Object.Height / 2) // drag it down
                return false;

            bag.Hold(item, "bag");
            item.Scale = 0.8f;

			//in case it escapes the bag
			if (item.Object.Center.X + (item.Object.Width / 2) > bag.Object.Width - 5)
            {
                item.Object.Center = new CCPoint(bag.Object.Width - ((item.Object.Width / 2) + 5), 0);
            }

            //in case it escapes the bag, but on the other side
            if (item.Object.Center.X < item.Object.Width / 2 + 5)
            {
                item.Object.Center = new CCPoint(item.Object.Width / 2 + 10, 0);
            }

            item.RoomView.PlaySoundMustFinish("paperbag", false);

            //random position on items being place in the bag
            item.Object.Center = new CCPoint(item.Object.Center.X, 25 - item.Object.Height / 2 + Utils.arc4random() % 6);

			//protect items with a fat base from being displayed at a random height below the bag - could stick out the bottom fix.
			if ((item.Object.Center.Y - item.Object.Height / 2) < -15)
				item.Object.Center = new CCPoint(item.Object.Center.X, item.Frame.Size.Height / 2 - 12 + Utils.arc4random() % 6);

			//move down high items (peppers for example look cupbehind if put in a bag)
			if (item.Object.Height > 100)
				item.Object.Center = new CCPoint(item.Object.Center.X, item.Object.Center.Y - 15);

			//ticket numbers - added for raining stamps fix.
			if (item.Object.Height <20)
				item.Object.Center = new CCPoint(item.Object.Center.X, item.Object.Center.Y - 5);

			// Applies the corrected model centre to the view.
			item.UpdatePosition();

            // Same full-bag behaviour as Cs_put_in_bag: once the bag holds "fullcount" items and
            // is still in a person's hand, it shakes and the person then puts it down.
            NSArray holding = bag.Object.GetObjectsOn("bag") as NSArray;

            if (holding.Count >= bag.Object.Value("fullcount"))
            {
                if (!bag.Object.Moving)
                    if (bag.Object.Held && bag.Object.Held_by.IsType("person"))
                    {
                        bag.UserInteractionEnabled = false;
                        ObjectView person = bag.RoomView.FindObjectView(bag.Object.Held_by);

                        DHView.Animate(1.5f, 0f, UIViewAnimationOption.Repeat | UIViewAnimationOption.AllowUserInteraction,
                            () => {
                                bag.Layer.Position = bag.Layer.Position + new CCPoint(-5, -3);
                            },
                            (bool f) => {
                                bag.UserInteractionEnabled = true;
                                person.PutDown();
                            });
                    }
            }

            return true;
        }

        /// <summary>
        /// The money is always used up and the gumball machine dispenses, without checks.
        /// </summary>
        public static bool Gumball(ObjectView money, ObjectView gumball)
        {
            money.Destroy();

            Animations.Ps_gumball_dispense(gumball);

            return true;
        }

	/// <summary>
	/// Bouquets only. The bucket refuses one once its "bucket" slot already holds more than 2, so
	/// it takes at most 3.
	/// </summary>
	public static bool Fs_put_in_bucket(ObjectView flower, ObjectView bucket)
	{
		if (!flower.Object.IsType("bouquet"))
			return false;

		NSDictionary bucketDictionary = bucket.Object.Holding;
		NSArray bucketArray = bucketDictionary.ObjectForKey("bucket") as NSArray;
		if (bucketArray.Count > 2)
			return false;

		bucket.Hold(flower, "bucket");
		// Stops the flower's motion and shows its "held" image so it stays in place in the bucket,
		// drawn on layer 1.
		flower.Object.StopMoving();

		flower.Object.Position_state = "held";

		flower.UpdateImage();
		flower.UpdatePosition();

		bucket.PlaySound();
		flower.Layer.ZPosition = 1;

		return true;
	}

	/// <summary>
	/// Only an empty bag can go back. It must lie within "putback_dist" of the dispenser on y and
	/// within a third of its width on x: for a bag 90 wide, that is 30.
	/// </summary>
	public static bool Fs_put_bag_back(ObjectView bag, ObjectView dispenser)
	{
		if ((bag.Object.GetObjectsOn("bag") as NSArray).Count > 0)
            return false;

        if (Math.Abs(bag.Center.Y - dispenser.Center.Y) > dispenser.Object.Value("putback_dist"))
            return false; // Has to be near the bench

        if (Math.Abs(bag.Center.X - dispenser.Center.X) > bag.Object.Width / 3)
            return false; // Has to be near the bag

        // Fades and shrinks the bag onto the dispenser over 0.3 seconds and destroys it on
        // completion. A "clothing bag" is also squashed to 0.6 by 0.9 and turned -18.
        DHView.Animate(0.3f,
            () => {
                bag.Alpha = 0.1f;
                bag.Center = dispenser.Center;
                bag.Scale = 0.9f;

				if (bag.Object.Name.IsEqualToString("clothing bag"))
				{
					((CCNode)bag).ScaleX = 0.6f;
					((CCNode)bag).ScaleY = 0.9f;
					bag.Rotation = -18;
				}
            },
            (bool f)=>{
                bag.Destroy();
            }
        );

        return true;
    }

    /// <summary>
    /// Performs no checks: the item goes into the "tray" slot, with its centre y 18 units more than
    /// the -Height / 2 used on the rollers, and is shown in its default state.
    /// </summary>
    public static bool Fs_put_on_scales(ObjectView item, ObjectView scales)
    {
        scales.Hold(item, "tray");
        item.RoomView.PlaySoundMustFinish("scales", false);
        item.Object.Center = new CCPoint(item.Object.Center.X, 18 + -item.Object.Height / 2);
		item.Object.Position_state = "";
		item.UpdateImage();

		item.UpdatePosition();

        return true;
    }
	}
}
