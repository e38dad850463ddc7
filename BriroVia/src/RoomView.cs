/*
 * Shows one room: it loads the room's background image as a sprite, builds a view for each room
 * object, and keeps their depth order. Lookups by name, by type, of walls and in interaction order
 * are cached lazily and dropped whenever a subview is added. It also owns a Box2D world, whose
 * body positions DoPhysics copies back onto views, and a per-room sound cache that is mirrored to
 * multiplayer peers. It keeps a list of views with pending interactions, which
 * DoObjectInteractions runs by looking up methods by name. ShowRoom stores the room, DrawRect
 * loads the image and calls LayoutContents, and later ContentsNeedLayout reruns that layout
 * through LayoutSubviews. In wide rooms Visit draws only the objects near the visible window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ExtensionMethods;
using QRCoder;
using Box2D.Dynamics;
using Box2D.Collision.Shapes;
using Box2D.Common;
using System.Collections.Concurrent;
using CocosSharp;
using Microsoft.AppCenter.Analytics;


namespace BriroVia
{
    public class RoomView : DHView, IDisposable
    {
        /// <summary>
        /// Image requested by the latest DrawRect; ImageLoaded compares against it so that a
        /// callback from an earlier request is ignored.
        /// </summary>
        protected DHImage roomImage;
        protected DHRoom room;
        protected bool current;
        /// <summary>
        /// One FISound per sound name, filled by CreateSoundMustFinish; Dispose stops and disposes
        /// every entry.
        /// </summary>
        protected Dictionary<string, FISound> sounds;
        protected AVAudioPlayer backgroundSound;
        protected bool animating;
        /// <summary>
        /// Level last applied by MuteRoom, used to undo the previous attenuation before applying a
        /// new one; separate from the MuteLevel property, which this class only sets to 0 in the
        /// constructor.
        /// </summary>
        protected double muteLevel;
        /// <summary>
        /// Set by ContentsNeedLayout and consumed by LayoutSubviews.
        /// </summary>
        protected bool layoutContents;
        /// <summary>
        /// Name-to-view map built on the first FindObjectViewWithName call; null means it must be
        /// rebuilt.
        /// </summary>
        protected Dictionary<string, ObjectView> viewNameCache;
        /// <summary>
        /// Interaction-ordered list built by GetAllObjectViewsForInteraction; null means stale.
        /// </summary>
        protected CCRawList<ObjectView> objectViewCache;
        protected CCRawList<ObjectView> interactingObjectViews;
        /// <summary>
        /// Views whose object has the "wall" flag, built on the first GetWallZatPoint call and
        /// reset by ClearObjectViewCache.
        /// </summary>
        protected List<ObjectView> wallCache;
        /// <summary>
        /// Box2D world created in the constructor; every body carrying a view as user data is
        /// stepped and copied back in DoPhysics.
        /// </summary>
        protected b2World world;
        protected b2ContactListener _contactListener;
        private bool disposed;
        /// <summary>
        /// Per-type lists built on demand by FindObjectViewsWithType.
        /// </summary>
        private Dictionary<string, List<ObjectView>> viewTypeCache;

        public double MuteLevel { get; set; }

        public DHRoom Room
        {
            get { return room; }
        }

        public bool Current
        {
            get { return current; }
            set { current = value; }
        }

        public bool Animating
        {
            get { return animating; }
        }

        /// <summary>
        /// SetupPhysics runs here and reads Bounds from the rect passed to the base class, so the
        /// world's edges follow that rect rather than the room size DrawRect sets later.
        /// </summary>
        public RoomView(CGRect rect) : base(rect)
        {
            roomImage = null;
            sounds = new Dictionary<string, FISound>();
            animating = false;
            MuteLevel = 0;
            viewNameCache = null;
            viewTypeCache = null;
            objectViewCache = null;
            wallCache = null;
            SetupPhysics();
            interactingObjectViews = new CCRawList<ObjectView>(false);
        }

        /// <summary>
        /// Only stores the room and requests a redraw; the image and the object views are built
        /// when DrawRect runs.
        /// </summary>
        public void ShowRoom(DHRoom nroom)
        {
            room = nroom;
            SetNeedsDisplay();
        }

        /// <summary>
        /// Load callback registered in DrawRect. If DrawRect ran again before this image finished
        /// loading, roomImage points at the newer image and this call returns without adding a
        /// sprite. The sprite takes the room's size and is flipped vertically.
        /// </summary>
        void ImageLoaded(DHImage im)
        {
            if (roomImage != im) {
                return;
            }
            Sprite = new CCSprite3D(roomImage.CGImage.Texture, null, false);
            Sprite.AnchorPoint = new CCPoint(0.5f, 0.5f);
            Sprite.ContentSize = new CCSize(room.Width, room.Height);
            Sprite.FlipY = true;
            AddChild(Sprite);
        }

        /// <summary>
        /// When the image can't be found, it returns before bounds or objects are set up.
        /// room.initialisingFlag is true only for the duration of this LayoutContents call.
        /// </summary>
        public override void DrawRect(CGRect rect)
        {
            string imageName = "Rooms/" + room.Image;
            roomImage = DHImage.ImageNamed(imageName, false, true, false);
            if (roomImage == null) {
                return;
            }
            roomImage.SetLoadedCallback(ImageLoaded);
            Bounds = new CGRect(0, 0, room.Width, room.Height);
            room.initialisingFlag = true;
            LayoutContents();
            room.initialisingFlag = false;
        }

        /// <summary>
        /// Depth-first search: it checks each direct subview, then that view's own descendants,
        /// before moving to the next one. Hidden views and those with AnimationsDisabled are
        /// skipped along with everything inside them. The first match in subview order wins, and
        /// nothing is cached.
        /// </summary>
        public ObjectView FindObjectView(DHObject theObject)
        {
            foreach (var v in Subviews)
            {
                var view = v as ObjectView;
                if (!v.Hidden && view != null && !view.AnimationsDisabled)
                {
                    if (view.Object == theObject) {
                        return view;
                    }
                    var found = view.FindObjectView(theObject);
                    if (found != null) {
                        return found;
                    }
                }
            }
            return null;
        }

        public ObjectView FindObjectViewWithName(string theObject)
        {
            if (theObject == null) {
                return null;
            }
            // The map is built once from AllSubViews and kept until ClearNameCache, AddSubview or
            // a LayoutContents pass that adds views resets it. Hidden views are included, and when
            // two objects share a name the view enumerated later replaces the earlier one.
            if (viewNameCache == null) {
                viewNameCache = new Dictionary<string, ObjectView>();
                foreach (var v in AllSubViews)
                {
                    var view = v as ObjectView;
                    if (view != null && !view.AnimationsDisabled) {
                        viewNameCache[view.Object.Name] = view;
                    }
                }
            }
            ObjectView result = null;
            viewNameCache.TryGetValue(theObject, out result);
            return result;
        }

        /// <summary>
        /// Linear scan of direct subviews only, with no cache and no filter on hidden or
        /// AnimationsDisabled views, so it finds an object only when its view is not nested inside
        /// another object view.
        /// </summary>
        public ObjectView FindObjectViewWithNameNotHeld(string theObject)
        {
            foreach (var v in Subviews)
            {
                var view = v as ObjectView;
                if (view != null && view.Object.Name.IsEqualToString(theObject)) {
                    return view;
                }
            }
            return null;
        }

        /// <summary>
        /// A type that matches nothing caches an empty list. Callers get the cached list itself, so
        /// changing the returned list changes later results for that type.
        /// </summary>
        public List<ObjectView> FindObjectViewsWithType(string type)
        {
            if (viewTypeCache == null) {
                viewTypeCache = new Dictionary<string, List<ObjectView>>();
            }
            List<ObjectView> result;
            if (!viewTypeCache.TryGetValue(type, out result)) {
                result = new List<ObjectView>();
                foreach (var v in AllSubViews)
                {
                    var view = v as ObjectView;
                    if (view != null && !view.AnimationsDisabled && view.Object.IsType(type)) {
                        result.Add(view);
                    }
                }
                viewTypeCache[type] = result;
            }
            return result;
        }

        public override void LayoutSubviews()
        {
            // LayoutContents runs only when ContentsNeedLayout asked for it; the flag is cleared
            // either way.
            if (layoutContents) {
                LayoutContents();
            }
            layoutContents = false;
        }

        public void ContentsNeedLayout()
        {
            layoutContents = true;
            SetNeedsLayout ();
        }

        /// <summary>
        /// Reconciles views with room.AllObjects(). toDelete starts with every object, each
        /// existing view removes its own object, and whatever is left has no view yet and gets one
        /// created below. Existing views are also placed if they were waiting, and their depth is
        /// refreshed.
        /// </summary>
        public void LayoutContents()
        {

            var toDelete = new List<DHObject>(room.AllObjects());

            var theObjects = room.Objects;

            // With no subviews yet, new views take the object's center directly instead of going
            // through UpdatePosition.
            bool initialLayout = false;
            if (Subviews.Count == 0) {
                initialLayout = true;
            }

            foreach (var v in AllSubviews)
            {
                var view = v as ObjectView;
                if (view == null)
                    continue;
                var theObject = view.Object;
                toDelete.Remove(theObject);

                // A view created while its object was hidden is marked AwaitingPlacing; it is
                // placed once, on the first pass after the object becomes visible.
                if (view.AwaitingPlacing && !theObject.Hidden) {
                    view.AwaitingPlacing = false;
                    // only players and animators do different things when put to sleep.
                    if (theObject.Animator_method == null || theObject.BoolValue("put_as_normal"))
                    {
                        if (theObject.Movable)
                        {
                            theObject.PlaceAtMinz(theObject.Center, theObject.Z);
                            view.UpdatePosition();
                        }
                    }
                }


                // Depth is Z * 200 plus "znudge": for example, Z 3 with znudge 10 gives 610, and
                // an open door adds 50 to reach 660. Moving objects and views nested in other
                // objects keep their current depth.
                if (!theObject.Moving && view.superview is RoomView) {
                    view.Layer.ZPosition = (int)(theObject.Z * 200 + view.Object.NumberValue("znudge"));
                    if (view.Object.door && view.Object.Open) {
                        view.Layer.ZPosition+=50;
                    }
                }
            }

            // New views are about to be added, so name and type lookups built earlier would miss
            // them.
            if (toDelete.Count > 0)
            {
                viewNameCache = null;
                viewTypeCache = null;
            }


            var allViews = new CCRawList<ObjectView>(false);

            var handler = MPCHandler.Singleton();
            // A multiplayer room client does not re-place objects when it creates their views.
            bool roomClient = (handler != null && handler.IsRoomClient);

            foreach (var theObject in toDelete)
            {
                // A view already registered with the house is reused only if it still has a
                // physics body, and its Tick is scheduled again; otherwise a new view is built.
                var view2 = DHHouse.SharedDHHouse().GetView (theObject.uuid, true) as ObjectView;
                if ( view2 == null || view2.B2Body == null )
                {
                    view2 = new ObjectView(theObject);
                }
                else
                {
                    view2.Schedule(view2.Tick);
                }
                view2.Center = theObject.Center;
                AddSubview(view2);

                if (theObject.Position_state != null  && theObject.Position_state == null) {
                    theObject.Position_state = "";
                }

                // A "scale" of 0 leaves the view's scale untouched.
                if (theObject.NumberValue("scale") != 0) {
                    var nudgescale = (float)theObject.NumberValue ("scale");
                    view2.Scale = nudgescale;
                }

                // Hanging objects and those marked "dont_drop" keep their stored position.
                if ( theObject.Position_state.IsEqualToString ("hanging") || theObject.BoolValue("dont_drop") )
                {
                    // nothing.
                }
                else
                {
                    // only players and animators do different things when put to sleep.
                    // put them to sleep out of zorder, place at min z of other objects
                    
                    // if we're a mpc client, we don't put stuff to sleep as they are.
                    if (!roomClient) {
                        if (theObject.Animator_method == null || theObject.BoolValue ("put_as_normal")) {
                            
                            // The offset is subtracted from Y: a center Y of 400 with a "yoffset"
                            // of 30 becomes 370.
                            if (theObject.NumberValue("yoffset") != 0 && !theObject.Hidden) {
                                theObject.Center = new CCPoint (theObject.Center.X, theObject.Center.Y - (float)theObject.NumberValue ("yoffset"));
                            }

                            if (theObject.Movable && !theObject.Hidden) {
                                // The target Z is reduced by "zoffset" before PlaceAtMinz places
                                // the object.
                                theObject.PlaceAtMinz (theObject.Center, theObject.Z - (float)theObject.NumberValue ("zoffset"));
                            }
                        }
                    }
                    
                    if (theObject.Hidden) {
                        view2.AwaitingPlacing = true;
                    }
                    // On the first layout, views take the object's center directly; on later
                    // passes UpdatePosition moves them.
                    if (!initialLayout) {
                        view2.UpdatePosition ();
                    } else {
                        view2.Center = theObject.Center;
                    }
                }
                
                // Same depth formula as for existing views, without the open-door bonus.
                view2.Layer.ZPosition = (int)(theObject.Z * 200 + view2.Object.NumberValue("znudge"));
                if (theObject.door) {
                    view2.DoCocosDoorTransform();
                }     
                if (view2 != null) {
                    // Objects marked "physics" get a Box2D body via AddPhysicalBodyForView, which
                    // links the body and the view both ways.
                    if (theObject.BoolValue("physics")) {
                        AddPhysicalBodyForView (view2);
                    }
                }

                allViews.Add(view2);
                // Each new view draws itself once with an empty rect.
                view2.DrawRect(new CGRect(0,0,0,0), true);
            }

            // Animators are initialised after the loop, so every view created in this pass is
            // already a subview when initialiseAnimators runs.
            foreach (var view in allViews)
            {
                view.initialiseAnimators();
            }
        }


        public void PauseAnimations()
        {
            // Only changes the flag read through Animating; nothing here stops running animations.
            animating = false;
        }

        public void ResumeAnimations()
        {
            animating = true;
        }

        /// <summary>
        /// For each cached sound that has a Uuid, sends one message that registers it by name and
        /// id and carries its loop, gain and pitch. It adds "soundplay" when the sound is playing,
        /// so a peer can recreate the sound's current state. Sounds without a Uuid are skipped.
        /// </summary>
        public void MPCsendAllSounds()
        {
            foreach (string key in sounds.Keys) {
                var fsound = sounds [key];
                if (fsound.Uuid != null) {
                    var o1 = new Claunia.PropertyList.NSDictionary ();
                    var o2 = new Claunia.PropertyList.NSDictionary ();
                    o2["s"] = (Claunia.PropertyList.NSObject)key;
                    o2["f"] = (Claunia.PropertyList.NSObject)(true);
                    o2["id"] = (Claunia.PropertyList.NSObject)fsound.Uuid;
                    o1 ["regsound"] = o2;
                
                    Claunia.PropertyList.NSObject[] array = { (Claunia.PropertyList.NSObject)fsound.Uuid, (Claunia.PropertyList.NSObject)fsound.Loop };
                    o1["soundloop"] = new Claunia.PropertyList.NSArray (array);
                    Claunia.PropertyList.NSObject[] arrayb = { (Claunia.PropertyList.NSObject)fsound.Uuid, (Claunia.PropertyList.NSObject)fsound.Gain };
                    o1["sg"] = new Claunia.PropertyList.NSArray (arrayb);
                    Claunia.PropertyList.NSObject[] arrayc = { (Claunia.PropertyList.NSObject)fsound.Uuid, (Claunia.PropertyList.NSObject)fsound.Pitch };
                    o1["sp"] = new Claunia.PropertyList.NSArray (arrayc);
                
                    if (fsound.IsPlaying) {
                        o1["soundplay"] = (Claunia.PropertyList.NSObject)fsound.Uuid;
                    }

                    MPCHandler.SendData (o1);
                }
            }
        }

        // -----------------------------------------------------------
        /// <summary>
        ///  Play a sound, but only if it's not playing already! If so, return null.
        /// </summary>
        /// <param name="sound"></param>
        /// <param name="finish"></param>
        /// <returns></returns>
        public FISound PlaySoundMustFinish(string sound, bool finish = true)
        {
            // With finish true, a sound that is already playing is not restarted; with finish
            // false, Play is always called. The cached sound is returned in both cases, and null
            // only when CreateSoundMustFinish returns null.
            FISound s = CreateSoundMustFinish(sound, finish);
            if (s != null) {
                if (finish == false || s.IsPlaying == false) {
                    s.Play ();
                }
            }
            return s;
        }

        // -----------------------------------------------------------
        /// <summary>
        ///  Find or load and create a sound
        /// </summary>
        /// <param name="sound"></param>
        /// <param name="finish"></param>
        /// <returns></returns>
        public FISound CreateSoundMustFinish(string sound, bool finish)
        {
            // A name already in the cache returns the cached sound, and finish is ignored; finish
            // is only used in the registration broadcast for a newly loaded sound.
            if (sound == null) {
                return null;
            }
            var handler = MPCHandler.Singleton ();
            FISound s = null;
            if (sounds.TryGetValue(sound, out s)) {
                return s;
            }
            s = FISound.LoadSoundNamed (sound, true);
            // Ids combine "so-", the house Uid and a counter that is post-incremented. With a Uid
            // of "A" and a counter of 7 the id is "so-A7", and the counter becomes 8.
            s.Uuid = "so-"+DHHouse.SharedDHHouse().Uid + DHHouse.SharedDHHouse().DHOUUID++;
            DHHouse.RegisterSound (s);

            // Only the room server announces new sounds to peers.
            if (handler != null && handler.IsRoomServer && (sound != null) && (s.Uuid != null)) {
                var o1 = new Claunia.PropertyList.NSDictionary (3);
                o1["s"] = (Claunia.PropertyList.NSObject)sound;
                o1["f"] = (Claunia.PropertyList.NSObject)(finish);
                o1["id"] = (Claunia.PropertyList.NSObject)s.Uuid;

                MPCHandler.SendKey ("regsound", o1);
            }

            if (s != null && sound != null) {
                sounds [sound] = s;
            }
            return s;
        }

        // -----------------------------------------------------------
        /// <summary>
        ///  Stop a cached sound playing!
        /// </summary>
        /// <param name="sound"></param>
        public void StopSound(string sound)
        {
            // Only sounds in this room's cache can be stopped; an unknown name does nothing.
            FISound s = null;
            sounds.TryGetValue (sound, out s);
            if (s != null) {
                s.Stop ();
            }
        }

        /// <summary>
        /// Mute the sound in the room. sets the volume down everywhere
        /// </summary>
        /// <param name="level"></param>
        public void MuteRoom(double level)
        {
            // Object views receive the new level directly.
            foreach (var v in AllSubviews)
            {
                if (v is ObjectView)
                {
                    ((ObjectView)v).MuteLevel = (float)level;
                }
            }

            // set all sounds to be this low
            foreach (string key in sounds.Keys) {
                // The previous mute is undone before the new one is applied. A gain of 0.4 at an
                // old level of 0.5 is restored to 0.8, and a new level of 0.25 gives 0.6. After a
                // mute level of 1 the gain is 0 and stays 0.
                double g = sounds[key].Gain;
                if (g > 0 && muteLevel < 1) {
                    g /= (1.0 - muteLevel);
                }
                sounds[key].Gain = (float)(g * (1.0 - level));
            }

            // The background volume is rescaled the same way.
            if (backgroundSound != null) {
                double newVol = backgroundSound.Volume;
                if (newVol > 0 && muteLevel < 1) {
                    newVol /= (1.0 - muteLevel);
                }
                muteLevel = level;
                newVol *= (1.0 - muteLevel);
                backgroundSound.Volume = (float)newVol;
            }
            // The level is stored even when there is no background sound, so the next call undoes
            // the right amount.
            muteLevel = level;
        }

        // make sure we clear the object view cache if we add a subview
        public void AddSubview(DHView view)
        {
            // Every cached lookup is dropped before the view is added, so the next lookup rebuilds
            // from the current subviews.
            ClearObjectViewCache ();
            ClearNameCache ();
            base.AddSubview (view);
        }

        public AVAudioPlayer PlayBackgroundSound(string file)
        {
            var p1  = new AVAudioPlayer();
            p1.LoadFile (file);
            // A loop count of -1 makes the player repeat until it is stopped.
            p1.NumberOfLoops = -1;
            if (p1 == null) {
                Utils.Log ("oops");
            } else {
                p1.Play ();
            }
            backgroundSound = p1;
            return backgroundSound;
        }

        /// <summary>
        /// A second call does nothing, because the field is cleared after Stop and Release.
        /// </summary>
        public void StopBackgroundSound()
        {
            if (backgroundSound != null) {
                backgroundSound.Stop ();
                backgroundSound.Release ();
                backgroundSound = null;
            }
        }

        /// <summary>
        /// Tests only the midpoint of obrect. Among views whose object is not held by testObj, it
        /// finds the highest-Z view hit there (on equal Z, the later one), ignoring exclude and
        /// anything exclude holds. It returns true only when that view is testObj. exclude must be
        /// non-null, since its Object is read.
        /// </summary>
        public bool IsPartVisibleRectExclude(ObjectView testObj, CGRect obrect, ObjectView exclude)
        {
            // if something else is in front of us and not excluded, fail
            var midpoint = new CCPoint(CGRect.GetMidX(obrect), CGRect.GetMidY(obrect));
            ObjectView bestHit = null;

            foreach (var v in AllSubviews)
            {
                if (v is ObjectView && !((ObjectView)v).Object.IsHeldBy(testObj.Object))
                {
                    ObjectView ob = (ObjectView)(((ObjectView)v).HitTestPointVisible(ConvertPointToView(midpoint, v)));
                    if (ob != null && ob != exclude  && ob.Object.Held_by != exclude.Object) {
                        if (bestHit == null || bestHit.Object.Z <= ob.Object.Z) {
                            bestHit = ob; 
                        }
                    }
                }
            }

            return (bestHit == testObj);
        }

        // find the topmost visible object at the point.
        // excludes this object
        public ObjectView VisibleObjectAtPointBehindZExclude(CCPoint point, int maxZ, ObjectView exclude)
        {
            // A maxZ of 0 means no limit.
            if (maxZ == 0) {
                maxZ = 10000;
            }

            // Only direct subviews at or below maxZ are tested. On equal Z the later subview wins,
            // because of the <=. exclude must be non-null, since its Object is read.
            ObjectView bestHit = null;
            // find the topmost (visible?) widget under the given point.
            foreach (var v in Subviews) {
                if (v != exclude && v is ObjectView && ((ObjectView)v).Object.Z <= maxZ)
                {
                    ObjectView ob = (ObjectView)(((ObjectView)v).HitTestPointVisible(ConvertPointToView(point, v)));
                    if (ob != null && ob.Object.Held_by != exclude.Object) {
                        if (bestHit == null || bestHit.Object.Z <= ob.Object.Z) {
                            bestHit = ob;
                        }
                    }
                }
            }
            return bestHit;
        }



        /// <summary>
        /// Returns the Z of the topmost wall under the point, truncated to int, or 0 when no wall
        /// is hit. The result is the same when the wall that was hit sits at Z 0.
        /// </summary>
        public int GetWallZatPoint(CCPoint point)
        {
            ObjectView bestHit = null;
            if (wallCache == null) {
                wallCache = new List<ObjectView>();
                foreach (var v in AllSubviews) {
                    if (v is ObjectView && ((ObjectView)v).Object.Bool("wall")) {
                        wallCache.Add(((ObjectView)v));
                    }
                }
            }

            // find the topmost (visible?) widget under the given point.
            foreach (var item in wallCache) {
                ObjectView ob = (ObjectView)(item.HitTestPointVisible(ConvertPointToView(point, item)));
                if (ob != null) {
                    if (bestHit == null || bestHit.Object.Z <= ob.Object.Z) {
                        bestHit = ob; 
                    }
                }
            }

            if (bestHit != null) {
                return (int)(bestHit.Object.Z);
            }
            return 0;
        }

        
        /// <summary>
        /// Hit testing is repeated with growing radii 1, 6, 11, 16 and 21, five passes while the
        /// radius stays below 26. Each pass picks the view with the highest Z plus HitPriority;
        /// ties go to the higher layer ZPosition, then to a view that isn't held. Across passes the
        /// result changes only on a strictly higher score, so at equal priority a hit at a smaller
        /// radius beats a farther one.
        /// </summary>
        public override DHView HitTest (CCPoint point)
        {
            float radius = 1;
            ObjectView bestHit = null;

            bool hasSoftwareButtons = true;
            
            float step = (DHHouse.isPad() | hasSoftwareButtons) ? 21 : 41;
            step = 26;
            
            while (radius < step) {

                ObjectView firsthit = null;

                //find the topmost (visible?) widget under the given point.
                foreach (var v in Subviews) {
                    if (v != null)
                    {
                        // Every subview is cast to ObjectView here, so a subview of another type
                        // throws InvalidCastException.
                        ObjectView ob = (ObjectView)(((ObjectView)v).HitTestWithRadius(ConvertPointToView(point, v), radius));
                        if (ob != null) {
                            if (firsthit == null || (firsthit.Object.Z + firsthit.Object.HitPriority) <= (ob.Object.Z + ob.Object.HitPriority) // z is position
                                || ((firsthit.Object.Z == ob.Object.Z) && (ob.Layer.ZPosition > firsthit.Layer.ZPosition)) // z is stack offset.
                                || ((firsthit.Object.Z == ob.Object.Z) && (ob.Layer.ZPosition == firsthit.Layer.ZPosition) && (ob.Object.held == false))) { // not held if avail
                                firsthit = ob;
                            }
                        }
                    }
                }

                radius+=5;

                if (firsthit != null) {
                    if (bestHit == null || (bestHit.Object.Z + bestHit.Object.HitPriority) < (firsthit.Object.Z + firsthit.Object.HitPriority)) {
                        bestHit = firsthit;
                    }
                }
            }


             // In a connected multiplayer session, touching an object that is moving makes it fade
             // to 30% opacity and back over half a second, and returns null, so the touch selects
             // nothing.
             if (bestHit != null && MPCHandler.Singleton() != null && MPCHandler.Singleton().Connected && bestHit.Object.Moving) {
                System.Console.WriteLine("waaa");
                float rememberAlpha = bestHit.Alpha;
                bestHit.Alpha = 0.3f;
                Animate(0.5, () => { bestHit.Alpha = rememberAlpha; });
                return null;
            }

            return bestHit;
        }


        // -----------------------------------------------------------
        #region Physics
        // -----------------------------------------------------------
        
        // 2cm for humans, so 24 is 50cm, and 1m, if meters were 90 pixels.
        const float PTM_RATIO = 90.0f;

        /// <summary>
        ///  sets up a box2d physics engine for the movables in the room, if they want to be physical
        /// </summary>
        void SetupPhysics()
        {
            // Gravity points down the Box2D y axis, which runs upward. Four zero-density edges
            // enclose the bounds in metres; a 1024 by 768 rect gives about 11.38 by 8.53 m.
            CCSize s = Bounds.size;
            b2Vec2 gravity;
            gravity = new b2Vec2();
            gravity.Set(0.0f, -9.81f);
            world = new Box2D.Dynamics.b2World(gravity);
			_contactListener = new Box2DContactListener();
			world.SetContactListener(_contactListener);

            world.SetContinuousPhysics(true);

            // Define the ground body
            var groundBodyDef = new b2BodyDef();
            groundBodyDef.position.Set(0, 0); // bottom-left corner

            // Call the body factory which allocates memory for the ground body
            // from a pool and creates the ground box shape (also from a pool).
            // The body is also added to the world.
            var groundBody = world.CreateBody(groundBodyDef);

            // Define the ground box shape.
            b2EdgeShape groundBox = new b2EdgeShape();

            groundBox.Set( new b2Vec2( 0, 0 ), new b2Vec2( s.Width/PTM_RATIO, 0 ) );
            groundBody.CreateFixture( groundBox, 0 );

            groundBox.Set( new b2Vec2( 0, s.Height/PTM_RATIO ), new b2Vec2( s.Width/PTM_RATIO, s.Height/PTM_RATIO ) );
            groundBody.CreateFixture( groundBox, 0 );

            groundBox.Set( new b2Vec2( 0, s.Height/PTM_RATIO ), new b2Vec2( 0, 0 ) );
            groundBody.CreateFixture( groundBox, 0 );

            groundBox.Set( new b2Vec2( s.Width/PTM_RATIO, s.Height/PTM_RATIO ), new b2Vec2( s.Width/PTM_RATIO, 0 ) );
            groundBody.CreateFixture( groundBox, 0 );
    
        }

        /// <summary>
        /// The view's center is converted to room coordinates, and Y is flipped because Box2D's y
        /// axis runs upward. In a room 768 high, Y 100 becomes 668 / 90 ≈ 7.42 m. Degrees become
        /// radians, so 90 gives π/2. The view is stored as user data so that DoPhysics can find it.
        /// </summary>
        public void AddPhysicalBodyForView(ObjectView physicalView)
        {
            // Define the dynamic body.
            var bodyDef = new Box2D.Dynamics.b2BodyDef();
            bodyDef.type = b2BodyType.b2_dynamicBody;
            CCPoint pos = ConvertPointFromView(physicalView.Center, physicalView.superview);
            var dim = new CCPoint(physicalView.Bounds.size.Width / PTM_RATIO / 2, physicalView.Bounds.size.Height / PTM_RATIO / 2);
            bodyDef.position.Set(pos.X / PTM_RATIO, (float)(Room.Height - pos.Y) / PTM_RATIO);
            bodyDef.angle = (float)((physicalView.Object.Rotation / 180.0) * Math.PI);
            bodyDef.userData = physicalView;

            b2Body body = world.CreateBody(bodyDef);
            
            // Define another box shape for our dynamic body.
            var dynamicBox = new b2PolygonShape();
            
            // Define the dynamic body fixture.
            b2FixtureDef fixtureDef = new b2FixtureDef();
            if (physicalView.Object.StringValue("shape").IsEqualToString("circle")) {
                var dynamicCircle = new Box2D.Collision.Shapes.b2CircleShape();
                // The radius is the object's width / 1.6 / 2, so a width of 160 gives 50 pixels,
                // about 0.556 m.
                dynamicCircle.Radius = (float)(physicalView.Object.Width / 1.6 / 2) / PTM_RATIO;
                fixtureDef.shape = dynamicCircle;
            } else {          
                dynamicBox.SetAsBox(dim.X, dim.Y);
                fixtureDef.shape = dynamicBox;
            }
            // A density below 0.001 falls back to 10, and a restitution of exactly 0 becomes 0.75;
            // friction is used as given.
            fixtureDef.density = (float)physicalView.Object.NumberValue("density");
            if (fixtureDef.density < 0.001) {
                fixtureDef.density = 10;  // 10g/cm3 
            }
            fixtureDef.friction = (float)physicalView.Object.NumberValue("friction");
            fixtureDef.restitution = (float)physicalView.Object.NumberValue("restitution");
            if (fixtureDef.restitution == 0) {
                fixtureDef.restitution = 0.75f; // springlike
            }
            body.CreateFixture(fixtureDef);
            body.SetType(b2BodyType.b2_dynamicBody);
            physicalView.B2Body = body;
        }

        
        /// <summary>
        /// Advances the world by one animator interval, then copies each body's position and angle
        /// back onto its view.
        /// </summary>
        public void DoPhysics()
        {    
            var velocityIterations = 50;
            var positionIterations = 20;
         
            world.Step((float)Animator.Interval(), velocityIterations, positionIterations);
            
            // update views
            for (var b = world.BodyList; b != null; b = b.Next) {
                if (b.UserData != null) {
                    var v = (ObjectView)(b.UserData);
                    // Converts back to pixels and flips Y using the current bounds height.
                    // DrawRect sets the bounds to the room size, so this matches the Room.Height
                    // used when the body was created.
                    var p = new CCPoint(b.Position.x * PTM_RATIO, Bounds.size.Height - b.Position.y * PTM_RATIO);
                                        
                   
                    // A body at a NaN position is moved to the top-left corner. The view still
                    // gets (0, 0) in this step through the check on pp below.
                    if (float.IsNaN(p.X)) {
                        b.SetTransform(new b2Vec2(0,Bounds.size.Height/PTM_RATIO), 0);
                    }
 
                    if (v.superview != null) {                // am I on screen
                        var pp = v.superview.ConvertPointFromView(p, this);
                        if (float.IsNaN(pp.X)) {
                            pp = new CCPoint(0, 0);
                        }
                        v.Center = pp;
                        // handle parent rotations
                        float parentRotation = 0;
                        for (DHView pv = v.superview; pv is ObjectView; pv = pv.superview)
                        {
                            parentRotation += pv.Rotation;
                        }
                        // Box2D's counterclockwise radians become clockwise degrees, minus the
                        // summed rotation of ObjectView ancestors. For example, π/2 gives -90, and
                        // a parent at 30 brings it to -120.
                        v.Rotation = (float)(-b.Angle / Math.PI * 180) - parentRotation; // set angle in degree, negative because clockwise in cocos
                        v.Object.Rotation = v.Rotation;
                        // The object's stored center follows the body only when it is neither held
                        // nor moving, so a drag or move is not overwritten.
                        if (!v.Object.held && !v.Object.Moving) {
                            v.Object.Center = v.Center;
                        }
                    }
                }
            }
        }
        #endregion

        public void ClearNameCache()
        {
            viewNameCache = null;
            viewTypeCache = null;
        }

        public void ClearObjectViewCache()
        {
            // Also drops the interaction order and the wall list, which depend on the full set of
            // subviews.
            ClearNameCache();
            objectViewCache = null;
            wallCache = null;
        }

        public void AddInteractingObjectView(ObjectView ov)
        {
            // A view is kept at most once.
            if (!interactingObjectViews.Contains(ov)) {
                interactingObjectViews.Add(ov);
            }
        }

        public void RemoveInteractingObjectView(ObjectView ov)
        {
            interactingObjectViews.Remove(ov);
        }

        /// <summary>
        /// Runs each pending interaction. The order is (partner, view), swapped when the action has
        /// Subject set. The action name is capitalised to find a method on Interactions taking two
        /// ObjectViews, so "push" looks up "Push". The delegate, or null when no method exists, is
        /// cached under the original name. A false result clears InteractingWith. A locked view, or
        /// one with no action, skips this frame and has its lock cleared.
        /// </summary>
        public void DoObjectInteractions()
        {
            foreach (var view in interactingObjectViews)
            {
                if (!view.InteractingWithFrameLock && view.InteractingWithAction != null)
                {
                    ObjectView first = view.InteractingWith;
                    ObjectView second = view;
                    if (view.InteractingWithAction.Subject) {
                        var swap = first;
                        first = second;
                        second = swap;
                    }

                    // look up the interaction method by name, caching the delegate
                    string actionName = view.InteractingWithAction.Action;
                    Func<ObjectView, ObjectView, bool> interaction = null;
                    if (!Interactions.DelegateCache.TryGetValue(actionName, out interaction)) {
                        var method = typeof(Interactions).GetMethod(actionName.Substring(0, 1).ToUpper() + actionName.Substring(1), new Type[] { typeof(ObjectView), typeof(ObjectView) });
                        if (method != null) {
                            interaction = (Func<ObjectView, ObjectView, bool>)Delegate.CreateDelegate(typeof(Func<ObjectView, ObjectView, bool>), method);
                        }
                        Interactions.DelegateCache[actionName] = interaction;
                    }

                    if (interaction != null && !interaction(first, second)) {
                        view.InteractingWith = null;
                    }
                }
                else
                {
                    view.InteractingWithFrameLock = false;
                }
            }
        }

        /// <summary>
        /// The cached list is returned until AddSubview or ClearObjectViewCache resets it. Direct
        /// subviews are ordered by descending Z, keeping subview order on equal Z, and each view's
        /// interaction subviews come before the view itself. Hidden or InteractionsDisabled views
        /// leave themselves out but still contribute their subviews.
        /// </summary>
        public CCRawList<ObjectView> GetAllObjectViewsForInteraction()
        {
            if (objectViewCache != null) {
                return objectViewCache;
            }
            var subviews = new CCRawList<DHView>(Subviews, false);
            var result = new CCRawList<ObjectView>(100, false);
            foreach (var v in subviews.OrderByDescending(sv => ((ObjectView)sv).Object.Z).ToList())
            {
                var view = (ObjectView)v;
                result.AddRange(view.GetSubViewsForInteractions());
                if (!v.Hidden && !view.InteractionsDisabled) {
                    result.Add(view);
                }
            }
            objectViewCache = result;
            return result;
        }

        /// <summary>
        /// Runs at most once. Bodies are unlinked from their views before the views are disposed,
        /// and then animations, object sounds, cached sounds and the background sound are stopped.
        /// The finalizer path only marks the object disposed and calls the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposed) {
                return;
            }
            if (disposing) {
                Utils.Log("Disposing roomview");
                objectViewCache = null;
                viewNameCache = null;
                viewTypeCache = null;
                wallCache = null;
                for (var body = world.BodyList; body != null; body = body.Next) {
                    if (body.UserData != null) {
                        var view = (ObjectView)body.UserData;
                        view.B2Body = null;
                    }
                }
                // Each subview is cast to ObjectView by the foreach.
                foreach (ObjectView view in Subviews) {
                    Animator.SharedAnimator.StopAnimatingRecursive(view);
                    view.StopSound();
                    ((CCNode)view).Dispose();
                }
                foreach (string key in sounds.Keys) {
                    sounds[key].Stop();
                    sounds[key].Dispose();
                }
                sounds.Clear();
                StopBackgroundSound();
            }
            disposed = true;
            base.Dispose(disposing);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The superview is cast to StageView. Rooms up to 1024 wide, rooms being moved and scaled
        /// rooms are drawn normally.
        /// </summary>
        public override void Visit(ref CCAffineTransform parentWorldTransform)
        {
            if (!Visible) {
                return;
            }
            var stage = (StageView)superview;
            if (room.Width <= 1024 || stage.MovingRoom || room.Scale != 1) {
                base.Visit(ref parentWorldTransform);
                return;
            }

            // only draw the objects that overlap the visible part of a wide room
            int left = stage.RoomOffset * 512;
            int right = left + 1024;

            if (transformIsDirty) {
                UpdateTransform();
            }
            CCAffineTransform worldTransform;
            CCAffineTransform.Concat(ref affineLocalTransform, ref parentWorldTransform, out worldTransform);
            SortAllChildren();
            VisitRenderer(ref worldTransform);

            if (Children != null) {
                var elements = Children.Elements;
                for (int i = 0, count = Children.Count; i < count; i++) {
                    var child = elements[i];
                    if (child is ObjectView) {
                        var view = (ObjectView)child;
                        // The child's left edge is its center minus its anchored, scaled width,
                        // and its right edge is that plus its frame width. The child is drawn when
                        // it touches the window, edges included. Children that aren't object views
                        // are drawn whenever they are visible.
                        float centerX = child.PositionX + view.Superview.Bounds.size.Width * view.Superview.AnchorPoint.X;
                        float leftEdge = centerX - view.Bounds.size.Width * view.AnchorPoint.X * Math.Abs(view.ScaleX);
                        float rightEdge = leftEdge + view.Frame.size.Width;
                        if (child.Visible && !(rightEdge < left) && !(leftEdge > right)) {
                            child.Visit(ref worldTransform);
                        }
                    } else if (child.Visible) {
                        child.Visit(ref worldTransform);
                    }
                }
            }
        }

        /// <summary>
        /// Only logs and runs the unmanaged path of Dispose.
        /// </summary>
        ~RoomView()
        {
            Utils.Log("Dealloc roomview");
            Dispose(false);
        }
    }
}
