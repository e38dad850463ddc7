/*
 * Sets up and animates the hospital room's objects: the IV bag and its drip, the beds, the ECG
 * monitor, the oxygen masks, the opthalmoscope, the x-ray bed, machine, screen, printer and
 * lights, plus a nearest-food search for pets and a routine that disturbs dogs. Most handlers
 * advance a small fixed step on each call and keep their state between calls in per-object values
 * (Value/ValueValue, Bool, TempObject), finding other views by name in the room. The init handlers
 * must run before their repeating partners, because they add the subviews and cache the references
 * those partners read, such as Subviews[0] and the "board", "graph", "cam" and "bed" entries. The
 * x-ray parts are linked: Xray_machine_position clamps the camera's position, Xray_screen pans its
 * image from the camera's centre, and Take_xray copies the same framing onto a printed sheet.
 */
using System;
using Claunia.PropertyList;
using CocosSharp;
using System.Collections.Generic;

namespace BriroVia
{
	partial class Animations
	{
		public static void Iv_bag_init(ObjectView bag)
		{
			// Adds the bag image as the view's first subview, which Iv_bag_drip later moves
			// through Subviews[0]. It uses the same Y formula as the drip, so a saved driplevel is
			// restored on load.
			DHImage image = DHImage.ImageNamed(bag.Object.String("bag-image"), false, false, false);
			
			DHImageView iv = new DHImageView(image);
			bag.AddSubview(iv);
			
			iv.Center = new CCPoint(bag.Object.Width/2.0f,bag.Object.Value("driplevel")+bag.Object.Height/2.0f);

		}
		
		public static void Iv_bag_drip(ObjectView bag)
		{
			// The drip only advances while the bag's holder is itself held, that holder names a
			// bed, and something lies on that bed's "hospitalbed" slot.
			if (!bag.Object.Held_by.Held)
			{
				return;
			}
			
			string bed = bag.Object.Held_by.Held_by.String("bed");
			
			if (bed == null)
			{
				return;
			}
			
			ObjectView bedView = bag.RoomView.FindObjectViewWithName(bed);
			
			if (bedView == null)
			{
				return;
			}
			
			if (bedView.Object.GetObjectOn("hospitalbed") == null)
			{
				return;
			}
			
			float level = bag.Object.Value("driplevel");
			
			// Each call adds 0.005 until the level reaches 30, so the level stops rising at just
			// over 30.
			if (level < 30)
			{
				level+=0.005f;
				bag.Object.ValueValue("driplevel",level);
			}
			
			// The level is snapped to quarter units so the image moves in steps of 0.25 and not
			// every frame. For example, 12.37 becomes floor(49.48)/4, which is 12.25.
			level = (float)Math.Floor(level*4)/4;
			
			DHView iv = bag.Subviews[0];
			
			
			iv.Center = new CCPoint(iv.Center.X,level + bag.Object.Height/2.0f);
		}
		
		public static void Iv_drip_drop(ObjectView drop)
		{
			// The drop is hidden first, so every early return below leaves it invisible. It is
			// shown again only when all the lookups succeed.
			drop.Hidden = true;
			
			string bed = drop.Object.String("bed");
			
			if (bed == null)
			{
				return;
			}
			
			ObjectView bedView = drop.RoomView.FindObjectViewWithName(bed);
			
			if (bedView == null)
			{
				return;
			}
			
			if (bedView.Object.GetObjectOn("hospitalbed") == null)
			{
				return;
			}
			
			string drip = drop.Object.String("drip");
			
			if (drip == null)
			{
				return;
			}
			
			ObjectView bagView = drop.RoomView.FindObjectViewWithName(drip);
			
			if (bagView == null)
			{
				return;
			}
			
			// The level is read from the object two "default" slots deep on the bag. A missing
			// object counts as empty.
			DHObject level = bagView.Object.GetObjectOn("default")?.GetObjectOn("default");
			
			// Gives milliseconds within the current minute, shifted by the per-drop "timeoffset"
			// so several drops can blink out of phase.
			int timeSecs = DateTime.UtcNow.Second*1000+DateTime.UtcNow.Millisecond+(int)drop.Object.Value("timeoffset");
			
			if (level == null || level.Value("driplevel") > 25)
			{
				drop.Object.State = "empty";
				// In the empty state the drop dims to 0.2 for the first 350 ms of every second.
				drop.Alpha = (timeSecs%1000 < 350)?0.2f:1.0f;
			}
			else
			{
				drop.Object.State = "";
				// When not empty, the drop is fully visible only for the first 250 ms of each
				// 2-second cycle and dim for the rest.
				drop.Alpha = (timeSecs%2000 > 250)?0.2f:1.0f;
			}
			
			drop.UpdateImage();
			
			drop.Hidden = false;
			
		}



		public static void Iv_bag(ObjectView bag)
		{
			// With no position state the bag is resting. It leans toward the room's centre, with
			// negative skew and +20 degrees of rotation on the left half and the mirror values on
			// the right.
			if (bag.Object.Position_state == null || bag.Object.Position_state.IsEqualToString(""))
			{
				if (bag.Object.Center.X < bag.Object.Room.Width/2.0f)
				{
					bag.SkewX = -0.425f;
					bag.ScaleY = 0.600f;
					bag.Rotation = 20.0f;
				}
				else
				{
					bag.SkewX = 0.425f;
					bag.ScaleY = 0.600f;
					bag.Rotation = -20.0f;
				}
			}
			else if (bag.Object.Position_state.IsEqualToString("moving"))
			{
				bag.Rotation = 0;
				bag.SkewX =  0;
				bag.Scale = 1.2f;
			}
			else
			{
				bag.Rotation = 0;
				bag.SkewX =  0;
				bag.Scale = 1.0f;
			}
			
			// In the resting branch ScaleY is 0.6, so this always replaces it with 0.8 and sets
			// ScaleX to 0.9.
			if (bag.ScaleY < 0.7)
			{
				bag.ScaleY = 0.8f;
				bag.ScaleX = 0.9f;
			}
			
			// The skew is scaled by the object's width. For example, -0.425 on a 40-wide bag gives
			// -0.425*40*1.9 = -32.3, and zero skew stays zero.
			bag.SkewX = bag.SkewX*bag.Object.Width*1.9f;
		}
		
		
		public static void Hospital_bed_init(ObjectView bed)
		{
			bed.ClipsToBounds = true;
		}

		public static void Hospital_bed(ObjectView bed)
		{
			// The bed's state, and so the image UpdateImage picks, is "occupied" whenever anything
			// is on the "hospitalbed" slot.
			if (((NSArray)bed.Object.GetObjectsOn("hospitalbed")).Count > 0)
			{
				bed.Object.State = "occupied" ;
			}
			else
			{
				bed.Object.State = "";
			}
			
			bed.UpdateImage();
		}

		public static void Ecg_init(ObjectView view)
		{
			// The 250-sample graph ring buffer, with a baseline of 10, is created only on devices
			// ranked above iPhone.
			if (DHHouse.DeviceType() > DeviceType.iPhone)
			{
				float[] graph = new float[250];
				view.Object.TempObject("graph",graph);
				
				for (int i = 0;i<250;i++)
				{
					graph[i] = 10;
				}
			}
			
			// A random start time between 0 and 999 puts each monitor's trace at a different
			// phase.
			view.Object.ValueValue("time",(Utils.arc4random()%1000));
			DHBlackboard board = view.Object.ObjectValue("board") as DHBlackboard;
			
			// The 62x50 blackboard is created once and stored on the object, so it persists when
			// the view is rebuilt.
			if (board == null)
			{
				board = new DHBlackboard(62,50,false);
				board.Clear();
				board.NoMPC = true;
				board.SetColour(UIColor.GreenColor());
				view.Object.ObjectValue("board", board);
			}
			
			DHView newView = new DHView(CGRect.Make(0.0f,0.0f,62.0f,50.0f));
			view.AddSubview(newView);
			newView.Scale = 0.52f;
			newView.Alpha = 0.75f;
			newView.Center = new CCPoint(37,17);
			newView.Rotation = -1;
			
			view.AnchorPoint = view.AnchorPoint;
			newView.Layer.sprite.BlendFunc = new CCBlendFunc(CCOGLES.GL_ONE,CCOGLES.GL_ONE_MINUS_SRC_COLOR);
		}

		public static void Ecg_toggle(ObjectView view)
		{
			view.Object.BoolValue("off",!view.Object.Bool("off"));
			view.RoomView.PlaySoundMustFinish("switch",false);
		}

		public static void Ecg(ObjectView view)
		{
			// Counts the 20 ms steps covered by this frame's interval; for example, 0.06 s gives 3
			// steps.
			int frames = (int)Math.Round(Animator.Interval()/0.02);
			
			int skipFrame = (int)view.Object.Value("skipframe");
			skipFrame--;
			
			frames += (int)view.Object.Value("skipframes");
			
			// The trace redraws once every five calls. While skipframe is still above zero, the
			// steps from skipped calls pile up in "skipframes", and the drawing call replays them
			// all. For example, after a draw skipframe is 5, so the next four calls only
			// accumulate, and the fifth (when skipframe reaches 0) draws every stored step.
			if (skipFrame > 0)
			{
				view.Object.ValueValue("skipframes",frames);
				view.Object.ValueValue("skipframe",skipFrame);
				return;
			}
			
			view.Object.ValueValue("skipframe", 5);
			view.Object.ValueValue("skipframes", 0);
			
			CCPoint result = view.Superview.ConvertPointToView(view.Center,view.RoomView.Superview.Superview);
			
			//something wrong - don't draw line if too off of the screen
			if (result.X < 0 || result.X > 1024)
			{
				return;
			}
			
			DHBlackboard board = view.Object.ObjectValue("board") as DHBlackboard;
			
			string bedName = view.Object.String("bed");
			ObjectView bedView = view.RoomView.FindObjectViewWithName(bedName);
			
			DHObject bed = bedView.Object.GetObjectOn("hospitalbed");
			
			int beatInterval = (int)bedView.Object.Value("beatinterval");
			
			string heart = view.Object.String("heart");
			ObjectView heartView = view.RoomView.FindObjectViewWithName(heart);
			
			float[] smallGraph = view.Object.TempObject("graph") as float[];
			
			// Each step writes one sample at time mod 250 and draws the segment from the previous
			// sample to it.
			for (int i = 0;i < frames;i++){
			
				int time0 = (int)view.Object.Value("time");
				int time = time0%250;
				
				int eTime = time0;
				
				float last = view.Object.Value("last");
				
				// The default sample is baseline noise between 10 and 19.
				float peak = Utils.arc4random()%10+10;
				
				if (bed == null)
				{
					// With no patient the line is flat at 10 and the heart icon stays dim at 0.4.
					peak = 10;
					heartView.Alpha = 0.4f;
				}
				else
				{
					beatInterval += (int)bed.Value("heartoffset");
					
					// One beat's shape is laid out over the beat interval: a spike of 60 to 69 at
					// offset 0 (with a beep unless the monitor is switched off), a dip of 0 to 4
					// at offset 3, and a bump of 30 to 39 at offset 11.
					if (eTime%beatInterval == 0)
					{
						heartView.Alpha = 1.0f;
						peak = Utils.arc4random()%10+60;
						if (!view.Object.Bool("off"))
						{
							view.PlaySound(-1);
						}
					}
					else if (eTime%beatInterval == 3)
					{
						peak = Utils.arc4random()%5;
					}
					else if (eTime%beatInterval == 11)
					{
						peak = Utils.arc4random()%10+30;
					}
					
					
					// After each beat the heart icon fades by 0.05 per step until it drops to
					// about 0.5.
					if (heartView.Alpha > 0.5)
					{
						heartView.Alpha-=0.05f;
					}
				}
				
				smallGraph[time] = peak;
				view.Object.ValueValue("last",peak);
				
				view.Object.ValueValue("time",(eTime+1));
			
				if (DHHouse.DeviceType() == DeviceType.iPhone)
				{
					board.Clear();
				}
				else
				{
					// Samples map four to a pixel column, so 250 samples span about 62 pixels.
					// Five columns ahead of the pen are erased first.
					board.EraseRect(time/4,0,5,25);
				
					// Redraws older parts of the ring: 120 samples ahead of the pen in dark green
					// and 234 ahead (16 behind it) in bright green, so the trace looks like it
					// fades with age.
					int pos0 = (time + 120)%250;
					board.SetColour(new CCColor4F(0.0f,0.5f,0.0f,1.0f));
					board.DrawSimple((float)(pos0/4), smallGraph[pos0]/4.0f, (float)((pos0+1)/4), (float)(smallGraph[(pos0+1)%250]/4.0f), 1.0f);
				
					pos0 = (time + 234)%250;
				
					board.SetColour(UIColor.GreenColor());
					board.DrawSimple((float)(pos0/4), smallGraph[pos0]/4.0f, (float)((pos0+1)/4), (float)(smallGraph[(pos0+1)%250]/4.0f), 1.0f);
				
					board.SetColour(UIColor.WhiteColor());
				}
				
				// The newest segment is drawn in white, with sample values also divided by 4; a
				// spike of 60 rises 15 pixels.
				board.DrawSimple((time-1)/4,last/4.0f,time/4,peak/4.0f,1.0f);
			}
			
			// Pushes the blackboard's pixels into the subview that Ecg_init added.
			view.Subviews[0].Layer.Contents = board.CGImageRef();
		}


		/// <summary>
		/// Returns false on every path. If the mask is moving or already on the named holder,
		/// nothing happens.
		/// </summary>
		public static bool _return_to_mask_holderHolder(ObjectView mask,string holder)
		{
			if (mask.Object.Moving)
			{
				return false;
			}

			DHObject holding = mask.Object.Held_by;

			if (holding != null)
			{
				if (holding.Name.IsEqualToString(holder))
				{
					return false;
				}

				// A person keeps the mask. A pitched sound plays, but only if none is already
				// playing: 1.5 by default, 1.2 for "mummy" and 0.9 for "daddy".
				if (holding.IsType("person"))
				{
					if (!mask.SoundPlaying)
					{
						FISound sound = mask.PlaySound(-1);
						sound.Pitch = 1.5f;

						if (holding.PersonType.IsEqualToString("mummy"))
						{
							sound.Pitch = 1.2f;
						}
						else if (holding.PersonType.IsEqualToString("daddy"))
						{
							sound.Pitch = 0.9f;
						}
					}

					return false;
				}

				// Any other holder has to release the mask first, so it can be hung back on the
				// holder's "default" slot.
				mask.Object.Held_by.Drop(mask.Object);
			}

			ObjectView holderView = mask.RoomView.FindObjectViewWithName(holder);
			holderView.Hold(mask,"default");

			return false;
			
		}
		
		public static void Return_to_mask_holder(ObjectView mask)
		{
			_return_to_mask_holderHolder(mask,"oxygen mask holder");
		}
		
		public static void Return_to_mask_holder2(ObjectView mask)
		{
			_return_to_mask_holderHolder(mask,"oxygen mask holder 2");
		}

		public static void Opthalmoscope(ObjectView scope)
		{
			// The scope snaps back to its holder whenever it is neither held nor being dragged.
			if (scope.Object.Held)
			{
				return;
			}

			if (scope.Object.Moving)
			{
				return;
			}
			
			ObjectView holderView = scope.RoomView.FindObjectViewWithName("opthalmoscope holder");
			holderView.Hold(scope,"default");
		}

		public static void Xray_bed(ObjectView bed)
		{
			// The blanket is the first object on the bed's "blanket" slot.
			ObjectView blanketView = bed.FindObjectView((DHObject)((NSArray)bed.Object.GetObjectsOn("blanket"))[0]);

			ObjectView light = bed.RoomView.FindObjectViewWithName("darkness");
			ObjectView flashView = bed.RoomView.FindObjectViewWithName("button flash");
			ObjectView lightView = bed.RoomView.FindObjectViewWithName("red light");

			NSArray onBed = bed.Object.GetObjectsOn("xraybed") as NSArray;

			DHObject personOn = null;

			// A person counts only when exactly one object lies on the "xraybed" slot.
			if (onBed != null && onBed.Count == 1)
			{
				personOn = onBed[0] as DHObject;
			}

			if (personOn != null && !personOn.PersonType.IsEqualToString("baby"))
			{
				// For anyone except a baby, the blanket is brought in front at z 1000. Its state
				// is "full" for a boy or girl and "adult" otherwise.
				blanketView.Layer.ZPosition = 1000;

				if (personOn.PersonType.IsEqualToString("boy") || personOn.PersonType.IsEqualToString("girl"))
				{
					blanketView.Object.State = "full";
				}
				else
				{
					blanketView.Object.State = "adult";
				}

				// The room darkens by 0.01 per call while a patient is on the bed.
				if (light.Alpha < 1.0)
				{
					light.Alpha +=0.01f;
				}

				int timeSecs = DateTime.UtcNow.Second*1000+DateTime.UtcNow.Millisecond;
				// The flash button is visible for the first half of each second.
				flashView.Hidden =  (timeSecs%1000 > 500);
				
				// The red light ramps up during the second 800 ms of each 1.6-second cycle and
				// down during the first, and is then clamped to the 0 to 1 range.
				if (timeSecs%1600 > 800)
				{
					lightView.Alpha += 0.02f;
				}
				else
				{
					lightView.Alpha -= 0.02f;
				}

				if (lightView.Alpha > 1.0)
				{
					lightView.Alpha = 1.0f;
				}
				else if (lightView.Alpha < 0)
				{
					lightView.Alpha = 0f;
				}


				ObjectView printerView = bed.RoomView.FindObjectViewWithName("printer");

				// Once a print is waiting in the printer, the flash button stays hidden.
				if (((NSArray)printerView.Object.GetObjectsOn("xrayprinter")).Count > 0)
				{
					flashView.Hidden = true;
				}

				ObjectView personView = bed.FindObjectView(personOn);

				// Every subview of the patient's view is made fully transparent.
				foreach (DHView targetSubView in personView.Subviews)
				{
					targetSubView.Alpha = 0.0f;
				}
			}
			else
			{
				blanketView.Object.State = "";

				if (light.Alpha > 0)
				{
					light.Alpha -=0.01f;
				}

				flashView.Hidden = true;
				blanketView.Layer.ZPosition = 1;
				// With no qualifying patient, any single object on the bed is put at z 1000, in
				// front of the blanket at z 1.
				if (personOn != null)
				{
					ObjectView personView = bed.FindObjectView(personOn);
					personView.Layer.ZPosition = 1000;
				}
				
				lightView.Alpha = 0;
			}

			blanketView.UpdateImage ();
			// Centres the blanket on the bed's area with an 8-unit offset. For example, a 200-wide
			// bed with a 160-wide blanket gives 100 + 20 + 8 = 128.
			blanketView.Center = new CCPoint (bed.Object.Width / 2.0f + (bed.Object.Width - blanketView.Object.Width) / 2.0f + 8,
				                bed.Object.Height / 2.0f + (bed.Object.Height - blanketView.Object.Height) / 2.0f + 8);
			// The model's centre is copied from the view so the saved position matches what is
			// drawn.
			blanketView.Object.Center = blanketView.Center;


			if (!bed.Object.Bool("bedmoving"))
			{
				return;
			}

			// While "bedmoving" is set, the bed moves 0.5 per call, upward in Y terms when "bedup"
			// is set, and is clamped between 550 and 570.
			float newY = bed.Object.Center.Y;

			if (bed.Object.Bool("bedup"))
			{
				newY -= 0.5f;
			}
			else
			{
				newY += 0.5f;
			}

			if (newY < 550)
			{
				newY = 550;
			}

			if (newY > 570)
			{
				newY = 570;
			}

			bed.Object.Center = new CCPoint(bed.Object.Center.X,newY);
			bed.Center = bed.Object.Center;
		}

		public static void Move_bed_tray(ObjectView table)
		{

		}

		public static void Xray_machine_init(ObjectView camera)
		{
			// Caches the top and middle camera views on the machine, and a back-link from the top
			// part to the machine, for Xray_machine_position to use each call.
			ObjectView cam = camera.RoomView.FindObjectViewWithName("xray camera top");
			ObjectView cam2 = camera.RoomView.FindObjectViewWithName("xray camera middle");
			camera.Object.TempObject("camtop",cam);
			camera.Object.TempObject("cammiddle",cam2);
			cam.Object.TempObject("cam",camera);
		}

		public static void Xray_machine_position(ObjectView camera)
		{
			// The hydraulic loop is started once at zero volume; its volume then follows movement.
			AVAudioPlayer sound = camera.BackgroundSound;

			if (sound == null)
			{
				sound = camera.PlayBackgroundSound("hydraulic-loop.wav");
				sound.Volume = 0;
			}

			float targetX = camera.Object.Value("targetx");
			

			bool moving = false;

			// A targetx of zero or less means there is no target, so nothing moves.
			if (targetX > 0)
			{
		
				float targetY = camera.Object.Value("targety");

				float dragOffsetX = camera.Object.Value("dragoffsetx");
				
				targetX -= dragOffsetX;

				float dragOffsetY = camera.Object.Value("dragoffsety");

				targetY -= dragOffsetY;

				// The target is clamped to X 320..590 and Y up to 425. The lower Y bound of 390
				// applies only to positive values, so a non-positive targetY skips vertical
				// movement.
				if (targetX > 590)
				{
					targetX = 590;
				}
				
				if (targetX < 320)
				{
					targetX = 320;
				}
				
				if (targetY > 425)
				{
					targetY = 425;
				}
				
				if (targetY < 390 && targetY > 0)
				{
					targetY = 390;
				}

				ObjectView cam = camera.Object.TempObject("camtop") as ObjectView;
				ObjectView cam2 = camera.Object.TempObject("cammiddle") as ObjectView;

				float moveamt = 1;

				if (targetX > 0)
				{
					// Moves 1 unit per call with a dead zone of plus or minus 1. All three parts
					// shift horizontally.
					if ((targetX) < (camera.Center.X)-1)
					{
						camera.Center = new CCPoint(camera.Center.X-moveamt,camera.Center.Y);
						cam.Center = new CCPoint(cam.Center.X-moveamt,cam.Center.Y);
						cam2.Center = new CCPoint(cam2.Center.X-moveamt,cam2.Center.Y);

						moving = true;
					}
					else if ((targetX) > (camera.Center.X)+1)
					{
						cam.Center = new CCPoint(cam.Center.X + moveamt,cam.Center.Y);
						camera.Center = new CCPoint(camera.Center.X +moveamt,camera.Center.Y);
						cam2.Center = new CCPoint(cam2.Center.X+moveamt,cam2.Center.Y);
						moving = true;
					}
				}

				if (targetY > 0)
				{
					if ((targetY) < (camera.Center.Y) - 1)
					{
						// Vertically, the top part stays put and the middle part moves at half
						// rate, so it stays between the top and the machine.
						camera.Center = new CCPoint(camera.Center.X,camera.Center.Y-moveamt);
						cam2.Center = new CCPoint(cam2.Center.X,cam2.Center.Y-moveamt/2.0f);
						
						moving = true;
					}
					else if ((targetY) > (camera.Center.Y) + 1)
					{
								
						camera.Center = new CCPoint(camera.Center.X,camera.Center.Y+moveamt);
						cam2.Center = new CCPoint(cam2.Center.X,cam2.Center.Y+moveamt/2.0f);
						
						moving = true;
					}
				}

				camera.Object.Center = camera.Center;
				cam2.Object.Center = cam2.Center;
				cam.Object.Center = cam.Center;

			}


			int soundCount = (int)camera.Object.Value("soundcount");

			// When movement stops, the loop keeps playing for 30 more calls. Only then is it
			// silenced and the stop sound played, so pauses shorter than that don't restart the
			// sound.
			if (!moving)
			{
				if (soundCount > 0)
				{
					soundCount--;
				}

				if (soundCount == 0 && sound.Volume > 0)
				{
					sound.Volume = 0f;
					FISound sound2 = camera.RoomView.PlaySoundMustFinish ("hydraulic-stop",true);
					sound2.Gain = 0.5f;
				}

			}
			else
			{
				soundCount = 30;

				// The start sound plays only when movement resumes from silence. After that the
				// loop's volume rises 0.02 per call up to 0.5.
				if (sound.Volume == 0)
				{
					FISound sound2 = camera.RoomView.PlaySoundMustFinish ("hydraulic-start",true);
					sound2.Gain = 0.5f;
				}
				sound.Volume += 0.02f;

				if (sound.Volume > 0.5f)
				{
					sound.Volume = 0.5f;
				}
			}

			camera.Object.ValueValue("soundcount", soundCount);
		}


		public static void Xray_screen_init(ObjectView xray)
		{
			// This clipping container becomes Subviews[0], which _setXrayScreenTo fills with the
			// x-ray image.
			DHView view = new DHView(xray.Bounds);
			xray.AddSubview(view);

			view.ClipsToBounds =  true;

			// Clearing the stored image name makes the first _setXrayScreenTo call load an image.
			xray.Object.StringValue("xrayimg","");
			xray.Object.TempObject("ximg",null);

			xray.SkewY = 0.25f;
			xray.Scale = 0.6f;

			if (xray.Object.Name.IsEqualToString("xray screen 2"))
			{
				xray.SkewY = -0.23f;
				xray.Scale = 0.6f;
			}

			// The skew is scaled by half the screen's height. Screen 2 is skewed the opposite way.
			xray.SkewY = xray.SkewY*xray.Object.Height / 2f;

			ObjectView cam = xray.RoomView.FindObjectViewWithName("xray camera");
			xray.Object.TempObject("cam",cam);

			ObjectView bed = xray.RoomView.FindObjectViewWithName("xray bed");
			xray.Object.TempObject("bed",bed);
		}

		public static void MPC_xray_screen(ObjectView xray)
		{
			Xray_screen(xray);
		}

		public static void Xray_screen(ObjectView xray)
		{
			// The image view is read before any swap; it is re-read below after _setXrayScreenTo
			// may have replaced it.
			DHImageView image = xray.Object.TempObject("ximg") as DHImageView;

			ObjectView cam = xray.Object.TempObject("cam") as ObjectView;

			ObjectView bed = xray.Object.TempObject("bed") as ObjectView;

			NSArray onBed = bed?.Object.GetObjectsOn("xraybed") as NSArray;

			if (onBed != null && onBed.Count == 1)
			{
				DHObject person = onBed[0] as DHObject;

				if (image != null)
				{
					image.superview.Hidden = false;
				}

				// A baby hides the image entirely. Otherwise the image is chosen by person type,
				// and for "mummy" also by the outfit's pregnancy flag.
				if (person.PersonType.IsEqualToString("baby"))
				{
					if (image != null)
					{
						image.superview.Hidden = true;
					}
				}
				else if (person.PersonType.IsEqualToString("boy") || person.PersonType.IsEqualToString("girl"))
				{
					_setXrayScreenTo(xray,"hospital-xray-body-screen-child.png");
				}
				else if (person.PersonType.IsEqualToString("mummy") && ((DHObject)(person.Wearing["outfit"])).BoolValue("pregnancy"))
				{
					_setXrayScreenTo(xray,"hospital-xray-body-screen-pregnant.png");
				}
				else
				{
					_setXrayScreenTo(xray,"hospital-xray-body-screen.png");
				}

				image =  xray.Object.TempObject("ximg") as DHImageView;
			}
			else
			{
				if (image == null)
				{
					return;
				}
		
				image.superview.Hidden = true;
			}

			if (image == null)
			{
				return;
			}

			CGSize imageSize = image.Frame.Size;

			float loY = imageSize.Height;
			float loX = imageSize.Width;

			// Pans the image against the screen from the camera's position. A camera Y of 390 puts
			// the image's right edge on the screen's right edge; a Y of 425 puts its left edge at
			// 0. Camera X from 320 to 590 pans vertically in the same way.
			image.Center = new CCPoint(
				(1-(cam.Object.Center.Y-390)/35)*-(loX-xray.Object.Width)+loX/2, 
				(cam.Object.Center.X-320)/270*-(loY-xray.Object.Height)+loY/2);

			// A random alpha offset each call makes the screen flicker.
			xray.Alpha = 0.85f + Utils.arc4random()%15/10.0f;
		}

		public static void _setXrayScreenTo(ObjectView screen, string img)
		{
			// Does nothing if the named image is already shown; otherwise it replaces the previous
			// image view.
			if (screen.Object.String("xrayimg").IsEqualToString(img))
			{
				return;
			}

			((DHImageView)screen.Object.TempObject("ximg"))?.RemoveFromSuperview();
			
			screen.Object.StringValue("xrayimg",img);
			
			DHImageView image = new DHImageView(DHImage.ImageNamed(img,false,false,false));
			screen.Subviews[0].AddSubview(image);

			image.Layer.ZPosition = 10;
		
			screen.Object.TempObject("ximg",image);
		}

		public static void Take_xray(ObjectView view)
		{
			ObjectView bed = view.RoomView.FindObjectViewWithName("xray bed");

			// A shot needs someone on the bed, an idle printer (a playing sound means a print is
			// in progress), and a patient who is not a baby.
			if (((NSArray)bed.Object.GetObjectsOn("xraybed")).Count == 0)
			{
				return;
			}

			ObjectView printerView = view.RoomView.FindObjectViewWithName("printer");

			if (printerView.SoundPlaying)
			{
				return;
			}

			NSArray onBed = bed.Object.GetObjectsOn("xraybed") as NSArray;

			if (onBed != null && onBed.Count == 1)
			{
				DHObject person = onBed[0] as DHObject;
				if (person.PersonType.IsEqualToString("baby"))
				{
					return;
				}
			}

			view.RoomView.PlaySoundMustFinish ("bigswitch",false);
			printerView.PlaySound(-1);

			// The printer's first subview is the template; its object is copied to make the new
			// sheet.
			ObjectView old = printerView.Subviews[0] as ObjectView;

			DHObject copy = old.Object.Copy();
			ObjectView xray = new ObjectView(copy);

			printerView.AddSubview(xray);
			xray.Center = new CCPoint(20,10);

			ObjectView cam = xray.RoomView.FindObjectViewWithName("xray camera");
			ObjectView xscreen = xray.RoomView.FindObjectViewWithName("xray screen");
			string img = xscreen.Object.String("xrayimg");
			// The sheet's image name comes from the screen's, for example
			// "hospital-xray-body-screen-child.png" becomes "hospital-xray-skeleton-child.png".
			img = img.Replace("body-screen","skeleton");
			xray.Object.StringValue("ximg",img);

			DHImage image = DHImage.ImageNamed(img,false,false,false);

			CGSize imageSize = image.Size;

			// Uses the same pan formula as Xray_screen, so the print shows the framing the screen
			// showed at that moment.
			CCPoint xy = new CCPoint( (1-(cam.Object.Center.Y-390)/35)*-(imageSize.Width-xray.Object.Width)+imageSize.Width/2, 
				(cam.Object.Center.X-320)/270*-(imageSize.Height-xray.Object.Height)+imageSize.Height/2);
			
			xray.Object.ValueValue("xx",xy.X);
			xray.Object.ValueValue("xy",xy.Y);


			// The sheet starts hidden and can't be touched. After a 3.5 s delay it slides out to
			// (56,-14) over 4 s, and only then can it be touched.
			xray.UserInteractionEnabled = false;
			xray.Hidden = true;

			DHView.Animate(0.1,0,UIViewAnimationOption.CurveEaseInOut,()=>{
				view.RoomView.Alpha = 1.0f;},null);

			printerView.Hold (xray,"xrayprinter");

			xray.Object.Position_state = "printer";
			xray.Center = new CCPoint(20,10);

			DHView.Animate (4.0, 3.5, UIViewAnimationOption.CurveEaseInOut, () => {
				xray.Hidden = false;
				xray.Center = new CCPoint(56,-14);
				xray.Object.Center = xray.Center;
				
			}, (bool f) => {
				xray.UserInteractionEnabled = true;
			});
		}
		
		public static void Xray_printer_light(ObjectView view)
		{
			ObjectView printerView = view.RoomView.FindObjectViewWithName("printer");
			

			// The light pulses only while a print sits on the printer, moving alpha 0.02 per call
			// and reversing at 0 and 1.
			if (((NSArray)printerView.Object.GetObjectsOn("xrayprinter")).Count == 0)
			{
				return;
			}
			
			bool fadeIn = (view.Object.Bool("fadein"));
			
			if (fadeIn)
			{
				view.Alpha += 0.02f;
				if (view.Alpha >= 1.0)
				{
					view.Object.BoolValue("fadein",false);
				}
			}
			else
			{
				view.Alpha -= 0.02f;
				if (view.Alpha <= 0.0)
				{
					view.Object.BoolValue("fadein",true);
				}
			}
		}
		
		public static void Xray_door_light(ObjectView light)
		{
			DHObject bed = DHHouse.GetObjectWithUID("xray bed");
			
			// While anything is on the x-ray bed, the door light pulses on the same 1.6-second
			// cycle as the red light; otherwise it is hidden.
			if (bed.GetObjectOn("xraybed") != null)
			{
				light.Hidden = false;
				
				int timeSecs = DateTime.UtcNow.Millisecond + DateTime.UtcNow.Second*1000;
				
				if (timeSecs%1600 > 800)
				{
					light.Alpha += 0.02f;
				}
				else
				{
					light.Alpha -= 0.02f;
				}
				
				if (light.Alpha > 1.0)
				{
					light.Alpha = 1.0f;
				}
				else if (light.Alpha < 0)
				{
					light.Alpha = 0f;
				}
			}
			else
			{
				light.Hidden = true;
			}
		}

		private static ObjectView FindFoodFor(string type, ObjectView pet)
		{
			ObjectView food = null;
			// Starts far above any real distance, so the first match always replaces it.
			float result = 100000000000000;
			
			foreach (DHView view in pet.RoomView.AllSubViews)
			{
				if (view is ObjectView)
				{
					ObjectView _food = view as ObjectView;
					DHObject foodData = _food.Object;
					
					// A match is a movable, visible object of the given type, or one whose "food"
					// string contains the type, that isn't marked "dont_eat".
					if (foodData.Movable && !foodData.Hidden )
					{
						if (foodData.IsType(type) || (foodData.String("food")!=null && foodData.String("food").Contains(type)))
						{
							if (!foodData.Bool("dont_eat") )
							{
								if (food == null)
								{
									food = _food;
									// Distance is squared and measured in X and depth (Z), not in
									// screen Y.
									float d0 = food.Center.X - pet.Center.X;
									float d1 = food.Object.Z -pet.Object.Z;
									result = d0*d0 + d1*d1;
								}
								else
								{
									float d0 = _food.Center.X - pet.Center.X;
									float d1 = _food.Object.Z -pet.Object.Z;
									float d2 = d0*d0 + d1*d1;
									
									if (d2 < result)
									{
										food = _food;
										
										d0 = food.Center.X - pet.Center.X;
										d1 = food.Object.Z -pet.Object.Z;
										result = d0*d0 + d1*d1;
									}
								}
							}
						}
					}
				}
			}
			
			float hunger = pet.Object.GetHunger();
			
			// A pet with hunger below 60 ignores food whose squared distance is over 1000. For
			// example, dx 30 and dz 10 give exactly 1000 and are still accepted.
			if (hunger < 60)
			{
				Utils.Log("nearest food "+result.ToString());
				
				if (result > 1000)
				{
					food = null;
				}
			}
			
			return food;
		}

		public static void Bother_dog(ObjectView obj)
		{
			List<DHObject> dogs = obj.Object.Room.FindAllObjectsWithType("dog");

			foreach (DHObject dog in dogs)
			{
				// Dogs that are moving or held keep their pose. Sleeping dogs sit up and are set
				// to go back to sleep; dogs that aren't sitting sit and are set to walk next.
				if (!dog.Moving && !dog.Position_state.Contains("held"))
				{
					if (dog.Position_state.Contains("sleep"))
					{
						dog.Position_state = "sitting-right";
						dog.StringValue("nextstate","sleep");
						dog.StringValue("mission","sleep");
					}
					else if (!dog.Position_state.Contains("sitting"))
					{
						dog.Position_state = "sitting-right";
						dog.ObjectValue("lastmoved",new NSDate(DateTime.UtcNow));
						dog.StringValue("nextstate","walk");
						dog.StringValue("mission","");
					}
				}

				// Every dog, including moving or held ones, gets its next state change 7 to 11
				// seconds from now and "bothered" set to 100.
				dog.ObjectValue("nextstatetime",new NSDate(DateTime.UtcNow.AddSeconds(7 + Utils.arc4random()%5)));
				dog.ValueValue("bothered",100);
			}
		}
	}
}
