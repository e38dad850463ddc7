/*
 * Static per-object behaviours for a canteen scene. Each method takes the ObjectView it acts on,
 * reads and writes state on that view's DHObject (State, Position_state, named values and temp
 * objects), and updates the view's image, rotation, visibility or physics body. The fork, tray,
 * plate and cup holders share one pattern: copy the holder's stack, drop items that are moving,
 * then enable interaction on the item next to the one taken. The basket methods refill a holder
 * with random copies of hidden prototypes up to eight items and prune the oldest copies in the
 * room. The announcement methods form a chain: Record_announcement arms the mic, Make_announcement
 * is polled to start and stop recording, and Play_announcement renders the recorded ring buffer
 * with an echo into a WAV file and plays it. Seesaw_init builds Box2D bodies, a joint and fixtures
 * and stores them as temp objects, which Seesaw reads back on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CocosSharp;
using Android.Media;
using System.IO;
using ExtensionMethods;
using NAudio.Wave;
using Java.IO;
using Claunia.PropertyList;
using Box2D.Dynamics;
using Box2D.Collision;
using Box2D.Common;
using Box2D.Collision.Shapes;
using Box2D.Dynamics.Joints;

namespace BriroVia
{
	[Obfuscation(Exclude=true, ApplyToMembers = true)]
	partial class Animations
	{
		/// <summary>
		/// Does nothing while the fork is moving or held by a person or the fork holder. With an
		/// empty Position_state it lays the fork down at -90 degrees in state "placed". With any
		/// other Position_state it stands the fork upright with an empty state.
		/// </summary>
		public static void Fork_fall(ObjectView fork)
		{
			if (fork.Object.Moving)
			{
				return;
			}
			if (fork.Object.Held)
			{
				if (fork.Object.Held_by.IsType("person"))
				{
                    return;
				}
				else if (fork.Object.Held_by.Name.IsEqualToString("fork holder"))
				{
					return;
				}
			}
			if (fork.Object.Position_state.IsEqualToString(""))
			{
				// Skips the work once the fork is already placed at -90 degrees, so UpdateImage
				// and Holders.Fork run only when the fork changes to lying down.
				if (fork.Object.State.IsEqualToString("") || fork.Rotation != -90)
				{
					// The view centre is the object centre moved by half the object's height in Y,
					// so a fork 40 units tall sits 20 units off its object centre.
					fork.Center = new CCPoint(fork.Object.Center.X, fork.Object.Center.Y + fork.Object.Height / 2);
					fork.Object.State = "placed";
					fork.UpdateImage();
					fork.Rotation = -90;
					Holders.Fork(fork);
				}
			}
			else
			{
				// Both the "moving" branch and the branch after it leave rotation 0 and an empty
				// state; this one just returns earlier.
				if (fork.Object.Position_state.IsEqualToString("moving"))
				{
					fork.Rotation = 0;
					fork.Object.State = "";
					return;
				}

				fork.Object.State = "";
				fork.Rotation = 0;


			}
		}

		/// <summary>
		/// Places the grip, which is the first subview, at a seat point stored on the spatula. An
		/// empty Position_state selects the "flat" pair of values. A spatula without subviews is
		/// left alone.
		/// </summary>
		public static void Spatula(ObjectView spatula)
		{
			if (spatula.Subviews.Count == 0) return;

			ObjectView grip = (ObjectView)spatula.Subviews[0];
			float x, y;
			if (spatula.Object.Position_state.Equals(""))
			{
				x = spatula.Object.Value("seatxflat");
				y = spatula.Object.Value("seatyflat");
			}
			else
			{
				x = spatula.Object.Value("seatx");
				y = spatula.Object.Value("seaty");
			}

			// Writes only when the point differs from the grip view's centre, and sets the object
			// centre first so the model and the view end up at the same point.
			if (x != grip.Center.X || y != grip.Center.Y)
			{
				grip.Object.Center = new CCPoint(x, y);
				grip.Center = grip.Object.Center;
			}
		}

		/// <summary>
		/// Stands the fork upright, refreshes its image and calls Holders.Fork. When the fork
		/// holder has it, the anchor is centred and the take sound plays before the holder's fork
		/// stack is gathered.
		/// </summary>
		public static void Take_fork(ObjectView fork)
		{
			fork.Rotation = 0;
			fork.Object.State = "";
			fork.UpdateImage();
			Holders.Fork(fork);

			if (fork.Object.Held)
			{
				ObjectView holder = (ObjectView)fork.Superview;
				if (holder.Object.Name.IsEqualToString("fork holder"))
				{
					fork.Layer.AnchorPoint = new CCPoint(0.5f, 0.5f);
					fork.RoomView.PlaySoundMustFinish("cutlery-take");
					DHObject holder_object = holder.Object;
					// Removals go into the Copy() result while the loop walks a fresh GetObjectsOn
					// list, so stack ends up holding only the forks at rest.
					NSArray stack = ((NSArray)holder_object.GetObjectsOn("forkstack")).Copy();
					foreach (DHObject obj in (NSArray)holder_object.GetObjectsOn("forkstack"))
					{
						if (obj.Moving)
                        {
                            stack.Remove(obj);
						}
					}
					bool last = true;
					if (stack.Count > 0)
					{
						DHObject obj2 = stack[0] as DHObject;
						ObjectView obj_view = ((ObjectView)fork.Superview).FindObjectView(obj2);
						if (obj_view.Hidden)
						{
							last = false;
						}
					}
				}
			}
		}

		/// <summary>
		/// When an item is taken from a basket holder, marks it as moving, plays its basket-sound
		/// and refills the basket. It then keeps at most five room objects with the item's name,
		/// destroying the oldest first.
		/// </summary>
		public static void Canteen_refresh_basket(ObjectView item)
		{
			if (item.Object.Held)
			{
				ObjectView holder = (ObjectView)item.Superview;
				if (holder.Object.IsType("basket"))
				{
					item.Object.StartMoving();
					item.RoomView.PlaySoundMustFinish(item.Object.String("basket-sound"));
					Canteen_init_basket((ObjectView)item.Superview);

					// Sorting ascending by last_time puts the oldest object at index 0, which is
					// the one pruned first.
					List<DHObject> objs = item.RoomView.Room.FindObjectsWithName(item.Object.Name).OrderBy(a => a.ObjectValue("last_time").ToObject()).ToList();
					// Bags that still hold something in their "bag" slot are removed from the
					// list, so they never count toward the limit and are never destroyed.
					if (item.Object.IsType("bag"))
					{
						// Walks a separate list because objs is modified inside the loop.
						foreach (DHObject o in new List<DHObject>(objs))
						{
							if (((NSArray)o.Holding.ObjectForKey("bag")).Count > 0)
							{
								objs.Remove(o);
							}
						}
					}
					// With seven matching objects, two passes remove objs[0] and objs[1] (the two
					// oldest), leaving five.
					while (objs.Count > 5)
					{
						DHObject deadobj = objs[0];
						ObjectView deadcarrotview = item.RoomView.FindObjectView(deadobj);
						if (deadcarrotview != null)
						{
							// The animation block fades the view to alpha 0 over 0.5 seconds and
							// flags the object Destroyed. The completion handler then destroys the
							// view. An object without a view is destroyed directly.
							DHView.Animate(0.5, () =>
							{
								deadcarrotview.Alpha = 0;
                                deadcarrotview.Object.Destroyed = true;
							}, (bool completed) =>
							{
								deadcarrotview.Destroy();
							});
						}
						else
						{
							deadobj.Destroy();
						}
						objs.RemoveAt(0);
					}
				}
			}
		}

		/// <summary>
		/// Refills the holder's "basket" slot to eight items using random copies of the prototypes
		/// on "protobasket", and hides the prototypes and makes them non-interactive. Room clients
		/// return at once. An empty prototype list returns before the modulo below can divide by
		/// zero.
		/// </summary>
		public static void Canteen_init_basket(ObjectView view)
		{
            MPCHandler handler = MPCHandler.Singleton();
            if (handler != null && handler.IsRoomClient)
            {
				return;
			}

			NSArray basket = (NSArray)view.Object.GetObjectsOn("protobasket");
			if (basket.Count == 0)
			{
				return;
			}
			for (int i = 0; i < basket.Count; i++)
			{
				DHObject proto = basket[i] as DHObject;
				ObjectView proto_object_view = view.FindObjectView(proto);
				proto_object_view.Hidden = true;
				proto_object_view.UserInteractionEnabled = false;
			}
			ObjectView obj = null;
			NSArray location = (NSArray)view.Object.GetObjectsOn("basket");
			// Counting starts from the items already present, so a basket holding five gets three
			// new copies and a full one gets none.
			for (int i = location.Count; i < 8; i++)
			{
				// The random value modulo the prototype count picks an index; with two prototypes,
				// a value of 7 picks index 1.
				DHObject proto = basket[Utils.arc4random() % basket.Count] as DHObject;
				DHObject shopobj = proto.Copy();
				obj = new ObjectView(shopobj);
				view.Hold(obj, "basket");
				// New items start at y -20, offset in x from the middle by a value from -25 to 24.
				// They are marked "invisible" before their image is built.
				obj.Object.Center = new CCPoint(view.Object.Width / 2 + Utils.arc4random() % 50 - 25, -20);
				obj.Center = obj.Object.Center;
				shopobj.Position_state = "invisible";
				
				obj.UpdateImage();
			}
		}

		/// <summary>
		/// Chooses a perspective image from the tray's horizontal position in the room, in five
		/// bands each 0.2 of the width. This applies while the counter front or the tray holder
		/// holds the tray, or while it rests free. A moving tray gets the front state. Any other
		/// holder returns without updating the image.
		/// </summary>
		public static void Tray_perspective(ObjectView tray)
		{
			if (((tray.Object.Held && tray.Object.Held_by.Name.IsEqualToString("counter front")) || (!tray.Object.Held && !tray.Object.Moving) || (tray.Object.held && tray.Object.held_by.Name.IsEqualToString("tray holder"))))
			{
				// Converts the tray centre from its superview into room-view coordinates and
				// divides by the room width. For example, x 300 in a 1000-wide room gives 0.3,
				// which is state "left".
				float xratio = tray.Superview.ConvertPointToView(tray.Center, tray.RoomView).X / tray.RoomView.Frame.Size.Width;
				if (xratio < 0.2)
				{
					tray.Object.State = "lefter";
				}
				else if (xratio < 0.4)
				{
					tray.Object.State = "left";
				}
				else if (xratio < 0.6)
				{
					tray.Object.State = "";
				}
				else if (xratio < 0.8)
				{
					tray.Object.State = "right";
				}
				else
				{
					tray.Object.State = "righter";
				}
			}
			else if (tray.Object.Moving)
			{
				tray.Object.State = "";
			}
			else
			{
				return;
			}
			tray.UpdateImage();
		}

		/// <summary>
		/// When the tray holder holds the tray, finds the resting tray just before this one in the
		/// holder's stack and makes it interactive.
		/// </summary>
		public static void Take_tray(ObjectView tray)
		{
            if (!tray.Object.Held)
            {
				return;
			}
			if (tray.Object.Held_by.Name.IsEqualToString("tray holder"))
			{
				
				ObjectView holder = (ObjectView)tray.Superview;
				DHObject holder_object = holder.Object;
				NSArray stack = ((NSArray)holder_object.GetObjectsOn("traystack")).Copy();
				foreach (DHObject obj in (NSArray)holder_object.GetObjectsOn("traystack"))
				{
					if (obj.Moving)
					{
						stack.Remove(obj);
					}
				}
				// If the first item in the stack has a hidden view, last becomes false. That item
				// is then skipped, and at least two items are needed to continue.
				bool last = true;
				if (stack.Count > 0)
				{
					DHObject obj2 = stack[0] as DHObject;
					ObjectView obj_view = ((ObjectView)tray.Superview).FindObjectView(obj2);
					if (obj_view.Hidden)
					{
						last = false;
					}
				}
				if (stack.Count < (last ? 1 : 2))
				{
					return;
				}
				ObjectView take_view = null;
				// With stack [A, B, C] and tray C, take_view ends as B's view. If the tray is the
				// first item considered, take_view stays null and nothing is enabled.
				for (int i = last ? 0 : 1; i < stack.Count; i++)
				{
					DHObject obj2 = stack[i] as DHObject;
					if (obj2 != tray.Object)
					{
						take_view = holder.FindObjectView(obj2);
					}
					else
					{
						// Setting i to the count ends the loop, so take_view keeps the item found
						// just before the tray.
						i = stack.Count;
					}
				}
				if (take_view != null)
				{
					take_view.UserInteractionEnabled = true;
				}
			}
		}

		/// <summary>
		/// Same stack logic as Take_tray, for the "platestack" of a holder named "plate holder".
		/// The holder is found through Superview rather than Held_by.
		/// </summary>
		public static void Take_plate(ObjectView tray)
        {
            if (!tray.Object.Held)
            {
				return;
			}
			ObjectView holder = (ObjectView)tray.Superview;
			if (holder.Object.Name.IsEqualToString("plate holder"))
			{
				DHObject holder_object = holder.Object;
				NSArray stack = ((NSArray)holder_object.GetObjectsOn("platestack")).Copy();
				foreach (DHObject obj in (NSArray)holder_object.GetObjectsOn("platestack"))
				{
					if (obj.Moving)
					{
						stack.Remove(obj);
					}
				}
				bool last = true;
				if (stack.Count > 0)
				{
					DHObject obj2 = stack[0] as DHObject;
					ObjectView obj_view = ((ObjectView)tray.Superview).FindObjectView(obj2);
					if (obj_view.Hidden)
					{
						last = false;
					}
				}
				if (stack.Count < (last ? 1 : 2))
				{
					return;
				}
				ObjectView take_view = null;
				for (int i = last ? 0 : 1; i < stack.Count; i++)
				{
					DHObject obj2 = stack[i] as DHObject;
					if (obj2 != tray.Object)
					{
						take_view = holder.FindObjectView(obj2);
					}
					else
					{
						i = stack.Count;
					}
				}
				if (take_view != null)
				{
					take_view.UserInteractionEnabled = true;
				}
			}
		}

        /// <summary>
        /// Same stack logic for cups in the "cup holder". It also resets the rotation and plays the
        /// holder's sound first. The cup's Animator_method runs at the end, so an early return for
        /// a too-small stack skips that animation.
        /// </summary>
        public static void Take_cup(ObjectView cup)
        {
            if (!cup.Object.Held)
            {
                return;
            }
            ObjectView holder = (ObjectView)cup.Superview;
            if (holder.Object.Name.IsEqualToString("cup holder"))
            {
                cup.Rotation = 0;
				((ObjectView)cup.Superview).PlaySound();
                DHObject holder_object = holder.Object;
                NSArray stack = ((NSArray)holder_object.GetObjectsOn("cupstack")).Copy();
                foreach (DHObject obj in (NSArray)holder_object.GetObjectsOn("cupstack"))
                {
                    if (obj.Moving)
                    {
                        stack.Remove(obj);
                    }
                }
                bool last = true;
                if (stack.Count > 0)
                {
                    DHObject obj2 = stack[0] as DHObject;
                    ObjectView obj_view = ((ObjectView)cup.Superview).FindObjectView(obj2);
                    if (obj_view.Hidden)
                    {
                        last = false;
                    }
                }
                if (stack.Count < (last ? 1 : 2))
                {
                    return;
                }
                ObjectView take_view = null;
                for (int i = last ? 0 : 1; i < stack.Count; i++)
                {
                    DHObject obj2 = stack[i] as DHObject;
                    if (obj2 != cup.Object)
                    {
                        take_view = holder.FindObjectView(obj2);
                    }
                    else
                    {
                        i = stack.Count;
                    }
                }
                if (take_view != null)
                {
                    take_view.UserInteractionEnabled = true;
                }
                Animator.SharedAnimator.Animate(cup, cup.Object.Animator_method);
            }
        }

        /// <summary>
        /// Host-only setup that puts a plate onto a free tray and places the tray in the holder. It
        /// uses tray2; if tray2 is held it uses tray3, and if tray3 is missing or held it uses
        /// tray4. Only the tray3 case also puts fork4 on the tray. It returns if tray2 or its plate
        /// is missing.
        /// </summary>
        public static void Setup_finished_tray(ObjectView holder)
		{
			MPCHandler handler = MPCHandler.Singleton();
			if (handler != null && handler.IsRoomClient)
            {
                return;
            }
            ObjectView tray = holder.RoomView.FindObjectViewWithName("tray2");
            ObjectView plate = holder.RoomView.FindObjectViewWithName("plate for tray2");
            if (tray == null)
            {
                return;
            }
            if (plate == null)
            {
                return;
            }
            if (tray.Object.Held)
            {
                tray = holder.RoomView.FindObjectViewWithName("tray3");
                plate = holder.RoomView.FindObjectViewWithName("plate for tray3");
                if (tray == null || tray.Object.Held)
                {
                    tray = holder.RoomView.FindObjectViewWithName("tray4");
                    plate = holder.RoomView.FindObjectViewWithName("plate for tray4");
                }
				else
				{
					ObjectView fork = holder.RoomView.FindObjectViewWithName("fork4");
					Interactions.Hold_on_tray(fork, tray);
				}
            }
            Interactions.Hold_on_tray(plate, tray);
            Interactions.Hold_tray(tray, holder);
        }

		/// <summary>
		/// Same refill as Canteen_init_basket, but new copies spread only from -10 to 9 around the
		/// middle.
		/// </summary>
		public static void Init_lollipops(ObjectView view)
		{
			MPCHandler handler = MPCHandler.Singleton();
			if (handler != null && handler.IsRoomClient)
			{
				return;
			}

			NSArray basket = (NSArray)view.Object.GetObjectsOn("protobasket");
			if (basket.Count == 0)
			{
				return;
			}
            for (int i = 0; i < basket.Count; i++)
            {
                DHObject proto = basket[i] as DHObject;
                ObjectView proto_object_view = view.FindObjectView(proto);
                proto_object_view.Hidden = true;
                proto_object_view.UserInteractionEnabled = false;
            }
            ObjectView obj = null;
			NSArray location = (NSArray)view.Object.GetObjectsOn("basket");
			for (int i = location.Count; i < 8; i++)
			{
				DHObject proto = basket[Utils.arc4random() % basket.Count] as DHObject;

                DHObject shopobj = proto.Copy();
                obj = new ObjectView(shopobj);
                view.Hold(obj, "basket");
                obj.Object.Center = new CCPoint(view.Object.Width / 2 + Utils.arc4random() % 20 - 10, -20);
                obj.Center = obj.Object.Center;
                shopobj.Position_state = "invisible";

                obj.UpdateImage();
			}
		}

        /// <summary>
        /// Like Canteen_refresh_basket, but it refills through Init_lollipops and limits every
        /// object of type "lollipop" in the room to 15, removing the oldest by last_time first.
        /// </summary>
        public static void Take_lollipop(ObjectView item)
        {
            if (item.Object.Held)
            {
                ObjectView holder = (ObjectView)item.Superview;
                if (holder.Object.IsType("basket"))
                {
                    item.Object.StartMoving();
                    item.RoomView.PlaySoundMustFinish(item.Object.String("basket-sound"));
                    Init_lollipops((ObjectView)item.Superview);

                    List<DHObject> objs = item.RoomView.Room.FindObjectsWithType("lollipop").OrderBy(a => a.ObjectValue("last_time").ToObject()).ToList();
                    while (objs.Count > 15)
                    {
                        DHObject deadobj = objs[0];
                        ObjectView deadobjview = item.RoomView.FindObjectView(deadobj);
                        if (deadobjview != null)
                        {
                            DHView.Animate(0.5, () =>
                            {
                                deadobjview.Alpha = 0;
                                deadobjview.Object.Destroyed = true;
                            }, (bool completed) =>
                            {
                                deadobjview.Destroy();
                            });
                        }
                        else
                        {
                            deadobj.Destroy();
                        }
                        objs.RemoveAt(0);
                    }
                }
            }
        }

		/// <summary>
		/// Puts the object into the locker named by its "locker" string once. The started_in_locker
		/// flag blocks repeats. If no locker is found, the flag stays unset so a later call can try
		/// again.
		/// </summary>
		public static void Start_in_locker(ObjectView thing)
		{
			ObjectView locker = thing.RoomView.FindObjectViewWithName(thing.Object.String("locker"));
			if (locker != null)
			{
				if (thing.Object.Bool("started_in_locker"))
				{
					return;
				}
				locker.Hold(thing, "lockersurface");
				thing.Object.BoolValue("started_in_locker", true);
			}
		}

		/// <summary>
		/// The first call sets sit_person_delay and reschedules itself 0.1 seconds later through
		/// TimerCall. The second call seats the person once and sets sit_person_sat. A seat without
		/// a RoomView finds no person and does nothing.
		/// </summary>
		public static void Sit_person(ObjectView seat)
		{
			ObjectView person = seat.RoomView?.FindObjectViewWithName(seat.Object.String("sit_person"));
			if (person != null)
            {
                if (!person.Object.Bool("sit_person_delay"))
                {
                    person.Object.BoolValue("sit_person_delay", true);
					new TimerCall<ObjectView>(Sit_person, seat, 0.1f);
                    return;
                }
				if (person.Object.Bool("sit_person_sat"))
				{
					return;
				}
				person.Sit(seat);
				person.Object.BoolValue("sit_person_sat", true);
			}
		}

		public static void Record_announcement(ObjectView mic)
		{
			// Arms the mic unless a recording is running: the background level becomes the
			// baseline "level", and the state "on" shows the armed image.
			DHHouse house = DHHouse.SharedDHHouse();
			if (house.Recording)
			{
				return;
			}
			mic.Object.ValueValue("level", house.MicBackgroundLevel);
			mic.Object.ObjectValue("ontime", DateTime.UtcNow);
			// This second write replaces the first, so ontime ends half a second after now.
			// Make_announcement will not start recording before that time.
			mic.Object.ObjectValue("ontime", DateTime.UtcNow.AddSeconds(0.5));
			mic.Object.State = "on";
			mic.UpdateImage();
		}

		/// <summary>
		/// Polled while the mic is on; an empty state or a sound already playing ends the call. The
		/// baseline level only moves down, to the lowest mic level seen. While idle, speech above
		/// five times the baseline after ontime starts a recording. Quiet lasting more than 4
		/// seconds past ontime turns the mic off with the bingbong.
		/// </summary>
		public static void Make_announcement(ObjectView mic)
		{
			if (mic.Object.State.Length == 0) return;
			if (mic.SoundPlaying)
			{
				return;
			}
			DHHouse house = DHHouse.SharedDHHouse();
			float level = mic.Object.Value("level");
			if (house.MicLevel < level)
			{
				mic.Object.ValueValue("level", house.MicLevel);
			}
			if (house.Recording)
			{
				// Tracks the peak level of the current recording; Play_announcement later uses it
				// to normalise the samples.
				if (house.MicLevel > mic.Object.Value("maxlevel"))
                {
					mic.Object.ValueValue("maxlevel", house.MicLevel);
				}
				// Because && binds tighter than ||, playback starts when the buffer passes
				// MicSampleRate × MicChannels and the background is below twice the baseline, or
				// when it passes six times that size regardless. At 44100 Hz mono, 50000 buffered
				// with background 0.03 and level 0.02 plays.
				int good_size = house.MicSampleRate * house.MicChannels;
				if (house.BufferSize > good_size && house.MicBackgroundLevel < level * 2 || house.BufferSize > good_size * 6)
				{
					Play_announcement(mic.Object);
					mic.Object.State = "";
					mic.UpdateImage();
					mic.RoomView.PlaySoundMustFinish("bingbong");
				}
			}
			else
			{
				if (mic.Object.ObjectValue("ontime").ToObject() != null)
				{
					if (house.MicLevel > level * 5)
					{
						if (DateTime.UtcNow.Subtract((DateTime)mic.Object.ObjectValue("ontime").ToObject()).TotalSeconds > 0)
						{
							mic.Object.ValueValue("maxlevel", 0);
							mic.Object.State = "recording";
							mic.UpdateImage();

							DHHouse.StartRecording();
						}
					}
					else
					{
						if (DateTime.UtcNow.Subtract((DateTime)mic.Object.ObjectValue("ontime").ToObject()).TotalSeconds > 4)
						{
							mic.Object.State = "";
							mic.UpdateImage();
							mic.RoomView.PlaySoundMustFinish("bingbong");
						}
					}
				}
				else
				{
					mic.Object.State = "";
					mic.UpdateImage();
				}
			}
		}

		/// <summary>
		/// Stops recording and drains the ring buffer into floats. Each sample is normalised by
		/// twelve times the peak level and mixed with two echoes. The result is prefixed with
		/// silence, converted to 16-bit PCM, written to announcement.wav in the cache directory and
		/// played with MediaPlayer.
		/// </summary>
		public static void Play_announcement(DHObject mic)
		{
			DHHouse.StopRecording();
			DHHouse house = DHHouse.SharedDHHouse();

			Utils.Log("maxlevel " + mic.Value("maxlevel").ToString());
			float maxlevel = mic.Value("maxlevel") * 12;
			float[] buffer = new float[house.Ringbuffer.GetLength()];
			house.Ringbuffer.Dequeue(buffer);
			float lastsample = 0;

			// Two bytes per 16-bit sample, times rate × channels, times 2; at 44100 Hz mono that
			// is 176400 bytes of leading zeros.
			byte[] silence = new byte[house.MicSampleRate * house.MicChannels * 2 * 2];

			Pure.Daq.Utils.CircularBuffer<byte> output = new Pure.Daq.Utils.CircularBuffer<byte>((uint)((buffer.Length + house.MicSampleRate * house.MicChannels) * 2 * 2 + silence.Length));
			output.Enqueue(silence);

			int index = 0;
			int count = 0;
			int length = buffer.Length;
			int cyclecount = 0;

			const int echodelay = 10000;
			// Scales the 10000-sample echo spacing defined for 44100 Hz to the mic rate, so 22050
			// Hz gives 5000.
			int delay = echodelay * house.MicSampleRate / 44100;
			// Runs past the end of the recording by two delays per channel. In that tail only the
			// echoes sound.
			while (index < buffer.Length + delay * 2 * house.MicChannels)
			{
				for (int i = 0; i < house.MicChannels; i++)
				{
					if (index < length)
					{
						// The normalised value is written back into the buffer, so the echo reads
						// below mix normalised samples. The direct signal is weighted 4, the first
						// echo 1 and the second echo 0.5. A raw 0.06 with a normaliser of 0.6
						// gives 0.1, adding 0.4 directly.
						float f = buffer[index] / maxlevel;
						lastsample = f * 4;
						buffer[index] = f;
					}
					else
					{
						lastsample = 0;
					}
					if (index - delay > 0 && index - delay < length)
					{
						lastsample += buffer[index - delay];
					}
					if (index - delay - delay > 0 && index - delay - delay < length)
					{
						lastsample += buffer[index - delay - delay] / 2;
					}
					// Maps the float onto the 16-bit range by multiplying by 32768, and enqueues
					// the two bytes from BitConverter.
					short sampleshort = (short)(lastsample * 32768);
					byte[] sample2 = BitConverter.GetBytes(sampleshort);
					output.Enqueue(sample2);
					count++;
					index++;
				}
				// cyclecount reaches 5 on the sixth pass; that pass then steps index back by one.
				// For mono this emits six samples for every five read, stretching the audio.
				if (cyclecount > 4)
				{
					cyclecount = 0;
					index += -1;
				} else
				{
					cyclecount++;
				}
			}
			byte[] audio = new byte[output.GetLength()];
			output.Dequeue(audio);

			Java.IO.File cachedir = Android.App.Application.Context.CacheDir;


			using (FileStream source = System.IO.File.Open(cachedir.AbsolutePath + "announcement.wav", FileMode.Create))
			{
				// 16-bit PCM header: rate and channels from the mic, average bytes per second rate
				// × channels × 2, block align channels × 2.
				using (WaveFileWriter writer = new WaveFileWriter(source, WaveFormat.CreateCustomFormat(WaveFormatEncoding.Pcm, house.MicSampleRate, house.MicChannels, house.MicSampleRate * house.MicChannels * 2, house.MicChannels * 2, 16)))
				{
					writer.Write(audio, 0, audio.Length);
				}
			}
			MediaPlayer mediaPlayer = new MediaPlayer();
			mediaPlayer.SetDataSource(cachedir.AbsolutePath + "announcement.wav");
			// Prepare runs synchronously, so Start follows only after the file has loaded.
			mediaPlayer.Prepare();
			mediaPlayer.Start();
		}

		/// <summary>
		/// Stores the two shadow views and gives the seesaw and its base physics bodies, joined by
		/// a revolute joint. The joint is anchored at (0, 0.2) on the seesaw and (0, 0.55) on the
		/// base, with angle limits of ±25 degrees (about 0.436 radians). The base is made static
		/// and the seesaw may never sleep.
		/// </summary>
		public static void Seesaw_init(ObjectView seesaw)
		{
			seesaw.Object.TempObject("shadow left", seesaw.RoomView.FindObjectViewWithName("seesaw shadow left"));
			seesaw.Object.TempObject("shadow right", seesaw.RoomView.FindObjectViewWithName("seesaw shadow right"));
			seesaw.RoomView.AddPhysicalBodyForView(seesaw);
			ObjectView objview = seesaw.RoomView.FindObjectViewWithName("seesaw base");
			seesaw.RoomView.AddPhysicalBodyForView(objview);
			b2RevoluteJointDef jointDef = new b2RevoluteJointDef();
			jointDef.BodyA = seesaw.B2Body;
			jointDef.BodyB = objview.B2Body;
			jointDef.CollideConnected = false;
			jointDef.localAnchorA.Set(0, 0.2f);
			jointDef.localAnchorB.Set(0, 0.55f);
			jointDef.lowerAngle = -25 * (float)Math.PI / 180;
			jointDef.upperAngle = 25 * (float)Math.PI / 180;
			jointDef.maxMotorTorque = 20;

			seesaw.B2Body.World.CreateJoint(jointDef);
			objview.B2Body.SetType(Box2D.Dynamics.b2BodyType.b2_staticBody);
			seesaw.B2Body.SetSleepingAllowed(false);

			b2FixtureDef fixDef = new b2FixtureDef();
			b2PolygonShape polygonShape = new b2PolygonShape();

			// Two 0.5 × 0.5 boxes sit at x ±1, y 0.5 with zero density. Seesaw later sets their
			// densities from the riders' weights, and it finds them through the fixtureleft and
			// fixtureright temp objects.
			polygonShape.SetAsBox(0.25f, 0.25f, new b2Vec2(1f, 0.5f), 0);
			fixDef.shape = polygonShape;
			fixDef.density = 0;
			fixDef.friction = 1.0f;
			fixDef.restitution = 0;
			Box2D.Dynamics.b2Fixture fixtureright = seesaw.B2Body.CreateFixture(fixDef);

			polygonShape.SetAsBox(0.25f, 0.25f, new b2Vec2(-1f, 0.5f), 0);
			fixDef.shape = polygonShape;
			fixDef.density = 0;
			fixDef.friction = 1.0f;
			fixDef.restitution = 0;
			Box2D.Dynamics.b2Fixture fixtureleft = seesaw.B2Body.CreateFixture(fixDef);

			seesaw.Object.TempObject("fixtureleft", fixtureleft);
			seesaw.Object.TempObject("fixtureright", fixtureright);

			b2BodyDef staticBodyDef = new b2BodyDef();
			staticBodyDef.position.Set(0, 0);
			b2Body staticBody = seesaw.B2Body.World.CreateBody(staticBodyDef);

			b2EdgeShape edgeShape = new b2EdgeShape();
			// A static edge spans the seesaw's width. Its Y is the room height minus (bottom edge
			// + 65), and both coordinates are divided by 90.
			edgeShape.Set(new b2Vec2((seesaw.Object.Center.X - seesaw.Object.Width / 2) / 90, (seesaw.Object.Room.Height - (seesaw.Object.Center.Y + seesaw.Object.Height / 2 + 65)) / 90), new b2Vec2((seesaw.Object.Center.X + seesaw.Object.Width / 2) / 90, (seesaw.Object.Room.Height - (seesaw.Object.Center.Y + seesaw.Object.Height / 2 + 65)) / 90));

			staticBody.CreateFixture(edgeShape, 0);

			// Reparents the seat views into the seesaw so they move with it. The right seat is
			// placed 5 units in from the right edge and the left seat 5 units in from the left
			// edge, both at y 55.
			ObjectView objectview = seesaw.RoomView.FindObjectViewWithName("seesaw seat right");
			seesaw.Object.TempObject("seatright", objectview);
			seesaw.AddSubview(objectview);
			objectview.Object.Center = new CCPoint(seesaw.Object.Width - objectview.Object.Width / 2 - 5, 55);
			objectview.Center = objectview.Object.Center;
			objectview = seesaw.RoomView.FindObjectViewWithName("seesaw seat left");
			seesaw.Object.TempObject("seatleft", objectview);
			seesaw.AddSubview(objectview);
			objectview.Object.Center = new CCPoint(objectview.Object.Width / 2 + 5, 55);
			objectview.Center = objectview.Object.Center;
		}

		/// <summary>
		/// Freezes the seesaw as a static body that cannot rotate. Seesaw sets it back to a
		/// dynamic, rotating body.
		/// </summary>
		public static void MPC_seesaw(ObjectView seesaw)
        {
			seesaw.B2Body.SetFixedRotation(true);
			seesaw.B2Body.SetType(Box2D.Dynamics.b2BodyType.b2_staticBody);
        }

		/// <summary>
		/// Runs each update: makes the seesaw dynamic again, fades the shadows and updates each
		/// end's density to match its rider. Depends on the temp objects stored by Seesaw_init.
		/// </summary>
		public static void Seesaw(ObjectView seesaw)
        {
			seesaw.B2Body.SetType(b2BodyType.b2_dynamicBody);
            seesaw.B2Body.SetFixedRotation(false);

            b2Fixture fixtureleft = (b2Fixture)seesaw.Object.TempObject("fixtureleft");
            b2Fixture fixtureright = (b2Fixture)seesaw.Object.TempObject("fixtureright");
            ObjectView objviewleft = seesaw.Object.TempObject("seatleft") as ObjectView;
			ObjectView objviewright = seesaw.Object.TempObject("seatright") as ObjectView;
			ObjectView shadowleft = seesaw.Object.TempObject("shadow left") as ObjectView;
			ObjectView shadowright = seesaw.Object.TempObject("shadow right") as ObjectView;
			// The left seat's Y in shadow coordinates drives both shadows: the left alpha drops by
			// 0.01 per unit and the right alpha rises by the same amount.
			CCPoint pointleft = shadowleft.ConvertPointToView(new CCPoint(0, 0), objviewleft);
			shadowleft.Alpha = 1 - pointleft.Y / 100;
			shadowright.Alpha = 1 - (200 - pointleft.Y) / 100;

			bool changed = false;
            float old = fixtureleft.Density;
            float newval = old;
			DHObject obj;
			if ((obj = objviewleft.Object.GetObjectOn("seat")) != null)
			{
				// Density is twice the rider's total weight, or 0 with no rider. The rider gets
				// the "seesaw" drag string.
				newval = obj.TotalWeight() * 2;
                obj.StringValue("drag", "seesaw");
            }
			else
			{
				newval = 0;
			}
			if (old != newval)
			{
				changed = true;
				fixtureleft.Density = newval;
				// A heavier left end adds 1 to the angular velocity and a heavier right end
				// subtracts 1, nudging the board toward the new load.
				if (old < newval)
				{
					seesaw.B2Body.AngularVelocity = seesaw.B2Body.AngularVelocity + 1;
				}
			}

			old = fixtureright.Density;
			newval = old;
			if ((obj = objviewright.Object.GetObjectOn("seat")) != null)
			{
				newval = obj.TotalWeight() * 2;
                obj.StringValue("drag", "seesaw");
            }
			else
			{
				newval = 0;
			}
			if (old != newval)
			{
				changed = true;
                fixtureright.Density = newval;
				if (old < newval)
                {
            	    seesaw.B2Body.AngularVelocity = seesaw.B2Body.AngularVelocity - 1;
                }
			}

			if (changed)
			{
				// Box2D only recomputes body mass from fixture densities on ResetMassData, so new
				// weights have no effect until this call.
				seesaw.B2Body.ResetMassData();
			}

			float lastangle = seesaw.Object.Value("lastangle");
			// Saves the current rotation as lastangle for the next call.
			seesaw.Object.ValueValue("lastangle", seesaw.Rotation);
		}

        /// <summary>
        /// Reuses an existing ParticleEmitter subview (the last one found) or creates one the size
        /// of the view's bounds. A new emitter starts at (1, height − 5) with
        /// DrinkingFountainParticle and water.wav. Repeated calls never add a second emitter.
        /// </summary>
        public static void Drinking_fountain_init(ObjectView view)
        {
            ParticleEmitter emitter = null;
            foreach (DHView v in view.Subviews)
            {
                if (v is ParticleEmitter)
                {
                    emitter = (ParticleEmitter)v;
                }
            }
            if (emitter == null)
            {
                emitter = new ParticleEmitter(view.Bounds);
                view.AddSubview(emitter);
                emitter.StartAtParticle(new CCPoint(1, view.Bounds.Size.Height - 5), typeof(DrinkingFountainParticle), 20, 0.5f, "water.wav");
            }
		}

		/// <summary>
		/// Empty handler for objects that need a behaviour method but no action.
		/// </summary>
		public static void Nothing(ObjectView view)
		{

		}

        /// <summary>
        /// Mirrors the view horizontally. Calling it again leaves it mirrored; it does not flip
        /// back.
        /// </summary>
        public static void Reverse(ObjectView view)
        {
			view.ScaleX = -1;
		}
    }
}
