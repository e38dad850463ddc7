/*
 * Per-tick behaviour routines for room objects, each taking an ObjectView and reading or writing
 * keyed values on its Object. Newdog runs a dog state machine whose only memory is those values
 * (excited, wet, bothered, nextstate, mission and several timestamps); it picks a pose string in
 * Position_state, sets the horizontal vector, then applies Gravity and refreshes the image.
 * Rain_init builds the weather overlay once and caches its rain and snow emitters under temp keys
 * "e" and "s". Rain relies on that: it casts the first subview to the gloom polygon, fades the
 * overlay, swaps the background sound and wets people. Other routines show bowl contents, scale a
 * glass's fill layer, prune duplicate objects and lay out a lift cabin, retrying by timer until
 * the floor view exists.
 */
using CocosSharp;
using System;
using System.Linq;
using Claunia.PropertyList;
using ExtensionMethods;



namespace BriroVia
{
	partial class Animations
	{

		/// <summary>
		/// Runs once per tick. The early returns (shaking dry, holding a woof pose, being moved)
		/// skip the rest of the pose logic for that tick.
		/// </summary>
		public static void Newdog(ObjectView dog)
		{
			var house = DHHouse.SharedDHHouse();

			// Ticks are 100 ns, so dividing by 10^7 gives seconds, and dt becomes the fraction of
			// the current second. Taking the parity of (int)(dt*n) then flips every 1/n s; for
			// example dt*12 alternates every 1/12 s.
			double dt = (DateTime.UtcNow.Ticks / 10000000.0);
			dt -= Math.Floor (dt);

            // Captured before any movement so a trapped dog can be put back after Gravity.
            var oldpos = dog.Object.Center;
			// In a room flagged "outside" excitement is pinned at 100; elsewhere it falls by one
			// per tick until it reaches 0.
			bool safe = dog.Object.Room.Values.ObjectForKey ("outside").BoolValue();
			if (safe) {
				dog.Object.ValueValue ("excited", 100);
			}
			int excited = (int)dog.Object.Value ("excited");
			if (excited > 0)
				dog.Object.ValueValue ("excited", excited - 1);

			float wet = dog.Object.Value ("wet");

			// A free, still dog with wetness between 11 and 86 shakes, losing 0.5 per tick. For
			// example, wet 50 takes 78 ticks to reach 11. The shakedry flag lets the pose be
			// cleared once shaking ends.
			if (!dog.Object.Held && !dog.Object.Moving && wet < 86 && wet > 11) {
				float soap = dog.Object.Value ("soap");
				if (((int)(dt * 12)) % 2 > 0) {
					dog.Object.Position_state = "eating";
				} else {
					dog.Object.Position_state = "eating2";
				}
				dog.UpdateImage ();
				dog.Object.ValueValue ("wet", wet - 0.5);
				dog.Object.BoolValue ("shakedry", true);

				// Soap is only reduced while it is above 5.
				if (soap > 5) {
					dog.Object.ValueValue ("soap", soap - 1);
				}

				Gravity (dog);
				return;
			} else {
				// Idle logic later casts lastmoved to DateTime, so it is filled in before it can
				// be read.
				if (dog.Object.ObjectValue ("lastmoved").ToObject() == null) {
					dog.Object.ObjectValue ("lastmoved", new NSDate (DateTime.UtcNow));
				}
			}
			if (dog.Object.Bool ("shakedry")) {
				dog.Object.BoolValue ("shakedry", false);
				dog.Object.Position_state = "";
			}
			// bothered decays by one per tick; its value b later raises the chance of barking.
			int b = (int)dog.Object.Value ("bothered");
			if (b > 0) {
				dog.Object.ValueValue ("bothered", b - 1);
			}
			if (dog.Object.Position_state.IsEqualToString("wag")) {
				dog.Object.Position_state = "";
			}
			// A woof pose is held for 0.3 s after wooftime. The return also skips Gravity and the
			// image update.
			if (dog.Object.Position_state.Contains ("woof")) {
				if ((DateTime.UtcNow.Subtract ((DateTime)dog.Object.ObjectValue ("wooftime").ToObject())).TotalSeconds < 0.3) {
					return;
				}
			}
			if (!dog.Object.Moving && dog.Object.Position_state.Contains ("moving")) {
				dog.Object.Position_state = "";
			}
			// Held by anything other than a person or a "pet sleep" holder forces a sitting pose.
			if (dog.Object.Held && !dog.Object.Held_by.IsType ("person") && !dog.Object.Held_by.IsType ("pet sleep") && !dog.Object.Position_state.Contains ("sitting")) {
				dog.Object.Position_state = "sitting";
			}
			// Collapses any sitting variant (sitting2-, sittingwoof-) back to the base pose for
			// its side, so the alternation near the end starts from a known state.
			if (dog.Object.Position_state.Contains ("sitting")) {
				if (dog.Object.Position_state.Contains ("left")) {
					dog.Object.Position_state = "sitting-left";
				} else {
					dog.Object.Position_state = "sitting-right";
				}
			}
			if (!dog.Object.Held) {
				dog.Layer.ZPosition -= 100;
			}
			// While moving, any pending plan is dropped and lastmoved is refreshed, so the
			// 2-second idle timer restarts once the dog stops.
			if (dog.Object.Moving) {
				dog.Object.ObjectValue ("lastmoved", new NSDate (DateTime.UtcNow));
				
				dog.Object.StringValue ("nextstate", "");
				dog.Object.StringValue ("mission", "");

				// Below y 560 a walk pose becomes "moving". At or above it, walk and moving poses
				// alternate walk/walk2 every 80 units of x.
				if (dog.Center.Y < 560) {
					if (dog.Object.Position_state.Contains ("walk")) {
						dog.Object.Position_state = "moving";
					}
				} else if (dog.Object.Position_state.Contains ("walk") || dog.Object.Position_state.Contains("moving")) {
					dog.Object.Position_state = ((int)(dog.Center.X / 80)) % 2 == 0 ? "walk2" : "walk";
				}
				// Facing only changes when horizontal speed exceeds 4 either way, so slow drift
				// keeps the current facing.
				if (dog.Object.Vector_x < -4) {
					dog.Object.BoolValue ("faceleft", true);
				} else if (dog.Object.Vector_x > 4) {
					dog.Object.BoolValue ("faceleft", false);
				}
				if (dog.Object.Bool ("faceleft")) {
					dog.Object.State = ("left-");
				} else {
					dog.Object.State = ("right-");
				}

				dog.UpdateImage ();
				return;
			} else {
				if (dog.Object.String ("mission").IsEqualToString ("findfood")) {
					// A findfood mission is abandoned 5 s after missiontime.
					if ((DateTime.UtcNow.Subtract ((DateTime)dog.Object.ObjectValue ("missiontime").ToObject())).TotalSeconds > 5) {
						dog.Object.StringValue ("nextstate", "");
						dog.Object.StringValue ("mission", "");
						dog.Object.Position_state = "";
					}
				}

				if ((dog.Object.String ("nextstate"))?.Length > 0) {
					// The as-cast yields null when no time is stored, and comparing null with a
					// DateTime is false, so nextstate waits until a time exists and has passed.
					DateTime? time = dog.Object.ObjectValue ("nextstatetime").ToObject() as DateTime?;
					if (time < DateTime.UtcNow) {
						if (dog.Object.String ("nextstate").IsEqualToString("sit")) {
							dog.Object.StringValue ("nextstate", "");
							dog.Object.Position_state = "sitting-left";
						}
						// A held dog sleeps at once. A free dog during the day or outside drops
						// the plan. Otherwise it sleeps, and nextstate stays "sleep" with a new
						// deadline 3–7 s later, so the check repeats.
						if (dog.Object.String ("nextstate").IsEqualToString("sleep")) {
							if (dog.Object.Held) {
								dog.Object.Position_state = "sleep";
								dog.Object.StringValue ("nextstate", "");
							} else {
								if (DHHouse.Day | safe) {
									dog.Object.Position_state = "";
									dog.Object.StringValue ("nextstate", "");
								} else {
									dog.Object.Position_state = "sleep"; 
									dog.Object.ObjectValue ("nextstatetime", new NSDate (DateTime.UtcNow.AddSeconds (3 + Utils.arc4random () % 5)));

								}
							}
						}
						if (!dog.Object.Held && dog.Object.String ("nextstate").IsEqualToString("walk")) {
							dog.Object.StringValue ("nextstate", "");
							dog.Object.Position_state = "walk";

							// A "run" mission produces the run pose; anything else walks.
							dog.Object.Position_state = dog.Object.String ("mission").IsEqualToString("run") ? "run" : "walk";

							var food = FindFoodFor ("dogfood", dog);

							if (food != null) {
								var dogfood = food.Object;
								var foodloc = food.Superview.ConvertPointToView (food.Center, food.RoomView);
								// A point 20 units in from the front edge, on the side the dog
								// faces. For example, with centre 300, width 100 and facing left
								// it is 300 − 50 + 20 = 270.
								float dogfoodX = dog.Object.Center.X + (dog.Object.Bool ("faceleft") ? -dog.Object.Width / 2 + 20 : dog.Object.Width / 2 - 20);

								// The dog eats only when that point lies within half the food's
								// width and its Z is within 7 of the food's. The eating pose and
								// mission are set only if Interactions.Eat succeeds.
								if (Math.Abs (dogfoodX - foodloc.X) < dogfood.Width / 2 && Math.Abs (dog.Object.Z - dogfood.Z) < 7) {
									
									Utils.Log("eat doggy!!!");
									if(Interactions.Eat(dog, dog.RoomView.FindObjectView(dogfood)))
									{
										dog.Object.Position_state = "eating";
										dog.UpdateImage ();
										dog.Object.StringValue ("mission", "eating");
										dog.Object.ObjectValue ("missiontime", new NSDate (DateTime.UtcNow));
									}

									return;
								}
								float walkto = foodloc.X;
								// When the front point is already within 20 units of the food, the
								// Z test has failed, so the dog steps on 20 to 49 units in the way
								// it faces and approaches again.
								if (Math.Abs (dogfoodX - foodloc.X) < 20) {
									if (dog.Object.Bool ("faceleft")) {
										walkto = dogfoodX - 20 - Utils.arc4random () % 30;
									} else {
										walkto = dogfoodX + 20 + Utils.arc4random () % 30;
									}
								} else {
									// Otherwise the target is pulled back by half the width minus
									// 30 so the front point lands near the food. For example, food
									// at 500, dog at 300 with width 100 gives 500 − 20 = 480.
									if (walkto > dog.Object.Center.X) {
										walkto -= dog.Object.Width / 2 - 30;
									} else {
										walkto += dog.Object.Width / 2 - 30;
									}
									dog.Object.BoolValue ("faceleft", (walkto < dog.Object.Center.X));
								}
								
								dog.Object.ValueValue ("walkto", walkto);
								// Aims the dog's centre at the food's Z, less half the dog's
								// height and 5 more.
								dog.Object.ValueValue ("walktoy", dogfood.Z - dog.Object.Height / 2 - 5);
								// missiontime is set only when findfood begins, so the 5-second
								// timeout counts from the first attempt.
								if (!dog.Object.String ("mission").IsEqualToString("findfood")) {
									dog.Object.StringValue ("mission", "findfood");
									dog.Object.ObjectValue ("missiontime", new NSDate (DateTime.UtcNow));
								}
							} else {
								// With no food the dog wanders: it walks below excitement 50 and
								// runs otherwise, turns around 40% of the time and covers 50 to
								// 249 units, kept 100 units clear of either room edge.
								if (excited < 50) {
									dog.Object.StringValue ("mission", "walk");
								} else {
									dog.Object.StringValue ("mission", "run");
								}
								dog.Object.ObjectValue ("missiontime", new NSDate (DateTime.UtcNow));
								if (Utils.arc4random() % 100 < 40) {
									dog.Object.BoolValue ("faceleft", !dog.Object.Bool ("faceleft"));
								}

								float distance = Utils.arc4random() % 200 + 50;
								dog.Object.ValueValue ("walkto", dog.Object.Center.Y);
								// A walktoy of 0 turns off the vertical nudging further down,
								// because that nudging requires walktoy > 0.
								dog.Object.ValueValue ("walktoy", excited < 50 ? 0 : (Utils.arc4random() % 10 - 5));

								if (!dog.Object.Bool ("faceleft")) {
									float wc = dog.Object.Center.X + distance;
									wc = Math.Min (dog.Object.Room.Width - 100, wc);
									dog.Object.ValueValue ("walkto", wc);
								} else {
									float wc = dog.Object.Center.X - distance;
									wc = Math.Max (100, wc);
									dog.Object.ValueValue ("walkto", wc);
								}
							}
						}
					}
				} else {

					// A dog sitting left in a dog basket plans sleep 3–7 s later.
					if (dog.Object.Held && dog.Object.Held_by.IsType ("dog basket") && dog.Object.Position_state.IsEqualToString("sitting-left")) {
						dog.Object.ObjectValue ("nextstatetime", new NSDate (DateTime.UtcNow.AddSeconds (3 + Utils.arc4random () % 5)));
						dog.Object.StringValue ("nextstate", "sleep");
						dog.Object.StringValue ("mission", "sleep");
					}

					if (!dog.Object.Held) {
						// After more than 2 s idle with no pose, the next state is picked: 40% sit
						// and 60% walk by day (remainders 6–9 of 10 sit), 20% sit and 80% sleep at
						// night.
						if (dog.Object.Vector_squared == 0 && dog.Object.Position_state.IsEqualToString("")) {
							if ((DateTime.UtcNow.Subtract ((DateTime)dog.Object.ObjectValue ("lastmoved").ToObject())).TotalSeconds > 2) {
								if (DHHouse.Day) {
									if (Utils.arc4random() % 10 > 5) {
										dog.Object.StringValue ("nextstate", "sit");
									} else {
										dog.Object.StringValue ("nextstate", "walk");
									}
								} else {
									if (Utils.arc4random() % 10 > 7) {
										dog.Object.StringValue ("nextstate", "sit");
									} else {
										dog.Object.StringValue ("nextstate", "sleep");
									}
								}
								// A findfood mission acts at once, a calm dog waits 2 s plus (r %
								// 90 / 30), and an excited dog waits 0.4 s.
								if (dog.Object.String ("mission").IsEqualToString("findfood")) {
									dog.Object.ObjectValue ("nextstatetime", new NSDate (DateTime.UtcNow));
								} else if (excited < 50) {
									dog.Object.ObjectValue ("nextstatetime", new NSDate (DateTime.UtcNow.AddSeconds (2 + Utils.arc4random() % 90 / 30)));
								} else {
									dog.Object.ObjectValue ("nextstatetime", new NSDate (DateTime.UtcNow.AddSeconds (0.4)));
								}
							}
						}
						// Reached only when nextstate is empty, so a free sitting dog gets a
						// single walk deadline: 1 s when excited above 50, otherwise 3–7 s.
						if (dog.Object.Vector_squared == 0 && dog.Object.Position_state.IsEqualToString("sitting-left")) {
							dog.Object.StringValue ("nextstate", "walk");
							dog.Object.ObjectValue ("nextstatetime", excited > 50 ? new NSDate (DateTime.UtcNow.AddSeconds (1)) : new NSDate(DateTime.UtcNow.AddSeconds (3 + Utils.arc4random() % 5)));
						}
					}
					// An empty mission takes nextstate as its label, with a fresh missiontime for
					// the timeouts.
					if (dog.Object.String ("mission").IsEqualToString("")) {
						dog.Object.StringValue ("mission", dog.Object.String ("nextstate"));
						dog.Object.ObjectValue ("missiontime", new NSDate (DateTime.UtcNow));
					}
				}
			}
			// The eating pose alternates every third of a second and ends 2 s after missiontime.
			if (dog.Object.Position_state.IsEqualToString("eating") || dog.Object.Position_state.IsEqualToString("eating2")) {
				if (((int)(dt * 3)) % 2 > 0) {
					dog.Object.Position_state = "eating";
				} else {
					dog.Object.Position_state = "eating2";
				}
				if ((DateTime.UtcNow.Subtract ((DateTime)dog.Object.ObjectValue ("missiontime").ToObject())).TotalSeconds > 2) {
					dog.Object.Position_state = "";
					dog.Object.StringValue ("mission", "");
				}
			}
			// Walk frames alternate every 25 units of x at speed 2 toward walkto, and stop once
			// the dog passes it.
			if (dog.Object.Position_state.IsEqualToString("walk") || dog.Object.Position_state.IsEqualToString("walk2")) {
				if (((int)(dog.Center.X / 25)) % 2 == 0) {
					dog.Object.Position_state = "walk";
				} else {
					dog.Object.Position_state = "walk2";
				}
				float walkto = dog.Object.Value ("walkto");
				if (dog.Object.Bool ("faceleft")) {
					dog.Object.Vector_x = -2;
					if (dog.Object.Center.X < walkto) {
						dog.Object.Position_state = "";
						dog.Object.Vector_x = 0;
					}
				} else {
					dog.Object.Vector_x = 2;
					if (dog.Object.Center.X > walkto) {
						dog.Object.Position_state = "";
						dog.Object.Vector_x = 0;
					}
				}

				// If the dog stopped but its y is still more than 2 from walktoy, another walk is
				// queued to keep approaching.
				if (dog.Object.Position_state.IsEqualToString("") && dog.Object.Value ("walktoy") > 0 && Math.Abs (dog.Object.Center.Y - dog.Object.Value ("walktoy")) > 2) {
					dog.Object.StringValue ("nextstate", "walk");
				}
				// On a surface, y is nudged one unit per tick toward walktoy.
				if (dog.Object.Bool ("onsurface") && dog.Object.Value ("walktoy") > 0) {
					if (dog.Object.Value ("walktoy") < dog.Object.Center.Y) {
						dog.Object.Center = new CCPoint (dog.Object.Center.X, dog.Object.Center.Y - 1);
					} else {
						dog.Object.Center = new CCPoint (dog.Object.Center.X, dog.Object.Center.Y + 1);
					}
				}
			}
			// Running mirrors walking, with frames alternating every 35 units of x and speed 5.
			if (dog.Object.Position_state.IsEqualToString("run") || dog.Object.Position_state.IsEqualToString("run2")) {
				if (((int)(dog.Center.X / 35)) % 2 == 0) {
					dog.Object.Position_state = "run";
				} else {
					dog.Object.Position_state = "run2";
				}
				float walkto = dog.Object.Value ("walkto");
				if (dog.Object.Bool ("faceleft")) {
					dog.Object.Vector_x = -5;
					if (dog.Object.Center.X < walkto) {
						dog.Object.Position_state = "";
						dog.Object.Vector_x = 0;
					}
				} else {
					dog.Object.Vector_x = 5;
					if (dog.Object.Center.X > walkto) {
						dog.Object.Position_state = "";
						dog.Object.Vector_x = 0;
					}
				}

				if (dog.Object.Position_state.IsEqualToString("") && dog.Object.Value ("walktoy") > 0 && Math.Abs (dog.Object.Center.Y - dog.Object.Value ("walktoy")) > 2) {
					dog.Object.StringValue ("nextstate", "walk");
				}
				if (dog.Object.Bool ("onsurface") && dog.Object.Value ("walktoy") > 0) {
					if (dog.Object.Value ("walktoy") < dog.Object.Center.Y) {
						dog.Object.Center = new CCPoint (dog.Object.Center.X, dog.Object.Center.Y - 1);
					} else {
						dog.Object.Center = new CCPoint (dog.Object.Center.X, dog.Object.Center.Y + 1);
					}
				}
			}
			// Applied after the walk or run vector, so running at ±5 updates facing but walking at
			// ±2 does not.
			if (dog.Object.Vector_x < -4) {
				dog.Object.BoolValue ("faceleft", true);
			} else if (dog.Object.Vector_x > 4) {
				dog.Object.BoolValue ("faceleft", false);
			}
			if (dog.Object.Bool ("faceleft")) {
				dog.Object.State = ("left-");
			} else {
				dog.Object.State = ("right-");
			}
			// The empty pose alternates with "wag" every sixth of a second; the check near the top
			// resets wag to empty on the next tick.
			if (dog.Object.Position_state.IsEqualToString("") && ((int)(dt * 6)) % 2 > 0) {
				dog.Object.Position_state = "wag";
			}
			// The bark test passes when r % 1000 exceeds 990 − 2b. With b = 0 only 991–999 pass
			// (0.9%); with b = 100 values above 790 pass (about 21%). It never passes while a
			// sound is playing.
			bool woof = !dog.SoundPlaying && Utils.arc4random() % 1000 > 990 - b * 2;
			// A still sitting dog alternates every quarter second between its base pose and either
			// sitting2 or, on a bark, sittingwoof.
			if (!dog.Object.Moving && dog.Object.Position_state.IsEqualToString("sitting-left") && (((int)(dt * 4)) % 2 > 0)) {
				dog.Object.Position_state = woof ? "sittingwoof-left" : "sitting2-left";
			}
			if (!dog.Object.Moving && dog.Object.Position_state.IsEqualToString("sitting-right") && (((int)(dt * 4)) % 2 > 0)) {
				dog.Object.Position_state = woof ? "sittingwoof-right" : "sitting2-right";
			}
			// The sound plays only when a woof pose was actually set. It picks woof1 to woof3 and
			// stamps wooftime for the 0.3-second hold.
			if (woof && dog.Object.Position_state.Contains ("woof")) {
				dog.ChangeSound ("woof" + (Utils.arc4random () % 3 + 1));
				dog.PlaySound ();
				dog.Object.ObjectValue ("wooftime", new NSDate (DateTime.UtcNow));
			}
			
			// skip the gravity thing if dog is trapped
			bool trapped = false;
			// Depth, scale and surface are saved so they can be restored if Gravity carries a
			// trapped dog off its trap surface.
			float oldz = dog.Object.Z;
			float oldscale = dog.Scale;
			var safesurface = dog.Object.OnSurface;

			if (dog.Object.OnSurface != null && dog.Object.OnSurface.Bool("trap_pet")) {
				trapped = true;
			}


			Gravity (dog);

			// A dog that began on a trap_pet surface and is no longer on one gets its position,
			// depth, layer order, scale and surface back, with motion and pose cleared.
			if (trapped) {
				if(dog.Object.OnSurface == null || ! dog.Object.OnSurface.Bool("trap_pet")) {
					dog.Object.Z = oldz;
					dog.Object.Center = oldpos;
					dog.Center = dog.Object.Center;
					dog.Layer.ZPosition = (int)oldz * 200;
					dog.Object.Position_state = "";
					dog.Object.Vector_x = 0;
					dog.Object.Vector_y = 0;
					dog.Object.OnSurface = safesurface;
					dog.Object.BoolValue ("onsurface", true);
					dog.Scale = oldscale;
				}
			}

			// A positive zshift pins a sleeping dog's depth and layer order after Gravity has run.
			var zshift = (int)dog.Object.Value ("zshift");
			if (zshift > 0) {
				if (dog.Object.Position_state.Contains("sleep")) {
					dog.Layer.ZPosition = zshift * 200;
					dog.Object.Z = zshift;
				}
			}
			dog.UpdateImage ();
		}

		/// <summary>
		/// The bowl's "food" value chooses which child view shows; the other is hidden. Milk moves
		/// 1.5 units per eaten step and dog food moves 3.
		/// </summary>
		public static void Dogbowl(ObjectView bowl)
		{
			float shift = 3f;
			ObjectView child;
			ObjectView left;

			var dogfood = bowl.FindObjectView(bowl.Object.GetObjectOn("dogfood"));
			var milk = bowl.FindObjectView(bowl.Object.GetObjectOn("milk"));


			if (bowl.Object.String("food").IsEqualToString("dogfood")) {
				child = dogfood;
				left = milk;
			} else {
				child = milk;
				left = dogfood;
				shift = 1.5f;
			}

			child.Center = new CCPoint (child.Object.Width / 2, child.Object.Height / 2);
			child.Hidden = false;
			left.Hidden = true;
			// dont_eat is set only while the state is eaten3, the same state that hides the
			// contents.
			bowl.Object.BoolValue ("dont_eat", bowl.Object.State.IsEqualToString("eaten3"));
			
			// eaten1 and eaten2 shift the contents by one or two steps on y from the centred
			// position.
			if (bowl.Object.State.IsEqualToString("eaten1")) {
				child.Center = new CCPoint (child.Center.X, child.Center.Y + shift);
			} else if (bowl.Object.State.IsEqualToString("eaten2")) {
				child.Center = new CCPoint (child.Center.X, child.Center.Y + shift + shift);
			} else if (bowl.Object.State.IsEqualToString("eaten3")) {
				child.Hidden = true;
			}
		}

		/// <summary>
		/// The first call builds the overlay; later calls only start or stop rain to match
		/// DHHouse.Rain.
		/// </summary>
		public static void Rain_init(ObjectView view)
		{
			// With neither rain nor snow the overlay starts invisible, so Rain can fade it in
			// later.
			if (!DHHouse.Rain & !DHHouse.Snow) {
				view.Alpha = 0;
			}
			var rain = (ParticleEmitter)view.Object.TempObject ("e");
			var snow = (ParticleEmitter)view.Object.TempObject ("s");

			view.Frame = view.RoomView.Bounds;
			view.Object.Bool ("ignore", true);
			view.UserInteractionEnabled = false;
			// The emitters are cached in temp objects, so a null rain emitter means nothing has
			// been built yet.
			if (rain == null) {
				var handler = MPCHandler.Singleton ();

				int num = 150;
				var gloom = new DHPolygon (new CGRect(0,0, view.RoomView.Room.Width, 768));
				CCPoint[] verts = {
					new CCPoint (-gloom.Bounds.size.Width / 2, -gloom.Bounds.size.Height / 2),
					new CCPoint (gloom.Bounds.size.Width / 2, -gloom.Bounds.size.Height / 2),
					new CCPoint (gloom.Bounds.size.Width / 2, gloom.Bounds.size.Height / 2),
					new CCPoint (-gloom.Bounds.size.Width / 2, gloom.Bounds.size.Height / 2)
				};
				gloom.SetColor (new CCColor4F (0.33f, 0.33f, 0.33f, 1f));
				gloom.Alpha = 0.4f;
				gloom.SetPoints (verts);
				// gloom is added first, and Rain depends on that by taking Subviews[0] as the
				// polygon.
				view.AddSubview (gloom);

				rain = new ParticleEmitter (new CGRect(0,0, view.RoomView.Room.Width + 200, 768));
				view.AddSubview (rain);
				rain.StartAtParticle (new CCPoint (512, 20), typeof(RainParticle), num, 5, null);
				view.Object.TempObject ("e", rain);

				snow = new ParticleEmitter (new CGRect(-100,0, view.RoomView.Room.Width + 200, 768));
				view.AddSubview (snow);
				snow.StartAtParticle (new CCPoint (512, 20), typeof(SnowParticle), num + 50, 5, null);
				view.Object.TempObject ("s", snow);
				// Snow is advanced 100 frames so flakes are already spread across the screen, and
				// the gloom is darker than for rain.
				if (DHHouse.Snow) {
					snow.Start ();
					snow.JumpFrames (100);
					gloom.Alpha = 0.6f;
				}
			}
			if (DHHouse.Rain) {
				rain.Start ();
			} else {
				rain.Stop ();
			}
		}

		public static void MPC_glass_cup(ObjectView view)
		{
			Glass_cup (view);
		}
		public static void Glass_cup(ObjectView view)
		{
			float full = view.Object.Value ("full");
			var layer = default(DHView);
			// An existing fill layer is the first grandchild of a subview; when none exists, the
			// masked background and layer are built once.
			foreach (var sub in view.Subviews) {
				if (sub.Subviews.Count > 0) {
					layer = sub.Subviews [0];
				} 
			}
			if (layer == null) {
				var bg = new DHView (view.Bounds);
				bg.Alpha = 0.93f;
				view.AddSubview (bg);

				layer = new DHView (view.Bounds);
				// Centred at the bottom edge with anchor (0.5, 1), so scaling on Y resizes the
				// layer about the bottom.
				layer.Center = new CCPoint (view.Bounds.Size.Width / 2, view.Bounds.Size.Height);
				bg.AddSubview (layer);
				layer.Layer.AnchorPoint = new CCPoint (0.5f, 1);

				var layer2 = new DHLayer ();
				var img = DHImage.ImageNamed (view.Object.String ("maskname"), false, false, false);
				layer2.Frame = CGRect.Make (0, 0, img.Size.Width, img.Size.Height);
				layer2.Contents = img;
				bg.Layer.Mask = layer2;

				view.BringSubviewToFront (bg);
			}

			// The fill colour is one minus each of the slurpc, slurpm and slurpy numbers.
			CocosSharp.CCColor4B col = new CocosSharp.CCColor4B (1 - (float)view.Object.NumberValue ("slurpc"), 1 - (float)view.Object.NumberValue ("slurpm"), 1 - (float)view.Object.NumberValue ("slurpy"), 1.0f);

			if (col != layer.BackgroundColor) {
				layer.BackgroundColor = col;
			}

			// A stored 0 means unset, and defaults apply (ty 3, by 29).
			float ty = view.Object.Value ("ty");
			if (ty == 0) {
				ty = 3;
			}
			float by = view.Object.Value ("by");
			if (by == 0) {
				by = 29;
			}
			float h = view.Object.Height;
			// For example, with h 100, by 29 and ty 3: full 0 gives 0.71 and full 100 gives 0.71 +
			// 0.26 = 0.97.
			float f = (h - by) / h + full / 100 * ((by - ty) / h);
			// The scale and mask are touched only when the change exceeds 0.01.
			if (Math.Abs (((CCNode)layer).ScaleY - f) > 0.01) {
				((CCNode)layer).ScaleY = f;
				layer.SetMaskDirty ();
			}


		}

		/// <summary>
		/// Runs per tick on the overlay view that Rain_init built; without a stage view above the
		/// room it does nothing.
		/// </summary>
		public static void Rain(ObjectView shower)
		{
			var screen = (StageView)shower.RoomView?.Superview;
			if(screen == null)
			{ 
				return; 
			}

			var prevbg = screen.BackgroundSoundFile;

			var gloom = (DHPolygon)shower.Subviews [0];

			// Without rain, rain stops and any saved background sound is restored. With snow also
			// absent, snow stops and the overlay fades by 0.002 per tick.
			if (!DHHouse.Rain) {
				if (!DHHouse.Snow) {
					var snow = (ParticleEmitter)shower.Object.TempObject ("s");
					if (snow != null ) {
						snow.Stop ();
					}
					if (shower.Alpha > 0) {
						shower.Alpha -= 0.002f;
					}
				}
				var rain = (ParticleEmitter)shower.Object.TempObject ("e");
				if (rain != null) {
					rain.Stop ();
				}
				if (screen.BackgroundSoundFile.IsEqualToString("rain.mp3")) {
					screen.PlayBackgroundSound (shower.Object.String ("bgs"), true);
				}
			}

			// With snow, gloom rises toward 0.6 and the overlay fades in by 0.01 per tick.
			// Particles start only once alpha passes 0.5.
			if (DHHouse.Snow) {
				if (gloom.Alpha < 0.6f) {
					gloom.Alpha += 0.01f;
				}
				if (shower.Alpha > 0.5) {
					var snow = (ParticleEmitter)shower.Object.TempObject ("s");
					snow.Start ();
				}
				if (shower.Alpha < 1) {
					shower.Alpha += 0.01f;
				}
			} else if (DHHouse.Rain) {
				if(gloom.Alpha > 0.4)
				{
					gloom.Alpha -= 0.01f;
				}
				var snow = (ParticleEmitter)shower.Object.TempObject ("s");
				if (snow != null ) {
					snow.Stop ();
				}
				if (!screen.BackgroundSoundFile.IsEqualToString("rain.mp3")) {
					shower.Object.StringValue ("bgs", prevbg);
					screen.PlayBackgroundSound ("rain.mp3", true);
				}
				if (shower.Alpha > 0.5) {
					var rain = (ParticleEmitter)shower.Object.TempObject ("e");
					rain?.Start ();
				}
				if (shower.Alpha < 1) {
					shower.Alpha += 0.01f;
				}
			}
			// Thunder and wetting happen only while rain falls at full opacity.
			if (!DHHouse.Rain || shower.Alpha < 1)
				return;
			// Only 999 passes, so lightning strikes on about one tick in 1000.
			if (Utils.arc4random() % 1000 > 998) {
				// thunder
				Utils.Log("lightning");
				gloom.SetColor(new CCColor4F(0.66f, 0.66f, 0.66f, 1f));
				gloom.Alpha = 0.2f;
				DHView.Animate (0.1, 0.1, UIViewAnimationOption.CurveEaseInOut, delegate {
					gloom.Alpha = 0.3f;
				}, delegate(bool f) {
					// The completion runs after the animation, so the view objects are checked
					// again before the sound plays and the colour is reset.
					if(shower != null && shower.RoomView != null && gloom != null)
					{
						shower.RoomView.PlaySoundMustFinish("thunder" + (Utils.arc4random() % 2 + 1), false);
						gloom.SetColor (new CCColor4F (0.33f, 0.33f, 0.33f, 1f));
					}
				});
				
			}
			// Visits every object view under the room's other subviews.
			foreach (var roomview in shower.RoomView.Subviews) {
				if (shower != roomview) {
					foreach (var child in roomview.AllSubViews) {
						if (child is ObjectView) {
							var view = (ObjectView)child;
							if (view.Object.IsType ("person")) {
								// A person held by another person is covered only if the holder
								// has an umbrella in either hand.
								bool has_umbrella = (view.Object.GetObjectOn ("lefthand")?.IsType ("umbrella") ?? false) || (view.Object.GetObjectOn ("righthand")?.IsType ("umbrella") ?? false);
								
								if (view.Object.Held && view.Object.Held_by.IsType ("person")) {
									has_umbrella = (view.Object.Held_by.GetObjectOn ("lefthand")?.IsType ("umbrella") ?? false) || (view.Object.Held_by.GetObjectOn ("righthand")?.IsType ("umbrella") ?? false);
								}
								// Someone without cover gets wet unless held by something that has
								// a seat and lacks getwet. Pets jump straight to 100, while others
								// gain 0.1 per tick up to 50.
								if (!has_umbrella && (!view.Object.Held || view.Object.Held_by.String ("seat") == null || view.Object.Held_by.Bool ("getwet"))) {
									float wet = view.Object.Value ("wet");
									if (view.Object.IsType ("pet")) {
										view.Object.ValueValue ("wet", 100);
									} else if (wet < 50) {
										view.Object.ValueValue ("wet", wet + 0.1);
									}
								}
							} else if (view.Object.IsType ("umbrella")) {
								view.Object.ValueValue ("wet", 15);
							}
							// Rain puts out candles and their flames.
							if (view.Object.Name.IsEqualToString("candle")) {
								view.Object.BoolValue ("on", false);
								view.Object.GetObjectOn ("flame").BoolValue ("on", false);
							}
						}
					}
				}
			}
		}

		public static void Snow(ObjectView snow)
		{
			snow.Alpha = Math.Min (DHHouse.SnowAmount, 1f);
		}

		/// <summary>
		/// Same-name objects are sorted by last_time, oldest first, and removed from the front
		/// until max remain.
		/// </summary>
		static void RemoveOldestObjectsMax(ObjectView thing, int max)
		{
			var list = thing.RoomView.Room.FindObjectsWithName (thing.Object.Name).OrderBy (a => a.ObjectValue ("last_time").ToObject()).ToList ();
			while (list.Count > max) {
				var oldest = list [0];
							var OldObjectView = thing.RoomView.FindObjectView (oldest);
							if (OldObjectView != null) {
								// Marked Destroyed when the fade starts; the view itself is
								// destroyed after the 0.5-second fade. Objects with no view are
								// destroyed at once.
								DHView.Animate (0.5, delegate {
									OldObjectView.Alpha = 0;
									OldObjectView.Object.Destroyed = true;
								}, delegate(bool c) {
									OldObjectView.Destroy();
								});
							} else {
								oldest.Destroy ();
							}
				list.RemoveAt (0);
			}
		}
		public static void Init_mall_lift_cabin(ObjectView cabin)
		{
			var floor = cabin.FindObjectView(cabin.Object.GetObjectOn("floor"));
			// The floor view may not exist yet, so this reschedules itself every 0.1 s until it
			// does.
			if (floor == null) {
				new TimerCall<ObjectView>(Init_mall_lift_cabin, cabin, 0.1f);
				return;
			}
			floor.Object.Center = new CCPoint (cabin.Object.Width / 2, 420);
			floor.Center = floor.Object.Center;
			floor.Scale = 0.9f;

			var front = cabin.FindObjectView (cabin.Object.GetObjectOn ("front"));
			front.Object.Center = new CCPoint (front.Object.Width / 2, front.Object.Height / 2);
			front.Center = front.Object.Center;
			// A high ZPosition keeps the cabin front layered above the other views.
			front.Layer.ZPosition = 60000;

		}
	}
}
