/*
 * Steps per-frame animation of a loaded house: DoAnimations measures elapsed time, moves the
 * shared darkness and snow levels, then runs a method on Animations, found by reflection, for each
 * registered (ObjectView, method name) pair. Animate and the StopAnimating methods add and remove
 * pairs in Objects, which DoAnimations walks through a copy. The frame time is cleared at the
 * start of each pass and read through Interval. When this device is a room client, names map to
 * MPC_ prefixed methods instead.
 */
using System;
using CocosSharp;
using System.Collections.Generic;

namespace BriroVia
{
    public class Animator
    {
        /// <summary>
        /// Created lazily on first access; the private constructor leaves it unpaused with an empty
        /// list.
        /// </summary>
        public static Animator SharedAnimator
        {
            get
            {
                if (_singleton != null)
                    return _singleton;

                _singleton = new Animator();

                return _singleton;
            }
        }

        public DateTime LastTime { get; set; }
        public DateTime CurrentTime { get; set; }

        public bool Paused;

        /// <summary>
        /// Shared by all lookups and keyed by the name as passed to GetAction; it also stores null
        /// for names with no matching method, so the reflection search is not repeated.
        /// </summary>
        private static Dictionary<string, Action<ObjectView>> DelegateCache
            = new Dictionary<string, Action<ObjectView>> ();

        /// <summary>
        /// Seconds elapsed this frame; zero means not yet computed since DoAnimations cleared it.
        /// </summary>
        double interval;
        int debugframecount;

        protected List<Tuple<ObjectView, string>> Objects;

        protected static Animator _singleton;

        private Animator()
        {
            Resume();
            Objects = new List<Tuple<ObjectView, string>>();
        }

        public static double Interval()
        {
            var a = SharedAnimator;
            if (a.interval != 0)
                return a.interval;

            // Elapsed seconds from LastTime to CurrentTime, capped at 0.06. For example, after a
            // two-second pause the result is 0.06, and LastTime is moved to 60 ms before now.
            var i = -a.LastTime.Subtract(a.CurrentTime).TotalMilliseconds / 1000.0;
            if (i > 0.06)
            {
                i = 0.06;
                a.LastTime = DateTime.UtcNow.AddMilliseconds (-60);
            }

            a.interval = i;
            return i;
        }

        public static Action<ObjectView> GetAction(string action) {
            Action<ObjectView> act = null;
            if (!DelegateCache.TryGetValue (action, out act)) {
                string f = action;
                // Names with the MPC_ prefix keep their case; others get an upper-case first
                // letter, so "spin" and "Spin" both look up Spin.
                if(!action.StartsWith("MPC_"))
                {
                    f = action.Substring(0, 1).ToUpper () + action.Substring(1);
                }
                // Only a method of Animations taking a single ObjectView matches.
                System.Reflection.MethodInfo m = typeof (Animations).GetMethod (f, new [] { typeof (ObjectView) });

                if (m != null)
                    act = (Action<ObjectView>)Delegate.CreateDelegate (typeof (Action<ObjectView>), m);

                DelegateCache [action] = act;
            }
            return act;
        }

        public void Pause()
        {
            Paused = true;
        }

        public void Resume()
        {
            Paused = false;
        }

        public void DoAnimations()
        {
            if(!DHHouse.SharedDHHouse().HouseLoaded){
                return;
            }

            MPCHandler mpch = MPCHandler.Singleton();
            mpch?.SendUpdate();
            
            if(!AndroidActivity.FinishedStartup)
            {
                AndroidActivity.FinishedStartup = true;
                Utils.Log("XXXXXXXXXXXYYYYYYYYYYYYYYXXXXXXXXXXXX");
                Utils.Log("Launch time was " + DateTime.Now.Subtract(AndroidActivity.LaunchTime).Seconds + " seconds");
            }

            if (AndroidActivity.ANRTime != null)
            {
            
                try
                {
                    
                    var dt = DateTime.Now;
                    var ts = dt - AndroidActivity.ANRTime;
                    Utils.Log("Recovered from ANR - Time = " + ts?.Seconds);
                    DHHouse.TrackEvent("Recovered from ANR - Time = " + ts?.Seconds);
                    AndroidActivity.ANRTime = null;
                    
                }
                catch
                {
                }

            }

            // The draw count is reset before the pause check, so this also happens on paused
            // frames; paused frames leave LastTime and CurrentTime unchanged.
            DHView.ResetDrawCount();
            if (Paused)
                return;

            LastTime = new DateTime(CurrentTime.Ticks);
            CurrentTime = DateTime.UtcNow;

            interval = 0;
            // Ratio of this frame to a 60 fps frame: 1/30 s gives 2.0, and the 0.06 cap limits it
            // to 3.6.
            var animmult = (float)(Interval() / (1.0 / 60.0));

            MPCHandler mpc = MPCHandler.Singleton();
            if (mpc.IsRoomClient || mpc.IsRoomServer)
            {
                mpc.DoViewChanges();
            }

            RoomView lastRoom = null;
            var at = typeof(Animations);

            // Darkness moves 0.01 per frame toward 0 by day and toward 1 by night, not scaled by
            // frame time.
            float darkness  = DHHouse.Darkness;
            if(DHHouse.Day){
                darkness -= 0.01f;
                if(darkness < 0) darkness = 0;
            } else {
                darkness += 0.01f;
                if(darkness > 1) darkness = 1;
            }
            DHHouse.Darkness = darkness;

            float snowamount = DHHouse.SnowAmount;
            if(DHHouse.Snow){
                snowamount += 0.001f * animmult;
            }

            // Without snow, rain melts ten times faster than daytime; at night with no rain, a
            // level of 1 or more stays put.
            if(!DHHouse.Snow){
                if(DHHouse.Rain){
                    snowamount -= 0.01f * animmult;
                } else if (DHHouse.Day){
                    snowamount -= 0.001f * animmult;
                } else {
                    if(snowamount < 1)
                        snowamount -= 0.001f * animmult;
                }
            }

            if(snowamount < 0){
                snowamount = 0;
            } else if(snowamount > 5){
                snowamount = 5;
            }
            DHHouse.SnowAmount = snowamount;

            // A copy is walked so entries can be removed from Objects during the loop.
            foreach (Tuple<ObjectView, string> objecttuple in Objects.ToArray ())
            {
                ObjectView ov = objecttuple.Item1;

                RoomView rv = ov.RoomView;
                if (rv != null)
                {
                    // Only the room of the last object that has a room is kept; physics and
                    // interactions below run for that room alone, and only while it is animating.
                    lastRoom = rv;
                    if (lastRoom.Animating == true){

                        Action<ObjectView> action = null;

                        if(mpc.IsRoomClient)
                        {
                            // Stored names start upper-case, so "Spin" becomes "MPC_spin".
                            action = GetAction("MPC_" + objecttuple.Item2.Substring(0, 1).ToLower() + objecttuple.Item2.Substring(1));
                        }
                        else
                        {
                            action = GetAction(objecttuple.Item2);
                        }

                        // An exception from one action is caught so the remaining objects still
                        // run this frame.
                        try {
                        	if(action != null){
                        		action (ov);
                        	}
                        } catch (Exception) {
                        }
                    }
                }
                else
                {
                    Utils.Log("removing animation for " + ov.Object.Name);

                    // An object no longer in a room is dropped from the list.
                    StopAnimating(ov);
                }
            }

            if (lastRoom?.Animating == true) {
                lastRoom.DoPhysics ();
                lastRoom.DoObjectInteractions ();
            }
        }

        public void Animate(ObjectView theObject, string method)
        {
            // Any earlier entry for the same underlying Object, even through another view, is
            // removed first.
            StopAnimatingObject(theObject);
            Objects.Add(new Tuple<ObjectView, string>(theObject, method.Substring(0, 1).ToUpper () + method.Substring(1)));
        }

        public void AnimateInteraction(ObjectView theObject, DHInteraction interaction)
        {
        }

        public void StopAnimatingObject(ObjectView theObject)
        {
            foreach ( Tuple<ObjectView, string> objecttuple in Objects.ToArray ()) {
                // Matches by the wrapped Object, unlike StopAnimating, which matches the view
                // itself.
                if (objecttuple.Item1.Object == theObject.Object) {
                    Objects.Remove (objecttuple);
                }
            }
        }

        public void StopAnimating(ObjectView theObject)
        {
            foreach (Tuple<ObjectView, string> objecttuple in Objects.ToArray ()) {
                if (objecttuple.Item1 == theObject) {
                    Objects.Remove (objecttuple);
                }
            }
        }

        public void StopAnimatingRecursive(ObjectView theObject)
        {
            StopAnimating (theObject);

            // Only ObjectView subviews are descended into, so object views under other view types
            // keep animating.
            foreach(DHView dhv in theObject.Subviews){
                if(dhv is ObjectView){
                    StopAnimatingRecursive((ObjectView)dhv);
                }
            }
        }

        public void StopAll()
        {
            Objects.Clear ();
        }
    }
}
