/*
 * Static handlers for a fuel-station scene and its props: a swing, a shower with steam, a fuel
 * pump and its displays, passing background cars, and car set-up. Each method takes the view it
 * drives. Swing, Pump_handle and Background_car keep state between calls in the object's stored
 * values ("angle", "total", "speed"). Pump_screen and Pump_display keep theirs in temporary
 * objects. The init handlers create child labels, emitters and named subview references under
 * TempObject keys that the repeating handlers read back, so an init must run before its matching
 * update. Pump_handle adds to "total", which Pump_display turns into cost and quantity readouts.
 */
using System;
using System.Collections.Generic;
using CocosSharp;
using ExtensionMethods;


namespace BriroVia
{
    partial class Animations     
    {  
        /// <summary>
        /// Advances a damped pendulum by one step and draws the swing at the new angle. The angle,
        /// velocity and acceleration live in the object's values, so each call continues from where
        /// the last one stopped.
        /// </summary>
        public static void Swing(ObjectView objectView)                                            
        {                                                                                           
            
            // Whatever sits on the "seat" is drawn behind everything if its view is taller than
            // 200, and far in front otherwise. This layering is refreshed even when the swing
            // itself is being dragged.
            ObjectView holder = objectView.FindObjectView(objectView.Object.GetObjectOn("seat"));
            if ((holder != null)&&(!holder.Object.Moving)) {
				if (holder.Frame.Size.Height > 200)
				{
					holder.Layer.ZPosition = 1;
				}
				else {
					holder.Layer.ZPosition = 400000;
				}
            }                                                                                       
            
            // Counts the frame time in 0.02 s units. For example, 0.04 s gives 2 and 0.02 s gives
            // 1. Math.Round rounds halves to even, so 0.01 s or less gives 0 and the swing does
            // not move on that call.
            double interval = Math.Round(Animator.Interval() / 0.02);
            DHObject o = objectView.Object;
			// While the swing is being dragged, the physics is skipped so it doesn't fight the
			// drag.
			if (o.Moving)
			{
				return;
			}
            // These constants only matter through the ratio g/r, which is 0.00196, and the damping
            // factor f.
            double g = 9.8;                                                                         // g is the acceleration due to gravity
            double r = 5000;                                                                        // radius
            double f = 0.004;                                                                       // friction
            double angle = o.Value("angle");
            double angular_velocity = o.Value("angular_velocity");
			double angular_acceleration = o.Value("angular_acceleration");

			// Near the lowest point friction is turned off, so a small swing is not damped
			// straight to a stop.
			if ((Math.Abs(angle) <0.01))
			{
				f = 0;
			}
            // When the swing is almost still, a random remainder of 7, 8 or 9 adds a tiny push of
            // -0.0004, which keeps a slight sway going.
            if ((Math.Abs(angular_velocity) < 0.002)&&(Utils.arc4random()%10 > 6))
            {
                angular_velocity -= 0.0004;
            }
            // The tilt is clamped to [-1, 1] before Atan, so the extra angle never goes past ±45°
            // (±π/4).
            double acceleration = DHHouse.SharedDHHouse().Accelerationy;                            // this is how the scene is tilted
            if (acceleration > 1)
            {
                acceleration = 1;
            }
            if (acceleration < -1)
            {
                acceleration = -1;
            }
            // The tilt shifts the rest position: with acceleration 1 the swing settles where angle
            // + π/4 is 0, which is at -45°.
            double addangle = Math.Atan(acceleration);                                              // so the house tilt has an effect

            // Pendulum equation: α = -(g/r)·sin(θ + tilt) - f·ω. For θ = 0.1, no tilt and ω = 0, α
            // ≈ -0.00196 × 0.0998 ≈ -0.000196. With interval 1, ω becomes -0.000196 and θ becomes
            // 0.099804. The velocity is updated first and the angle then uses the new velocity.
            double newangular_acceleration = -(g/r * Math.Sin(angle + addangle)) - f*angular_velocity;
            angular_velocity += newangular_acceleration * interval;
            angle += angular_velocity * interval;
            // These values are written back so the next call carries on the motion. The stored
            // acceleration is also what the next call's sound check compares against.
            o.ValueValue("angle", angle);                                                        // store important variables
            o.ValueValue("angular_velocity", angular_velocity);
            o.ValueValue("angular_acceleration", newangular_acceleration);
			// The anchor is moved to the layer's y = 0 edge and the view centre is moved half the
			// object's height from the object centre, so the rotation pivots about that edge
			// rather than the middle.
			objectView.Layer.AnchorPoint = new CCPoint(0.5f, 0);
			// Converts radians to degrees: 0.1 rad is about 5.73°.
			objectView.Rotation = (float)(angle * 180 / Math.PI);            // update visual
			objectView.Center = new CCPoint(o.Center.X, o.Center.Y - CGRect.GetHeight(o.Rect) / 2);

			// A sound plays when the acceleration changes sign from the previous call, roughly
			// when the swing passes through its rest angle on each pass.
			if (((angular_acceleration < 0) && (newangular_acceleration >= 0)) ||
                ((angular_acceleration > 0) && (newangular_acceleration <= 0)))                     // sound effect for a new swing
            {
                FISound sound = objectView.PlaySound(-1);
                // Louder when faster: an angular velocity of 0.01 gives a gain of 0.1.
                sound.Gain = (float)(Math.Abs(angular_velocity)*10);                                  // sound level based on angular velocity
            }
        }                                                                                     
                                                                                              

        /// <summary>
        /// Toggles the shower. It uses the running state of the "shower water" emitter to choose,
        /// sets the steam to match, and records the result in the water's "on" flag, which Wet and
        /// Steam_init read.
        /// </summary>
        public static void Shower(ObjectView view)
        {
            ParticleEmitter waterstream = null;
            ParticleEmitter steam = null;
            ObjectView showerobject = view.RoomView.FindObjectViewWithName("shower water");
            ObjectView steamobject = view.RoomView.FindObjectViewWithName("steam");
            if (showerobject == null)
            {
                return;
            }
            // If a view holds more than one emitter, the last one found is used.
            foreach (DHView v in showerobject.Subviews)
            {
                if (v is ParticleEmitter)
                {
                    waterstream = (ParticleEmitter)v;
                }
            }
            foreach (DHView v in steamobject.Subviews)
            {
                if (v is ParticleEmitter)
                {
                    steam = (ParticleEmitter)v;
                }
            }
            // A running stream is stopped, together with its steam, and marked off. A stopped
            // stream is marked on, restarted with steam, and plays the tap sound. Only switching
            // on makes a sound.
            if (!waterstream.Stopped())
            {
                waterstream.Stop();
                steam.Stop(); 
                showerobject.Object.BoolValue("on",false);
            }
            else
            {
                showerobject.Object.BoolValue("on", true);
                waterstream.Start();
                steam.Start();  
                view.RoomView.PlaySoundMustFinish("tap-squeak");
            }
        }

        /// <summary>
        /// While the shower is on, soaks every movable object that overlaps the shower's frame and
        /// has a lower Z than the shower, including every object view nested inside it.
        /// </summary>
        public static void Wet(ObjectView shower)
        {
            // The "on" flag set by Shower is the only switch, so a shower that is off has no
            // effect.
            if (!shower.Object.Bool("on"))
            {
                return;
            }
            // Each room subview other than the shower is cast to ObjectView, so every such subview
            // needs to be one or the cast throws.
            foreach (DHView v in shower.RoomView.Subviews)
            {
                if (v != shower)
                {
					ObjectView objectview = (ObjectView)v;
					if (objectview.Object.Movable && CGRect.IntersectsRect(objectview.Frame, shower.Frame) && (objectview.Object.Z < shower.Object.Z))
					{
						// All nested object views are included, so items held by or sitting on the
						// object get wet as well.
						foreach (DHView w in objectview.AllSubViews)
						{
							if (w is ObjectView)
							{
								ObjectView wo = (ObjectView)w;
								// Wetness is set to 100 outright rather than added to.
								wo.Object.ValueValue("wet", 100);
								if (wo.Object.Name.IsEqualToString("candle"))
								{
									// A candle goes out both on its own "on" flag and on the flame
									// object sitting on it.
									wo.Object.BoolValue("on", false);
									wo.Object.GetObjectOn("flame").BoolValue("on", false);
								}
								if (wo.Object.IsType("dog"))
								{
									Bother_dog(wo);
								}
							}
						}
					}
                }
            }
        }


        /// <summary>
        /// Scares the fish only when its "scare" value is 0, so repeated calls don't overwrite a
        /// nonzero value already in progress.
        /// </summary>
        public static void xScare_fish(ObjectView objectView)
        {
			ObjectView fish = objectView.RoomView.FindObjectViewWithName("fish");
			if (fish.Object.Value("scare") == 0)
			{
				fish.Object.ValueValue("scare", 400);
			}
        }

        /// <summary>
        /// Adds a steam emitter covering a large area around the view. It uses more particles on
        /// devices ranked above iPhoneRetina, and starts it right away only if the shower water is
        /// already on.
        /// </summary>
        public static void Steam_init(ObjectView view)
        {
            // The rect starts at (-1024, -768) and is 2048 × 1768 in size, so the emission point
            // (1024, 768) sits inside it.
            ParticleEmitter steam = new ParticleEmitter(CGRect.Make(-1024, -768, 2048, 1768));
            view.AddSubview(steam);
			// Device types after iPhoneRetina get a count of 25 instead of 15.
			if (DHHouse.DeviceType() > DeviceType.iPhoneRetina)
			{
				steam.StartAtParticle(new CCPoint(1024, 768), typeof(SteamParticle), 25, 0.01f);
			}
			else {
				steam.StartAtParticle(new CCPoint(1024, 768), typeof(SteamParticle), 15, 0.01f);
			}
            // A room loaded with the shower already running shows steam at once. Otherwise steam
            // waits for Shower to start it.
            DHObject o = view.RoomView.Room.FindObjectWithName("shower water");
            if ((o != null)&&o.Bool("on"))
            {
                steam.Start();
            }
        }

        /// <summary>
        /// Keeps the pump handle's scale, sound, dispensed total and return-to-holder logic up to
        /// date. Pumping counts only while "incar" is set and the "insertend" time has not yet
        /// passed.
        /// </summary>
        public static void Pump_handle(ObjectView handle)
        {
            // While held, the handle's scale cancels the scales of all its ObjectView ancestors.
            // For example, a parent at 0.5 and a grandparent at 0.8 give sc = 2 × 1.25 = 2.5, and
            // 2.5 × 0.5 × 0.8 is 1, so the handle shows at natural size.
            if (handle.Object.Held)
            {
                ObjectView s = (ObjectView)handle.Superview;
                float sc = 1 / s.Scale;
                while (s.Superview is ObjectView)
                {
                    s = (ObjectView)s.Superview;
                    sc *= 1 / s.Scale;
                }
                handle.Scale = sc;
            }
            else
            {
                handle.Scale = 1;
            }

            bool pumping = handle.Object.Bool("incar");
			// "insertend" is NSNull when it was never set. Either that or a past end time stops
			// pumping even if "incar" is still true.
			if ((handle.Object.ObjectValue("insertend") is Claunia.PropertyList.NSNull)||(DateTime.UtcNow > ((Claunia.PropertyList.NSDate)handle.Object.ObjectValue("insertend")).Date.ToUniversalTime()))                 // ObjectValue may not exist
			{
				pumping = false;
			}
			if (pumping)
            {
                // The loop sound starts at volume 0 along with the one-off start sound. It then
                // fades in by 0.05 per pumping call, which takes 20 calls to reach 1.
                if ((handle.BackgroundSound == null) || (!handle.BackgroundSound.IsPlaying))
                {
                    handle.PlayBackgroundSound("pump-loop.wav").Volume = 0;
                    handle.RoomView.PlaySoundMustFinish("pump-start");            
                }
                if (handle.BackgroundSound.Volume < 1)
                {
                    handle.BackgroundSound.Volume += 0.05f;                  
                }
                // Each pumping call adds 0.01 to "total". Pump_display shows this value as
                // quantity and, multiplied by the average price, as cost.
                handle.Object.ValueValue("total",handle.Object.Value("total")+0.01);
            }
            else if ((handle.BackgroundSound != null)&&(handle.BackgroundSound.IsPlaying))
            {
                handle.StopBackgroundSound();
				if (handle.Object.Held) // check handle is held before playing stop sound. 
				{
					handle.RoomView.PlaySoundMustFinish("pump-stop");
				}
			}

            // A moving or held handle stays where it is. Only when it is released and at rest is
            // it sent back.
            if (handle.Object.Moving)
            {
                return;
            }

			if (handle.Object.Held)
			{
				return;
			}

			// The handle goes back to the view named by its "backto" string, and "incar" is
			// cleared so pumping stops. This happens on every call made while the handle is at
			// rest and not held.
			ObjectView newholder = handle.RoomView.FindObjectViewWithName(handle.Object.String("backto"));            
            Interactions.Return_pump(handle, newholder);
            handle.Object.BoolValue("incar",false);
        }


        /// <summary>
        /// Puts a yellow price label over the display, showing the object's "price" string unless a
        /// usable downloaded price exists.
        /// </summary>
        public static void Showprice(ObjectView display)
        {
            float scale = display.Object.Value("scale");
            if (scale == 0)
            {
                scale = 1.0f;
            }

			DHLabel label = new DHLabel(CGRect.Make(0, 0, display.Bounds.Size.Width, display.Bounds.Size.Height));
			label.AdjustsFontSizeToFitWidth = false;
            label.Font = UIFont.FontWithNameSize("LCDMono", 20);
			label.TextColor = new CCColor4B(255, 255, 0);
			label.BackgroundColor = UIColor.ClearColor();
			label.TextAlignment = CCTextAlignment.Center;
			// The stored price is the default text, so it stays if the lookup below is skipped or
			// fails.
			label.Text = display.Object.String("price");
			display.AddSubview(label);
            label.Alpha = 0.8f;         // digital reads better a little transparent over the display

            try
            {
                // Index 0 is never used. For example, priceidx 2 with a list of 3 entries shows
                // entry 2, while priceidx 3 with 3 entries keeps the stored price.
                int priceidx = (int)display.Object.Value("priceidx");
                if ((priceidx > 0) &&(DHHouse.SharedDHHouse().gasprices != null) && (DHHouse.SharedDHHouse().gasprices.Count > priceidx))
                {
                    label.Text = DHHouse.SharedDHHouse().gasprices[priceidx];               // if pulled price from internet
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// Shows one of three pump states on the screen image and fades it back in whenever the
        /// state changes. The pump object is looked up by UID once and then cached in a temporary
        /// object.
        /// </summary>
        public static void Pump_screen(ObjectView screen)
        {
            DHObject pump = screen.Object.TempObject("pumpObject") as DHObject;
            // On the first call the pump is resolved and cached, but the local variable is still
            // null, so the method returns. Drawing starts from the second call.
            if (pump == null)
            {
                screen.Object.TempObject("pumpObject", DHHouse.GetObjectWithUID(screen.Object.String("pump")));
                screen.Alpha = 0.6f;
            }
            if (pump == null)
            {
                return;
            }

            // State "1" means held but not in the car, "2" means held and in the car, and "3"
            // means not held.
            string state = "1";
            if (pump.Held)
            {
                if (pump.Bool("incar"))
                {
                    state = "2";
                }
            }
            else
            {
                state = "3";
            }

            // The image is reloaded only when the state changes. The view is hidden and then
            // animated back to 0.6 alpha so the change flashes in.
            if (!screen.Object.State.IsEqualToString(state))
            {
                screen.Object.State = state;
                screen.UpdateImage();

                screen.Alpha = 0;
                DHView.Animate(0.1, 0.1, UIViewAnimationOption.CurveEaseInOut, () =>
                {
					screen.Alpha = 0.6f;
                }, null);
            }
        }

        /// <summary>
        /// Builds the two readout labels for a pump display and caches them with the pump object as
        /// temporary objects. Pump_display reads all three back, so this must run first.
        /// </summary>
        public static void Pump_display_init(ObjectView display)
        {
            display.Object.TempObject("pumpObject", DHHouse.GetObjectWithUID(display.Object.String("pump")));           

			// The upper label takes the top half and is right-aligned for the larger figure, the
			// cost.
			DHLabel readout1 = new DHLabel(CGRect.Make(-1, 2, display.Bounds.Size.Width, display.Bounds.Size.Height/2));
			readout1.AdjustsFontSizeToFitWidth = false;
            readout1.Font = UIFont.FontWithNameSize("digital", 10);
			readout1.TextColor = UIColor.BlackColor();
			readout1.BackgroundColor = UIColor.ClearColor();
			readout1.TextAlignment = CCTextAlignment.Right;
			display.AddSubview(readout1);

			// The lower label starts 5 points below the midpoint and uses a smaller font for the
			// quantity.
			DHLabel readout2 = new DHLabel(CGRect.Make(-1, 5+display.Bounds.Size.Height/2, display.Bounds.Size.Width, display.Bounds.Size.Height/2));
			readout2.AdjustsFontSizeToFitWidth = false;
            readout2.Font = UIFont.FontWithNameSize("digital", 8);
			readout2.TextColor = UIColor.BlackColor();
			readout2.BackgroundColor = UIColor.ClearColor();
			readout2.TextAlignment = CCTextAlignment.Right;
			display.AddSubview(readout2);

			display.Object.TempObject("readout1",readout1);
			display.Object.TempObject("readout2",readout2);

            readout1.Alpha = 0.8f;         // digital reads better a little transparent over the display
            readout2.Alpha = 0.7f;
        }

        /// <summary>
        /// Uses the same readout logic as Pump_display.
        /// </summary>
        public static void MPC_pump_display(ObjectView atm)
        {
            Pump_display(atm);
        }


        /// <summary>
        /// Writes the pump's running total into the two labels cached by Pump_display_init: cost on
        /// the top line and quantity below.
        /// </summary>
        public static void Pump_display(ObjectView atm)
        {
            DHObject pump = atm.Object.TempObject("pumpObject") as DHObject;
            DHLabel readout1 = atm.Object.TempObject("readout1") as DHLabel;
            DHLabel readout2 = atm.Object.TempObject("readout2") as DHLabel;

            double currentcost= pump.Value("total");
            // Both values use two decimal places in the current culture. For example, a total of
            // 1.5 at an average price of 3.2 shows "4.80" and "1.50".
            string x = string.Format("{0:0.00}", (currentcost * DHHouse.SharedDHHouse().avggasprice));
            string y = string.Format("{0:0.00}", (currentcost));
            readout1.SetText(x);
            readout2.SetText(y);
        }


        /// <summary>
        /// A speed of 0 makes the first Background_car call place and launch the car.
        /// </summary>
        public static void Background_car_init(ObjectView car)
        {
            car.Object.ValueValue("speed", 0);
        }

        /// <summary>
        /// Drives a background car across the scene. Each time a pass ends, it starts a new one
        /// with a random image, speed and delay.
        /// </summary>
        public static void Background_car(ObjectView car)
        {
            // While a pass is in flight, the object centre stays at x = 100 and the speed is
            // nonzero, so nothing resets. Only the completion handler, which moves it to x = 2001,
            // triggers the next reset.
            if ((car.Object.Value("speed") == 0) || (car.Object.Center.X > 2000))   // reset
            {
                car.Object.Center = new CCPoint(100, car.Object.Center.Y);
                // Picks a random image state from "1" to "8".
                car.Object.State = (Utils.arc4random() % 8 + 1).ToString();
                car.UpdateImage();
                car.Object.ValueValue("speed", (Utils.arc4random() % 4 + 8)); // 8-11
                car.Center = car.Object.Center;
                // The pass waits 5 to 14 before moving. The duration is 1900 / (speed × 50): speed
                // 8 gives 4.75 and speed 11 gives about 3.45.
                int delay = (5 + Utils.arc4random() % 10);
                DHView.Animate((1900f / (car.Object.Value("speed") * 50)), delay, UIViewAnimationOption.CurveLinear, () =>
                {
                    FISound sound = car.PlaySound(-1);
                    // Faster cars sound higher and louder. Pitch runs from 0.8 to 1.1 and gain
                    // from 0.4 to 0.7 across speeds 8 to 11.
                    sound.Pitch = car.Object.Value("speed") / 10;
                    sound.Gain = -0.4f + car.Object.Value("speed") / 10;
                    car.Center = new CCPoint(2000, car.Object.Center.Y);
                }, (f =>
                {
                    // Past 2000 the next call sees x > 2000 and starts a new pass.
                    car.Object.Center = new CCPoint(2001, car.Object.Center.Y);
                    car.Center = car.Object.Center;
                }));
            }
        }

        /// <summary>
        /// Lets the fuel cap be touched only while the car's fuel tank has no "fuel_tank" object on
        /// it. The car is whatever object currently holds the cap.
        /// </summary>
        public static void Fuelcap(ObjectView cap)
        {
            DHObject car = cap.Object.Held_by;
            DHObject fueltank = car.GetObjectOn("fueltank");

            cap.UserInteractionEnabled = (fueltank.GetObjectOn("fuel_tank") == null);
        }

        public static void MPC_fuelcap(ObjectView cap)
        {
            // Reapplies the cap's default door transform.
            cap.DoCocosDoorTransform();                      // default loaded state
        }


        /// <summary>
        /// Lays out a car's parts at fixed positions and scales, moves the seats and bags into the
        /// clipping "car view", and stores key parts under TempObject names (seat1–4, babyseat,
        /// dogseat, carbags, wheel1/2, tank, cap, brakelight). A car facing left mirrors the
        /// seating and hides the fuel parts.
        /// </summary>
        public static void Car_init(ObjectView car)
        {
            ObjectView fuel_tank = null;
            ObjectView fuel_overlay = null;
            ObjectView fuel_cap = null;
            // A missing "seat1" means this view has not been set up yet. Only then is "xpos"
            // created as a 51-slot array or, if it exists, emptied.
            if (car.Object.TempObject("seat1") == null)
            {
                var pos = car.Object.ObjectValue("xpos");
                if (pos is Claunia.PropertyList.NSNull)
                {
                    pos = new Claunia.PropertyList.NSArray(51);
                    car.Object.ObjectValue("xpos", pos);
                }
                else {
					((Claunia.PropertyList.NSArray)pos).Clear();
                }
            }

			// The car sound starts at zero gain, so nothing is heard yet.
			FISound sound = car.RoomView.PlaySoundMustFinish("car",true);
			sound.Gain = 0;
			ObjectView cview = null;
            foreach (ObjectView v in car.Subviews)
            {
                // The car view is centred across the car and dropped 10 points. Clipping hides any
                // part of the moved seats that falls outside it.
                if ((v != null) && (v.Object.Name.IsEqualToString("car view")))
                {
                    v. Object.Center = new CCPoint(car.Object.Width / 2, (v.Object.Height / 2) + 10);
                    cview = v;
                    v.Center = v.Object.Center;
                    v.ClipsToBounds = true;
                }
            }
            // Works through a copy of the list, because adding a view to cview re-parents it, and
            // that must not change the collection being walked.
            foreach (DHView v in new List<DHView>(car.AllSubViews))
            {
                if (v is ObjectView)
                {
                    ObjectView ov = (ObjectView)v;
                    if (ov.Object.Name.IsEqualToString("car seat 1"))
                    {
                        ov.Object.Center = new CCPoint(275, 195);
                        // The view's centre is copied from the object's centre by hand.
                        ov.Center = ov.Object.Center;                                   // won't have been animated yet, with only starter INIT event
                        if (cview != null)
                        {
                            cview.AddSubview(ov);
                            // After the move into cview, the seat is raised 10 points to balance
                            // the 10-point drop given to the car view.
                            ov.Center = new CCPoint(ov.Center.X, ov.Center.Y - 10);
                        }
                        car.Object.TempObject("seat1", ov);
                        ov.Scale = 0.9f;
                        // Layering: front seats are at 190, bags at 181, baby and dog seats at
                        // 180, and rear seats at 170.
                        ov.Layer.ZPosition = 190;
                    }
                    else if (ov.Object.Name.IsEqualToString("car seat 2"))
                    {
                        ov.Object.Center = new CCPoint(140, 200);
                        ov.Center = ov.Object.Center;                                   // won't have been animated yet, with only starter INIT event
                        if (cview != null)
                        {
                            cview.AddSubview(ov);
                            ov.Center = new CCPoint(ov.Center.X, ov.Center.Y - 10);
                        }
                        car.Object.TempObject("seat2", ov);
                        ov.Scale = 0.9f;
                        ov.Layer.ZPosition = 190;
                    }
                    else if (ov.Object.Name.IsEqualToString("car seat 3"))
                    {
                        ov.Object.Center = new CCPoint(315, 165);
                        ov.Center = ov.Object.Center;                                   // won't have been animated yet, with only starter INIT event
                        if (cview != null)
                        {
                            cview.AddSubview(ov);
                            ov.Center = new CCPoint(ov.Center.X, ov.Center.Y - 10);
                        }
                        car.Object.TempObject("seat3", ov);
                        ov.Scale = 0.8f;
                        ov.Layer.ZPosition = 170;
                    }
                    else if (ov.Object.Name.IsEqualToString("car seat 4"))
                    {
                        ov.Object.Center = new CCPoint(185, 160);
                        ov.Center = ov.Object.Center;                                   // won't have been animated yet, with only starter INIT event
                        if (cview != null)
                        {
                            cview.AddSubview(ov);
                            ov.Center = new CCPoint(ov.Center.X, ov.Center.Y - 10);
                        }
                        car.Object.TempObject("seat4", ov);
                        ov.Scale = 0.8f;
                        ov.Layer.ZPosition = 170;
                    }
                    else if (ov.Object.Name.IsEqualToString("car seat baby"))
                    {
                        ov.Object.Center = new CCPoint(170, 160);
                        ov.Center = ov.Object.Center;                                   // won't have been animated yet, with only starter INIT event
                        if (cview != null)
                        {
                            cview.AddSubview(ov);
                            ov.Center = new CCPoint(ov.Center.X, ov.Center.Y - 10);
                        }
                        car.Object.TempObject("babyseat", ov);
                        ov.Scale = 0.85f;
                        ov.Layer.ZPosition = 180;
                    }
                    else if (ov.Object.Name.IsEqualToString("car seat dog"))
                    {
                        ov.Object.Center = new CCPoint(170, 160);
                        ov.Center = ov.Object.Center;                                   // won't have been animated yet, with only starter INIT event
                        if (cview != null)
                        {
                            cview.AddSubview(ov);
                            ov.Center = new CCPoint(ov.Center.X, ov.Center.Y - 10);
                        }
                        car.Object.TempObject("dogseat", ov);
                        ov.Scale = 0.85f;
                        ov.Layer.ZPosition = 180;
                    }
                    else if (ov.Object.Name.IsEqualToString("car bags"))
                    {
                        ov.Object.Center = new CCPoint(170, 100);
                        ov.Center = ov.Object.Center;                                   // won't have been animated yet, with only starter INIT event
                        if (cview != null)
                        {
                            cview.AddSubview(ov);
                            ov.Center = new CCPoint(ov.Center.X, ov.Center.Y - 10);
                        }
                        car.Object.TempObject("carbags", ov);
                        ov.Scale = 0.85f;
                        ov.Layer.ZPosition = 181;
                    }

                    else if (ov.Object.Name.IsEqualToString("car wheel 1"))
                    {
                        ov.Object.Center = new CCPoint(90, 228);
                        ov.Center = ov.Object.Center;
                        car.Object.TempObject("wheel1", ov);
                        // Wheels sit well above the seats. The fuel parts stack tank (1000000),
                        // then overlay (1010000), then cap (1020000), so the cap is drawn on top.
                        ov.Layer.ZPosition = 800000;
                    }
                    else if (ov.Object.Name.IsEqualToString("car wheel 2"))
                    {
                        ov.Object.Center = new CCPoint(481, 227);
                        ov.Center = ov.Object.Center;
                        car.Object.TempObject("wheel2", ov);
                        ov.Layer.ZPosition = 800000;
                    }

                    else if (ov.Object.Name.IsEqualToString("fuel tank"))
                    {
                        fuel_tank = ov;
                        ov.Object.Center = new CCPoint(65, 113);
                        ov.Center = ov.Object.Center;
                        ov.Layer.ZPosition = 1000000;
                        car.Object.TempObject("tank", ov);
                    }

                    else if (ov.Object.Name.IsEqualToString("fuel overlay"))
                    {
                        fuel_overlay = ov;
                        ov.Object.Center = new CCPoint(80, 125);
                        ov.Center = ov.Object.Center;
                        ov.Layer.ZPosition = 1010000;
                    }

                    else if (ov.Object.Name.IsEqualToString("fuel cap"))
                    {
                        fuel_cap = ov;
                        car.Object.TempObject("cap",ov);
                        ov.Object.Center = new CCPoint(55, 113);
                        ov.Center = ov.Object.Center;
                        ov.Layer.ZPosition = 1020000;
                        // Applies the cap's default door transform when the car is set up.
                        fuel_cap.DoCocosDoorTransform();                      // default loaded state
                    }

                    else if (ov.Object.Name.IsEqualToString("car horn"))
                    {
                        ov.Object.Center = new CCPoint(375, 120);
                        ov.Center = ov.Object.Center;
                    }            

                    else if (ov.Object.Name.IsEqualToString("brake light"))
                    {
                        ov.Object.Center = new CCPoint(34, 110);
                        ov.Center = ov.Object.Center;
                        ov.Layer.ZPosition = 800000;
						car.Object.TempObject("brakelight", ov);
					}
                }
            }

            // For a left-facing car, seat 1 swaps centre, scale and Z with seat 3, and seat 2
            // swaps with seat 4. Each pair goes through temporaries so neither value is lost.
            if (car.Object.Bool("left"))
            {
                ObjectView seat1 = (ObjectView)car.Object.TempObject("seat1");
                ObjectView seat2 =  (ObjectView)car.Object.TempObject("seat2");
                ObjectView seat3 =  (ObjectView)car.Object.TempObject("seat3");
                ObjectView seat4 =  (ObjectView)car.Object.TempObject("seat4");
                ObjectView babyseat = (ObjectView)car.Object.TempObject("babyseat");
                ObjectView dogseat = (ObjectView)car.Object.TempObject("dogseat");
                int z = seat1.Layer.ZPosition;
                CCPoint p = seat1.Center;
                float s = seat1.Scale;
                seat1.Center = seat3.Center;
                seat1.Scale = seat3.Scale;
                seat1.Layer.ZPosition = seat3.Layer.ZPosition;
                seat3.Center = p;
                seat3.Layer.ZPosition = z;
                seat3.Scale = s;
                z = seat2.Layer.ZPosition;
                p = seat2.Center;
                s = seat2.Scale;
                seat2.Center = seat4.Center;
                seat2.Layer.ZPosition = seat4.Layer.ZPosition;
                seat2.Scale = seat4.Scale;
                seat4.Center = p;
                seat4.Layer.ZPosition = z;
                seat4.Scale = s;

                // adjust babyseat and dogseat
                babyseat.Center = new CCPoint(babyseat.Center.X - 20, babyseat.Center.Y);
                // The baby and dog seats move 20 points left instead of being swapped.
                dogseat.Center = new CCPoint(dogseat.Center.X - 20, dogseat.Center.Y);

                // hide the fueltank on right
                fuel_cap.Hidden = true;
                // The tank, overlay and cap are shown only on a right-facing car. This line hides
                // them on a left-facing one.
                fuel_tank.Hidden = true;
                fuel_overlay.Hidden = true;
            }
            else {
                // These are shown explicitly, so a view set up again with "left" cleared displays
                // its fuel parts again.
                fuel_cap.Hidden = false;
                fuel_tank.Hidden = false;
                fuel_overlay.Hidden = false;
            }
        }
       

        /// <summary>
        /// Uses the same set-up steps as Car_init but with the convertible's layout. It adds a
        /// "frontseats" piece, tilts the seats by -10°, and stacks them from seat1 at 190 down to
        /// seat4 at 130. Wheel 1 sits above even the fuel cap.
        /// </summary>
        public static void Car_init_convertible(ObjectView car)
        {
            ObjectView fuel_tank = null;
            ObjectView fuel_overlay = null;
            ObjectView fuel_cap = null;
            // As in Car_init, "xpos" is created or cleared only on the first set-up of this view.
            if (car.Object.TempObject("seat1") == null)
            {
				var pos = car.Object.ObjectValue("xpos");
				if (pos is Claunia.PropertyList.NSNull)
				{
					pos = new Claunia.PropertyList.NSArray(51);
					car.Object.ObjectValue("xpos", pos);
				}
				else {
					((Claunia.PropertyList.NSArray)pos).Clear();
				}
			}

			FISound sound = car.RoomView.PlaySoundMustFinish("car", true);
			sound.Gain = 0;
			ObjectView cview = null;
            foreach (ObjectView v in car.Subviews)
            {
                if ((v != null) && (v.Object.Name.IsEqualToString("car view")))
                {
                    v.Object.Center = new CCPoint(car.Object.Width / 2, (v.Object.Height / 2) + 10);
                    cview = v;
                    v.Center = v.Object.Center;
                    v.ClipsToBounds = true;
                }
            }
            // Works through a copy of the list because views are re-parented into cview during the
            // walk.
            foreach (DHView v in new List<DHView>(car.AllSubViews))
            {
                if (v is ObjectView)
                {
                    ObjectView ov = (ObjectView)v;
                    if (ov.Object.Name.IsEqualToString("car seat 1"))
                    {
                        ov.Object.Center = new CCPoint(305, 155);
                        ov.Center = ov.Object.Center;                                   // won't have been animated yet, with only starter INIT event
                        if (cview != null)
                        {
                            cview.AddSubview(ov);
                            ov.Center = new CCPoint(ov.Center.X, ov.Center.Y - 10);
                        }
                        car.Object.TempObject("seat1", ov);
                        ov.Scale = 0.8f;
                        ov.Layer.ZPosition = 190;
                        // Passenger seats are tilted -10°. The baby and dog seats keep their
                        // rotation.
                        ov.Rotation = -10;
                    }
                    else if (ov.Object.Name.IsEqualToString("frontseats"))
                    {
                        ov.Object.Center = new CCPoint(310, ov.Object.Height / 2);
                        ov.Center = ov.Object.Center;                                   // won't have been animated yet, with only starter INIT event
                        if (cview != null)
                        {
                            cview.AddSubview(ov);
                            ov.Center = new CCPoint(ov.Center.X, ov.Center.Y - 10);
                        }
                        // The front seat piece (160) sits between seat 2 (150) and seats 3 and 1,
                        // giving the convertible's front-to-back overlap.
                        ov.Layer.ZPosition = 160;
                    }
                    else if (ov.Object.Name.IsEqualToString("car seat 2"))
                    {
                        ov.Object.Center = new CCPoint(190, 155);
                        ov.Center = ov.Object.Center;                                   // won't have been animated yet, with only starter INIT event
                        if (cview != null)
                        {
                            cview.AddSubview(ov);
                            ov.Center = new CCPoint(ov.Center.X, ov.Center.Y - 10);
                        }
                        car.Object.TempObject("seat2", ov);
                        ov.Scale = 0.8f;
                        ov.Layer.ZPosition = 150;
                        ov.Rotation = -10;
                    }
                    else if (ov.Object.Name.IsEqualToString("car seat 3"))
                    {
                        ov.Object.Center = new CCPoint(330, 128);
                        ov.Center = ov.Object.Center;                                   // won't have been animated yet, with only starter INIT event
                        if (cview != null)
                        {
                            cview.AddSubview(ov);
                            ov.Center = new CCPoint(ov.Center.X, ov.Center.Y - 10);
                        }
                        car.Object.TempObject("seat3", ov);
                        ov.Scale = 0.7f;
                        ov.Layer.ZPosition = 170;
                        ov.Rotation = -10;
                    }
                    else if (ov.Object.Name.IsEqualToString("car seat 4"))
                    {
                        ov.Object.Center = new CCPoint(220, 120);
                        ov.Center = ov.Object.Center;                                   // won't have been animated yet, with only starter INIT event
                        if (cview != null)
                        {
                            cview.AddSubview(ov);
                            ov.Center = new CCPoint(ov.Center.X, ov.Center.Y - 10);
                        }
                        car.Object.TempObject("seat4", ov);
                        ov.Scale = 0.7f;
                        ov.Rotation = -10;
                        ov.Layer.ZPosition = 130;
                    }
                    else if (ov.Object.Name.IsEqualToString("car seat baby"))
                    {
                        ov.Object.Center = new CCPoint(205, 140);
                        ov.Center = ov.Object.Center;                                   // won't have been animated yet, with only starter INIT event
                        if (cview != null)
                        {
                            cview.AddSubview(ov);
                            ov.Center = new CCPoint(ov.Center.X, ov.Center.Y - 10);
                        }
                        car.Object.TempObject("babyseat", ov);
                        ov.Scale = 0.85f;
                        ov.Layer.ZPosition = 140;
                    }
                    else if (ov.Object.Name.IsEqualToString("car seat dog"))
                    {
                        ov.Object.Center = new CCPoint(200, 160);
                        ov.Center = ov.Object.Center;                                   // won't have been animated yet, with only starter INIT event
                        if (cview != null)
                        {
                            cview.AddSubview(ov);
                            ov.Center = new CCPoint(ov.Center.X, ov.Center.Y - 10);
                        }
                        car.Object.TempObject("dogseat", ov);
                        ov.Scale = 0.85f;
                        ov.Layer.ZPosition = 140;
                    }

                    else if (ov.Object.Name.IsEqualToString("car bags"))
                    {
                        ov.Object.Center = new CCPoint(170, 100);
                        ov.Center = ov.Object.Center;                                   // won't have been animated yet, with only starter INIT event
                        if (cview != null)
                        {
                            cview.AddSubview(ov);
                            ov.Center = new CCPoint(ov.Center.X, ov.Center.Y - 10);
                        }
                        car.Object.TempObject("carbags", ov);
                        ov.Scale = 0.85f;
                        ov.Layer.ZPosition = 181;
                    }

                    else if (ov.Object.Name.IsEqualToString("car wheel 1"))
                    {
                        ov.Object.Center = new CCPoint(107, 208);
                        ov.Center = ov.Object.Center;
                        car.Object.TempObject("wheel1", ov);
                        // Unlike in Car_init, wheel 1 here is at 1040000, above the fuel cap at
                        // 1020000, while wheel 2 stays at 800000.
                        ov.Layer.ZPosition = 1040000;
                    }
                    else if (ov.Object.Name.IsEqualToString("car wheel 2"))
                    {
                        ov.Object.Center = new CCPoint(451, 206);
                        ov.Center = ov.Object.Center;
                        car.Object.TempObject("wheel2", ov);
                        ov.Layer.ZPosition = 800000;
                    }

                    else if (ov.Object.Name.IsEqualToString("fuel tank"))
                    {
                        fuel_tank = ov;
						ov.Object.Center = new CCPoint(79, 124);
						ov.Center = ov.Object.Center;
                        ov.Layer.ZPosition = 1000000;
                        car.Object.TempObject("tank", ov);
                    }

                    else if (ov.Object.Name.IsEqualToString("fuel overlay"))
                    {
                        fuel_overlay = ov;
						ov.Object.Center = new CCPoint(94, 136);
						ov.Center = ov.Object.Center;
                        ov.Layer.ZPosition = 1010000;
                    }

                    else if (ov.Object.Name.IsEqualToString("fuel cap"))
                    {
                        fuel_cap = ov;
                        car.Object.TempObject("cap", ov);
						ov.Object.Center = new CCPoint(69, 124);
						ov.Center = ov.Object.Center;
                        ov.Layer.ZPosition = 1020000;
                        fuel_cap.DoCocosDoorTransform();                      // default loaded state
                    }

                    else if (ov.Object.Name.IsEqualToString("car horn"))
                    {
						ov.Object.Center = new CCPoint(380, 80);
						ov.Center = ov.Object.Center;
                    }
                    else if (ov.Object.Name.IsEqualToString("brake light"))
                    {
                        ov.Object.Center = new CCPoint(18, 158);
                        ov.Center = ov.Object.Center;
                        ov.Layer.ZPosition = 800000;
						car.Object.TempObject("brakelight", ov);
					}
                }
            }

            // Same mirroring as Car_init. Rotation is not swapped, but all four seats share -10°,
            // so the result is the same.
            if (car.Object.Bool("left"))
            {
                ObjectView seat1 = (ObjectView)car.Object.TempObject("seat1");
                ObjectView seat2 = (ObjectView)car.Object.TempObject("seat2");
                ObjectView seat3 = (ObjectView)car.Object.TempObject("seat3");
                ObjectView seat4 = (ObjectView)car.Object.TempObject("seat4");
                ObjectView babyseat = (ObjectView)car.Object.TempObject("babyseat");
                ObjectView dogseat = (ObjectView)car.Object.TempObject("dogseat");
                int z = seat1.Layer.ZPosition;
                CCPoint p = seat1.Center;
                float s = seat1.Scale;
                seat1.Center = seat3.Center;
                seat1.Scale = seat3.Scale;
                seat1.Layer.ZPosition = seat3.Layer.ZPosition;
                seat3.Center = p;
                seat3.Layer.ZPosition = z;
                seat3.Scale = s;
                z = seat2.Layer.ZPosition;
                p = seat2.Center;
                s = seat2.Scale;
                seat2.Center = seat4.Center;
                seat2.Layer.ZPosition = seat4.Layer.ZPosition;
                seat2.Scale = seat4.Scale;
                seat4.Center = p;
                seat4.Layer.ZPosition = z;
                seat4.Scale = s;

                // adjust babyseat and dogseat
                babyseat.Center = new CCPoint(babyseat.Center.X - 20, babyseat.Center.Y);
                // The baby and dog seats shift 20 points left, matching Car_init.
                dogseat.Center = new CCPoint(dogseat.Center.X - 20, dogseat.Center.Y);

                // hide the fueltank on right
                fuel_cap.Hidden = true;
                fuel_overlay.Hidden = true;
                // The fuel parts are hidden for a left-facing car.
                fuel_tank.Hidden = true;
            }
            else {
                // They are shown again when the car faces right.
                fuel_cap.Hidden = false;
                fuel_overlay.Hidden = false;
                fuel_tank.Hidden = false;
            }
        }
    }
}
