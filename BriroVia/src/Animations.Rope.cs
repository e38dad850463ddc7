/*
 * Animation handlers for room objects. Most of the code builds and drives a physics rope: a chain
 * of Box2D bodies linked by revolute joints, running from a start anchor to an end object the
 * player can drag. Rope_init runs once, when the end object has no body yet. It finds or creates
 * the segment objects, creates their bodies and joints, and stores a mouse joint on the end object
 * under the temp key "mousejoint". Each later Rope call reads that joint, moves bodies to match
 * their views, tracks stretch stress, and walks the joint chain to set sensor flags and draw
 * order. The other handlers toggle lights, music, shower, flush, oven, microwave, mixer, fridge
 * and toaster through shared object values such as "on", "track", "opened" and "toasting".
 */
using System;
using System.Collections.Generic;
using Box2D.Dynamics;
using Box2D.Collision;
using Box2D.Dynamics.Joints;
using CocosSharp;
using Box2D.Common;
using Claunia.PropertyList;
using static System.Math;

#pragma warning disable CS0168 // The variable 'ex' is declared but never used

namespace BriroVia
{
    partial class Animations
    {
        // "Animate" function names must be public and static

        public static void Lightswitch_parents(ObjectView objectView)
        {
            // The "on" flag lives on the darkness object, not on the switch. Flipping it and
            // reading it back decides the states: "lights"/"on" when the flag is now true, and
            // empty strings for both objects when it is false.
            ObjectView darknessView = objectView.RoomView.FindObjectViewWithName("darkness");
            ObjectView lightswitch = objectView;
            darknessView.Object.BoolValue("on", !darknessView.Object.Bool("on"));
            if (darknessView.Object.Bool("on"))
            {
                darknessView.Object.State = "lights";
                lightswitch.Object.State = "on";
            }
            else
            {
                darknessView.Object.State = "";
                lightswitch.Object.State = "";
            }

            lightswitch.UpdateImage();
            darknessView.UpdateImage();

            ObjectView lamp;
            // The view passed in may itself be the object named "lamp". In that case the partner
            // is "lamp2"; otherwise the partner is "lamp". The partner copies this object's state,
            // so both lamps show the same on/off image.
            if (lightswitch.Object.Name.IsEqualToString("lamp"))
                lamp = lightswitch.RoomView.FindObjectViewWithName("lamp2");
            else
                lamp = lightswitch.RoomView.FindObjectViewWithName("lamp");
            lamp.Object.State = lightswitch.Object.State;
            lamp.UpdateImage();
        }

        public static void Changemusic(ObjectView v)
        {
            // Cycles the track through 0, 1, 2, 3 and back to 0 with mod 4. For example, track 3
            // becomes 0, which Boysroommusic maps to silence.mp3.
            int track = (int)v.Object.Value("track");
            track = (track + 1) % 4;
            // The new track must be stored before Boysroommusic runs, because that method reads
            // "track" back from the object rather than taking it as an argument.
            v.Object.ValueValue("track", track);
            Boysroommusic(v);

            // The state becomes the track number as text, "0" to "3", so the image can show which
            // track is selected.
            v.Object.State = "" + track;
        }

        public static void Boysroommusic(ObjectView v)
        {
            string music;
            int track = (int)v.Object.Value("track");
            // Only values 1 to 3 pick a song. Track 0, or any other value, plays silence.mp3.
            if (track == 1)
                music = "Sunshine.mp3";
            else if (track == 2)
                music = "OctoBlues.mp3";
            else if (track == 3)
                music = "SomewhereSunny.mp3";
            else
                music = "silence.mp3";

            // Stops the stage's current background sound before handing the chosen file and the
            // "stores_ambience" object to Ps_stores_background. The room view's superview is cast
            // to StageView for both calls.
            DHObject o = DHHouse.GetObjectWithUID("stores_ambience");
            ((StageView)v.RoomView.Superview).StopBackgroundSound();
            Ps_stores_background(music, o, (StageView)v.RoomView.Superview);
        }

        public static void MPC_rope(ObjectView rope_start)
        {
            // The MPC entry points pass mpc = true. In that mode Rope never drops the held end and
            // never writes the stress values back to the object.
            Rope(rope_start, true);
        }

        public static void MPC_balloon(ObjectView rope_start)
        {
            Balloon(rope_start);
        }

        public static void MPC_stethoscope(ObjectView rope_start)
        {
            Stethoscope(rope_start);
        }

        public static void MPC_clearrope(ObjectView rope_start)
        {
            Clearrope(rope_start);
        }

        public static void Rope(ObjectView rope_start)
        {
            // The local entry point runs with mpc = false, so stress can build up over calls and
            // the end can be dropped.
            Rope(rope_start, false);
        }

        public static void Rope(ObjectView rope_start, Boolean mpc)
        {
            // The end object is found by the name stored in the start's "rope_end" string. If no
            // such view is in the room, nothing happens.
            ObjectView rope_end = rope_start.RoomView.FindObjectViewWithName(
                rope_start.Object.String("rope_end"));
            if (rope_end == null)
                return;
            bool first = false;

            // A missing end body means the rope is not built yet. If Rope_init fails, this call
            // returns early and the build is retried on the next call.
            if (rope_end.B2Body == null)
            {
                if (!Rope_init(rope_start, rope_end))
                {
                    return;
                }
                first = true;
            }

            if (rope_start.B2Body == null)
            {
                return;
            }

            bool sensor = false;
            // A held start's body is moved to match its view. The view point is converted to room
            // coordinates, divided by 90 pixels per physics unit, and Y is flipped against the
            // room height. Example: room height 768 and point (180, 588) give (2, 2). The body's
            // rotation is taken from the view two levels up.
            if (rope_start.Object.Held)
            {
                CCPoint mouseP = rope_start.RoomView.ConvertPointFromView(rope_start.Object.Center, rope_start.Superview);

                float x = mouseP.X / 90f;
                float y = (float)(rope_end.Object.Room.Height - mouseP.Y) / 90f;

                b2Vec2 p2 = new b2Vec2(x, y);
                rope_start.B2Body.SetTransform(p2, rope_start.Superview.Superview.Rotation);
            }
            Boolean no_collide = rope_start.Object.Bool("rope_no_collide");

            // The end is being carried and is not mid-move, so the rope hangs between the start
            // and the holder.
            if (rope_end.Object.Held && !rope_end.Object.Moving)
            {
                // When the holder is itself held by a "car seat", the end is dropped (locally
                // only) and the rest of the update is skipped.
                if (rope_end.Object.Held_by?.Held_by?.IsType("car seat") ?? false)
                {
                    if (!mpc)
                        ((ObjectView)rope_end.Superview).Drop(rope_end);
                    return;
                }
                sensor = true;
                CCPoint mouseP = rope_end.RoomView.ConvertPointFromView(rope_end.Object.Center, rope_end.Superview);

                // The mouse joint drags the end body to the held position, converted the same way
                // as the start. Its force is raised to at least 300 so the body keeps up with the
                // holder.
                b2MouseJoint mousej = (b2MouseJoint)rope_end.Object.TempObject("mousejoint");
                if (mousej != null)
                {
                    float x = mouseP.X / 90f;
                    float y = (float)(rope_end.Object.Room.Height - mouseP.Y) / 90f;

                    b2Vec2 p2 = new b2Vec2(x, y);
                    mousej.SetTarget(p2);

                    if (mousej.GetMaxForce() < 300f)
                        mousej.SetMaxForce(300f);
                }

                rope_end.B2Body.SetFixedRotation(true);
                // Rotation is locked to the holder's "rope_angle", converted from degrees to
                // radians. For example, 90 becomes PI/2.
                rope_end.B2Body.SetTransform(
                    rope_end.B2Body.Position,
                    (float)(rope_end.Object.Held_by.Value("rope_angle") / 180d * PI));
                if (!rope_start.Object.Bool("dont_detach_rope"))
                {
                    // Takes the start body's first joint edge, or the second one when the first is
                    // not a revolute joint. GetReactionForce(1) uses an inverse time step of 1,
                    // and the code keeps the squared magnitude as the stress measure.
                    b2JointEdge test = rope_start.B2Body.JointList;
                    if (!(test.Joint is b2RevoluteJoint))
                        test = test.Next;
                    b2Vec2 v = ((b2RevoluteJoint)test.Joint).GetReactionForce(1);
                    float newforce_mag_squared = v.LengthSquared;
                    float maxstretch = rope_end.Object.Value("maxstretch");
                    // When "maxstretch" is positive, a straight-line gap between the end and start
                    // centers longer than maxstretch forces the stress to 100. That value alone
                    // passes the threshold of 20. Example: maxstretch 300 and a gap of (240, 240)
                    // give 115200 > 90000.
                    if (maxstretch > 0)
                    {
                        CCPoint endp = rope_start.RoomView.ConvertPointFromView(rope_end.Center, rope_end.Superview);
                        CCPoint startp = rope_start.RoomView.ConvertPointFromView(rope_start.Center, rope_start.Superview);
                        float stretchx = endp.X - startp.X;
                        float stretchy = endp.Y - startp.Y;
                        if (stretchx * stretchx + stretchy * stretchy > maxstretch * maxstretch)
                            newforce_mag_squared = 100;
                    }

                    float stress_framecount = rope_end.Object.Value("stress_framecount");
                    float force_mag_squared = rope_end.Object.Value("fms");
                    // A call counts as stressed when the previous call's stored force ("fms") plus
                    // this one exceeds 20. Stressed calls 6 to 30 play the looping stretch sound.
                    // Past 30, the sound stops, the end is dropped in local mode, and the counter
                    // resets to 0.
                    if (force_mag_squared + newforce_mag_squared > 20)
                    {
                        stress_framecount++;
                        if (stress_framecount > 5 && stress_framecount <= 30)
                        {
                            FISound stretch = rope_end.RoomView.PlaySoundMustFinish("stretch", true);
                        }
                        if (stress_framecount > 30)
                        {
                            rope_end.RoomView.StopSound("stretch");
                            if (!mpc)
                                ((ObjectView)rope_end.Superview).Drop(rope_end);
                            stress_framecount = 0;
                        }
                        if (!mpc)
                            rope_end.Object.ValueValue("stress_framecount", stress_framecount);
                    }
                    else
                    {
                        // A relaxed call lowers the counter by 2, with a floor of 0, where the
                        // sound is stopped. For example, a counter of 10 needs 5 relaxed calls to
                        // clear.
                        stress_framecount -= 2;
                        if (stress_framecount < 0)
                        {
                            stress_framecount = 0;
                            rope_end.RoomView.StopSound("stretch");
                        }
                    }
                    // This is the only place the force and counter are saved. Calls made with mpc
                    // = true read the stored values but never advance them.
                    if (!mpc)
                    {
                        rope_end.Object.ValueValue("fms", newforce_mag_squared);
                        rope_end.Object.ValueValue("stress_framecount", stress_framecount);
                    }
                }
                // Unless "ropescale" is set, the end's scale cancels its holder's scale so the end
                // keeps its normal size. For example, a holder at scale 2 gives the end scale 0.5.
                if (!rope_end.Object.Bool("ropescale"))
                    rope_end.Scale = 1 / rope_end.Superview.Scale;
            }
            else
            {
                // A free-falling or moving end, or a rope flagged "rope_no_collide", makes the
                // whole chain a sensor so it passes through things.
                if (rope_end.Object.Moving || no_collide)
                {
                    sensor = true;
                }
                else
                {
                    // Mouse joint forces below 400, which includes the 300 set while held, drop to
                    // 0 so the end falls under physics. Forces of 400 or more are kept.
                    b2MouseJoint mousej = (b2MouseJoint)rope_end.Object.TempObject("mousejoint");
                    if (mousej.GetMaxForce() < 400f)
                        mousej.SetMaxForce(0f);

                    rope_end.B2Body.SetFixedRotation(false);

                    CCPoint mouseP = rope_end.RoomView.ConvertPointFromView(rope_end.Center, rope_end.Superview);
                    // View Y grows downward, because physics y is the room height minus view Y. An
                    // end whose center is below "ground" is pulled with force 60 toward a point
                    // 100 pixels above the ground line.
                    if (mouseP.Y > rope_end.Object.Value("ground"))
                    {
                        sensor = true;
                        float x = mouseP.X / 90f;
                        float y = (float)(rope_end.Object.Room.Height - (rope_end.Object.Value("ground") - 100)) / 90f;

                        b2Vec2 p2 = new b2Vec2(x, y);
                        mousej.SetTarget(p2);
                        mousej.SetMaxForce(60f);
                    }
                }
            }

            MPCHandler mpch = MPCHandler.Singleton();
            // On a room client, ends whose uuid suffix is not "ghost" become static, with no mouse
            // force and free rotation, so local physics does not move them. Every other end is
            // dynamic.
            if (mpch != null && mpch.IsRoomClient &&
                !rope_end.GetUuidSuffix().IsEqualToString("ghost"))
            {
                b2MouseJoint m = (b2MouseJoint)rope_end.Object.TempObject("mousejoint");
                m.SetMaxForce(0);
                rope_end.B2Body.SetFixedRotation(false);
                rope_end.B2Body.SetType(b2BodyType.b2_staticBody);
            }
            else
            {
                rope_end.B2Body.SetType(b2BodyType.b2_dynamicBody);
            }

            // draw the rope

            ObjectView parent = rope_start;
            // count gives each link a distinct tiebreak inside its draw layer. ropez is worked out
            // once and then applied to every link after the start.
            int count = 1;
            float ropez = 0;
            float ground = rope_end.Object.Value("ground");

            while (parent != null)
            {
                for (b2Fixture f = parent.B2Body.FixtureList; f != null; f = f.Next)
                {
                    // Every link except a no_collide rope's start takes the shared sensor flag. A
                    // link below "ground" also becomes a sensor when that flag is off. A
                    // no_collide start is a sensor only while the end is held by something other
                    // than a "balloon holder", or while the start's center Y is below 1.
                    if (!no_collide || parent != rope_start)
                    {
                        f.IsSensor = sensor;
                        if (!sensor && parent.Center.Y > ground)
                            f.IsSensor = true;
                    }
                    else
                        f.IsSensor = rope_end.Object.Held &&
                            (!rope_end.Object.Held_by.IsType("balloon holder") ||
                            rope_start.Object.Center.Y < 1);
                }

                // Room clients keep every link awake so the bodies do not go to sleep while
                // positions come from elsewhere.
                if (mpch != null && mpch.IsRoomClient)
                    parent.B2Body.SetAwake(true);


                if (parent != rope_start)
                {
                    // For a held end, the rope sits 5 behind it, or 5 in front when the holder or
                    // the start has "rope_in_front". A moving holder's layer position is turned
                    // back into a Z by dividing by 200 and adding 1. An end that is moving and not
                    // held uses 1050; otherwise the start's Z is used. The result is clamped to
                    // "minz", and to "maxz" when maxz is positive.
                    if (ropez == 0)
                    {
                        if (rope_end.Object.Held)
                        {
                            ropez = rope_end.Object.Z - 5;
                            if (rope_end.Object.Held_by.Bool("rope_in_front") ||
                                rope_start.Object.Bool("rope_in_front"))
                            {
                                ropez = rope_end.Object.Z + 5;
                                if (rope_end.Object.Held_by.Moving)
                                {
                                    ropez = rope_end.Superview.Layer.ZPosition / 200 + 1;
                                }
                            }
                        }
                        else if (rope_end.Object.Moving)
                            ropez = 1050;
                        else
                            ropez = rope_start.Object.Z;
                        float minz = rope_start.Object.Value("minz");
                        float maxz = rope_start.Object.Value("maxz");
                        if (ropez < minz)
                            ropez = minz;
                        if (maxz > 0 && ropez > maxz)
                            ropez = maxz;
                    }
                    parent.Object.Z = ropez;

                    // A moving end is always drawn at Z 1050, whatever ropez is.
                    if (parent == rope_end && rope_end.Object.Moving)
                        parent.Object.Z = 1050;
                }

                // Layer position is 200 times Z plus the link index. For example, Z 600 on the
                // third link gives 120003. The start gets an extra 150.
                parent.Layer.ZPosition = (int)(200 * parent.Object.Z + count);
                count++;
                if (parent == rope_start)
                    parent.Layer.ZPosition += 150;

                // Box2D puts each new joint at the head of a body's joint list. A link's newest
                // joint is therefore the one to its child, which was created with the child as
                // BodyA. At the end body, the ground side of the mouse joint has null user data,
                // so the walk moves to the next edge. That edge's BodyA is the end itself, which
                // stops the walk.
                b2JointEdge edges = parent.B2Body.JointList;
                ObjectView child = null;
                while (child == null && edges.Joint != null)
                {
                    child = (ObjectView)edges.Joint.GetBodyA().UserData;
                    edges = edges.Next;
                }

                if (child != parent)
                {
                    parent = child;
                }
                else
                    parent = null;

            }
        }

        //delete rope connections
        public static void Clearrope(ObjectView rope)
        {
            // Rope_init gives each segment the end's uid as "ropeowner" and "clearrope" as its
            // animator. A segment destroys itself once its owner is in a different room from it.
            string ownerUid = rope.Object.StringValue("ropeowner");
            DHObject owner = DHHouse.GetObjectWithUID(ownerUid);
            if (owner.Room != rope.Object.Room)
            {
                rope.Destroy();
            }
        }

        //called only once at first. Initilize the strings.
        public static Boolean Rope_init(ObjectView rope_start, ObjectView rope_end)
        {
            RoomView rv = rope_start.RoomView;
            // Segments are room objects named after the end with "-seg" appended, so an existing
            // rope is reused rather than rebuilt.
            String stringname = rope_end.Object.Name + "-seg";
            List<DHObject> strings = rope_start.Object.Room.FindObjectsWithName(stringname);

            // When the start is held, the segments are taken instead from the part of the holder
            // it sits on, excluding the start and end objects themselves.
            String npart = rope_start.Object.Held_by?.WhereHolding(rope_start.Object);
            if (npart != null)
            {
                NSObject ows = rope_start.Object.Held_by.GetObjectsOn(npart);
                NSArray ow;
                // GetObjectsOn can return a single object instead of an array. That case is logged
                // and wrapped in a one-item array so the loop below works either way.
                if (ows is DHObject)
                {
                    Utils.Log("ROPE ERROR: rope_start=" + rope_start.Object.Held_by.Name + " part=" + npart + " strings=" + ((DHObject)ows).Name);                    
                    ow = new NSArray(1);
                    ow.Add(ows);
                }
                else
                    ow = (NSArray)ows;
				strings = new List<DHObject>();
                foreach (DHObject o in ow)
                    strings.Add(o);
                strings.Remove(rope_start.Object);
                strings.Remove(rope_end.Object);
			}

			// "segments" sets how many links are created. The existing device-type branch halves
			// that count.
			int segments = (int)rope_start.Object.Value("segments");
			string image = rope_start.Object.String("rope");
            if (image == null)
                image = rope_start.Object.String("image");
            // iPad 1 doesn't like heavy instancing
            if (DHHouse.DeviceType() < 2 && image.IsEqualToString("tube_short.png"))
            {
                image = "tube.png";
                segments /= 2;
            }

            // Segments are created only when none were found. Every segment is built from the same
            // values dictionary, is hidden, and is added to the room.
            if (strings.Count == 0)
            {
                NSDictionary values = new NSDictionary();
                values.SetObjectForKey(stringname, "name");
                values.SetValueForKey(NSNumber.Wrap(0), "x");
                values.SetValueForKey(NSNumber.Wrap(0), "y");
                values.SetValueForKey(NSObject.Wrap(true), "is_rope");
                values.SetValueForKey(NSObject.Wrap(true), "dont_drop_in_front");
                values.SetValueForKey(NSObject.Wrap(true), "mpc_dont_send");
	            values.SetObjectForKey(image, "image");

                // Ownership keys are set only when the end has a uid. Without them, Clearrope is
                // never attached to the segments.
                if (rope_end.Object.Uid != null)
                {
                    values.SetObjectForKey("clearrope", "animator");
                    values.SetObjectForKey(rope_end.Object.Uid, "ropeowner");
                }

                for (int i = 0; i < segments; i++)
                {
                    DHObject o = new DHObject(values, rope_start.Object.Room);
                    o.Hidden = true;
                    rope_start.Object.Room.AddObject(o);
					// For a held start, each segment is held on the same part, and gets a view in
					// the start's superview with interactions disabled.
					if (npart != null)
                    {
                        rope_start.Object.Held_by.HoldOn(o, npart);
                        ObjectView ov = new ObjectView(o);
                        rope_start.Superview.AddSubview(ov);
                        ov.InteractionsDisabled = true;
                    }
					strings.Add(o);
                }

                // A free rope refreshes the room layout. A held rope instead updates the start and
                // redraws the person holding the holder, if there is one.
                if (npart == null)
                    rv.LayoutContents();
                else
                {
                    rope_start.Object.Updated();
                    DHObject front = rope_start.Object.Held_by.Held_by;
                    if (front != null)
                        FetcherView.SharedFetcherView.UpdatePerson(front);
				}
            }
            // The first segment must be reachable through the room view. Otherwise the build fails
            // and Rope retries on its next call.
            if (rv.FindObjectView(strings[0]) == null)
            {
                Utils.Log("couldn't find strings");
                return false;
            }

			// With the start at index 0, the loop below begins at 1 and each segment's parent is
			// the entry before it.
			strings.Insert(0, rope_start.Object);

            rv.AddPhysicalBodyForView(rope_start);
            // Rope bodies get category 1 and mask 2. Box2D lets two fixtures collide only when
            // each mask contains the other's category. So links never hit each other, but they do
            // hit the category-2 rope ground.
            rope_start.B2Body.SetType(b2BodyType.b2_staticBody);
            for (b2Fixture f = rope_start.B2Body.FixtureList; f != null; f = f.Next)
            {
                b2Filter filter = new b2Filter();
                filter.maskBits = 2;
                filter.categoryBits = 1;
                f.SetFilterData(filter);
            }

            float torque = rope_start.Object.Value("torque");
            ObjectView parent = rope_start;
            for (int count = 1; count < strings.Count; count++)
            {
                ObjectView child;
                if (npart != null)
                {
                    // Segments of a held rope are looked up in the start's superview and placed at
                    // (80, 800) in both the model and the view.
                    child = ((ObjectView)rope_start.Superview).FindObjectView(strings[count]);
					child.Object.Center = new CCPoint(80f, 800f);
                    child.Center = child.Object.Center;
                }
                else
                {
                    child = rv.FindObjectView(strings[count]);
                }

                // "ls" is the square of the segment height times the number of entries in the
                // list. For example, height 20 with 11 entries gives 48400. It is rewritten for
                // each segment, so the last one wins.
                int infiniteca = (int)(child.Object.Height * strings.Count * child.Object.Height * strings.Count);
				rope_start.Object.ValueValue("ls", infiniteca);
                
                child.Object.Z = 600;
                child.InteractionsDisabled = true;

                rv.AddPhysicalBodyForView(child);

                // An unrotated segment starts at the start's position. A rotated one keeps the
                // transform its body was created with.
                if (child.Object.Rotation == 0)
                {
                    b2Vec2 p1 = rope_start.B2Body.Position;
                    child.B2Body.SetTransform(new b2Vec2(p1.x, p1.y), 0);
                }

                b2RevoluteJointDef ldef = new b2RevoluteJointDef();
                ldef.BodyA = child.B2Body;
                ldef.BodyB = parent.B2Body;
                ldef.CollideConnected = false;
                // The parent's bottom is pinned to the child's top, with 3 pixels of overlap. For
                // example, a height of 30 gives an offset of 13.5/90 = 0.15 units. The motor keeps
                // its default zero speed, so "torque" acts as friction that resists bending.
                ldef.localAnchorB.Set(0, -(parent.Object.Height - 3) / 2 / 90f);
                ldef.localAnchorA.Set(0, ((float)child.Object.Height - 3) / 2 / 90f);
                ldef.enableMotor = true;
                ldef.maxMotorTorque = torque;

                rope_start.B2Body.World.CreateJoint(ldef);
                parent = child;

                for (b2Fixture f = child.B2Body.FixtureList; f != null; f = f.Next)
                {
                    b2Filter filter = new b2Filter();
                    filter.maskBits = 2;
                    filter.categoryBits = 1;
                    f.SetFilterData(filter);
                    // High friction, low bounce and linear damping of 1 keep the chain from
                    // swinging wildly.
                    f.Friction = .9f;
                    f.Restitution = .1f;
                }
                child.B2Body.LinearDamping = 1;
            }

            rv.AddPhysicalBodyForView(rope_end);
            b2RevoluteJointDef rdef = new b2RevoluteJointDef();
            rdef.BodyA = rope_end.B2Body;
            rdef.BodyB = parent.B2Body;
            rdef.CollideConnected = false;
            rdef.localAnchorB.Set(0, -((parent.Object.Height - 3) / 2 / 90f));
            // "ropejoinx"/"ropejoiny" set the end's attachment point in pixels. A ropejoiny of 0
            // falls back to near a corner. Example: a 60x80 end gives (28.5, 34), which is negated
            // and divided by 90.
            float ends_x = rope_end.Object.Value("ropejoinx");
            float ends_y = rope_end.Object.Value("ropejoiny");
            if (ends_y == 0)
            {
                ends_x = ((float)rope_end.Object.Width - 3) / 2;
                ends_y = ((float)rope_end.Object.Height - 12) / 2;
            }
            rdef.localAnchorA.Set(-ends_x / 90f, -ends_y / 90f);
            rdef.enableMotor = true;
            rdef.maxMotorTorque = torque;
			rope_start.B2Body.World.CreateJoint(rdef);

            // A default body def gives a static body with no fixtures. It serves only as the mouse
            // joint's anchor.
            b2BodyDef groundBodyDef = new b2BodyDef();
            b2World physicsWorld = rope_end.B2Body.World;
            b2Body groundBody = physicsWorld.CreateBody(groundBodyDef);

            b2MouseJointDef md = new b2MouseJointDef();
            md.BodyA = groundBody;
            md.BodyB = rope_end.B2Body;
            md.target.Set(rope_end.B2Body.Position.x, rope_end.B2Body.Position.y);
            // The mouse joint starts with zero force, so the end hangs free until Rope raises the
            // force while the end is held.
            md.maxForce = 0;
            md.frequencyHz = 60;
            b2MouseJoint testmouse = (b2MouseJoint)physicsWorld.CreateJoint(md);
            rope_end.Object.TempObject("mousejoint", testmouse);
            // An optional ground object is named by the start's "rope ground" string. It is made
            // static with very high friction, category 2 and a full mask, so the links rest on it.
            ObjectView rope_ground = rv.FindObjectViewWithName(rope_start.Object.String("rope ground"));
            if (rope_ground != null)
            {
                rv.AddPhysicalBodyForView(rope_ground);
                rope_ground.B2Body.SetType(b2BodyType.b2_staticBody);
                for (b2Fixture f = rope_ground.B2Body.FixtureList; f != null; f = f.Next)
                {
                    f.Friction = 100;
                    b2Filter filter = new b2Filter();
                    filter.categoryBits = 0x2;
                    filter.maskBits = 0xFFFF;
                    f.SetFilterData(filter);
                }
            }

            return true;
        }

        public static void Hairdryer(ObjectView dryer)
        {
            // A held dryer is left alone. A moving one fades its background sound up by .04 per
            // call, so from volume 0.5 it takes 13 calls to reach 1.
            if (dryer.Object.Held)
                return;

            if (dryer.Object.Moving)
            {
                if (dryer.BackgroundSound != null && dryer.BackgroundSound.Volume < 1)
                    dryer.BackgroundSound.Volume += .04f;
                return;
            }

            // Once the dryer stops, its position state depends on which side of x = 380 it rests.
            if (dryer.Center.X < 380)
                dryer.Object.Position_state = "";
            else
                dryer.Object.Position_state = "moving";

            dryer.UpdateImage();
        }

        public static void Showerinit2(ObjectView view)
        {
            // The view is mirrored horizontally. If it already has emitter subviews, the last one
            // found is reused. Otherwise one is created, with 10 particles on iPhone and 60
            // elsewhere.
            view.ScaleX = -1;
            ObjectView frame = view;
            ParticleEmitter pe = null;

            foreach (DHView p in frame.Subviews)
                if (p is ParticleEmitter)
                    pe = (ParticleEmitter)p;
            if (pe == null)
            {
                pe = new ParticleEmitter(CGRect.Make(-90, -166, 350, 380));
                frame.AddSubview(pe);
                if (DHHouse.DeviceType() == DeviceType.iPhone)
                    pe.StartAtParticle(new CCPoint(10f, 10f), typeof(ParticleView), 10, .5f, "water.wav");
                else
                    pe.StartAtParticle(new CCPoint(10f, 10f), typeof(ParticleView), 60, 3, "water.wav");
			}
            // The emitter follows the "on" flag on every call, so this can also re-sync a shower
            // that already exists.
            if (frame.Object.Bool("on"))
                pe.Start();
            else
                pe.Stop();
        }


        public static void Flush(ObjectView view)
        {
            ObjectView frame = view;
            // If this isn't the flush object itself,
            // find it and flush that one.

            if (!frame.Object.Name.IsEqualToString("flush"))
            {
                frame = frame.RoomView.FindObjectViewWithName("flush");
                Flush(frame);
                return;
            }

            // While the flush sound is still playing, repeat calls do nothing, so a flush cannot
            // restart itself.
            if (frame.SoundPlaying)
                return;

            frame.PlaySound();

            ParticleEmitter pe = null;

            foreach (DHView p in frame.Subviews)
                if (p is ParticleEmitter)
                    pe = (ParticleEmitter)p;
            if (pe == null)
            {
                // A new emitter covers the whole view and receives the view. "flush" is reset to
                // 200 on every accepted flush.
                pe = new ParticleEmitter(CGRect.Make(0, 0, view.Object.Width, view.Object.Height));
                frame.AddSubview(pe);
                pe.StartAtParticle(new CCPoint(1f, 5f), typeof(FlushParticle), 15, 1f, null, view);
            }

            view.Object.ValueValue("flush", 200);
            pe.Start();
        }

        public static void Oven_door(ObjectView door)
        {
            ObjectView o = door.RoomView.FindObjectViewWithName("oven light");
            Boolean in_front = false;

            // The light turns on when any other movable subview with a lower Z overlaps the
            // light's frame.
            foreach (DHView v in door.RoomView.Subviews)
            {
                ObjectView ov;
                if (door != v)
                {
                    ov = (ObjectView)v;
                    if (ov.Object.Movable && ov.Object.Z < o.Object.Z
                          && CGRect.IntersectsRect(ov.Frame, o.Frame))
                    {
                        in_front = true;
                    }
                }
            }

            if (in_front)
                o.Object.State = "on";
            else
                o.Object.State = "";

            o.UpdateImage();

            // With the door closed and the light on, two smoke puffs rise: one slowed to two
            // thirds of its vertical speed, the other unchanged.
            if (!door.Object.Open &&
                o.Object.State.IsEqualToString("on"))
            {
                CreateSmokePuff(o).Vector_y /= 1.5f;
                CreateSmokePuff(o).Vector_y /= 1f;
            }
        }

        public static void Microwave_door(ObjectView view)
        {

            // Only closing matters here. The microwave sound stops, and a running oven (state
            // "on") is reset, puffs three half-speed smoke clouds, and finishes everything inside.
            if (!view.Object.Open)
            {
                ObjectView microview = view.RoomView.FindObjectViewWithName("microwave");
                microview.StopSound();
                if (view.Object.State.IsEqualToString("on"))
                {
                    view.Object.State = "";
                    ObjectView frame = view.RoomView.FindObjectViewWithName("microwave inside");

                    // SMOKE!

                    CreateSmokePuff(frame).Vector_y /= 2;
                    CreateSmokePuff(frame).Vector_y /= 2;
                    CreateSmokePuff(frame).Vector_y /= 2;

                    // Cookable items switch to the "cooked" image. Anything else gets a "cooked"
                    // value of 1000 instead.
                    foreach (ObjectView v in frame.Subviews)
                        if (v.Object.Bool("cookable"))
                        {
                            v.Object.State = "cooked";
                            v.UpdateImage();
                        }
                        else
                            v.Object.ValueValue("cooked", 1000);
                }
            }
            view.UpdateImage();
        }

        public static void Mixer_toggle(ObjectView mixer)
        {
            // Turning the mixer off mutes its loop at once and plays the one-off stop sound.
            // Turning it on changes nothing here; Mixer ramps the sound up.
            bool onOff = !mixer.Object.Bool("on");
            mixer.Object.BoolValue("on", onOff);
            if (!onOff)
            {
                mixer.BackgroundSound.Volume = 0;
                mixer.RoomView.PlaySoundMustFinish("mixer-off");
            }
        }

        public static void Mixer(ObjectView mixer)
        {
            bool onoff = mixer.Object.Bool("on");
            bool allhidden = true;

            // The loop is started lazily at volume 0, so the first on-state calls fade it in.
            if (mixer.BackgroundSound == null)
                mixer.PlayBackgroundSound("mixer-loop.wav").Volume = 0;

            // While on, every subview flips visibility on each call, which makes the mixer blink.
            // If all were hidden before the flip, the first one is hidden again. While off, all
            // subviews are hidden.
            foreach (DHView dv in mixer.Subviews)
            {
                if (!onoff)
                    dv.Hidden = true;
                else
                {
                    if (!dv.Hidden)
                        allhidden = false;
                    dv.Hidden = !dv.Hidden;
                }
            }

            if (onoff && allhidden)
                mixer.Subviews[0].Hidden = true;

            // The volume climbs by .01 per call, about 100 calls from 0 to 1. After that, each
            // call runs Bother_dog.
            if (onoff)
            {
                if (mixer.BackgroundSound.Volume < 1)
                    mixer.BackgroundSound.Volume += .01f;
                else
                    Bother_dog(mixer);
            }
        }

        public static void Fridgedoor(ObjectView door)
        {
            // When the door's Open flag is false, the current Unix time is stored in "opened";
            // otherwise "opened" is set to 0. Fridgelight treats 0 as closed.
            if (!door.Object.Open)
                door.Object.NumberValue("opened", DateTimeOffset.UtcNow.ToUnixTimeSeconds());
            else
                door.Object.NumberValue("opened", 0);
        }

        public static void Fridgelight(ObjectView dark)
        {
            // The door view is looked up once and cached in a temp object on the darkness view.
            ObjectView door = dark.Object.TempObject("door") as ObjectView;
            if (door == null)
            {
                door = dark.RoomView.FindObjectViewWithName("fridge door");
                dark.Object.TempObject("door", door);
            }

            DHObject obj = door.Object;
            DateTimeOffset opened = DateTimeOffset.FromUnixTimeSeconds((long)obj.NumberValue("opened"));

            // With the door shut, the darkness fades in by .01 per call. In the first 20 seconds
            // after opening, it fades out by .03 per call.
            if (obj.NumberValue("opened") != 0)
            {
                TimeSpan since = DateTimeOffset.UtcNow - opened;
                if (since.TotalSeconds > 20)
                {
                    // After 20 seconds, the seconds part of the elapsed time (0 to 59) drives a
                    // blink. Odd seconds darken the light by .1 per call, playing the sound when
                    // starting from above .9. Even seconds brighten it by .1. For example, 25
                    // seconds open is odd, so the light dims.
                    if (since.Seconds % 2 > 0)
                    {
                        if (dark.Alpha > .9)
                            dark.PlaySound();
                        if (dark.Alpha > 0)
                            dark.Alpha -= (float).1;
                    }
                    else if (dark.Alpha < 1)
                        dark.Alpha += (float).1;
                }
                else if (dark.Alpha > 0)
                    dark.Alpha -= (float).03;
            }
            else if (dark.Alpha < 1)
                dark.Alpha += (float).01;
        }

        public static void Dotoaster(ObjectView toaster)
        {
            // A stored DateTime under "toasting" means toast is down, so this call pops it.
            // Otherwise the toast is lowered.
            if (toaster.Object.ObjectValue("toasting").ToObject() is DateTime?)
            {
                // Pop toast
                Poptoaster(toaster);
            }
            else
            {
                // Drop down toast
                DHObject breadObj = toaster.Object.GetObjectOn("toaster");
                DHObject breadObj2 = toaster.Object.GetObjectOn("toaster2");
                // At least one slice in "toaster" or "toaster2" is needed before anything moves.
                if (breadObj == null && breadObj2 == null) return;
                ObjectView bread = toaster.FindObjectView(breadObj);
                ObjectView bread2 = toaster.FindObjectView(breadObj2);

                DHObject handleObj = toaster.Object.GetObjectOn("toasterhandle");
                ObjectView handle = toaster.FindObjectView(handleObj);

                toaster.RoomView.PlaySoundMustFinish("toaster-down");

                // The model positions move down 13 pixels at once, and only the views animate over
                // .25 seconds. The lowered bread cannot be picked up while it toasts.
                handleObj.Center = new CCPoint(handleObj.Center.X, handleObj.Center.Y + 13);
                if (breadObj != null)
                {
                    breadObj.Center = new CCPoint(breadObj.Center.X, breadObj.Center.Y + 13);
                }
                if (breadObj2 != null)
                {
                    breadObj2.Center = new CCPoint(breadObj2.Center.X, breadObj2.Center.Y + 13);
                }
                DHView.Animate(.25, 0.0, UIViewAnimationOption.CurveEaseInOut, () =>
                {
                    if (bread != null)
                        bread.Center = breadObj.Center;
                    if (bread2 != null)
                        bread2.Center = breadObj2.Center;
                    handle.Center = handleObj.Center;
                });
                if (bread != null)
                {
                    bread.UserInteractionEnabled = false;
                }
                if (bread2 != null)
                {
                    bread2.UserInteractionEnabled = false;
                }
                // The start time is saved in UTC. Toaster compares it with the current UTC time to
                // decide when to pop.
                toaster.Object.ObjectValue("toasting", DateTime.UtcNow);
            }
        }
        public static void Toaster(ObjectView toaster)
        {
            // Nothing happens until Dotoaster stores a start time. After that, each call shows the
            // "on" image and pops the toast once more than 5 seconds have passed.
            if (toaster.Object.ObjectValue("toasting").ToObject() == null) return;
            var since = (DateTime)toaster.Object.ObjectValue("toasting").ToObject();
            // Start toasting!
            toaster.Object.State = "on";
            toaster.UpdateImage();
            if (DateTime.UtcNow.Subtract(since).TotalSeconds > 5)
            {
                Poptoaster(toaster);
            }
        }
    }
}
