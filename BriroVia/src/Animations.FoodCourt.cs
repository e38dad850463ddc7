/*
 * Handlers for food court room objects, each taking an ObjectView: a pizza oven screen, rolling
 * hotdogs with condiments, a burger chute, sushi and chopstick counters, fries, a slurpee machine
 * and rotating burger screens. They keep their state in DHObject values ("next", "on",
 * "screenchange" flags, "sushi" slots) and in view alpha, scale, z-position and Tag. Stack and
 * counter fillers treat the first object held in a slot as a hidden template and copy it to add
 * items; most of them return early on a multiplayer room client, where the host keeps the objects
 * in sync. A nested parser finds prefix offsets in a byte array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Claunia.PropertyList;
using CocosSharp;

namespace BriroVia
{
	/// <summary>
	/// Animations.
	/// </summary>
	partial class Animations
	{
		/// <summary>
		/// Delegates the cache.
		/// </summary>
		static Dictionary<String, Action<ObjectView>> DelegateCache = new Dictionary<String, Action<ObjectView>>
		{
		};

		static public void Pizzascreen_pizza_chevron(ObjectView arrow)
		{
			var ovn = DHHouse.GetObjectWithUID("pizzapeel");
			var oven = ovn.GetObjectOn("pizzapeel");

			if(oven!=null && oven.State.IsEqualToString("raw"))
			{
				arrow.Hidden = false;
				// Unix seconds times 5, modulo 9, gives a value that cycles through [0,9) every
				// 1.8 s. For example, 1000.2 s gives 5001 % 9 = 6, so the state is "2". The value
				// sits in (2,6) for 0.8 s, in [6,9) for 0.6 s and in [0,2] for 0.4 s.
				var currspot = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() / 1000.0 * 5 % 9;
				if (currspot>2 && currspot<6)
					arrow.Object.State = "1";
				else if(currspot>=6)
					arrow.Object.State = "2";
				else
					arrow.Object.State = "3";
				
				arrow.UpdateImage();
			}else
			{
				arrow.Hidden = true;
			}

		}

		/// <summary>
		/// Passes the call straight on, so multiplayer and local play share the same logic.
		/// </summary>
		static public void MPC_pizzascreen_pizza (ObjectView iconholder)
		{
			Pizzascreen_pizza(iconholder);
		}


		/// <summary>
		/// With nothing in the oven, the icon is shown centred only while a raw pizza is on the
		/// peel. With something in the oven, a mask slides to reveal cooking progress.
		/// </summary>
		static public void Pizzascreen_pizza(ObjectView iconholder)
		{
			var ovn = DHHouse.GetObjectWithUID("pizza oven");
			DHObject oven = ovn.GetObjectOn("pizzaoven");
			if(oven==null)
			{
				var pizz = DHHouse.GetObjectWithUID("pizzapeel");
				oven = pizz.GetObjectOn("pizzapeel");
				if(oven!=null && oven.State.IsEqualToString("raw"))
				{
					iconholder.ClipsToBounds = false;
					iconholder.Hidden = false;
					var pizicon = iconholder.Subviews[0] as ObjectView;
					pizicon.Center = new CCPoint(iconholder.Object.Width / 2, iconholder.Object.Height / 2);
				}
				else
				{
					iconholder.Hidden = true;
				}
				return;
			}
			iconholder.Hidden = false;
			// The mask layer is built once and reused on later calls.
			if(iconholder.Layer.Mask == null)
			{
				var maskimg = DHImage.ImageNamed("pizzascreenmask.png", false);
				var mask = new DHLayer();
				mask.Frame = CGRect.Make(0, 0, maskimg.Size.Width, maskimg.Size.Height);
				mask.Contents = maskimg;
				iconholder.Layer.Mask = mask;
			}
			// "cookedto" is read as thousandths. A value of 250 gives 0.25, so the pizza moves up
			// inside the holder by 0.75·Height. The holder moves down from the object centre by
			// the same amount, so the two offsets cancel while the mask moves with the holder.
			var cookedto = (float)oven.Value("cookedto") / 1000;
			var pizza = iconholder.Subviews[0] as ObjectView;
			pizza.Center = new CCPoint(iconholder.Object.Width / 2, iconholder.Object.Height / 2 - (1 - cookedto) * iconholder.Object.Height);
			iconholder.Center = new CCPoint(iconholder.Center.X, iconholder.Object.Center.Y + (1 - cookedto) * iconholder.Object.Height);
		}

		/// <summary>
		/// Each call moves alpha by 0.01: down towards 0.3 while the oven is empty, up towards 0.8
		/// while it holds something. A single step can pass a bound by up to 0.01.
		/// </summary>
		static public void Pizzascreen_pizza_raw(ObjectView pizzaicon)
		{
			var ovn = DHHouse.GetObjectWithUID("pizza oven");
			var oven = ovn.GetObjectOn("pizzaoven");
			if(oven==null)
			{
				if(pizzaicon.Alpha > 0.3)
					pizzaicon.Alpha -= 0.01f;
			}else
			{
				if(pizzaicon.Alpha < 0.8f)
					pizzaicon.Alpha += 0.01f;
			}
		}
		
		static public void MPC_rolling_hotdog (ObjectView hotdog)
		{
			Rolling_hotdog(hotdog);
		}

		static public void Rolling_hotdog(ObjectView hotdog)
		{
			// Marks the object so its rapidly changing scale is not sent to other players.
			hotdog.Object.BoolValue("mpc_dont_send", true);
			// Millisecond / 200 spans 0 to 4.995, and Z offsets the phase so that different
			// hotdogs roll out of step. For example, Z = 3 at 650 ms gives int(6.25) % 10 = 6, a
			// horizontal flip. A negative Z can make the remainder negative, and a negative
			// remainder falls into the first branch.
			var state = (int)(DateTime.UtcNow.Millisecond / 200d + hotdog.Object.Z) % 10;
			if(state < 3)
				hotdog.Scale = 1;
			else if(state < 6)
			{
				hotdog.ScaleX = -1;
				hotdog.ScaleY = -1;
			}
			else if(state < 8)
			{
				hotdog.ScaleX = -1;
				hotdog.ScaleY = 1;
			}else
			{
				hotdog.ScaleX = 1;
				hotdog.ScaleY = -1;
			}
		}

		static public void Init_stack(ObjectView view)
		{
			var mpc = MPCHandler.Singleton();
			if(mpc != null && mpc.IsRoomClient)
			{
				return; //host will synch this
			}
			var stackname = view.Object.String("stack");

			// Index 0 is the template. It is hidden and made non-interactive, and the loop copies
			// it.
			var stack = view.Object.GetObjectsOn(stackname) as NSArray;
			DHObject objref = stack[0] as DHObject; //default
			var src = view.FindObjectView(objref);
			src.Hidden = true;
			src.UserInteractionEnabled = false; //disable on hotdog rack
			// A "start with" value of 0 means 10.
			var amnt = (int)view.Object.Value("start with");
			if(amnt == 0)
				amnt = 10;
			
			// This runs from Count to amnt inclusive. With only the template present (Count 1) and
			// amnt 10, it adds 10 copies, so the stack shows amnt items beside the hidden
			// template.
			for(int i = stack.Count; i <= amnt; i++)
			{
				var newobj = objref.Copy();
				var view2 = new ObjectView(newobj);
				view.Hold(view2, stackname);
			}
		}

		static public void Hotdog(ObjectView hotdog)
		{
			// Each visible child is centred and takes the hotdog's state, so its image matches the
			// cooking stage.
			foreach(ObjectView sbview in hotdog.Subviews)
			{
				if(!sbview.Hidden)
				{
					sbview.Center = new CCPoint(hotdog.Object.Width / 2, hotdog.Object.Height / 2);
					sbview.Object.State = hotdog.Object.State;
					sbview.UpdateImage();
				}
				// Tag 0 marks a condiment layer that has not been shown yet. The first time its
				// amount is positive, the layer is shown, its z is set to amount·100 (ketchup 2
				// draws above mustard 1) and Tag becomes 1. After that, later calls skip this
				// check, so the layer stays visible with its first z.
				if(sbview.Tag == 0 && sbview.Object.Name.IsEqualToString("hotdog ketchup"))
				{
					var amount = (int)hotdog.Object.Value("ketchup");
					if(amount > 0){
						sbview.Hidden = false;
						sbview.Layer.ZPosition = amount * 100;
						sbview.Tag = 1;
					}
					else
					{
						sbview.Hidden = true;
					}
				}else if(sbview.Tag == 0 && sbview.Object.Name.IsEqualToString("hotdog mustard"))
				{
					var amount = (int)hotdog.Object.Value("mustard");
					if(amount > 0)
					{
						sbview.Hidden = false;
						sbview.Layer.ZPosition = amount * 100;
						sbview.Tag = 1;
					}
					else
					{
						sbview.Hidden = true;
					}
				}
			}
		}

		static public void Take_burger(ObjectView burger)
		{
			// This acts only on a burger still held by the chute, that is, one just picked off it.
			if(burger.Object.Held && burger.Object.Held_by.Name.IsEqualToString("burgerchute"))
			{
				burger.Object.State = "";
				burger.Object.StartMoving();
				burger.Object.ObjectValue("last_time", new NSDate(System.DateTime.UtcNow));
				// Keeps at most 20 such burgers, using "last_time" recorded just above.
				RemoveOldestObjectsMax(burger, 20);
				// The burger, not the chute, is passed, so Burgerchute takes its branch that
				// slides the remaining burgers down.
				Burgerchute(burger);
			}
		}

		static public void Take_chopsticks(ObjectView straw)
		{
			if(!straw.Object.Held) return;
			var holder = (ObjectView)straw.Superview;
			if(holder.Object.Name.IsEqualToString("chopstick holder"))
			{
				straw.Object.StartMoving();
				var holderO = holder.Object;
				// Refills the holder to 10 objects on the host before the list is read below.
				Init_chopsticks((ObjectView)straw.Superview);
				var carrots = holderO.GetObjectsOn("chopstick holder") as NSArray;
				if(carrots.Count < 2){
					return;
				}
				ObjectView deadsecond = null;
				// Starting after the template, this remembers the last entry before the taken
				// straw. Setting i to Count ends the loop once the straw is reached, and that
				// remembered entry becomes takeable.
				for(int i=1;i<carrots.Count;i++)
				{
					var carrot = carrots[i] as DHObject;
					if (carrot != straw.Object)
					{
						deadsecond = holder.FindObjectView(carrot);
					}
					else
					{
						i = carrots.Count; //this must be second to the oldest
					}
				}
				if (deadsecond != null)
					deadsecond.UserInteractionEnabled = true; //can be taken again
				//now remove old ones
				var deadcarrots = straw.RoomView.Room.FindObjectsWithName(straw.Object.Name).OrderBy(a=> a.ObjectValue("last_time").ToObject()).ToList();
				while(deadcarrots.Count > 20)
				{
					var deadcarrot = deadcarrots[0]; //the oldest
					var deadcarrotview = straw.RoomView.FindObjectView(deadcarrot);
					if(deadcarrotview!=null)
					{
						DHView.Animate(0.5, () =>
						{
							deadcarrotview.Alpha = 0;
							deadcarrotview.Object.Destroyed = true;
						}, (bool c) =>
						{
							deadcarrotview.Destroy();
						});
					}
					else
					{
						deadcarrot.Destroy();
					}
					deadcarrots.RemoveAt(0);
				}
			}
		}

		static public void Init_sushi_counter(ObjectView view)
		{
			var mpc = MPCHandler.Singleton();
			if(mpc != null && mpc.IsRoomClient)
			{
				return; //host will synch this
			}
			var sush = view.Object.GetObjectsOn("sushistack") as NSArray;
			DHObject objref = sush[0] as DHObject; //default
			var src = view.FindObjectView(objref);
			src.Hidden = true;
			src.UserInteractionEnabled = false; //disable on console
			// The counter has 24 numbered slots. vs[i] stays true while slot i is free.
			var amnt = 24;
			var vs = new Dictionary<int,bool>(28);
			ObjectView coneView = null;
			for (var i=0; i < amnt; i++)
			{
				vs[i] = true;
			}
			// Index 0 is the template, so only the real pieces mark their "sushi" slot as taken.
			for (var i=1; i < sush.Count; i++)
			{
				vs[(int)(sush[i] as DHObject).Value("sushi")] = false;
			}
			for(var i = 0; i < amnt; i++)
			{
				if(vs[i])
				{
					var newobj = objref.Copy();
					coneView = new ObjectView(newobj);
					view.Hold(coneView, "sushistack");
					// The slot number is stored on the copy; Arrange_sushi derives its state and
					// position from it.
					newobj.ValueValue("sushi", i);
					coneView.Alpha = 0;
					DHView.Animate(0.5, () =>
					{
						coneView.Alpha = 1;
					});
				}
			}
			Arrange_sushi(view);
		}

		static public void Arrange_sushi(ObjectView view)
		{
			// Every child, the hidden template included, is placed by its slot. Slot 5 gets state
			// "eaten32", centre (48,-6) and z 40. Slot 4 gets "eaten32", (57,-14) and z 20. Odd
			// slots form the front row and even slots the back row, and each group of four slots
			// shares a state.
			foreach(ObjectView sbview in view.Subviews)
			{
				var i=(int)sbview.Object.Value("sushi");
				sbview.Object.State = "eaten3"+(i/4+1);
				sbview.UpdateImage();
				sbview.Center = new CCPoint(i / 2 * 24 + (i % 2 > 0 ? 0 : 9), i % 2 > 0 ? -6 : -14);
				sbview.Object.Center = sbview.Center;
				sbview.Layer.ZPosition = (i % 2 > 0 ? 40 : 20);
			}
		}

		static public void Restock_sushi(ObjectView view)
		{
			// The first call only schedules a refill 34 s ahead. After that, each call that finds
			// the time has passed schedules the next refill and fills empty slots.
			var nextobj = view.Object.ObjectValue("next") as NSDate;
			if(nextobj==null)
			{
				nextobj = new NSDate(System.DateTime.UtcNow.AddSeconds(34));
				view.Object.ObjectValue("next", nextobj);
				return;
			}
			var now = new NSDate(System.DateTime.UtcNow);
			if(now.Date < nextobj.Date)
				return;
			nextobj = new NSDate(System.DateTime.UtcNow.AddSeconds(34));
			view.Object.ObjectValue("next", nextobj);
			Init_sushi_counter(view);
		}

		static public void Init_chopsticks(ObjectView view)
		{
			var mpc = MPCHandler.Singleton();
			if(mpc != null && mpc.IsRoomClient)
			{
				return; //host will synch this
			}
			var cups = view.Object.GetObjectsOn("chopstick holder") as NSArray;
			DHObject objref = cups[0] as DHObject; //default
			var src = view.FindObjectView(objref);
			src.Hidden = true;
			src.UserInteractionEnabled = false; //disable on console
			ObjectView coneView = null;
			// Tops the holder up to 10 objects, template included. New ones start in the
			// "invisible" position state at (Width/2, Height/4).
			for(var i = cups.Count; i < 10; i++)
			{
				var newobj = objref.Copy();
				coneView = new ObjectView(newobj);
				view.Hold(coneView, "chopstick holder");
				newobj.Position_state = "invisible"; //hide them
				coneView.UpdateImage();
				coneView.Object.Center = new CCPoint(view.Object.Width / 2, view.Object.Height / 4);
				coneView.Center = coneView.Object.Center;
			}
		}

		public static void Mall_slurpee_init(ObjectView view)
		{
			var sbview = view;
			ParticleEmitter emitter = null;
			// Reuses an emitter that is already a child, so repeated calls do not stack emitters.
			foreach(DHView sv in sbview.Subviews)
			{
				if(sv is ParticleEmitter)
				{
					emitter = (ParticleEmitter)sv;
				}
			}
			if(emitter == null)
			{
				emitter = new ParticleEmitter(CGRect.Make(0, 0, view.Object.Width, view.Object.Height - 5));
				sbview.AddSubview(emitter);
				// The emitter frame is 5 units shorter than the view, and particles start at its
				// bottom centre.
				emitter.StartAtParticle(new CCPoint(view.Object.Width / 2, 0), typeof(DrinksParticle), 10, 1, "fillcup.wav");
			}
			if(sbview.Object.Bool("on"))
			{
				emitter.Start();
			}else
			{
				emitter.Stop();
			}
		}

		public static void Mall_slurpee_fill(ObjectView stream)
		{
			var on = stream.Object.Bool("on");
			var cup = stream.Object.GetObjectOn("cup");
			// The stream runs only while a cup is on the "cup" slot and its "full" value is below
			// 85.
			var overlaps = (cup != null && cup.Value("full") < 85);
			// "on" is written and Ic_slurpee is called only when the state changes, not on every
			// call.
			if(on != overlaps)
			{
				stream.Object.BoolValue("on", overlaps);
				Ic_slurpee(stream);
			}
			foreach(DHView sv in stream.Subviews)
			{
				if(sv is ObjectView)
				{
					var slurpee_cup = (ObjectView)sv;
					var view = stream;
					// Only a movable slurpee cup whose frame, converted into the stream's
					// superview coordinates, overlaps the stream is filled.
					if(overlaps && slurpee_cup.Object.Movable && slurpee_cup.Object.IsType("slurpee_cup") && CGRect.IntersectsRect(view.Superview.ConvertRectFromView(slurpee_cup.Frame, slurpee_cup.Superview), view.Frame))
					{
						Ic_slurpee_fillFrom(slurpee_cup, view);
					}
				}
			}
		}

		public static void Restock_burgers(ObjectView view)
		{
			// The first call schedules a burger 4 s later. After that, burgers come every 11 s,
			// one per due call.
			var nextobj = view.Object.ObjectValue("next") as NSDate;
			if(nextobj == null)
			{
				nextobj = new NSDate(System.DateTime.UtcNow.AddSeconds(4));
				view.Object.ObjectValue("next", nextobj);
				return;
			}
			var now = new NSDate(System.DateTime.UtcNow);
			if(now.Date < nextobj.Date)
				return;
			nextobj = new NSDate(System.DateTime.UtcNow.AddSeconds(11));
			view.Object.ObjectValue("next", nextobj);
			var burgerchutes = view.RoomView.Room.FindObjectsWithName("burgerchute");
			var n = (uint)burgerchutes.Count;
			if(n <= 1)
				return;
			// This is a Fisher–Yates shuffle. With n = 3, i = 0 swaps with a random index in 0..2,
			// then i = 1 swaps with one in 1..2, so the chute that gets the burger is random.
			for(var i = 0; i < n - 1; i++)
			{
				var div = n - i;
				var j = i + Utils.arc4random() % div;
				var swap = burgerchutes[i];
				burgerchutes[i] = burgerchutes[(int)j];
				burgerchutes[(int)j] = swap;
			}
			// The first chute that accepts a burger ends the loop.
			foreach(var chute in burgerchutes)
			{
				var chutev = view.RoomView.FindObjectView(chute);
				if(Addburgertochute(chutev))
				{
					break;
				}
			}
		}

		public static bool Addburgertochute(ObjectView chute)
		{
			// c counts the template too. Above 3, the chute is full and nothing is added.
			var c = ((NSArray)(chute.Object.GetObjectsOn("burgerchute"))).Count;
			if(c > 3)
				return false;

			var obj = (((NSArray)(chute.Object.GetObjectsOn("burgerchute")))[0] as DHObject);
			var objref = chute.FindObjectView(obj);
			var newobj = obj.Copy();
			var coneView = new ObjectView(newobj);
			chute.Hold(coneView, "burgerchute");
			newobj.Center = new CCPoint(chute.Object.Width / 2 + 21, chute.Object.Height - 57);
			coneView.Center = newobj.Center;
			coneView.Scale = 0.9f;
			coneView.Alpha = 0;
			DHView.Animate(0.3, () =>
			{
				coneView.Alpha = 1;
			});
			// A new burger slides pos steps of (-7,+14) over 0.3·pos s. With c = 1 it slides
			// (-21,+42) in 0.9 s with z 900 and becomes the takeable bottom burger (pos 3). With c
			// = 3 it slides one step, with z 700.
			var pos = 4 - c;
			coneView.Layer.ZPosition = 1000 - c * 100;
			DHView.Animate(0.3 * pos, 0.0, UIViewAnimationOption.CurveEaseIn, () =>
			{
				coneView.Center = new CCPoint(coneView.Center.X - 7 * pos, coneView.Center.Y + 14 * pos);
				coneView.UserInteractionEnabled = pos == 3;
			});
			return true;
		}

		public static void Burgerchute(ObjectView view)
		{
			var mpc = MPCHandler.Singleton();
			if(mpc != null && mpc.IsRoomClient)
			{
				return; //host will synch this
			}
			ObjectView chute= view;
			// This accepts the chute or a burger held on it, and resolves to the chute.
			if(!view.Object.Name.IsEqualToString("burgerchute"))
			{
				chute = (ObjectView)view.Superview;
			}

			var burgers = chute.Object.GetObjectsOn("burgerchute") as NSArray;
			DHObject objref = burgers[0] as DHObject; //default
			var src = chute.FindObjectView(objref);
			src.Hidden = true;
			// The template is parked at (200,0), hidden, and rotated so that copies start rotated.
			src.Center = new CCPoint(200, 0); //hide it
			objref.Center = src.Center;
			src.UserInteractionEnabled = false; //disable on burger rack
			objref.Rotation = 40;
			ObjectView coneView = null;
			// Counts non-moving items, template included. Moving ones have been taken.
			var exceptions = 0;
			foreach(DHObject burger in burgers)
			{
				if(!burger.Moving)
				{
					exceptions += 1;
				}
			}
			if(view == chute)
			{
				// When called with the chute itself, this refills to 4 non-moving items and lays
				// them out.
				for(var i = exceptions; i < 4; i++)
				{
					var newobj = objref.Copy();
					coneView = new ObjectView(newobj);
					chute.Hold(coneView, "burgerchute");
					newobj.Center = new CCPoint(chute.Object.Width / 2 + 21, chute.Object.Height - 57);
					coneView.Center = newobj.Center;
					coneView.Scale = 0.9f;
					if(i == 3 && view != chute)
						coneView.Alpha = 0;
				}
				var center = new CCPoint(view.Object.Width / 2, view.Object.Height - 15);
				var zpos = 1000;
				var first = true;
				// Items stack from (Width/2, Height-15) in steps of (+7,-14), with z falling by
				// 100 each step. Only the first placed, the lowest, stays interactive.
				foreach(ObjectView sbview in view.Subviews)
				{
					if(sbview != src && !sbview.Object.Moving)
					{
						if(first)
						{
							first = false;
						}else
						{
							sbview.UserInteractionEnabled = false; //the one above -- first is one being dropped
						}
						sbview.Object.Center = center;
						sbview.Center = center;
						sbview.Layer.ZPosition = zpos;
						zpos -= 100;
						center = new CCPoint(center.X + 7, center.Y - 14);
						sbview.Scale = 0.9f;
					}
				}
			}else
			{
				// When called with a taken burger, each remaining burger slides one step down with
				// z +100, staggered by 0.3 s. The first becomes takeable.
				var first = true;
				float delay = 0;
				foreach(ObjectView sbview in chute.Subviews)
				{
					if(sbview != src && !sbview.Object.Moving)
					{
						float fdelay = delay;
						DHView.Animate(0.5, fdelay, UIViewAnimationOption.CurveEaseIn, () =>
						{
							sbview.Center = new CCPoint(sbview.Center.X - 7, sbview.Center.Y + 14);
							sbview.Object.Center = sbview.Center;
							sbview.Layer.ZPosition += 100;
							sbview.Alpha = 1;
						});
						sbview.UserInteractionEnabled = first; //the one above -- first is one being dropped
						first = false;
						delay += 0.3f;
					}
				}
			}
		}

		public static void Init_fries_stack(ObjectView view)
		{
			var mpc = MPCHandler.Singleton();
			if(mpc != null && mpc.IsRoomClient)
			{
				return; //host will synch this
			}
			var fries_s = view.Object.GetObjectsOn("friesstack") as NSArray;
			DHObject objref = fries_s[0] as DHObject; //default
			var src = view.FindObjectView(objref);
			src.Hidden = true;
			src.UserInteractionEnabled = false; //disable on burger rack
			ObjectView stackView = null;
			var exceptions = 0;
			foreach(DHObject fries in fries_s)
			{
				if(!fries.Moving)
				{
					exceptions += 1;
				}
			}
			// Refills to 16 non-moving items, template included, in the "warmer" position state.
			for(var i = exceptions; i < 16; i++)
			{
				var newobj = objref.Copy();
				stackView = new ObjectView(newobj);
				view.Hold(stackView, "friesstack");
				newobj.Position_state = "warmer"; //hide them
				stackView.UpdateImage();
			}
			var center = new CCPoint(0, 0);
			var currint = 0;
			var currdown = 0;
			// Visible items sit 30 units apart, five to a row. The post-increment check trips
			// after the fifth item. Each new row starts 7 further left and 8 lower in Y, so the
			// sixth item is at (-7,8). z equals Y, so later rows draw above earlier ones.
			foreach(ObjectView sbview in view.Subviews)
			{
				if(!sbview.Hidden)
				{
					sbview.Center = center;
					sbview.Layer.ZPosition = (int)center.Y;
					center = new CCPoint(center.X + 30, center.Y);
					if(currint++ > 3)
					{
						currdown -= 7;
						center = new CCPoint(currdown, center.Y + 8);
						currint = 0;
					}
					sbview.Scale = 0.9f;
				}
			}
		}

		public static void Init_burgerscreens(ObjectView screen)
		{
			var mpc = MPCHandler.Singleton();
			if(mpc != null && mpc.IsRoomClient)
			{
				return; //host will synch this
			}
			// Clears the flags for screens 1–4, so Burgerscreens starts an animation on each.
			for(var i = 1; i < 5; i++)
			{
				screen.Object.BoolValue("screenchange" + i, false);
			}
		}

		public static void Take_paper_cup(ObjectView cup)
		{
			if(!(cup.Object.Held && cup.Object.Held_by.Name.IsEqualToString("paper cup stack")))
			{
				return;
			}
			cup.RoomView.PlaySoundMustFinish("paper-cup-take");
		}


		public static void Take_noodle_box(ObjectView cup)
		{
			if(!(cup.Object.Held && cup.Object.Held_by.Name.IsEqualToString("carton holder")))
			{
				return;
			}
			cup.RoomView.PlaySoundMustFinish("paper-cup-take");
		}

		public static void Burgerscreens(ObjectView screen)
		{
			for(var i = 1; i < 5; i++)
			{
				// A false flag means screen i is idle. Setting it to true keeps a second change
				// from starting while one is animating.
				if(!screen.Object.Bool("screenchange" + i))
				{
					screen.Object.BoolValue("screenchange" + i, true);
					var oldpos = (int)screen.Object.Value("screen" + i);
					var newpos = 0;
					// This picks 1–5 other than the current value. A stored 0 accepts any draw.
					do{
						newpos = (int)(Utils.arc4random() % 5 + 1);
					}while(newpos == oldpos);

					ObjectView oldscreenview = null;
					ObjectView newscreenview = null;
					// All five images of screen i are hidden. The old one comes back at z 20000
					// underneath, and the new one starts at half scale with z 22000.
					for(var j = 1; j < 6; j++)
					{
						var osv = screen.RoomView.FindObjectViewWithName("screen" + i + "-" + j);
						osv.Alpha = 0;
						if(j == oldpos)
							oldscreenview = osv;
						if(j == newpos)
							newscreenview = osv;
					}


					if(newscreenview != null)
					{
						screen.Object.ValueValue("screen" + i, newpos);
						if(oldscreenview != null)
						{
							oldscreenview.Alpha = 1;
							oldscreenview.Layer.ZPosition = 20000;
							oldscreenview.Object.ValueValue("zp", oldscreenview.Layer.ZPosition);
						}
						newscreenview.Layer.ZPosition = 22000;
						newscreenview.Object.ValueValue("zp", newscreenview.Layer.ZPosition);
						newscreenview.Scale = 0.5f;
						var fordelegate = "screenchange" + i;
						// The delay is arc4random % 7 + 4, so 4–10 s, before a 1.5 s grow and
						// fade-in.
						DHView.Animate(1.5, Utils.arc4random() % 7 + 4, UIViewAnimationOption.CurveEaseOut, () =>
						{
							newscreenview.Alpha = 1;
							newscreenview.Scale = 1;
						}, (bool f) =>
						{
							// The flag is cleared only while the screen is still in a room, which
							// lets the next call pick another image.
							if(screen.RoomView != null)
							{
								screen.Object.BoolValue(fordelegate, false);
							}
						});
					}else
					{
						Utils.Log("eh?");
					}
				}
			}
		}

		/// <summary>
		/// Scans a byte array for the four-byte NAL_PREFIX. It returns the offset of the
		/// frameNumber-th match, counted from zero, and skips the whole prefix after each match, so
		/// matches never overlap. For example, with prefixes at 0 and 100, frame 1 gives 100. If
		/// there are too few matches, it returns 0, the same value a match at offset 0 gives.
		/// </summary>
		private class H264Parser
		{
			private readonly byte[] NAL_PREFIX = new byte[] { 0x00, 0x00, 0x00, 0x01 };
			private const int NAL_PREFIX_LENGTH = 4;

			public long GetFrameOffset(byte[] data, int frameNumber)
			{
				int currentFrame = 0;
				long currentOffset = 0;

				// The bound keeps the four-byte comparison inside the array.
				while(currentOffset <= data.Length - NAL_PREFIX_LENGTH)
				{
					if(IsNalPrefix(data, currentOffset))
					{
						if(currentFrame == frameNumber)
						{
							return currentOffset;
						}
						currentFrame++;
						currentOffset += NAL_PREFIX_LENGTH;
					}else
					{
						currentOffset++;
					}
				}

				return 0;
			}

			private bool IsNalPrefix(byte[] data, long offset)
			{
				for(int i = 0; i < NAL_PREFIX_LENGTH; i++)
				{
					if(data[offset + i] != NAL_PREFIX[i])
					{
						return false;
					}
				}
				return true;
			}
		}


	}
}
