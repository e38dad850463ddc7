/*
 * Runs per-tick animation steps for views in a room, each reading and writing state kept on the
 * view's object through its TempObject, NumberValue, StringValue and BoolValue slots. A video
 * routine decodes an H.264 byte stream up to the frame due at the current time and copies the
 * picture into a texture. Wheelchair and stroller setup finds the wheel subviews by name and
 * stores them in slots that the gravity step reads later. The gravity step makes one physics tick:
 * it lands, bounces or drops the object, applies friction, handles room edges and can hand the
 * object to the next room. The rest keep a blanket mask in step with sleepers and raise or lower a
 * cooking heat value. Setup routines are called lazily from the tick routines when their slots are
 * still empty.
 */
using System;
using System.Data.SqlTypes;
using System.IO.IsolatedStorage;
using System.Reflection;
using CocosSharp;
using Claunia.PropertyList;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;




namespace BriroVia
{
    partial class Animations
    {

        /// <summary>
        /// Each call catches the decoder up to the frame due for the time elapsed since the "time"
        /// value, then shows that frame. Its state lives in temp slots: vidview, decoder, viddata,
        /// vidoffset, frame, framedata, cropdata and tex. They persist between calls so that
        /// decoding resumes where the last tick stopped.
        /// </summary>
        public static void Tv_android(ObjectView tv)
        {
            DHView vView = (tv.Object.TempObject("vidview")) as DHView;
            if (vView == null)
            {
                // The view slot is read again after Tv_init, so this method uses whatever view
                // that call stores.
                Tv_init(tv);
                vView = (tv.Object.TempObject("vidview")) as DHView;
            }
            // When nothing is playing, the view is hidden and the decoder state is left untouched,
            // so playback can resume later from the same offset.
            if (tv.Object.BoolValue("avplaying") == false)
            {
                vView.Hidden = true;
                return;
            }

            // An absent frame counter is treated as frame 0, as at the start of a stream.
            int? frame = tv.Object.TempObject("frame") as int?;
            if (frame == null) frame = 0;
            var decoder = tv.Object.TempObject("decoder") as H264bsdDecoder;
            if (decoder == null)
                return;
            var vidData = tv.Object.TempObject("viddata") as byte[];
            // The offset is unboxed directly, so the slot must hold an int by the time a decoder
            // exists.
            int offset = (int)tv.Object.TempObject("vidoffset");
            // Subtracting now from the stored start time gives a negative span, so negating it and
            // dividing by 1000 gives elapsed seconds. For example, a start 2.5 s ago gives
            // currentTime 2.5 and newFrame round(60) = 60.
            double currentTime = -(tv.Object.ObjectValue("time") as NSDate).Date.Subtract(DateTime.UtcNow).TotalMilliseconds / 1000;
            int newFrame = (int)Math.Round((currentTime * 24)); // Magically 24.

            // For this app identifier the rate is 15 frames per second instead: 2.5 s gives
            // round(37.5) = 38 with .NET's round-half-to-even.
            if (tv.Object.Room.ForApp.IsEqualToString("mybriroviahouse"))
                newFrame = (int)Math.Round((currentTime * 15));
            // No new frame is due, so the texture already shown stays as it is.
            if (frame == newFrame)
                return;
            vView.Hidden = false;
            vView.SetMaskDirty();
            // Each Decode call consumes nalLen bytes of one unit. Only a PictureReady status
            // advances the count, so several units may be read for one displayed frame.
            while (frame < newFrame)
            {
                int nalLen;
                var status = decoder.Decode(vidData, offset, vidData.Length - offset, out nalLen);
                offset += nalLen;
                // Running out of data restarts playback by resetting the start time and calling
                // Tv_init_video. The offset and frame are not saved on this path, so the restart
                // depends entirely on that call.
                if (offset >= vidData.Length)
                {
                    Utils.Log("reset video");
                    tv.Object.ObjectValue("time", DateTime.UtcNow); // Restart
                    Tv_init_video(tv);
                    return;
                }
                else if (status == H264bsd.Status.H264bsdStatusPictureReady)
                {
                    frame = frame == null ? null : (frame + 1);
                }
            }
            // Saving the offset and count lets the next tick decode only the units after this
            // point.
            tv.Object.TempObject("vidoffset", offset);
            tv.Object.TempObject("frame", frame);
            var data = tv.Object.TempObject("framedata") as int[];
            var cropData = tv.Object.TempObject("cropdata") as int[];
            Microsoft.Xna.Framework.Graphics.Texture2D texture = (Microsoft.Xna.Framework.Graphics.Texture2D)tv.Object.TempObject("tex");
            H264bsdDecoder.H264CroppingParams crop = decoder.CroppingParams();
            // The pixel buffers and the texture are allocated once, on the first picture, with
            // sizes taken from the decoder at that moment. The crop buffer uses the crop size even
            // when cropping is off.
            if (data == null)
            {
                var pixels = decoder.OutputWidth() * decoder.OutputHeight();
                data = new int[pixels];
                tv.Object.TempObject("framedata", data);
                cropData = new int[crop.Width * crop.Height];
                tv.Object.TempObject("cropdata", cropData);
                if (crop.CroppingFlag == true)
                    texture = new Texture2D(CocosSharp.CCApplication.XnaDeviceManager.GraphicsDevice, crop.Width, crop.Height, false, SurfaceFormat.Color);
                else
                    texture = new Texture2D(CocosSharp.CCApplication.XnaDeviceManager.GraphicsDevice, decoder.OutputWidth(), decoder.OutputHeight(), false, SurfaceFormat.Color);
                tv.Object.TempObject("tex",texture);
            }
            // A missing output picture triggers the same restart as reaching the end of the data.
            if (!decoder.NextOutputPictureRGBA(ref data))
            {
                Utils.Log("no picture returned - resetting video");
                tv.Object.ObjectValue("time", DateTime.UtcNow); // Restart
                Tv_init_video(tv);
                return;
            }
            // Row i of the crop is copied from index i × output width in the full frame to index i
            // × crop width. For example, with an output width of 1280 and a crop width of 1270,
            // row 2 is copied from index 2560 to index 2540, keeping 1270 pixels.
            if (crop.CroppingFlag == true)
            {
                var size = decoder.OutputWidth();
                for (int i = 0; i < crop.Height; i++)
                    Array.Copy(data, i * size, cropData, i * crop.Width, crop.Width);
                texture.SetData(cropData, 0, crop.Width * crop.Height);
                vView.Layer.Contents = texture;
                return;
            }
            texture.SetData(data);
            vView.Layer.Contents = texture;
        }

        /// <summary>
        /// Finds the front and back wheel subviews of a two-wheel chair by name, orders and scales
        /// them, and stores them in the "wheel" and "wheel2" slots. Nothing is null-checked, so
        /// both wheels must be present.
        /// </summary>
        public static void xxWheelchair_init(ObjectView wheelchair)
        {
            ObjectView wheel = null;
            ObjectView wheel2 = null;
            foreach (ObjectView subview in wheelchair.Subviews)
            {
                if (subview == null)
                    continue;
                if (subview.Object.Name.Equals("wheelchair wheel") || subview.Object.Name.Equals("wheelchair kids wheel"))
                {
                    wheel = subview;
                }
                else if (subview.Object.Name.Equals("wheelchair wheel back") || subview.Object.Name.Equals("wheelchair kids wheel back"))
                {
                    wheel2 = subview;
                }
            }
            // The back wheel is drawn behind at -10 and shrunk to 0.85. The front wheel is drawn
            // at 1000, above the chair and its rider.
            wheel2.Layer.ZPosition = -10;
            wheel.Layer.ZPosition = 1000;
            wheel2.Scale = 0.85f;
            wheelchair.Object.TempObject("wheel", wheel);
            wheelchair.Object.TempObject("wheel2", wheel2);
        }

        /// <summary>
        /// Scans the chair's subviews and sorts chair and stroller wheel names into up to four
        /// slots. If two subviews share a name, the later one wins. The stroller bag's centre is
        /// also set to a fixed point. All four slots are stored, even when null, and Gravity reads
        /// them back.
        /// </summary>
        public static void Wheelchair_init(ObjectView wheelchair)
        {
            ObjectView wheel = null;
            ObjectView wheel2 = null;
            ObjectView wheel3 = null;
            ObjectView wheel4 = null;
            foreach (ObjectView subview in wheelchair.Subviews)
            {
                if (subview == null)
                    continue;
                if (subview.Object.Name == "wheelchair wheel" || subview.Object.Name == "wheelchair kids wheel" || subview.Object.Name == "stroller wheel 2")
                {
                    wheel = subview;
                }
                else if (subview.Object.Name == "wheelchair wheel back" || subview.Object.Name == "wheelchair kids wheel back" || subview.Object.Name == "stroller wheel 1")
                {
                    wheel2 = subview;
                }
                else if (subview.Object.Name == "stroller wheel 3")
                {
                    wheel3 = subview;
                }
                else if (subview.Object.Name == "stroller wheel 4")
                {
                    wheel4 = subview;
                }
                else if (subview.Object.Name == "stroller bag")
                {
                    // The bag is moved only when its Y differs, and the view centre is copied from
                    // the object so that the two agree.
                    if (subview.Object.Center.Y != 156)
                    {
                        subview.Object.Center = new CCPoint(97, 156);
                        subview.Center = subview.Object.Center;
                    }
                }
            }
            // Null checks are needed because a plain chair has no stroller wheels and a chair may
            // lack either named wheel.
            if (wheel2 != null)
            {
                wheel2.Layer.ZPosition = -10;
                wheel2.Scale = 0.85f;
            }
            if (wheel != null)
                wheel.Layer.ZPosition = 1000;
            // Gravity treats a null "wheel" slot as "not set up", so a chair without a front wheel
            // reruns this setup on every tick.
            wheelchair.Object.TempObject("wheel", wheel);
            wheelchair.Object.TempObject("wheel2", wheel2);
            wheelchair.Object.TempObject("wheel3", wheel3);
            wheelchair.Object.TempObject("wheel4", wheel4);
        }

        /// <summary>
        /// Performs one physics tick for an object. Wheelchairs first lay out their rider and
        /// wheels and react to people they overlap. The object's target resting Y is then found by
        /// probing surfaces, walls and the ground point. Next the vertical velocity is either
        /// settled or increased by gravity, and friction, edge pushes and velocity are applied.
        /// Finally the view is placed and surface movement is reported to the room.
        /// </summary>
        public static void Gravity(ObjectView objectView)
        {
            var obj = objectView.Object;
            bool isWheelChair = objectView.Object.IsType("wheelchair");
            bool isStroller = objectView.Object.IsType("stroller");
            // A non-wheelchair at rest, on a fixed surface or none, only refreshes its depth and
            // skips all movement. For example, Z 3.5 gives a ZPosition of 700.
            if (isWheelChair == false && obj.Vector_x == 0 && obj.Vector_y == 0 && obj.Bool("onsurface"))
            {
                if (obj.OnSurface == null || !obj.OnSurface.Movable)
                {
                    objectView.Layer.ZPosition = (int)(obj.Z * 200); // Kids - you should learn how to move in and out of the chair...
                    return;
                }
            }
            ObjectView wheel = null;
            ObjectView wheel2 = null;
            ObjectView wheel3 = null;
            ObjectView wheel4 = null;
            ObjectView wheelchair = null;
            bool didBump = false;
            // The wheelchair branch runs even for held or moving chairs, because the early return
            // for those comes after it.
            if (isWheelChair)
            {
                wheelchair = objectView;

                bool isKids = objectView.Object.IsType("kidswheelchair");

                DHObject sitObject = wheelchair.Object.GetObjectOn("seat");

                ObjectView sitting = null;

                // The rider is the subview whose object is the one held at the "seat" position.
                foreach (ObjectView subview in wheelchair.Subviews)
                {
                    if (subview != null && subview.Object == sitObject)
                        sitting = subview;
                }
                wheel = (ObjectView)wheelchair.Object.TempObject("wheel");

                if (wheel == null)
                {
                    Wheelchair_init(wheelchair);
                    wheel = (ObjectView)wheelchair.Object.TempObject("wheel");
                }

                wheel2 = (ObjectView)wheelchair.Object.TempObject("wheel2");
                wheel3 = (ObjectView)wheelchair.Object.TempObject("wheel3");
                wheel4 = (ObjectView)wheelchair.Object.TempObject("wheel4");

                // A copy of the old state is kept so that the stroller can tell when its facing
                // flips and mirror the bag only then.
                var oldState = wheelchair.Object.State.Copy();

                if (sitting != null)
                {
                    // The rider's pose uses the seat side from the previous tick; it is recomputed
                    // below and the image is updated again at the end.
                    sitting.Object.Position_state = "sitting-" + wheelchair.Object.StringValue("seat");
                    sitting.UpdateImage();
                }

                // Facing follows the sign of the horizontal velocity: negative gives "left" and
                // positive gives "". A velocity of zero keeps the previous facing.
                if (wheelchair.Object.Vector_x < 0)
                    wheelchair.Object.State = "left";
                if (wheelchair.Object.Vector_x > 0)
                    wheelchair.Object.State = "";

                // Right-facing strollers use fixed x positions, and left-facing ones mirror them
                // about the chair width. For example, with a width of 200 facing left, seatx is
                // 125 and the first wheel sits at x 173.
                if (isStroller)
                {
                    int xRight = 75;
                    int angle = 25;
                    if (wheelchair.Object.State == "")
                    {
                        if (sitting != null)
                        {
                            sitObject.Position_state = "sitting-right";
                            sitting.Rotation = -angle;
                        }
                        wheelchair.Object.StringValue("seat", "right");
                        wheelchair.Object.ValueValue("seatx", xRight);
                        wheel.Object.Center = new CCPoint(27, 190);
                        wheel2.Object.Center = new CCPoint(60, 175);
                        wheel3.Object.Center = new CCPoint(132, 190);
                        wheel4.Object.Center = new CCPoint(156, 175);
                    }
                    else
                    {
                        if (sitting != null)
                        {
                            sitObject.Position_state = "sitting-left";
                            sitting.Rotation = angle;
                        }
                        wheelchair.Object.StringValue("seat", "left");
                        wheelchair.Object.ValueValue("seatx", wheelchair.Object.Width - xRight);
                        wheel.Object.Center = new CCPoint(wheelchair.Object.Width - 27, 190);
                        wheel2.Object.Center = new CCPoint(wheelchair.Object.Width - 60, 175);
                        wheel3.Object.Center = new CCPoint(wheelchair.Object.Width - 132, 190);
                        wheel4.Object.Center = new CCPoint(wheelchair.Object.Width - 156, 175);
                    }
                    // On a flip, every bag subview is mirrored within the bag's width and the bag
                    // is mirrored within the stroller's width. With a bag width of 80, a subview
                    // at x 10 moves to 70. Doing it twice restores the original layout, so the
                    // positions depend on flips matching state changes.
                    if (oldState != wheelchair.Object.State)
                    {
                        ObjectView bag = objectView.FindObjectViewWithName("stroller bag");
                        float width = bag.Object.Width;
                        foreach (ObjectView subview in bag.Subviews)
                        {
                            subview.Object.Center = new CCPoint(width - subview.Object.Center.X, subview.Object.Center.Y);
                            subview.Center = subview.Object.Center;
                        }
                        bag.Object.Center = new CCPoint(objectView.Object.Width - bag.Object.Center.X, bag.Object.Center.Y);
                        bag.Center = bag.Object.Center;
                    }
                }
                else if (wheelchair.Object.State.Equals(""))
                {
                    wheelchair.Object.StringValue("seat", "right");
                    wheelchair.Object.NumberValue("seatx", 99);
                    if (sitObject != null)
                    {
                        sitObject.Position_state = "sitting-right";
                        sitting.Rotation = -12;
                        if (sitting.Object.PersonType.Equals("boy") || sitting.Object.PersonType.Equals("girl"))
                        {
                            wheelchair.Object.NumberValue("seatx", (isKids ? 100 : 124));
                        }
                        if (isKids && sitting.Object.PersonType.Equals("baby"))
                        {
                            wheelchair.Object.NumberValue("seatx", 92);
                        }
                    }
                    wheel.Object.Center = new CCPoint(55, 131);
                    wheel2.Object.Center = new CCPoint(89, 102);
                }
                else
                {
                    // Facing left mirrors the seat: seatx is the chair width minus the
                    // right-facing value.
                    wheelchair.Object.StringValue("seat", "left");
                    wheelchair.Object.NumberValue("seatx", wheelchair.Object.Width - 99);
                    if (sitObject != null)
                    {
                        sitObject.Position_state = "sitting-left";
                        if (sitting.Object.PersonType.Equals("boy") || sitting.Object.PersonType.Equals("girl"))
                        {
                            wheelchair.Object.NumberValue("seatx", wheelchair.Object.Width - (isKids ? 100 : 124));
                        }
                        sitting.Rotation = 12;
                    }
                    wheel.Object.Center = new CCPoint(wheelchair.Object.Width - 55, 131);
                    wheel2.Object.Center = new CCPoint(wheelchair.Object.Width - 89, 102);
                }
                // The rider moves only horizontally, to seatx, and keeps its Y.
                if (sitting != null)
                {
                    sitting.Object.Center = new CCPoint((float)wheelchair.Object.NumberValue("seatx"), sitting.Object.Center.Y);
                    sitting.Center = sitting.Object.Center;
                    sitting.UpdateImage();
                    sitting.Layer.ZPosition = 0;
                }
                wheelchair.UpdateImage();
                // View centres are copied from the object centres computed above. The first two
                // wheels are used without a null check here, while the stroller wheels are
                // optional.
                wheel.Center = wheel.Object.Center;
                wheel2.Center = wheel2.Object.Center;
                if (wheel3 != null)
                    wheel3.Center = wheel3.Object.Center;
                if (wheel4 != null)
                    wheel4.Center = wheel4.Object.Center;
                wheel2.Scale = 0.85f;
                if (wheel4 != null)
                    wheel4.Scale = 0.85f;
                wheel2.Layer.ZPosition = -10;
                if (wheel4 != null)
                    wheel4.Layer.ZPosition = -10;
                wheel.Layer.ZPosition = 1000;
                if (wheel3 != null)
                    wheel3.Layer.ZPosition = 1000;
                // Bumping considers only other views in the same parent that overlap the chair's
                // frame and are people taller than 100 that are neither pets nor babies.
                foreach (ObjectView subview in objectView.superview.Subviews)
                {
                    if (subview != objectView && subview.Object.Height > 100 && subview.Object.IsType("person") && !subview.Object.IsType("pet") && !subview.Object.PersonType.Equals("baby") && CGRect.IntersectsRect(subview.Frame, objectView.Frame))
                    {
                        // These depths are bottom edges. The chair counts as level with the person
                        // when its bottom is less than 80 below and less than "depth" (27 when
                        // unset) above the person's bottom. For a person bottom of 500, a chair
                        // bottom of 540 qualifies, but 470 does not, because 30 is not below 27.
                        float objectDepth = objectView.Frame.origin.Y + (objectView.Frame.size.Height);
                        float otherDepth = subview.Frame.origin.Y + (subview.Frame.size.Height);
                        int depth = (int)(subview.Object.NumberValue("depth"));
                        int minBump = 80;
                        if (depth == 0) depth = 27;
                        if (objectDepth - otherDepth < minBump && otherDepth - objectDepth < depth)
                        {
                            // Facing right with the chair's left edge past the person's middle,
                            // the rules run in order. A fixed person reverses a leftward chair at
                            // half speed, so -10 becomes 5. A person outpacing the chair sets the
                            // chair to 1.5 times their speed and marks a bump, so 4 against 2
                            // gives 6. A still-leftward chair is blended 4:1 toward the person, so
                            // -10 against 5 gives -7.
                            if (wheelchair.Object.State.Equals("") && objectView.Frame.origin.X > subview.Frame.origin.X + subview.Frame.size.Width / 2.0)
                            {
                                if (!subview.Object.Movable && obj.Vector_x < 0)
                                {
                                    obj.Vector_x = -0.5f * obj.Vector_x;
                                }
                                if (subview.Object.Vector_x >= 0 && obj.Vector_x >= 0 && obj.Vector_x < (subview.Object.Vector_x * 0.9))
                                {
                                    obj.Vector_x = subview.Object.Vector_x * 1.5f;
                                    didBump = true;
                                }
                                if (subview.Object.Vector_x >= 0 && obj.Vector_x < 0)
                                {
                                    obj.Vector_x = (4 * obj.Vector_x + subview.Object.Vector_x) / 5.0f;
                                }
                            }
                            // This is the mirror case for a left-facing chair whose middle is left
                            // of the person, with the signs reversed and the fixed-person reversal
                            // checked last.
                            if (wheelchair.Object.State.Equals("left") && objectView.Frame.origin.X + objectView.Frame.size.Width / 2.0 < subview.Frame.origin.X)
                            {
                                if (subview.Object.Vector_x <= 0 && obj.Vector_x <= 0 && obj.Vector_x > (subview.Object.Vector_x * 0.9))
                                {
                                    obj.Vector_x = subview.Object.Vector_x * 1.5f;
                                    didBump = true;
                                }
                                if (subview.Object.Vector_x <= 0 && obj.Vector_x > 0)
                                    obj.Vector_x = (4 * obj.Vector_x + subview.Object.Vector_x) / 5.0f;
                                if (!subview.Object.Movable && obj.Vector_x > 0)
                                {
                                    obj.Vector_x = -0.5f * obj.Vector_x;
                                }
                            }
                        }
                    }
                }
            }
            // Moving, held and hidden objects stop here, after any wheelchair layout has already
            // been applied.
            if (obj.Moving || obj.held || obj.Hidden)
                return;
            // dt scales per-tick factors. An interval equal to the constant gives a dt of 1, and
            // one twice as long gives 2, so a 0.95 decay becomes 0.95².
            double dt = Animator.Interval() / 0.01666666753590107; // this allows for a metric of what 1 tick means
            if (isWheelChair)
            {
                if (isStroller)
                {
                    // Stroller wheels turn 3 degrees per unit of x and chair wheels 1 degree. For
                    // example, x 250 gives a stroller rotation of 750 % 360 = 30.
                    int rotate = (int)wheelchair.Center.X * 3 % 360;
                    wheel.Rotation = rotate;
                    wheel2.Rotation = rotate;
                    wheel3.Rotation = rotate;
                    wheel4.Rotation = rotate;
                }
                else
                {
                    wheel.Rotation = (int)wheelchair.Center.X % 360;
                    wheel2.Rotation = (int)wheelchair.Center.X % 360;
                }
            }
            // MoveToSurface is used as a probe for the resting Y. prevCenter keeps the real
            // position, which is restored before velocity is applied. Wheelchairs probe from a
            // centre 30 units smaller in Y and then add the 30 back.
            CCPoint prevCenter = obj.Center;
            if (isWheelChair)
                obj.Center = new CCPoint(obj.Center.X, obj.Center.Y - 30);
            var objOnSurface = obj.MoveToSurface();

            if (isWheelChair)
                obj.Center = new CCPoint(obj.Center.X, obj.Center.Y + 30);
            // newY is the target resting Y for this tick; later steps may replace it with a wall
            // or ground value.
            float newY = obj.Center.Y;
            float ground = (float)obj.NumberValue("ground_point");
            // Returning here leaves both velocities untouched, so the product stays where it was
            // until something else moves it.
            if (newY < prevCenter.Y && obj.BoolValue("onsurface") && obj.IsType("product"))
            {
                // Halt at top of surface
                obj.Center = prevCenter;
                return;
            }
            float scale = 1;
            // An airborne object whose Z is below wallZ + 2 is snapped onto the wall surface and
            // placed at Z wallZ + 2. For example, wallZ 400 and Z 390 give Z 402 and a ZPosition
            // of 80400, with the target 3 units past the snapped Y.
            int wallZ = objectView.RoomView.GetWallZatPoint(objectView.Center);
            if (!obj.BoolValue("onsurface") && wallZ != 0)
            {
                if (obj.Z < wallZ + 2)
                {
                    if (isWheelChair)
                        obj.Center = new CCPoint(obj.Center.X, obj.Center.Y - 30);
                    obj.MoveToSurface(wallZ);
                    if (isWheelChair)
                        obj.Center = new CCPoint(obj.Center.X, obj.Center.Y + 30);
                    newY = obj.Center.Y + 3;
                    obj.Z = wallZ + 2;
                    objectView.Layer.ZPosition = (int)(obj.Z * 200);
                }
            }
            // The scale is interpolated linearly from the surface's top edge to its bottom by Z.
            // With a centre Y of 500 and a height of 200, the top is 400; with a top scale of 0.6,
            // a bottom scale of 1.0 and Z 450, the scale is 0.6 + 0.25 × 0.4 = 0.7. A top scale of
            // 0 leaves the scale at 1.
            if (objOnSurface != null && objOnSurface.NumberValue("perspective_scale_top") != 0)
            {
                float topScale = (float)objOnSurface.NumberValue("perspective_scale_top");
                float botScale = (float)objOnSurface.NumberValue("perspective_scale_bottom");
                float top = objOnSurface.Center.Y - (objOnSurface.Height / 2.0f);
                scale = topScale + ((obj.Z - top) / objOnSurface.Height) * (botScale - topScale);
            }
            objectView.Scale = scale;
            obj.NumberValue("scale", scale);
            // Without a surface, a positive ground point larger than the target replaces it and
            // becomes the depth too.
            if (objOnSurface == null && ground > 0 && ground > newY)
            { // ground point
                newY = ground;
                obj.Z = newY;
            }
            // On a movable surface the object is kept one depth unit in front of it.
            if (objOnSurface != null && objOnSurface.Movable)
            {
                obj.Z = objOnSurface.Z + 1;
            }
            // Horizontal drag applies on every tick before any contact friction: 2 becomes 1.9 at
            // a dt of 1. Speeds below 0.1 in either direction snap to zero.
            obj.Center = prevCenter;
            obj.Vector_x = (float)(obj.Vector_x * Math.Pow(0.95, dt));
            if (obj.Vector_x < 0.1 && obj.Vector_x > -0.1)
                obj.Vector_x = 0;
            // A slow fall of 0 to 2 that would end within 2 units above the target is stopped and
            // snapped onto it, which avoids tiny hops.
            if (obj.Vector_y >= 0 && obj.Vector_y < 2 && obj.Center.Y + obj.Vector_y < newY && obj.Center.Y + obj.Vector_y > newY - 2)
            {
                obj.Vector_y = 0;
                obj.Center = new CCPoint(obj.Center.X, newY);
            }
            // The object would reach or pass the target, so it either bounces or lands; otherwise
            // the gravity branch below runs.
            if (obj.Center.Y + obj.Vector_y >= newY)
            {
                // A bounce needs a bouncy surface and a fall faster than 13. The speed is
                // reflected by the dampen value, defaulting to 0.9, so 20 becomes -18. The
                // horizontal speed is reset to a random value from -5 to 4. Pitch ranges from 0.85
                // to 0.895, and gain is the new speed divided by 50.
                if (objOnSurface != null && objOnSurface.BoolValue("bouncy") && obj.Vector_y > 13)
                {
                    float dampen = (float)objOnSurface.NumberValue("bounce_dampen");
                    if (dampen == 0)
                        dampen = 0.9f;
                    obj.Vector_y = -obj.Vector_y * dampen;
                    obj.Vector_x = Utils.arc4random() % 10 - 5;
                    var sound = objectView.RoomView.PlaySoundMustFinish("boing", false);
                    sound.Gain = (float)Math.Sqrt(obj.Vector_squared) / 50.0f;
                    sound.Pitch = 0.85f + (Utils.arc4random() % 10) / 200.0f;
                    // Placing interactions are found by reflection: the action name with its first
                    // letter upper-cased must match a public static method on Interactions that
                    // takes the object view and the surface view. Names with no such method are
                    // skipped.
                    foreach (var interaction in objOnSurface.Interactions)
                    {
                        if (interaction.Placing)
                        {
                            var m = typeof(Interactions).GetMethod(interaction.Action.Substring(0, 1).ToUpper() + interaction.Action.Substring(1));
                            if (m != null)
                                m.Invoke(null, new object[] { objectView, objectView.RoomView.FindObjectView(objOnSurface) });
                        }
                    }
                    objectView.Object.OnSurface = objOnSurface;
                }
                else
                {
                    obj.Center = new CCPoint(obj.Center.X, newY);
                    obj.Vector_y = 0;
                    // The landing actions run only on the tick that changes onsurface from false
                    // to true.
                    if (obj.BoolValue("onsurface") == false)
                    { // Just landed
                        if (obj.StringValue("dropsound") != null && Math.Abs(obj.Vector_y) > 5)
                            objectView.PlayDropSound();
                        obj.BoolValue("onsurface", true);
                        if (objOnSurface != null)
                        {
                            foreach (var interaction in objOnSurface.Interactions)
                            {
                                if (interaction.Placing)
                                {
                                    var m = typeof(Interactions).GetMethod(interaction.Action.Substring(0, 1).ToUpper() + interaction.Action.Substring(1));
                                    if (m != null)
                                    {
                                        // The method's result is unboxed as bool. If it returns
                                        // true and the object has since become held, the landing
                                        // is undone and surface movement is reported.
                                        var o = m.Invoke(null, new object[] { objectView, objectView.RoomView.FindObjectView(objOnSurface) });
                                        if ((bool)o == true && objectView.Object.held)
                                        {
                                            if (obj.Surface)
                                                obj.Room.SurfaceMoved(obj);
                                            obj.BoolValue("onsurface", false);
                                            return;
                                        }
                                    }
                                }
                            }
                            objectView.Object.OnSurface = objOnSurface;
                        }
                        else
                        {
                            objectView.Object.OnSurface = null;
                        }
                    }
                }
                // Contact friction is 0.8, or 0.98 for wheelchairs, and a nonzero "friction" value
                // overrides both. With drag, 10 at a dt of 1 becomes 10 × 0.95 × 0.8 = 7.6.
                float slide;
                if (wheelchair == null)
                    slide = 0.8f;
                else
                    slide = 0.98f;
                if (obj.NumberValue("friction") != 0)
                    slide = (float)obj.NumberValue("friction");
                obj.Vector_x = (float)(obj.Vector_x * Math.Pow(slide, dt));
            }
            else
            {
                // In the air, 1.3^dt is added to the downward speed: 1.3 at a dt of 1, or 1.69 at
                // a dt of 2. The surface link is cleared.
                obj.Vector_y += (float)(Math.Pow(1.3f, dt));
                obj.BoolValue("onsurface", false);
                objectView.Object.OnSurface = null;
            }
            // Past the right edge, a right-moving object that was pushed by a person moves to the
            // room reported to the right: its view slides out over one second and fades, and it
            // enters at x = its width. Otherwise a centre more than 1 past the width is pushed
            // back by 3 each tick.
            if (obj.Center.X + obj.Width / 2 > obj.Room.Width)
            {
                if (didBump && obj.Vector_x > 0 && DHHouse.SharedDHHouse().GetRoomAlongRightUp(obj.Room, (int)(obj.Room.Width / 1024), 0) != null)
                {
                    objectView.UserInteractionEnabled = false;
                    Animator.SharedAnimator.StopAnimating(objectView);
                    DHView.Animate(1, 0, UIViewAnimationOption.CurveEaseInOut, () =>
                    {
                        objectView.Center = new CCPoint(obj.Room.Width + obj.Width / 2, objectView.Center.Y);
                        objectView.Alpha = 0;
                    }, (bool f) => { objectView.RemoveFromSuperview(); });
                    obj.Room.MoveObjectToRoom(obj, DHHouse.SharedDHHouse().GetRoomAlongRightUp(obj.Room, (int)(obj.Room.Width / 1024), 0));
                    obj.Center = new CCPoint(obj.Width, obj.Center.Y);
                    return;
                }
                else if (obj.Center.X > obj.Room.Width + 1)
                {
                    obj.Vector_x -= 3;
                }
            }
            // This mirrors the right edge. The view slides off to the left, and the object enters
            // the other room at its width minus its own width.
            if (obj.Center.X < obj.Width / 2)
            {
                if (didBump && obj.Vector_x < 0 && DHHouse.SharedDHHouse().GetRoomAlongRightUp(obj.Room, -1, 0) != null)
                {
                    objectView.UserInteractionEnabled = false;
                    Animator.SharedAnimator.StopAnimating(objectView);
                    DHView.Animate(1, 0, UIViewAnimationOption.CurveEaseInOut, () =>
                    {
                        objectView.Center = new CCPoint(-obj.Width / 2, objectView.Center.Y);
                        objectView.Alpha = 0;
                    }, (bool f) => { objectView.RemoveFromSuperview(); });
                    obj.Room.MoveObjectToRoom(obj, DHHouse.SharedDHHouse().GetRoomAlongRightUp(obj.Room, -1, 0));
                    obj.Center = new CCPoint(obj.Room.Width - obj.Width, obj.Center.Y);
                    return;
                }
                else if (obj.Center.X < 1)
                {
                    obj.Vector_x += 3; // Sometimes the ball rolls away into the wall
                }
            }
            // Below the room's height, the object is pushed upward by 2 each tick until it comes
            // back.
            if (obj.Center.Y > obj.Room.Height)
            {
                obj.Vector_y -= 2;
            }

            // Facing is set by the sign of ScaleX. A velocity of zero keeps the current facing.
            if (obj.BoolValue("face_movement"))
            {
                if (obj.Vector_x < 0)
                {
                    ((CCNode)objectView).ScaleX = -Math.Abs(((CCNode)objectView).ScaleX);
                }
                else if (obj.Vector_x != 0)
                {
                    ((CCNode)objectView).ScaleX = Math.Abs(((CCNode)objectView).ScaleX);
                }
            }

            var startX = obj.Center.X;

            // Position advances by velocity × dt, and an X that comes out NaN is replaced by the
            // previous X.
            obj.Center = new CCPoint((float)(obj.Center.X + obj.Vector_x * dt), (float)(obj.Center.Y + obj.Vector_y * dt));

            if (float.IsNaN(obj.Center.X))
            {
                obj.Center = new CCPoint(startX, obj.Center.Y);
            }


            // At rest, the centre snaps to whole units, with .5 added for odd sizes so that the
            // edges fall on whole units. A width of 31 at 100.7 becomes 100.5, with edges at 85
            // and 116.
            if (obj.Vector_squared == 0)
            {
                float XX = 0;
                float YY = 0;
                if ((int)obj.Width % 2 == 1)
                    XX = 0.5f;
                if ((int)obj.Height % 2 == 1)
                    YY = 0.5f;
                obj.Center = new CCPoint((float)Math.Floor(obj.Center.X) + XX, (float)Math.Floor(obj.Center.Y) + YY);
            }

            // Depth ordering is left alone while the object, or anything it holds, is being moved,
            // so a dragged stack keeps its drag ordering.
            bool isMoving = obj.Moving;
            if (!isMoving)
            {
                var heldList = obj.AllHeldObjects();
                foreach (DHObject item in heldList)
                {
                    if (item.Moving)
                        isMoving = true;
                }
            }
            if (!isMoving)
                objectView.Layer.ZPosition = (int)(obj.Z * 200);
            // The view sits "yoffset" away from the physics centre, so the model position and the
            // drawn position can differ.
            objectView.Center = new CCPoint(obj.Center.X, obj.Center.Y + obj.Value("yoffset"));
            // Any change in position is reported for the object itself, unless it is being moved,
            // and for surfaces held in either hand.
            if (!Equals(prevCenter, obj.Center))
            {
                if (!isMoving && obj.Surface)
                    obj.Room.SurfaceMoved(obj);
                var b = obj.GetObjectOn("lefthand");
                if (b != null && b.Surface)
                    obj.Room.SurfaceMoved(b);
                var c = obj.GetObjectOn("righthand");
                if (c != null && c.Surface)
                    obj.Room.SurfaceMoved(c);
            }
        }



        /// <summary>
        /// Makes the named blanket a subview, holds it at "blanketholder" unless it is already
        /// held, and right-aligns it while centring it vertically. The anchor change and the
        /// half-height shift happen together on each call, so calling this twice shifts the view
        /// twice.
        /// </summary>
        public static void Blanket_init_purple(ObjectView view)
        {
            ObjectView purple = view.RoomView.FindObjectViewWithName("blanket purple");
            if (purple == null)
                return;
            if (!purple.Object.held)
                view.Object.HoldOn(purple.Object  , "blanketholder");
            view.AddSubview(purple);
            purple.Center = new CCPoint((view.Bounds.size.Width - purple.Frame.size.Width/2),
                                        (view.Bounds.size.Height / 2));
            view.Layer.AnchorPoint = new CCPoint(0.5f,1);
            view.Center = new CCPoint(view.Center.X,view.Center.Y + view.Bounds.size.Height/2f);
        }

        /// <summary>
        /// Does the same as the purple setup, for the blue blanket.
        /// </summary>
        public static void Blanket_init_blue(ObjectView view)
        {
            ObjectView blue = view.RoomView.FindObjectViewWithName("blanket blue");
            if (blue == null)
                return;
            if (!blue.Object.held)
                view.Object.HoldOn(blue.Object, "blanketholder");
            view.AddSubview(blue);
            blue.Center = new CCPoint((view.Bounds.size.Width - blue.Frame.size.Width / 2),
                                        (view.Bounds.size.Height / 2));
            view.Layer.AnchorPoint = new CCPoint(0.5f, 1);
            view.Center = new CCPoint(view.Center.X, view.Center.Y + view.Bounds.size.Height / 2f);
        }

        /// <summary>
        /// Sets the blanket to "full" when a still, sleeping person with no vertical speed is found
        /// at exactly Z 585 or 586, and to "" otherwise. The view is squashed to 0.8 in height when
        /// only the 586 case is found. The mask is rebuilt only when the state changes.
        /// </summary>
        public static void Blanket_top_bunk(ObjectView view)
        {
            if (view.Subviews.Count == 0)
                return;
            ObjectView blanket = (ObjectView)view.Subviews[0];
            if (blanket == null)
                return;
            bool topBunk = false;
            bool bottomBunk = false;
            foreach (var obj in blanket.Object.Room.Objects)
            {
                if (obj.IsType("person") && !obj.Moving && obj.Position_state.Equals("sleep") && obj.Vector_y == 0)
                {
                    if (obj.Z == 585)
                        topBunk = true;
                    else if (obj.Z == 586)
                        bottomBunk = true;
                }
            }
            // The old state is copied as a string so that the comparison below is made against a
            // value taken before the state is reassigned.
            string oldState = blanket.Object.State.ToString();

            if (!topBunk && !bottomBunk)
                blanket.Object.State = "";
            else
                blanket.Object.State = "full";

            if (bottomBunk && !topBunk)
            {
                ((CCNode)view).ScaleY = 0.8f;
            }
            else
                ((CCNode)view).ScaleY = 1;

            // The vertical scale above is applied every tick, but the image and mask work below
            // runs only on a state change.
            if (oldState.Equals(blanket.Object.State))
                return;

            blanket.UpdateImage();

            // The mask layer is sized to the blanket's current image and fills the view from its
            // origin.
            view.Object.StringValue("mask", blanket.Object.CurrentImageFile());
            var image = DHImage.ImageNamed(blanket.Object.CurrentImageFile(), false, false, false);
            DHLayer mask = new DHLayer();
            mask.Frame = CGRect.Make(0, 0, image.Size.Width, image.Size.Height);
            mask.Contents = image;
            view.Layer.Mask = mask;
        }



        /// <summary>
        /// Each call adds "heating" to "heat" and then resets "heating" to -1.5, so heat falls by
        /// 1.5 per tick unless something adds more. For example, 100 with 5 added becomes 105, then
        /// 103.5 on the next tick. Heat is clamped to the range 0 to 300.
        /// </summary>
        public static void Cook(ObjectView view)
        {
            float newHeatValue = (float)view.Object.NumberValue("heat");
            float oldHeat = newHeatValue;
            if (newHeatValue > 0)
            {
                var cooksound = view.Object.StringValue("cooksound");
                if (cooksound != null)
                {
                    // The background sound starts only when none is playing or a different file is
                    // playing, so it is not restarted every tick.
                    if (view.BackgroundSound == null || !view.BackgroundSound.SoundFile.IsEqualToString(cooksound))
                        view.PlayBackgroundSound(cooksound).Volume = 0.1f;
                }
                // Setting oldHeat to -1 forces the heat to be written whenever it started
                // positive. A heat that is 0 and stays 0 is not rewritten.
                oldHeat = -1;
            }
            newHeatValue += (float)view.Object.NumberValue("heating");
            view.Object.NumberValue("heating", -1.5);
            if (newHeatValue > 300)
                newHeatValue = 300;
            if (newHeatValue < 0)
                newHeatValue = 0;
            if (newHeatValue != oldHeat)
                view.Object.NumberValue("heat", newHeatValue);
            if (view.BackgroundSound != null)
            {
                // Volume follows heat, so 150 gives 0.5. It is muted when the holder has the same
                // cook sound, so only one copy is heard.
                view.BackgroundSound.Volume = newHeatValue / 300.0f;
                if (view.Object.held)
                {
                    if (view.Object.held_by.StringValue("cooksound") != null
                        && view.Object.held_by.StringValue("cooksound").IsEqualToString(view.Object.StringValue("cooksound")))
                        view.BackgroundSound.Volume = 0;
                }
            }
        }
    }
}
