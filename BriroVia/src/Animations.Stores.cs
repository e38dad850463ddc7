/*
 * Animation and tap handlers for the shop scenes: animals orbiting a cot mobile, straw, cone and
 * cup dispensers, a till drawer, day and night darkness with flickering fluorescent tubes, a magic
 * door mat and sliding door, a gumball dispenser, a rocking ride van, refilling baskets, a juicer,
 * a hydrant and a conveyor belt. The handlers share no fields. They pass state through object
 * properties (Bool, Value, ObjectValue) and TempObject slots. Init handlers store references that
 * later handlers read: Sm_open_door_init caches the mat view for Sm_open_door, and Fs_juicer_init
 * stores the emitter that Fs_juicer starts. Several init handlers return early on a multiplayer
 * room client, so only the host resets shared flags. The house-wide DHHouse.Darkness is nudged by
 * 0.01 per call toward 0 by day or toward 1 by night.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Claunia.PropertyList;
using CocosSharp;
using ExtensionMethods;
using BriroVia;

namespace BriroVia
{
    partial class Animations
    {

        /// <summary>
        /// Places one animal on a flat ellipse around the cot_mobile centre, 40 wide and 4 high, at
        /// the mobile's angle plus the animal's own angleoffset. For example, at angle 90: x = 0, y
        /// = 4, h = 1, scale 0.8 and Z = 101, so it sits at the front. At angle 270: h = -1, scale
        /// 0.6 and Z = 1, so it sits at the back.
        /// </summary>
        public static void Cot_mobile_animal(ObjectView horse)
        {
            var cod = horse.RoomView.Room.FindObjectWithName("cot_mobile");
            var angle = (cod.Value("angle") + horse.Object.Value("angleoffset")) % 360;
            var a = 40f;
            var b = 4f;
            var x = (float) (a * Math.Cos(angle / 180.0 * Math.PI));
            var y = (float) (b * Math.Sin(angle / 180.0 * Math.PI));
            var h = (float) (Math.Sin(angle / 180.0 * Math.PI));
            // h runs from -1 to 1, so scale runs from 0.6 at the back to 0.8 at the front.
            var scale = h / 10 + 0.7f;
            horse.Object.Z = h * 50 + 51;
            // The layer order is the truncated Z times 200, so animals at the front draw over
            // those at the back.
            horse.Layer.ZPosition = (int) horse.Object.Z * 200;

            // The following lines remap each quarter turn so that the sine used for ScaleX never
            // reaches zero at 0 or 180 degrees. With minScale 10, m = 80/90. For example, 45
            // becomes 50, 0 becomes 10 and 180 becomes 190, so |ScaleX| stays at or above about
            // sin 10° times scale. A negative angle from the modulo matches no branch and keeps
            // fixangle equal to angle.
            float fixangle = angle;
            float minScale = 10;
            float m = (90 - minScale) / 90;
            if (angle >= 0 && angle < 90) fixangle = angle * m + minScale;
            if (angle >= 90 && angle < 180) fixangle = (angle - 90)*m + 90;
            if (angle >= 180 && angle < 270) fixangle = (angle - 180) * m + 180 + minScale;
            if (angle >= 270 && angle < 360) fixangle = (angle - 270) * m + 270;
            // The sine is negative for fixangle between 180 and 360, so the sprite is mirrored
            // while it travels along the back half.
            horse.ScaleX = (float) Math.Sin(fixangle / 180.0 * Math.PI) * scale;
            horse.ScaleY = scale;
            horse.SkewY = (float) Math.Sin((angle + 90) / 180.0 * Math.PI) / 3;
            // sin(angle + 90) / 3 equals cos(angle) / 3, which lies in [-1/3, 1/3]. Asin converts
            // it to degrees and the sign is flipped. At angle 0 the skew is about -19.5, and at 90
            // and 270 it is 0.
            horse.SkewY = (float) -(Math.Asin(horse.SkewY) * 180 / Math.PI);
            // The extra 20 lifts the whole orbit above the mobile's centre.
            horse.Center = new CCPoint(cod.Center.X + x, cod.Center.Y + y + 20);
        }

        /// <summary>
        /// Flips the mobile's on flag and switches the baby_music object between the lullaby and
        /// silence. Roomsound then applies the new roomsound through that object's view in this
        /// room.
        /// </summary>
        public static void Toggle_mobile(ObjectView v)
        {
            var audio = DHHouse.GetObjectWithUID("baby_music");
            var cot = v.Object.Room.FindObjectWithName("cot_mobile");
            if (!cot.Bool("on"))
            {
                cot.BoolValue("on", true);
                audio.StringValue("roomsound", "lullaby.m4a");
            }
            else
            {
                cot.BoolValue("on", false);
                audio.StringValue("roomsound", "silence.wav");
            }
            Roomsound(v.RoomView.FindObjectView(audio));
        }
        public static void Ic_swirl(DHView view)
        {
            // Each step turns -45 degrees over 0.20 to 0.29 s, because arc4random % 10 gives 0 to
            // 9 hundredths. The random extra makes separate swirls drift out of step.
            var rot = new CCRotateBy(0.2f+(Utils.arc4random() % 10) / 100f,-45);
            CCRepeat rep = new CCRepeat(rot, 10000);
            view.RunAction(rep);
        }

        /// <summary>
        /// Acts only while the straw is held and its parent view's object is named straw holder. It
        /// colours the straw, unlocks the straw that comes before it in the holder and prunes old
        /// straws.
        /// </summary>
        public static void Ic_straw(ObjectView straw)
        {
            var s = straw.Object;
            if (!s.Held)
                return;
            var fo = straw.Superview as ObjectView;
            if (fo.Object.Name.IsEqualToString("straw holder"))
            {

                straw.Object.StartMoving();
                var ingredienttank = fo.Object;

                // A value of 0 leaves the current state, so about one straw in four keeps its
                // colour.
                var ran = Utils.arc4random() % 4;
                if (ran == 1)
                    straw.Object.State = "yellow";
                else if (ran == 2)
                    straw.Object.State = "blue";
                else if (ran == 3)
                    straw.Object.State = "green";

                Ic_init_straws(straw.Superview as ObjectView);


                // Fewer than two straws means there is no other straw to unlock.
                var straws = ingredienttank.GetObjectsOn("straws") as NSArray;
                if (straws.Count < 2)
                    return;
                ObjectView next = null;
                // The walk starts at index 1 and keeps overwriting next until it reaches the held
                // straw, where it ends the loop by setting i to Count. For example, with [A, B, C]
                // and C held, next is B. If the held straw is not in the list, next is the last
                // entry.
                for (int i = 1; i < straws.Count; i++)
                {
                    var ob = straws[i] as DHObject;
                    if (ob != straw.Object)
                    {
                        next = fo.FindObjectView(ob);
                    }
                    else i = straws.Count;
                }
                next.UserInteractionEnabled = true;

                // Every straw in the room with the same name, ordered by last_time so the oldest
                // comes first.
                var deadstraws =
                    straw.RoomView.Room.FindObjectsWithName(straw.Object.Name)
                        .OrderBy(a => a.ObjectValue("last_time").ToObject()).ToList<DHObject>();

                // Keeps at most 7. For example, 10 straws lose their 3 oldest. A straw with a view
                // is marked Destroyed and fades for 0.5 s before its view is destroyed; a straw
                // with no view is destroyed at once.
                while (deadstraws.Count > 7)
                {
                    var o = deadstraws[0];
                    var deadcarrotview = straw.RoomView.FindObjectView(o);
                    if (deadcarrotview != null)
                        DHView.Animate(0.5, () =>
                        {
                            deadcarrotview.Alpha = 0;
                            deadcarrotview.Object.Destroyed = true;
                        }, c => deadcarrotview.Destroy());
                    else
                        o.Destroy();
                    deadstraws.RemoveAt(0);
                }
            }
        }

        /// <summary>
        /// Runs the normal till init and then applies Reverse to the same view.
        /// </summary>
        public static void Ps_init_till_reverse(ObjectView till)
        {
            Ps_init_till(till);
            Reverse(till);
        }

        /// <summary>
        /// Clears moving so a drawer saved in mid-animation can be toggled again. Room clients skip
        /// this and leave the flag to the host.
        /// </summary>
        public static void Ps_init_till(ObjectView till)
        {
            var mpc = MPCHandler.Singleton();
            if (mpc != null && mpc.IsRoomClient)
                return;
            till.Object.BoolValue("moving", false);
        }
        /// <summary>
        /// Toggles the drawer view named by the till's till string, or till drawer when that is
        /// missing. Taps are ignored while moving is set, so a new slide cannot start until the
        /// current one completes.
        /// </summary>
        public static void Ps_till(ObjectView till)
        {
            var tillname = till.Object.String("till");
            if (tillname == null)
                tillname = "till drawer";
            var draw = till.RoomView.FindObjectViewWithName(tillname);
            if (draw == null)
                return;
            if (till.Object.Bool("moving"))
                return;

            // The drawer's closed centre is its start x and y plus half its size; the start values
            // are the top-left corner.
            var ox = draw.Object.GetStartValues()["x"].FloatValue() + draw.Object.Width/2;
            var oy = draw.Object.GetStartValues()["y"].FloatValue() + draw.Object.Height/2;

            var open = !till.Object.Bool("open");
            till.Object.BoolValue("open", open);
            till.Object.BoolValue("moving", true);

            if (open)
            {

                // The model centre is set to its final place first, and the view then animates to
                // it. Opening adds the tillx and tilly offsets and takes 1 s; closing takes 0.6 s.
                // Only the completion clears moving.
                draw.Object.Center = new CCPoint(ox + till.Object.Value("tillx"), oy+till.Object.Value("tilly"));
                till.RoomView.PlaySoundMustFinish("till-open");
                DHView.Animate(1, 0, UIViewAnimationOption.CurveEaseIn | UIViewAnimationOption.AllowUserInteraction, () =>
                {
                    draw.Center = draw.Object.Center;
                }, (c) =>
                {
                    till.Object.BoolValue("moving", false);
                });
            }
            else
            {
                draw.Object.Center = new CCPoint(ox, oy);
                till.RoomView.PlaySoundMustFinish("till-close");
                DHView.Animate(0.6, 0, UIViewAnimationOption.CurveEaseIn | UIViewAnimationOption.AllowUserInteraction, () =>
                {
                    draw.Center = draw.Object.Center;
                }, (c) =>
                {
                    till.Object.BoolValue("moving", false);
                });
            }
        }

        /// <summary>
        /// Multiplayer entry point that runs the same day and night step.
        /// </summary>
        public static void MPC_Storesdaynight(ObjectView darkness)
        {
            Storesdaynight(darkness);
        }

        /// <summary>
        /// Moves the house darkness 0.01 per call, toward 0 by day and toward 1 by night, clamped
        /// to [0, 1].
        /// </summary>
        public static void Storesdaynight(ObjectView darkness)
        {
            ObjectView lightswitch = darkness.RoomView.FindObjectViewWithName("switch");
            var d = DHHouse.Darkness;
            if (DHHouse.Day)
            {
                d -= 0.01f;
                if (d < 0)
                    d = 0;
            }
            else
            {
                d += 0.01f;
                if (d > 1)
                    d = 1;
            }

            DHHouse.Darkness = d;
            // With the light switch on, the overlay is fully clear. Otherwise alpha = 1 - (1 - d)
            // / 4, so d = 0 gives 0.75, d = 0.5 gives 0.875 and d = 1 gives 1. With the switch
            // off, the shop is never lighter than 0.75.
            if (lightswitch.Object.Bool("on"))
                darkness.Alpha = 0;
            else
                darkness.Alpha = 1f - (1f - d) / 4f;
        }


        /// <summary>
        /// Flips the switch. When it turns on, it sets up six tubes, each with state 3 and a random
        /// countdown of 0 to 44. Flourescent then steps these through its warm-up.
        /// </summary>
        public static void Flourescentswitch(ObjectView objectView)
        {
            var lightswitch = objectView.RoomView.FindObjectViewWithName("switch");
            lightswitch.Object.BoolValue("on", !lightswitch.Object.Bool("on"));
            if (lightswitch.Object.Bool("on"))
            {
                var arr = new NSArray(1);
                var state = new NSArray(1);
                lightswitch.Object.ObjectValue("lightstates", state);
                lightswitch.Object.ObjectValue("lightcounts", arr);
                for (var i = 0; i < 6; i++)
                {
                    arr.Add(NSObject.Wrap(Utils.arc4random() % 45));
                    state.Add(NSObject.Wrap(3));
                }
            }
        }

        /// <summary>
        /// The same darkness step as Storesdaynight, followed by the fluorescent warm-up driven by
        /// the switch's tube arrays.
        /// </summary>
        public static void Flourescent(ObjectView objectView)
        {
            var house = DHHouse.SharedDHHouse();

            var d = DHHouse.Darkness;
            if (DHHouse.Day)
            {
                d -= 0.01f;
                if (d < 0)
                    d = 0;
            }
            else
            {
                d += 0.01f;
                if (d > 1)
                    d = 1;
            }

            DHHouse.Darkness = d;

            ObjectView darkness = objectView.RoomView.FindObjectViewWithName("darkness");
            if (darkness == null)
            {
                return;
            }
            // Scale 1 means the overlay has not yet been enlarged. It is grown to 4 and centred
            // once, and later calls find scale 4 and skip this.
            if (darkness.Scale == 1)
            {
                darkness.Scale = 4;
                darkness.Center = new CCPoint(1024, 384);
            }

            // With the switch off, the overlay follows the same day and night formula as
            // Storesdaynight.
            if (!objectView.Object.Bool("on"))
            {
                darkness.Alpha = 1f - (1f - d) / 4f;
                return;
            }

            int count = 0;
            var lightcounts = objectView.Object.ObjectValue("lightcounts") as NSArray;
            var lightstates = objectView.Object.ObjectValue("lightstates") as NSArray;
            // Null counts mean either that no warm-up was set up or that the tubes finished and
            // the arrays were cleared below. The room is then fully lit.
            if (lightcounts == null)
            {
                darkness.Alpha = 0;
                return;
            }
            // Each tube counts down one per call. When its count goes below 0, its state drops: 3
            // becomes 2 (flicker, countdown 5 to 14, sound), 2 becomes 1 (dark, countdown 25 to
            // 69), and 1 becomes 0 (lit, sound). State 0 tubes are skipped from then on.
            // lightstates is indexed like lightcounts, so both must be the same length.
            for (var i = 0; i < lightcounts.Count; i++)
            {
                // A lit tube adds 2 to count and a flickering tube adds 1. Each tube's
                // contribution uses its state before this call's countdown.
                var state = lightstates[i].IntValue();
                if (state == 0)
                    count += 2;
                if (state == 2)
                    count += 1;
                if (state <= 0) continue;
                var l = lightcounts[i].IntValue();
                l--;
                if (l < 0)
                {
                    state--;
                    if (state == 2)
                    {
                        l = 5 + Utils.arc4random() % 10;
                        darkness.PlaySound();
                    }
                    else if (state == 1)
                    {
                        l = Utils.arc4random() % 45 + 25;
                    }
                    else if (state == 0)
                    {
                        darkness.PlaySound();
                    }

                    lightstates[i] = NSObject.Wrap(state);
                }
                lightcounts[i] = NSObject.Wrap(l);
            }

            // With six tubes the maximum count is 12. For example, 3 lit and 1 flickering gives
            // count 7 and alpha 1 - 7/12 ≈ 0.42; all lit gives 0.
            darkness.Alpha = 1f - count / (lightcounts.Count * 2f);

            // Once every tube is lit, the arrays are removed so later calls take the null path
            // above and skip the loop.
            if (darkness.Alpha == 0)
            {
                objectView.Object.ObjectValue("lightcounts",null);
                objectView.Object.ObjectValue("lightstates", null);
            }
        }

        /// <summary>
        /// Stamps the mat with the current UTC time. Sm_magic_door_mat treats a stamp less than 3 s
        /// old as a touch, so tapping the door holds it open.
        /// </summary>
        public static void Sm_touch_door(ObjectView door)
        {
            var mat = door.RoomView.FindObjectViewWithName("sm_door_mat").Object;
            mat.ObjectValue("lasttouch", DateTime.UtcNow);
        }

        /// <summary>
        /// Clears the mat's touch flag, on the host only.
        /// </summary>
        public static void Sm_magic_door_mat_init(ObjectView mat)
        {
            var mpc = MPCHandler.Singleton();
            if (mpc != null && mpc.IsRoomClient)
                return;
            mat.Object.BoolValue("touch", false);
        }
        /// <summary>
        /// Decides whether anyone is on the mat and keeps the mat's open flag in step; Sm_open_door
        /// reads that flag to slide the door. While touch is set, lasttouch is refreshed every
        /// call, so it stays recent.
        /// </summary>
        public static void Sm_magic_door_mat(ObjectView mat)
        {
            var open = mat.Object.Bool("open");
            var touch = mat.Object.Bool("touch");
            if (touch)
                mat.Object.ObjectValue("lasttouch", DateTime.UtcNow);
            else
            {
                var time = (DateTime?)mat.Object.ObjectValue("lasttouch").ToObject();
                if (time != null)
                {
                    var fsec = DateTime.UtcNow.Subtract((DateTime)time).TotalSeconds;
                    if (fsec < 3)
                        touch = true;
                }
            }
            // A person counts when their frame overlaps the mat and their bottom edge (origin Y
            // plus height) lies between the mat's centre Y and the mat's bottom edge. Every
            // subview is cast to ObjectView.
            foreach (var v in mat.RoomView.Subviews)
            {
                if (!touch && mat != v)
                {
                    var view = (ObjectView)v;
                    if (view.Object.IsType("person"))
                        if (CGRect.IntersectsRect(view.Frame, mat.Frame))
                            if (view.Frame.origin.Y + view.Frame.Size.Height > mat.Center.Y)
                                if (view.Frame.origin.Y + view.Frame.Size.Height <
                                    mat.Frame.origin.Y + mat.Frame.Size.Height)
                                    touch = true;
                }
            }

            // A sound plays only when the state changes. Any sound still playing is stopped first
            // so the new one restarts.
            if (touch)
            {
                if (!open)
                {
                    mat.Object.BoolValue("open", true);
                    if (mat.SoundPlaying) mat.StopSound();
                    mat.PlaySound();
                }
            }
            else
            {
                if (open)
                {
                    if (mat.SoundPlaying)
                        mat.StopSound();
                    mat.PlaySound();
                    mat.Object.BoolValue("open", false);
                }
            }
        }



        /// <summary>
        /// Shows each view held by the holder at half scale.
        /// </summary>
        public static void Ps_gumball_init(ObjectView holder)
        {
            foreach (ObjectView v in holder.Subviews)
            {
                if (v != null)
                    v.Scale = 0.5f;
            }
        }

        /// <summary>
        /// The dispenser's own sound acts as a lock: taps while it plays are ignored. The new
        /// gumball is a copy of the first object in the gumball slot, given one of six eaten3
        /// states.
        /// </summary>
        public static void Ps_gumball_dispense(ObjectView dispenser)
        {
            if (dispenser.SoundPlaying)
                return;
            var gumballholes = dispenser.Object.GetObjectsOn("gumballhole") as NSArray;
            DHObject lastgumball = null;
            // Remembers the gumball already in the hole so that it can be pushed out once the new
            // one arrives.
            if (gumballholes.Count > 0)
                lastgumball = gumballholes[0] as DHObject;
            var gumballs = dispenser.Object.GetObjectsOn("gumball") as NSArray;
            var gumball = ((gumballs[0] as DHObject).Copy());
            var ov = new ObjectView(gumball);
            gumball.State = "eaten3" + (Utils.arc4random() % 6);
            dispenser.Hold(ov, "gumballhole");
            ov.UserInteractionEnabled = false;
            ov.Center = new CCPoint(32, 100);
            ov.Layer.ZPosition = 1;
            ov.Scale = 0.5f;
            // The model is placed at its final spot (32, 168) straight away, while the hidden view
            // starts higher at (32, 100).
            ov.Object.Center = new CCPoint(32, 168);
            ov.Hidden = true;



            dispenser.PlaySound();
            // After a 1.6 s delay, the ball appears and falls to y 160 over 0.85 s. The old ball
            // is then dropped, unless someone is dragging it, at x 340 to 359 and y 632 to 641. A
            // final 0.25 s drop to y 168 makes the new ball grabbable.
            DHView.Animate(0.85, 1.6, UIViewAnimationOption.CurveEaseIn | UIViewAnimationOption.AllowUserInteraction, () =>
            {
                ov.Hidden = false;
                ov.Center = new CCPoint(32, 160);
            }, f =>
            {
                if (lastgumball != null)
                    if (!lastgumball.Moving)
                    {
                        var prevov = dispenser.FindObjectView(lastgumball);
                        if (prevov != null && prevov.superview != null)
                        {
                            dispenser.Drop(prevov);
                            prevov.Center = prevov.Object.Center;
                            prevov.Object.Center =
                                new CCPoint(340 + Utils.arc4random() % 20, 632 + Utils.arc4random() % 10);
                            // Z follows the landing y plus 5, so balls lower on screen draw in
                            // front.
                            prevov.Object.Z = prevov.Object.Center.Y + 5;
                            prevov.Layer.ZPosition = (int) prevov.Object.Z * 200;
                            prevov.UpdatePosition();
                        }
                    }

                DHView.Animate(0.25, 0, UIViewAnimationOption.CurveLinear | UIViewAnimationOption.AllowUserInteraction,
                    () => { ov.Center = new CCPoint(32, 168); },
                    f2 => { ov.UserInteractionEnabled = true; });
            });
        }

        /// <summary>
        /// An empty position state shows the cone lying over: 12 lower than its model centre and
        /// rotated 72 degrees. Every other position state shows it upright.
        /// </summary>
        public static void Ic_cone_fall(ObjectView cone)
        {
            if (cone.Object.Position_state.IsEqualToString(""))
            {
                cone.Center = new CCPoint(cone.Object.Center.X, cone.Object.Center.Y + 12);
                cone.Rotation = 72f;
            }
            else if (cone.Object.Position_state.IsEqualToString("moving"))
                cone.Rotation = 0;
            else
                cone.Rotation = 0;
        }

        /// <summary>
        /// A stacked state is cleared on every call. When a cone is held out of the cone holder,
        /// the next cone below it is revealed and made grabbable.
        /// </summary>
        public static void Ic_cone(ObjectView cone)
        {
            if (cone.Object.State.IsEqualToString("stacked"))
                cone.Object.State = "";
            var cos = cone.Object;
            if (!cos.Held)
                return;
            var co = cone.Superview as ObjectView;
            if (co.Object.Name.IsEqualToString("cone holder"))
            {
                var inte = co.Object;
                var cones = inte.GetObjectsOn("coneholder") as NSArray;
                // Cones that are currently being moved are removed from the list.
                foreach (DHObject o in inte.GetObjectsOn("coneholder") as NSArray)
                {
                    if (o.Moving)
                        cones.Remove(o);
                }

                // If the first remaining cone's view is hidden, that cone is skipped. The search
                // then starts at index 1 and needs at least two cones instead of one.
                bool removeFirst = true;
                if (cones.Count > 0)
                {
                    DHObject on = cones[0] as DHObject;
                    var conev = (cone.Superview as ObjectView).FindObjectView(on);
                    if (conev.Hidden)
                        removeFirst = false;
                }

                if (cones.Count < (removeFirst ? 1 : 2))
                    return;
                ObjectView next = null;
                // As in the straw handler, next becomes the last cone before the held one. For
                // example, with [hidden H, A, B] and B held, next is A.
                for (int i = (!removeFirst ? 1 : 0); i < cones.Count; i++)
                {
                    var ob = cones[i] as DHObject;
                    if (ob != cone.Object)
                    {
                        next = co.FindObjectView(ob);
                    }
                    else i = cones.Count;
                }
                if (next != null)
                {
                    next.UserInteractionEnabled = true;
                    next.Object.State = "";
                    next.UpdateImage();
                }
            }
        }

        /// <summary>
        /// Handles a cup taken from the cup holder. It re-stacks and refreshes the holder, unlocks
        /// the cup before the held one, bumps the holder and prunes spare cups.
        /// </summary>
        public static void Ic_cup(ObjectView cup)
        {
            if (!cup.Object.Held)
                return;
            var holder = cup.Superview as ObjectView;
            if (holder.Object.Name.IsEqualToString("cup holder"))
            {

                cup.Object.StartMoving();
                var cupstank = holder.Object;

                Ic_init_cup_stack(cup.Superview as ObjectView);
                Holders.Cupholder(cup.Superview as ObjectView);

                var cups = cupstank.GetObjectsOn("cupholder") as NSArray;
                if (cups.Count < 2)
                    return;
                ObjectView next = null;
                for (int i = 1; i < cups.Count; i++)
                {
                    var o = cups[i] as DHObject;
                    if (o != cup.Object)
                    {
                        next = holder.FindObjectView(o);
                    }
                    else i = cups.Count;
                }
                next.UserInteractionEnabled = true;

                // The holder jumps up 10, eases back over 0.2 s and plays its sound, giving a
                // small jolt as a cup is pulled.
                holder.Center=new CCPoint(holder.Center.X,holder.Center.Y-10);
                DHView.Animate(0.2, ()=> {
                    holder.Center = new CCPoint(holder.Center.X, holder.Center.Y+10);
                });
                (cup.Superview as ObjectView).PlaySound();

                var deadcups =
                    cup.RoomView.Room.FindObjectsWithName(cup.Object.Name)
                        .OrderBy(a => a.ObjectValue("last_time").ToObject()).ToList<DHObject>();
                // Cups with full above 1 leave the pruning list, so only cups with full at or
                // below 1 are capped at 7, oldest first. Iterating a ToList copy allows removal
                // from deadcups.
                foreach (DHObject cu in deadcups.ToList())
                {
                    var cva = cu.Value("full");
                    if (cva > 1)
                        deadcups.Remove(cu);
                }

                while (deadcups.Count > 7)
                {
                    var o = deadcups[0];
                    var deadcarrotview = cup.RoomView.FindObjectView(o);
                    if (deadcarrotview != null)
                        DHView.Animate(0.5, () =>
                        {
                            deadcarrotview.Alpha = 0;
                            deadcarrotview.Object.Destroyed = true;
                        }, c => deadcarrotview.Destroy());
                    else
                        o.Destroy();
                    deadcups.RemoveAt(0);
                }
            }
        }

        /// <summary>
        /// With an empty seat, or while the ride's sound is still playing, a tap only sounds the
        /// horn.
        /// </summary>
        public static void Ps_ride_van(ObjectView ride)
        {
            if (ride.Object.GetObjectOn("seat") == null)
            {
                ride.RoomView.PlaySoundMustFinish(ride.Object.String("horn"));
                return;
            }

            if (ride.SoundPlaying)
            {
                ride.RoomView.PlaySoundMustFinish(ride.Object.String("horn"));
                return;
            }

            // A stop that has not finished is ended here by snapping the view back to its model
            // centre.
            if (ride.Object.Bool("stopping"))
            {
                ride.Center = ride.Object.Center;
                ride.Object.BoolValue("stopping", false);
            }

            // Taps are ignored until the first rock of a start has run.
            if (ride.Object.Bool("starting"))
                return;
            // Toggles moving and marks starting when it turns on. The ride sound played here sets
            // how long the rocking lasts.
            var moving = !ride.Object.Bool("moving");
            ride.Object.BoolValue("moving", moving);
            ride.Object.BoolValue("starting", moving);
            if (moving)
                ride.PlaySound();
            Ps_ride_van_anim(ride);
        }

        /// <summary>
        /// One rocking cycle: tilt one way over 1.3 s and back the other way over 1.1 s. The first
        /// cycle after a start lifts the view 8 and clears starting.
        /// </summary>
        static private void Ps_ride_van_anim(ObjectView ride)
        {
            if (ride.Object.Bool("stopping"))
                return;
            if (!ride.Object.Bool("moving"))
            {
                ride.Object.BoolValue("stopping", true);
                return;
            }

            ride.Object.BoolValue("stopped", false);
            DHView.Animate(1.3, 0.0, UIViewAnimationOption.AllowUserInteraction, () =>
            {
                if (ride.Object.Bool("starting"))
                {
                    ride.Center = new CCPoint(ride.Center.X, ride.Center.Y - 8);
                    ride.Object.BoolValue("starting", false);
                }

                ride.Rotation = 3.4377468f;
            }, f =>
            {
                DHView.Animate(1.1, 0.0, UIViewAnimationOption.AllowUserInteraction, () => { ride.Rotation = -3.4377468f; }, f2 =>
                {
                    // When the ride sound has ended, the ride switches itself to stopping.
                    if (!ride.SoundPlaying)
                    {
                        ride.Object.BoolValue("stopping", true);
                        ride.Object.BoolValue("moving", false);
                    }

                    // The cycle repeats while not stopping. When stopping, a 1.3 s animation
                    // clears the rotation and lowers the view 8 again. If a tap turned moving off,
                    // the recursive call only sets stopping and returns, and the next tap's
                    // stopping branch snaps the view back.
                    if (!ride.Object.Bool("stopping"))
                    {
                        Ps_ride_van_anim(ride);
                    }
                    else
                    {
                        DHView.Animate(1.3, 0.0, UIViewAnimationOption.AllowUserInteraction,
                            () =>
                            {
                                ride.SetIdentityTransform();
                                ride.Center = new CCPoint(ride.Center.X, ride.Center.Y + 8);
                            }, f3 => { ride.Object.BoolValue("stopping", false); });
                    }
                });
            });
        }

        /// <summary>
        /// Any roomsound other than silence.wav counts as playing. Each tap switches between
        /// silence and the shop track, and Roomsound applies the new sound.
        /// </summary>
        static public void Cs_togglemusic(ObjectView v)
        {
            var audio = DHHouse.GetObjectWithUID("cs_music");
            if (audio.String("roomsound").IsEqualToString("silence.wav"))
            {
                audio.StringValue("roomsound", "shtar.mp3");
            }
            else
            {
                audio.StringValue("roomsound", "silence.wav");
            }

            Roomsound(v.RoomView.FindObjectView(audio));
        }

        /// <summary>
        /// On the host, tops the basket up to 8 items by copying its first item. For example, 3
        /// items get 5 copies. An empty basket is left alone.
        /// </summary>
        public static void Fs_init_basket(ObjectView view)
        {
            var mpc = MPCHandler.Singleton();
            if (mpc != null && mpc.IsRoomClient)
                return;
            var contents = view.Object.GetObjectsOn("basket") as NSArray;
            if (contents.Count == 0)
                return;
            DHObject first = contents[0] as DHObject;
            ObjectView firstview = view.FindObjectView(first);

            for (var i = contents.Count; i < 8; i++)
            {
                var newobj = first.Copy();
                var bo = new ObjectView(newobj);

                view.Hold(bo, "basket");
            }

            // Every held view is parked above the basket at its horizontal middle, at y -20, with
            // position state invisible.
            foreach (ObjectView itemView in view.Subviews)
            {
                itemView.Object.Center = new CCPoint(view.Object.Width / 2.0f, -20);
                itemView.Center = itemView.Object.Center;
                itemView.Object.Position_state = "invisible";
                itemView.UpdateImage();
            }

            // The first item stays in the basket but is hidden and cannot be touched.
            firstview.Hidden = true;
            firstview.UserInteractionEnabled = false;
        }

        /// <summary>
        /// When an item is pulled from a basket, the item starts moving, the basket sound plays and
        /// the basket is refilled. Same-named items are then capped at 5, removing the oldest
        /// first.
        /// </summary>
        public static void Fs_refresh_basket(ObjectView item)
        {
            if (!item.Object.Held)
                return;
            var basket = item.Superview as ObjectView;
            if (basket.Object.IsType("basket"))
            {
                item.Object.StartMoving();
                item.RoomView.PlaySoundMustFinish(item.Object.String("basket-sound"));
                Fs_init_basket(item.Superview as ObjectView);
                var deaditems = item.RoomView.Room.FindObjectsWithName(item.Object.Name)
                    .OrderBy(a => a.ObjectValue("last_time").ToObject()).ToList();

                if (item.Object.IsType("bag"))
                {
                    // Bags that hold something in their bag slot are exempt from the cap.
                    foreach (var h in new List<DHObject>(deaditems))
                    {
                        var holding = h.Holding?.ObjectForKey("bag") as NSArray;
                        if (holding != null && holding.Count > 0)
                            deaditems.Remove(h);
                    }
                }

                while (deaditems.Count > 5)
                {
                    var o = deaditems[0];
                    var deadcarrotview = item.RoomView.FindObjectView(o);
                    if (deadcarrotview != null)
                        DHView.Animate(0.5, () => {
                            deadcarrotview.Alpha = 0;
                            deadcarrotview.Object.Destroyed = true;
                        }, c => deadcarrotview.Destroy());
                    else
                        o.Destroy();
                    deaditems.RemoveAt(0);
                }
            }
        }

        /// <summary>
        /// Same toggle as Cs_togglemusic, for the fs_music object and its own track.
        /// </summary>
        static public void Fs_togglemusic(ObjectView v)
        {
            var audio = DHHouse.GetObjectWithUID("fs_music");
            if (audio.String("roomsound").IsEqualToString("silence.wav"))
            {
                audio.StringValue("roomsound", "samsemple.mp3");
            }
            else
            {
                audio.StringValue("roomsound", "silence.wav");
            }

            Roomsound(v.RoomView.FindObjectView(audio));
        }
        /// <summary>
        /// Reuses the last ParticleEmitter subview, or creates one covering the object and starts
        /// juice particles in it. It then switches the juicer off.
        /// </summary>
        public static void Fs_juicer_init(ObjectView view)
        {
            var ov = view;
            ParticleEmitter emitter = null;
            foreach (var s in ov.Subviews)
            {
                if (s is ParticleEmitter)
                {
                    emitter = (ParticleEmitter)s;
                }
            }

            if (emitter == null)
            {
                emitter = new ParticleEmitter(CGRect.Make(0,0,view.Object.Width,view.Object.Height));
                ov.AddSubview(emitter);
                emitter.StartAtParticle(new CCPoint(1f, 5f), typeof(JuiceParticle),15, 1,"slurpee.wav",view);
            }

            ov.Object.BoolValue("on", false);
            emitter.Stop();
            // The emitter is stored on the object registered as fs_juicer. Fs_juicer reads it from
            // its own object, so the two meet only when that object is the one registered.
            var juicer = DHHouse.Uids["fs_juicer"];
            juicer.TempObject("emitter",emitter);
        }
        /// <summary>
        /// The juice name is always copied to the stream, so a null juice clears the stream's juice
        /// as well. A pour is refused while the stream is already on.
        /// </summary>
        static public void Fs_juicer(ObjectView juicer)
		{
            var jc = juicer.Object.String("juice");
            var stream = DHHouse.Uids["juicer stream"];
            stream.StringValue("juice", jc);

            if (jc == null)
                return;
            if (stream.Bool("on"))
                return;

            if(juicer.Object.TempObject("emitter") is ParticleEmitter emitter)
			{
				emitter.Start();
				stream.BoolValue("on",true);
				juicer.PlaySound();
				// A 1-pixel shake of 0.05 s, repeated 40 times (about 2 s), then a 0.05 s move
				// back after 0.1 s. The final completion turns the stream off, clears the juice
				// and stops the emitter.
				DHView.Animate(0.05,0,UIViewAnimationOption.CurveEaseIn | UIViewAnimationOption.Repeat | UIViewAnimationOption.AllowUserInteraction,()=> {
					DHView.SetAnimationRepeatCount(40);
					juicer.Center=new CCPoint(juicer.Center.X,juicer.Center.Y+1);
				},(c)=> {
					DHView.Animate(0.05,0.1,UIViewAnimationOption.CurveEaseOut | UIViewAnimationOption.AllowUserInteraction,()=> {
						juicer.Center=new CCPoint(juicer.Center.X,juicer.Center.Y-1);
					},(c2)=> {
						stream.BoolValue("on",false);
						juicer.Object.StringValue("juice",null);
						emitter.Stop();
					});
				});
			}
        }
        /// <summary>
        /// Caches the door mat view so each door step can read the mat's open flag without
        /// searching the room.
        /// </summary>
        static public void Sm_open_door_init(ObjectView door)
        {
            var mat = door.RoomView.FindObjectViewWithName("sm_door_mat");
            door.Object.TempObject("matview", mat);
        }
        /// <summary>
        /// Slides the door toward its open or closed x, as the mat's open flag decides. cx is the
        /// target and ox is the other end, both turned into centres by adding half the door's
        /// width.
        /// </summary>
        static public void Sm_open_door(ObjectView door)
        {
            var mat = door.Object.TempObject("matview") as ObjectView;
            DHObject o = mat.Object;
            float x;
            float cx, ox;
            if (o.Bool("open"))
            {
                cx = door.Object.Value("openx");
                ox = door.Object.Value("closedx");
                x = cx;
            }
            else
            {
                cx = door.Object.Value("closedx");
                ox = door.Object.Value("openx");
                x = ox;
            }

            cx = (cx + door.Object.Width / 2);
            ox = (ox + door.Object.Width / 2);

            double xx = door.Object.Center.X;
            // a is the fraction of the travel still left, so speed = (0.35 + a³) × 2 fades as the
            // door arrives. For example, with closedx 0, openx 100 and width 60 while opening: cx
            // = 130 and ox = 30. At x 30, a = 1 and the step is 2.7; at x 120, a = 0.1 and the
            // step is about 0.70.
            double a = -(xx - cx) / (cx - ox);
            a = (0.35f + (a * a * a)) * 2;
            // Scales the step by elapsed time; an interval of 0.02 gives a factor of 1.
            double interval = Animator.Interval() / 0.02;
            // Open is reported only while the target lies to the right of the other end and the
            // door is within 65 of it.
            if (ox < cx && xx > cx - 65)
                door.Object.Open = true;
            else
                door.Object.Open = false;
            if (xx < cx)
            {
                xx += a * interval;
                // Moving right clamps at the target, stops the mat's sound and plays the door's
                // sound. Moving left has no clamp.
                if (xx >= cx)
                {
                    xx = cx;
                    var v = door.RoomView.FindObjectView(o);
                    v.StopSound();
                    door.PlaySound();
                }
            }

            if (xx > cx)
            {
                xx -= a * interval;
            }

            door.Object.Center = new CCPoint((float) xx, door.Object.Center.Y);
            door.Center = door.Object.Center;
        }

        /// <summary>
        /// Reuses the last emitter subview or creates one. It is offset (-890, -666) and sized 920
        /// × 850 so the spray can reach far from the hydrant. Devices above iPhoneRetina get the
        /// larger particle arguments.
        /// </summary>
        static public void Hydrant_init(ObjectView view) 
		{
			var ov = view;
            ParticleEmitter emitter = null;
			foreach (DHView s in ov.Subviews)
			{
				if (s is ParticleEmitter)
				{
					emitter = (ParticleEmitter)s;
				}
			}

			if (emitter == null)
			{
                emitter = new ParticleEmitter(CGRect.Make(-890, -666, 920, 850));
                ov.AddSubview(emitter);
                if (DHHouse.DeviceType() > DeviceType.iPhoneRetina)
                    emitter.StartAtParticle(new CCPoint(910f, 740f), typeof(HydrantParticle),350, 5, "hydrant.wav");
                else
                    emitter.StartAtParticle(new CCPoint(910f, 740f), typeof(HydrantParticle),150, 2, "hydrant.wav");
			}

			// Sets the emitter to match the saved on flag, so a hydrant left running restarts when
			// the room opens.
			if (ov.Object.Bool("on"))
			{
				emitter.Start();
			}
            else {
            
				emitter.Stop();
			}
        }

        /// <summary>
        /// Whichever view calls this toggles the room's hydrant. The emitter's running state
        /// decides the direction, and on is set to match.
        /// </summary>
        static public void Hydrant(ObjectView view)
        {
            ParticleEmitter emitter = null;
            var hyd = view.RoomView.FindObjectViewWithName("hydrant");
            if (hyd == null) return;
            foreach (DHView s in hyd.Subviews)
            {
                if (s is ParticleEmitter)
                {
                    emitter = (ParticleEmitter)s;
                }
            }

            if (!emitter.Stopped())
            {

                emitter.Stop();
                hyd.Object.BoolValue("on", false);
            }
            else
            {
                hyd.Object.BoolValue("on", true);
                emitter.Start();
            }
        }
        /// <summary>
        /// Caches the belt texture view on the conveyor, shows it at half opacity and resets its
        /// offset to 0.
        /// </summary>
        static public void Sm_conveyer_init(ObjectView objectView)
		{
			var o = objectView.Object;
            var tex = objectView.RoomView.FindObjectViewWithName("belt texture");
			o.TempObject("texture",tex);
			tex.Alpha = 0.5f;
			tex.Object.ValueValue("offset",0);
        }
    }
}
