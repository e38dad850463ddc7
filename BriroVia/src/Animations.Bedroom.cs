/*
 * Per-frame and on-touch behaviours for household objects: cup filling and colour mixing, stove
 * flames, cooking, light switches, a ship wheel, a flag, a watering can, bed blankets, alarms,
 * bubbles, a candle, a sliding door, a shaver, a fireplace and the TV. Each method takes the
 * ObjectView it drives and keeps its memory in the underlying object's named values ("on",
 * "cooked", "frame", "frameselapsed", "last_x"), so state survives between calls without fields.
 * Several methods cooperate through shared objects found by name: the "darkness" view is toggled
 * by Lightswitch_back, Bed_light and Toggle_fireplace, and the blanket holders read the blanket
 * that Blanket_init reparents as their first subview.
 */
using System;
using System.Collections.Generic;
using CocosSharp;
using ExtensionMethods;

namespace BriroVia {
	partial class Animations {

		/// <summary>
		/// Mixes a drop from the poured-from object into the cup's colour, which is stored as three
		/// channels (slurpc, slurpm, slurpy), each being one minus the drop's colour channel, then
		/// raises the fill level.
		/// </summary>
		public static void Ic_slurpee_fillFrom(ObjectView actionSubjectView, ObjectView actionObjectView) {

			double full       = actionSubjectView.Object.Value("full");
			// Capped at 99 before mixing, then capped again at 100 after the drop is added.
			if (full > 99) {
				full = 99;
			}
			float filr        = 0.0f;
			float filg        = 0.0f;
			float filb        = 0.0f;				


			// The "slurpee" flavour is checked first; an unmatched or missing flavour leaves all
			// three channels at zero.
			string name = actionObjectView.Object.String("slurpee");
			if (name!=null) {
				if (name.IsEqualToString("red")) {
					filr = 1; filg = 0; filb = 1;
				} else if (name.IsEqualToString("realred")) {
					filr = 1; filg = 0; filb = 0.29f;
				} else if (name.IsEqualToString("green")) {
					filr = 0.76f; filg = 1.0f; filb = 0.29f;
				} else if (name.IsEqualToString("blue")) {
					filr = 0.29f; filg = 0.87f; filb = 1.0f;
				} else if (name.IsEqualToString("yellow")) {
					filr = 0.99f; filg = 0.92f; filb = 0;
				} else if (name.IsEqualToString("purple")) {
					filr = 0.73f; filg = 0.29f; filb = 1.0f;
				} else if (name.IsEqualToString("orange")) {
					filr = 0.92f; filg = 0.58f; filb = 0.25f;
				} else if (name.IsEqualToString("pink")) {
					filr = 1.0f; filg = 0.83f; filb = 0.95f;
				} else if (name.IsEqualToString("brown")) {
					filr = 0.70f; filg = 0.20f; filb = 0.30f;
				} else if (name.IsEqualToString("coffee")) {
					filr = 0.60f; filg = 0.40f; filb = 0.30f;
				} else if (name.IsEqualToString("water")) {
					filr = 0.89f; filg = 0.95f; filb = 1.0f;
				}

			}

			// A "juice" value is checked after the flavour, so a recognised juice overrides any
			// flavour colour.
			string juice = actionObjectView.Object.String("juice");
			if (juice!=null) {
				if (juice.IsEqualToString("orange")) {
					filr = 1.0f; filg = 0.80f; filb = 0;
				} else if (juice.IsEqualToString("apple")) {
					filr = 0.88f; filg = 0.76f; filb = 0.41f;
				} else if (juice.IsEqualToString("banana")) {
					filr = 0.88f; filg = 0.85f; filb = 0.38f;
				} else if (juice.IsEqualToString("plum")) {
					filr = 0.73f; filg = 0.29f; filb = 1.0f;
				} else if (juice.IsEqualToString("tomato")) {
					filr = 1.0f; filg = 0; filb = 0;
				}
			}

			// The object's own name is used only when neither property gave a colour; if nothing
			// matches, the drop stays black and its stored complement becomes 1,1,1.
			if (filr==0 && filg==0 && filb == 0) {
				if (actionObjectView.Object.Name.IsEqualToString("cola") || actionObjectView.Object.Name.IsEqualToString("coffee pot") || actionObjectView.Object.Name.IsEqualToString("kettle")) {
					filr = 0.6f; filg = 0.40f; filb = 0.30f;
				} else if (actionObjectView.Object.Name.IsEqualToString("milk")) {
					filr = 1; filg = 1; filb = 1;
				} else if (actionObjectView.Object.Name.IsEqualToString("OJ")) {
					filr = 1f; filg = 0.75f; filb = 0.0f;
				} else if (actionObjectView.Object.Name.IsEqualToString("red drink")) {
					filr = 1f; filg = 0.50f; filb = 0.0f;
				} else if (actionObjectView.Object.Name.IsEqualToString("green drink")) {
					filr = 0.5f; filg = 1f; filb = 0.0f;
				}
			}

			float	todr         = 1.0f-filr;
			float	todg        = 1.0f-filg;
			float todb        = 1.0f-filb;

			float           r   = actionSubjectView.Object.Value("slurpc");
			float			g   = actionSubjectView.Object.Value("slurpm");
			float			b   = actionSubjectView.Object.Value("slurpy"); 

			// A missing or zero "dropvol" falls back to a 0.35-unit drop.
			double newvol = actionObjectView.Object.NumberValue("dropvol");
			if (newvol == 0) {
				newvol = 0.35;
			}
			// Weighted average where the drop counts double in the numerator. Example: full 50, r
			// 0.2, a blue flavour (todr 0.71), drop 0.35 gives (10 + 0.71*0.7) / 50.35 ≈ 0.2085.
			r = (float)(((r * full) + (todr*(newvol*2))) / (full+newvol));
			g = (float)(((g * full) + (todg*(newvol*2))) / (full+newvol));
			b = (float)(((b * full) + (todb*(newvol*2))) / (full+newvol));

			actionSubjectView.Object.ValueValue("slurpc", r);
			actionSubjectView.Object.ValueValue("slurpm", g);
			actionSubjectView.Object.ValueValue("slurpy", b);

			full += newvol;

			if (full > 100) {
				full = 100;
			}

			actionSubjectView.Object.ValueValue("full", full);
			
		}

		//*************************************
		// STOVE
		//*************************************
		public static void Stoveinit(ObjectView view) {
			// Builds the flame emitter once as a subview, then matches it to the saved "on" flag;
			// the iPhone device type skips all of this, including the emitter.
			ParticleEmitter emitter = null;
			if (DHHouse.DeviceType() == DeviceType.iPhone) {
				return;
			}
			// The last ParticleEmitter among the subviews wins if there are several.
			foreach (DHView v in view.Subviews) {
				if (v is ParticleEmitter) {
					emitter = (ParticleEmitter)v;
				}
			}

			if (emitter==null) {
				emitter = new ParticleEmitter(CGRect.Make(0,10,view.Object.Width,view.Object.Height-10));
				view.AddSubview(emitter);

				emitter.StartAtParticle(new CCPoint(view.Object.Width/2,35),typeof(Stove),12,12, "gas.wav");
			}

			if (view.Object.Bool("on")) {
				emitter.Start();
			} else {
				emitter.Stop();
			}
		}

		/// <summary>
		/// Toggles the burner by finding the emitter that Stoveinit added; the emitter's stopped
		/// state, not the "on" flag, decides which way it flips.
		/// </summary>
		public static void Stove(ObjectView view) {

			ParticleEmitter emitter = null;
			if (view == null) {
				return;
			}
			foreach (DHView v in view.Subviews) {
				if (v is ParticleEmitter) {
					emitter = (ParticleEmitter)v;
				}
			}

			if (emitter.Stopped()) {
				view.Object.BoolValue("on",true);
				emitter.Start();	
				// The ignition sound plays only on switching on.
				view.RoomView.PlaySoundMustFinish("gas-ignite",false);	
			} else {
				emitter.Stop();
				view.Object.BoolValue("on",false);
			}

		}

		/// <summary>
		/// Runs the shared Cook step, then adds one "cooked" point per call while "heat" is exactly
		/// 300; at 70 the cooked overlay fades in instead.
		/// </summary>
		public static void Meat_cook(ObjectView meat) {
			Cook(meat);
			CCSprite overlay = meat.Overlaysprite;
			float cooked = meat.Object.Value("cooked");
			if (cooked >=70) {
				// The first call that reveals the overlay clears "dont_eat" and resets the opacity
				// to zero; later calls raise it by 2, reaching 254 after 127 calls.
				bool newview = !overlay.Visible;
				overlay.Visible = true;
				if (newview) {
					meat.Object.BoolValue("dont_eat",false);
					overlay.Opacity = 0;
				}
				if (overlay.Opacity < 254) {
					overlay.Opacity +=2;
				}	

				return;
			} else {
				// Below the threshold the overlay stays hidden, so a reset "cooked" value hides it
				// again.
				overlay.Visible = false;
			}
			float heat = meat.Object.Value("heat");
			if (heat==300) {
				cooked+=1;
				meat.Object.ValueValue("cooked",cooked);
			}			

		}

		/// <summary>
		/// Same overlay fade as Meat_cook, without Cook or heat accumulation, so it only reflects a
		/// "cooked" value set elsewhere.
		/// </summary>
		public static void MPC_meat_cook(ObjectView meat) {
			
			CCSprite overlay = meat.Overlaysprite;
			float cooked = meat.Object.Value("cooked");
			if (cooked >=70) {
				bool newview = !overlay.Visible;
				overlay.Visible = true;
				if (newview) {
					meat.Object.BoolValue("dont_eat",false);
					overlay.Opacity = 0;
				}
				if (overlay.Opacity < 254) {
					overlay.Opacity +=2;
				}	

				return;
			} else {
				overlay.Visible = false;
			}			
		}

		//*************************************
		// EGGS
		//*************************************
		public static void Egg_cook(ObjectView egg) {
			// A broken egg never cooks.
			if (egg.Object.State.IsEqualToString("broken")) {
				return;
			}
			Cook(egg);

			float cooked = egg.Object.Value("cooked");
			// Eggs become edible at 40, and once there "cooked" stops increasing.
			if (cooked >=40) {
				egg.Object.BoolValue("dont_eat",false);
				return;
			}
			float heat = egg.Object.Value("heat");
			if (heat==300) {
				cooked+=1;
				egg.Object.ValueValue("cooked",cooked);
			}			
		}

		//*************************************
		// FROZEN DINNER
		//*************************************
		public static void Frozen_meal_cook(ObjectView egg) {
			Cook(egg);
			float cooked = egg.Object.Value("cooked");
			// Switches the image to "cooked" once at 70; after that the state check fails and
			// "cooked" keeps rising while the heat is 300.
			if (cooked >=70 && !egg.Object.State.IsEqualToString("cooked")) {
				egg.Object.State = "cooked";
				egg.UpdateImage();
				return;
			}
			float heat = egg.Object.Value("heat");
			if (heat==300) {
				cooked+=1;
				egg.Object.ValueValue("cooked",cooked);
			}			
		}

		/// <summary>
		/// Syncs the switch view's alpha and the darkness image with the darkness object's saved
		/// "on" flag when the room loads.
		/// </summary>
		public static void Lightswitch_back_init(ObjectView objectView) {
			ObjectView dark = objectView.RoomView.FindObjectViewWithName("darkness");
			ObjectView dlight = objectView;
			if (dlight==null) return;
			
			dlight.Alpha = 0;
			
			if (dark.Object.Bool("on")) {
				dlight.Alpha = 1;
				dark.Object.State = "lights";	
			} else {			
				dark.Object.State = "";	            
			}
			dark.UpdateImage();
		}

		/// <summary>
		/// Flips the darkness object's "on" flag (true means lights on, shown by the "lights"
		/// state), then updates the switch alpha and every object named "light".
		/// </summary>
		public static void Lightswitch_back(ObjectView objectView) {
			ObjectView dark = objectView.RoomView.FindObjectViewWithName("darkness");
			ObjectView dlight = objectView;

			dark.Object.BoolValue("on",!dark.Object.Bool("on"));
			ObjectView fire = objectView.RoomView.FindObjectViewWithName("fire");
			
			if (dark.Object.Bool("on")) {
				dlight.Alpha = 1;
				dark.Object.State = "lights";
			} else {				
				dlight.Alpha = 0;
				dark.Object.State = "";	
				// With the lights off, a lit "fire" object gives the darkness its "fire" state in
				// place of plain dark.
				if (fire!=null) {
					if (fire.Object.Bool("on")) {
						dark.Object.State = "fire";
					}
				}
			}
			// Each light's view is looked up and redrawn so the image follows the new state.
			List<DHObject> lights = objectView.RoomView.Room.FindObjectsWithName("light");
			foreach (DHObject light in lights) {
				if (dark.Object.Bool("on")) {
					light.State = "on";
				} else {						
					light.State = "";
				}
				objectView.RoomView.FindObjectView(light).UpdateImage();
			}

			dark.UpdateImage();
			
		}

		/// <summary>
		/// Switches the lights through the back door light's view, not through the touched view.
		/// </summary>
		public static void Lightswitch_back2(ObjectView objectView) {
			ObjectView lamp = objectView.RoomView.FindObjectViewWithName("back door light");
			Lightswitch_back(lamp);
		}

		//*************************************
		// SHIP WHEEL
		//*************************************
		public static void Ship_wheel(ObjectView objectView) {
			float vector = objectView.Object.Value("angular_velocity");
			
			if (vector==0) {
				return;
			}
			
			// Scales the per-frame physics to the real frame time; an interval of 0.04 gives num
			// 2, a decay of 0.99^2 = 0.9801 and twice the angle step.
			double num = Animator.Interval() / 0.02;
			
			DHObject obj = objectView.Object;
			AVAudioPlayer shipwheelsound = objectView.BackgroundSound;
			if (shipwheelsound == null) {
				shipwheelsound = objectView.PlayBackgroundSound("wheel.wav");
			}
			
			vector *= (float)Math.Pow(0.99, num);
			// Tiny velocities snap to zero so the wheel comes to rest and the early return at the
			// top takes over.
			if (vector > -0.001 && vector < 0.001) {
				vector = 0;
			}
			obj.ValueValue("angle", obj.Value("angle") + vector * num);
			obj.ValueValue("angular_velocity", vector);
									
			// Volume is four times the speed and is halved below 0.15, so a speed of 0.03 gives
			// 0.12 and then 0.06.
			shipwheelsound.Volume = Math.Abs(vector)*4;
			if (shipwheelsound.Volume < 0.15) {
				shipwheelsound.Volume = shipwheelsound.Volume/2;
			}
			
			// The angle is kept in radians and converted to degrees for the view.
			objectView.Rotation = obj.Value("angle") * 180 / (float)Math.PI;
			
		}

		public static void MPC_flag(ObjectView flag) {
			Flag(flag);
		}

		/// <summary>
		/// Picks one of four flag frames from the wall clock alone, so any two calls within the
		/// same 250 ms slot choose the same frame; "mpc_dont_send" is set on every call.
		/// </summary>
		public static void Flag(ObjectView flag) {
			flag.Object.BoolValue("mpc_dont_send",true);
			DateTime epoch = DateTime.UtcNow;
			double milliseconds = (epoch - new DateTime(1970, 1, 1)).TotalMilliseconds;
			// The slot count modulo 1000 stays below 1000, so the three xor-shift steps keep the
			// seed positive within a long and seed%4 yields "0" to "3".
			long seed = (long)(Math.Round(milliseconds/250)) % 1000;
			seed ^= (seed << 13);
			seed ^= (seed >> 17);
			seed ^= (seed << 5);

		
			string state = (seed%4).ToString();

			// Skips the image reload when the frame has not changed.
			if (state.IsEqualToString(flag.Object.State)) {
				return;
			}
			flag.Object.State = state;
			flag.UpdateImage();
		}

		/// <summary>
		/// Creates the water particle emitter once, with fewer and smaller settings on the iPhone
		/// device type, and resets "on" to false on every call.
		/// </summary>
		public static void Wateringcan(ObjectView view) {
			ObjectView wateringcan = view;


			ParticleEmitter emitter = null;
			foreach (DHView v in wateringcan.Subviews) {
				if (v is ParticleEmitter) {
					emitter = (ParticleEmitter)v;
				}
			}

			if (emitter==null) {
				emitter = new ParticleEmitter(wateringcan.Bounds);
				wateringcan.AddSubview(emitter);

				if (DHHouse.DeviceType() == DeviceType.iPhone) {
					emitter.StartAtParticle(new CCPoint(10,10),typeof(ParticleView), 5, 0.1f, "watering-can.wav");
				} else {
					emitter.StartAtParticle(new CCPoint(10,10),typeof(ParticleView), 20, 1, "watering-can.wav");
				}

			}
			wateringcan.Object.BoolValue("on",false);

		}

		/// <summary>
		/// Acts only while the can's "on" flag is set and its emitter exists.
		/// </summary>
		public static void Wateringcangrow(ObjectView shower) {
			if (!shower.Object.Bool("on")) {
				return;
			}		

			ParticleEmitter emitter = null;
			foreach (DHView v in shower.Subviews) {
				if (v is ParticleEmitter) {
					emitter = (ParticleEmitter)v;
				}
			}

			if (emitter == null) {
				return;
			}

			ObjectView spriteobject = shower;
			// Every room subview other than the can is cast to ObjectView; hanging plants whose
			// frame overlaps the can's frame get "grow" set to 100.
			foreach (DHView v in shower.RoomView.Subviews) {
				if (shower != v) {
					ObjectView view = (ObjectView)v;
					if ((view.Object.IsType("plant")) && view.Object.Position_state.IsEqualToString("hanging") && CGRect.IntersectsRect(view.Frame,spriteobject.Frame)) {
						view.Object.ValueValue("grow",100);
					}
				}			
			}
		}

		//*************************************
		// BLANKET
		//*************************************
		public static void Blanket(ObjectView view) {
			if (view.Subviews.Count==0) {
				return;
			}
			// The blanket is the holder's first subview, the view that Blanket_init reparents
			// there.
			ObjectView blanket = (ObjectView)view.Subviews[0];
			if (blanket==null) {
				return;
			}
			bool top             = false;
			bool bottom          = false;
			foreach (DHObject focus in blanket.Object.Room.Objects) {
				if (focus.IsType("person") && focus.Moving == false) {
					if (focus.Position_state.IsEqualToString("sleep") && focus.Vector_y == 0) {
						if (focus.Z==489) {
							top = true;
						} else if (focus.Z==554) {
							bottom = true;
						}
					}
				}
			}
			// The old state is copied before it is overwritten so the change check below compares
			// against it.
			var lastblanketmode = blanket.Object.State.Copy();
			if (!top && !bottom) {
				blanket.Object.State = "";
			} else if (top && !bottom) {
				blanket.Object.State = "top";
			} else if (top && bottom) {
				blanket.Object.State = "both";
			} else if (!top && bottom) {
				blanket.Object.State = "bottom";            
			}
			
			// The image and mask are rebuilt only when the state changes.
			if (lastblanketmode.IsEqualToString(blanket.Object.State)) {
				return;
			}

			blanket.UpdateImage();
			// The new image's file name is saved as "mask" and the same image becomes a layer mask
			// sized to the image, clipping the holder to the blanket shape.
			view.Object.StringValue("mask",blanket.Object.CurrentImageFile());
			DHImage img = DHImage.ImageNamed(blanket.Object.CurrentImageFile(),false,false,false);
			DHLayer mask = new DHLayer();
			mask.Frame = CGRect.Make(0,0,img.Size.Width,img.Size.Height);
			mask.Contents = img;
			view.Layer.Mask = mask;
		}

		/// <summary>
		/// Same sleeper detection and four-way state as Blanket, but only the blanket image is
		/// updated, with no mask.
		/// </summary>
		public static void Parents_blanket(ObjectView view) {
			if (view.Subviews.Count==0) {
				return;
			}
			ObjectView blanket = (ObjectView)view.Subviews[0];
			if (blanket==null) {
				return;
			}

			bool top             = false;
			bool bottom          = false;
			foreach (DHObject focus in blanket.Object.Room.Objects) {
				if (focus.IsType("person") && focus.Moving == false) {
					if (focus.Position_state.IsEqualToString("sleep") && focus.Vector_y == 0) {
						if (focus.Z==489) {
							top = true;
						} else if (focus.Z==554) {
							bottom = true;
						}
					}
				}
			}
			var lastblanketmode = blanket.Object.State.Copy();
			if (!top && !bottom) {
				blanket.Object.State = "";
			} else if (top && !bottom) {
				blanket.Object.State = "top";
			} else if (top && bottom) {
				blanket.Object.State = "both";
			} else if (!top && bottom) {
				blanket.Object.State = "bottom";            
			}
			
			if (lastblanketmode.IsEqualToString(blanket.Object.State)) {
				return;
			}
			
			blanket.UpdateImage();			
		}

		/// <summary>
		/// Uses Z values 585 and 586 and a single "full" state for any sleeper.
		/// </summary>
		public static void Blanket_nextdoor(ObjectView view) {

			if (view.Subviews.Count==0) {
				return;
			}
			ObjectView blanket = (ObjectView)view.Subviews[0];
			if (blanket==null) {
				return;
			}
			bool top             = false;
			bool bottom          = false;
			foreach (DHObject focus in blanket.Object.Room.Objects) {
				if (focus.IsType("person") && focus.Moving == false) {
					if (focus.Position_state.IsEqualToString("sleep") && focus.Vector_y == 0) {
						if (focus.Z==585) {
							top = true;
						} else if (focus.Z==586) {
							bottom = true;
						}
					}
				}
			}
			var lastblanketmode = blanket.Object.State.Copy();
			if (!top && !bottom) {
				blanket.Object.State = "";
			} else {
				blanket.Object.State = "full";
			}

			// The holder is squashed to 0.8 height when only the bottom sleeper is present; this
			// runs on every call, before the change check.
			if (bottom && !top) {
				view.ScaleY = 0.8f;
			} else {
				view.ScaleY = 1;		
			}
			
			if (lastblanketmode.IsEqualToString(blanket.Object.State)) {
				return;
			}

			blanket.UpdateImage();
		}

		public static void MPC_blanket_nextdoor(ObjectView view) {
			MPC_blanket(view);
		}
		
		public static void MPC_blanket_top_bunk(ObjectView view) {
			MPC_blanket(view);
		}
		
		public static void MPC_blanket_bottom_bunk(ObjectView view) {
			MPC_blanket(view);
		}		

		/// <summary>
		/// Rebuilds the holder's mask whenever the blanket's current image file differs from the
		/// saved "lastmask", whatever changed the image.
		/// </summary>
		public static void MPC_blanket(ObjectView view) {
			if (view.Subviews.Count==0) {
				return;
			}
			ObjectView blanket = (ObjectView)view.Subviews[0];
			if (blanket==null) {
				return;
			}

			string lastmask = view.Object.String("lastmask");

			string currmask = blanket.Object.CurrentImageFile();
			if (lastmask.IsEqualToString(currmask)) {
				return;
			}
			view.Object.StringValue("lastmask",currmask);
			
			DHImage img = DHImage.ImageNamed(currmask,false,false,false);
			DHLayer mask = new DHLayer();
			mask.Frame = CGRect.Make(0,0,img.Size.Width,img.Size.Height);
			mask.Contents = img;
			view.Layer.Mask = mask;
		}

		/// <summary>
		/// Uses Z values 479 and 480; only the top sleeper sets "full", so a bottom sleeper alone
		/// leaves the state empty and only stretches the holder to 1.14 height.
		/// </summary>
		public static void Blanket_bottom_bunk(ObjectView view) {
			if (view.Subviews.Count==0) {
				return;
			}
			ObjectView blanket = (ObjectView)view.Subviews[0];
			if (blanket==null) {
				return;
			}

			bool top             = false;
			bool bottom          = false;
			foreach (DHObject focus in blanket.Object.Room.Objects) {
				if (focus.IsType("person") && focus.Moving == false) {
					if (focus.Position_state.IsEqualToString("sleep") && focus.Vector_y == 0) {
						if (focus.Z==479) {
							top = true;
						} else if (focus.Z==480) {
							bottom = true;
						}
					}
				}
			}
			var lastblanketmode = blanket.Object.State.Copy();
			if (!top) {
				blanket.Object.State = "";
			} else {
				blanket.Object.State = "full";
			}

			if (bottom && !top) {
				view.ScaleY = 1.14f;
			} else {
				view.ScaleY = 1;		
			}
			
			if (lastblanketmode.IsEqualToString(blanket.Object.State)) {
				return;
			}

			blanket.UpdateImage();
			view.Object.StringValue("mask",blanket.Object.CurrentImageFile());
			DHImage img = DHImage.ImageNamed(blanket.Object.CurrentImageFile(),false,false,false);
			DHLayer mask = new DHLayer();
			mask.Frame = CGRect.Make(0,0,img.Size.Width,img.Size.Height);
			mask.Contents = img;
			view.Layer.Mask = mask;
		}

		//*************************************
		// ALARM
		//*************************************
		public static void Alarm(ObjectView objectView) {
			
			// Returns while the sound is still playing, so the shake animation starts only once
			// per ring.
			if (objectView.SoundPlaying) {
				return;
			}
			objectView.PlaySound(-1);
			
			// On the iPhone device type the alarm only sounds; it does not shake or call
			// Bother_dog.
			if (DHHouse.DeviceType() == DeviceType.iPhone) {
				return;
			}
			// Swings to -18 degrees and back 40 times at 0.1 s per swing, then eases back to 0
			// after a 0.1 s delay.
			DHView.Animate(0.1, 0, UIViewAnimationOption.CurveEaseIn | UIViewAnimationOption.Repeat | UIViewAnimationOption.AllowUserInteraction, delegate {				
				DHView.SetAnimationRepeatCount(40);
				objectView.Rotation = -18;
			},delegate(bool finished) { 
				
				DHView.Animate(0.1, 0.1, UIViewAnimationOption.CurveEaseOut | UIViewAnimationOption.AllowUserInteraction, delegate {
					objectView.Rotation = 0;
				},delegate(bool finished2) { 
				});

			});
			Bother_dog(objectView);
		}

		//*************************************
		// BLOWBUBBLE
		//*************************************
		public static void Blowbubble(ObjectView objectView) {
			DHObject obj = objectView.Object;
			// The checks are skipped once "popping" is set, so a bubble mid-pop is not popped
			// again by later calls.
			if (!objectView.Object.Bool("popping")) {
				objectView.Scale = obj.Value("scale");				
				if ((DateTime)obj.ObjectValue("until").ToObject() < DateTime.UtcNow) {
					Bubblepop(objectView);
				}
				// Horizontal bounds use half the width against 0 and 1024; vertical bounds use an
				// eighth of the height against 0 and 768.
				if (obj.Center.X+(obj.Width/2) > 1024) {
					Bubblepop(objectView);
				}
				if (obj.Center.X < obj.Width/2) {
					Bubblepop(objectView);
				}	
				if (obj.Center.Y+(obj.Height/8) > 768) {
					Bubblepop(objectView);
				}
				if (obj.Center.Y+(obj.Height/8) < 0) {
					Bubblepop(objectView);
				}
				if (obj.Center.Y+(obj.Height/8) < 0) {
					Bubblepop(objectView);
				}									
			}
			
			obj.Vector_x *=  0.95f;
			// arc4random()%100/200 gives 0 to 0.495, so the push is from -0.2 to 0.295 on x and
			// from -0.22 to 0.275 on y.
			obj.Vector_x += (Utils.arc4random()%100/200.0f) - 0.2f;
			obj.Vector_y *=  0.95f;
			obj.Vector_y += (Utils.arc4random()%100/200.0f) - 0.22f;
			
			
			obj.Center = new CCPoint(obj.Center.X + obj.Vector_x, obj.Center.Y + obj.Vector_y);
			objectView.Layer.ZPosition = (int)(obj.Z*200);
			objectView.Center = obj.Center;
			
		}
		
		/// <summary>
		/// Sets "popping", grows and fades the bubble over 0.05 s, then destroys its view when the
		/// animation ends.
		/// </summary>
		public static void Bubblepop(ObjectView objectView) {
			objectView.Object.BoolValue("popping",true);
			DHView.Animate(0.05, 0, UIViewAnimationOption.AllowUserInteraction, delegate {
				objectView.Scale = 1.6f;
				objectView.Alpha = 0.5f;
			}, delegate(Boolean finished) {
				
				objectView.Destroy();
			});
			
			FISound sound = objectView.RoomView.PlaySoundMustFinish("pop",true);
			// A bubble popped because its time ran out makes a quiet pop with a random pitch from
			// 0.5 to 1.48; any other pop is full volume at normal pitch.
			if ((DateTime) objectView.Object.ObjectValue("until").ToObject() < DateTime.UtcNow) {                
				sound.Gain = 0.3f;
				sound.Pitch = 0.5f + (float)((Utils.arc4random()%50)/50.0f);                
			} else {
				sound.Gain = 1;
				sound.Pitch = 1;
			}
		}

		//*************************************
		// CANDLE
		//*************************************
		public static void Candle(ObjectView candle) {

			// On the iPhone device type the candle never animates, smokes or heats.
			if (DHHouse.DeviceType() == DeviceType.iPhone) {
				return;
			}

			
			// "wason" holds the previous call's "on" value; an on-to-off change clears the flame
			// image and emits two smoke puffs at half vertical speed.
			bool wason = candle.Object.Bool("wason");
			bool on = candle.Object.Bool("on");
			if (wason!=on) {
				candle.Object.BoolValue("wason",on);
			}
			if (wason && !on) {
				candle.Object.State = "";
				candle.UpdateImage();
				var per = Animations.CreateSmokePuff(candle);
				per.Vector_y/=2;
				per = Animations.CreateSmokePuff(candle);
				per.Vector_y/=2;
			}

			

			if (!on) {
				return;
			}
			
			Heat(candle);
			int newframe;
			
			// "frameselapsed" counts down from 5, so a new flame frame is picked on every sixth
			// call.
			if (candle.Object.Value("frameselapsed") < 1) {
				
				int lastframe = (int)candle.Object.Value("frame");
				// Frames are 1 to 4, and the loop redraws until the frame differs from the last
				// one.
				newframe = (Utils.arc4random() % 4)+1;
				while (newframe == lastframe) {
					newframe = (Utils.arc4random() % 4)+1;
				}
				candle.Object.ValueValue("frame", newframe);
				candle.Object.ValueValue("frameselapsed", 5);
			} else {
				candle.Object.ValueValue("frameselapsed", candle.Object.Value("frameselapsed") - 1);
				return;
			}		
			
			candle.Object.State = newframe.ToString();
			candle.UpdateImage();
		}

		/// <summary>
		/// Toggles the candle and copies the new "on" value to whatever object is holding it.
		/// </summary>
		public static void Candle_toggle(ObjectView flag) {
			flag.Object.BoolValue("on",!flag.Object.Bool("on"));
			if (flag.Object.Held) {
				flag.Object.Held_by.BoolValue("on",flag.Object.Bool("on"));
			}			
		}

		/// <summary>
		/// Plays a sliding sound while the door moves and, once released, glides the door with
		/// friction and bounces it between the "minx" and "maxx" limits on its left edge.
		/// </summary>
		public static void SlidingDoor(ObjectView objectView) {
			DHObject obj = objectView.Object;
			
			if (objectView.SoundPlaying) {
				FISound sound = objectView.PlaySound(-1f);
				// While dragged, a thud plays when the door was moving last frame, has now stopped
				// and sits exactly at a limit; the thud uses the slide sound's gain.
				if (obj.Moving && sound.Gain > 0 && obj.Value("last_vector") > 0 && obj.Vector_x==0) {
					if (obj.Center.X - obj.Width/2 == obj.Value("maxx") || obj.Center.X - obj.Width/2 == obj.Value("minx")) {
						FISound thud = objectView.RoomView.PlaySoundMustFinish("door_thud",false);
						thud.Gain = sound.Gain;
					}
				}
				// Gain follows speed (a speed of 3 gives gain 1); the sound stops when it falls
				// below 0.05 and the door is not being dragged.
				sound.Gain = Math.Abs(obj.Vector_x)/3;
				if (sound.Gain < 0.05 && !obj.Moving) {
					sound.Stop();
				}
			} else {
				// The sound starts only when the door is being dragged and its x has changed since
				// the last call.
				if (obj.Moving && obj.Center.X != obj.Value("last_x")) {
					objectView.PlaySound(-1f);
				}
				
				
			}
			
			obj.ValueValue("last_vector",Math.Abs(obj.Vector_x));
			obj.ValueValue("last_x",obj.Center.X);
			
			// While dragged, the physics is skipped; the drag sets the position.
			if (obj.Moving) return;
			double num = Animator.Interval()/0.02;
			// Friction is scaled to frame time as in Ship_wheel, and speeds below 0.01 snap to
			// zero.
			obj.Vector_x *= (float)Math.Pow(0.95, num);
			if (Math.Abs(obj.Vector_x) < 0.01) {
				obj.Vector_x = 0;
			}
			bool thud2 = false;
			if (obj.Center.X - obj.Width/2 > obj.Value("maxx")) {
				// Past a limit the door is clamped back and reversed at 70% speed; a speed of 5
				// bounces at 3.5, while 4 becomes 2.8, which is below 3 and stops the door.
				obj.Vector_x = -obj.Vector_x*0.7f;
				obj.Center = new CCPoint(obj.Value("maxx")+obj.Width/2,obj.Center.Y);
				thud2 = true;
			} else if( obj.Center.X - obj.Width/2 < obj.Value("minx") ) {
				obj.Vector_x = -obj.Vector_x*0.7f;
				obj.Center = new CCPoint(obj.Value("minx")+obj.Width/2 ,obj.Center.Y);
				thud2 = true;
			}
			if (thud2) {
				FISound thud = objectView.RoomView.PlaySoundMustFinish("door_thud", false);
				if (Math.Abs(obj.Vector_x) < 3) {
					obj.Vector_x = 0;
				}
			}
			obj.Center = new CCPoint(obj.Center.X + obj.Vector_x, obj.Center.Y);
			objectView.Center = obj.Center;
			objectView.Layer.ZPosition = (int)(obj.Z*200);
		}

		/// <summary>
		/// Every hat resting in the holder and not being dragged is placed at the horizontal middle
		/// and minimum Y of the holder's "head" rectangle.
		/// </summary>
		public static void Hat_holder(ObjectView objectView) {
			if (objectView.Subviews.Count == 0) {
				return;
			}

			foreach (ObjectView hat in objectView.Subviews) {
				if (!hat.Object.Moving) {
					CGRect head = objectView.Object.GetRectForFetcher("head",false).CGRectValue();
					hat.Object.Center = new CCPoint(CGRect.GetMidX(head),CGRect.GetMinY(head));
					hat.Center = hat.Object.Center;
					hat.Object.Position_state = "";
					hat.UpdateImage();
				}
			}
		}

		/// <summary>
		/// Toggles the darkness object like Lightswitch_back, without touching the "light" objects,
		/// the switch alpha or the fire state.
		/// </summary>
		public static void Bed_light(ObjectView objectView) {
			ObjectView light = objectView.RoomView.FindObjectViewWithName("darkness");
			light.Object.BoolValue("on",!light.Object.Bool("on"));

			if (light.Object.Bool("on")) {
				light.Object.State = "lights";
			} else {
				light.Object.State = "";	
			}
			light.UpdateImage();
			
		}

//*************************************
// ALARM CLOCK
//*************************************				
		public static void Alarm_blink(ObjectView view) {
			// Millisecond/100 gives 0 to 9, so the overlay shows for the first half of each
			// second.
			int cpos = DateTime.UtcNow.Millisecond/100;
			CCSprite overlay = view.Overlaysprite;
		
			overlay.Visible = (cpos < 5);

		}

		/// <summary>
		/// Starts the beep if there is no background sound or it has stopped, and stops it if it is
		/// playing; the dog is bothered on every press.
		/// </summary>
		public static void Alarm_toggle(ObjectView view) {
			if (view.BackgroundSound == null) {
				view.PlayBackgroundSound("alarm-beep.wav");
			} else {
				if (view.BackgroundSound.IsPlaying) {
					view.StopBackgroundSound();
				} else {
					view.PlayBackgroundSound("alarm-beep.wav");
				}
			}
			Bother_dog(view);
		}
		
		/// <summary>
		/// Stopping returns early, so only switching the alarm on calls Bother_dog.
		/// </summary>
		public static void Hospital_alarm_toggle(ObjectView view) {
			if (view.SoundPlaying) {
				view.StopSound();	
				return;
			} else {
				view.PlaySound(-1);	
			}
			Bother_dog(view);
		}

		/// <summary>
		/// Takes the room's "blanket" into this view as a subview, where the blanket handlers read
		/// it as Subviews[0], holding it first if nothing holds it yet.
		/// </summary>
		public static void Blanket_init(ObjectView view) {
			ObjectView blanket = view.RoomView.FindObjectViewWithName("blanket");
			if (blanket==null) {
				return;
			}
			if (!blanket.Object.held) {
				view.Object.HoldOn(blanket.Object,"blanketholder");
			}
			view.AddSubview(blanket);
			// Right-aligns the blanket and centres it vertically within the holder.
			blanket.Center = new CCPoint(view.Bounds.Size.Width-(blanket.Frame.Size.Width/2),view.Bounds.Size.Height/2);
		}

		//*************************************
		// SHAVER
		//*************************************
		public static void Shaver(ObjectView shaver) {
			if (shaver.BackgroundSound != null && shaver.BackgroundSound.IsPlaying ) {
				if (!shaver.Object.Moving) {
					shaver.StopBackgroundSound();
					return;
				}
			} else {
				if (shaver.Object.Moving) {
					shaver.PlayBackgroundSound("shaver-buzz.wav").Volume = 1;
				}
			}
		}

		public static void MPC_fireplace(ObjectView fire) {
			Fireplace(fire);
		}

		/// <summary>
		/// Caches the "fire" view in the object's temporary store so the name lookup runs only
		/// once.
		/// </summary>
		public static void Fireplace(ObjectView fire) {
            var fireplace = (ObjectView)fire.Object.TempObject("fire");
            if (fireplace==null) {
				fireplace = fire.RoomView.FindObjectViewWithName("fire");
				fire.Object.TempObject("fire",fireplace);
			}


			// With the fire off, the flames are cleared and the sound stopped on every device
			// type; the iPhone device type returns before any animation.
			if (!fireplace.Object.Bool("on")) {
				fire.Object.State = "";
				fire.UpdateImage();
				if (fire.BackgroundSound != null) {
					fire.StopBackgroundSound();
				}
				return;
			}

			if (DHHouse.DeviceType() == DeviceType.iPhone) {
				return;
			}

			if (fire.BackgroundSound == null || !fire.BackgroundSound.IsPlaying) {
				
				// The crackle only starts when the view's scale is above 0.5.
				if (fire.Scale > 0.5) {
					fire.PlayBackgroundSound("fireplace").Volume = 0.47f;
				}
			}

			
			fire.Hidden = false;
			
			int newframe;
			// Same six-call frame timer as Candle, but with frames 0 to 3.
			if (fire.Object.Value("frameselapsed") < 1) {
				
				int lastframe = (int)fire.Object.Value("frame");
				newframe = (Utils.arc4random() % 4);
				while (newframe == lastframe) {
					newframe = (Utils.arc4random() % 4);
				}
				fire.Object.ValueValue("frame",newframe);
				fire.Object.ValueValue("frameselapsed",5);
			} else {
				fire.Object.ValueValue("frameselapsed",fire.Object.Value("frameselapsed")-1);
				return;
			}		
			
			fire.Object.State = newframe.ToString();
			fire.UpdateImage();
		}

		/// <summary>
		/// Flips the fire and the darkness flag, then Lightswitch_back flips the darkness back.
		/// Starting with the lights on: on, off, then on again, so the lights end unchanged while
		/// the darkness state and "light" objects are redrawn with the new fire state.
		/// </summary>
		public static void Toggle_fireplace(ObjectView fireView) {
			ObjectView fire = fireView.RoomView.FindObjectViewWithName("fire");
			fire.Object.BoolValue("on",!fire.Object.Bool("on"));
			
			ObjectView light = fireView.RoomView.FindObjectViewWithName("darkness");
			light.Object.BoolValue("on",!light.Object.Bool("on"));                
			ObjectView lamp = fireView.RoomView.FindObjectViewWithName("lamp");
			Animations.Lightswitch_back(lamp);
		}

		
		//*************************************
		// DVD/TV
		//*************************************
		public static void Dvd(ObjectView s) {
			ObjectView tv = s.RoomView.FindObjectViewWithName("tv");
			tv.ToggleVideo();
			Tv(tv);
		}

		
		//*************************************
		// TV
		//*************************************
		public static void Tv_switch(ObjectView s) {
			ObjectView tv = s.RoomView.FindObjectViewWithName("tv");
			tv.ToggleVideo();
			Tv(tv);
		}		

	}
}
