/*
 * Runs the per-frame behaviour of a pair of mall lifts, a pizza oven and its screen, and window
 * weather effects; each public static method is called with the ObjectView it animates. Lift state
 * lives in keyed values on the cabin object: "doors" (closed, opening, open, closing),
 * "opendoors", "moveto", "movetonext", "moveintention", "nextmove" and the speed "ac". Buttons and
 * the cabin floor write requests into those keys, Mall_lifts decides when each cabin departs, and
 * Mall_lift steps the door and travel state machine. Shaft, cable, arrow and signal views only
 * read the keys to redraw. Pizza methods share "cookedto" and the "raw" state between oven, pizza
 * overlay and screen icons.
 */
using System;
using System.Collections.Generic;
using ExtensionMethods;
using Claunia.PropertyList;
using CocosSharp;
using System.Linq;

namespace BriroVia
{
    internal partial class Animations
    {
        static public void Mall_lift_outer_door(ObjectView door)
        {
            // The cabin is found in two steps: the object held at "lift" by the door's holder,
            // then the object that cabin holds under the door's own name. If either step finds
            // nothing, the door is left where it is.
            var lift = door.Object.Held_by.GetObjectOn("lift");
            if (lift != null)
                lift = lift.GetObjectOn(door.Object.Name);
            if (lift == null) return;

            // Only X follows the cabin, offset 4 points left of its part; Y stays put so the door
            // keeps its height on the wall.
            door.Object.Center = new CCPoint(lift.Center.X - 4, door.Object.Center.Y);
            door.Center = door.Object.Center;
            DHView.Animate(0.1, () => {});
        }

        static public void Init_mall_lift_shaft(ObjectView view)
        {
            // A plain call treats the shaft as freshly shown, so the lift cabin and cable start
            // fully transparent and fade in later.
            Init_mall_lift_shaft(view, true);
        }

        static public void Init_mall_lift_shaft(ObjectView view, bool init)
        {
            // Subviews may not exist yet when the shaft view is first set up; without the left
            // door view the layout below cannot run, so it is tried again 0.1 s later.
            var leftdoor = view.FindObjectView(view.Object.GetObjectOn("leftdoor"));
            if (leftdoor == null)
            {
                new TimerCall<ObjectView>(Init_mall_lift_shaft, view, 0.1f);
                return;
            }

            var lift = DHHouse.GetObjectWithUID(view.Object.String("liftid"));
            var liftview = view.FindObjectView(lift);
            // When init is false (a cabin view re-added on a floor change), its current alpha is
            // left alone so it does not flash out.
            if (liftview != null && init)
            {
                liftview.Alpha = 0;
            }

            // Layering: ordinary parts at -1, any part with a positive "liftid" value at -10, and
            // the cable at -20, so the cable always draws behind the cabin and the cabin behind
            // the shaft's doors.
            foreach (ObjectView subview in view.Subviews)
            {
                subview.Layer.ZPosition = -1;
                if (subview.Object.Value("liftid") > 0)
                {
                    subview.Layer.ZPosition = -10;
                }
            }

            var rightdoor = view.FindObjectView(view.Object.GetObjectOn("rightdoor"));

            // Shaft door positions are fixed points in the shaft's coordinates, written to both
            // view and object so later code reading the object sees the same place.
            leftdoor.Center = new CCPoint(119, 365.5f);
            rightdoor.Center = new CCPoint(207, 365.5f);
            leftdoor.Object.Center = leftdoor.Center;
            rightdoor.Object.Center = rightdoor.Center;

            var cable = view.FindObjectView(view.Object.GetObjectOn("cable"));
            cable.ScaleX = 1.5f;
            // Stretches the cable to 1300 points whatever its image height, e.g. an image 100 high
            // gets ScaleY 13.
            cable.ScaleY = 1300 / cable.Object.Height;
            // Shafts whose center lies right of X 1100 hang the cable 20 points left of the
            // middle, all others 20 points right.
            cable.Object.Center = new CCPoint(view.Object.Width / 2 + (view.Object.Center.X > 1100 ? -20 : 20), 0);
            // With the anchor at the top middle, setting the center Y later positions the cable's
            // upper end, so it hangs from that point.
            cable.Layer.AnchorPoint = new CCPoint(0.5f, 1);
            cable.Center = cable.Object.Center;
            cable.Layer.ZPosition = -20;
            if (init)
            {
                cable.Alpha = 0;
            }
        }

        static public void Mall_lift_shaft(ObjectView shaft)
        {
            var cable = shaft.FindObjectView(shaft.Object.GetObjectOn("cable"));
            // Fades the cable in by 0.01 per call, about 100 calls from 0 to full, and only while
            // it is shown.
            if (cable.Alpha < 1 && !cable.Hidden)
            {
                cable.Alpha += 0.01f;
            }
            var lift = DHHouse.GetObjectWithUID(shaft.Object.String("liftid"));
            // Target Y is 10 points below the cabin's top edge (Center.Y - Height/2), in the room
            // coordinates the cabin is in.
            var liftY = lift.Center.Y + 10 - lift.Height / 2;
            // A shaft in a room lower than the cabin's room has no cable to show.
            if (shaft.Object.Room.RoomNumFromGround < lift.Room.RoomNumFromGround)
            {
                cable.Hidden = true;
            }
            else
            {
                cable.Hidden = false;
            }
            // Viewed from a room above the cabin, the cabin's Y is in the lower room's
            // coordinates, so 1150 is added to carry the cable down past this room's bottom.
            if (shaft.Object.Room.RoomNumFromGround > lift.Room.RoomNumFromGround)
            {
                liftY += 1150;
            }
            cable.Center = new CCPoint(cable.Center.X, liftY);

            // Checked last so it overrides the visibility set above for the whole room change.
            if (DHHouse.Controller.IsRoomChanging())
            {
                cable.Hidden = true;
            }
        }

        static public void Mall_lift_signal(ObjectView button)
        {
            // An empty state means the signal is off; it only lights after a button press sets a
            // non-empty state.
            if (button.Object.State.IsEqualToString(""))
            {
                return;
            }
            var lift = DHHouse.GetObjectWithUID(button.Object.String("lift"));
            // The call is done when the cabin is parked in this button's room with no target, so
            // the light goes out.
            if (lift.Room == button.Object.Room && lift.String("moveto") == null)
            {
                button.Object.State = "";
                button.UpdateImage();
                return;
            }
            // Blinks by wall-clock time: milliseconds 401 to 999 show "on", 0 to 400 show "on1",
            // so each second is about 60 % one image and 40 % the other.
            if (DateTime.UtcNow.Millisecond > 400)
            {
                button.Object.State = "on";
            }
            else
            {
                button.Object.State = "on1";
            }
            button.UpdateImage();
        }

        static public void Mall_lift_arrow(ObjectView arrow)
        {
            var lift = DHHouse.GetObjectWithUID(arrow.Object.String("lift"));
            // With no target, intention or queued target the cabin is idle: the arrow shows "here"
            // in the cabin's room and is hidden elsewhere.
            if (lift.String("moveto") == null && lift.String("moveintention") == null && lift.String("movetonext") == null)
            {
                if (lift.Room == arrow.Object.Room)
                {
                    arrow.Hidden = false;
                    arrow.Object.State = "here";
                    arrow.UpdateImage();
                    return;
                }
                arrow.Hidden = true;
                return;
            }
            arrow.Hidden = false;
            // Direction comes from "moveto" first; only when that is null do "moveintention" and
            // then "movetonext" count. floor1 shows "down" and floor2 "up", matching how Mall_lift
            // moves the cabin toward each floor.
            if (lift.String("moveto").IsEqualToString("floor1") ||
                (lift.String("moveto") == null && lift.String("moveintention").IsEqualToString("floor1")) ||
                (lift.String("moveto") == null && lift.String("movetonext").IsEqualToString("floor1")))
            {
                arrow.Object.State = "down";
            }
            else if (lift.String("moveto").IsEqualToString("floor2") ||
                (lift.String("moveto") == null && lift.String("moveintention").IsEqualToString("floor2")) ||
                (lift.String("moveto") == null && lift.String("movetonext").IsEqualToString("floor2")))
            {
                arrow.Object.State = "up";
            }
            else
            {
                arrow.Object.State = "here";
            }

            arrow.UpdateImage();
            // Hidden for milliseconds 401 to 999 of each second, so a moving cabin's arrow blinks,
            // visible about 40 % of the time.
            if (DateTime.UtcNow.Millisecond > 400)
            {
                arrow.Hidden = true;
            }
        }

        static public void Mall_lift_button(ObjectView button)
        {
            var lift = DHHouse.GetObjectWithUID(button.Object.String("lift"));
            // The button lights at once; Mall_lift_signal turns it off when the cabin arrives idle
            // in its room.
            button.Object.State = "on";
            button.UpdateImage();
            // A press for the floor the cabin is already heading to changes nothing further.
            if (lift.String("moveto") != null)
            {
                if (lift.String("moveto").IsEqualToString(button.Object.String("floor")))
                {
                    return;
                }
            }
            else
            if (lift.String("doors").IsEqualToString("open"))
            {
                lift.ObjectValue("nextmove", new NSDate(DateTime.UtcNow.AddSeconds(0)));
                lift.StringValue("doors", "closing");
            }

            var floor = button.Object.String("floor");
            // A button in the cabin's own room sends the cabin away, so the target flips to the
            // other floor; e.g. "floor1" pressed beside the cabin queues "floor2".
            if (button.Object.Room == lift.Room)
            {
                if (floor.IsEqualToString("floor1"))
                {
                    floor = "floor2";
                }
                else
                {
                    floor = "floor1";
                }
            }

            // "movetonext" is only a queue; Mall_lift copies it into "moveto" once the doors are
            // fully closed and no opening is pending.
            lift.StringValue("movetonext", floor);
            lift.StringValue("moveintention", floor);
        }

        static public void Mall_lifts(ObjectView view)
        {
            // Both cabins are looked up by fixed UIDs on every call, and each is then stepped
            // through Mall_lift at the end.
            var lift1 = DHHouse.GetObjectWithUID("mall lift 1 cabin");
            var lift2 = DHHouse.GetObjectWithUID("mall lift 2 cabin");
            
            var mpc = MPCHandler.Singleton();
            if (mpc != null && mpc.Connected)
            {
                // Lift 1 stores the room coordinates of whichever side last ran the lift logic, in
                // "mpcrx" and "mpcry".
                var rxnumber = (int)lift1.Value("mpcrx");
                var rynumber = (int)lift1.Value("mpcry");

                // A connected peer that is not the room server, viewing the room recorded on lift
                // 1, only mirrors cabin and door positions and runs none of the lift logic below;
                // any other connected side records its own room into lift 1 and runs it.
                if ( !mpc.IsRoomServer &&
                    rxnumber == mpc.PeerRoomLeft &&
                    rynumber == mpc.PeerRoomGround)
                {
                    // do client-specific logic
                    Mall_lift_clientLift(view, lift1);
                    Mall_lift_clientLift(view, lift2);
                    return;
                }
                else
                {
                    lift1.ValueValue("mpcrx", view.Object.Room.RoomNumFromLeft);
                    lift1.ValueValue("mpcry", view.Object.Room.RoomNumFromGround);
                }
            }

            var lift1Stand = false;
            var lift2Stand = false;

            // A cabin "stands" (is due to leave) when something is on its floor surface and a new
            // occupant was flagged by Mall_lift_floor.
            var lift1Floor = lift1.GetObjectOn("floor");
            if (((NSArray)lift1Floor.GetObjectsOn("surface")).Count > 0 && lift1Floor.Held_by.Bool("newperson"))
            {
                lift1Stand = true;
            }
            var lift2Floor = lift2.GetObjectOn("floor");
            if (((NSArray)lift2Floor.GetObjectsOn("surface")).Count > 0 && lift2Floor.Held_by.Bool("newperson"))
            {
                lift2Stand = true;
            }

            // An empty idle cabin is sent off at once when the other cabin is travelling toward
            // the floor it is parked on (room 100 for "floor1", 101 for "floor2"), so the two
            // cabins end on opposite floors.
            if (!lift1Stand && lift1.String("moveto") == null && lift2.String("moveto") != null &&
                ((NSArray)lift1Floor.GetObjectsOn("surface")).Count == 0)
            {
                if (lift1.Room.RoomNumFromGround == (lift2.String("moveto").IsEqualToString("floor1") ? 100: 101))
                {
                    lift1.ObjectValue("nextmove", new NSDate(DateTime.UtcNow.AddSeconds(0)));
                    lift1Stand = true;
                }
            }
            if (!lift2Stand && lift2.String("moveto") == null && lift1.String("moveto") != null &&
                ((NSArray)lift2Floor.GetObjectsOn("surface")).Count == 0)
            {
                if (lift2.Room.RoomNumFromGround == (lift1.String("moveto").IsEqualToString("floor1") ? 100: 101))
                {
                    lift2.ObjectValue("nextmove", new NSDate(DateTime.UtcNow.AddSeconds(0)));
                    lift2Stand = true;
                }
            }

            // With no departure chosen and both cabins idle in the same room, one that is empty,
            // lift 1 first, is sent away, at most 5 seconds from now.
            if (!lift1Stand && !lift2Stand)
            if (lift1.Room == lift2.Room && 
                lift1.String("moveto") == null && lift2.String("moveto") == null)
            {
                if (((NSArray)lift1Floor.GetObjectsOn("surface")).Count == 0)
                {
                    lift1Stand = true;
                    if (((NSDate)lift1.ObjectValue("nextmove")).Date > DateTime.UtcNow.AddSeconds(5))
                    {
                        lift1.ObjectValue("nextmove", new NSDate(DateTime.UtcNow.AddSeconds(5)));
                    }
                }
                else if (((NSArray)lift2Floor.GetObjectsOn("surface")).Count == 0)
                {
                    lift2Stand = true;
                    if (((NSDate)lift2.ObjectValue("nextmove")).Date > DateTime.UtcNow.AddSeconds(5))
                    {
                        lift2.ObjectValue("nextmove", new NSDate(DateTime.UtcNow.AddSeconds(5)));
                    }
                }
            }
            // A missing "nextmove" is filled with DHObject.ReferenceDate so the NSDate casts below
            // always have a date to read.
            if (lift1.ObjectValue("nextmove").ToObject() == null)
            {
                lift1.ObjectValue("nextmove", new NSDate(DHObject.ReferenceDate));
            }
            if (lift2.ObjectValue("nextmove").ToObject() == null)
            {
                lift2.ObjectValue("nextmove", new NSDate(DHObject.ReferenceDate));
            }
            var lift1NextMove = ((NSDate)lift1.ObjectValue("nextmove")).Date.ToUniversalTime();
            var lift2NextMove = ((NSDate)lift2.ObjectValue("nextmove")).Date.ToUniversalTime();

            // A cabin due to leave heads for the other floor: room 100 goes to "floor2", any other
            // room to "floor1"; the intention feeds the arrows before the move starts.
            if (lift1Stand)
            {
                if (lift1.Room.RoomNumFromGround == 100)
                {
                    lift1.StringValue("moveintention", "floor2");
                }
                else
                {
                    lift1.StringValue("moveintention", "floor1");
                }
            }
            if (lift2Stand)
            {
                if (lift2.Room.RoomNumFromGround == 100)
                {
                    lift2.StringValue("moveintention", "floor2");
                }
                else
                {
                    lift2.StringValue("moveintention", "floor1");
                }
            }
            
            // Departure needs all of: due to leave, no current target, "nextmove" passed, doors
            // fully closed and no pending request to open them.
            if (lift1Stand && lift1.String("moveto") == null && lift1NextMove < DateTime.UtcNow && 
                lift1.String("doors").IsEqualToString("closed") && !lift1.Bool("opendoors"))
            {
                if (lift1.Room.RoomNumFromGround == 100)
                {
                    lift1.StringValue("moveto", "floor2");
                }
                else
                {
                    lift1.StringValue("moveto", "floor1");
                }
                // The start sound plays only when the cabin is in the same room as the viewing
                // object.
                if (lift1.Room == view.Object.Room)
                {
                    view.RoomView.PlaySoundMustFinish("mall-lift-start");
                }
            }
            if (lift2Stand && lift2.String("moveto") == null && lift2NextMove < DateTime.UtcNow && 
                lift2.String("doors").IsEqualToString("closed") && !lift2.Bool("opendoors"))
            {
                if (lift2.Room.RoomNumFromGround == 100)
                {
                    lift2.StringValue("moveto", "floor2");
                }
                else
                {
                    lift2.StringValue("moveto", "floor1");
                }
                if (lift2.Room == view.Object.Room)
                {
                    view.RoomView.PlaySoundMustFinish("mall-lift-start");
                }
            }

            Mall_lift(view, lift1);
            Mall_lift(view, lift2);


        }

        static public void Mall_lift_clientLift(ObjectView view, DHObject lift)
        {
            var liftView = view.RoomView.FindObjectView(lift);

            // While the room view scrolls, a cabin moving faster than 0.5 per step is hidden and
            // set transparent; otherwise a shown cabin fades in by 0.1 per call.
            if (DHHouse.Controller.IsRoomMoving() && Math.Abs(lift.Value("ac")) > 0.5f)
            {
                if (liftView != null)
                {
                    liftView.Hidden = true;
                    liftView.Alpha = 0;
                }
            }
            else if (liftView != null && liftView.Alpha < 1)
            {
                liftView.Alpha += 0.1f;
            }

            // The cabin view exists only in the room the cabin is in; viewing any other room
            // removes it.
            if (view.RoomView.Room != lift.Room)
            {
                if (liftView != null)
                {
                    liftView.RemoveFromSuperview();
                }
                return;
            }
            if (view.RoomView.FindObjectView(lift) == null)
            {
                // The view is recreated inside this room's shaft with the cabin holder's name, and
                // the shaft layout is reapplied without resetting alpha.
                var shaft = lift.Room.FindObjectWithName(lift.Held_by.Name);
                liftView = new ObjectView(lift);
                var shaftView = view.RoomView.FindObjectView(shaft);
                shaftView.AddSubview(liftView);
                Init_mall_lift_shaft(shaftView, false);
            }
            else
            {
                // Small position changes are animated over 0.1 s to smooth the mirrored motion;
                // jumps of 100 points or more, such as a cabin entering from another room, snap at
                // once.
                if (Math.Abs(lift.Center.Y - liftView.Center.Y) < 100)
                {
                    liftView.Hidden = false;
                    DHView.Animate(0.1, () =>
                    {
                        liftView.Center = lift.Center;
                    });
                }
                else
                {
                    liftView.Center = lift.Center;
                }
            }

            // Door positions come from the cabin's door objects and are animated on the matching
            // views inside the cabin view.
            var leftdoor = lift.GetObjectOn("leftdoor");
            var rightdoor = lift.GetObjectOn("rightdoor");
            var leftdoorview = liftView.FindObjectView(leftdoor);
            var rightdoorview = liftView.FindObjectView(rightdoor);
            if (leftdoorview != null)
            {
                DHView.Animate(0.1, () =>
                {
                    leftdoorview.Center = leftdoor.Center;
                    rightdoorview.Center = rightdoor.Center;
                });
            }
        }

        static public void Mall_lift(ObjectView view, DHObject lift)
        {
            // A cabin view is created only when the cabin is in the viewing object's room and has
            // none yet.
            var liftView = view.RoomView.FindObjectView(lift);
            if (liftView == null && lift.Room == view.Object.Room)
            {
                liftView = new ObjectView(lift);
                var shaft = view.RoomView.Room.FindObjectWithName(lift.Held_by.Name);
                var shaftView = view.RoomView.FindObjectView(shaft);
                shaftView.AddSubview(liftView);
                Init_mall_lift_shaft(shaftView, false);
            }
            if (liftView != null)
            {
                liftView.Hidden = false;
            }

            // While the room view scrolls, a cabin moving faster than 0.5 per step is hidden and
            // set transparent; otherwise a shown cabin fades in by 0.1 per call.
            if (DHHouse.Controller.IsRoomMoving() && Math.Abs(lift.Value("ac")) > 0.5f)
            {
                if (liftView != null)
                {
                    liftView.Hidden = true;
                    liftView.Alpha = 0;
                }
            }
            else if (liftView != null && liftView.Alpha < 1)
            {
                liftView.Alpha += 0.1f;
            }

            // First run for a cabin: doors placed shut side by side at X 122, marked closed but
            // with "opendoors" set, so a few calls later they open.
            if (lift.String("doors") == null)
            {
                var leftdoor = lift.GetObjectOn("leftdoor");
                var rightdoor = lift.GetObjectOn("rightdoor");
                leftdoor.Center = new CCPoint(122, 230);
                rightdoor.Center = new CCPoint(122 +leftdoor.Width, 230);
                lift.StringValue("doors", "closed");
                lift.BoolValue("opendoors", true);
            }
            // A queued target is taken up only once the doors are shut and no opening is pending;
            // the queue is then cleared.
            if (lift.String("moveto") == null && lift.String("movetonext") != null && lift.String("doors").IsEqualToString("closed") &&
                !lift.Bool("opendoors"))
            {
                lift.StringValue("moveto", lift.String("movetonext"));
                lift.StringValue("movetonext", null);
            }
            // Open or opening doors start to close when there is a target, or when "nextmove" has
            // passed with none.
            if (!lift.String("doors").IsEqualToString("closed") && !lift.String("doors").IsEqualToString("closing"))
            {
                if ((lift.String("moveto") != null || 
                    (lift.String("moveto") == null && DateTime.UtcNow > ((NSDate)lift.ObjectValue("nextmove")).Date)))
                {
                    lift.StringValue("doors", "closing");
                    if (liftView != null)
                    {
                        liftView.RoomView.PlaySoundMustFinish("mall-lift-close");
                    }
                }
            }
            // Closing: each call moves the left door right and the right door left by 0.5, or by 1
            // once the left door's X + 10 passes three quarters of its width; when its X passes
            // 122 the doors count as closed. The method returns so nothing moves the cabin while
            // doors close.
            if (lift.String("doors").IsEqualToString("closing"))
            {
                var leftdoor = lift.GetObjectOn("leftdoor");
                var rightdoor = lift.GetObjectOn("rightdoor");

                if (leftdoor.Center.X > 122)
                {
                    lift.StringValue("doors", "closed");
                }
                else
                {
                    var velocity = 0.5f;
                    if (leftdoor.Center.X + 10 > leftdoor.Width * 3/4)
                    {
                        velocity = 1;
                    }
                    leftdoor.Center = new CCPoint(leftdoor.Center.X + velocity, leftdoor.Center.Y);
                    rightdoor.Center = new CCPoint(rightdoor.Center.X - velocity, rightdoor.Center.Y);
                }
                if (lift.Room == view.RoomView.Room)
                {
                    liftView.FindObjectView(leftdoor).Center = leftdoor.Center;
                    liftView.FindObjectView(rightdoor).Center = rightdoor.Center;
                }
                return;
            }
            // An idle cabin with closed doors and a pending request opens them. "nextmove" is
            // pushed 5,000,000 seconds ahead so the cabin stays parked until a floor change or
            // button press sets a new time, and the occupant flag and intention are cleared.
            if (lift.String("moveto") == null && lift.String("doors").IsEqualToString("closed") && lift.Bool("opendoors"))
            {
                lift.StringValue("doors", "opening");
                lift.ObjectValue("nextmove", new NSDate(DateTime.UtcNow.AddSeconds(5000000)));
                lift.BoolValue("newperson", false);
                lift.BoolValue("opendoors", false);
                lift.StringValue("moveintention", null);
                if (liftView != null)
                {
                    liftView.RoomView.PlaySoundMustFinish("mall-lift-open");
                }
            }
            // Opening mirrors closing in the other direction and ends when the left door's X drops
            // below half its width; the method returns so the cabin stays still while its doors
            // open.
            if (lift.String("moveto") == null && lift.String("doors").IsEqualToString("opening"))
            {
                var leftdoor = lift.GetObjectOn("leftdoor");
                var rightdoor = lift.GetObjectOn("rightdoor");

                if (leftdoor.Center.X < leftdoor.Width/2)
                {
                    lift.StringValue("doors", "open");
                }
                else
                {
                    var velocity = 0.5f;
                    if (leftdoor.Center.X + 10 > leftdoor.Width * 3/4)
                    {
                        velocity = 1;
                    }
                    leftdoor.Center = new CCPoint(leftdoor.Center.X - velocity, leftdoor.Center.Y);
                    rightdoor.Center = new CCPoint(rightdoor.Center.X + velocity, rightdoor.Center.Y);
                }
                if (lift.Room == view.RoomView.Room)
                {
                    liftView.FindObjectView(leftdoor).Center = leftdoor.Center;
                    liftView.FindObjectView(rightdoor).Center = rightdoor.Center;
                }
                return;
            }

            // Toward "floor2" from room 100 the cabin speeds up by 0.05 per call, capped at 4 (80
            // calls from rest), and its Y falls by the speed.
            if (lift.String("moveto").IsEqualToString("floor2"))
            {
                if (lift.Room.RoomNumFromGround == 100)
                {
                    var ac = lift.Value("ac");
                    ac += 0.05f;
                    if (ac > 4)
                    {
                        ac = 4;
                    }
                    lift.ValueValue("ac", ac);
                    lift.Center = new CCPoint(lift.Center.X, lift.Center.Y - ac);
                    // Once the cabin's bottom edge is above Y 0 it leaves this room: it is handed
                    // to the same-named shaft in the room along (0, 1) and enters at Y 900.
                    if (lift.Center.Y + lift.Height/2 < 0)
                    {
                        var liftRoom = lift.Room;
                        if (liftView != null)
                        {
                            liftView.RemoveFromSuperview();
                        }
                        var newroom = DHHouse.SharedDHHouse().GetRoomAlongRightUp(lift.Room, 0, 1);
                        lift.Center = new CCPoint(lift.Center.X, 900);
                        var shaft2 = newroom.FindObjectWithName(lift.Held_by.Name);
                        if (newroom == view.Object.Room)
                        {
                            shaft2.HoldOn(lift, "lift");
                            liftView = new ObjectView(lift);
                            var shaftView = view.RoomView.FindObjectView(shaft2);
                            shaftView.AddSubview(liftView);
                            Init_mall_lift_shaft(shaftView, false);
                        }
                        else
                        {
                            shaft2.HoldOn(lift, "lift");
                        }
                        // If the object the player last moved is riding on the cabin floor and the
                        // viewer was in the old room, the camera follows to the new room 0.1 s
                        // later, keeping the current room offset.
                        FetcherView.SharedFetcherView.SetNeedsLayout();
                        if (view.Object.Room == liftRoom)
                        {
                            var lastMoved = DHHouse.LastMoved;
                            var floor = lift.GetObjectOn("floor");
                            var found = false;
                            foreach (DHObject obj in (NSArray)floor.GetObjectsOn("surface"))
                            {
                                if (obj == lastMoved)
                                {
                                    found = true;
                                }
                            }
                            if (found)
                            {
                                view.ScheduleOnce((a) =>
                                {
                                    DHHouse.Controller.GotoRoomOffset(newroom, ((StageView)view.RoomView.superview).RoomOffset, false);
                                }, 0.1f);
                            }
                        }
                        if (DHHouse.Controller.CurrentRoomView.Room == newroom)
                        {
                            DHHouse.Controller.CurrentRoomView.PlaySoundMustFinish("mall-lift-stop");
                        }
                    }
                }
                else if (lift.Room.RoomNumFromGround == 101)
                {
                    var ac = lift.Value("ac");
                    if (lift.Center.Y < 560)
                    {
                        ac -= 0.05f;
                    }
                    if (ac < 0.5)
                    {
                        ac = 0.5f;
                    }
                    lift.ValueValue("ac", ac);
                    if (lift.Center.Y > 360)
                    {
                        lift.Center = new CCPoint(lift.Center.X, lift.Center.Y - ac);
                    }
                    else
                    {
                        lift.StringValue("moveto", null);
                        lift.BoolValue("opendoors", true);
                    }
                }
            }

            // Toward "floor1" from room 101 the cabin speeds up the same way but its Y rises; past
            // Y 800 it moves to the room along (0, -1), entering at minus half its height.
            if (lift.String("moveto").IsEqualToString("floor1"))
            {
                if (lift.Room.RoomNumFromGround == 101)
                {
                    var ac = lift.Value("ac");
                    ac += 0.05f;
                    if (ac > 4)
                    {
                        ac = 4;
                    }
                    lift.ValueValue("ac", ac);
                    lift.Center = new CCPoint(lift.Center.X, lift.Center.Y + ac);
                    if (lift.Center.Y > 800)
                    {
                        var liftRoom = lift.Room;
                        if (liftView != null)
                        {
                            liftView.RemoveFromSuperview();
                        }
                        var newroom = DHHouse.SharedDHHouse().GetRoomAlongRightUp(lift.Room, 0, -1);
                        lift.Center = new CCPoint(lift.Center.X, -lift.Height/2);
                        var shaft2 = newroom.FindObjectWithName(lift.Held_by.Name);
                        if (newroom == view.Object.Room)
                        {
                            shaft2.HoldOn(lift, "lift");
                            liftView = new ObjectView(lift);
                            var shaftView = view.RoomView.FindObjectView(shaft2);
                            shaftView.AddSubview(liftView);
                            Init_mall_lift_shaft(shaftView, false);
                        }
                        else
                        {
                            shaft2.HoldOn(lift, "lift");
                        }
                        FetcherView.SharedFetcherView.SetNeedsLayout();
                        if (view.Object.Room == liftRoom)
                        {
                            var lastMoved = DHHouse.LastMoved;
                            var floor = lift.GetObjectOn("floor");
                            var found = false;
                            foreach (DHObject obj in (NSArray)floor.GetObjectsOn("surface"))
                            {
                                if (obj == lastMoved)
                                {
                                    found = true;
                                }
                            }
                            if (found)
                            {
                                view.ScheduleOnce((a) =>
                                {
                                    DHHouse.Controller.GotoRoomOffset(newroom, ((StageView)view.RoomView.superview).RoomOffset, false);
                                }, 0.1f);
                            }
                        }
                        if (DHHouse.Controller.CurrentRoomView.Room == newroom)
                        {
                            DHHouse.Controller.CurrentRoomView.PlaySoundMustFinish("mall-lift-stop");
                        }
                    }
                }
                else if (lift.Room.RoomNumFromGround == 100)
                {
                    var ac = lift.Value("ac");
                    if (lift.Center.Y > 190)
                    {
                        ac -= 0.05f;
                    }
                    if (ac < 0.5)
                    {
                        ac = 0.5f;
                    }
                    lift.ValueValue("ac", ac);
                    if (lift.Center.Y < 360)
                    {
                        lift.Center = new CCPoint(lift.Center.X, lift.Center.Y + ac);
                    }
                    else
                    {
                        lift.StringValue("moveto", null);
                        lift.BoolValue("opendoors", true);
                    }
                }
            }

            // Copies the cabin object's position, possibly changed above, onto its view in the
            // room being shown.
            if (lift.Room == view.RoomView.Room)
            {
                liftView.Center = liftView.Object.Center;
            }
        }

        static public void Mall_lift_floor(ObjectView floor)
        {
            // A change in the number of things on the cabin floor, either way, counts as a new
            // occupant: the cabin gets the flag, a departure 3 s from now, and doors that were
            // closing open again.
            var lastCount = (int)floor.Object.Value("lastcount");
            if (lastCount != floor.Subviews.Count)
            {
                floor.Object.ValueValue("lastcount", floor.Subviews.Count);
                floor.Object.Held_by.BoolValue("newperson", true);
                floor.Object.Held_by.ObjectValue("nextmove", new NSDate(DateTime.UtcNow.AddSeconds(3)));
                if (floor.Object.Held_by.String("doors").IsEqualToString("closing"))
                {
                    floor.Object.Held_by.StringValue("doors", "opening");
                }
            }
            foreach (ObjectView subview in floor.Subviews)
            {
                var obj = subview.Object;
                // Objects whose bottom center is above Y 0 rest on the floor and lose their
                // vertical speed; the rest fall toward it.
                if (obj.GetBottomCenterPoint().Y > 0)
                {
                    obj.Vector_y = 0;
                    continue;
                }
                var interval = Animator.Interval();
                // Fall speed grows by 1.3 raised to the frame time in 0.02 s units, e.g. 1.3 per
                // frame at 0.02 s and 1.69 at 0.04 s, so longer frames fall faster.
                var multi = interval / 0.02;

                obj.Vector_y += (float)Math.Pow(1.3, multi);
                obj.Center = new CCPoint(obj.Center.X, obj.Center.Y + obj.Vector_y);

                subview.Center = obj.Center;
            }
            // Holders.Surface then applies the ordinary surface holding to the floor's contents.
            Holders.Surface(floor);
        }

        // MPC
        static public void MPC_mall_daynight(ObjectView objectView)
        {
            // Networked objects get the same day, night and weather update.
            Mall_daynight(objectView);
        }

        static public void Mall_daynight(ObjectView objectView)
        {
            // The "darkness" object only mirrors the house darkness level as its alpha.
            if (objectView.Object.Name.IsEqualToString("darkness"))
            {
                var darkness = DHHouse.Darkness;
                objectView.Alpha = darkness;
                return;
            }
            var window = objectView;
            var rain = window.Object.TempObject("rain") as DHView;
            if (window.Object.Bool("window"))
            {
                // The first call builds the rain window layers and stores them as temporary
                // objects; the update starts on the next call.
                if (rain == null)
                {
                    CreateRainWindow(window);
                    return;
                }
                // The first child is made transparent so only the layered dark, rain and emitter
                // views show.
                window.Children[0].Opacity = 0;
                var dark = (DHView)window.Object.TempObject("dark");
                var rainemitter = (ParticleEmitter)window.Object.TempObject("r");
                var snowemitter = (ParticleEmitter)window.Object.TempObject("s");
                if (dark != null)
                {
                    dark.Alpha = DHHouse.Darkness;
                }
                if (window.BackgroundSound != null)
                {
                    // Sound volume follows the rain layer's alpha as it was before this call's
                    // change, so it lags one step behind the fade.
                    window.BackgroundSound.Volume = rain.Alpha;
                }
                // Rain wins over snow when both are set; either fades the weather layer in by 0.01
                // per call (100 calls to full) and runs only its own emitter, and clear weather
                // fades it out and stops both.
                if (DHHouse.Rain)
                {
                    rain.Alpha = Math.Min(rain.Alpha + 0.01f, 1.0f);
                    rainemitter.Start();
                    snowemitter.Stop();
                }
                else
                if (DHHouse.Snow)
                {
                    rain.Alpha = Math.Min(rain.Alpha + 0.01f, 1.0f);
                    rainemitter.Stop();
                    snowemitter.Start();
                }
                else
                {
                    rain.Alpha = Math.Max(rain.Alpha - 0.01f, 0.0f);
                    rainemitter.Stop();
                    snowemitter.Stop();
                }
            }
        }

        // MPC
        static public void MPC_pizza(ObjectView pizza)
        {
            // Networked pizzas share the same overlay update.
            Pizza(pizza);
        }

        static public void Pizza(ObjectView pizza)
        {
            var cookedto = (int)pizza.Object.Value("cookedto");
            var sprite = pizza.Overlaysprite;
            // The overlay is the last subview that is not an ObjectView, falling back to
            // Overlaysprite when there is none.
            for (var i = 0; i < pizza.Subviews.Count; i++)
            {
                if (!(pizza.Subviews[i] is ObjectView))
                {
                    sprite = pizza.Subviews[i];
                }
            }
            if (sprite == null || sprite is ObjectView) {
                return;
            }
            // Only a raw pizza shows the cooking overlay; any other state hides it.
            if (!pizza.Object.State.IsEqualToString("raw"))
            {
                sprite.Opacity = 0;
                return;
            }
            // Opacity rises with cooking progress out of 1000, e.g. "cookedto" 500 gives 127.5,
            // stored as 127.
            sprite.Opacity = (byte)(cookedto / 1000.0f * 255.0f);
        }

        static public void Cook_pizza(ObjectView oven)
        {
            if (oven.Subviews.Count == 0)
            {
                return;
            }
            var pizza = oven.Subviews[0] as ObjectView;
            pizza.UserInteractionEnabled = true;
            // Each call adds 2 to a raw pizza's progress; starting from 0 it passes 1000 on call
            // 501 (1002), then its state is cleared, its image updated and a ping plays.
            if (pizza.Object.State.IsEqualToString("raw"))
            {
                pizza.Object.ValueValue("cookedto", pizza.Object.Value("cookedto") + 2);
                if (pizza.Object.Value("cookedto") > 1000)
                {
                    pizza.Object.State = "";
                    pizza.UpdateImage();
                    pizza.RoomView.PlaySoundMustFinish("ping");
                }
            }
        }

        // MPC
        static public void MPC_pizzafire(ObjectView fire)
        {
            // Networked fire views get the same flicker.
            Pizzafire(fire);
        }

        static public void Pizzafire(ObjectView fire)
        {
            int pn;
            // A new random frame 0 to 3, always different from the last one, is chosen and then
            // held: the counter set to 5 counts down over the next five calls, so the image
            // changes every sixth call.
            if (fire.Object.Value("frameselapsed") < 1)
            {
                var pnn = (int)fire.Object.Value("frame");
                pn = (int)Utils.arc4random() % 4;
                while (pn == pnn)
                {
                    pn = (int)Utils.arc4random() % 4;
                }
                fire.Object.ValueValue("frame", pn);
                fire.Object.ValueValue("frameselapsed", 5);
            }
            else
            {
                fire.Object.ValueValue("frameselapsed", fire.Object.Value("frameselapsed") - 1);
                return;
            }
            fire.Object.State = pn.ToString();
            fire.UpdateImage();
        }

        static public void Peel_add_raw_pizza(ObjectView v)
        {
            // A peel being dragged or already carrying a pizza gets no new one, nor does it while
            // the oven holds a pizza.
            if (v.Object.Moving)
            {
                return;
            }
            if (v.Object.GetObjectOn("pizzapeel") != null)
            {
                return;
            }
            var oven = v.Object.Room.FindObjectWithName("pizza oven");
            if (oven.GetObjectOn("pizzaoven") != null)
            {
                return;
            }

            // A fresh pizza is offered only when at least one of the three named trays holds a
            // pizza tray with a count of 0.
            var ps = new List<string>{"pizza tray 1", "pizza tray 2", "pizza tray 3"};
            var pt = false;
            foreach (var p in ps)
            {
                var o2 = v.Object.Room.FindObjectWithName(p);
                var tray = o2.GetObjectOn("pizzatray");
                if (tray != null && tray.Value("pizzacount") == 0)
                {
                    pt = true;
                }
            }
            if (pt)
            {
                // While any raw pizza in the room is being moved, no new pizza appears.
                var rps = v.RoomView.Room.FindObjectsWithName("pizza pie raw");
                foreach (var rp in rps)
                {
                    if (rp.Moving)
                    {
                        return;
                    }
                }
            }
            if (pt)
            {
                // The new pizza copies the peel's template, marked as no longer a template, added
                // to the room view and then held by the peel.
                var cv = v.Object.GetObjectOn("protopizza").Copy();
                cv.BoolValue("proto", false);
                var newpizzaview = new ObjectView(cv);
                v.RoomView.AddSubview(newpizzaview);
                v.Hold(newpizzaview, "pizzapeel");
                newpizzaview.Alpha = 0;
                // Starts transparent and 10 points up-left, then slides into place and fades in
                // over 2 seconds.
                newpizzaview.Center = new CCPoint(newpizzaview.Center.X - 10, newpizzaview.Center.Y - 10);
                DHView.Animate(2, () =>
                {
                    newpizzaview.Alpha = 1;
                    newpizzaview.Center = new CCPoint(newpizzaview.Center.X + 10, newpizzaview.Center.Y + 10);
                });
            }
        }

        static public void Pizzascreen_pizza_flame(ObjectView flame)
        {
            var oven = DHHouse.GetObjectWithUID("oven oven");
            var obj = oven.GetObjectOn("pizzaoven");
            // The flame shows only while the oven holds a raw pizza.
            if (obj != null && obj.State.IsEqualToString("raw"))
            {
                flame.Hidden = false;
                // The value is the current time in tenths of a second modulo 10, so it cycles once
                // per second; the flame is full for the first half of each second and fades by 0.1
                // per call for the rest.
                var v = (DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()/1000d) * 10 % 10;
                if (v > 4)
                {
                    flame.Alpha -= 0.1f;
                }
                else
                {
                    flame.Alpha = 1;
                }
                return;
            }
            flame.Hidden = true;
        }

        static public void Pizzascreen_pizza_tick(ObjectView tick)
        {
            var oven = DHHouse.GetObjectWithUID("oven oven");
            var obj = oven.GetObjectOn("pizzaoven");
            // The tick shows only once the pizza in the oven has an empty state, as Cook_pizza
            // sets when cooking ends.
            if (obj != null && obj.State.IsEqualToString(""))
            {
                tick.Hidden = false;
                // The value cycles every 2 seconds; the tick is full for its first 0.6 s and at
                // 0.6 alpha for the remaining 1.4 s.
                var v = (DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()/1000d) * 5 % 10;
                if (v > 3)
                {
                    tick.Alpha = 0.6f;
                }
                else
                {
                    tick.Alpha = 1;
                }
                return;
            }
            tick.Hidden = true;
        }
    }
}
