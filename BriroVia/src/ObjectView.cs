/*
 * Displays one DHObject (a room item) with CocosSharp sprites, keeps the view's image, bounds and
 * position in step with the object's state, and carries the item through touch: pick-up
 * (StartMoving), dropping onto surfaces (PutDownAtMinZ), being held in a named part of another
 * object (Hold/Drop), trying on and wearing clothes, sitting, and overlap-driven interactions
 * (DoInteractions). DrawRect loads the body, clothes and overlay images, possibly lazily through
 * ImageLoaded/ClothesLoaded callbacks. On its first run it also builds child ObjectViews for held
 * objects and starts their animators. Much behaviour is dispatched by reflection: a string from
 * the object's data has its first letter upper-cased and is looked up as a static method on
 * Holders or Interactions. While an original view is hidden, a ghost copy at room level stands in
 * for it, linked through Ghost/GhostOf. Sound, video and view changes are sent through MPCHandler
 * when this device is the room server.
 */
using System;
using CocosSharp;
using Microsoft.Xna.Framework;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;
using System.Reflection;
using Box2D.Dynamics;
using System.Linq;
using Claunia.PropertyList;
using XnaColor = Microsoft.Xna.Framework.Color;



namespace BriroVia
{
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers=true)]
	public class ObjectView : DHView, IDisposable
	{
		/// <summary>
		/// Cached player for sounds that may overlap (up to 10 voices). PlaySound fills either this
		/// or finishingSound, never both, and ChangeSound disposes both so the next play loads the
		/// new file.
		/// </summary>
		FISound sound = null;
		/// <summary>
		/// Cached single-voice player used instead of sound when the object has sound_must_finish;
		/// PlaySound does not restart it while it is still playing.
		/// </summary>
		FISound finishingSound = null;

		/// <summary>
		/// Set at the end of the first full DrawRect. Later DrawRect calls reload images but then
		/// return early, so held-object child views, animators and ghost views are built only once
		/// until ForceRedraw clears this flag.
		/// </summary>
		bool Drawn_once = false;
		/// <summary>
		/// Per-view flag read by initialiseAnimators, so the object's named animation action runs
		/// only once per view; Reinit clears it to allow a rerun.
		/// </summary>
		bool Anims_initialised = false;
		bool disposed = false;
		/// <summary>
		/// Image file names last applied by UpdateImage. They are compared there to skip redundant
		/// work, and DrawRect and IsTransparentAtXAndY load images from them, so they must be set
		/// before either runs.
		/// </summary>
		string CurrentImage = null;
		string CurrentOverlayImage = null;

		public bool MPClocalDrag { get; set; }

		public bool MPCisLocalTouch { get; set; }

		/// <summary>
		/// The model this view renders. MyObject, getObject and GetObject all return this same
		/// reference.
		/// </summary>
		public DHObject Object;
		public DHObject MyObject { get { return Object; } }
		public DHObject getObject() { return Object; }
		public DHObject GetObject { get { return Object; } }

		/// <summary>
		/// Created in DrawRect when the object has an overlay image; drawn with ZOrder 200000 so it
		/// sits above the main sprite, which uses ZOrder -1.
		/// </summary>
		public CCSprite Overlaysprite { get; private set; }
		

		/// <summary>
		/// Walks up the superview chain and returns the first RoomView found, or null when the view
		/// is not attached under a room. Many methods dereference it without a check, so they need
		/// the view to be in a room.
		/// </summary>
		public RoomView RoomView
		{
			get
			{
				DHView parent = this;
				while (parent != null)
				{
					if (parent is RoomView) return parent as RoomView;
					parent = parent.superview;
				}
                return null;
			}
		}

		


		/// <summary>
		/// Changing the anchor of the node would shift where the image is drawn, so both sprites
		/// are offset to compensate. For bounds 100x50 and anchor (0,0) the sprites move to
		/// (50,25); for anchor (0.5,0.5) the offset is (0,0).
		/// </summary>
		public override CCPoint AnchorPoint {
			set {
				CCPoint anchor = new CCPoint((0.5f - value.X) * Bounds.size.Width, (0.5f - value.Y) * Bounds.size.Height);
				if (Sprite != null)
				{
					Sprite.Position = anchor;
				}
				if (Overlaysprite != null)
				{
					Overlaysprite.Position = anchor;
				}
				base.AnchorPoint = value;
			}
		}

		string SoundFile;
		bool[] TransparencyData = null;
		int ObjectSyncVal;

		DHImage LazyImage;
		DHImage clothesImage;
		DHImage ObjectImage;
		public AVAudioPlayer BackgroundSound { get; private set; }
		string BackgroundSoundFile = null;
		float muteLevel = 0;

		bool HasClothes = false;
		bool PersonRendered = false;
		CCRenderTexture rt;

		/// <summary>
		/// Scales the background player's volume by (1 - level). The setter first divides out the
		/// previous mute factor, then applies the new one: volume 0.4 at level 0.5 becomes 0.8
		/// unmuted, then 0.2 at level 0.75. With no background player the new level is not stored
		/// at all.
		/// </summary>
		public float MuteLevel
		{
			get
			{
				return muteLevel;
			}
			set
			{
				if (BackgroundSound == null) return;

				var volume = BackgroundSound.Volume;
				// Skipping the division when muteLevel is 1 avoids dividing by zero; at that level
				// the volume is already 0 anyway.
				if (volume > 0 && muteLevel < 1)
				{
					volume /= (1 - muteLevel);
				}
				muteLevel = value;
				volume *= 1 - muteLevel;
				BackgroundSound.Volume = volume;

			}
		}

		/// <summary>
		/// The interaction currently running between this view and _interactingWith; both are set
		/// together by InteractingWithInteraction.
		/// </summary>
		public DHInteraction InteractingWithAction { get; set; }
		protected ObjectView _interactingWith = null;


		/// <summary>
		/// Assigning routes through InteractingWithInteraction with a null action, so setting any
		/// different view (including null) first stops the running interaction and calls its
		/// "_stop" handler.
		/// </summary>
		public ObjectView InteractingWith
		{
			set
			{
				InteractingWithInteraction(value, null);
			}

			get
			{
				return _interactingWith;
			}
		}


		/// <summary>
		/// True for views built for the fetcher panel. It changes image choice in UpdateImage, lazy
		/// loading and animation start in DrawRect, and makes IsTransparentAtXAndY report opaque.
		/// RemoveFromSuperview and StartMoving clear it.
		/// </summary>
		public bool ForFetcher { get; private set; }

		public CCPoint FetcherPoint { get; set; }

		public float FetcherScale { get; set; }

		public ObjectView Ghost { get; set; }

		public ObjectView GhostOf { get; set; }

		public bool Animating { get; set; }

		public bool AwaitingPlacing { get; set; }


        public bool InteractionsDisabled { get; set; }

		public bool InteractingWithFrameLock { get; set; }

		/// <summary>
		/// Physics body attached elsewhere. While it is set, PutDownAtMinZ does nothing, ghosts
		/// skip Hold forwarding for that view and CreateHoldingGhostViews skips it; Dispose
		/// destroys the body in its world.
		/// </summary>
		public b2Body B2Body { get; set; }

        public bool AnimationsDisabled { get; set; }

        /// <summary>
        /// Clothes being previewed but not yet worn, keyed by the garment's clothes "type".
        /// DrawRect merges these into the worn set when it loads images eagerly, and Wear clears
        /// them.
        /// </summary>
        public NSDictionary TryWearing { get; private set; }



		#region object importing

		/// <summary>
		/// Convenience overloads; all construction happens in the three-argument constructor.
		/// </summary>
		public ObjectView(DHObject ob):this(ob, false, null)
		{
			
		}

		public ObjectView(DHObject ob, bool fetcher):this(ob, fetcher, null)
		{

		}


        /// <summary>
        /// Sizes the view to the object's width and height and builds its Uuid. Fetcher views leave
        /// Uuid unset and set MPCignore. A suffix is appended with "+", so object uuid "abc" with
        /// suffix "ghost" gives "abc+ghost". The "mirror" suffix also turns animations off, which
        /// FindObjectViewWithName relies on to skip those copies.
        /// </summary>
        public ObjectView(DHObject ob, bool fetcher, string uuidsuffix)
		{
			CGRect temp = CGRect.Make(0, 0, ob.Width, ob.Height);

			Frame = temp;
            if (!fetcher && uuidsuffix == null) Uuid = ob.uuid;
            if (!fetcher && uuidsuffix != null) Uuid = ob.uuid + "+" + uuidsuffix;
            if(uuidsuffix?.IsEqualToString("mirror") == true)
            {
                AnimationsDisabled = true;
            }
            B2Body = null;
			CurrentImage = null;
			GhostOf = null;
			Ghost = null;
			Object = ob;
			Drawn_once = false;
			Anims_initialised = false;
			ForFetcher = fetcher;
            MPCignore = fetcher;
            ObjectSyncVal = ob.ObjectSyncVal; 

            // Rotation is taken from the model before UpdateImage so the first sizing uses the
            // object's orientation.
            Rotation = ob.Rotation;

			// Picks the image file and sets bounds; the actual sprite is only built later in
			// DrawRect.
			UpdateImage();

			// Turns touch off for objects a tap could do nothing with: not movable, no sound, not
			// a door, and no video, action or seat values.
			if(!Object.Movable && Object.SoundFile == null && !Object.door && Object.StringValue("video") == null && Object.StringValue("action") == null && Object.String("seat") == null)
			{
				UserInteractionEnabled = false;
			}
			TransparencyData = null;

            TryWearing = new NSDictionary();
            
            // Keeps a private copy of the sound name; ChangeSound compares against it to ignore
            // repeated requests for the same sound.
            SoundFile = Object.SoundFile?.Copy();
            

            Layer.ZPosition = 0;
		}

		/// <summary>
		/// Rotates the view like a pendulum about the bottom-middle of the object's rect so it
		/// points at the touch. The angle is -atan(dx/dy) plus angle_offset, so a touch straight
		/// along +y gives 0 and one at dx=50, dy=50 gives -pi/4. The stored angle and a clamped
		/// angular velocity are written back to the object for later swinging.
		/// </summary>
		public void SwingToPoint(CCPoint touch)
		{
			CCPoint middleBottom = new CCPoint(CGRect.GetMidX(Object.Rect), CGRect.GetMinY(Object.Rect));
			double x = touch.X - middleBottom.X;
			double y = touch.Y - middleBottom.Y;
			// A zero dy would divide by zero; a tiny value instead makes atan approach plus or
			// minus pi/2, a sideways swing.
			if (y == 0)
			{
				y = 0.00001;
			}
			x = x / y;
			double angle = -Math.Atan(x) + Object.NumberValue("angle_offset");
			// atan only covers -pi/2..pi/2, so touches on the other side of the pivot need pi
			// added to reach the opposite half-plane.
			if (y < 0)
			{
				angle += Math.PI;
			}
			double prevangle = Object.NumberValue("angle");
			Object.NumberValue("angle", angle);

			// The change since the last stored angle is limited to 0.12 radians per call, so a
			// jump from 0 to 1 radian stores 0.12 as the angular velocity.
			double angularv = angle - prevangle;
			double maxv = 0.12;
			if (angularv > maxv)
			{
				angularv = maxv;
			}
			if (angularv < -maxv)
			{
				angularv = -maxv;
			}
			Object.NumberValue("angular_velocity", angularv);
			Rotation = (float)(angle * 180 / Math.PI);

			// The view's centre is placed half a height below the object's centre; this matches
			// the pivot used above.
			Center = new CCPoint(Object.Center.X, Object.Center.Y - CGRect.GetHeight(Object.Rect) / 2);

		}


		/// <summary>
		/// Sets the anchor on the hinge side and moves Center onto that edge so the image stays
		/// where it was, then tilts the view in 3D when the object is open. The unmatched hinge
		/// value (including none) is treated as a left hinge.
		/// </summary>
		public void DoCocosDoorTransform()
		{
			AnchorPoint = new CCPoint(0, 0);
			float angle = (float)Object.NumberValue("door_angle");
			// A door_angle of 0 means unset; 120 degrees is used instead.
			if (angle == 0) angle = 120;
			if (Object.StringValue("hinge").IsEqualToString("top"))
			{
				AnchorPoint = new CCPoint(0.5f, 0f);
				Center = new CCPoint(Object.Center.X, Object.Center.Y - Object.Height / 2);
				if (Object.Open)
				{

					// The top-hinge case changes the camera position rather than a rotation angle,
					// and it leaves the camera as it is when the door is closed.
					Camera.CenterInWorldspace = new CCPoint3(0, -1f, 1f);
				}
			}
			else if (Object.StringValue("hinge").IsEqualToString("right"))
			{
				AnchorPoint = new CCPoint(1, 0.5f);
				Center = new CCPoint(Object.Center.X + Object.Width / 2, Object.Center.Y);
				if (Object.Open)
				{
					// The right hinge rotates by the negative angle and the left hinge by the
					// positive one, so both doors swing towards the viewer from their own side.
					Rotate3DangleX = -angle;
				}
				else
				{
					Rotate3DangleX = 0;
				}
			}
			else if (Object.StringValue("hinge").IsEqualToString("bottom"))
			{
				AnchorPoint = new CCPoint(0.5f, 1f);
				Center = new CCPoint(Object.Center.X, Object.Center.Y + Object.Height / 2);
				if (Object.Open)
				{
					Rotate3DangleY = angle;
				}
				else
				{
					Rotate3DangleY = 0;
				}
			}
			else
			{
				AnchorPoint = new CCPoint(0, 0.5f);
				Center = new CCPoint(Object.Center.X - Object.Width / 2, Object.Center.Y);
				if (Object.Open)
				{
					Rotate3DangleX = angle;
				}
				else
				{
					Rotate3DangleX = 0;
				}
			}

		}

        /// <summary>
        /// Returns a view to a visible, touchable, freshly scheduled state. Clearing
        /// Anims_initialised lets the next initialiseAnimators run the object's animation action
        /// again.
        /// </summary>
        public void Reinit()
        {
            Utils.Log("Resetting " + Object.Name);
            Anims_initialised = false;
            Alpha = 1;
            Hidden = false;
            UserInteractionEnabled = true;
            Object.PurgeStoredViews();
            Schedule(Tick);
        }

		#endregion

		#region updating/animations

		/// <summary>
		/// Plays through the room view's must-finish player so the drop sound is not cut off; needs
		/// the view to be in a room.
		/// </summary>
		public void PlayDropSound()
		{
			if(Object.StringValue("dropsound") != null)
			{
				RoomView.PlaySoundMustFinish(Object.StringValue("dropsound"));
			}
		}

		public void PutDown()
		{
            PutDownAtMinZ(0);
		}


        /// <summary>
        /// Drops the object at its current position onto the nearest surface whose depth is at
        /// least min_z, retrying higher up until a placing interaction accepts it. Objects over the
        /// fetcher are handed to the fetcher instead, and objects with a physics body are left
        /// alone. min_z can be raised so a dropped thing lands in front of what it overlaps.
        /// </summary>
        public void PutDownAtMinZ(float min_z)
        {
			ObjectView thingview = this;
			DHObject thing = Object;
			RoomView subject = RoomView;

            if (thing.OverFetcher)
            {
                FetcherView.SharedFetcherView.MoveToFetcher(thingview);
                return;
            }

            if (B2Body != null)
            {
                return;
            }

            // On phones, a room with a phone offset has a smaller usable depth, so the offset is
            // subtracted from the screen edge used to clamp depths below.
            float screen_edge = subject.Room.GetScreenEdge();
            if (!DHHouse.isPad() && subject.Room.PhoneOffset != 0)
            {
                screen_edge -= subject.Room.PhoneOffset;
            }

            // Brings the view to the front first so it is drawn above everything while it settles.
            thingview.superview.BringSubviewToFront(thingview);

            bool success = true;

            CCPoint point = new CCPoint(thingview.Center.X, thingview.Center.Y + thing.Height / 2);

			// ZPosition is kept at 200 times the object's Z (DrawRect pairs Z 706 with ZPosition
			// 141200), so dividing by 200 recovers the current depth.
			float z = thingview.Layer.ZPosition / 200;

			// For non-person objects, every visible overlapping object whose Z lies strictly
			// between min_z and this object's depth sets min_z 10 below its Z. Example: min_z 0,
			// this depth 50, an overlapping shelf item at Z 30 makes min_z 20. Objects that are
			// open, ignored, held by this thing, or flagged dont_drop_in_front (themselves or
			// through their holder, including contents_dont_interact) do not count.
			if (!thingview.Object.IsType("person"))
			{

				foreach (DHView v in subject.AllSubViews)
				{

					if (!v.Hidden && v is ObjectView)
					{
						ObjectView checkview = (ObjectView)v;
						if (!checkview.Object.IsHeldBy(thingview.Object))
						{
							DHObject otherob = checkview.Object;
							bool dropinfront = otherob.BoolValue("dont_drop_in_front") || (otherob.held && (otherob.held_by.BoolValue("dont_drop_in_front") || otherob.held_by.BoolValue("contents_dont_interact")));

									if (thingview != checkview && !otherob.Open && !dropinfront && !otherob.BoolValue("ignore") && checkview.IntersectsWith(thingview) && min_z < checkview.Object.Z && checkview.Object.Z < z)
									{
                            			Utils.Log("Placing in front of " + checkview.Object.Name + " - z = " + checkview.Object.Z);
                               			min_z = checkview.Object.Z - 10;
									}
								}
							}
					}
				}
			
            // min_z never goes past the screen edge, otherwise no surface could be found in front
            // of the viewer.
            if (min_z > screen_edge)
            {
                min_z = screen_edge;
            }
            // Each pass tries one point; a failed placing interaction moves the point up and the
            // loop runs again. The animator branch always leaves success true, so it runs once.
            do
            {
                float bottommost = point.Y;

                // Objects with an animator method take the physics-like branch below unless
                // put_as_normal asks for ordinary placement.
                if (thing.Animator_method == null || thing.BoolValue("put_as_normal"))
                {
                    thingview.UpdateImage();
                    // Item2 of the result is the surface found; null means there is nothing to
                    // rest on and the floor branch below is used.
                    var surface = subject.Room.FindNearestSurfaceAtPointMinZ(thing, point, min_z);

					bool nosoundscancel = false;

                    if (surface.Item2 != null)
                    {
                       

                        var dest = thing.PlaceAtMinz(new CCPoint(point.X, point.Y - thing.Height / 2), min_z);
                        // Landing directly on a floor surface is retried with min_z raised by 15,
                        // so the object is placed slightly further forward on the floor.
                        if (dest != null && dest.BoolValue("floor"))
                        {
                            dest = thing.PlaceAtMinz(new CCPoint(point.X, point.Y - thing.Height / 2), min_z + 15);
                        }


                        success = false;
                        bool foundAction = false;
                        if(dest != null)
						{
							// Only interactions marked Placing on the destination are considered,
							// and each must match the dropped object's type (For_type) and name
							// (For_object) when those are set.
							foreach (var i in dest.Interactions)
							{


								if (i.Placing)
								{

									bool forApplies = true;
									if (i.For_type != null && !thingview.Object.IsType(i.For_type))
									{
										forApplies = false;
									}
									if (i.For_object != null && !i.For_object.IsEqualToString(thingview.Object.Name))
									{
										forApplies = false;
									}

									if (forApplies)
									{

										foundAction = true;

										if (thingview.Object != dest)
										{
											Utils.Log("trying " + i.Action + " with " + thingview.Uuid);
											// The action string is turned into a method name by
											// upper-casing only its first character, so "abc"
											// resolves to Interactions.Abc and the rest of the
											// name must match exactly.
											var ourmethod = typeof(Interactions).GetMethod(i.Action.Substring(0, 1).ToUpper() + i.Action.Substring(1));
											if (!success)
											{
												// Once one interaction has succeeded the rest are
												// not invoked. A missing method or a null result
												// counts as failure, and a success also suppresses
												// the generic drop sound because the interaction
												// handled the placement.
												success = ((bool?)ourmethod?.Invoke(null, new ObjectView[] { thingview, subject.FindObjectView(dest) })).GetValueOrDefault();
											}
											else
											{
												success = true;
											}
											nosoundscancel = success;
                                        }
									}
								}
							}
						}
                        // A destination with no applicable placing interaction accepts the drop as
                        // is.
                        if(!foundAction)
						{
							success = true;
						}
                        // On refusal the point is raised to just above the surface top, or by one
                        // unit if that top is not higher, so each retry starts further up than the
                        // last.
                        if (!success)
                        {
                            var platform = surface.Item2;
                            CCPoint pointattop = new CCPoint(point.X, platform.GetCenterInRoom().Y + platform.Height / 2 + 1);
                            if (pointattop.Y > point.Y)
                            {
                                point = pointattop;
                            }
                            else
                            {
                                point = new CCPoint(point.X, point.Y + 1);
                            }
                        }

                    }
                    else
                    {
                        // With no surface below, the object is placed at the drop point, clamped
                        // to the screen edge, 15 in front of min_z.
                        success = true;

                        if (bottommost > screen_edge)
                        {
                            bottommost = screen_edge;
                        }

                        thing.PlaceAtMinz(new CCPoint(thingview.Center.X, bottommost - thing.Height / 2), min_z + 15);

                        

                    }

                    if (success)
                    {
                        // A view that is animating keeps its own motion; otherwise it plays the
                        // drop sound and glides to the model's new centre.
                        if (!thingview.Animating) {
							if (!nosoundscancel)
							{
								thingview.PlayDropSound();
							}
							thingview.UpdatePosition();
						}

                        // Other objects may rest on a surface object, so the room's object cache
                        // is cleared when one moves.
                        if (thing.Surface) {
                            thing.Room.VoidObjectCache();

                        }
                    }
                }
                else
                {

                    // Damps the throw before handing it to the animator: Vector_x is halved and
                    // Vector_y divided by 1.8, then both are clamped to plus or minus 25. A
                    // Vector_x of 80 becomes 40, then 25.
                    thing.Vector_x = thing.Vector_x / 2;
                    thing.Vector_y = thing.Vector_y / 1.8f;
                    if (thing.Vector_x > 25) thing.Vector_x = 25;
                    if (thing.Vector_x < -25) thing.Vector_x = -25;
                    if (thing.Vector_y < -25) thing.Vector_y = -25;
                    if (thing.Vector_y > 25) thing.Vector_y = 25;

                    // The model is synced to where the view is, so the animator continues from the
                    // visible position.
                    thing.NumberValue("minz", -10);

                    thing.Center = thingview.Center;
                }

                if (thing.Animator_method != null)
                {
                    Animator.SharedAnimator.Animate(thingview, thing.Animator_method);
                }
            } while (!success);

            // A surface object is stopped outright so it does not keep moving under whatever it
            // supports.
            if (thing.Surface)
            {
                thing.StopMoving();
            }


            thingview.UpdateImage();

            subject.ContentsNeedLayout();

        }

        /// <summary>
        /// The model's Center is authoritative; this animates the view to it over 0.3 seconds while
        /// still accepting touches.
        /// </summary>
        public void UpdatePosition()
        {
            Animate(0.3, 0, UIViewAnimationOption.AllowUserInteraction, () =>
            {
                Center = Object.Center;
            }, null);
        }

        /// <summary>
        /// Float-argument overload so the method can be scheduled as a timer callback; the value is
        /// ignored.
        /// </summary>
        public void Reset(float f)
        {
            Reset();
        }

        /// <summary>
        /// Resets the model, removes this view and lets the room lay out again, which is expected
        /// to build a fresh view for the object. That new view, if found, fades in over one second.
        /// </summary>
        public void Reset()
        {

            Object.Reset();
            // The room view must be captured before RemoveFromSuperview, because after detaching,
            // the RoomView lookup no longer reaches a room.
            var roomview = RoomView;
            RemoveFromSuperview();
            if (roomview == null) return;

            roomview.LayoutContents();

            var newView = roomview.FindObjectView(Object);
            if (newView != null)
            {
                newView.Alpha = 0;
                Animate(1.0, 0, UIViewAnimationOption.AllowUserInteraction, () =>
                {
                    newView.Alpha = 1;
                }, null);
            }

        }

        /// <summary>
        /// Float-argument overload so the method can be scheduled; the value is ignored.
        /// </summary>
        public void Destroy(float f)
        {
            Destroy();
        }
        /// <summary>
        /// Removes the object from the game: finger tracking and animation stop, the model is
        /// destroyed and the view detached. If it was held, the holder's Holders callback for the
        /// vacated part runs afterwards so the holder can redraw.
        /// </summary>
        public void Destroy()
        {
            DHHouse.Controller.FingerRemovedFor(this);
            Animator.SharedAnimator.StopAnimating(this);

            //remove object from any holding objects
            bool held = Object.Held;
            ObjectView holderview = null;
            string wherehold = null;
            // The holder view and the part name are read while the view is still attached; after
            // RemoveFromSuperview the superview is gone.
            if (held)
            {
                holderview = (ObjectView)Superview;
                if (holderview != null)
                {
                    wherehold = holderview.Object.WhereHolding(Object);
                }
            }

            UserInteractionEnabled = false;
            Object.Destroy();
            RemoveFromSuperview();

            if (held)
            {
                // Any exception from the lookup or the callback is swallowed, including a null
                // part name when no holder view was found.
                try
                {
                    var ourmethod = typeof(Holders).GetMethod(wherehold.Substring(0, 1).ToUpper() + wherehold.Substring(1));
                    if (ourmethod != null)
                    {
                        ourmethod.Invoke(null, new ObjectView[] { holderview });
                    }
                }
                catch
                {

                }
            }
        }

        #endregion


        #region drawing

        /// <summary>
        /// Chooses the image file for the object's current state and resizes the view to match,
        /// then repositions anything a person holds. It returns early when there is no file, or
        /// when the main file is unchanged and the overlay is either absent or unchanged.
        /// </summary>
        public void UpdateImage()
        {
            string file;
            string overlayfile;
            bool isSpecialFile = false;
            CCPoint oldcenter;
            // A fetcher view of a person outside a wheelchair uses the raw "image" value and its
            // real pixel size rather than a state image.
            if (ForFetcher && Object.IsType("person") && Object.GetHolderOfType("wheelchair") == null)
            {
                file = Object.StringValue("image");
                overlayfile = null;
                isSpecialFile = true;

            }
            else
            {
                string specialFile = null;
                // Other fetcher views may name a state-specific "<state>_fetcher" image in
                // "states", falling back to a plain "fetcher" entry.
                if (ForFetcher)
                {
                    var states = Object.ObjectValue("states") as NSDictionary;
                    if (states != null)
                    {
                        specialFile = states[Object.Position_state + "_fetcher"].ToString();
                        if (specialFile == null)
                        {
                            specialFile = states["fetcher"].ToString();
                        }

                    }
                }
                if (specialFile == null)
                {
                    file = Object.CurrentImageFile();
					// Non-special images are reported back to the model so it knows which file is
					// displayed.
					Object.UpdateImage(file);
				}
                else
                {
                    isSpecialFile = true;
                    file = specialFile;

                }

            }
            overlayfile = Object.CurrentOverlayImageFile();
            if (file == null) return;

            if (file.IsEqualToString(CurrentImage) && (overlayfile == null || overlayfile.IsEqualToString(CurrentOverlayImage))) return;

            MPCHandler.ViewChanged(this);


            CurrentImage = file.Copy();
            CurrentOverlayImage = overlayfile.Copy();
            // The transparency grid was sampled from the old image, so it is dropped and rebuilt
            // on the next hit test.
            TransparencyData = null;

            // Normal state images are drawn at the object's size; special fetcher images use their
            // own pixel size, with a 1x1 fallback when the size reads as zero width.
            if (!isSpecialFile)
            {
                Bounds = CGRect.Make(0, 0, Object.Width, Object.Height);
            }
            else
            {
                var si = DHHouse.imageSize(CurrentImage);
                Bounds = CGRect.Make(0, 0, si.Width, si.Height);
                if(si.Width == 0)
				{
                    Bounds = CGRect.Make(0, 0, 1, 1);
                }
            }
            // Assigning Frame moves the view's origin, so the centre is saved and restored to keep
            // the view in place while it resizes.
            oldcenter = Center;
            Frame = Bounds;
            Center = oldcenter;
            SetNeedsDisplay();
        

        //Make sure wearing/holding objects get updated properly.
        if (Object.IsType("person") && Object.Holding != null)

            {
                
                // Each held part is repositioned from the fetcher rect for that part; the
                // isSpecialFile flag selects which rect set applies.
                foreach (string part in Object.Holding.Keys)
                {
                    var ones = Object.GetObjectsOn(part);
                    if (ones != null)
                    {

                        if (ones is DHObject)
                        {
                            var withview = FindObjectView((DHObject)ones);
                            if (withview != null)
                            {

                                var r = Object.GetRectForFetcher(part, isSpecialFile).CGRectValue();
                                // Necklaces hang from the top of their rect (centre placed half
                                // the necklace's height below min Y); other parts are centred,
                                // shifted by the item's holdoffsety.
                                if (part.IsEqualToString("necklace"))
                                {


                                    withview.Center = new CCPoint(CGRect.GetMidX(r), CGRect.GetMinY(r) + withview.Object.Height / 2);



                                }
                                else
								{
                                    withview.Center = new CCPoint(CGRect.GetMidX(r), (float)(CGRect.GetMidY(r) - withview.Object.NumberValue("holdoffsety")));

                                }

                                // The model's centre follows the view so later drops start from
                                // the displayed spot.
                                withview.Object.Center = withview.Center;


                                var holdCallback = withview.Object.StringValue("hold_callback");
                                if (holdCallback != null)
                                {
                                    // The item's hold_callback is resolved like other actions,
                                    // first letter upper-cased, and run with the held view.
                                    var ourMethod = typeof(Holders).GetMethod(holdCallback.Substring(0, 1).ToUpper() + holdCallback.Substring(1));
                                    if (ourMethod != null)
                                    {
                                        ourMethod.Invoke(null, new ObjectView[] { withview });
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Parts holding several objects are not repositioned here; only their
                            // hold_callbacks run.
                            foreach (DHObject one in (NSArray)ones)
                            {
                                var holdCallback = one.StringValue("hold_callback");
                                var withview = FindObjectView(one);
                                if (withview != null && holdCallback != null)
                                {
                                    var ourMethod = typeof(Holders).GetMethod(holdCallback.Substring(0, 1).ToUpper() + holdCallback.Substring(1));
                                    if (ourMethod != null)
                                    {
                                        ourMethod.Invoke(null, new ObjectView[] { withview });
                                    }
                                }
                            }
                        }
                    }
                }
            }
               
        }

		/// <summary>
		/// The room's view cache is cleared before detaching, because RoomView can only be found
		/// while still attached. Leaving the parent also ends fetcher mode.
		/// </summary>
		public override void RemoveFromSuperview()
		{
			RoomView?.ClearObjectViewCache();
			ForFetcher = false;
			base.RemoveFromSuperview();
		}

		/// <summary>
		/// Null views are ignored. Adding an ObjectView invalidates the room's cached view list,
		/// and Center is re-assigned through its setter once the view has its new parent.
		/// </summary>
		public override void AddSubview(DHView view)
		{
			if (view == null) return;
			if (view is ObjectView)
			{
				RoomView?.ClearObjectViewCache();
			}
			base.AddSubview(view);
			view.Center = view.Center;
		}

		/// <summary>
		/// Places the sprite's 3D camera for a door rotated by Rotate3DangleX degrees. The camera
		/// orbits in the x-z plane: at 0 degrees it sits on the target's line at depth 1461, and at
		/// 90 degrees it is shifted sideways by middle.X with depth near zero. Both camera and
		/// target move with the view's horizontal offset from x 512, scaled by the world transform.
		/// </summary>
		public void Update3D(float f)
		{
			CCPoint middle = new CCPoint(1280, 844);


			CCPoint placeInLayer;

			var worldtransform = base.AffineWorldTransform;
			worldtransform = worldtransform.Inverse;
			placeInLayer = worldtransform.Transform(new CCPoint(512, 384));

			double rotateAngle = Rotate3DangleX / 180 * Math.PI;

			Sprite.Camera.CenterInWorldspace = new CCPoint3((float)(middle.X + middle.X * Math.Sin(rotateAngle)) - (Center.X - 512) * AffineWorldTransform.ScaleX, middle.Y, (float)(1461 * Math.Cos(rotateAngle)));
            Sprite.Camera.TargetInWorldspace = new CCPoint3(middle.X - (Center.X - 512) * AffineWorldTransform.ScaleX, middle.Y, 0f);

        }


        /// <summary>
        /// Callback when an image finishes loading. Results for anything other than the current
        /// ObjectImage are ignored, because DrawRect may have started loading a newer image since.
        /// </summary>
        void ImageLoaded(DHImage im)
        {
            if (im != ObjectImage) return;
            if(Sprite != null)
            {
                Sprite.RemoveFromParent();
            }
            // The old sprite is removed first, so the view never shows two copies of the image.
            Sprite = new CCSprite3D(ObjectImage.CGImage.Texture);


            Sprite.FlipY = true;


            AddChild(Sprite);
            Sprite.AnchorPoint = new CCPoint(0.5f, 0.5f);

            if (Object.BoolValue("nofilter"))
            {
                Layer.Alias = true;
            }

            // High-resolution images have twice the pixels per unit, so they are drawn at half
            // scale.
            if (ObjectImage.HiRes)
            {
                Sprite.Scale = 0.5f;
            }
            // ZOrder -1 keeps the image behind the overlay sprite and child views.
            Sprite.ZOrder = -1;

			//Update these to ensure they're set on The new sprite (They're initial values)
			Alpha = Alpha;
			Bounds = Bounds;
			Center = Center;

			// Clearing LazyImage marks that no deferred load is outstanding for this view.
			LazyImage = null;

            //Force the object to redraw to apply any mask it has.
            Layer.Mask = Layer.Mask;
        }

        /// <summary>
        /// Composites a person: body image first, then the clothes image on top, rendered into one
        /// texture that becomes the sprite. It is registered on both images, so it waits until the
        /// body (and clothes, when HasClothes is set) are loaded. PersonRendered stops the second
        /// callback from drawing again.
        /// </summary>
        void ClothesLoaded(DHImage im)
        {
            if (!ObjectImage.Loaded)
            {
                return;
            }
            if (HasClothes && !clothesImage.Loaded)
            {
                return;
            }
            if (PersonRendered)
            {
                return;
            }
            PersonRendered = true;

            if (Sprite != null)
            {
                Sprite.RemoveFromParent();
            }

            CCSprite clothesSprite = null;
            if (clothesImage != null)
            {
                clothesSprite = clothesImage.CGImage;
                // Clothes are positioned by their centre so the bottom-left corner sits at the
                // pixel offset, the same placement the body uses.
                clothesSprite.Position = new CCPoint(DHHouse.PixelOffset() + clothesSprite.ContentSize.Width / 2, DHHouse.PixelOffset() + clothesSprite.ContentSize.Height / 2);

                // Teenagers get smaller clothes (85% for the "mummy" type, 90% otherwise),
                // re-aligned so their bottom edge stays at the offset.
                if (Object.Bool("teenager"))
                {
                    if (Object.PersonType.IsEqualToString("mummy"))
                    {
                        clothesSprite.ContentSize = new CCSize(clothesSprite.ContentSize.Width * 0.85f, clothesSprite.ContentSize.Height * 0.85f);
                    }
                    else
                    {
                        clothesSprite.ContentSize = new CCSize(clothesSprite.ContentSize.Width * 0.9f, clothesSprite.ContentSize.Height * 0.9f);
                    }
                    clothesSprite.Position = new CCPoint(clothesSprite.Position.X, DHHouse.PixelOffset() + clothesSprite.ContentSize.Height / 2);
                }
            }

            var ourSprite = ObjectImage.CGImage;
            // Scale divisor for the composite: 2 for high-resolution source images, 1 otherwise.
            float o = ObjectImage.HiRes ? 2 : 1;


            if (ourSprite.ContentSize.Width > 0)
            {
                // The frame buffer currently being drawn is ended and later resumed with its saved
                // viewport, so rendering into the off-screen texture does not disturb the frame in
                // progress.
                var oldRect = CCRenderTexture.LastFrameBuffer.Viewport;
                CCRenderTexture.LastFrameBuffer.End();

                // The render texture is reused unless its pixel size differs from the body image,
                // in which case the old texture is disposed first.
                if (rt == null || !rt.Texture.ContentSizeInPixels.Equals(ourSprite.ContentSize))
				{
                    rt?.Texture.Dispose();

                    rt = new CCRenderTexture(
                            new CCSize(ourSprite.ContentSize.Width, ourSprite.ContentSize.Height),
                            new CCSize(ourSprite.ContentSize.Width, ourSprite.ContentSize.Height)
                            );
                }

				// Clears to fully transparent black so areas outside the body stay see-through.
				rt.BeginWithClear(0, 0, 0, 0, 1, 0);



                ourSprite.Position = new CCPoint(DHHouse.PixelOffset() + ourSprite.ContentSize.Width / 2, DHHouse.PixelOffset() + ourSprite.ContentSize.Height / 2);
                ourSprite.Visit();

                if (clothesSprite != null && HasClothes)
                {

                    clothesSprite.Visit();
                }


                rt.End();

                CCRenderTexture.LastFrameBuffer.BeginWithViewPort((int)oldRect.Origin.X, (int)oldRect.Origin.Y, (int)oldRect.Size.Width, (int)oldRect.Size.Height);
                // Antialiasing is turned off on the composite texture.
                rt.Sprite.Texture.IsAntialiased = false;

                // The new sprite is added without removing the previous one here; the removal at
                // the start of this method handles that.
                Sprite = new CCSprite3D(rt.Sprite.Texture);

                Sprite.Scale = 1 / o;


                Sprite.AnchorPoint = new CCPoint(0.5f, 0.5f);
                Sprite.FlipY = true;


                AddChild(Sprite);
                Sprite.ZOrder = -1;

            }
            else
            {
                Utils.Log("!");
                Utils.Log("couldn't load texture for " + CurrentImage);
                // A body image with zero width means the texture failed to load, and drawing stops
                // with an exception.
                throw new Exception("Could not load texture");
            }
			// DrawRect hides lazily loaded person views, so a fetcher view is shown again once its
			// composite exists.
			if (ForFetcher) {
				var alpha = Alpha;
				Hidden = false;
			}
        }

		/// <summary>
		/// Discards all child views (held objects) and rebuilds the drawing from scratch by
		/// clearing Drawn_once and calling DrawRect directly; the rect value passed is not read.
		/// </summary>
		public void ForceRedraw()
		{
			foreach (var view in Subviews)
			{
				view.RemoveFromSuperview();
			}
			Drawn_once = false;
			DrawRect(new CGRect(0, 0, 10, 10));
		}

		public override void DrawRect (CGRect rect)
		{
			DrawRect (rect, false);
		}

		/// <summary>
		/// Builds the view's visuals. Every call reloads the body, clothes, frame, mask and overlay
		/// images. Only the first call (until Drawn_once is cleared) also creates child views for
		/// held objects, runs Holders callbacks, starts animators and creates hand ghosts.
		/// defferAnimStart skips the animator start so a caller can begin animations later.
		/// </summary>
		public void DrawRect(CGRect rect, bool defferAnimStart)
		{
            DHHouse.SharedDHHouse().LastDrawTime = new NSDate(DateTime.Now);

			// Recording the object's sync value here makes HasObjectChanged report false until the
			// model changes again.
			ObjectSyncVal = Object.ObjectSyncVal;


			#region vertical displacementtop of screen

			// On widescreen, the "room_out.png" object is clamped to y 710 with Z 706; its
			// ZPosition 141200 is 706 times 200, the same ratio used elsewhere.
			if (DHHouse.Widescreen && Object.Center.Y > 710 && Object.ImageFile.IsEqualToString("room_out.png"))
			{
				Object.Center = new CCPoint(Object.Center.X, 710);
				Center = Object.Center;
				Object.Z = 706;
                Layer.ZPosition = 141200;
			}
			#endregion


			// Fetcher views load lazily, except objects held in a wheelchair.
			var loadlazily = ForFetcher;

			if (Object.held && Object.held_by.IsType("wheelchair"))
			{
				loadlazily = false;
			}


            ObjectImage = null;
            clothesImage = null;


			if (Object.ImageFile != null)
			{
				// Background image loading can also be turned on for all views from StageView.
				var lazy = (loadlazily || StageView.UseBackgroundImageLoading);


				ObjectImage = DHImage.ImageNamed(CurrentImage, lazy, !ForFetcher, ForFetcher);

             
               

				// People other than pets are composited in ClothesLoaded. A lazily loaded person
				// is hidden until that composite is ready, so the bare body is never shown.
				if (Object.IsType("person") && !Object.IsType("pet"))
				{
					if (loadlazily)
					{
                        Hidden = true;
					}
					HasClothes = false;


                    PersonRendered = false;
					//person graphics are actually the dress objects image
					NSDictionary clothes = Object.Wearing.Copy();
					// Previewed clothes from TryOn are added only when loading eagerly; fetcher
					// views show what is actually worn.
					if(!loadlazily)
					{
						clothes.AddEntriesFromDictionary(TryWearing);
					}
					if(clothes != null)
					{
						
						foreach (var key in clothes.Keys)
						{

							if (clothes.ObjectForKey(key) is DHObject dress)
							{

								var dressClothes = dress.ObjectValue("clothes") as NSDictionary;
								var clothesStates = dressClothes.ObjectForKey("states") as NSDictionary;
								// The clothes file is chosen by the person's position state.
								string clothesfile = clothesStates.ObjectForKey(Object.Position_state).ToString();
								// A dress is skipped only when it has no file for the current
								// state, the person is "onback" and loading is not lazy. Otherwise
								// a missing state file, or any lazy load, falls back to the
								// "default" entry, and "{type}" is replaced by the person type.
								if (clothesfile != null || !Object.Position_state.IsEqualToString("onback") || loadlazily)
								{
									if (clothesfile == null || loadlazily)
									{
										clothesfile = clothesStates.ObjectForKey("default").ToString();
									}
									clothesfile = clothesfile.Replace("{type}", Object.PersonType);

									HasClothes = true;



									clothesImage = DHImage.ImageNamed(clothesfile, lazy, !ForFetcher, ForFetcher);

                                    clothesImage?.SetLoadedCallback(ClothesLoaded);


								}
							}
						}
					}

                    // The body image also calls ClothesLoaded, so compositing waits for whichever
                    // image finishes last.
                    ObjectImage.SetLoadedCallback(ClothesLoaded);
                    
				}
				else
				{
                    // The load callback is registered only for lazy loads; an eager load is
                    // expected to be ready at once and is applied through the else branch.
                    if (lazy)
					{
                        ObjectImage.SetLoadedCallback(ImageLoaded);
                    }
                    if (!ObjectImage.Loaded)
                    {
                        // While the image loads, an empty sprite stands in so Sprite is never null
                        // for code that repositions it.
                        Sprite = new CCSprite3D();
                        AddChild(Sprite);
                        Sprite.AnchorPoint = new CCPoint(0.5f, 0.5f);

                        Sprite.ZOrder = -1;
                    }
					else
					{
						ImageLoaded(ObjectImage);
					}
				}


			}

            // Objects with a "frames" list are drawn from layers instead of the sprite: the base
            // image plus one hidden layer per frame, all sized to the bounds, ready for frame
            // animation to show one at a time.
            if(Object.ObjectValue("frames") is NSNull == false)
                { 
                    var originalsprite = DHImage.ImageNamed(CurrentImage, false, true, false);
                    Sprite.RemoveFromParent(true);
                    Sprite = null;

                    var layer = new DHLayer();
                    layer.Contents = originalsprite.CGImage;
                    layer.Bounds = Bounds;

                    Layer.AddSublayer(layer);
                    if (Object.BoolValue("nofilter"))
                    {
						layer.Alias = true;
                     }

                    foreach (var frame in (NSArray)Object.ObjectValue("frames"))
                    {
                        var img = DHHouse.initImage(frame.ToString());
                        var framelayer = new DHLayer();
						framelayer.Contents = img;
                        framelayer.Bounds = Bounds;

                        if (Object.BoolValue("nofilter"))
                        {
                        	framelayer.Alias = true;
                        }

                        framelayer.Hidden = true;
                        Layer.AddSublayer(framelayer);
                    }
                    
                }

            // A mask is applied only when its image loads with a non-zero width.
            var maskfile = Object.StringValue("mask");
            if (maskfile != null)
            {
                DHLayer maskLayer = new DHLayer();
                var maskImage = DHHouse.initImage(maskfile);
                if (maskImage != null && maskImage.Size.Width > 0)
                {
                    maskLayer.Frame = CGRect.Make(0, 0, maskImage.Size.Width, maskImage.Size.Height);
					maskLayer.Contents = maskImage;
					Layer.Mask = maskLayer;
                }
            }

			// Objects with a fixed side and a stored open position are redrawn partly open at that
			// position.
			if (Object.StringValue("fixed_side") != null && Object.NumberValue("open_at_x") != 0)
			{
				SetFixedSideFrame(new CCPoint((float)Object.NumberValue("open_at_x"), (float)Object.NumberValue("open_at_y")));
			}
			if (CurrentOverlayImage != null)
			{



				// Any previous overlay sprite is removed before the new one is created, so redraws
				// do not stack overlays.
				var old = Overlaysprite;
				if (old != null)
				{
					old.RemoveFromParent();
				}

				var newsprite = DHImage.ImageNamed(CurrentOverlayImage, false, !ForFetcher, false);

                Overlaysprite = new CCSprite(newsprite.CGImage.Texture);
				Overlaysprite.FlipY = true;
                if (newsprite.HiRes)
                {
					Overlaysprite.Scale = 0.5f;
                }
                AddChild(Overlaysprite);
				Overlaysprite.ZOrder = 200000;

			}

			// After the first full draw only the alpha is reapplied; held children and animators
			// already exist.
			if (Drawn_once)
			{
				Alpha = Alpha;
				return;
			}



			string video = Object.StringValue("video");
			ObjectView mirror = null;

			// A view counts as part of the fetcher if it or any ObjectView ancestor is; the walk
			// stops at the first ancestor that is not an ObjectView.
			var fetcher = ForFetcher;
			if (!fetcher)
			{
				DHView parent = superview;
				while (parent is ObjectView)
				{
					if (((ObjectView)parent).ForFetcher) fetcher = true;
					parent = parent.superview;
				}
			}
 

			if (Object.Holding != null)
			{


				var keys = Object.Holding.Keys;
				// Each holding part contains either a single DHObject or an NSArray of them, and
				// child views are built for each. Fetcher trees skip objects that are
				// fixed_to_room.
				foreach (string key in keys)
				{

					var holding = Object.GetObjectsOn(key);

					if (holding != null)
					{

						if (holding is DHObject)
						{

							if (!fetcher || !((DHObject)holding).BoolValue("fixed_to_room"))
							{

								// Child views inherit this view's Uuid suffix, so held items of a
								// ghost or mirror copy get matching identifiers.
								var holdingview = new ObjectView((DHObject)holding, fetcher, GetUuidSuffix());
								AddSubview(holdingview);
								holdingview.Layer.ZPosition = 0;





								var holdrect = Object.GetRectForFetcher(key, loadlazily)?.CGRectValue();
								if (holdrect != null)
								{
									// Necklaces hang from the top of the part rect, seated objects
									// keep their own model centre, and everything else is centred
									// in the rect, shifted by holdoffsety.
									if (key.IsEqualToString("necklace"))
									{

										holdingview.Center = new CCPoint(CGRect.GetMidX(holdrect), CGRect.GetMinY(holdrect) + holdingview.Object.Height / 2);
									}
									else if (key.IsEqualToString("seat"))
									{
										holdingview.Center = holdingview.Object.Center;
									}
									else
									{
										holdingview.Center = new CCPoint(CGRect.GetMidX(holdrect), CGRect.GetMidY(holdrect) - (float)holdingview.Object.NumberValue("holdoffsety"));
									}
									if (key.IsEqualToString("seat"))
									{
										// A seated object takes the seat's rotation, stored in
										// radians as seatangle and converted to degrees, and a
										// baby is raised to ZPosition 100 while other sitters use
										// 1.
										holdingview.SetIdentityTransform();
										holdingview.Rotation = (float)(Object.NumberValue("seatangle") * 180 / Math.PI);

										if (holdingview.Object.Name.IsEqualToString("baby"))
										{
											holdingview.Layer.ZPosition = 100;
										}
										else
										{
											holdingview.Layer.ZPosition = 1;
										}
									}

								}

								// An object that is currently being dragged is hidden here; the
								// dragged copy is the one the user sees.
								if (((DHObject)holding).Moving)
								{
									holdingview.Hidden = true;
								}
								holdingview.DrawRect(new CGRect(0, 0, 0, 0));
								holdingview.AnimationsDisabled = AnimationsDisabled;
							}
						}
						else
						{
							foreach (DHObject one in (NSArray)holding)
							{
								if (!fetcher || !one.BoolValue("fixed_to_room"))
								{

									var holdingview = new ObjectView(one, ForFetcher, GetUuidSuffix());
									AddSubview(holdingview);

									holdingview.DrawRect(new CGRect(0, 0, 0, 0));
									holdingview.Layer.ZPosition = 0;
									// A NaN centre would break layout, so it is reset to (0,0) and
									// logged.
									if (float.IsNaN(holdingview.Object.Center.X))
									{
										holdingview.Object.Center = new CCPoint(0, 0);
										Utils.Log("NAN ERROR: " + one.Name);
									}

									holdingview.Center = holdingview.Object.Center;
									holdingview.AnimationsDisabled = AnimationsDisabled;

								}

							}

							// The part's Holders callback runs only when this device is not a room
							// client, so in a shared room only the host (or a lone device) runs
							// it. Exceptions are swallowed.
							try
							{
								if (MPCHandler.Singleton() == null || !MPCHandler.Singleton().IsRoomClient)
								{
									var ourmethod = typeof(Holders).GetMethod(key.Substring(0, 1).ToUpper() + key.Substring(1));
									if (ourmethod != null)
									{
										ourmethod.Invoke(null, new ObjectView[] { this });
									}

								}
							}
							catch
							{

							}
						}
					}
				}
			}


			float newscale = 0;
			if (mirror != null) newscale = (float)mirror.Object.NumberValue("scale");

			if (mirror != null && newscale != 0 && newscale != 1)
			{
				mirror.Scale = newscale;
			}

			// Animations start only for views outside the fetcher, when not deferred and when
			// animations are enabled.
			if (!defferAnimStart && !ForFetcher && !fetcher && !AnimationsDisabled) initialiseAnimators();



			// Re-assigning Alpha pushes the current alpha onto the sprites and children just
			// created.
			Alpha = Alpha;

			// Ghost copies of hand-held items are made only for views in the room that are not
			// being dragged.
			if (!ForFetcher && !fetcher && !Object.Moving)
			{
				CreateHoldingGhostViews();
			}




			Drawn_once = true;
		}

		/// <summary>
		/// Starts animations for every ObjectView among AllSubViews. Each view's named animation
		/// action runs once (guarded by Anims_initialised), while the animator method and any
		/// Always interactions are started again on every call.
		/// </summary>
		public void initialiseAnimators()
		{

			foreach (var v in AllSubViews)
			{
				if (v is ObjectView)
				{
					var ov = (ObjectView)v;
					if (!ov.Anims_initialised)
					{
						if (ov.Object.animation_name != null)
						{
							var action = Animator.GetAction(ov.Object.animation_name);
							// A failing animation action is caught so one bad animation does not
							// stop the rest; on Android API level 21 and later the error is
							// reported through DHHouse.TrackError.
							try
							{
								if (action != null)
								{
									action(ov);
								}

							}
							catch (Exception e)
							{

								var properties = new Dictionary<string, string> {
														{ "action", ov.Object.animation_name }};
								if ((int)Android.OS.Build.VERSION.SdkInt >= 21) DHHouse.TrackError(e);
							}
						}
						ov.Anims_initialised = true;

					}
					if (ov.Object.Animator_method != null)
					{
						Animator.SharedAnimator.Animate(ov, ov.Object.Animator_method);
					}
					foreach (var i in ov.Object.Interactions)
					{
						if (i.Always)
						{
							Animator.SharedAnimator.AnimateInteraction(ov, i);
						}
					}
				}
			}
		}

		#endregion

		#region playing sounds

		/// <summary>
		/// Switches the object's sound. Null and the current name are ignored. The room server
		/// broadcasts the change with the view's Uuid and the new name, and the cached players are
		/// disposed so the next PlaySound loads the new file.
		/// </summary>
		public void ChangeSound(string soundname)
		{


            if (soundname == null)
            {
                return;
            }

            if (soundname.IsEqualToString(SoundFile))
            {
                return;
            }

			Object.ChangeSound(soundname);

            var mph = MPCHandler.Singleton();

            if (mph != null && mph.IsRoomServer)
            {
                var dict = new NSDictionary(2);
                dict["id"] = Uuid;
                dict["s"] = soundname;
                MPCHandler.SendKey("changesound", dict);
            }

            sound?.Dispose();
            finishingSound?.Dispose();

            sound = null;

            finishingSound = null;

            SoundFile = soundname.Copy();

		}

		/// <summary>
		/// Plays the object's sound, creating the player on first use, and returns it (null for no
		/// file or "silence"). A non-negative gain sets the volume; the default -1 keeps the
		/// current gain. The room server broadcasts each play with the view's Uuid.
		/// </summary>
		public FISound PlaySound(float gain = -1)
		{

            var mph = MPCHandler.Singleton();

			var file = SoundFile;


			if(sound == null && finishingSound == null)
			{
              
                if (file == null)
                {
					return null;
                }
				if (file.Equals("silence")) return null;

				// Objects with sound_must_finish get a single-voice player that is not restarted
				// while it plays; others get up to 10 overlapping voices.
				if (!Object.BoolValue("sound_must_finish"))
				{
                	finishingSound = null;
					sound = FISound.LoadSoundNamedMaxPolyphony(file, 10);
                    // Players are tagged "ovso-" plus the object's uuid before being registered
                    // with DHHouse.
                    sound.Uuid = "ovso-" + Object.uuid;

                    DHHouse.RegisterSound(sound);
				}
				else
				{
					sound = null;
          		  finishingSound = FISound.LoadSoundNamedMaxPolyphony(file, 1);
                    finishingSound.Uuid = "ovso-" + Object.uuid;

					DHHouse.RegisterSound(finishingSound);
				}
			}

			if (finishingSound != null)
			{
				// A must-finish sound that is still playing is left alone, and then no broadcast
				// is sent.
				if (!finishingSound.IsPlaying)
				{

					if (gain >= 0)
					{
						finishingSound.Gain = gain;
					}

					finishingSound.Play();
                    #region MPCImplementation

					if (mph != null && mph.IsRoomServer && file != null)
					{

						MPCHandler.SendKey("playsound", Uuid);
					}
                    #endregion
				}



                return finishingSound;
			}

			if (sound != null)
			{
				if (gain >= 0)
				{
					sound.Gain = gain;
				}
				sound.Play();
			}

			#region MPCImplementation

			if (mph != null && mph.IsRoomServer && file != null)
			{
				MPCHandler.SendKey("playsound", Uuid);

			}
            #endregion

            return sound;

		}

		/// <summary>
		/// Stops both players. The room server broadcasts the stop only when one of them was
		/// actually playing, so idle stops send nothing.
		/// </summary>
		public void StopSound()
		{


            var mph = MPCHandler.Singleton();

            if (mph != null && mph.IsRoomServer)
            {
                if ((finishingSound != null && finishingSound.IsPlaying) || (sound != null && sound.IsPlaying))

                {
					MPCHandler.SendKey("stopsound", Uuid);
                }
                
            }


			finishingSound?.Stop();
            
            sound?.Stop();

		
		}

		/// <summary>
		/// Reports true only when the must-finish player exists and is playing; a sound played
		/// through the overlapping player always reads as not playing here.
		/// </summary>
		public bool SoundPlaying { get { return sound != null || finishingSound != null ? finishingSound != null && finishingSound.IsPlaying : false; } }

		#endregion

		/// <summary>
		/// True when the model's sync value has moved on since the constructor or the last DrawRect
		/// recorded it.
		/// </summary>
		public bool HasObjectChanged()
		{
			return ObjectSyncVal != Object.ObjectSyncVal;
		}



		/******************************************
		 * BACKGROUND SOUND
		 * 
		 * ***************************************/
		public AVAudioPlayer PlayBackgroundSound(string file)
        {
            // Starts a looping background sound for this view. Asking again for the current file
            // resumes it if stopped instead of reloading; a different file stops and releases the
            // old player first. Each start is broadcast by the room server with the view's Uuid
            // and the file.
            var mph = MPCHandler.Singleton();

			if (file == null) return null;
			if (BackgroundSound != null && file.IsEqualToString(BackgroundSoundFile))
			{
				if (!BackgroundSound.IsPlaying)
				{
					BackgroundSound.Play();

                    #region MPCImplementation
                    if (file != null && mph != null && mph.IsRoomServer)
                    {
                        var arr = new NSArray(2);
                        arr.Add(Uuid);
                        arr.Add(file);
                        MPCHandler.SendKey("playbgsound", arr);
                    }

                    #endregion
                }

				return BackgroundSound;
			}
			BackgroundSound?.Stop();
			BackgroundSound?.Release();
			BackgroundSoundFile = file;
            
            AVAudioPlayer av = new AVAudioPlayer();
            av.ObjectUUID = Uuid;

			av.LoadFile(file);

            // NumberOfLoops -1 is set together with EnableRate before playback starts.
            av.NumberOfLoops = -1;
            av.EnableRate = true;
            if (av != null) 
            av.Play();

            #region MPCImplementation

            if (file != null && mph != null && mph.IsRoomServer)
            {
                var arr = new NSArray(2);
                arr.Add(Uuid);
                arr.Add(file);
                MPCHandler.SendKey("playbgsound", arr);
            }
            #endregion

            BackgroundSound = av;
            return BackgroundSound;
		}

		/// <summary>
		/// Stops but keeps the player, so a later PlayBackgroundSound with the same file resumes
		/// it.
		/// </summary>
		public void StopBackgroundSound()
        {

            if (BackgroundSound == null) return;

            BackgroundSound.Stop();

            var mph = MPCHandler.Singleton();
            if(mph != null && mph.IsRoomServer)
            {
                MPCHandler.SendKey("stopbgsound", Uuid);
            }
        }
        #region toggle video 
        /// <summary>
        /// Flips the object's avplaying flag when it has a video; the room server broadcasts the
        /// toggle with the view's Uuid.
        /// </summary>
        public void ToggleVideo()
        {
            if (Object.String("video") == null)
            {
                return;
            }
            Object.BoolValue("avplaying", !Object.Bool("avplaying"));

            var mph = MPCHandler.Singleton();
            if (mph != null && mph.IsRoomServer)
            {
                MPCHandler.SendKey("togglevideo", Uuid);
            }
        }

        #endregion

        #region touching


        /// <summary>
        /// Searches AllSubViews for an object with the given name. Views with animations disabled
        /// are skipped, which includes "mirror" copies and the held children that inherit that
        /// setting, so the primary view is returned.
        /// </summary>
        public ObjectView FindObjectViewWithName(string name)
        {
            foreach (DHView sub in AllSubViews)
            {
                ObjectView view = sub as ObjectView;

                if (view != null && view.AnimationsDisabled == false)
                {

                    if (view.Object?.Name != null && view.Object.Name == name)
                    {
                        return view;

                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Depth-first search of child ObjectViews: each child is checked, then searched, before
        /// the next sibling. This view itself is never returned.
        /// </summary>
        public ObjectView FindObjectView(DHObject ob)
		{
			foreach (var view in Subviews)
			{
				if (view is ObjectView) {
					if (((ObjectView)view).Object == ob) return (ObjectView)view;
					var found = ((ObjectView)view).FindObjectView(ob);
					if (found != null) return found;
				}
			}
			return null;
		}



		/// <summary>
		/// Puts thingview into the given part of this object, in both model and view. A ghost
		/// forwards the call to its original unless the item has a physics body. Anything already
		/// in the part is dropped or detached first, the held item is positioned by the part rect,
		/// and the Holders callbacks for the part and for the item run.
		/// </summary>
		public void Hold(ObjectView thingview, string part)
		{


			if (GhostOf != null)
			{
				if(thingview.B2Body == null)
				{
					GhostOf.Hold(thingview, part);
				}
				return;
			}
            MethodInfo ourMethod = null;


			// The item's centre is converted from its current parent into this view's coordinates
			// before AddSubview reparents it, so it does not jump.
			thingview.Center = ConvertPointFromView(thingview.Center, thingview.superview);

			if (thingview.Object.Holding != null)
			{

				// Items the thing itself holds that are still being dragged are settled: removed
				// from and put back on the same part, stopped, stripped of ghosts and shown again.
				var keys = thingview.Object.Holding.Keys;

				foreach (string key in keys)
				{
					var contentsObject = thingview.Object.Holding.ObjectForKey(key);
					var objectsInThisPart = new NSArray();
					if(contentsObject is DHObject)
					{
						objectsInThisPart.Add(contentsObject);
					}
					else if(contentsObject is NSArray)
					{
						objectsInThisPart = ((NSArray)contentsObject).Copy();
					}

					foreach (DHObject one in objectsInThisPart)
					{
						if (one.Moving)
						{
							thingview.Object.DropFrom(one, key);
							thingview.Object.HoldOn(one, key);
							one.StopMoving();
							var holdingview = thingview.FindObjectView(one);

							if (holdingview.Hidden)
							{

								//might not need this anymore.
								var mainholder = thingview.RoomView.FindObjectView(one);
								if (mainholder.Ghost != null)
								{
									mainholder.Ghost.GhostOf = null;
									mainholder.Ghost.RemoveFromSuperview();
									mainholder.Ghost = null;
								}
							}

							holdingview.Center = one.Center;

							if (holdingview.Ghost != null)
							{
								holdingview.Ghost.GhostOf = null;
								holdingview.Ghost.RemoveFromSuperview();
								holdingview.Ghost = null;
							}
							holdingview.Hidden = false;
							holdingview.UserInteractionEnabled = true;
						}
					}
				}
			}

			if(Object.HasPart(part))
			{
				if(Object.GetObjectOn(part) != null)
				{
					ObjectView oldview = FindObjectView(Object.GetObjectOn(part));
					// An occupant still being dragged is only detached in the model, with its
					// position state kept; otherwise it is dropped as a view and placed nearby.
					if(oldview.Object.Moving)
					{
						var pos = oldview.Object.Position_state.Copy();
						oldview.Object.held_by.Drop(oldview.Object);
						oldview.Object.Position_state = pos;
					}
					else
					{
						oldview = Drop(oldview);
						if(part.IsEqualToString("seat"))
						{
							// A displaced sitter is set 60 units to the side the seat names
							// ("left" moves it left, otherwise right), 30 further forward, with
							// its states and velocity cleared.
							oldview.Object.PlaceAtMinz(new CCPoint(  oldview.Center.X + (Object.StringValue("seat").IsEqualToString("left") ? -60 : 60), Center.Y), oldview.Object.Z + 30);
							oldview.Object.Position_state = "";
							oldview.Object.Drop_position_state = "";
							oldview.Object.Vector_x = 0;
							oldview.Object.Vector_y = 0;
						}
						else
						{
							oldview.Object.PlaceAtMinz(new CCPoint(oldview.Center.X, oldview.Center.Y), Object.Z);
						}
						oldview.UpdatePosition();
					}
				}
			}

			// The model hold happens before the reparent so UpdateImage sees the new holding
			// state.
			Object.HoldOn(thingview.Object, part);

			thingview.Layer.ZPosition = 0;



			AddSubview(thingview);
            thingview.UpdateImage();

			if(Object.HasPart(part))
			{
				

				// Necklaces hang from the top of the part rect; other items are centred in it,
				// shifted by holdoffsety. Parts without a rect keep the item where it was dropped.
				CGRect holdrect = Object.GetRectFor(part).CGRectValue();

				if (part.IsEqualToString("necklace"))
				{

					thingview.Object.Center = new CCPoint(CGRect.GetMidX(holdrect), CGRect.GetMinY(holdrect) + thingview.Object.Height / 2);
				}
				else 
				{
					thingview.Object.Center = new CCPoint(CGRect.GetMidX(holdrect), CGRect.GetMidY(holdrect) - (float)thingview.Object.NumberValue("holdoffsety"));

				}
            }
			else
			{
				thingview.Object.Center = thingview.Center;
            }

            // The Holders callback for the part name is run with this holder view, if such a
            // method exists.
            ourMethod = typeof(Holders).GetMethod(part.Substring(0, 1).ToUpper() + part.Substring(1));
            if (ourMethod != null)
            {
                ourMethod.Invoke(null, new ObjectView[] { this });
            }

            // When this object is itself held by something with ghost_holding_z, the new item gets
            // a ghost that pops in at 1.2 scale and settles to its real scale over 0.3 seconds.
            // Otherwise any part except a seat glides to its model position.
            if (Object.held && Object.held_by.NumberValue("ghost_holding_z") != 0 && !Object.Moving)
            {
                CreateHoldingGhostViews();

                if (thingview.Ghost != null)
                {
                    thingview.Ghost.Scale = 1.2f;

                    Animate(0.3, () =>
                    {
                        if(thingview.superview != null)
                            		thingview.Ghost.Center = thingview.superview.ConvertPointToView(thingview.Object.Center, thingview.Ghost.superview);

                        thingview.Ghost.Scale = thingview.Scale;
                    });
                }
            }else if(!part.IsEqualToString("seat"))
			{
				thingview.UpdatePosition();
			}

			var holdCallback = thingview.Object.StringValue("hold_callback");
			if (holdCallback != null)
			{
				ourMethod = typeof(Holders).GetMethod(holdCallback.Substring(0, 1).ToUpper() + holdCallback.Substring(1));
				if (ourMethod != null)
				{
					ourMethod.Invoke(null, new ObjectView[] { thingview });
				}
			}



			// If this view is represented by a ghost, a ghost of the new item is added to that
			// ghost too, so the visible copy shows what was picked up.
			if(Ghost != null)
			{
                var ghostview = thingview.CreateGhostView();
				Ghost.AddSubview(ghostview);
				ghostview.Center = thingview.Center;
				ghostview.Scale = thingview.Scale;
				// The empty 0.01 second animation is used only for its completion, which moves the
				// ghost item to its model position once it ends.
				Animate(0.01, ()=>
				{
				}
				, _ =>
				{
					ghostview.UpdatePosition();
				});
			}

			// The fetcher panel's copy of this object is refreshed to match.
			FetcherView.SharedFetcherView.UpdatePerson(Object);
		}

		/// <summary>
		/// Starts a drag. A fetcher view first turns its whole subtree into room views and redraws.
		/// A held object is moved to the room at ZPosition 400000, dropped from its holder in the
		/// model, and the holder's part and hold callbacks run so the holder can redraw without it.
		/// </summary>
		public void StartMoving()
		{
            MethodInfo ourMethod = null;

			if(ForFetcher)
			{
				foreach(var v in AllSubObjectViews)
				{
					v.ForFetcher = false;
				}
				Object.Position_state = "";
				ForceRedraw();
			}

			if (Object.held)
			{
				// Centre and parent are saved before the reparent, then converted so the object
				// stays under the finger.
				var oldcenter = Center;
				var oldsuperview = superview;
				RoomView.AddSubview(this);
				Layer.ZPosition = 400000; //moving in the air



				var holder = Object.held_by;
				var wherehold = Object.held_by.WhereHolding(Object);
				Object.held_by.Drop(Object);


				if (oldsuperview != null && wherehold != null)
				{
					Center = oldsuperview.ConvertPointToView(oldcenter, superview);

					if (oldsuperview is ObjectView)
					{
						ourMethod = typeof(Holders).GetMethod(wherehold.Substring(0, 1).ToUpper() + wherehold.Substring(1));
						if (ourMethod != null)
						{
							ourMethod.Invoke(null, new DHView[] { oldsuperview });
						}
					}
				}

				var holdCallback = Object.StringValue("hold_callback");
				if (holdCallback != null)
				{
					ourMethod = typeof(Holders).GetMethod(holdCallback.Substring(0, 1).ToUpper() + holdCallback.Substring(1));
					if (ourMethod != null)
					{
						ourMethod.Invoke(null, new ObjectView[] { this });
					}
				}


				// When the holder is a wheelchair, the object itself is refreshed instead, and the
				// fetcher updates that object.
				if (holder.IsType("wheelchair"))
				{
					holder = Object;
				}
				holder.Updated();

				FetcherView.SharedFetcherView.UpdatePerson(holder);
				UpdateImage();

			}
			Object.StartMoving();
			// Objects flagged dont_drop keep any higher ZPosition set above; all others drag at
			// 200000.
			if (!(Object.BoolValue("dont_drop")))
			{
				Layer.ZPosition = 200000;
			}
		}

		/// <summary>
		/// A lighter drag start that only reparents, raises and marks the object as moving. It does
		/// not drop from the holder in the model, redraw, or run Holders callbacks.
		/// </summary>
		public void StartMovingLocalDrag()
		{
			if (ForFetcher)
			{
				foreach (var v in AllSubObjectViews)
				{
					v.ForFetcher = false;
				}
			}

			if (Object.held)
			{
				var oldcenter = Center;
				var oldsuperview = superview;
				RoomView?.AddSubview(this);
				Center = oldsuperview.ConvertPointToView(oldcenter, superview);
				Layer.ZPosition = 400000; //moving in the air




				var holder = Object.held_by;

				if (holder.IsType("wheelchair"))
				{
					holder = Object;
				}

				FetcherView.SharedFetcherView.UpdatePerson(holder);
			}
			if (!(Object.BoolValue("dont_drop")))
			{
				Layer.ZPosition = 200000;
			}

			Object.Moving = true;


		}

		/// <summary>
		/// Removes thingview from whatever part of this object holds it and returns it to the room.
		/// When given a ghost, it works on the original instead and returns that view, so callers
		/// must use the return value.
		/// </summary>
		public ObjectView Drop(ObjectView thingview)
		{
			var wherehold = Object.WhereHolding(thingview.Object);
			Utils.Log("drop from " + wherehold);

			if (thingview.GhostOf != null)
			{
				Utils.Log("switching to original view");
				thingview = thingview.GhostOf;
				// The original's centre is converted from this view's coordinates into room
				// coordinates before it is moved to the room.
				thingview.Center = ConvertPointToView(thingview.Center, RoomView);
            }

			// The original's ghost is detached, reported deleted to MPCHandler and disposed, and
			// the original is shown and made touchable again at its model position.
			if (thingview.Ghost != null)
			{
				Utils.Log("removing ghost view " + thingview.Ghost.Uuid);

				thingview.Ghost.GhostOf = null;
				thingview.Ghost.RemoveFromSuperview();
				MPCHandler.ViewDeleted(thingview.Ghost);
				thingview.Ghost.Dispose();
				thingview.Ghost = null;


				thingview.Center = thingview.Object.Center;
				thingview.UserInteractionEnabled = true;
				thingview.Hidden = false;
				thingview.Center = ConvertPointToView(thingview.Center, RoomView);
            }
			// Children with a ghost that are not being dragged lose their ghost link and are shown
			// again.
			foreach (var child in thingview.Subviews) {
				if(child is ObjectView)
				{
					ObjectView cv = (ObjectView)child;
					if(cv.Ghost != null && !cv.Object.Moving)
					{
                        cv.Ghost.GhostOf = null;
                        cv.Ghost = null;
						cv.Hidden = false;
                        cv.UserInteractionEnabled = true;
					}
				}
			}

            if (thingview.Object.Holding != null)
			{

				// Contents still being dragged are settled as in Hold: re-held on the same part,
				// stopped, stripped of ghosts and shown. Their Uuid suffix is also removed.
				var keys = thingview.Object.Holding.Keys;

				foreach (string key in keys)
				{
					var contentsObject = thingview.Object.Holding.ObjectForKey(key);
					var objectsInThisPart = new NSArray();
					if (contentsObject is DHObject)
					{
						objectsInThisPart.Add(contentsObject);
					}
					else if (contentsObject is NSArray)
					{
						objectsInThisPart = ((NSArray)contentsObject).Copy();
					}

					foreach (DHObject one in objectsInThisPart)
					{
						if (one.Moving)
						{
							thingview.Object.DropFrom(one, key);
							thingview.Object.HoldOn(one, key);
							one.StopMoving();
							var holdingview = thingview.FindObjectView(one);
							holdingview.RemoveUuidSuffix();
							if (holdingview.Hidden)
							{

								//might not need this anymore.
								var mainholder = thingview.RoomView.FindObjectView(one);
								if (mainholder.Ghost != null)
								{
									mainholder.Ghost.GhostOf = null;
									mainholder.Ghost.RemoveFromSuperview();
									mainholder.Ghost = null;
								}
							}

							holdingview.Center = one.Center;

							if (holdingview.Ghost != null)
							{
								holdingview.Ghost.GhostOf = null;
								holdingview.Ghost.RemoveFromSuperview();
								holdingview.Ghost = null;
							}
							holdingview.Hidden = false;
							holdingview.UserInteractionEnabled = true;
						}
					}
				}
			}
            
			// The room-coordinate centre is computed while thingview is still under its old
			// parent; only then is it reparented to the room.
			thingview.Object.Center = thingview.RoomView.ConvertPointFromView(thingview.Center, thingview.superview);

			thingview.Center = thingview.Object.Center;

			RoomView?.AddSubview(thingview);

            // The holder's transform no longer applies, so the view is reset and given the
            // object's own scale if one is set.
            thingview.SetIdentityTransform();
            if (thingview.Object.NumberValue("scale") != 0)
            {
                var s = (float)thingview.Object.NumberValue("scale");
                thingview.Scale = s;
            }




            // The model is updated after the view moves, and the Holders callback for the vacated
            // part runs on this holder.
            Object.DropFrom(thingview.Object, wherehold);
            thingview.UpdateImage();
			
			if (wherehold != null)
			{
				var ourmethod = typeof(Holders).GetMethod(wherehold.Substring(0, 1).ToUpper() + wherehold.Substring(1));
                if (ourmethod != null)
                {
                    ourmethod.Invoke(null, new ObjectView[] { this });
                }
			}

			FetcherView.SharedFetcherView.UpdatePerson(Object);

			return thingview;
		}

		/// <summary>
		/// Previews a garment: the object is stored in TryWearing under its clothes "type", this
		/// person is redrawn with it, and the garment itself fades to 20% alpha.
		/// </summary>
		public void TryOn(ObjectView thingview)
		{
            if (thingview == null) return;
            var clothes = thingview.Object.ObjectValue("clothes") as NSDictionary;
			TryWearing.SetObjectForKey(thingview.Object, clothes.ObjectForKey("type").ToString());
			SetNeedsDisplay();
			MPCHandler.ViewChanged(this);

			Animate(0.3, 0, UIViewAnimationOption.AllowUserInteraction, () =>
	        {
		    thingview.Alpha = 0.2f;
    	    }, null);
		}

		/// <summary>
		/// Ends a preview by removing the garment's type from TryWearing, redrawing, and fading the
		/// garment back to full alpha.
		/// </summary>
		public void StopTryingOn(ObjectView thingview)
		{
			if (thingview == null) return;
			var clothes = thingview.Object.ObjectValue("clothes") as NSDictionary;
			TryWearing.Remove(clothes.ObjectForKey("type").ToString());
			SetNeedsDisplay();
			MPCHandler.ViewChanged(this);
			Animate(0.3, 0, UIViewAnimationOption.AllowUserInteraction, () =>
	   {
		   thingview.Alpha = 1f;
	   }, null);
		}


		/// <summary>
		/// Puts the garment on for real. Previews are cleared first. When Object.Wear returns an
		/// object, that object is set at this view's room position, 25 in front of the person
		/// (clamped to the screen edge), with its drop sound. The garment's own view is then
		/// removed, since it is drawn inside the person's composite.
		/// </summary>
		public void Wear(ObjectView thingview)
		{
			TryWearing.RemoveAllObjects();

			var holder = Object.Wear(thingview.Object);
			if (holder != null)
			{
				holder.Center = superview.ConvertPointToView(Center, RoomView);
				holder.Z = Object.Z + 25;

				var screen_edge = RoomView.Room.GetScreenEdge();
				if (holder.Z > screen_edge)
				{
					holder.Z = screen_edge;
				}
				if (holder.StringValue("dropsound") != null)
				{
					RoomView.PlaySoundMustFinish(holder.StringValue("dropsound"));
				}
				RoomView.SetNeedsLayout();
			}
			Object.Updated();
			SetNeedsDisplay();
			MPCHandler.ViewChanged(this);
			MPCHandler.ViewDeleted(thingview);
			thingview.RemoveFromSuperview();
		}

		/// <summary>
		/// Removes the worn item in the model and asks the room to lay out again, which places the
		/// item back in the room.
		/// </summary>
		public void Takeoff(DHObject thing)
		{
			Object.Takeoff(thing);
			RoomView.SetNeedsLayout();
		}

		#endregion

		#region transparency and hit testing

		/// <summary>
		/// Hit-tests against a grid built by sampling the image every 4 units. Object 100x60 gives
		/// a 25x15 grid; point (41,22) maps to cell (10,5), entry 5*25+10 = 135. Points outside the
		/// grid are transparent, fetcher views are always opaque, and when the image cannot be read
		/// the answer is opaque and the grid is retried next call.
		/// </summary>
		public bool IsTransparentAtXAndY(int xx, int yy)
		{

			if (ForFetcher) return false;



			uint width = (uint)(Object.Width);
			uint height = (uint)(Object.Height);
			xx /= 4;
			yy /= 4;

			// Grid size is rounded, so a width of 102 gives 26 columns.
			width = (uint)Math.Round(width / 4.0);
			height = (uint)Math.Round(height / 4.0);


			if (xx >= width || yy >= height)
			{
				return true;
			}
			if (xx < 0 || yy < 0)
			{
				return true;
			}

			if (TransparencyData == null)
			{
				var lazyimage = DHImage.ImageNamed(CurrentImage, false, true, false);


				if (lazyimage == null) return false;
				var bimage = lazyimage;


				if (bimage.Size.Width == 0) return false;

				var osprite = bimage.CGImage;

				if (osprite.Texture.XNATexture == null) return false;



				var data = new XnaColor[osprite.Texture.PixelsHigh * osprite.Texture.PixelsWide];
				TransparencyData = new bool[width * height];
				osprite.Texture.XNATexture.GetData<XnaColor>(data);

				int x;
				int i = 0;

				// Sampling steps 4 pixels, or 8 on high-resolution images, which have two pixels
				// per unit, so each sample lines up with one grid cell.
				for (int y = 0; y < osprite.Texture.PixelsHigh && i < height; y += 4 * (bimage.HiRes ? 2 : 1))
				{
					x = 0;
					for (int p = 0; p < osprite.Texture.PixelsWide && x < width; p += 4 * (bimage.HiRes ? 2 : 1))
					{


						// A pixel with alpha above 128 counts as solid.
						if (data[y * osprite.Texture.PixelsWide + p].A > 128)
						{

							TransparencyData[i * width + x] = true;
						}
						x++;
					}
					i++;
				}
			}
			// Rounding can make the grid larger than the sampled image; cells past the filled data
			// count as transparent.
			if (yy * width + xx >= TransparencyData.Length)

			{

				return true;
            }


			return !TransparencyData[yy * width + xx];

		}

		/**********************************
		 * Hit testing
		 * *******************************/

		public override DHView HitTest(CCPoint point)
		{
			// The default touch radius is 30.
			return HitTestWithRadius(point, 30);
		}

		/// <summary>
		/// Returns the view a touch at point selects. Child views are tried from the top of the
		/// stack down, and the hit child with the highest ZPosition wins; if none is hit, this view
		/// is tested with a touch rectangle around the point. A subview_hit_test callback can veto
		/// testing the children.
		/// </summary>
		public DHView HitTestWithRadius(CCPoint point, float radius)
		{
			if (!UserInteractionEnabled || Hidden) return null;

			if (Object.Hidden) return null;

			// A holder with select_all_held makes any hit on its contents select the holder
			// itself.
			bool all_held_selectable = Object.Held && Object.Held_by.Bool("select_all_held");

			DHView v;
			bool success = true;
			// first run through children
			{
				if (Object.StringValue("subview_hit_test") != null) {
					string callback = Object.StringValue ("subview_hit_test");
					var ourmethod = typeof(Interactions).GetMethod (callback.Substring (0, 1).ToUpper () + callback.Substring (1));
					if (ourmethod != null) {
						success = (bool)ourmethod.Invoke (null, new object[] { this, point });
					}
				}
			}



			if (success) {

				ObjectView found = null;
				float foundz = 0;
				for (int i = Subviews.Count; i > 0; i--) {
					var ob = Subviews [i - 1] as ObjectView;
					if (ob != null) {
						v = ob.HitTestWithRadius (Subviews [i - 1].ConvertPointFromParentView (point), radius);
						if (v != null) {
							// Hits on contents select the whole holder when select_all_held
							// applies or when this view sits directly in the fetcher.
							if (all_held_selectable || superview.superview is FetcherView) {
								return this;
							}
							// Don't return views for holders
							if (!(Subviews [i - 1] is ObjectView))
								return this;

							// Pick the hit subview with the highest z
							if (found == null || foundz < ob.Layer.ZPosition) {
								found = (ObjectView)v;
								foundz = ob.Layer.ZPosition;
							}
						}
					}
				}
				if (found != null)
					return found;
			}

			// Objects with ignore_touch can still pass touches to their children above, but are
			// never hit themselves.
			if (Object.BoolValue("ignore_touch")) {
				return null;
			}
            CGRect rect;
            // On phones the touch rect is radius wide and twice radius tall, reaching 1.5 radius
            // towards smaller y: radius 30 at (100,100) gives x 85..115, y 55..115. Doors on
            // phones use a small square of half the radius, and tablets use a strip half as wide.
            if (!DHHouse.isPad()) {
                rect = CGRect.Make(point.X - radius / 2, point.Y - radius * 1.5f, radius, radius * 2f);

				if (Object.door)
				{
					rect = CGRect.Make(point.X - radius / 4, point.Y - radius/4, radius / 2, radius/2);
				}
            } else {
                rect = CGRect.Make(point.X - radius / 4, point.Y - radius * 1.5f, radius / 2, radius * 2f);
            }


			if (CGRect.IntersectsRect(rect, Bounds))
			{
                // Hit the transparency thing in a level of radius of the touch
			
				if (Object.BoolValue("transparency_hitbox"))
				{

					var rx = point.X;
					var ry = point.Y;

					// Hit the center first
					v = HitTestPoint(point);
					if (v != null) {
						return v;
					}

                    // The left, right and up probes sit a full radius away; the two final diagonal
                    // probes use radius divided by 1.7 (17.6 for 30), offset twice that towards
                    // smaller y.
                    v = HitTestPoint(new CCPoint(rx - radius, ry));
                        if (v != null) {
                            return v;
                        }
                        v = HitTestPoint(new CCPoint(rx + radius, ry));
							if (v != null) {
							     return v;
						    }
							v = HitTestPoint(new CCPoint(rx, ry - radius));
							 if (v != null) {
							    return v;
							}
							radius /= 1.7f;
							v = HitTestPoint(new CCPoint(rx + radius, ry - radius - radius));
							if (v != null) {
							    return v;
							}
							v = HitTestPoint(new CCPoint(rx - radius, ry - radius -radius  ));
							
							if (v != null) {
							    return v;
							}
                    }
                else
                {
                    // Without a transparency hitbox, any overlap of the touch rect with the bounds
                    // is a hit.
                    return this;
                }
			}
			return null;
		}

        /// <summary>
        /// A single-point test in this view's coordinates, using the transparency grid when the
        /// object asks for it.
        /// </summary>
        public DHView HitTestPoint(CCPoint point)
        {
            if (CGRect.ContainsPoint(Bounds, point))
            {
                if(!Object.BoolValue("transparency_hitbox"))
                {
                    return this;
                }
                if (!IsTransparentAtXAndY((int)point.X, (int)point.Y))
                {
                    return this;
                }
            }
            return null;
        }

		/// <summary>
		/// Like HitTestPoint, but hidden views and objects marked ignore never match.
		/// </summary>
		public DHView HitTestPointVisible(CCPoint point)
		{
			if (Hidden) return null;



			if (CGRect.ContainsPoint(Bounds, point))
			{
				if (Object.BoolValue("ignore")) return null;
				if (!Object.BoolValue("transparency_hitbox")) {
					return this;
				}else {
					if (!IsTransparentAtXAndY ((int)point.X, (int)point.Y)) {
						return this;
					}
				}



			}
			return null;
		}

		/// <summary>
		/// Narrows the frame of a door-like object so its free edge follows location while the
		/// fixed side stays put. Left side: with rect x 100..300 and open_until 60, location x 150
		/// gives edge 180 and a frame from 100, 80 wide. The edge is kept at least open_until
		/// (default 60) from the fixed side and within the object's rect.
		/// </summary>
		public void SetFixedSideFrame(CCPoint location)
		{
			float extraamount = (float)Object.NumberValue("open_until");
			if (extraamount == 0) extraamount = 60;
            if (Object.StringValue("fixed_side").IsEqualToString("left"))
			{
				var x = location.X + 30;
				if(x > CGRect.GetMaxX(Object.Rect))
				{
					x = CGRect.GetMaxX(Object.Rect);
				}
				if (x < CGRect.GetMinX(Object.Rect) + extraamount)
				{
					x = CGRect.GetMinX(Object.Rect) + extraamount;
				}
				Frame = CGRect.Make(CGRect.GetMinX(Object.Rect), CGRect.GetMinY(Frame), Object.Width - (CGRect.GetMaxX(Object.Rect) - x), Object.Height);

			}
			else
			{
				// For the right side the touch is moved 30 the other way and the frame starts at
				// the free edge.
				var x = location.X - 30;
				if (x < CGRect.GetMinX(Object.Rect))
				{
					x = CGRect.GetMinX(Object.Rect);
				}
				if (x > CGRect.GetMaxX(Object.Rect) - extraamount)
				{
					x = CGRect.GetMaxX(Object.Rect) - extraamount;
				}
				Frame = CGRect.Make(x, CGRect.GetMinY(Frame), Object.Width - (x - CGRect.GetMinX(Object.Rect)), Object.Height);
			}
		}




		/// <summary>
		/// Tests whether two object views overlap in room coordinates. Both need a parent and a
		/// room, or the answer is false. A plain rectangle test is used unless a transparency
		/// hitbox applies, in which case nine points of the smaller view's rect are checked against
		/// the larger view's opaque pixels.
		/// </summary>
		public bool IntersectsWith(ObjectView other)
		{
			if (other == null) return false;
			ObjectView bigger = this;
			ObjectView smaller = other;
			// The larger view by bounds area is the one sampled, so only its transparency is taken
			// into account.
			if (CGRect.GetWidth(bigger.Bounds) * CGRect.GetHeight(bigger.Bounds) < CGRect.GetWidth(smaller.Bounds) * CGRect.GetHeight(smaller.Bounds))
			{
				bigger = other;
				smaller = this;
			}

			RoomView roomview = smaller.RoomView;
			if (roomview == null || smaller.superview == null || bigger.superview == null) { return false; }
			CGRect smallerRect = smaller.superview.ConvertRectToView(smaller.Frame,roomview);
            CGRect biggerRect = bigger.superview.ConvertRectToView(bigger.Frame, roomview);


			// With neither view using a transparency hitbox, either view using simple_hitbox, or a
			// missing image, rectangles decide.
			if (!bigger.Object.BoolValue("transparency_hitbox")  
			    && !smaller.Object.BoolValue("transparency_hitbox")
			    || smaller.Object.BoolValue("simple_hitbox") || bigger.Object.BoolValue("simple_hitbox") 
			    || smaller.CurrentImage == null || bigger.CurrentImage == null) 
			{
				return CGRect.IntersectsRect(smallerRect, biggerRect);
			}

			if (!CGRect.IntersectsRect(smallerRect, biggerRect)) {
				return false;
			}

			// The smaller rect is converted into the larger view's coordinates, since HitTestPoint
			// works in its own bounds.
			smallerRect = roomview.ConvertRectToView(smallerRect, bigger);

			// Check a pattern of 9 hit points in the intersection region (corners, edges and middle)
			CCPoint p = new CCPoint(CGRect.GetMinX(smallerRect), CGRect.GetMinY(smallerRect));
			if (bigger.HitTestPoint(p) != null)
				return true;
			p = new CCPoint(CGRect.GetMidX(smallerRect), CGRect.GetMidY(smallerRect));
			if (bigger.HitTestPoint(p) != null)
				return true;
			p = new CCPoint(CGRect.GetMinX(smallerRect), CGRect.GetMaxY(smallerRect));
			if (bigger.HitTestPoint(p) != null)
				return true;
			p = new CCPoint(CGRect.GetMaxX(smallerRect), CGRect.GetMinY(smallerRect));
			if (bigger.HitTestPoint(p) != null)
				return true;
			p = new CCPoint(CGRect.GetMaxX(smallerRect), CGRect.GetMaxY(smallerRect));
			if (bigger.HitTestPoint(p) != null)
				return true;

			p = new CCPoint(CGRect.GetMidX(smallerRect), CGRect.GetMinY(smallerRect));
			if (bigger.HitTestPoint(p) != null)
				return true;
			p = new CCPoint(CGRect.GetMidX(smallerRect), CGRect.GetMaxY(smallerRect));
			if (bigger.HitTestPoint(p) != null)
				return true;
			p = new CCPoint(CGRect.GetMinX(smallerRect), CGRect.GetMidY(smallerRect));
			if (bigger.HitTestPoint(p) != null)
				return true;
			p = new CCPoint(CGRect.GetMaxX(smallerRect), CGRect.GetMidY(smallerRect));
			if (bigger.HitTestPoint(p) != null)
				return true;

			return false;
		}

		#endregion

		#region interactions

		/// <summary>
		/// Records the view this one is interacting with and the interaction in use. Changing the
		/// partner while an interaction is running removes this view from the room's continuous
		/// list and calls Interactions.&lt;Action&gt;_stop; an action "abc" calls
		/// Interactions.Abc_stop. A new continuous action registers with the room view.
		/// </summary>
		public void InteractingWithInteraction(ObjectView subject, DHInteraction action)
		{
			if (subject != _interactingWith && InteractingWithAction != null)
			{
				if (RoomView != null)
				{
					RoomView.RemoveInteractingObjectView(this);
				}
				var callback = InteractingWithAction.Action + "_stop";
				var ourmethod = typeof(Interactions).GetMethod(callback.Substring(0, 1).ToUpper() + callback.Substring(1));
				if (ourmethod != null)
				{
					ourmethod.Invoke(null, new ObjectView[] { this });
				}
			}

			InteractingWithAction = action;
			_interactingWith = subject;

			if (action != null && action.Continuous && RoomView != null)
			{
				RoomView.AddInteractingObjectView(this);
			}
		}

		#endregion


		// Dispose

		protected override void Dispose(bool disposing)
		{
			// Repeated calls do nothing after the first.
			if (disposed) return;
			base.Dispose(disposing);
			UnscheduleAll();
			// Children are disposed, and particle emitters among them are frozen too.
			foreach (var child in Subviews)
			{
				child.Dispose();
				if (child is ParticleEmitter) ((ParticleEmitter)child).Freeze();
			}
			// The body's user data is cleared before the body is destroyed, so nothing refers back
			// to this view from the physics world.
			if (B2Body != null)
			{
				B2Body.UserData = null;
				B2Body.World.DestroyBody(B2Body);
			}
			sound?.Dispose();
			finishingSound?.Dispose();
			BackgroundSound?.Stop();
			BackgroundSound?.Release();

			// Only the ghost's back-link is cleared; the ghost view itself stays where it is.
			if (Ghost != null)
			{
				Ghost.GhostOf = null;
			}
			TransparencyData = null;

			sound = null;
			finishingSound = null;
			BackgroundSound = null;
			rt?.Texture.Dispose();
			Sprite?.Dispose();
			disposed = true;
		}

		~ObjectView()
		{
			Dispose(false);
		}


        #region interactions


        // returns all recursive child views, in the list in reverse order
        public CCRawList<ObjectView> GetSubViewsForInteractions()
        {
            // Collects descendant views that can take part in interactions, each child's
            // descendants listed before the child. Hidden views, views with interactions disabled,
            // and views represented by a ghost are left out. A hidden object or
            // contents_dont_interact returns an empty list.
            var views = new CCRawList<ObjectView>(false);
            if (Object.Hidden) return views;
            if (Object.BoolValue("contents_dont_interact")) return views;
            foreach (var c in Subviews)
            {
                if (c is ObjectView && !c.Hidden && !((ObjectView)c).InteractionsDisabled && ((ObjectView)c).Ghost == null)
                {
                    if (!Object.BoolValue("contents_dont_interact"))
                    {
                        views.AddRange(((ObjectView)c).GetSubViewsForInteractions());
                    }
                    views.Add((ObjectView)c);
                }
            }
            return views;
        }

        

        //************ carry objects around

        public bool DoInteractions(bool moving)
        {
            
            // Checks this view against every other room view and applies the first interaction
            // that fits: wearing or previewing clothes, bandaging, putting things on a person's
            // parts, sitting, and object-defined interactions. With moving true (during a drag)
            // most cases only preview and record the ongoing interaction; with moving false (on
            // release) they are carried out. Returns true when something applied.
            bool has_interactions = false;
            if (InteractionsDisabled || Object.Destroyed || RoomView == null) return false;
            ObjectView thisview = this;

            if (thisview.Object.Hidden)
            {
                thisview.InteractingWith = null;
                return false;
            }
    
            // An object still flying with squared speed over 500 does not interact when not being
            // dragged.
            if (thisview.Object.Vector_squared > 500 && !moving)
            {
                thisview.InteractingWith = null;
                return false;
            }

            var views = new CCRawList<ObjectView>(RoomView.GetAllObjectViewsForInteraction(), false);
			
			var checkinteractions = new CCRawList<ObjectView>(false);
            if (moving)
            {
                checkinteractions = new CCRawList<ObjectView>(false);
                checkinteractions.Add(this);
            }

            // Views inside this one are removed from the candidates, so an object never interacts
            // with its own contents.
            foreach (var v in AllSubViews)
            {
                if (v is ObjectView)
                    views.FastRemove((ObjectView)v);
            }

            // This view's rect is converted to room coordinates so it can be compared with every
            // candidate's rect.
            var thistouchrect = Frame;

            if (superview != RoomView)
            {
                thistouchrect = superview.ConvertRectToView(Frame, RoomView);
            }

            foreach (var view in views)
            {

                DHObject viewob = view.Object;
                if (viewob.Hidden)
                {
                    continue;
                }


                ObjectView thingview = view;
                ObjectView checkview = thisview;


                // Here thingview is the candidate being hit and checkview is this view, the one
                // being dragged or dropped.
                var interactionsThisMoving = thingview.Object.InteractsWithWhileMoving(checkview.Object, moving);
                bool ignoredfordummy = false;
                // While dragging, a candidate with no interactions is skipped unless this is
                // clothing, the candidate is a seat, or this is a bandage, since those cases are
                // handled below.
                if (moving && interactionsThisMoving.Count == 0)
                {
                    ignoredfordummy = true;
                    var clothes = checkview.Object.ObjectValue("clothes") as NSDictionary;
                    if (clothes != null)
                    {
                        ignoredfordummy = false;
                    }

                    if (thingview.Object.StringValue("seat") != null)
                    {
                        ignoredfordummy = false;
                    }

                    if (checkview.Object.IsType("bandage"))
                    {
                        ignoredfordummy = false;
                    }
                }

                var viewsvisiblerect = thingview.Frame;
                if (!ignoredfordummy)
                {
                    if (thingview.superview != RoomView)
                    {
                        viewsvisiblerect = thingview.superview.ConvertRectToView(thingview.Frame, RoomView);
                    }

                    if (CGRect.IntersectsRect(viewsvisiblerect, thistouchrect))
                    {
						if (!thingview.Object.Open)
						{
							// Open objects are skipped, and so are sleeping objects except babies.
							if (!thingview.Object.Position_state.IsEqualToString("sleep") || thingview.Object.PersonType.IsEqualToString("baby"))
							{

								if (checkview.superview != thingview && !checkview.Object.Hidden)
								{
								#region wear clothes
									var clothes = checkview.Object.ObjectValue("clothes") as NSDictionary;
									DHObject personob;
									if (clothes != null && thingview.Object.IsType("person") && thingview.IntersectsWith(checkview))
									{
										// The garment's "for" value is either a single person type
										// or an array of them; pregnancy clothes never apply to
										// teenagers.
										var forobj = clothes.ObjectForKey("for");
										bool applies = false;
										if (forobj is NSString)
										{
											applies = thingview.Object.PersonType.IsEqualToString(forobj.ToString());
										}
										else
										{
											foreach (NSString nstr in (NSArray)forobj)
											{
												if (thingview.Object.PersonType.IsEqualToString(nstr.ToString()))
													applies = true;
											}
										}

										if (applies && checkview.Object.Bool("pregnancy") && thingview.Object.Bool("teenager"))
										{
											applies = false;
										}

										if (applies) //if applies is true then we're at wearing a dress on a person
										{
											var wearingclothespoint = checkview.superview.ConvertPointToView(checkview.Center, thingview);
											// The garment's centre must be within 50 units of the
											// person's centre: an offset of (30,30) gives 1800 and
											// applies, while (30,40) gives exactly 2500 and does
											// not.
											double distsq = Math.Pow(thingview.Bounds.size.Width / 2 - wearingclothespoint.X, 2) + Math.Pow(thingview.Bounds.size.Height / 2 - wearingclothespoint.Y, 2);
											if (distsq < 50 * 50)
											{
												// On release the garment is worn; while dragging,
												// the person previews it, and TryOn runs only when
												// the garment was not already previewing on this
												// person.
												if (!moving)
												{

													thingview.Wear(checkview);

													return true;
												}
												else if (checkview.Object.Moving)
												{
													if (checkview.InteractingWith != thingview)
														thingview.TryOn(checkview);
													checkview.InteractingWithInteraction(thingview, DHInteraction.DummyInteraction("tryOn"));
													return true;
												}
											}

										}
									}
								#endregion


								personob = thingview.Object;
								#region apply bandages
								if (checkview.Object.IsType("bandage") && checkview.Object.held == false && personob.IsType("person") && !personob.IsType("pet")
									&& personob.GetRectFor("lefthand") != null && !personob.Bool("not_for_fetcher")
									&& thingview.IntersectsWith(checkview)
									&& !personob.PersonType.IsEqualToString("baby"))
								{
									CGRect checkviewsvisiblerect = checkview.superview.ConvertRectToView(checkview.Frame, thingview);
									var pt = personob.PersonType;
									var bandageson = new NSDictionary();
									// Existing bandages are collected by the limb named in their
									// bandageon value; a limb whose entry reads as NSNull has none
									// yet.
									if (personob.GetObjectsOn("bandages") is NSArray)
									{
										foreach (DHObject bandage in (NSArray)personob.GetObjectsOn("bandages"))
										{
											bandageson[bandage.StringValue("bandageon")] = new NSNumber(true);
										}
									}
									if (personob.GetRectFor("lefthand") != null && CGRect.IntersectsRect(CGRect.Offset(personob.GetRectFor("lefthand").CGRectValue(), 25, -25), checkviewsvisiblerect) && bandageson["leftarm"] is NSNull)
									{  // 25 & -25 offset so that touching the hand itself counts rather than the top of the forearm
										checkview.Object.Position_state = pt + "-arm-left-stand";
										// While dragging only the bandage's pose changes to
										// preview the fit; on release it is held on the person's
										// "bandages" part.
										if (!moving)
										{

											checkview.Object.StringValue("bandageon", "leftarm");
											thingview.Hold(checkview, "bandages");
											return true;
										}
									}
									else if (personob.GetRectFor("righthand") != null && CGRect.IntersectsRect(CGRect.Offset(personob.GetRectFor("righthand").CGRectValue(), -25, -25), checkviewsvisiblerect) && bandageson["rightarm"] is NSNull)
									{
										checkview.Object.Position_state = pt + "-arm-right-stand";
										if (!moving)
										{

											checkview.Object.StringValue("bandageon", "rightarm");
											thingview.Hold(checkview, "bandages");
											return true;
										}
									}
									else if (personob.GetRectFor("head") != null && CGRect.IntersectsRect(personob.GetRectFor("head").CGRectValue(), checkviewsvisiblerect) && bandageson["head"] is NSNull)
									{
										checkview.Object.Position_state = "onhead";
										if (!moving)
										{

											checkview.Object.StringValue("bandageon", "head");
											thingview.Hold(checkview, "bandages");
											return true;
										}
									}
									else
									{
										// A bandage over none of the free limbs shows its "moving"
										// pose while dragged and loses its limb on release.
										if (moving)
										{
											checkview.Object.Position_state = "moving";
										}
										else
										{
											checkview.Object.Position_state = "";
											checkview.Object.StringValue("bandageon", "");
										}


									}
									checkview.UpdateImage();
								}
								#endregion

								#region put on clothes
								if (personob.IsType("person") || personob.IsType("holder"))
								{
									if (!personob.IsType("pet"))
									{
										if (clothes == null || checkview.InteractingWith == null)
										{
											// Hats and necklaces are tested on release against the
											// head rect moved 20 units down. The head area must
											// also be visible apart from the dragged item, and
											// hats go to "head" while necklaces go to "necklace".
											if (!moving && (checkview.Object.Hat || checkview.Object.IsType("necklace")))
											{
												CGRect thingheadrect = thingview.Object.GetRectFor("head")?.CGRectValue();

												if (thingheadrect != null)
												{
													thingheadrect = CGRect.Make(thingheadrect.origin.X, thingheadrect.origin.Y + 20, CGRect.GetWidth(thingheadrect), CGRect.GetHeight(thingheadrect));
													CGRect checkviewrect = checkview.superview.ConvertRectToView(checkview.Frame, thingview);
													if (CGRect.IntersectsRect(thingheadrect, checkviewrect))
													{
														if (thingview.RoomView.IsPartVisibleRectExclude(thingview, thingview.ConvertRectToView(thingheadrect, thingview.RoomView), checkview))
														{

															if (thingview.Object.HasPart("head") && checkview.Object.Hat)
															{
																thingview.Hold(checkview, "head");
																thisview.InteractingWith = null;
																return true;
															}
															else if (thingview.Object.HasPart("necklace") && checkview.Object.IsType("necklace"))
															{
																thingview.Hold(checkview, "necklace");
																thisview.InteractingWith = null;
																return true;
															}
														}
													}
												}
											}


											if (!moving && checkview.Object.IsType("necklace"))
											{
												CGRect thingheadrect = thingview.Object.GetRectFor("necklace")?.CGRectValue();
												CGRect checkviewrect = checkview.superview.ConvertRectToView(checkview.Frame, thingview);

												if (thingview.Object.HasPart("necklace") && CGRect.IntersectsRect(thingheadrect, checkviewrect) && thingview.RoomView.IsPartVisibleRectExclude(thingview, thingview.ConvertRectToView(thingheadrect, thingview.RoomView), checkview))
												{
													thingview.Hold(checkview, "necklace");
													thisview.InteractingWith = null;
													return true;

												}
											}

											if (!moving && checkview.Object.Glasses)
											{
												CGRect thingheadrect = thingview.Object.GetRectFor("glasses")?.CGRectValue();


												CGRect checkviewrect = checkview.superview.ConvertRectToView(checkview.Frame, thingview);

												if (thingview.Object.HasPart("glasses") && CGRect.IntersectsRect(thingheadrect, checkviewrect) && thingview.RoomView.IsPartVisibleRectExclude(thingview, thingview.ConvertRectToView(thingheadrect, thingview.RoomView), checkview))
												{
													thingview.Hold(checkview, "glasses");
													thisview.InteractingWith = null;
													return true;
												}
											}
											// Holdable items try the left hand first, then the
											// right, each needing overlap and visibility of that
											// hand's rect.
											if (!moving && checkview.Object.Holdable)
											{
												CGRect thingheadrect = thingview.Object.GetRectFor("lefthand")?.CGRectValue();

												CGRect checkviewrect = checkview.superview.ConvertRectToView(checkview.Frame, thingview);

												if (thingview.Object.HasPart("lefthand") && CGRect.IntersectsRect(thingheadrect, checkviewrect) && thingview.RoomView.IsPartVisibleRectExclude(thingview, thingview.ConvertRectToView(thingheadrect, thingview.RoomView), checkview))
												{
													thingview.Hold(checkview, "lefthand");
													thisview.InteractingWith = null;
													return true;
												}

												thingheadrect = thingview.Object.GetRectFor("righthand")?.CGRectValue();

												checkviewrect = checkview.superview.ConvertRectToView(checkview.Frame, thingview);

												if (thingview.Object.HasPart("righthand") && CGRect.IntersectsRect(thingheadrect, checkviewrect) && thingview.RoomView.IsPartVisibleRectExclude(thingview, thingview.ConvertRectToView(thingheadrect, thingview.RoomView), checkview))
												{
													thingview.Hold(checkview, "righthand");
													thisview.InteractingWith = null;
													return true;
												}

											}
										}
									}
								}
								#endregion

								#region do interactions

								if (thingview.IntersectsWith(checkview))
								{
									// Sitting needs this object to have a bottom point (bottomy),
									// the candidate to be a seat, and this object not to be held.
									if (checkview.Object.NumberValue("bottomy") != 0 && thingview.Object.StringValue("seat") != null && !checkview.Object.held)
									{

										var applies = true;
										var seat_for = thingview.Object.ObjectValue("seat_for");
										if (!(seat_for is NSNull))
										{
											// seat_for lists which person types may sit. A
											// wheelchair or stroller may only sit when seat_for
											// allows it and it already has someone in its seat;
											// without seat_for, wheelchairs never sit.
											applies = ((NSDictionary)seat_for).ObjectForKey(checkview.Object.PersonType).BoolValue();
											if (!applies && checkview.Object.IsType("wheelchair") && ((NSDictionary)seat_for)["wheelchair"].BoolValue())
											{
												applies = checkview.Object.GetObjectOn("seat") != null;
											}

											if (!applies && checkview.Object.IsType("stroller") && ((NSDictionary)seat_for)["stroller"].BoolValue())
											{
												applies = checkview.Object.GetObjectOn("seat") != null;
											}
										}
										else
										{
											//defaults
											if (checkview.Object.IsType("wheelchair"))
											{
												applies = false;
											}
										}

									

										if (applies)
										{
											var seatcenter = new CCPoint((float)thingview.Object.NumberValue("seatx"),
																		 (float)thingview.Object.NumberValue("seaty"));
											var bottomcenter = new CCPoint((float)(checkview.Object.Width / 2 + checkview.Object.NumberValue("bottomx")),
																		 (float)(checkview.Object.Height / 2 + checkview.Object.NumberValue("bottomy")));
											var viewbottomcenter = checkview.ConvertPointToView(bottomcenter, thingview);
											// The bottom point must land within seatradius
											// (default 35) of the seat point. Seat at (100,80) and
											// bottom at (120,95) give 400+225 = 625, under 1225,
											// so it sits.
											double distsq = Math.Pow(seatcenter.X - viewbottomcenter.X, 2) + Math.Pow(seatcenter.Y - viewbottomcenter.Y, 2);
											var pos_statecopy = checkview.Object.Position_state.Copy();
											int seatradius = (int)thingview.Object.NumberValue("seatradius");
											if (seatradius == 0)
												seatradius = 35;

											if (distsq < seatradius * seatradius)
											{
												checkview.Object.Position_state = "sitting-" + thingview.Object.StringValue("seat");

												// On release the object sits; while dragging it only
												// takes the sitting pose and is raised to ZPosition
												// 400000 above everything.
												if (!moving)
												{
													checkview.Sit(thingview);
												}
												else
												{
													checkview.Layer.ZPosition = 400000; //moving in the air
												}
												checkview.InteractingWithInteraction(thingview, DHInteraction.DummyInteraction("sitting"));


												if (!checkview.Object.Position_state.IsEqualToString(pos_statecopy))
												{
													checkview.UpdateImage();
												}
												return true;
											}
										}
									}





									if (interactionsThisMoving.Count > 0)
									{
										foreach (var interaction in interactionsThisMoving)
										{
											// Only non-collision interactions are run here. When
											// the interaction's Subject flag is set, the two views
											// swap roles for the call and are swapped back
											// afterwards.
											if (!interaction.Collision)
											{

												DHObject oldholder;
												DHObject checkholder;
												int oldHolderCompareVal;
												int checkHolderCompareVal;
											
												if (interaction.Subject)
												{
													var c = checkview;
													checkview = thingview;
													thingview = c;
												}

												oldholder = thingview.Object.GetHolderOfType("person");
												checkholder = checkview.Object.GetHolderOfType("person");
												// The person holding each side is recorded with its
												// sync value, so a change caused by the interaction
												// can trigger a fetcher refresh.
												oldHolderCompareVal = oldholder == null ? 0 : oldholder.ObjectSyncVal;
												checkHolderCompareVal = checkholder == null ? 0 : checkholder.ObjectSyncVal;

												bool checkok = true;
												// Check_position_state and Check_state make the
												// object briefly take that state, redraw and test
												// the overlap again, then restore the old state and
												// image; failing either test blocks the interaction.
												if (interaction.Check_position_state != null)
												{
													var pos_state = thingview.Object.Position_state.Copy();
													thingview.Object.Position_state = interaction.Check_position_state;
													thingview.UpdateImage();
													CGRect newRect = CGRect.Make(thingview.Center.X - thingview.Object.Width / 2, thingview.Center.Y - thingview.Object.Height / 2, thingview.Object.Width, thingview.Object.Height);
													var visibleNewRect = thingview.superview.ConvertRectToView(newRect, RoomView);
													if (!thingview.IntersectsWith(checkview))
													{
														checkok = false;
													}

													thingview.Object.Position_state = pos_state;
													thingview.UpdateImage();
												}
												if (interaction.Check_state != null)
												{
													var pos_state = thingview.Object.Position_state.Copy();
													thingview.Object.Position_state = interaction.Check_state;
													thingview.UpdateImage();
													CGRect newRect = CGRect.Make(thingview.Center.X - thingview.Object.Width / 2, thingview.Center.Y - thingview.Object.Height / 2, thingview.Object.Width, thingview.Object.Height);
													var visibleNewRect = thingview.superview.ConvertRectToView(newRect, RoomView);
													if (!thingview.IntersectsWith(checkview))
													{
														checkok = false;
													}

													thingview.Object.Position_state = pos_state;
													thingview.UpdateImage();
												}



												if (checkok)
												{
                                                    Func<ObjectView, ObjectView, bool> cachedfunc = null;
                                                    // Resolved delegates are cached by action name,
                                                    // including null for actions with no matching
                                                    // method, so the reflection lookup happens once per
                                                    // name.
                                                    if (interaction.Action != null && !Interactions.DelegateCache.TryGetValue(interaction.Action, out cachedfunc))
                                                    {
													   var ourmethod = typeof(Interactions).GetMethod(interaction.Action.Substring(0, 1).ToUpper() + interaction.Action.Substring(1), new System.Type[] {typeof(ObjectView), typeof(ObjectView)});
													   if (ourmethod != null)
													   {
														   cachedfunc = (Func<ObjectView, ObjectView, bool>)Delegate.CreateDelegate(typeof(Func<ObjectView, ObjectView, bool>), ourmethod);
													   }
													   Interactions.DelegateCache[interaction.Action] = cachedfunc;
												   }
													if (cachedfunc != null && cachedfunc(thingview, checkview))
                                                    {
                                                        // The fetcher panel is refreshed for each holding
                                                        // person whose sync value changed, the second only
                                                        // when it is a different person.
                                                        if (oldholder?.ObjectSyncVal != oldHolderCompareVal)
                                                        {
                                                            FetcherView.SharedFetcherView.UpdatePerson(oldholder);
                                                        }
                                                        if (oldholder != checkholder)
                                                        {
                                                            if (checkholder?.ObjectSyncVal != checkHolderCompareVal)
                                                            {
                                                                FetcherView.SharedFetcherView.UpdatePerson(checkholder);
                                                            }
                                                        }

														

                                                        if (!moving)
                                                        {
                                                            thingview.Object.StopMoving();
                                                        }

                                                        // While dragging, a successful interaction is
                                                        // recorded as ongoing with the other view and the
                                                        // frame lock is set; on release the interaction is
                                                        // finished and cleared.
                                                        if (moving)
                                                        {

                                                            has_interactions = true;
                                                            InteractingWithFrameLock = true;

                                                            if (thingview == thisview)
                                                            {
                                                                thisview.InteractingWithInteraction(checkview, interaction);
                                                            }
                                                            else
                                                            {
                                                                thisview.InteractingWithInteraction(thingview, interaction);
                                                            }

                                                        }
                                                        else
                                                        {
                                                            thisview.InteractingWith = null;
                                                            Utils.Log($"ACTION {interaction.Action} {checkview.Object.Name} {thingview.Object.Name}");
														}


														return true;
                                                    } 
												}




												if (interaction.Subject)
												{
													var c = checkview;
													checkview = thingview;
													thingview = c;
												}
											}
										}
									}

								}
								#endregion
								}
							}
						}
                    }
                }
            }




            // Clears the ongoing interaction when none applied; successful cases return before
            // reaching here.
            if (!has_interactions)
            {
                thisview.InteractingWith = null;
            }
            return has_interactions;



		}

        //************* sit 

        public void Sit(ObjectView seatView)
        {
            // Seats this object on seatView, moving to a free alternate seat when the named one is
            // taken. The object keeps its on-screen spot, takes the "sitting-<seat>" pose, and
            // then glides so its bottom point lands on the seat point.
            var center = Center;
            var subviews = Subviews;

            // Children's room positions are recorded before reparenting, so their ghosts can start
            // from where they were.
            var subviewscoords = new NSArray(subviews.Count);
            for (int i = 0; i < subviews.Count; i++)
            {
                subviewscoords.Add(new DHPoint(ConvertPointToView(subviews[i].Center, RoomView)));
            }

			if (seatView.Object.GetObjectOn("seat") != null)
			{
				// When the seat is taken and its alternate_seat names a free seat, sitting moves
				// there instead.
				if(seatView.Object.StringValue("alternate_seat") != null)
				{
					ObjectView alternateSeatView = seatView.RoomView.FindObjectViewWithName(seatView.Object.StringValue("alternate_seat"));
					if(alternateSeatView != null && alternateSeatView.Object.GetObjectOn("seat") == null)
					{
						Sit(alternateSeatView);
						return;

					}
                }
			}

            var seatpoint = new CCPoint((float)seatView.Object.NumberValue("seatx"),
                                        (float)seatView.Object.NumberValue("seaty"));

            // Wheelchair seating refreshes the fetcher panel for the current occupant and then for
            // this object.
            if (seatView.Object.IsType("wheelchair"))
            {
                DHObject seatobject = seatView.Object.GetObjectOn("seat");
                if (seatobject != null)
                {
                    seatobject.Updated();
                    FetcherView.SharedFetcherView.UpdatePerson(seatobject);
                }
            }
            seatView.Hold(this, "seat");

            if (seatView.Object.IsType("wheelchair"))
            {
                Object.Updated();
                FetcherView.SharedFetcherView.UpdatePerson(Object);
            }

            //don't jump position
            Center = RoomView.ConvertPointToView(center, superview);
            Object.NumberValue("scale", 1);
            Scale = 1;
            Object.Position_state = "sitting-" + seatView.Object.StringValue("seat");
            UpdateImage();

			float xhack = 0;
			float yhack = 0;
			// Odd widths or heights get half a unit added; width 45 gives 0.5, so the half-size
			// centre lands on whole units.
			if ((int)Object.Width % 2 == 1) xhack = 0.5f;
			if ((int)Object.Height % 2 == 1) yhack = 0.5f;

			Object.Center = new CCPoint(seatpoint.X - (float)Object.NumberValue("bottomx") + xhack,
                                                 seatpoint.Y - (float)Object.NumberValue("bottomy") + yhack);


            // The sitting pose is stored as the drop pose so a later drop keeps it.
            Object.Drop_position_state = Object.Position_state;


            // The view is put at its seated place while ghost views are created, so they are made
            // at their final positions; then it goes back and UpdatePosition animates it into the
            // seat.
            var depcenter = Center;
            Center = Object.Center;

			if (seatView.Object.NumberValue("ghost_holding_z") != 0)
			{
				CreateHoldingGhostViews();
				for (int i = 110; i < subviews.Count; i++)
				{
					var ov = subviews[i] as ObjectView;
					if (ov != null && ov.Ghost != null)
					{
						var v = ov.Ghost.Center;
						ov.Ghost.Center = ((DHPoint)subviewscoords[i]).CGPointValue();
						Animate(0.3, () =>
						{
							ov.Ghost.Center = v;

						});
					}
				}
			}
			Center = depcenter;

            UpdatePosition();
        }

        /// <summary>
        /// Creates ghost copies of items in the left and right hands when this object is held by
        /// something with ghost_holding_z, placing them at ZPosition ghostz times 200, the same
        /// factor used for Z elsewhere; 30 gives 6000. Items with a physics body get no ghost.
        /// </summary>
        private void CreateHoldingGhostViews()
        {
            float ghostz = 0;

            //If the object itself is held, we check it's hold_by NumberValue to see if it needs to put ghost views in its hands when sitting.
            if (Object.held)
            {
                ghostz = (float)Object.held_by.NumberValue("ghost_holding_z");
            }

            //Otherwise we have a 0 so nothing happens.
            if (ghostz == 0) return;

            var holdingparts = new System.Collections.Generic.List<string>();
            holdingparts.Add("lefthand");
            holdingparts.Add("righthand");
            foreach (string part in holdingparts)
            {
                var holding = Object.GetObjectOn(part);
                if (holding != null)
                {
                    var ov = FindObjectView(holding);
                    if (ov != null && ov.B2Body == null)
                    {
                        var ghostview = ov.CreateGhostView();
                        ghostview.Scale = Scale;
                        ghostview.Layer.ZPosition = (int)(ghostz * 200);
                    }

                }

            }
        }

        #endregion

        #region ghost views

        /// <summary>
        /// Returns this view's ghost, making one when needed. An attached ghost is only moved to
        /// the object's position. A new ghost uses the "ghost" Uuid suffix and is added at room
        /// level (or to the controller's current room view when detached). The original is then
        /// hidden and made untouchable.
        /// </summary>
        public ObjectView CreateGhostView()
        {
            if (Ghost != null && Ghost.superview != null)
            {
                Ghost.Center = superview.ConvertPointToView(Object.Center, Ghost.superview);
                return Ghost;
            }
            var v = new ObjectView(Object, false, "ghost");






			// Descendants with a physics body that are visible are dropped from their holders
			// first, so they stay in the room.
			foreach (var other in AllSubViews)
			{
				if (other is ObjectView && ((ObjectView)other).B2Body != null && !other.Hidden)
				{

					((ObjectView)other.superview).Drop(other as ObjectView);
				}
			}


            Ghost = v;
			if (RoomView != null)
			{
				RoomView.AddSubview(v);

			}
			else
			{
				DHHouse.Controller.CurrentRoomView.AddSubview(v);
			}
            // The ghost is placed at this view's current spot, converted from this view's parent
            // into the ghost's parent.
            v.Center = v.superview.ConvertPointFromView(Center, superview);
            Hidden = true;
            UserInteractionEnabled = false;
            v.GhostOf = this;
            v.MPClocalDrag = this.MPClocalDrag;
            v.MPCisLocalTouch = this.MPCisLocalTouch;

            return v;
        }
        #endregion
    }
}
