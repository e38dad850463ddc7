/*
 * Drives per-frame behaviour and one-shot actions for props in this partial Animations class: a
 * sliding chair, an x-ray overlay, a stethoscope, a balloon on a Box2D rope, a phone keypad, a
 * printer, a snack vending machine and coffee dispensers. Each public static method receives an
 * ObjectView and reads or writes the model object behind it, usually through named values, flags
 * and TempObject slots such as "vend", "arc", "initframes" or "mousejoint". Init methods prepare
 * subviews, emitters or physics state; the per-frame and tap methods then read those values.
 * Several multi-step effects are chains of nested DHView.Animate callbacks, and a shared "vend"
 * flag stops a second run from starting while one is in progress. Room clients in a multiplayer
 * session skip the setup steps that change shared state.
 */
using System;
using System.Xml.Serialization;
using Box2D.Collision;
using Box2D.Collision.Shapes;
using Box2D.Common;
using Box2D.Dynamics;
using Box2D.Dynamics.Contacts;
using Box2D.Dynamics.Joints;
using Claunia.PropertyList;
using CocosSharp;
using ExtensionMethods;
using Microsoft.AppCenter.Analytics;
using BriroVia;


namespace BriroVia
{
    using System;
    using System.Collections.Generic;
    
    partial class Animations
    {
        /// <summary>
        /// Runs one physics step for a loose chair: friction, fall toward the surface under it,
        /// bounces off the room edges, then moves the view, restacks it by depth and reports the
        /// move to the room.
        /// </summary>
        public static void Moving_chair(ObjectView objectView)
        {
            DHObject obj = objectView.Object;
            float vecx = obj.Vector_x;
                
            // Moving, held or hidden chairs are left alone, so this step never fights a drag or a
            // holder.
            if (obj.Moving || obj.Held || obj.Hidden)
            {
                return;
            }

            // Scales every per-step factor to the real frame time, with 0.02 s as one unit; a 0.04
            // s frame gives stretch 2, so the 0.96 friction becomes 0.96^2, about 0.92.
            float stretch = (float)Animator.Interval() / 0.02f;

            CCPoint p = obj.Center;

            // MoveToSurface is used only as a probe: it puts the chair on whatever surface is
            // beneath it, the resulting Y is kept as init_y, and the real position is restored on
            // the next lines.
            obj.MoveToSurface();

            float init_y = obj.Center.Y;
            obj.Center = p;

            float bounce = 0.5f;
            obj.Vector_x *= (float)Math.Pow(0.96, stretch);

            Boolean bounced = false;

            // If the next step would reach or pass the surface Y, vertical speed decays by 0.86
            // per unit and snaps to zero under 0.5 so the chair settles instead of jittering;
            // otherwise it speeds up by 1.3^stretch each step.
            if (obj.Center.Y + obj.Vector_y >= init_y)
            {
                obj.Vector_y *= (float)Math.Pow(0.86, stretch);
                if (Math.Abs(obj.Vector_y) < 0.5) obj.Vector_y = 0;
            }
            else
            {
                // Cancels negative vertical speed while the chair sits more than 5 units short of
                // the surface Y, so only the positive acceleration below carries it there.
                if (obj.Center.Y+5 < init_y && obj.Vector_y < 0) obj.Vector_y = 0;
                obj.Vector_y += (float)Math.Pow(1.3, stretch);
            }

            // At the right wall the horizontal speed flips and is halved per unit (bounce 0.5),
            // and the chair is put back inside the room by that new speed.
            if (obj.Center.X + (obj.Width / 2) >= obj.Room.Width)
            {
                obj.Vector_x *= (float)-Math.Pow(bounce, stretch);
                obj.Center = new CCPoint(obj.Room.Width - (obj.Width / 2) + (obj.Vector_x * stretch),obj.Center.Y);
                bounced = true;
            }

            // Left wall is handled the same way, keeping the centre at least half a width from X
            // 0.
            if (obj.Center.X < obj.Width / 2)
            {
                obj.Vector_x *= (float)-Math.Pow(bounce, stretch);
                obj.Center = new CCPoint((obj.Width / 2) + (obj.Vector_x * stretch), obj.Center.Y);
                bounced = true;
            }

            // At Y below 0 and still heading that way, the vertical speed is reflected and halved,
            // and Y is set to the reflected speed value.
            if (obj.Center.Y < 0 && obj.Vector_y < 0)
            {
                obj.Vector_y *= (float)-Math.Pow(bounce, stretch);
                obj.Center = new CCPoint(obj.Center.X, (obj.Vector_y));
                bounced = true;
            }
            if (obj.Center.Y > 750)
            {
                // catch the case where the chairs land on top of each other and slide down by just pushing them up a bit			
                obj.Vector_y = -1;
            }

            // Dead zone: horizontal speeds within ±0.1 per unit of stretch become zero so slow
            // drift stops completely.
            if (obj.Vector_x < 0.1 * stretch && obj.Vector_x > -0.1 * stretch)
            {
                obj.Vector_x = 0;
            }

            // Applies both speeds scaled by stretch only after all clamps, so a bounce uses the
            // corrected speed for this frame.
            obj.Center = new CCPoint(obj.Center.X + (obj.Vector_x * stretch),
                                    obj.Center.Y + (obj.Vector_y * stretch));

            objectView.Center = obj.Center;

            // Depth follows the chair's bottom edge; Center.Y 300 and Height 80 give Z 340 and a
            // layer ZPosition of 68000.
            obj.Z = obj.Center.Y + (obj.Height / 2);
            objectView.Layer.ZPosition = (int)obj.Z * 200;

            // Impact volume is the change in horizontal speed over the step divided by 40; moving
            // at 10 into a wall with stretch 1 gives 9.6, then -4.8, a change of 14.8 and gain
            // 0.37.
            if (bounced)
            {
                FISound sound = objectView.PlaySound(-1);
                if (sound != null)
                    sound.Gain = (float)Math.Abs(obj.Vector_x - vecx) / 40f;
            }
            // p still holds the centre from the start of the call, so the room is notified only
            // when the chair really moved.
            if (!p.Equals(obj.Center))
            {
                obj.Room.SurfaceMoved(obj);
            }
        }
        /// <summary>
        /// Lays an image inside the x-ray view, bends the view to match the object's placement,
        /// switches a mask on or off by skew direction, and lights it when the holder is on.
        /// </summary>
        public static void Xray(ObjectView xray)
                {
                    // Builds the clipped inner view only on the first call; later calls find it as
                    // Subviews[0].
                    if (xray.Subviews.Count == 0)
                    {
                        // making the xray has to happen after the view has finished setting the object properties so the
                        // mask for the x value is correct
                        DHView v = new DHView(CGRect.Make(1, 1, xray.Object.Width - 3, xray.Object.Height - 3));
                        // The inner view is inset by 1 on each side and 3 smaller than the object,
                        // and clipping keeps the image inside that frame.
                        v.ClipsToBounds = true;
                        xray.AddSubview(v);

                        // Picks the image from the object's "ximg" string and falls back to the
                        // built-in skeleton image when none is set.
                        var ximg = xray.Object.String("ximg");
                        if (ximg == null)
                        {
                            ximg = "hospital-xray-skeleton.png";
                        }

                        DHImageView bones = new DHImageView(
                            DHImage.ImageNamed(ximg, false, false, false));
                        v.AddSubview(bones);

                        v.Layer.ZPosition = -10;
                        xray.Alpha = 0.9f;
                        // The image centre comes from the object's "xx" and "xy" values, in the
                        // inner view's coordinates.
                        bones.Center = new CCPoint(xray.Object.Value("xx"), xray.Object.Value("xy"));
                    }

                    // Null or empty placement gives a flat skew and 0.4 vertical scale; "moving"
                    // straightens and enlarges it to 1.2 and sets "sound-wait"; "printer" gives
                    // its own skew and scales; any other state resets it to 1.
                    if (xray.Object.Position_state == null || xray.Object.Position_state.IsEqualToString(""))
                    {
                        ((CCNode)xray).SkewX = -1.5f;
                        ((CCNode)xray).ScaleY = 0.4f;
                    }
                    else if (xray.Object.Position_state.IsEqualToString("moving"))
                    {
                        ((CCNode)xray).SkewX = 0;
                        xray.Scale = 1.2f;
                        xray.Object.BoolValue("sound-wait", true);
                    }
                    else if (xray.Object.Position_state.IsEqualToString("printer"))
                    {
                        ((CCNode)xray).SkewX = -1.35f;
                        ((CCNode)xray).ScaleY = 0.45f;
                        ((CCNode)xray).ScaleX = 0.95f;
                    }
                    else
                    {
                        ((CCNode)xray).SkewX = 0f;
                        xray.Scale = 1f;
                    }

                    ((CCNode)xray).SkewX = ((CCNode)xray).SkewX * xray.Object.Width * 0.5f;

                    // Skew was scaled by half the object's width just above, so a width of 100
                    // turns -1.5 into -75.
                    DHView view = xray.Subviews[0];

                    // With a positive skew, the mask image is attached once, alpha drops to 0.5
                    // and clipping is turned off; otherwise any mask is removed and alpha goes
                    // back to 0.9.
                    if (((CCNode)xray).SkewX > 0)
                    {
                        if (view.Layer.Mask == null)
                        {
                            DHLayer l = new DHLayer();
                            DHImage i = DHImage.ImageNamed("xray-mask.png", false, false, false);
                            l.Frame = CGRect.Make(0, 0, i.Size.Width, i.Size.Height);
                            l.Contents = i;
                            view.Layer.Mask = l;
                            xray.Alpha = 0.5f;
                            view.ClipsToBounds = false;
                            xray.ClipsToBounds = false;
                        }
                    }
                    else
                    {
                        if (view.Layer.Mask != null)
                        {
                            xray.Alpha = 0.9f;
                            view.Layer.Mask = null;
                        }
                    }
                    // State is reset on every call and set to "on" only while the holder's state
                    // is "on", so the lit image follows the holder.
                    xray.Object.State = "";
                    if (xray.Object.Held && xray.Object.Held_by.State.IsEqualToString("on"))
                    {
                        xray.Object.State = "on";
                    }
                    xray.UpdateImage();
                }
        /// <summary>
        /// Flips the state between "on" and empty, then redraws so the image follows.
        /// </summary>
        public static void Toggle_lightbox(ObjectView box)
        {
            if (box.Object.State.IsEqualToString("on")) box.Object.State = "";
            else box.Object.State = "on";
        
            box.UpdateImage();
        }
        
        #pragma warning disable CS0642
        /// <summary>
        /// When the otoscope is neither held nor being dragged, it is handed to the view named
        /// "otoscope holder" at its "default" spot.
        /// </summary>
        public static void Otoscope(ObjectView scope)
        {
            if (scope.Object.Held) return;
            if (scope.Object.Moving) return;

            ObjectView gotoholder = scope.RoomView.FindObjectViewWithName("otoscope holder");
            gotoholder.Hold(scope, "default");
        }
        #pragma warning restore CS0642

        #pragma warning disable CS0642
        public static void Return_payphone_to_holder(ObjectView phone)
        {
            if (phone.Object.Held) return;
            if (phone.Object.Moving) return;
        }
        public static void Return_deskphone_to_holder(ObjectView phone)
        {
            if (phone.Object.Held) return;
            if (phone.Object.Moving) return;
        }
        #pragma warning restore CS0642

        
        /// <summary>
        /// Keeps the stethoscope cable attached: while it is held at the "head" position the chest
        /// piece follows a hand and the rope is laid out; otherwise the parts are hidden.
        /// </summary>
        public static void Stethoscope(ObjectView stethoscope)
        {
            // Only the first object on "stethoscope_cable" is used, and its centre is fixed at
            // (46, 302) on every call.
            NSArray cables = stethoscope.Object.GetObjectsOn("stethoscope_cable") as NSArray;
            DHObject c_ob = cables[0] as DHObject;
            ObjectView cable = stethoscope.FindObjectView(c_ob);
            c_ob.Center = new CCPoint(46, 302);

            if (stethoscope.Object.Held && stethoscope.Object.Held_by.WhereHolding(stethoscope.Object).IsEqualToString("head"))
            {
                // A holder whose PersonType is "baby" cannot wear it: the stethoscope is dropped
                // from the superview and its view centre is synced to the model.
                if (stethoscope.Object.Held_by.PersonType.IsEqualToString("baby"))
                {
                    (stethoscope.Superview as ObjectView).Drop(stethoscope);
                    stethoscope.Center = stethoscope.Object.Center;
                    return;
                }


                // Shows the cable and end views that the not-held branch hides.
                foreach (DHView v in stethoscope.Subviews)
                {
                    v.Hidden = false;
                }
                NSArray end = stethoscope.Object.GetObjectsOn("stethoscope_end") as NSArray;
                DHObject e_ob = end[0] as DHObject;
                // The end is pinned to a hand only when nobody is dragging it, so a user can still
                // move it by hand.
                if (e_ob.Moving == false)
                {
                    CGRect r;
                    // The "lefthand" flag picks which of the holder's hand rects to use; its
                    // midpoint is then converted from the superview into the stethoscope's
                    // coordinates.
                    if (stethoscope.Object.Bool("lefthand"))
                    {
                        r = stethoscope.Object.Held_by.GetRectFor("lefthand").CGRectValue();
                    }
                    else
                    {
                        r = stethoscope.Object.Held_by.GetRectFor("righthand").CGRectValue();
                    }
                    CCPoint center = new CCPoint(CGRect.GetMidX(r), CGRect.GetMidY(r));
                    center = stethoscope.ConvertPointFromView(center, stethoscope.Superview);
                    e_ob.Center = center;
                }
                // Rope runs after the end is placed, so the cable is drawn to the current hand
                // position.
                Rope(cable);
            }
            else
            {
                // Not worn at the head: every subview is hidden.
                foreach (ObjectView v in stethoscope.Subviews)
                {
                    v.Hidden = true;
                }
            }
        }
        
        #pragma warning disable CS0642
        /// <summary>
        /// Puts the balloon named by the holder's "balloon" UID into the holder's room, if it is
        /// not there already, and asks for an initial settle period.
        /// </summary>
        public static void Balloon_init(ObjectView holder)
        {
            // initialize the rope and set the values
            String uid = holder.Object.String("balloon");
            DHObject b_ob = DHHouse.GetObjectWithUID(uid);
            // A balloon left in another room is moved into this one and placed 150 units above the
            // holder's centre, converted into room coordinates; a holder on the floor is first
            // raised to Y 600.
            if (b_ob.Room != holder.Object.Room)
            {
                b_ob.Room.MoveObjectToRoom(b_ob, holder.Object.Room);
                if (holder.Object.Held == false)
                    holder.Object.Center = new CCPoint(holder.Object.Center.X, 600);
                b_ob.Center = holder.Superview.ConvertPointToView(
                                                                  new CCPoint(holder.Object.Center.X, holder.Object.Center.Y - 150),
                                                                  holder.RoomView);
                // Lays out the room so a view exists for the moved balloon before later code looks
                // it up.
                holder.RoomView.LayoutContents();
            }
            // Room clients stop here, so only the host sets the "initframes" countdown that
            // Balloon reads.
            MPCHandler mpc = MPCHandler.Singleton();
            if (mpc != null && mpc.IsRoomClient)
            {
                return;
            }
            b_ob.ValueValue("initframes", 30);
        }
        #pragma warning restore CS0642

        /// <summary>
        /// Runs one frame of a helium balloon tied by a rope to its end object: lazy Box2D setup,
        /// buoyancy, drift and wind, edge limits, release outside, depth and a snap-back if the
        /// rope stretches too far.
        /// </summary>
        public static void Balloon(ObjectView balloon)
        {
            DHObject b_ob = DHHouse.GetObjectWithUID(balloon.Object.String("rope_end"));
            // When the rope end is in another room, the balloon moves to that room and its view is
            // removed; the view in the new room takes over.
            if (b_ob.Room != balloon.Object.Room)
            {
                balloon.Object.Room.MoveObjectToRoom(balloon.Object, b_ob.Room);
                balloon.RemoveFromSuperview();
                return;
            }

            ObjectView balloonend = balloon.RoomView.FindObjectViewWithName(balloon.Object.String("rope_end"));
            if (balloonend is null)
            {
                return;
            }
            balloonend.RoomView.StopSound("stretch");
            // One-time physics setup, run while the rope end has no Box2D body; if Rope_init
            // reports failure the frame is skipped and setup is tried again next frame.
            if (balloonend.B2Body is null)
            {
                if (!Rope_init(balloon, balloonend)) return;

                for (b2Fixture fix = balloon.B2Body.FixtureList; fix != null; fix = fix.Next)
                {
                    var f = new b2Filter();

                    // Balloon fixtures get category 4 and mask 5, so in Box2D they only collide
                    // with fixtures whose category has bit 1 or 4 set and whose mask includes 4.
                    f.categoryBits = 4;
                    f.maskBits = 5;
                    fix.SetFilterData(f);
                }
                // Linear damping 2 slows the rise and swing so the balloon does not shoot off.
                balloon.B2Body.LinearDamping = 2;

                balloon.Object.BoolValue("mpc_dont_send", false);

                // A mouse joint from a blank body to the balloon is created with zero force and
                // stored as "mousejoint"; later frames raise its force to pull the balloon.
                var bodydef = new b2BodyDef();
                b2World world = balloonend.B2Body.World;
                b2Body mouse = world.CreateBody(bodydef);
                var mouseJointDef = new b2MouseJointDef();
                mouseJointDef.BodyA = mouse;
                mouseJointDef.BodyB = balloon.B2Body;
                mouseJointDef.target.Set(balloon.B2Body.Position.x, balloon.B2Body.Position.y);
                mouseJointDef.maxForce = 0;
                mouseJointDef.frequencyHz = 60;
                var v = (b2MouseJoint)world.CreateJoint(mouseJointDef);
                balloon.Object.TempObject("mousejoint", v);
                // Zeroed category and mask bits mean the rope end's fixtures collide with nothing.
                for (b2Fixture fix = balloonend.B2Body.FixtureList; fix != null; fix = fix.Next)
                {
                    var f = new b2Filter();
                    f.categoryBits = 0;
                    f.maskBits = 0;
                    fix.SetFilterData(f);
                }
            }


            // Grabbing the balloon itself hands the grab to the rope end: the balloon is dropped,
            // the end is moved to the balloon's spot and held at the same placement.
            if (balloon.Object.Held)
            {
                DHObject parent = balloon.Object.Held_by;
                String placement = parent.WhereHolding(balloon.Object);
                ObjectView pv = (ObjectView)balloon.Superview;
                pv.Drop(balloon);
                if (balloonend.Object.Held) ((ObjectView)balloonend.Superview).Drop(balloonend);
                balloonend.Object.Center = balloon.Object.Center;
                balloonend.Center = balloonend.Object.Center;
                pv.Hold(balloonend, placement);
                return;
            }

            b2MouseJoint j = (b2MouseJoint)balloonend.Object.TempObject("mousejoint");

            // The joint pulls with force 3000 while the rope end is held and the balloon is not
            // being dragged, and goes back to 0 once the end is left still.
            if (balloonend.Object.Held && !balloon.Object.Moving)
            {
                j.SetMaxForce(3000);
            }
            else
            {
                if (!balloonend.Object.Moving) j.SetMaxForce(0);
            }
            // Counts "initframes" down by one each frame and stops storing it once it would go
            // below zero.
            int frame = (int)balloon.Object.Value("initframes");
            balloon.B2Body.SetType(b2BodyType.b2_dynamicBody);
            frame--;
            if (frame >= 0)
            {
                balloon.Object.ValueValue("initframes", frame);
            }

            // While the end is loose, the balloon is given Z 1000 before the rope-based Z further
            // down is applied.
            if (!balloonend.Object.Held) balloon.Object.Z = 1000;

            double mass = balloon.B2Body.Mass;

            // apply a force of ~ 3.5 mass to overcome gravity and inertia
            balloon.B2Body.ApplyForce(new b2Vec2(0, (float)(9.8 * mass * 3.5)), balloon.B2Body.WorldCenter);

            // Reads the room's "outside" flag, which switches between ceiling clamping indoors and
            // wind and release outdoors.
            bool outside = balloon.Object.Room.Values.ObjectForKey("outside").BoolValue();
            if (!balloonend.Object.Held)
            {
                // Indoors a balloon that rises past Y 0 is put back at Y 100, with its body placed
                // at the matching physics position (X / 90, (room height - 100) / 90).
                if (balloon.Center.Y < 0 && !outside)
                {
                    balloon.Object.Center = new CCPoint(balloon.Center.X, 100);
                    balloon.B2Body.SetTransform(
                        new b2Vec2(balloon.Center.X / 90, (balloon.Object.Room.Height - 100) / 90), 0);
                }

                // Outdoors, once the rope end has gone past Y 0, the end is returned to the
                // "helium tank" at its "helium" spot and both views are removed.
                if (balloonend.Center.Y < 0 & outside)
                {
                    DHObject h = DHHouse.GetObjectWithUID("helium tank");
                    h.HoldOn(balloonend.Object, "helium");
                    balloonend.Object.Center = new CCPoint(0, 0);
                    balloonend.RemoveFromSuperview();
                    balloon.RemoveFromSuperview();
                    return;
                }
            }
            // A loose, undragged balloon is nudged with a force of 12 back toward the room when it
            // is within 110 of the left edge or 60 of the right.
            if (!balloonend.Object.Held && !balloonend.Object.Moving)
            {
                if (balloon.Center.X < 110)
                {
                    balloon.B2Body.ApplyForce(new b2Vec2(12, 0), balloon.B2Body.WorldCenter);
                }
                if (balloon.Center.X > balloon.Object.Room.Width - 60)
                {
                    balloon.B2Body.ApplyForce(new b2Vec2(-12, 0), balloon.B2Body.WorldCenter);
                }
            }

            // Outdoor wind: when it rains, 7 of 10 frames push it left by 0 to 79 and down by 40
            // to 79; otherwise 3 of 10 frames push it right by 0 to 19.5.
            if (outside)
            {
                if (DHHouse.Rain)
                {
                    if (Utils.arc4random() % 10 > 2)
                    {
                        balloon.B2Body.ApplyForce(new b2Vec2(0 - (Utils.arc4random() % 80), 0 - (40 + Utils.arc4random() % 40)),
                                                  balloon.B2Body.WorldCenter);
                    }
                }
                else
                {
                    if (Utils.arc4random() % 10 > 6)
                    {
                        balloon.B2Body.ApplyForce(new b2Vec2((Utils.arc4random() % 40) / 2f, 0), balloon.B2Body.WorldCenter);
                    }
                }
            }
            else
            {
                // Indoors, only while the end is held, 5 of 10 frames add a small sideways sway of
                // 0 to 2.6.
                if (balloonend.Object.Held)
                {
                    if (Utils.arc4random() % 10 > 4)
                    {
                        balloon.B2Body.ApplyForce(new b2Vec2((Utils.arc4random() % 40) / 15f, 0), balloon.B2Body.WorldCenter);
                    }
                }
            }

            // Rope is laid out after all forces for this frame are applied.
            Rope(balloon);

            // Room clients keep the body static with fixed rotation, so it moves only through
            // updates from the host; the host keeps it dynamic.
            MPCHandler mpcHandler = MPCHandler.Singleton();
            if (mpcHandler != null && mpcHandler.IsRoomClient)
            {
                balloon.B2Body.SetFixedRotation(true);
                balloon.B2Body.SetType(b2BodyType.b2_staticBody);
            }
            else
            {
                balloon.B2Body.SetType(b2BodyType.b2_dynamicBody);
                balloon.B2Body.SetFixedRotation(false);
            }

            // A loose outdoor balloon near the top (Y under 50) turns all its fixtures into
            // sensors so it passes through anything on its way up.
            if (!balloon.Object.Held && !balloon.Object.Moving && outside && balloon.Center.Y < 50)
            {
                for (b2Fixture f = balloon.B2Body.FixtureList; f != null; f = f.Next)
                {
                    f.IsSensor = true;
                }
            }

            // Draws the balloon just above its rope end: end Z 20 gives (20 + 5) * 200 + 10 =
            // 5010; the balloon then takes the end's Z.
            balloon.Layer.ZPosition = (int)(balloonend.Object.Z + 5) * 200 + 10;
            balloon.Object.Z = balloonend.Object.Z;

            // While the end's holder is being dragged, the balloon is raised to ZPosition 400000
            // so it stays on top.
            if (balloonend.Object.Held_by is not null && balloonend.Object.Held_by.Moving) balloon.Layer.ZPosition = 400000;

            // Gets the end's position in room coordinates so the distance check below compares
            // like with like.
            CCPoint p = balloonend.RoomView.ConvertPointFromView(balloonend.Center, balloonend.superview);

            var dx = p.X - balloon.Center.X;
            var dy = p.Y - balloon.Center.Y;
            var d2 = (dx * dx) + (dy * dy);

            // d2 is the squared distance; past three times the "ls" value, the balloon is made
            // static, moved onto the rope end's body and view position, and goes dynamic again on
            // a later frame.
            if (d2 > balloon.Object.Value("ls") * 3)
            {
                Utils.Log("resetting balloon position");
                Utils.Log("max=" + balloon.Object.Value("ls") + " l=" + d2);
                balloon.B2Body.SetType(b2BodyType.b2_staticBody);
                balloon.B2Body.SetTransform(balloonend.B2Body.Position, 0);
                balloon.Center = p;
            }
            else
            {
                balloon.B2Body.SetType(b2BodyType.b2_dynamicBody);
            }

        }
        #pragma warning disable CS0642
        /// <summary>
        /// Handles one keypad press: plays a click and, unless the phone is hung up, a random tone,
        /// and plays the answer sound on the eighth counted press.
        /// </summary>
        public static void Dial(ObjectView view)
        {
            ObjectView phone = view.RoomView.FindObjectViewWithName(view.Object.String("phone"));
            phone.StopSound();
            view.RoomView.PlaySoundMustFinish("buttonpush", false).Gain = 0.2f;
            // A phone held by a "phone holder" object counts as hung up: only the click plays and
            // the press is not counted.
            if (phone.Object.Held_by is not null && phone.Object.Held_by.IsType("phone holder"))
                return;
            
            // Picks one of five tone sounds at random, named "dtmf" plus the digit.
            List<String> pushes = new List<string> { "0", "1", "4", "8", "9"};

            String s = "dtmf" + pushes[Utils.arc4random() % pushes.Count];
            view.RoomView.PlaySoundMustFinish(s, false).Gain = 0.1f;
            // "dialcount" grows on every counted press and is never reset here, so only the eighth
            // press triggers the answer.
            int count = (int)phone.Object.Value("dialcount");
            count++;
            phone.Object.ValueValue("dialcount", count);
            if (count == 8)
            {
                view.RoomView.PlaySoundMustFinish("phoneanswer", true);
            }
        }
        #pragma warning restore CS0642
        
        /// <summary>
        /// Hides the first "protocopy" object of the printer so it can be used as a template for
        /// printed copies.
        /// </summary>
        public static void Printer_init(ObjectView view)
        {
            NSArray copies = view.Object.GetObjectsOn("protocopy") as NSArray;
            if (copies == null || copies.Count == 0) return;
            ObjectView v = view.FindObjectView(copies[0] as DHObject);
            if (v == null)
            {
                Utils.Log("ERRORRRRR!!!! Prescription not found");
                return;
            }

            v.Hidden = true;
            // Both the view flag and an off-room position keep the template from being seen or
            // touched.
            v.Object.Center = new CCPoint(-1000, -1000);	// hide it off screen until it's printed
        }
        
        /// <summary>
        /// Prints one copy of the prescription held on "protocopy": it clones it, holds the clone
        /// in the printer and animates it sliding out.
        /// </summary>
        public static void Printer(ObjectView view)
        {
            ObjectView printer = view.RoomView.FindObjectViewWithName("printer image");
            // The printer image's running sound works as a busy lock; a tap while it plays does
            // nothing.
            if (printer.SoundPlaying) return;
            
            printer.PlaySound(-1);
            // copy the prescription, hold it and send it out
            NSArray copies = view.Object.GetObjectsOn("protocopy") as NSArray;
            DHObject copy = copies[0] as DHObject;
            // Copy gives a new object, so the template stays on "protocopy" for the next print.
            DHObject photocopy = copy.Copy();
            ObjectView photocopyView = new ObjectView(photocopy);
            photocopyView.Hidden = true;
            view.AddSubview(photocopyView);
            photocopyView.Center = new CCPoint(15, 40);
            // The clone is held at the "copies" spot before its position is set, and stays hidden
            // until the slide-out starts.
            view.Hold(photocopyView, "copies");

            // The start point (20, 30) is applied to the view at once, and the "printer" placement
            // is set so UpdateImage uses that image.
            photocopy.Center = new CCPoint(20, 30);
            photocopyView.Center = photocopy.Center;

            // set whole object to be printing
            photocopy.Position_state = "printer";
            photocopyView.UpdateImage();

            // now fling it out
            photocopy.Center = new CCPoint(5, -9);
            // The copy cannot be grabbed until its slide to (5, -9) is done.
            photocopyView.UserInteractionEnabled = false;
            photocopyView.Hidden = false;
            // The slide runs over 3.4 seconds after a 3 second delay and re-enables touch when
            // done.
            DHView.Animate(3.4, 3, UIViewAnimationOption.CurveLinear,
                () =>
                { photocopyView.Center = photocopy.Center; },
                (bool finished) =>
                {
                    photocopyView.UserInteractionEnabled = true;
                }
            );
            // This run's completion also clears the printer's state and redraws it, turning its
            // light off.
            DHView.Animate(3.4, 3, UIViewAnimationOption.CurveLinear,
                () =>
                {
                    photocopyView.Center = photocopy.Center;
                },
                (bool finished) =>
                {
                    photocopyView.UserInteractionEnabled = true;
                    printer.Object.State = "";
                    printer.UpdateImage();
                }
            );
        }
        /// <summary>
        /// Blinks the printer's light while its sound plays, using the wall clock, and otherwise
        /// keeps it off.
        /// </summary>
        public static void Printer_light(ObjectView printer)
        {
            printer.Object.State = "";
            if (printer.SoundPlaying)
            {
                var today = DateTime.UtcNow;

                // blink is the current time in tenths of a second; state is "on" when its last
                // digit is 6 to 9, so the light is on for about 0.4 s of each second.
                int blink = (int)(((today.Second + (today.Millisecond/1000f))*10));
                if ((blink % 10) > 5)
                {
                    printer.Object.State = "on";
                }
            }

            printer.UpdateImage();
        }

        
        /// <summary>
        /// Starts one vend when neither this item view nor the machine is busy, by setting both
        /// "vend" flags and resetting "arc" to 1.1 for Vend_anim.
        /// </summary>
        public static void Vend(ObjectView view)
        {
            if (view.Object.Bool("vend")) return;
            
            ObjectView machine = view.Object.TempObject("machine") as ObjectView;
            // "machine" is stored by Vend_init on the host only, so without it a tap is ignored.
            if (machine is null) return;

            if (machine.Object.Bool("vend")) return;
            
            view.RoomView.PlaySoundMustFinish("vending-move", false);
            view.Object.ValueValue("arc", 1.1);
            machine.Object.BoolValue("vend", true);
            view.Object.BoolValue("vend", true);
        }
        
        /// <summary>
        /// Prepares the vending view: scales its subviews to 0.8 and remembers one as the "vending"
        /// item; the host also finds the machine and clears both busy flags.
        /// </summary>
        public static void Vend_init(ObjectView view)
        {
            // Each subview overwrites the "vending" slot, so the last one in Subviews is the one
            // used.
            foreach (ObjectView v in view.Subviews)
            {
                view.Object.TempObject("vending", v);
                v.Scale = 0.8f;
            }

            // Room clients stop after the visual setup; the flags and machine link are set only on
            // the host.
            MPCHandler mpchandler = MPCHandler.Singleton();
            if (mpchandler != null && mpchandler.IsRoomClient)
            {
                return;
            }
            // Turns "vend" on just for one Vend_anim call, so a single step runs (arc 1.15, scale
            // +0.0006), then turns it off.
            view.Object.ValueValue("arc", 1.1);
            view.Object.BoolValue("vend", true);

            Vend_anim(view);
            view.Object.BoolValue("vend", false);

            // Links the machine here, after that call, and clears its flag so the first tap can
            // start.
            ObjectView machine = view.RoomView.FindObjectViewWithName("vending machine");
            view.Object.TempObject("machine", machine);
            machine.Object.BoolValue("vend", false);
        }
        
        /// <summary>
        /// Advances one frame of a vend while "vend" is set: the item grows and wobbles, and when
        /// "arc" passes 2π + 1 it resets everything and drops a copy into the bucket.
        /// </summary>
        public static void Vend_anim(ObjectView view)
        {
            if (!view.Object.Bool("vend")) return;

            float dist = view.Object.Value("arc");
            ObjectView vend = view.Object.TempObject("vending") as ObjectView;
            if (vend is null) return;

            // Each frame adds 0.0006 to scale and sets a random rotation of -2 to 1.
            vend.Scale = (vend.Scale + 0.0006f);
            vend.Rotation = (Utils.arc4random() % 4) - 2;
            dist += 0.05f;
            view.Object.ValueValue("arc", dist);
            // Starting at 1.1 with 0.05 per frame, arc passes 2π + 1 (about 7.28) after about 124
            // frames.
            if (dist > Math.PI * 2 + 1)
            {
                ObjectView machine = view.Object.TempObject("machine") as ObjectView;
                machine.Object.BoolValue("vend", false);
                // The flag is still on when this call runs, so one extra step runs from the reset
                // arc before the flag is cleared.
                view.Object.ValueValue("arc", 1.1);
                Vend_anim(view);
                view.Object.BoolValue("vend", false);
                // Puts the item back to its "scale" value and clones it; the clone is what falls,
                // the original stays in the machine.
                vend.Scale = vend.Object.Value("scale");
                DHObject item = vend.Object.Copy();
                ObjectView itemv = new ObjectView(item);
                // hold this in the bucket. 
                ObjectView drop_zone = view.RoomView.FindObjectViewWithName("vend bucket");
                // The clone is added to the bucket at the item's current position, converted into
                // the bucket's coordinates, and held on its "vendbucket" spot.
                drop_zone.AddSubview(itemv);
                itemv.Center = drop_zone.ConvertPointFromView(vend.Center, vend.Superview);
                drop_zone.Object.HoldOn(item, "vendbucket");
                itemv.UpdateImage();
                // Landing point: X shifted by 0 to 9, Y at the bucket's height minus half the
                // item's width, plus 0 to 9 and minus 8.
                item.Center = new CCPoint(
                                          (itemv.Center.X + (Utils.arc4random() % 10)),
                                          (drop_zone.Object.Height - item.Width / 2 + (Utils.arc4random() % 10) - 8));
                // Fall time is the drop distance over 600, so a 300 unit drop takes 0.5 s; the
                // item turns 90 and the drop sound plays on landing.
                DHView.Animate((item.Center.Y - itemv.Center.Y) / 600, 0, UIViewAnimationOption.CurveEaseIn,
                               () =>
                               {
                                   itemv.Center = item.Center;
                                   itemv.Rotation = 90;
                               },
                               (bool finished) =>
                               {
                                   view.RoomView.PlaySoundMustFinish("vending-drop", false);
                               });
            }
        }
        
        /// <summary>
        /// Each frame fits the coffee stream emitter to what is under the spout: it cuts the stream
        /// to the cup's rim, fills the cup while it pours and marks it as coffee during a vend.
        /// </summary>
        public static void Coffee_vend_stream(ObjectView view)
        {
            // Stops when there are no subviews, since the emitter is expected at Subviews[0].
            if (view.Subviews.Count == 0)
            {
                return;
            }

            // work out where the coffee stream needs to be
            ObjectView holder = view.Object.TempObject("coffee_holder") as ObjectView;
            // The holder is found once by name plus the object's "suffix" and cached in
            // "coffee_holder".
            if (holder is null) {
                holder = view.RoomView.FindObjectViewWithName("coffee surface" + view.Object.String("suffix"));    // may be a micro wave
                view.Object.TempObject("coffee_holder",holder);
            }
                          
            ParticleEmitter emitter = view.Subviews[0] as ParticleEmitter;
            
            // check if we have a cup under the spout etc.
            DHObject ob = holder.Object.GetObjectOn("defaultbase");
            // A saucer on "defaultbase" is looked through to the cup on its "onsaucer" spot.
            if (ob is not null && ob.IsType("saucer"))
            {
                ob = ob.GetObjectOn("onsaucer");
            }
            // Stream height and offset per cup type: default 13/15, paper cup 12/15, china cup
            // 26/5, glass cup 43/0.
            int offset = 0;
            if (ob is not null)
            {
                int height = 13;
                offset = 15;
                if (ob.IsType("paper cup"))
                {
                    height = 12;
                    offset = 15;
                }
                else if (ob.IsType("china cup"))
                {
                    height = 26;
                    offset = 5;
                }

                // A glass cup puts the stream at ZPosition 200; other cups use the object's Z
                // times 200.
                if (ob.IsType("glass cup"))
                {
                    view.Layer.ZPosition = 200;
                    height = 43;
                    offset = 0;
                }
                else
                {
                    view.Layer.ZPosition = (int)view.Object.Z * 200;
                }

                // The cup is filled only while the emitter runs at more than one particle, which
                // the pour sequences set to 10 and lower to 1 near the end.
                if (!emitter.Stopped() && emitter.Max_particles > 1)
                {
                    Ic_slurpee_fillFrom(holder.FindObjectView(ob), view);
                }

                // For one app id the stream is 4 shorter.
                if (view.RoomView.Room.ForApp.IsEqualToString("mybriroviahospital"))
                {
                    height -= 4;
                }
                // The emitter spans the full width, with its vertical centre at half the height
                // plus the offset.
                emitter.Bounds = CGRect.Make(0, 0, view.Object.Width, height);
                emitter.Center = new CCPoint(view.Object.Width / 2, height / 2f + offset);

                if (view.Object.Bool("vend"))
                {
                    ob.State = "coffee";
                }
            }
            else
            {
                // No cup: the stream runs 40 tall, centred at Y 20.
                emitter.Bounds = CGRect.Make(0, 0, view.Object.Width, 40);
                emitter.Center = new CCPoint(view.Object.Width / 2, 20);
            }
        }
        
        /// <summary>
        /// Adds a coffee-particle emitter to the food-prep dispenser and starts it, then on the
        /// host looks up the matching "coffee vend" view by suffix.
        /// </summary>
        public static void Coffee_vend_foodprep_init(ObjectView view)
        {
            ParticleEmitter emitter = null;
            if (emitter is null)
            {
                // create the stream emitter
                emitter = new ParticleEmitter(CGRect.Make(0, 0, view.Object.Width, 50));
                view.AddSubview(emitter);
                // Particles start 5 left of centre and 4 down; the emitter is drawn at ZPosition
                // 82000.
                emitter.StartAtParticle(new CCPoint(view.Object.Width / 2-5, 4), typeof(CoffeeParticle), 10, 1, null);
                emitter.Layer.ZPosition = 82000;
            }

            // Room clients stop before the vend view lookup.
            MPCHandler mpchandler = MPCHandler.Singleton();
            if (mpchandler != null && mpchandler.IsRoomClient) return;

            ObjectView vend = view.RoomView.FindObjectViewWithName("coffee vend"+view.Object.String("suffix"));
            vend.Object.Bool("vend", false);
        }
        
        /// <summary>
        /// Runs one food-prep pour on the "coffee vend" view with the same suffix: it sets the busy
        /// flag, plays a sound, and chains three animations that start the stream, narrow it and
        /// stop it.
        /// </summary>
        public static void Vend_coffee_foodprep(ObjectView view)
        {
            ObjectView vendor = view.RoomView.FindObjectViewWithName("coffee vend"+view.Object.String("suffix"));
            
            //  already vending?
            if (vendor.Object.Bool("vend")) return;
            
            // "vend" is set before the animations start and cleared in each exit path of the
            // chain, so taps during a pour are ignored.
            vendor.Object.BoolValue("vend", true);
            
            ParticleEmitter emitter = null;
            // If more than one emitter is a subview, the last one found is used.
            foreach (DHView v in vendor.Subviews)
            {
                if (v is ParticleEmitter)
                {
                    emitter = (ParticleEmitter)v;
                }
            }

            // Ten particles is also the level at which Coffee_vend_stream fills the cup.
            emitter.Max_particles = 10;
            
            view.PlaySound(-1);
            ((CCNode)emitter).ScaleX = 0.5f;
            // Stages: 1.4 s before the stream starts with a puff, 6 s narrowing to 0.25, then 2 s
            // down to one particle with a final puff, stop and unlock, about 9.4 s in all.
            DHView.Animate(1.4, 0, UIViewAnimationOption.CurveEaseIn,
                           () => {
                               ((CCNode)emitter).ScaleX = 0.51f;
                           },
                           (bool f) => {
                               emitter.Start();
                               // A null puff ends the chain early and clears the busy flag.
                               DHObject puff = CreateSmokePuff(vendor);
                               if (puff is null)
                               {
                                   vendor.Object.BoolValue("vend", false);
                                   return;
                               }
                               else
                               {
                                   puff.Vector_y /= 4;
                               }
                               DHView.Animate(6, 0, UIViewAnimationOption.CurveEaseIn,
                                              () =>
                                              {
                                                  ((CCNode)emitter).ScaleX = 0.25f;
                                              },
                                              (bool f2) =>
                                              {
                                                  
                                                  puff = CreateSmokePuff(vendor);
                                                  if (puff is null)
                                                  {
                                                      vendor.Object.BoolValue("vend", false);
                                                      return;
                                                  }
                                                  else
                                                  {
                                                      puff.Vector_y /= 4;
                                                  }
                                                  
                                                  DHView.Animate(2, 0, UIViewAnimationOption.CurveEaseIn,
                                                                 () => {
                                                                     emitter.Max_particles = 1;
                                                                     ((CCNode)emitter).ScaleX = 0.3f;
                                                                 },
                                                                 (bool f3) => {
                                                                     puff = CreateSmokePuff(vendor);
                                                                     if (puff != null)
                                                                     {
                                                                         puff.Vector_y /= 4;
                                                                     }
                                                                     emitter.Stop();
                                                                     vendor.Object.BoolValue("vend", false);
                                                                 });
                                              });
                           });
        }
        
        #pragma warning disable CS0642
        /// <summary>
        /// Sets up the coffee machine view: it clips to its bounds, hides the template cup on its
        /// "cup" spot, and adds a half-scale coffee-particle stream.
        /// </summary>
        public static void Coffee_vend_init(ObjectView view)
        {
            view.ClipsToBounds = true;

            // make sure the cup is hidden under the spout
            NSArray cup_nsa = view.Object.GetObjectsOn("cup") as NSArray;			// get the cup
            // The first "cup" object is the template that Vend_coffee clones; it stays hidden.
            DHObject cup = cup_nsa[0] as DHObject;
            ObjectView cupv = view.FindObjectView(cup);
            cupv.Hidden = true;

            // create the stream emitter
            ParticleEmitter emitter = null;
            if (emitter is null)
            {
                // create the stream emitter
                emitter = new ParticleEmitter(CGRect.Make(0, -5, view.Object.Width, 26));
                view.AddSubview(emitter);
                // Particles start 5 left of centre at the top of an emitter placed 5 above the
                // view and 26 tall, at ZPosition 200.
                emitter.StartAtParticle(new CCPoint(view.Object.Width / 2-5, 0), typeof(CoffeeParticle), 10, 1f, null);
                emitter.Scale = 0.5f;       // want to appear inside the cup a bit
                emitter.Layer.ZPosition = 200;
            }
        }
        #pragma warning restore CS0642
        
        /// <summary>
        /// Dispenses one coffee: it drops a new cup onto the tray, tilts it, then runs the stream
        /// and puffs through chained animations before unlocking.
        /// </summary>
        public static void Vend_coffee(ObjectView view)
        {
            ObjectView vendor = view.RoomView.FindObjectViewWithName("coffee vend");
            
            //  already vending?
            if (vendor.Object.Bool("vend")) return;

            // Refuses to vend while a cup is still on "vendtray", so the tray never holds more
            // than the current cup.
            if ((vendor.Object.GetObjectsOn("vendtray") as NSArray).Count > 0) return;
            
            vendor.Object.BoolValue("vend", true);
            
            ParticleEmitter emitter = null;
            // Uses the last ParticleEmitter among the vendor's subviews, as in the food-prep
            // version.
            foreach (DHView v in vendor.Subviews)
            {
                if (v is ParticleEmitter)
                {
                    emitter = (ParticleEmitter)v;
                }
            }

            emitter.Max_particles = 10;
            
            NSArray cups = vendor.Object.GetObjectsOn("cup") as NSArray;
            DHObject cup = cups[0] as DHObject;
            // The template cup is cloned and the clone is held on "vendtray"; its view starts
            // above the machine at minus its own height.
            DHObject fresh_cup = cup.Copy();
            ObjectView fresh_cupv = new ObjectView(fresh_cup);
            vendor.Object.HoldOn(fresh_cup, "vendtray");
            vendor.AddSubview(fresh_cupv);
            fresh_cup.Center = new CCPoint(vendor.Object.Width / 2, vendor.Object.Height / 2);
            fresh_cupv.Center = new CCPoint(vendor.Object.Width / 2, -(fresh_cup.Height));
            fresh_cupv.Layer.ZPosition = 100;
            view.RoomView.PlaySoundMustFinish("coffee-vend", false);
            // The new cup cannot be grabbed until the last stage re-enables touch.
            fresh_cupv.UserInteractionEnabled = false;
            // Stages: 0.15 s delay then a 0.25 s drop, a 3.2 s wait then a 0.5 s tilt, then 6 s
            // and 2 s pour stages, about 12.1 s in all.
            DHView.Animate(0.25, 0.15, UIViewAnimationOption.CurveEaseIn,
                           () =>
                           {
                               fresh_cupv.Center = fresh_cup.Center;
                           },
                           (bool finished) => {
                               DHView.Animate(0.5, 3.2, UIViewAnimationOption.CurveEaseIn,
                                              () =>
                                              {
                                                  fresh_cupv.Rotation = 0.1f;
                                              },
                                              (bool finished2) => {
                                                  // The stream starts at half scale on both axes, then
                                                  // narrows to 0.25 and 0.3 wide in the next stages.
                                                  emitter.Start();
                                                  ((CCNode)emitter).ScaleX = 0.5f;
                                                  ((CCNode)emitter).ScaleY = 0.5f;
                                                  DHObject puff = CreateSmokePuff(vendor);
                                                  // A null puff clears the busy flag and ends the
                                                  // chain.
                                                  if (puff is null)
                                                  {
                                                      vendor.Object.BoolValue("vend", false);
                                                      return;
                                                  }
                                                  else
                                                  {
                                                      puff.Vector_y /= 4;
                                                  }
                                                  DHView.Animate(6, 0, UIViewAnimationOption.CurveEaseIn,
                                                                 () => {
                                                                     fresh_cupv.Scale = 1.0f;
                                                                     ((CCNode)emitter).ScaleX = 0.25f;
                                                                 },
                                                                 (bool finished3) => {
                                                                     puff = CreateSmokePuff(vendor);
                                                                     if (puff is null)
                                                                     {
                                                                         vendor.Object.BoolValue("vend", false);
                                                                         return;
                                                                     }
                                                                     else
                                                                     {
                                                                         puff.Vector_y /= 4;
                                                                     }
                                                                     DHView.Animate(2, 0, UIViewAnimationOption.CurveEaseIn,
                                                                                    () => {
                                                                                        emitter.Max_particles = 1;
                                                                                        ((CCNode)emitter).ScaleX = 0.3f;
                                                                                    },
                                                                                    (bool finished4) => {
                                                                                        puff = CreateSmokePuff(vendor);
                                                                                        if (puff != null)
                                                                                        {
                                                                                            puff.Vector_y /= 4;
                                                                                        }
                                                                                        // The final stage stops the emitter, clears "vend"
                                                                                        // and lets the user pick up the cup.
                                                                                        emitter.Stop();
                                                                                        vendor.Object.BoolValue("vend", false);
                                                                                        fresh_cupv.UserInteractionEnabled = true;
                                                                                    });
                                                                 });
                                              });
                           });
        }
    }
}
