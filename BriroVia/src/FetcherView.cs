/*
 * Shows people as a strip of views on a background image, grouped into a default family container
 * and one container for each people set, with a button that steps through the sets. DrawRect
 * rebuilds every non-button subview from the shared house's people and sets, reusing cached views
 * from peopleViews. It then calls LayoutSubviews, which handles people queued by UpdatePerson and
 * animates each view's alpha and touchability by room. SwitchSet, NextSet and SwitchToSetForObject
 * change current_set and request a redraw. Index n of set_views always pairs with current_set n: 0
 * is people and n is people_sets[n-1].
 */
using System;
using System.Collections.Generic;
using Android.Graphics;
using System.Timers;
using CocosSharp;
using ExtensionMethods;

namespace BriroVia {
    public class FetcherView : DHView {
        protected DHHouse house;
        protected RoomView roomView;
        /// <summary>
        /// Cache keyed by person; for someone in a wheelchair the value is a view of the
        /// wheelchair. It survives redraws and is emptied only by Reset.
        /// </summary>
        protected Dictionary<DHObject, ObjectView> peopleViews = new Dictionary<DHObject, ObjectView>();
        protected List<DHObject> people;
        /// <summary>
        /// Entry i of this list is drawn into set_views[i + 1].
        /// </summary>
        protected List<List<DHObject>> people_sets;
        protected List<DHObject> current;
        /// <summary>
        /// Rebuilt on each DrawRect: index 0 is the default family, then one container for each
        /// entry of people_sets, in order.
        /// </summary>
        protected List<DHView> set_views;
        /// <summary>
        /// People queued by UpdatePerson, each at most once; LayoutSubviews works through them and
        /// then clears the list.
        /// </summary>
        protected List<DHObject> needs_update;
        /// <summary>
        /// 0 selects people; n selects people_sets[n - 1].
        /// </summary>
        protected int current_set;
        DHImage bg;
        protected DHImageView bgv;
        protected DHButton switch_sets;
        protected List<String> set_names;
        protected DHView defaultFamilyView;
        
        /// <summary>
        /// True only while DrawRect calls LayoutSubviews, which shortens its animation from 0.25 to
        /// 0.01 seconds.
        /// </summary>
        protected bool inRedraw;
        
        /// <summary>
        /// Set by the constructor, so it refers to the most recently constructed instance.
        /// </summary>
        public static FetcherView SharedFetcherView;

        public FetcherView(CGRect frame): base(frame) {
            DHHouse.SharedDHHouse();
			
            FetcherView.SharedFetcherView = this;
			current_set = 0;
			needs_update = new List<DHObject>();
			MPCignore = true;
			this.peopleViews.Clear();
        }
        
        /// <summary>
        /// Resolves the argument to a person: a wheelchair becomes whatever is on its "seat", and
        /// any other non-person becomes its holder of type person. A null at either step is
        /// ignored, and a person already queued is not added twice.
        /// </summary>
        public void UpdatePerson(DHObject person) {
            if (person == null)
                return;
            if (person.IsType("wheelchair"))
                person = person.GetObjectOn("seat");
            else if (!person.IsType("person"))
                person = person.GetHolderOfType("person");
            if (person == null)
                return;
            if (needs_update.Contains(person))
                return;
            needs_update.Add(person);
            SetNeedsLayout();
        }

        /// <summary>
        /// Detaches every descendant ObjectView before the move. Ones flagged fixed_to_room are
        /// dropped by their superview, and InteractingWith links are cleared on both ends. Particle
        /// emitters are removed.
        /// </summary>
        public void MoveToFetcher(ObjectView person) {
            person.Object.OverFetcher = false;
            foreach(DHView dv in person.AllSubViews) {
                if (dv is ObjectView) {
                    if (((ObjectView)dv).Object.Bool("fixed_to_room")) {
                        ((ObjectView)dv.Superview).Drop((ObjectView)dv);
                    }
                    if (((ObjectView)dv).InteractingWith != null) {
                        ((ObjectView)dv).InteractingWith.InteractingWith = null;
                    }
                    ((ObjectView)dv).InteractingWith = null;
                } else if (dv is ParticleEmitter) {
                    dv.RemoveFromSuperview();
                }
            }
            // The target is whatever room the house reports at (1000, 1000).
            DHRoom targetRoom = DHHouse.SharedDHHouse().GetRoomAtPositionLeftHeight(1000, 1000);

            person.Object.Room.MoveObjectToRoom(person.Object, targetRoom);
            person.Object.OverFetcher = false;
            person.RemoveFromSuperview();
            SetNeedsLayout();
        }
        /// <summary>
        /// Does nothing until the house has loaded.
        /// </summary>
        public override void DrawRect(CGRect rect) {
            if (!DHHouse.SharedDHHouse().HouseLoaded)
                return;
            Utils.Log("FetcherView DrawRect");
            // Iterates over a copy because removing views changes Subviews; buttons stay, so
            // switch_sets is built only once.
            foreach (DHView dv in new List<DHView>(Subviews)) {
                if (!(dv is DHButton))
                    dv.RemoveFromSuperview();
            }
            
            // The background image and its view are created once and reused on every redraw.
            if (bg == null)
                bg = DHImage.ImageNamed("fetcher_bg.png", StageView.UseBackgroundImageLoading, false, false);
                
            if (bgv == null)
                bgv = new DHImageView(bg);

            AddSubview(bgv);
            SendSubviewToBack(bgv);
            // Right-aligns the background so that its right edge sits at x = 1024.
            bgv.Frame = CGRect.Make(1024 - bg.Size.Width, 0, bg.Size.Width, bg.Size.Height);
            bgv.UserInteractionEnabled = false;
            // On non-pad devices the background is raised 20 points and drawn at 75% alpha.
            if (!DHHouse.isPad()) {
                bgv.Center = new CCPoint(bgv.Center.X, bgv.Center.Y - 20);
                bgv.Alpha = 0.75f;
            }

            this.people = DHHouse.SharedDHHouse().GetPeople();
            // With no people the method stops here, leaving only the background and buttons, and
            // set_views is not rebuilt.
            if (this.people == null) {
                Utils.Log("failed to get people");
                return;
            }
            this.people_sets = DHHouse.SharedDHHouse().GetPeopleSets();

            this.set_names = DHHouse.SharedDHHouse().GetPeopleSetsNames();

            // Placement starts 100 points in from the right edge and moves leftward for each
            // person.
            float _x = CGRect.GetMaxX(Bounds) - 100;

            set_views = new List<DHView>();

            DHView new_view = new DHView(CGRect.Make(0, CGRect.GetMinY(bgv.Bounds), 1024, 768));
            new_view.MPCignore = true;
            AddSubview(new_view);
            set_views.Add(new_view);

            defaultFamilyView = new_view;

            // Only the selected set's container gets people; the others stay empty but keep their
            // index in set_views.
            if (current_set == 0) {
                foreach (DHObject person in people) {
                    ObjectView pv = null;
                    peopleViews.TryGetValue(person, out pv);
                    // A cached wheelchair view is discarded when the person is no longer held, so
                    // a plain view of them is built instead.
                    if (pv != null && pv.Object.IsType("wheelchair") && person.held == false) {
                        pv = null;
                    }
                    if (pv == null) {
                        if (person.held && person.held_by.IsType("wheelchair")) {
                            pv = new ObjectView(person.held_by, true, "f1");
                        } else {
                            pv = new ObjectView(person, true, "f1");
                        }
                        peopleViews[person] = pv;
                    }
                    // With the view at half scale, a quarter of its width is half its drawn width.
                    // Example: bounds 200×300 gives a centre at (_x − 50, 85), and the later step
                    // moves _x left by 100.
                    var dest = new CCPoint(_x - CGRect.GetWidth(pv.Bounds) / 4, CGRect.GetHeight(pv.Bounds) / 4 + 10);
                    if (person.held && person.held_by.IsType("wheelchair")) {
                        // Wheelchair views are raised by a quarter of the gap between the view's
                        // height and the person's height.
                        pv.Center = new CCPoint(dest.X, dest.Y - (CGRect.GetHeight(pv.Bounds) - person.Height) / 4);
                    } else {
                        pv.Center = dest;
                    }
                    new_view.AddSubview(pv);
                    pv.DrawRect(new CGRect(0, 0, 0, 0));
                    pv.FetcherPoint = dest;
                    pv.Scale = 0.5f;
                    pv.FetcherScale = 0.5f;
                    
                    
                    if (person.Room == this.roomView?.Room) {
                        pv.Alpha = 0;
                    }
                    // Visible and touchable only when the person is outside roomView's room and
                    // not held by a person; otherwise hidden and untouchable.
                    if (person.Room != this.roomView?.Room && !(person.held && person.held_by.IsType("person"))) {
                        pv.Alpha = 1;
                        pv.UserInteractionEnabled = true;
                    } else {
                        pv.Alpha = 0;
                        pv.UserInteractionEnabled = false;
                    }
                    
                    
                    _x = _x - (CGRect.GetWidth(pv.Bounds) / 2);
                }
            }

            // new_view still refers to the default family container at this point.
            new_view.Alpha = current_set == 0 ? 1 : 0;
            foreach (List<DHObject> people_set in people_sets) {
                new_view = new DHView(CGRect.Make(0, CGRect.GetMinY(bgv.Bounds), 1024, 768));
                new_view.MPCignore = true;
                AddSubview(new_view);
                set_views.Add(new_view);

                // Each set's placement starts again at the right edge.
                _x = CGRect.GetMaxX(Bounds) - 100;
                
                // set_views.Count − 1 is the index of the container just added, so only the
                // selected set is filled.
                if(current_set == (set_views.Count-1))
                {
                    foreach (DHObject person in people_set) {
                        ObjectView pv = null;
                        peopleViews.TryGetValue(person, out pv);
                        if (pv != null && pv.Object.IsType("wheelchair") && person.held == false) {
                            pv = null;
                        }
                        if (pv == null) {
                            if (person.held && person.held_by.IsType("wheelchair")) {
                                pv = new ObjectView(person.held_by, true, "f1");
                            } else {
                                pv = new ObjectView(person, true, "f1");
                            }
                            peopleViews[person] = pv;
                        }
                        // Aims for a 150-point height within a slot of 360 / count points (integer
                        // division), then caps the scale at 0.9. Example: 3 people gives w = 120;
                        // h = 300 and ww = 100 give fscale 0.5, a drawn width of 50 and inc = 70,
                        // so _x moves left by exactly 120. The loop body never runs for an empty
                        // set, so count is never zero here.
                        const int spriteHeight = 150;
                        var w = 360 / people_set.Count;
                        var h = pv.Bounds.Size.Height;
                        var ww = pv.Bounds.Size.Width;
                        float fscale = (float)spriteHeight / (float)h;
                        if (ww * fscale > w)
                            fscale = (float)w / (float)ww;
                        if (fscale > 0.9f)
                            fscale = 0.9f;
                        float inc = (float)w - ((float)ww * fscale);
                        new_view.AddSubview(pv);
                        pv.DrawRect(new CGRect(0, 0, 0, 0));
                        // If any of these values is NaN, the view is added but not positioned or
                        // scaled, and it gets no FetcherPoint.
                        if (!float.IsNaN(fscale) && !float.IsNaN(_x) && !float.IsNaN(ww)) {
                            pv.Center = new CCPoint((float)Math.Ceiling(_x - ((ww * fscale) / 2)), ((float)Math.Ceiling((float)h * fscale / 2) + 5));
                            pv.Scale = fscale;
                            if (person.held && person.held_by.IsType("wheelchair")) {
                                // A wheelchair is raised like in the default family and drawn at
                                // 80% of the slot scale.
                                pv.Center = new CCPoint(pv.Center.X, pv.Center.Y - (CGRect.GetHeight(pv.Bounds) - person.Height) / 4);
                                pv.Scale = fscale * 0.8f;
                            }
                            _x = _x - ((float)(CGRect.GetWidth(pv.Bounds) * fscale)) - inc;
                            // Set members in the current room are dimmed to 0.2 rather than
                            // hidden.
                            if (person.Room == this.roomView?.Room) {
                                pv.Alpha = 0.2f;
                            }

                            pv.FetcherScale = fscale;
                            pv.FetcherPoint = pv.Center;
                        }
                    }
                }
            }

            if (switch_sets == null) {
                DHImage img = DHImage.ImageNamed("family.png", false, false, false);
                switch_sets = new DHButton();
                switch_sets.AddTargetActionForControlEvents(NextSet, UIControlEvent.TouchUpInside);
                switch_sets.SetImageForState(img, UIControlState.Normal);
                // Right-aligned at the top of the background, offset 10 points on pad devices and
                // 20 points otherwise.
                switch_sets.Frame = CGRect.Make(1024.0f - img.Size.Width, CGRect.GetMinY(bgv.Frame) + (DHHouse.isPad()?10:20), img.Size.Width, img.Size.Height);
                AddSubview(switch_sets);
            }
            
            // Without a room view, layout waits; SetRoom triggers it later.
            if (roomView == null)
                return;
                
            inRedraw = true;
            LayoutSubviews();
            inRedraw = false;
        }
        /// <summary>
        /// Does nothing when the set is already selected and current is populated. An index past
        /// the sets or past set_names falls back to 0; when people_sets is null, the first
        /// comparison is false. set_names is indexed by the set number itself, so entry 0 names the
        /// default family's button image.
        /// </summary>
        public void SwitchSet(int set) {
            if (set == current_set && current != null)
                return;
            if (set > people_sets?.Count)
                set = 0;
            if (set >= set_names.Count)
                set = 0;
            current_set = set;
            current = current_set == 0 ? people : people_sets[current_set-1];
            switch_sets?.SetImageForState(DHImage.ImageNamed(set_names[set] + ".png", false, false, false), UIControlState.Normal);
            SetNeedsDisplay();
        }

		/// <summary>
		/// A wheelchair is resolved to the person on its seat.
		/// </summary>
		public void SwitchToSetForObject(DHObject obj) {
			if (obj.IsType("wheelchair"))
				obj = obj.GetObjectOn("seat");
			var new_set = current_set;
            if (this.current?.Contains(obj) ?? false)
				return; // bail if it's already in the set
			// Membership in people wins. Otherwise the loop does not stop early, so the last set
			// containing the object is chosen. If no set contains it, new_set keeps current_set.
			if (this.people.Contains(obj)) {
				new_set = 0;
			} else {
				var i = 0;
                foreach(var test_set in people_sets) {
					i++;
					if (test_set.Contains(obj))
						new_set = i;
				}
			}
			SwitchSet(new_set);
		}
        
        /// <summary>
        /// Wraps to 0 after the last set; set_views holds one more entry than people_sets.
        /// </summary>
        void NextSet() {
            int next_set = current_set + 1;
            if (next_set >= set_views.Count)
                next_set = 0;
            SwitchSet(next_set);
        }

        public void StopTimer() {
            
        }
        public void SetTimer() {
            
        }

		public void ShowMainSet() {
			this.SwitchSet(0);
		}
        /// <summary>
        /// Needs both a room view and the sets from DrawRect. Set members flagged
        /// NeedsFetcherUpdate are queued first, and their flags are cleared.
        /// </summary>
        public override void LayoutSubviews() {
            if (roomView == null)
                return;
            
            if (people_sets == null)
                return;
            foreach (var set in people_sets) {
                foreach (var obj in set) {
                    if (obj.NeedsFetcherUpdate) {
                        this.UpdatePerson(obj);
                        obj.NeedsFetcherUpdate = false;
                    }
                }
            }
            // When an MPCHandler exists, its PeerRoom replaces the default of the local room.
            var peerRoom = roomView.Room;
            var handler = MPCHandler.Singleton();
            if (handler != null)
                peerRoom = handler.PeerRoom;
            // For each queued person, finds their views. A view nested in a wheelchair view is
            // handled through the wheelchair view. A mismatch between the view and the person's
            // wheelchair state builds a replacement with the same uuid suffix, stores it in the
            // cache, removes the old view and requests a redraw to place it. Otherwise the view is
            // just redrawn.
            foreach (var obj in needs_update) {
                foreach (var child in AllSubViews) {
                    if (child is ObjectView) {
                        var c = child as ObjectView;
                        if (c.Object == obj) {
                            ObjectView new_view = null;
                            var _has_seat = false;
                            if (c.Superview is ObjectView && ((ObjectView)c.Superview).Object.IsType("wheelchair")) {
                                c = (ObjectView)c.Superview;
                                _has_seat = true;
                            }
                            if ((obj.held && obj.held_by.IsType("wheelchair") && !_has_seat)) {
                                new_view = new ObjectView(obj.held_by, true, c.GetUuidSuffix());
                            }
                            if ((!obj.held || !obj.held_by.IsType("wheelchair")) && _has_seat) {
                                new_view = new ObjectView(obj, true, c.GetUuidSuffix());
                            }
                            if (new_view == null) {
                                c.ForceRedraw();
                            } else {
                                this.SetNeedsDisplay();
                                peopleViews[obj] = new_view;
                                c.RemoveFromSuperview();
                            }
                        }
                    }
                }
            }
            needs_update.Clear();
            
            // Alpha rules apply to the main people and to every set member alike.
            List<DHObject> all = new List<DHObject>();
            all.AddRange(people);
            foreach (var set in people_sets) {
                all.AddRange(set);
            }

            // The background is stronger for the default family than for other sets.
            bgv.Alpha = current_set == 0 ? 0.8f : 0.5f;

            // Subviews are collected before the animation block runs.
            var avs = AllSubViews;
            Animate(inRedraw ? 0.01 : 0.25, 0, UIViewAnimationOption.AllowUserInteraction, delegate {
                foreach (DHObject obj in all) {
                    foreach (DHView dv in avs) {
                        if (dv is ObjectView) {
                            // Matches either the person's own view or a wheelchair view whose seat
                            // holds them. Views nested inside another ObjectView are skipped,
                            // because their outer view is handled.
                            if (((ObjectView)dv).Object == obj || ((ObjectView)dv).Object.GetObjectOn("seat") == obj) {
                                if (!(dv.Superview is ObjectView)) {
                                    float currentAlpha = dv.Alpha;
                                    float targetAlpha = currentAlpha;
                                    bool inDefaultFamily = (dv.Superview == set_views[0]);
                                    // Shown and touchable when the person is in neither the local
                                    // room nor the peer room, unless they are in the default
                                    // family and held by a person. Someone in the local room who
                                    // is over the fetcher is dimmed to 0.7 and untouchable; all
                                    // others are hidden.
                                    if (!(obj.Room == this.roomView.Room || obj.Room == peerRoom) && !(inDefaultFamily && obj.held && obj.held_by.IsType("person"))) {
                                        targetAlpha = 1;
                                        dv.UserInteractionEnabled = true;
                                    } else {
                                        if (obj.Room == this.roomView.Room && obj.OverFetcher) {
                                            dv.UserInteractionEnabled = false;
                                            targetAlpha = 0.7f;
                                        } else {
                                            targetAlpha = 0;
                                            dv.UserInteractionEnabled = false;
                                        }
                                    }
                                    // Alpha is set only to a new positive target. A zero target
                                    // becomes 0 in the default family but 0.2 in other sets, so
                                    // set members stay faintly visible.
                                    if (currentAlpha != targetAlpha && targetAlpha > 0)
                                        dv.Alpha = targetAlpha;
                                    if (targetAlpha == 0)
                                        dv.Alpha = inDefaultFamily ? 0 : 0.2f;
                                }
                            }
                        }
                    }
                }
            }, null);
        }
        public void SetRoom(RoomView room) {
            roomView = room;
            SetNeedsLayout();
        }
        /// <summary>
        /// Empties the cached lists and views and nulls current, so the next SwitchSet is not
        /// skipped; current_set is left unchanged.
        /// </summary>
        public void Reset() {
            people?.Clear();
            people_sets?.Clear();
            set_views?.Clear();
            current = null;
            peopleViews?.Clear();
            SetNeedsDisplay();
        }

		/// <summary>
		/// Swaps the selected person (a wheelchair resolves to its occupant) into people in place
		/// of every entry with the same PersonType, keeping the order. It then passes the list to
		/// DHHouse.SetFamily.
		/// </summary>
		public void Selected(ObjectView objectView) {
            DHObject obj = objectView.Object;
            bool isSeat = false;
            if (obj.IsType("wheelchair")) {
                obj = obj.GetObjectOn("seat");
                isSeat = true;
            }
            String type = obj.PersonType;
            List<DHObject> newList = new List<DHObject>(5);
            foreach(DHObject _p in people) {
                if (!type.IsEqualToString(_p.PersonType)) {
                    newList.Add(_p);
                } else {
                    newList.Add(obj);
                }
            }
            people.Clear();
            people.AddRange(newList);

            DHHouse.SetFamily(newList);

            // The replacement keeps the tapped view's uuid suffix and is placed at its
            // FetcherPoint and scale. It starts hidden and untouchable until layout sets its
            // alpha.
            ObjectView newView;
            if (obj.held && obj.held_by.IsType("wheelchair")) {
                newView = new ObjectView(obj.held_by, true, objectView.GetUuidSuffix());
            } else {
                newView = new ObjectView(obj, true, objectView.GetUuidSuffix());
            }
            this.peopleViews[obj] = newView;
            objectView.Superview.AddSubview(newView);
            newView.DrawRect(new CGRect(0, 0, 0, 0));

            newView.FetcherScale = objectView.FetcherScale;
            newView.FetcherPoint = objectView.FetcherPoint;
            newView.Center = newView.FetcherPoint;
            if(isSeat)
            {
                newView.Center = new CCPoint(newView.FetcherPoint.X, newView.FetcherPoint.Y - (CGRect.GetHeight(newView.Bounds) - obj.Height) / 4);
            }
            newView.Scale = newView.FetcherScale;
            newView.Alpha = 0;
            newView.UserInteractionEnabled = false;
            
            // When the selection came from another set, the new view also takes over the default
            // family slot of the member with the same type, at half scale, and that member's view
            // is removed. The cast assumes DrawRect put only ObjectViews in the default family.
            if (objectView.Superview != defaultFamilyView) {
                DHView setView = defaultFamilyView;
                foreach (DHView _dv in new List<DHView>(setView.Subviews)) {
                    if (type.IsEqualToString(((ObjectView)_dv).Object.PersonType)) {
                        setView.AddSubview(newView);
                        newView.DrawRect(new CGRect(0, 0, 0, 0));
                        newView.Center = ((ObjectView)_dv).FetcherPoint;
                        newView.Scale = 0.5f;
                        newView.FetcherScale = 0.5f;
                        newView.FetcherPoint = ((ObjectView)_dv).FetcherPoint;
                        if (obj.held && obj.held_by.IsType("wheelchair")) {
                            newView.Center = new CCPoint(newView.FetcherPoint.X, newView.FetcherPoint.Y - (CGRect.GetHeight(newView.Bounds) - obj.Height) / 4);
                        }
                        newView.Alpha = 0;
                        newView.UserInteractionEnabled = false;
                        _dv.RemoveFromSuperview();
                    }
                }
            }
        }

		/// <summary>
		/// Touches reach only the children of the selected set's container and then any buttons.
		/// Points are converted into each child's space, and everything else, including the
		/// background, returns null.
		/// </summary>
		public override DHView HitTest(CCPoint point) {
			DHView t;
			if (set_views != null && current_set < set_views.Count)
			foreach(DHView sub in set_views[current_set].Subviews) {
				t = sub.HitTest(sub.ConvertPointFromView(point, this));
				if (t != null)
					return t;
			}
			foreach(DHView sub in Subviews) {
				if (sub is DHButton) {
					t = sub.HitTest(sub.ConvertPointFromView(point, this));
					if (t != null)
						return t;
				}
			}
			return null;
		}
    }
}
