/*
 * Per-frame animator and init callbacks for the props in the market rooms, each taking the
 * ObjectView it drives. Most keep their state in the model object's values, temp objects or State,
 * which persist between calls. The init methods create labels, emitters or hidden objects that the
 * matching per-frame methods later look up by key, subview index or UID, so each init must run
 * before its per-frame partner. Several callbacks return early on room clients, leaving shared
 * state to the host.
 */
using System;
using System.Collections.Generic;
using Claunia.PropertyList;

using CocosSharp;

namespace BriroVia {
	internal partial class Animations {
		/// <summary>
		/// Moves items along a conveyor one unit per call and scrolls the belt texture to match.
		/// The texture's "offset" value counts steps, so the scroll survives between calls.
		/// </summary>
		public static void Sm_conveyer(ObjectView objectView)
		{
			DHObject distObject = objectView.Object;
			ObjectView texture = distObject.TempObject("texture") as ObjectView;

			int offset = (int)texture.Object.Value("offset");
			float left = 0;
			float right = distObject.Width;

			// If any resting item straddles the point 5 units inside the right end, the belt stops
			// for this call: nothing moves and the offset is not advanced.
			foreach (ObjectView otherView in objectView.Subviews) {
				
				if (otherView != objectView &&
					!otherView.Object.Moving &&
					otherView.Object.Center.X - otherView.Object.Width / 2 < right - 5 &&
					otherView.Object.Center.X + otherView.Object.Width / 2 > right - 5) {
					return;
				}
			}

			// Only resting items whose right edge lies strictly between the belt's ends are
			// carried. The model centre moves first and the view copies it.
			foreach (ObjectView otherView in objectView.Subviews) {

				if (otherView != objectView &&
					!otherView.Object.Moving &&
					otherView.Object.Center.X + otherView.Object.Width / 2 > left &&
					otherView.Object.Center.X + otherView.Object.Width / 2 < right) {

					var c = otherView.Object.Center;
					otherView.Object.Center = new CCPoint(c.X + 1, c.Y);
					otherView.Center = otherView.Object.Center;

				}


			}

			var c2 = texture.Center;
			texture.Center = new CCPoint(c2.X + 1, c2.Y);


			// The texture moves 1 unit per call and jumps back 25 after 25 steps, so the pattern
			// loops seamlessly if it repeats every 25 units.
			offset++;
			if (offset >= 25)
			{

				c2 = texture.Center;
				texture.Center = new CCPoint(c2.X - 25, c2.Y);

				offset = 0;
			}

			texture.Object.ValueValue("offset", offset);
		}

		/// <summary>
		/// Accelerates resting items on the rollers and drives a looping roller sound whose volume
		/// follows their combined speed.
		/// </summary>
		public static void Sm_rollers(ObjectView objectView)
		{
			var distObject = objectView.Object;
			var backgroundSound = objectView.BackgroundSound;

			// The loop starts silent on the first call and is raised later from the summed speeds.
			if (backgroundSound == null) {
				backgroundSound = objectView.PlayBackgroundSound("rollers.wav");
				backgroundSound.Volume = 0;
			}
			float total = 0;

			float rotation = 4, left = 0, right = distObject.Width;
			foreach (ObjectView otherView in objectView.Subviews) {

				if (otherView != objectView && !otherView.Object.Moving) {
					if (otherView.Object.Center.X + otherView.Object.Width / 2 > left &&
						otherView.Object.Center.X + otherView.Object.Width / 2 < right) {
						// Each call adds 0.1 to an item's speed, and y drifts by 0.002 times x. At
						// x = 500 that is 1 unit per call.
						otherView.Object.Vector_x += 0.1f;
						otherView.Object.Center = new CCPoint(otherView.Object.Center.X + otherView.Object.Vector_x,
														   otherView.Object.Center.Y + 0.002f * otherView.Object.Center.X);
						total += otherView.Object.Vector_x;
						otherView.Center = otherView.Object.Center;
						otherView.Rotation = rotation;
					} else {
						// An item that has left the rollers faster than 0.5 gets a bump: the
						// volume halves, a sound plays, a quick tilt and return runs, and its
						// speed resets so this fires once per exit.
						if (otherView.Object.Vector_x > 0.5) {
							backgroundSound.Volume *= 0.5f;
							objectView.PlaySound(-1);

							DHView.Animate(0.1, 0, UIViewAnimationOption.CurveEaseOut | UIViewAnimationOption.AllowUserInteraction, () => {
								otherView.Rotation = rotation + 0.5f;
							}, (bool f) => {
								DHView.Animate(0.2, 0, UIViewAnimationOption.CurveEaseIn | UIViewAnimationOption.AllowUserInteraction, () => {
									otherView.Rotation = rotation;
								}, (bool f2) => {
								});
							});
							otherView.Object.Vector_x = 0;
						}
					}
				}
			}

			// Target volume is total speed over 10. Speeds 1.5 and 2.5 give 0.4. Volume jumps up
			// to the target at once but falls only 0.005 per call, clamped at 0.
			total /= 10;
			if (backgroundSound.Volume < total) {
				backgroundSound.Volume = total;
			} else {
				backgroundSound.Volume -= 0.005f;
			}
			if (backgroundSound.Volume < 0) {
				backgroundSound.Volume = 0;
			}
		}

		/// <summary>
		/// Starts the laser at alpha 0.1 and animates it to 0.5 on a repeating 0.03 s cycle, so it
		/// flickers between the two.
		/// </summary>
		public static void Sm_scan_init(ObjectView laser)
		{
			laser.Alpha = 0.1f;
			DHView.Animate(0.03, 0, UIViewAnimationOption.Repeat | UIViewAnimationOption.AllowUserInteraction, () => {
				laser.Alpha = 0.5f;
			}, null);
		}

		/// <summary>
		/// Rolling physics for a trolley, run each frame: damping, gravity toward the surface
		/// below, bounces off room edges, pushes from tall objects it overlaps, then position,
		/// depth and sound. Skipped while dragged, held or hidden.
		/// </summary>
		public static void Sm_trolley(ObjectView objectView)
		{
			var targetObject = objectView.Object;

			// Speed before this frame's changes, used for the impact sound and its gain.
			float starting_x = targetObject.Vector_x;

			if (targetObject.Moving || targetObject.Held || targetObject.Hidden) {
				return;
			}

			// Scales every per-step factor to the frame time, taking 0.02 s as one step. A 0.04 s
			// frame gives rate 2, so horizontal damping is 0.96² ≈ 0.92.
			float rate = (float)Animator.Interval() / 0.02f;
			var original = targetObject.Center;

			// MoveToSurface is used only to learn the floor height, and the centre is restored
			// right after.
			targetObject.MoveToSurface();
			float floor = targetObject.Center.Y;

			targetObject.Center = original;

			float friction = 0.5f;
			targetObject.Vector_x = (float)(targetObject.Vector_x * Math.Pow(0.96, rate));

			bool playSound = false;
			// When the next step reaches the floor, vertical speed is damped and snapped to 0
			// below 0.5. Otherwise gravity adds 1.3^rate, and upward motion is cancelled once more
			// than 5 units above the floor.
			if (targetObject.Center.Y + targetObject.Vector_y >= floor) {
				targetObject.Vector_y *= (float)Math.Pow(0.86, rate);
				if (Math.Abs(targetObject.Vector_y) < 0.5) {
					targetObject.Vector_y = 0;
				}
			} else {
				if (targetObject.Center.Y + 5 < floor && targetObject.Vector_y < 0) {
					targetObject.Vector_y = 0;
				}

				targetObject.Vector_y += (float)Math.Pow(1.3, rate);
			}

			// At either side wall, speed reverses with 0.5^rate loss and the trolley is placed
			// just inside the wall. Impacts here and below request the sound.
			if (targetObject.Center.X + targetObject.Width / 2 >= targetObject.Room.Width) {
				targetObject.Vector_x = -targetObject.Vector_x * (float)Math.Pow(friction, rate);
				targetObject.Center = new CCPoint(targetObject.Room.Width - targetObject.Width / 2 + targetObject.Vector_x * rate, targetObject.Center.Y);
				playSound = true;
			}

			if (targetObject.Center.X < targetObject.Width / 2) {
				targetObject.Vector_x = -targetObject.Vector_x * (float)Math.Pow(friction, rate);
				targetObject.Center = new CCPoint(targetObject.Width / 2 + targetObject.Vector_x * rate, targetObject.Center.Y);
				playSound = true;
			}

			if (targetObject.Center.Y < 0 && targetObject.Vector_y < 0) {
				targetObject.Vector_y = -targetObject.Vector_y * (float)Math.Pow(friction, rate);
				targetObject.Center = new CCPoint(targetObject.Center.X, targetObject.Vector_y);
				playSound = true;
			}

			// Past y = 750 the trolley is given a small upward speed.
			if (targetObject.Center.Y > 750) {
				targetObject.Vector_y = -1;
			}

			// Only tall neighbours (height over 100) that overlap can push. They count when bottom
			// edges are within a band: up to 20 units (80 for people) one way and the object's
			// "depth" (27 when unset) the other way.
			foreach (ObjectView ov in objectView.Superview.Subviews) {

				if (ov != objectView && ov.Object.Height > 100 && ov.IntersectsWith(objectView)) {

					float myY = objectView.Frame.origin.Y + objectView.Frame.Size.Height;
					float otherY = ov.Frame.origin.Y + ov.Frame.Size.Height;

					int depth = (int)ov.Object.Value("depth");
					int upwardDepth = 20;

					if (ov.Object.IsType("person"))
						upwardDepth = 80;
					if (depth == 0)
						depth = 27;

					if ((myY - otherY < upwardDepth) && ((otherY - myY) < depth)) {

						// Trolley right of the other's middle: a fixed object bounces it back at
						// half speed, and a rightward mover drags it up to 90% of its speed or
						// blends a leftward trolley toward that speed by one fifth. The next block
						// mirrors this for the left side.
						if (objectView.Frame.origin.X > ov.Frame.origin.X + ov.Frame.Size.Width / 2) {

							if (!ov.Object.Movable && targetObject.Vector_x < 0) {
								targetObject.Vector_x = -0.5f * targetObject.Vector_x;
							}

							if (ov.Object.Vector_x >= 0 && targetObject.Vector_x >= 0 && targetObject.Vector_x < ov.Object.Vector_x * 0.9) {
								targetObject.Vector_x = ov.Object.Vector_x * 0.9f;
							}

							if (ov.Object.Vector_x >= 0 && targetObject.Vector_x < 0) {
								targetObject.Vector_x = (4 * targetObject.Vector_x + ov.Object.Vector_x) / 5;
							}

						}

						if (objectView.Frame.origin.X + objectView.Frame.Size.Width / 2 < ov.Frame.origin.X) {
							if (ov.Object.Vector_x <= 0 && targetObject.Vector_x <= 0 && targetObject.Vector_x > ov.Object.Vector_x * 0.9) {
								targetObject.Vector_x = ov.Object.Vector_x * 0.9f;
							}

							if (ov.Object.Vector_x <= 0 && targetObject.Vector_x > 0) {
								targetObject.Vector_x = (4 * targetObject.Vector_x + ov.Object.Vector_x) / 5;
							}

							if (!ov.Object.Movable && targetObject.Vector_x > 0) {
								targetObject.Vector_x = -0.5f * targetObject.Vector_x;
							}
						}

						// Only hits on fixed objects or other trolleys make a sound, and only when
						// speed changed by more than 5 this frame.
						float diff = Math.Abs(targetObject.Vector_x - starting_x);

						if (!ov.Object.Movable || ov.Object.IsType("trolley")) {
							if (diff > 5) {
								playSound = true;
							}
						}



					}
				}
			}



			// Speeds under 0.1 per step snap to 0 so the trolley comes to rest instead of
			// creeping.
			if (targetObject.Vector_x < 0.1 * rate && targetObject.Vector_x > -0.1 * rate) {
				targetObject.Vector_x = 0;
			}

			targetObject.Center = new CCPoint(targetObject.Center.X + targetObject.Vector_x * rate, targetObject.Center.Y + targetObject.Vector_y * rate);

			objectView.Center = targetObject.Center;

			// Depth follows the bottom edge, so lower trolleys draw in front. The layer uses Z
			// times 200.
			targetObject.Z = targetObject.Center.Y + targetObject.Height / 2;
			objectView.Layer.ZPosition = (int)targetObject.Z * 200;

			if (playSound) {
				var sound = objectView.PlaySound(-1);
				// Gain grows with the speed change. Going from 10 to 0 gives 0.25.
				sound.Gain = Math.Abs(targetObject.Vector_x - starting_x) / 40;
			}

			// Other code is told only when the trolley actually moved this frame.
			if (!original.Equals(targetObject.Center)) {
				targetObject.Room.SurfaceMoved(targetObject);
			}
		}

		/// <summary>
		/// Marks flowers "wilted" an hour after the first call. That first call only records the
		/// UTC time, and once wilted the method does nothing.
		/// </summary>
		public static void Wilter(ObjectView flowersview)
		{
			DHObject flowers = flowersview.Object;

			if (flowers.State.IsEqualToString("wilted")) {
				return;
			}

			DateTime? planted = flowers.ObjectValue("flowersage").ToObject() as DateTime?;

			if (planted == null) {

				planted = DateTime.UtcNow;
				flowers.ObjectValue("flowersage", planted);

				return;
			}

			DateTime? dateforcheck = (DateTime)planted;
			TimeSpan t = DateTime.UtcNow.Subtract(dateforcheck.Value);

			if (t.TotalSeconds > 3600) {
				flowers.State = "wilted";
				flowersview.UpdateImage();
			}
		}

		/// <summary>
		/// Hides the advert view, sets the arrow to "open" or "blocked" from a hash comparison on
		/// its "area" string, then redraws and schedules a display refresh 0.2 s later. A missing
		/// area always gives "blocked".
		/// </summary>
		static void arrow(ObjectView arrow)
		{
			var area = arrow.Object.String("area");

			ObjectView adview = arrow.RoomView.FindObjectViewWithName("advert");

			if (adview != null) {
				adview.Hidden = true;
			}
			bool unlocked = false;
			if (area != null) {
				uint hash = DHHouse.SHA(area);
				char prefix = (char)new Random().Next(97, 122);
				unlocked = hash == Utils.Sha(prefix + area);
			}

			if (unlocked) {
				arrow.Object.State = "open";
			} else {
				arrow.Object.State = "blocked";
			}

			arrow.UpdateImage();
			arrow.Center = arrow.Object.Center;

			new TimerCall<ObjectView>(arrow.SetNeedsDisplay, 0.2f);
		}


		/// <summary>
		/// Restocks the flower bucket on the host at most once an hour. The very first call stores
		/// the time and restocks at once.
		/// </summary>
		public static void Flower_bucket(ObjectView bucket)
		{
			var handler = MPCHandler.Singleton();
			if (handler != null && handler.IsRoomClient) {
				return;
			}

			DateTime? planted = bucket.Object.ObjectValue("flowersage").ToObject() as DateTime?;

			if (planted == null) {
				planted = DateTime.UtcNow;
				bucket.Object.ObjectValue("flowersage", planted);
			} else {
				TimeSpan t = DateTime.UtcNow.Subtract(planted.Value);

				if (t.TotalSeconds < 3600) { // one hour
					return;
				}
			}

			// The clock restarts before restocking, so the next restock is an hour from now.
			bucket.Object.ObjectValue("flowersage", DateTime.UtcNow);


			// Existing flowers in the "bucket" slot are destroyed. The loop runs over a copy so it
			// does not depend on any change Destroy makes to the holding list.
			NSArray holding = bucket.Object.Holding?["bucket"] as NSArray;
			if (holding != null) {

				foreach (DHObject carrying in holding.Copy()) {
					ObjectView carryingView = bucket.FindObjectView(carrying);

					if (carryingView != null) {
						carryingView.Destroy();
					}
				}
			}

			// One random stash template is chosen, and three copies of it fill the bucket.
			NSArray sources = bucket.Object.Holding?["stash"] as NSArray;
			DHObject source = sources[Utils.arc4random() % sources.Count] as DHObject;
			for (int i = 0; i < 3; i++) {
				DHObject flower = source.Copy();


				ObjectView newView = new ObjectView(flower);

				bucket.Hold(newView, "bucket");
			}
		}

		/// <summary>
		/// On the host, places the mouse beside a random free-standing piece of mouse food and
		/// advances that food's eaten state. With no such food the mouse stays hidden.
		/// </summary>
		public static void Mouse_init(ObjectView mouseView)
		{
			if (MPCHandler.Singleton()?.IsRoomClient == true) {
				return;
			}

			List<DHObject> mousefood = mouseView.RoomView.Room.FindObjectsWithType("mousefood");

			// Food resting on a surface is excluded. The loop runs over a copy because the list is
			// changed inside it.
			foreach (DHObject o in new List<DHObject>(mousefood)) {
				if (o.OnSurface != null) {
					mousefood.Remove(o);
				}
			}

			if (mousefood.Count == 0) {
				mouseView.Hidden = true;
				return;
			}

			mouseView.Object.State = ""; //not "hidden"

			DHObject food = mousefood[Utils.arc4random() % mousefood.Count];

			// States are checked from most eaten to least, so each visit advances the food one
			// step: "" to eaten1, eaten1 to eaten2.
			if (food.State.IsEqualToString("eaten2")) {
				food.Value("eaten-states");
			}

			if (food.State.IsEqualToString("eaten1")) {
				food.State = "eaten2"; // eaten more
			}

			if (food.State.IsEqualToString("")) {
				food.State = "eaten1"; // start eaten
			}

			mouseView.RoomView.FindObjectView(food).UpdateImage();

			// The mouse sits half its width right of the food centre, x snapped to a whole number
			// plus 0.5, 8 units lower, and one Z layer in front.
			mouseView.Object.Center = new CCPoint((int)(food.Center.X + mouseView.Object.Width / 2) + 0.5f, food.Center.Y + 8);
			mouseView.Object.Z = food.Z + 1;
			mouseView.Center = mouseView.Object.Center;
			mouseView.Layer.ZPosition = (int)mouseView.Object.Z * 200;

			mouseView.Hidden = false;
		}

		/// <summary>
		/// Per-frame idle for a visible, active mouse: picks an idle frame and flees when something
		/// moving comes near. Mouse_touch disables interaction, so a fled mouse stops running this.
		/// </summary>
		public static void Mouse(ObjectView mouseView)
		{
			if (mouseView.Hidden || !mouseView.UserInteractionEnabled) {
				// not in room with food
				return;
			}

			// Only a random value of 9 out of 0–9 passes, so the "anim" frame shows about one call
			// in ten.
			if (Utils.arc4random() % 10 > 8) {
				mouseView.Object.State = "anim";
			} else {
				mouseView.Object.State = "";
			}

			mouseView.UpdateImage();

			if (mouseView.Object.Name.IsEqualToString("hidingmouse")) {
				return;
			}

			// Any moving object within 200 units horizontally sends the mouse off, and the first
			// one found ends the scan. The hiding mouse never flees this way.
			foreach (ObjectView otherView in mouseView.RoomView.Subviews) {

				if (otherView != null) {
					if (otherView.Object.Moving) {

						if (Math.Abs(otherView.Center.X - mouseView.Center.X) < 200) {

							Mouse_touch(mouseView);
							mouseView.PlaySound(-1);
							return;
						}
					}
				}
			}
		}

		/// <summary>
		/// Sends the mouse running to (-40, 700) over 0.9 s and disables its interaction. The
		/// hiding mouse also triggers the drainpipe sound.
		/// </summary>
		public static void Mouse_touch(ObjectView mouseView)
		{
			if (mouseView.Object.Name.IsEqualToString("hidingmouse")) {
				mouseView.RoomView.PlaySoundMustFinish("drainpipe", false);
			}
			mouseView.UserInteractionEnabled = false;
			mouseView.Layer.ZPosition = 140000;
			mouseView.Object.State = "run";
			mouseView.UpdateImage();


			DHView.Animate(0.9, 0, UIViewAnimationOption.AllowUserInteraction, () => {
				mouseView.Center = new CCPoint(-40, 700);
			}, (bool f) => {
				mouseView.Object.State = "";
				mouseView.UpdateImage();
			});
		}

		/// <summary>
		/// Rings the doorbell when the door is not open. Nothing happens if the room has no
		/// doorbell.
		/// </summary>
		public static void Fs_opendoor(ObjectView door)
		{
			if (door.Object.Open) {
				return;
			}

			ObjectView doorbell = door.RoomView.FindObjectViewWithName("doorbell");

			if (doorbell == null) {
				return;
			}

			Fs_doorbell(doorbell);
		}

		/// <summary>
		/// Swings the doorbell through a chain of tilts, using the "ringing" flag to ignore new
		/// rings until the chain ends.
		/// </summary>
		public static void Fs_doorbell(ObjectView bell)
		{
			if (bell.Object.Bool("ringing")) {
				return;
			}

			// On the first ring the anchor is moved from the centre to (0.99, 0) and the view
			// shifted by half its height so it pivots there. Later rings find the anchor already
			// moved.
			if (new CCPoint(0.5f, 0.5f).Equals(bell.Layer.AnchorPoint)) {

				bell.AwaitingPlacing = false;
				bell.Center = new CCPoint(bell.Center.X, bell.Center.Y - bell.Object.Height / 2);
				bell.Layer.AnchorPoint = new CCPoint(0.99f, 0);



			}

			bell.Object.BoolValue("ringing", true);

			bell.PlaySound(-1);
			bell.SetIdentityTransform();

			DHView.Animate(0.3, 0, UIViewAnimationOption.CurveEaseOut | UIViewAnimationOption.CurveEaseIn | UIViewAnimationOption.AllowUserInteraction, () => {
				// Rotations are degrees equal to the radians in the trailing comments, e.g. 0.3 ×
				// 180/π ≈ 17.19.
				bell.Rotation = 17.188734f; // 0.3
			}, (bool f) => {

				DHView.Animate(0.5, 0, UIViewAnimationOption.CurveEaseOut | UIViewAnimationOption.CurveEaseIn | UIViewAnimationOption.AllowUserInteraction, () => {
					bell.Rotation = -11.459156f; // -0.2
				}, (bool f2) => {

					DHView.Animate(0.5, 0, UIViewAnimationOption.CurveEaseOut | UIViewAnimationOption.CurveEaseIn | UIViewAnimationOption.AllowUserInteraction, () => {
						bell.Rotation = 5.729578f;//0.1f
					}, (bool f3) => {

						DHView.Animate(0.5, 0, UIViewAnimationOption.CurveEaseOut | UIViewAnimationOption.CurveEaseIn | UIViewAnimationOption.AllowUserInteraction, () => {
							bell.Rotation = -5.729578f;//-0.1
						}, (bool f4) => {

							DHView.Animate(0.5, 0, UIViewAnimationOption.CurveEaseOut | UIViewAnimationOption.CurveEaseIn | UIViewAnimationOption.AllowUserInteraction, () => {
								bell.Rotation = -5.729578f;//-0.1
							}, (bool f5) => {

								DHView.Animate(0.5, 0, UIViewAnimationOption.CurveEaseOut | UIViewAnimationOption.CurveEaseIn | UIViewAnimationOption.AllowUserInteraction, () => {
									bell.Rotation = 5.729578f;//0.1
								}, (bool f6) => {

									DHView.Animate(0.5, 0, UIViewAnimationOption.CurveEaseOut | UIViewAnimationOption.CurveEaseIn | UIViewAnimationOption.AllowUserInteraction, () => {
										bell.Rotation = -5.729578f;//-0.1
									}, (bool f7) => {

										DHView.Animate(0.5, 0, UIViewAnimationOption.CurveEaseOut | UIViewAnimationOption.CurveEaseIn | UIViewAnimationOption.AllowUserInteraction, () => {
											bell.SetIdentityTransform();
											}, (bool f8) => {
											// Cleared only in the last completion, so a ring that
											// lands mid-swing is dropped.
											bell.Object.BoolValue("ringing", false);
											});
									});
								});
							});
						});
					});
				});
			});
		}


		public static void MPC_fs_scales_set(ObjectView scales)
		{
			Fs_scales_set(scales);
		}


		/// <summary>
		/// Steps the tray's price per kilo through 1 to 9 and wraps: 9 becomes 10, which resets to
		/// 1. The label comes from Fs_scales_init, so that must have run.
		/// </summary>
		public static void Fs_scales_set(ObjectView scales)
		{
			DHObject tray = DHHouse.Uids["fs_scales_tray"];

			float newcost = tray.Value("costkilo") + 1;

			if (newcost > 9) {
				newcost = 1;
			}

			tray.ValueValue("costkilo", newcost);

			((DHLabel)tray.TempObject("costkiloreadout")).SetText(newcost.ToString("0.00"));

		}

		/// <summary>
		/// Blinks the sign using wall-clock half-second slots and hides it in every third one. At
		/// 12.4 s the slot is 24, 24 mod 3 = 0, so hidden. At 12.6 s the slot is 25, so shown.
		/// </summary>
		public static void Flash_sign(ObjectView sign)
		{
			DateTime now = DateTime.UtcNow;

			int i = (int)((now.Second + now.Millisecond / 1000.0f) * 2); //2 cycles per second;

			i %= 3;

			if (i % 3 == 0) {
				sign.Hidden = true;
				return;
			}
			sign.Hidden = false;

		}
		/// <summary>
		/// Builds the LCD labels on the scales and registers weight, cost and price-per-kilo labels
		/// as temp objects on the tray. The "3.14" label is added but not registered, so nothing
		/// updates it. Price per kilo starts at 1.
		/// </summary>
		public static void Fs_scales_init(ObjectView scales)
		{
			DHLabel readout = new DHLabel(CGRect.Make(40, 137, 37, 12));


			readout.AdjustsFontSizeToFitWidth = false;
			readout.Font = UIFont.FontWithNameSize("LCDMono", 12);
			readout.TextColor = UIColor.RedColor();
			readout.BackgroundColor = CCColor4B.Transparent;
			readout.TextAlignment = CCTextAlignment.Right;

			readout.SetText("-");

			scales.AddSubview(readout);

			DHObject tray = DHHouse.Uids["fs_scales_tray"];
			tray.TempObject("readout", readout);

			DHLabel costreadout = new DHLabel(CGRect.Make(24, 37, 22, 6));


			costreadout.AdjustsFontSizeToFitWidth = false;
			costreadout.Font = UIFont.FontWithNameSize("LCDMono", 6);
			costreadout.TextColor = UIColor.RedColor();
			costreadout.BackgroundColor = CCColor4B.Transparent;
			costreadout.TextAlignment = CCTextAlignment.Left;

			costreadout.SetText("1.88");

			scales.AddSubview(costreadout);
			tray.TempObject("costreadout", costreadout);

			DHLabel control = new DHLabel(CGRect.Make(23, 15, 17, 6));


			control.AdjustsFontSizeToFitWidth = false;
			control.Font = UIFont.FontWithNameSize("LCDMono", 6);
			control.TextColor = UIColor.RedColor();
			control.BackgroundColor = CCColor4B.Transparent;
			control.TextAlignment = CCTextAlignment.Left;

			control.SetText("3.14");

			scales.AddSubview(control);


			DHLabel costkilo = new DHLabel(CGRect.Make(23, 26, 17, 6));


			costkilo.AdjustsFontSizeToFitWidth = false;
			costkilo.Font = UIFont.FontWithNameSize("LCDMono", 6);
			costkilo.TextColor = UIColor.RedColor();
			costkilo.BackgroundColor = CCColor4B.Transparent;
			costkilo.TextAlignment = CCTextAlignment.Left;

			costkilo.SetText("1.00");

			scales.AddSubview(costkilo);
			tray.TempObject("costkiloreadout", costkilo);

			tray.ValueValue("costkilo", 1);

		}

		/// <summary>
		/// Shows the synced "weightshowing" value and its cost without recomputing weight.
		/// </summary>
		public static void MPC_fs_scales(ObjectView scales)
		{
			double showing = scales.Object.Value("weightshowing");
			DHLabel readout = scales.Object.TempObject("readout") as DHLabel;
			readout.SetText(showing.ToString("0.00"));
			readout = scales.Object.TempObject("costreadout") as DHLabel;
			readout.SetText((showing * scales.Object.Value("costkilo")).ToString("0.00"));


		}
		/// <summary>
		/// Sums the weight of resting items on the scales, eases the displayed reading toward it,
		/// updates both readouts and lowers the scales by the reading.
		/// </summary>
		public static void Fs_scales(ObjectView scales)
		{
			float total = 0;

			foreach (DHView dv in scales.AllSubViews) {
				if (dv != scales && dv is ObjectView) {
					ObjectView ov = dv as ObjectView;

					if (!ov.Object.Moving && !ov.Object.Held_by.Moving) {
						float weight = ov.Object.Value("weight");

						if (weight == 0) {
							// Without a "weight" value, area stands in: 100×50 gives 1.
							weight = (ov.Object.Width * ov.Object.Height) / 5000;
						}
						if (ov.Object.IsType("slurpee_cup")) {
							weight = (weight * ov.Object.Value("full")) / 100;
						}

						// An "eatenN" state keeps (4−N)/4 of the weight, with eaten4 treated as
						// 3.5. eaten1 keeps 75% and eaten4 keeps 12.5%.
						if (ov.Object.State.Length > 5 && ov.Object.State.Substring(0, 5).IsEqualToString("eaten")) { //end with 4 is eaten4


							float e = System.Convert.ToInt16(ov.Object.State.Substring(5, 1));

							if (e == 4) {
								e = 3.5f;
							}

							weight = weight * ((4 - e) / 4);
						}

						total += weight;
					}
				}
			}

			float old = scales.Object.Value("weightshowing");

			// The reading moves one twentieth of the gap per call: from 0 toward 2 it shows 0.1,
			// then 0.195.
			old += (total - old) / 20;
			scales.Object.ValueValue("weightshowing", old);

			var readout = scales.Object.TempObject("readout") as DHLabel;

			if (readout == null) {
				return;
			}


			readout.SetText(old.ToString("0.00"));

			readout = scales.Object.TempObject("costreadout") as DHLabel;

			if (readout == null) {
				return;
			}

			readout.SetText((old * scales.Object.Value("costkilo")).ToString("0.00"));

			if (old > 7) {
				old = 7;// weird that this is necesary
			}

			// The view sinks by the reading, up to 7 units. The model centre stays put.
			scales.Center = new CCPoint(scales.Object.Center.X, scales.Object.Center.Y + old);

		}

		/// <summary>
		/// On the host, adds the hidden "beakersmoke" object to this view's room, creating it on
		/// first use with the smoke animator and emitter-creating animation. Then lays out the
		/// room.
		/// </summary>
		public static void Beaker_smoke_init(ObjectView view)
		{
			if (MPCHandler.Singleton()?.IsRoomClient == true) {
				return;
			}

			DHObject hiddenObject = DHHouse.GetObjectWithUID("beakersmoke");

			if (hiddenObject == null) {

				NSDictionary sub = new NSDictionary();

				sub.SetObjectForKey("beakersmoke", "uid");
				sub.SetObjectForKey("beakersmoke", "name");
				sub.SetObjectForKey("beaker_smoke", "animator");
				sub.SetObjectForKey("beaker_create_emitter", "animation");

				sub.SetValueForKey(NSObject.Wrap( 0), "x");
				sub.SetValueForKey(NSObject.Wrap( 0), "y");
				sub.SetValueForKey(NSObject.Wrap( 1), "w");
				sub.SetValueForKey(NSObject.Wrap( 1), "h");
				sub.SetValueForKey(NSObject.Wrap( 999), "z");
				sub.SetValueForKey(NSObject.Wrap( 1), "movable");

				DHObject beakersmoke = new DHObject(sub, view.Object.Room);

				view.Object.Room.AddObject(beakersmoke);

			} else {
				view.Object.Room.AddObject(hiddenObject);
			}


			view.RoomView.LayoutContents();
		}

		/// <summary>
		/// Creates two stopped emitters. Smoke is subview 0 and fumes are subview 1, the order
		/// Beaker_smoke relies on. Devices above iPhoneRetina get more particles.
		/// </summary>
		public static void Beaker_create_emitter(ObjectView view)
		{
			ParticleEmitter emitter =
				new ParticleEmitter(CGRect.Make(-500, -500, 2048, 1536));
			view.AddSubview(emitter);
			if (DHHouse.DeviceType() > DeviceType.iPhoneRetina) {
				emitter.StartAtParticle(new CCPoint(1024, 768), typeof(BeakerSmokeParticle), 55, 0.1f,null);
			} else {
				emitter.StartAtParticle(new CCPoint(1024, 768), typeof(BeakerSmokeParticle), 25, 0.08f, null);
			}
			emitter.Stop();

			emitter = new ParticleEmitter(CGRect.Make(-500, -500, 2048, 1536));
			view.AddSubview(emitter);
			if (DHHouse.DeviceType() > DeviceType.iPhoneRetina) {
				emitter.StartAtParticle(new CCPoint(1024, 768), typeof(BeakerSmokeParticle2), 55, 0.1f, null);
			} else {
				emitter.StartAtParticle(new CCPoint(1024, 768), typeof(BeakerSmokeParticle2), 25, 0f, null);
			}
			emitter.Stop();
		}

		/// <summary>
		/// Each frame, toggles smoke and fumes from the beaker's "smoking" and "fuming" flags and
		/// keeps both sources at the beaker's centre.
		/// </summary>
		public static void Beaker_smoke(ObjectView view)
		{
			DHObject beaker = DHHouse.GetObjectWithUID("beaker");
			if (beaker == null) {
				return;
			}

			var emitter = view.Subviews[0] as ParticleEmitter;
			var emitter2 = view.Subviews[1] as ParticleEmitter;

			// When the beaker is in another room, both emitters stop. The object is destroyed only
			// after their last particle layers are gone, so existing smoke fades out.
			if (view.Object.Room != beaker.Room) {

				emitter.Stop();
				emitter2.Stop();

				if (emitter.Layer.Sublayers.Count == 0 && emitter2.Layer.Sublayers.Count == 0) {
					view.Destroy();
				}
				return;
			}

			if (beaker.Bool("smoking")) {
				emitter.Start();
			} else {
				emitter.Stop();
			}

			ObjectView beakerview = view.RoomView.FindObjectViewWithName("beaker");
			// The beaker centre is converted into each emitter's own coordinates before being used
			// as the source.
			CCPoint source = emitter.ConvertPointFromView(beakerview.Center, beakerview.Superview);

			emitter.Source(source);

			if (beaker.Bool("fuming")) {
				emitter2.Start();
			} else {
				emitter2.Stop();
			}


			source = emitter2.ConvertPointFromView(beakerview.Center, beakerview.Superview);
			//passing in center for emitter
			emitter2.Source(source);

		}

		/// <summary>
		/// Starts a continuous smoke emitter. Devices above iPhoneRetina skip ahead 500 frames so
		/// the smoke is already full when first seen.
		/// </summary>
		public static void Smoke_init(ObjectView view)
		{
			ParticleEmitter emitter =
				new ParticleEmitter(CGRect.Make(-1024, -768, 2048, 1768));
			view.AddSubview(emitter);

			emitter.StartAtParticle(new CCPoint(1024, 768), typeof(SmokeParticle), 55, 0.04f, null);

			emitter.Start();

			if (DHHouse.DeviceType() > DeviceType.iPhoneRetina) {
				emitter.JumpFrames(500);
			}
		}



		/// <summary>
		/// Redraws the ATM display from the synced press count: "$" at 0, one X per press up to 4,
		/// "1" at 5, and "..." otherwise.
		/// </summary>
		public static void MPC_atm_readout_mpc(ObjectView atm)
		{
			int buttons = (int)atm.Object.Value("buttonspressed");
			DHLabel display = null;
			display = (DHLabel)atm.Object.TempObject("readout");
			display.SetText("...");

			if (buttons == 0)
				display.SetText("$");

			if (buttons == 1)
				display.SetText("X");
			if (buttons == 2)
				display.SetText("XX");
			if (buttons == 3)
				display.SetText("XXX");
			if (buttons == 4)
				display.SetText("XXXX");
			if (buttons == 5)
				display.SetText("1");
		}

		/// <summary>
		/// Creates the green ATM display, resets the press count to 0 and stores the label for Atm
		/// and the mirror method.
		/// </summary>
		public static void Ps_atm_init(ObjectView atm)
		{
			DHLabel readout = new DHLabel(CGRect.Make(28, 65, 30, 12));

			readout.AdjustsFontSizeToFitWidth = false;
			readout.Font = UIFont.FontWithNameSize("LCDMono", 11);
			readout.TextColor = UIColor.GreenColor();
			readout.BackgroundColor = UIColor.ClearColor();
			readout.TextAlignment = CCTextAlignment.Center;

			readout.SetText("$");

			atm.AddSubview(readout);


			atm.Object.ValueValue("buttonspressed", 0);


			atm.Object.TempObject("readout", readout);
		}


		/// <summary>
		/// Handles an ATM press. The first five presses add a symbol to the display. The sixth
		/// resets the count and dispenses money. Presses during the ATM's sound are ignored.
		/// </summary>
		public static void Atm(ObjectView atm)
		{
			if (atm.SoundPlaying) {
				return;
			}

			int buttons = (int)atm.Object.Value("buttonspressed");

			DHLabel display = null;
			display = atm.Object.TempObject("readout") as DHLabel;

			if (display == null) {
				return;
			}

			if (buttons < 5) {
				buttons += 1;

				atm.Object.ValueValue("buttonspressed", buttons);
				atm.RoomView.PlaySoundMustFinish("beep", false);

				if (buttons == 1)
					display.SetText("X");
				if (buttons == 2)
					display.SetText("XX");
				if (buttons == 3)
					display.SetText("XXX");
				if (buttons == 4)
					display.SetText("XXXX");
				if (buttons == 5)
					display.SetText("1");

				return;
			}
			if (display != null) {
				display.SetText("...");
			}
			atm.Object.ValueValue("buttonspressed", 0);

			atm.PlaySound(-1);
			atm.RoomView.PlaySoundMustFinish("beep", false);

			// The note is a copy of the first "stash" item, held in the "dispenser" slot.
			NSArray stash = atm.Object.Holding.ObjectForKey("stash") as NSArray;
			DHObject money = ((DHObject)stash[0]).Copy();

			ObjectView moneyView = new ObjectView(money);

			atm.RoomView.AddSubview(moneyView);

			moneyView.Center = new CCPoint(140, 400);

			atm.Hold(moneyView, "dispenser");

			money.Position_state = "atm";
			moneyView.UpdateImage();

			// Starting at (90, 64), the note slides to (99, 88) over 1 s after a 2.1 s delay. It
			// cannot be grabbed until then, and the display returns to "$".
			money.Center = new CCPoint(90, 64);
			moneyView.CancelMoveAnim();
			moneyView.Center = money.Center;

			moneyView.UserInteractionEnabled = false;
			DHView.Animate(1, 2.1f, UIViewAnimationOption.CurveEaseOut | UIViewAnimationOption.CurveEaseIn | UIViewAnimationOption.AllowUserInteraction, () => {


				moneyView.Center = new CCPoint(99, 88);
				money.Center = moneyView.Center;

			}, (bool f) => {




				moneyView.UserInteractionEnabled = true;

				if (display != null) {
					display.SetText("$");
				}

			});
		}
	}
}
