/*
 * Static handlers decide what happens when one food-court object is dropped on or moved over
 * another. Most two-view methods check state strings, types, speed and converted positions, and
 * return false to decline. Otherwise they reparent the first object with Hold or HoldOn, rewrite
 * its state or stored values, position or animate it, and play a sound. The single-view _stop
 * methods undo a flag or rotation that their two-view partner set while contact lasted. Where a
 * handler repositions, it calls Hold first, then writes the model Center before UpdatePosition or
 * Animate applies it to the view.
 */
using System;
using System.Collections.Generic;

using CocosSharp;
using BriroVia;
using System.Drawing;
using Claunia.PropertyList;
using ExtensionMethods;

namespace BriroVia
{
	public partial class Interactions
	{
		/// <summary>
		/// Accepts only a raw pizza whose holder moves at speed 50 or less, and whose center,
		/// converted into oven coordinates, falls inside the oven bounds.
		/// </summary>
		static public bool Put_pizza_in_oven(ObjectView pizza, ObjectView oven)
		{
			if (!pizza.Object.State.IsEqualToString("raw"))
				return false;
			if (pizza.Object.Held_by.MovingSpeed() > 50)
				return false;

			CCPoint p = oven.ConvertPointFromView(pizza.Center, pizza.Superview);
			if (!CGRect.ContainsPoint(oven.Bounds, p))
				return false;

			// The pizza takes its current parent's rotation before Hold, and the animation below
			// turns it back to 0 over 0.5 s.
			pizza.Rotation = pizza.Superview.Rotation;

			oven.Hold(pizza, "pizzaoven");
			// Places the pizza at the oven's middle, e.g. a 100x60 oven gives (50, 30).
			pizza.Object.Center = new CCPoint(oven.Object.Width / 2, oven.Object.Height / 2);
			DHView.Animate(0.5, () => {
				pizza.Center = pizza.Object.Center;
				pizza.Rotation = 0;
			});

			pizza.PlaySound();
			
			return true;
		}

		/// <summary>
		/// Takes an empty-state pizza back into a pie holding fewer than 6; the pizza fades while
		/// sliding to the pie center, and its view is destroyed when the animation completes.
		/// </summary>
		static public bool Return_pizza(ObjectView pizza, ObjectView pie)
		{
			if (!pizza.Object.State.IsEqualToString(""))
				return false;
			int count = (int)pie.Object.Value("pizzacount");
			if (count == 6)
				return false;

			DHView.Animate(0.3, 0, UIViewAnimationOption.AllowUserInteraction,
				() => {
					pizza.Object.Center = pie.Object.Center;
					pizza.Object.Destroyed = true;
					pizza.UserInteractionEnabled = false;
					pizza.Alpha = 0;
				},
				delegate(bool f) {
					// remove the view
					pizza.Destroy();
				});

			// The stored count and the state string advance together, e.g. a count of 2 becomes 3
			// and the state becomes "3".
			count++;
			pie.Object.ValueValue("pizzacount", pie.Object.Value("pizzacount") + 1);
			pie.Object.State = count.ToString();
			pie.UpdateImage();
			pizza.PlayDropSound();

			return true;
		}

		static public bool Mall_hold_dispenser_cup(ObjectView cup, ObjectView stream)
		{
			// Only one cup at a time may sit on the stream.
			NSArray a = stream.Object.GetObjectsOn("cup") as NSArray;
			if (a.Count > 0)
				return false;
			stream.Hold(cup, "cup");
			// Centers the cup horizontally and sets its y to the stream height minus half the cup
			// height, e.g. a 40x100 stream and a 30-high cup give (20, 85).
			cup.Object.Center = new CCPoint(stream.Object.Width / 2, stream.Object.Height - cup.Object.Height / 2);
			cup.UpdatePosition();
			cup.PlayDropSound();
			return true;
		}
		
		/// <summary>
		/// Maps string keys to handlers with the same two-view signature as the methods here.
		/// </summary>
		static public Dictionary<string, Func<ObjectView, ObjectView, bool>> DelegateCache = new Dictionary<string, Func<ObjectView, ObjectView, bool>>();

		/// <summary>
		/// Places a dropped thing on a surface. Things driven by an animator method are refused
		/// unless flagged put_as_normal, and then only people on standable surfaces pass.
		/// </summary>
		static public bool Surface(ObjectView thing, ObjectView surface)
		{
			bool isPerson = thing.Object.IsType("person");

			if (thing.Object.Animator_method != null && !thing.Object.Bool("put_as_normal"))
			{
				if (!isPerson || !surface.Object.Bool("standable"))
					return false;
			}
			
			// p1 and p2 are the ends of the thing's top edge (x 0 and Width) in surface
			// coordinates, measured before Hold.
			CCPoint p1 = surface.ConvertPointFromView(new CCPoint(0, 0), thing);
			CCPoint p2 = surface.ConvertPointFromView(new CCPoint(thing.Object.Width, 0), thing);

			// is it too far away horizontally?
			if (p1.X < -50)
				return false;
			// A 50-unit overhang is allowed on either side; beyond it the drop is declined.
			if (p2.X > surface.Object.Width + 50)
				return false;

			int depth = (int)surface.Object.Value("depth");
			int surfacetop = (int)surface.Object.Value("surfacetop");

			// p is the thing's bottom middle in surface coordinates; a person whose feet are at
			// depth or lower is refused.
			CCPoint p = surface.ConvertPointFromView(new CCPoint(thing.Object.Width/2, thing.Object.Height), thing);

			if (isPerson)
			{
				if (p.Y >= depth)
					return false;
			}

			surface.Hold(thing, "surface");
			thing.Object.Position_state = "";
			thing.UpdateImage();

			if (!isPerson)
			{
				// is it too far up?
				if (p.Y < surfacetop)
				{
					// Dropped above the band, the thing lands at a random height within depth of
					// surfacetop, e.g. surfacetop 20, depth 30 and height 40 give a center y from
					// 0 to 29.
					thing.Object.Center = new CCPoint(thing.Object.Center.X, -thing.Object.Height/2 + surfacetop + Utils.arc4random() % (int)surface.Object.Value("depth"));
				}
				// is it too far down?
				else if (p.Y >= surfacetop + depth)
				{
					// Below the band, the thing is pinned so its bottom sits at surfacetop plus
					// depth.
					thing.Object.Center = new CCPoint(thing.Object.Center.X, -thing.Object.Height/2 + surfacetop + depth);
				}
				else
				{
					// Inside the band, the bottom stays where it was dropped.
					thing.Object.Center = new CCPoint(thing.Object.Center.X, p.Y - thing.Object.Height / 2);
				}
			}
			
			// is it off the left of the surface
			if (p1.X < 0)
			{
				// An overhang within the 50-unit tolerance is pulled back so that edge is flush
				// with the surface.
				thing.Object.Center = new CCPoint(thing.Object.Width / 2, thing.Object.Center.Y);
			}
			// is it off the right of the surface
			if (p2.X > surface.Object.Width)
			{
				// Example: on a 200-wide surface, a 40-wide thing gets center x 180.
				thing.Object.Center = new CCPoint(surface.Object.Width - thing.Object.Width / 2, thing.Object.Center.Y);
			}
			// yoffset is added after all clamping, so it is not itself clamped.
			thing.Object.Center = new CCPoint(thing.Object.Center.X, thing.Object.Center.Y + thing.Object.Value("yoffset"));
			thing.UpdatePosition();

			thing.PlayDropSound();

			// Holders.Surface runs only after the thing has been positioned.
			Holders.Surface(surface);

			return true;
		}

		/// <summary>
		/// Turns a plain bun and plain sausage into a hotdog when the sausage center lands in a
		/// square of half-size k around the bun middle. k is 5 while the sausage moves and 10
		/// otherwise, e.g. a 60x20 bun gives the square (25, 5, 10, 10) when the sausage is moving.
		/// </summary>
		static public bool Sausage_in_bun(ObjectView bun, ObjectView sausage)
		{
			if (!bun.Object.State.IsEqualToString(""))
				return false;

			if (bun.Object.Position_state.IsEqualToString("invisible"))
				return false;

			if (!sausage.Object.State.IsEqualToString(""))
				return false;

			int k = sausage.Object.Moving ? 5 : 10;

			CGRect f = CGRect.Make(bun.Object.Width / 2 - k,
				bun.Object.Height / 2 - k,
				k + k,
				k + k);
			if (!CGRect.ContainsPoint(f, bun.ConvertPointFromView(sausage.Center, sausage.Superview)))
				return false;

			sausage.Destroy();

			// change the item
			DHObject obj = DHHouse.GetObjectWithUID("hotdog").Copy();
			bun.RoomView.Room.AddObject(obj);
			ObjectView objView = new ObjectView(obj);

			// Position, depth, motion and holder are read now because the bun is destroyed before
			// the hotdog is attached.
			CCPoint pos = bun.Center;

			ObjectView held = null;
			string holderName = null;
			float Z = bun.Object.Z;
			float ZPosition = bun.Layer.ZPosition;
			bool moving = bun.Object.Moving;
			RoomView room = bun.RoomView;

			if (bun.Object.Held)
			{
				held = (ObjectView)bun.Superview;
				holderName = bun.Object.Held_by.WhereHolding(bun.Object);
			}

			bun.Destroy();

			// The hotdog takes the bun's holder slot under the same name, or goes straight into
			// the room.
			if (held != null)
			{
				held.Object.HoldOn(objView.Object, holderName);
				held.AddSubview(objView);
			}
			else
				room.AddSubview(objView);

			objView.Center = pos;
			objView.Object.Center = pos;
			obj.Z = Z;
			objView.Layer.ZPosition = (int)ZPosition;

			// If the bun was being dragged, PutDown is called on the new hotdog view.
			if (moving)
				objView.PutDown();

			return true;
		}

		/// <summary>
		/// Tilts a free bottle to -110 while it is over the hotdog. Each bottle name adds a
		/// condiment only once: the first bottle stores 1, and a second, different bottle stores 2,
		/// both under its own name and under "condiment".
		/// </summary>
		static public bool Mustard_on_hotdog(ObjectView hotdog, ObjectView bottle)
		{
			if (bottle.Object.Held)
				return false;
			bottle.Rotation = -110;

			int condiment = (int)hotdog.Object.Value("condiment");

			// The bottle's origin must lie more than 5 units past the hotdog's x = 0.
			if (hotdog.ConvertPointFromView(new CCPoint(0, 0), bottle).X > 5)
			{
				if (hotdog.Object.Value(bottle.Object.Name) == 0)
				{
					condiment++;
					hotdog.Object.ValueValue(bottle.Object.Name, condiment);
					hotdog.Object.ValueValue("condiment", condiment);
					bottle.PlaySound();
				}
			}
			return true;
		}

		/// <summary>
		/// Fries on a warmer are refused; otherwise the bottle tilts, and ketchup is added once by
		/// appending "ketchup" to the state, e.g. "" becomes "ketchup".
		/// </summary>
		static public bool Ketchup_on_fries(ObjectView fries, ObjectView bottle)
		{
			if (bottle.Object.Held)
				return false;
			if (fries.Object.Position_state.IsEqualToString("warmer"))
				return false;
			bottle.Rotation = -110;

			// already got ketchup
			if (fries.Object.State.Contains("ketchup"))
				return true;

			CCPoint p = fries.ConvertPointFromView(new CCPoint(0, 0), bottle);

			// The bottle origin must be past x = 5 and below y = 25 in fries coordinates.
			if (p.X > 5)
			{
				if (p.Y < 25)
				{
					fries.Object.State = fries.Object.State + "ketchup";
					fries.UpdateImage();
					bottle.PlaySound();
				}
			}
			return true;
		}

		/// <summary>
		/// Restores the bottle's -90 tilt when contact ends while it is still being moved.
		/// </summary>
		static public bool Ketchup_on_fries_stop(ObjectView bottle)
		{
			if (bottle.Object.Moving)
				bottle.Rotation = -90;
			return true;
		}

		/// <summary>
		/// Applies the same reset to the mustard bottle.
		/// </summary>
		static public bool Mustard_on_hotdog_stop(ObjectView bottle)
		{
			if (bottle.Object.Moving)
				bottle.Rotation = -90;
			return true;
		}
		// the mall
		static public bool Mall_return_cake(ObjectView cake, ObjectView basket)
		{
			// The cake's name must match the basket's "contents" string.
			if (!cake.Object.Name.IsEqualToString(basket.Object.String("contents")))
				return false;
			// Over 0.25 s the cake shifts 10 units, shrinks to 0.85 and fades; the destroy below
			// is scheduled for the same 0.25 s.
			DHView.Animate(0.25, ()=>{
				cake.Center = new CCPoint(cake.Center.X, cake.Center.Y + 10);
				cake.Scale = 0.85f;
				cake.Alpha = 0;
			});
			((CCNode)cake).ScheduleOnce(cake.Destroy, 0.25f); 
			return true;
		}
		
		/// <summary>
		/// Takes back only a noodle bowl in state eaten4.
		/// </summary>
		static public bool Return_bowl(ObjectView carton, ObjectView holder)
		{
			if (!carton.Object.State.IsEqualToString("eaten4"))
				return false;
			if (!carton.Object.IsType("noodle bowl"))
				return false;

			holder.Hold(carton, "bowlstack");
			// Copies the view's position into the model after Hold reparents it.
			carton.Object.Center = carton.Center;
			holder.PlaySound();

			return true;

		}

		/// <summary>
		/// Works the same way as Return_bowl, for noodle boxes on the cartonstack.
		/// </summary>
		static public bool Return_carton(ObjectView carton, ObjectView holder)
		{
			if (!carton.Object.State.IsEqualToString("eaten4"))
				return false;
			if (!carton.Object.IsType("noodle box"))
				return false;

			holder.Hold(carton, "cartonstack");
			carton.Object.Center = carton.Center;
			holder.PlaySound();

			return true;
		}

		/// <summary>
		/// Accepts any paper cup, whatever its state.
		/// </summary>
		static public bool Return_paper_cup(ObjectView cup, ObjectView holder)
		{
			if (!cup.Object.IsType("paper cup"))
				return false;

			holder.Hold(cup, "papercupstack");
			cup.Object.Center = cup.Center;
			holder.PlaySound();

			return true;
		}


		/// <summary>
		/// A sushi whose "sushi" value matches one already stacked fades and is destroyed instead
		/// of stacking; otherwise it is attached and the stack is rearranged.
		/// </summary>
		static public bool Return_sushi(ObjectView sushi, ObjectView holder)
		{
			if (!sushi.Object.IsType("sushi"))
				return false;

			NSArray objs = holder.Object.GetObjectsOn("sushistack") as NSArray;
			// Index 0 is skipped, so only the second and later stacked items are compared.
			for (int i = 1; i < objs.Count; i++)
			{
				if ((int)((DHObject)objs[i]).Value("sushi") == sushi.Object.Value("sushi"))
				{
					DHView.Animate(0.3, 0, UIViewAnimationOption.AllowUserInteraction,
						() => {
							sushi.Alpha = 0.1f;
							sushi.Scale = 0.9f;
						},
						delegate(bool f) {
							// remove the view
							sushi.Destroy();
						});
					return true;
				}
			}
			// Attaches with HoldOn plus AddSubview rather than Hold, leaving placement to
			// Arrange_sushi.
			holder.Object.HoldOn(sushi.Object, "sushistack");
			holder.AddSubview(sushi);

			Animations.Arrange_sushi(holder);

			return true;
		}

		/// <summary>
		/// Only empty chopsticks are returned: they switch to the held image, turn to -90, fade
		/// toward the box center and are destroyed after 0.3 s.
		/// </summary>
		static public bool Chopstick_return(ObjectView sticks, ObjectView box)
		{
			if (sticks.Subviews.Count > 0)
				return false;

			sticks.Object.Position_state = "held";
			sticks.UpdateImage();
			sticks.Rotation = -90f;
			DHView.Animate(0.3, 0, UIViewAnimationOption.AllowUserInteraction,
				() => {
					sticks.Alpha = 0.1f;
					sticks.Center = box.Center;
					sticks.Scale = 0.9f;

				},
				delegate(bool f) {
					// remove the view
					sticks.Destroy();
				});
		
			box.PlaySound();
			return true;
		}

		/// <summary>
		/// Accepts only the object named "sushi tray".
		/// </summary>
		static public bool Return_sushitray(ObjectView tray, ObjectView holder)
		{
			if (!tray.Object.Name.IsEqualToString("sushi tray"))
				return false;

			holder.Hold(tray, "platestack");
			tray.Object.Center = tray.Center;
			tray.PlayDropSound();

			return true;
		}

		static public bool Return_saucer(ObjectView tray, ObjectView holder)
		{
			if (!tray.Object.IsType("saucer"))
				return false;

			holder.Hold(tray, "saucerstack");
			tray.Object.Center = tray.Center;

			// The count is taken after Hold, so it includes this saucer; a third or later saucer
			// plays platestack.
			if ((holder.Object.GetObjectsOn("saucerstack") as NSArray).Count > 2)
				tray.RoomView.PlaySoundMustFinish("platestack", false);
			else
				tray.PlayDropSound();
			
			return true;
		}
		
		/// <summary>
		/// A saucer holds one cup at a time; glass and china cups play platestack, and other cups
		/// the drop sound.
		/// </summary>
		static public bool Hold_on_saucer(ObjectView thing, ObjectView plateView)
		{
			// A saucer with user interaction disabled refuses items.
			if (!plateView.UserInteractionEnabled)
				return false;
			if ((plateView.Object.GetObjectsOn("onsaucer") as NSArray).Count > 0)
				return false;
			
			// only cups go on saucers
			if (!thing.Object.IsType("cup"))
				return false;

			plateView.Hold(thing, "onsaucer");
			if (thing.Object.IsType("glass cup") || thing.Object.IsType("china cup"))
				thing.RoomView.PlaySoundMustFinish("platestack", false);
			else
				thing.PlayDropSound();
			return true;
		}

		/// <summary>
		/// Places sushi in the first free slot of 6 on a tray: slots 0-2 sit at y 4 with x 18, 36
		/// and 54, and slots 3-5 at y 8 with x 13, 31 and 49.
		/// </summary>
		static public bool Hold_on_sushitray(ObjectView thing, ObjectView plateView)
		{
			if (!thing.Object.IsType("sushi"))
				return false;
			if (!plateView.UserInteractionEnabled)
				return false;
			// Six items already fill every slot.
			if ((plateView.Object.GetObjectsOn("sushitray") as NSArray).Count > 5)
				return false;

			bool[] taken = new bool[6];
			for (int i = 0; i < 6; i++)
				taken[i] = false;

			// Recovers each stored item's slot: a y above 4 adds 59, then index = n / 18 - 1, e.g.
			// (31, 8) gives (31 + 59) / 18 - 1 = 4.
			foreach (DHObject obj in plateView.Object.GetObjectsOn("sushitray") as NSArray)
			{
				int n = (int)obj.Center.X;
				if (obj.Center.Y > 4)
					n += 59;
				taken[(n) /18-1] = true;

			}

			plateView.Hold(thing, "sushitray");
			for (int i = 0; i < 6; i++)
			{
				if (!taken[i])
				{
					thing.Object.Center = new CCPoint((i) * 18 + (i > 2 ? -41 : 18), (i > 2 ? 8 : 4));
					// Setting i to 100 stops the loop at the first free slot.
					i = 100;
				}
			}
			thing.UpdatePosition();
			thing.PlayDropSound();
			return true;
		}

		/// <summary>
		/// Moves sauce from the spatula into a box. The spatula must move at 90 or less with
		/// positive Vector_y, and the box must be neither a held box in state instack nor already
		/// eaten1.
		/// </summary>
		static public bool Fill_noodle_box(ObjectView box, ObjectView spatula)
		{
			if (spatula.Object.MovingSpeed() > 90)
				return false;
			if (spatula.Object.Vector_y <= 0)
				return false;
			if (box.Object.Held && box.Object.State.IsEqualToString("instack"))
				return false;
			if (box.Object.State.IsEqualToString("eaten1"))
				return false;

			DHObject sauce = spatula.Object.GetObjectOn("seat");
			if (sauce == null)
				return false;

			// The sauce view is taken to be the spatula's first subview.
			ObjectView sauceView = spatula.Subviews[0] as ObjectView;
			CCPoint p = new CCPoint(sauceView.Object.Width / 2, sauceView.Object.Height / 2);

			CCPoint x = box.ConvertPointFromView(p, sauceView);

			// The sauce center must land in the band from y 5 to 25 across the box width.
			if (!CGRect.ContainsPoint(CGRect.Make(0, 5, box.Bounds.Size.Width, 20), x))
				return false;
			
			sauceView.Destroy();
			// Once the sauce is used up, infront is cleared and the box becomes eaten1.
			spatula.Object.BoolValue("infront", false);
			box.Object.State = "eaten1";
			box.UpdateImage();

			box.RoomView.PlaySoundMustFinish("servefood", false);
			return true;
		}

		/// <summary>
		/// Dipping requires speed 50 or less and a non-negative Vector_y; the dip flag keeps the
		/// splash from restarting until Sushi_in_soy_stop clears it.
		/// </summary>
		static public bool Sushi_in_soy(ObjectView soy, ObjectView sushi)
		{
			if (sushi.Object.MovingSpeed() > 50)
				return false;
			if (sushi.Object.Vector_y < 0)
				return false;

			// if it is not already moving, play sound
			if (!sushi.Object.Bool("dip"))
			{
				sushi.Object.BoolValue("dip", true);

				// needs to be specific to the room in case we leave the room
				sushi.RoomView.PlaySoundMustFinish("tiny-splish", true);
			}

			return true;
		}

		static public bool Sushi_in_soy_stop(ObjectView sushi)
		{
			sushi.Object.BoolValue("dip", false);

			return true;
		}


		/// <summary>
		/// The bycar flag stays true while the chair is in front of the vehicle, and its _stop
		/// partner clears it.
		/// </summary>
		static public bool Wheelchair_in_front_of_vehicle(ObjectView car, ObjectView chair)
		{
			chair.Object.BoolValue("bycar", true);
			return true;
		}

		static public bool Wheelchair_in_front_of_vehicle_stop(ObjectView chair)
		{
			chair.Object.BoolValue("bycar", false);
			return true;
		}
		// for adding noodles to the food scoop.

		static public bool Stick_noodles(ObjectView box, ObjectView chopsticks)
		{
			// The chopsticks must be empty, move at 80 or less with positive Vector_y, and the box
			// must be neither finished (eaten4) nor instack.
			if (chopsticks.Object.MovingSpeed() > 80)
				return false;
			if (chopsticks.Subviews.Count > 0)
				return false;
			if (box.Object.State.IsEqualToString("eaten4"))
				return false;
			if (box.Object.State.IsEqualToString("instack"))
				return false;
			if (chopsticks.Object.Vector_y <= 0)
				return false;

			CCPoint p = new CCPoint(0, 5);
			// The chopsticks' point (0, 5) must fall inside the box.
			CCPoint x = box.ConvertPointFromView(p, chopsticks);

			if (!CGRect.ContainsPoint(box.Bounds, x))
				return false;

			// Builds a new food-scoop object in state eaten3 that carries the box's food string.
			NSDictionary objdict = new NSDictionary(10);
			objdict.SetObjectForKey("food-scoop-noodles", "name");
			objdict.SetObjectForKey("food-scoop", "type");
			objdict.SetObjectForKey("serving-noodles2.png", "image");
			objdict.SetObjectForKey("ice-cream-eat", "sound");
			objdict.SetValueForKey(NSObject.Wrap(true), "rubbish");
			objdict.SetValueForKey(NSObject.Wrap(true), "ignore_touch");
			objdict.SetValueForKey(NSObject.Wrap(true), "sound-wait");
			objdict.SetValueForKey(NSObject.Wrap(true), "sound_must_finish");
			objdict.SetValueForKey(NSObject.Wrap(-10), "x");
			objdict.SetValueForKey(NSObject.Wrap(-10), "y");

			DHObject obj = new DHObject(objdict, chopsticks.Object.Room);
			
			obj.State = "eaten3";

			chopsticks.Object.Room.AddObject(obj);
			obj.StringValue("food", box.Object.String("food"));
			ObjectView objView = new ObjectView(obj);
			chopsticks.RoomView.AddSubview(objView);
			// The scoop is placed at the chopstick point (8, height - 4) converted into room
			// coordinates, and then held.
			objView.Center = chopsticks.RoomView.ConvertPointFromView(new CCPoint(8, chopsticks.Object.Height - 4), chopsticks);

			chopsticks.Hold(objView, "chopsticks");
			chopsticks.UpdateImage();
			objView.UpdatePosition();

			// change the state of the box
			box.RoomView.PlaySoundMustFinish(box.Object.String("noise"), false);

			// Increments the digit at index 5 of the state and keeps the rest, e.g. "eaten2"
			// becomes "eaten3"; the state must have a digit there, or Substring or Parse throws.
			int n = int.Parse(box.Object.State.Substring(5, 1));
			n++;
			box.Object.State = "eaten" + n.ToString() + box.Object.State.Substring(6);
			box.UpdateImage();

			return true;
		}

		/// <summary>
		/// A moving, empty fork at speed 80 or less picks up touchable food when its point (5, 5)
		/// lies inside the food; food held elsewhere is dropped by its holder first.
		/// </summary>
		static public bool Stick_sushi(ObjectView food, ObjectView fork)
		{
			if (fork.Object.MovingSpeed() > 80)
				return false;
			if ((fork.Object.GetObjectsOn("chopsticks") as NSArray).Count > 0)
				return false;
			if (!fork.Object.Moving)
				return false;

			if (!food.UserInteractionEnabled)
				return false;

			CCPoint p = new CCPoint(5, 5);
			CCPoint x = food.ConvertPointFromView(p, fork);

			if (CGRect.ContainsPoint(food.Bounds, x))
			{
				if (food.Object.held)
					food.Object.Held_by.Drop(food.Object);
				fork.Hold(food, "chopsticks");
			}
			return false;
		}

		/// <summary>
		/// Passes whatever the chopsticks hold to Eat; empty chopsticks decline.
		/// </summary>
		static public bool Chopsticks_eat(ObjectView person, ObjectView chopsticks)
		{
			DHObject o = chopsticks.Object.GetObjectOn("chopsticks");
			if (o == null)
				return false;

			return Eat(person, chopsticks.FindObjectView(o));
		}

		/// <summary>
		/// Only chopsticks pass this test.
		/// </summary>
		static public bool Cutlery_surface_test(DHObject thing, DHObject surface)
		{
			if (thing.IsType("chopsticks"))
				return true;
			return false;
		}

		/// <summary>
		/// Chopsticks go through the regular Surface placement; anything else is declined.
		/// </summary>
		static public bool Cutlery_surface(ObjectView thing, ObjectView surface)
		{
			if (!thing.Object.IsType("chopsticks"))
				return false;
			return Surface(thing, surface);
		}
	}
}
