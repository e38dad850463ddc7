/*
 * Models one room: it reads the room's settings and objects from a property-list dictionary, keeps
 * the live object list, and answers queries about visible objects and about where a dropped object
 * should come to rest. The constructor runs CompleteInit for the settings, adds each object
 * through AddObject, calls initHeldObjects once every object exists, then sets aside copies of
 * tidy objects. Three caches (visibleobjects, stackableSurfaces and unstackableSurfaces) are built
 * on first use. VoidObjectCache clears all three whenever an object is added or a door is removed,
 * and RemoveObject also prunes them. Plist saves the room and InitWithPlist restores it, while
 * Tidy clears tidy containers and rebuilds them from the saved copies.
 */
using System.Collections.Generic;
using Claunia.PropertyList;
using CocosSharp;
using System;
using ExtensionMethods;
using System.Linq;

namespace BriroVia{
	public  class DHRoom : NSObject {
		/// <summary>
		/// Every top-level object in the room, hidden ones included. AllObjects hands out this live
		/// list, so loops that add or remove objects iterate a copy of it.
		/// </summary>
		protected List<DHObject> objects;
	    /// <summary>
	    /// Cached result of Objects. Null means the list is rebuilt on the next read.
	    /// </summary>
	    protected List<DHObject> visibleobjects;
		/// <summary>
		/// Each cache entry pairs a landing rect with the object that owns it. A null object marks
		/// a fixed ground rect.
		/// </summary>
		protected List<Tuple<DHRect, DHObject>> unstackableSurfaces;
		protected List<Tuple<DHRect, DHObject>> stackableSurfaces;
		protected List<DHRect> groundRects;
		/// <summary>
		/// Read from "minscreenedge". It becomes 750 for outside rooms no wider than 1024 when
		/// unset.
		/// </summary>
		public int minScreenEdge { get; private set; }
		public bool Outside { get; private set; }
		

		protected string image;

		/// <summary>
		/// Copies of the objects marked tidy, taken at load time. Tidy copies them again, so this
		/// array itself is never used up.
		/// </summary>
		protected NSArray tidyObjects;

		protected DHHouse house;
		/// <summary>
		/// When true, Objects shows every object whatever the state of the doors.
		/// </summary>
		public bool initialisingFlag;
		protected float width;
		protected float height;
		public int oid;

		public new List<DHObject> Objects
		{
			// Create a list of visible objects (those not contained within closed doors). 
			// Mark any hidden objects so their sprites can be removed from the CCLayer.
			get 
			{ 
				if(visibleobjects != null){
					return visibleobjects;
				}
				// Only closed doors can hide objects, so an open door leaves everything visible.
				NSArray doors = new NSArray();
				foreach(DHObject ob in objects)
				{
					if(ob.door && !ob.open){
						doors.Add(ob);
					}
				}
				// With no closed doors, or while initialising, every object is visible and its
				// Hidden flag is cleared.
				if(doors.Count == 0 || initialisingFlag){
					visibleobjects = new List<DHObject>(objects);
					foreach(DHObject ob in visibleobjects)
					{
						ob.Hidden = false;
					}
					return visibleobjects;
				}
				visibleobjects = new List<DHObject>();
				foreach(DHObject ob in objects)
				{
					bool isVisible = true;
					foreach(DHObject door in doors)
					{
						// Only objects with a lower Z than the door, standing behind it, can be
						// hidden. Held objects, doors, people and floor objects are never hidden.
						if(!ob.held && !ob.door && ob != door && ob.Z < door.Z && !ob.IsType("person") && !ob.BoolValue("floor")){
							CGRect testrect;
							// A surface is tested with a 1-unit strip along its min Y edge across
							// its full width. Any other object is tested with a quarter-width
							// strip centred on its midpoint, at max Y less yoffset. For example,
							// with x=100, w=80, maxY=300 and yoffset=10, the strip runs from x 130
							// to 150 at y 290.
							if(ob.Surface){
								testrect = new CGRect(CGRect.GetMinX(ob.Rect), CGRect.GetMinY(ob.Rect), ob.Width, 1f);
							} else {
								testrect = new CGRect(CGRect.GetMidX(ob.Rect) - ob.Width / 8f, (float)(CGRect.GetMaxY(ob.Rect) - ob.NumberValue("yoffset")), ob.Width / 4f, 1);
							}
							if(CGRect.IntersectsRect(door.Rect, testrect) && !ob.Bool("is_rope")){
								isVisible = false;
							}
						}
					}
					// A moving object stays listed even when a door covers it.
					if(isVisible || ob.Moving){
						visibleobjects.Add(ob);
						ob.Hidden = false;
					} else {
						ob.Hidden = true;
					}
				}

				return visibleobjects;
			}
		}  



		public List<DHRect> GroundRects
		{
			get
			{
				return groundRects;
			}
		}
		public DHHouse House
		{
			get 
			{
		        return house;
			}
		} 

		public int RoomNumFromLeft{get; private set;}
		public int RoomNumFromGround{get; private set;}
		public int RoomNumZ{ get; private set; }
		public string ForApp{get; private set;}
		public string Access{get; private set;}

		public string Image
		{
			get
			{
		        return image;
			}
		}
		public float Width
		{
			get {
				return width;
			}
		}
		public float Height
		{
			get {
				return height;
			}
		}

		public NSDate LastExited{ get; set; }

		public int PhoneOffset{ get; private set; }

		public NSDictionary Values { get; private set; }
		public double Scale { get; private set; }


		public bool BlockDown { get; set; }
		public bool BlockLeft { get; set; }
		public bool BlockRight { get; set; }
		public bool BlockUp { get; set; }

		public bool HideUp { get; private set; }
		public bool HideDown { get; private set; }

		public bool HideWeather { get; private set; }

		public bool TransitionSimple { get; set; }

		public DHRoom ()
		{
			
		}

		/// <summary>
		/// Values must be set before CompleteInit, because CompleteInit reads every setting from
		/// it.
		/// </summary>
		public DHRoom (NSDictionary dict, DHHouse parent)
			{
				Values = dict;
				house = parent;
				CompleteInit();
			// Now read the array containing details of all the objects in the room.
			objects = new List<DHObject>();
			// Each dictionary in "objects" becomes a DHObject. AddObject sets its Room and voids
			// the caches.
			foreach(NSDictionary d in (NSArray)dict.ObjectForKey("objects"))
			{
				DHObject theObject = new DHObject(d, this);
				AddObject(theObject);
			}
			// We need to wait until all objects which are stored in the room have been loaded.
			foreach(DHObject ob in new List<DHObject>(AllObjects())){
				ob.initHeldObjects();
			}

			// Set up tidyObjects array.
			tidyObjects = new NSArray();
			foreach(DHObject ob in new List<DHObject>(AllObjects())){
				// If an object has tidy=Yes, then a copy of the object is made for tidyObjects, and the object is removed.
				if(ob.BoolValue("tidy") && !ob.held){
					DHObject ob2 = ob.Copy();
					tidyObjects.Add(ob2);
					ob2.Room.RemoveObject(ob2);
				}
			}
			// The caches are cleared so that the first query sees the final object set.
			visibleobjects = null;
			stackableSurfaces = null;
			unstackableSurfaces = null;
		}
	
		/// <summary>
		/// Called by both the constructor and InitWithPlist after Values is assigned. It sets
		/// position, size, scale, ground rects and the block and hide flags.
		/// </summary>
		void CompleteInit(){
			NSDictionary dict = Values;
			initialisingFlag = false; // Flag used when the player hits the back button before the room is closed; when this happens don't remove objects when doors are closed
			LastExited = null;
			// The position comes from an app-specific sub-dictionary when one exists, otherwise
			// from the top-level keys.
			DHRoomPos pos = GetRoomPosForApp("myjalvivia");
			RoomNumFromLeft = pos.FromLeft;
			RoomNumFromGround = pos.FromGround;
			RoomNumZ =  dict.ObjectForKey("z").IntValue();
			Outside =  dict.ObjectForKey("outside").BoolValue();
			if(dict["dev"].BoolValue()){
				// Move the room down out of the way if it's only for development
				RoomNumFromGround -= 4000;
			}
			ForApp = Values.ObjectForKey("app").ToString();
			Access = Values.ObjectForKey("access").ToString();

			image = dict.ObjectForKey("image").ToString();
			width = dict.ObjectForKey("w").FloatValue();
			oid = dict.ObjectForKey("id").IntValue();
			// A missing or zero "w" falls back to 1024.
			if(Width == 0){
				width = 1024f;
			}
			height = 768;
			// The room is scaled so that its height maps to scaleHeightTo. For example, with
			// scaleHeightTo 512, Scale is 768/512 = 1.5, a width of 1536 becomes 1024 and the
			// height becomes 512. A zero value leaves Scale at 1.
			double scaleHeightTo = dict.ObjectForKey("scaleHeightTo").FloatValue();
			if(scaleHeightTo == 0){
				scaleHeightTo = Height;
			}
			Scale = Height / scaleHeightTo;
			width = (float)(Width / Scale);
			height = (float)(Height / Scale);

			groundRects = new List<DHRect>();
			foreach(NSDictionary r in (NSArray)dict.ObjectForKey("groundRects"))
			{
				CGRect frame = CGRect.Make(r.ObjectForKey("x").FloatValue(), r.ObjectForKey("y").FloatValue(), r.ObjectForKey("w").FloatValue(), r.ObjectForKey("h").FloatValue());
				groundRects.Add(new DHRect(frame));
			}
			BlockUp = dict.ObjectForKey("blockup").BoolValue();
			BlockLeft = dict.ObjectForKey("blockleft").BoolValue();
			BlockDown = dict.ObjectForKey("blockdown").BoolValue();
			BlockRight = dict.ObjectForKey("blockright").BoolValue();
			HideWeather = dict.ObjectForKey("hideweather").BoolValue();
			TransitionSimple = dict.ObjectForKey("transitionsimple").BoolValue();
			PhoneOffset = dict.ObjectForKey("phoneoffset").IntValue();
			minScreenEdge = dict.ObjectForKey("minscreenedge").IntValue();
			// This test uses the width after scaling.
			if(dict.ObjectForKey("outside").BoolValue() == true && Width <= 1024 && minScreenEdge == 0){
				minScreenEdge = 750;
			}
			// For these two app values, HideWeather is overridden to be the inverse of the outside
			// flag.
			if(ForApp != null){
				if(ForApp.Equals("mybriroviaschool") || ForApp.Equals("mybriroviahospital"))
					HideWeather = !dict.ObjectForKey("outside").BoolValue();
			}
			HideUp = dict.ObjectForKey("hideup").BoolValue();
			HideDown = dict.ObjectForKey("hidedown").BoolValue();
		}

		/// <summary>
		/// If the app key holds a dictionary, posFromLeft and posFromGround are read from it.
		/// Otherwise they are read from the room's own keys.
		/// </summary>
		public DHRoomPos GetRoomPosForApp(string app){
			DHRoomPos pos;
			NSDictionary appspecificpos = (NSDictionary)Values.ObjectForKey(app).ToObject();

			if(appspecificpos != null){
				pos.FromLeft = appspecificpos.ObjectForKey("posFromLeft").IntValue();
				pos.FromGround = appspecificpos.ObjectForKey("posFromGround").IntValue();
			} else {
				pos.FromLeft = Values.ObjectForKey("posFromLeft").IntValue();
				pos.FromGround = Values.ObjectForKey("posFromGround").IntValue();
			}
			
			return pos;
		}
		/// <summary>
		/// Copies every room setting except "objects". It then adds the current objects list, not
		/// the one loaded, and the saved tidy copies. InitWithPlist reads back this same layout.
		/// </summary>
		public NSDictionary Plist ()
		{
			NSDictionary roomPlist = new NSDictionary();
			foreach(string key in Values.Keys)
			{
				if (!key.IsEqualToString("objects"))
				roomPlist.SetObjectForKey(Values.ObjectForKey(key).ToObject(), key);
			} 
			var dict = new NSDictionary{{"room", roomPlist}, {"objects", new NSArray(objects.ToArray())}};
			if(tidyObjects != null){
				dict.Add("tidyObjects", tidyObjects);
			}
			return dict;
		}

		
		private void EncodeWithCoder (NSCoder encoder)
		{
		}
		
		/// <summary>
		/// Searches only visible objects and returns the first match that is not destroyed, or
		/// null.
		/// </summary>
		public DHObject FindObjectWithName (string theObject)
		{
		   foreach(DHObject ob in Objects){
			   if(ob.Name.IsEqualToString(theObject) && !ob.Destroyed){
				   return ob;
			   }
		   }
		   return null;
		}
		
		/// <summary>
		/// Besides visible top-level matches, it also collects matches found on each visible
		/// object's "surface".
		/// </summary>
		public List<DHObject> FindObjectsWithName(string theObject)
		{
		    List<DHObject> foundObjects = new List<DHObject>();
		   foreach(DHObject ob in Objects){
			   if(ob.Name.IsEqualToString(theObject) && !ob.Destroyed){
				   foundObjects.Add(ob);
				}
			   // Search for items which are visible, stuck on top of other items.
			   foreach(DHObject ob2 in (ob.GetObjectsOn("surface") as NSArray)){
				   if(ob2.Name.IsEqualToString(theObject) && !ob2.Destroyed){
				       foundObjects.Add(ob2);
				   }
			   }
		   }
		   return foundObjects;
		}
		
		/// <summary>
		/// Also includes whatever AllHeldObjects returns for each visible object, skipping
		/// destroyed ones.
		/// </summary>
		public List<DHObject> FindAllObjectsWithType(string type)
		{
		    List<DHObject> foundObjects = new List<DHObject>();
		   foreach(DHObject ob in Objects){
			   if(ob.IsType(type) && !ob.Destroyed){
				   foundObjects.Add(ob);
			   }
			   foreach(DHObject ob2 in ob.AllHeldObjects()){
				   if(ob2.IsType(type) && !ob2.Destroyed){
				       foundObjects.Add(ob2);
				   }
			   }
		   }
		   return foundObjects;
		}
		
		/// <summary>
		/// Top-level visible objects only, with no held or stacked items.
		/// </summary>
		public List<DHObject> FindObjectsWithType(string type)
		{
		   List<DHObject> foundObjects = new List<DHObject>();
		   foreach(DHObject ob in Objects){
			   if(ob.IsType(type) && !ob.Destroyed){
				   foundObjects.Add(ob);
			   }
		   }
		   return foundObjects;
		}
		
		/// <summary>
		/// Stores the object's state, then moves it between the room lists.
		/// </summary>
		public void MoveObjectToRoom (DHObject theObject, DHRoom newroom)
		{
			theObject.StoreState();
			RemoveObject (theObject);
			newroom.AddObject (theObject);
			// Moving objects held by the mover are stopped and held again at the same key, so they
			// stay attached after the move.
			if(theObject.Holding != null){
				foreach(string key in theObject.Holding.Keys){
					NSObject obc = theObject.Holding[key];
					if(obc is DHObject && ((DHObject)obc).Moving){
						((DHObject)obc).StopMoving();
						theObject.HoldOn((DHObject)obc, key);
					}
				}
			}
			MPCHandler.ObjectChanged (theObject, false);
		}
		
		/// <summary>
		/// Removing a door voids every cache, because visibility depends on doors. Otherwise the
		/// object is only pruned from the caches that exist.
		/// </summary>
		public void RemoveObject (DHObject theObject)
		{
		 		 
			objects.Remove (theObject);
			if(theObject.door){
				VoidObjectCache();
			}
			if(visibleobjects != null)
				visibleobjects.Remove(theObject);
			for (int i = 0; stackableSurfaces != null && i < stackableSurfaces.Count; i++) {
				Tuple<DHRect, DHObject> t = stackableSurfaces [i];
				if (t.Item2 == theObject) {
					stackableSurfaces.Remove (t);
				}
			}
			for (int i = 0; unstackableSurfaces != null && i < unstackableSurfaces.Count; i++) {
				Tuple<DHRect, DHObject> t = unstackableSurfaces [i];
				if (t.Item2 == theObject) {
					unstackableSurfaces.Remove (t);
				}
			}
		}
		
		/// <summary>
		/// Null is ignored. A held object is first dropped by its holder and taken out of its
		/// previous room. The object, its held objects and its worn objects all get this room as
		/// Room. The caches are then voided and MPCHandler is notified.
		/// </summary>
		public void AddObject (DHObject ob)
		{
			if(ob == null){
				return;
			}
			if(ob.held){
				ob.held_by.Drop(ob);
			}
			if(ob.Room != null)
				ob.Room.RemoveObject(ob);
			objects.Add (ob);
			ob.Room = this;
			foreach (DHObject ob2 in ob.AllHeldObjects()) {
				ob2.Room = this;
			}
			foreach(DHObject ob2 in ob.AllWornObjects()){
				ob2.Room = this;
			}
			VoidObjectCache();
			MPCHandler.ObjectAdded(ob);
		}
		
		public void VoidObjectCache ()
		{
			visibleobjects = null;
			stackableSurfaces = null;
			unstackableSurfaces = null;
		}
		
		/// <summary>
		/// Returns the live list, not a copy.
		/// </summary>
		public List<DHObject> AllObjects ()
		{
			return objects;
		}
		
		/// <summary>
		/// Uses minz 0, so no lower bound is placed on the landing height.
		/// </summary>
		public Tuple<CCPoint, DHObject> FindNearestSurfaceAtPoint (DHObject theObject, CCPoint bottomPoint)
		{
			return FindNearestSurfaceAtPointMinZ (theObject, bottomPoint, 0);
		}

		/// <summary>
		/// Returns the point where theObject should rest below bottomPoint and the surface object
		/// it rests on. The object is null for ground rects and for the fallback. Stackable objects
		/// search StackableSurfaces and others search UnstackableSurfaces.
		/// </summary>
		public Tuple<CCPoint, DHObject> FindNearestSurfaceAtPointMinZ (DHObject theObject, CCPoint bottomPoint, float minz)
		{
			bool petFlag = theObject.IsType("pet");
			List<Tuple<DHRect, DHObject>> t;
			if(theObject.Stackable){
				t = StackableSurfaces();
			} else {
				t = UnstackableSurfaces();
			}
			List<Tuple<DHRect, DHObject>> possibleTs = new List<Tuple<DHRect, DHObject>>();
			foreach (Tuple<DHRect, DHObject> tt in t) {
				CGRect r = tt.Item1.CGRectValue ();
				DHObject ob = tt.Item2;
				float rpX = r.origin.X;
				float rpY = r.origin.Y;
				// The depth used against minz is the owner's Z. If that Z is zero, or the rect is
				// a ground rect, the rect's origin Y is used instead.
				float z = 0;
				if(ob != null){
					z = (float)(ob.Z);
				}
				if(z == 0){
					z = rpY;
				}
				if (ob != null) {
					if (ob != theObject) {
						int maxheight = (int)ob.NumberValue ("max_height");
						// The rect must span the point's X, reach down to the point's Y, have a
						// depth of at least minz, and respect max_height. A pet must also have Z
						// of 2000 or more, or the rect must not start above the point.
						if (rpX <= bottomPoint.X && rpX + r.size.Width >= bottomPoint.X
							&& z >= minz
							&& rpY + r.size.Height >= bottomPoint.Y
							&& (maxheight == 0 || theObject.Height <= maxheight)
							&& (!petFlag || theObject.Z >= 2000f || rpY >= bottomPoint.Y)) {
							// Modified to allow a bike to be placed on an object (setting strippers).
							bool allow_place = false;
							bool any_place = false;
							// For each placing interaction, a static method on Interactions is
							// looked up by name: the action plus "_test", with the first letter
							// capitalised, so "hang" looks up "Hang_test". Once one method allows
							// placement, later ones are not invoked. If no such method exists,
							// placement is unrestricted.
							foreach(DHInteraction i in ob.Interactions){
								if(i.Placing){
									string test = i.Action + "_test";
									System.Reflection.MethodInfo mi = typeof(Interactions).GetMethod(test.Substring(0, 1).ToUpper() + test.Substring(1));
									if(mi != null){
										any_place = true;
										if(!allow_place){
											allow_place = (bool)mi.Invoke(null, new object[] {theObject, ob});
										} else {
											allow_place = true;
										}
									}
								}
							}
							if(!any_place || allow_place){
								// The first surface in list order whose top is at or below the
								// point wins at once. A floor keeps the point's Y, raised to minz
								// if needed. Any other surface snaps Y to the rect's origin.
								if (rpY <= bottomPoint.Y) {
									if (ob.BoolValue ("floor")) {
										if(bottomPoint.Y < minz){
											bottomPoint = new CCPoint(bottomPoint.X, minz);
									    }
										return new Tuple<CCPoint, DHObject> (bottomPoint, ob);
									} else {
										return new Tuple<CCPoint, DHObject> (new CCPoint (bottomPoint.X, rpY), ob);
									}
								}  else {
									// Surfaces whose top lies above the point are kept as
									// candidates for the later passes.
									possibleTs.Add (tt);
								}
							}
						}
					}
				} else {
					// A ground rect qualifies if it spans the point's X and extends at least down
					// to minz.
					if (r.origin.X <= bottomPoint.X && r.origin.X + r.size.Width >= bottomPoint.X
						&& r.origin.Y + r.size.Height >= minz) {
						possibleTs.Add (tt);
					}
				}
			}

			// Now go through the possible ts, and return the minX if it is higher perpendicularly.
			foreach (Tuple<DHRect, DHObject> tt in possibleTs) {
				CGRect r = tt.Item1.CGRectValue ();
				if (CGRect.GetMinY (r) <= bottomPoint.Y && CGRect.GetMaxY (r) >= bottomPoint.Y 
					&& CGRect.GetMaxY (r) >= minz) {
					if(bottomPoint.Y < minz){
						bottomPoint = new CCPoint(bottomPoint.X, minz);
					}
					return new Tuple<CCPoint, DHObject> (bottomPoint, null);
				}
			}
			// Second candidate pass: the candidate with the smallest origin Y that lies above the
			// point is the next surface down.
			float nextZ = -1;
			DHObject nextOb = null;
			foreach (Tuple<DHRect, DHObject> tt in possibleTs) {
				CGRect r = tt.Item1.CGRectValue ();
				if (nextZ < 0 || CGRect.GetMinY (r) < nextZ) {
					if(CGRect.GetMinY (r) > bottomPoint.Y){
						nextZ = CGRect.GetMinY (r);
						nextOb = tt.Item2;
					}
				}
			}
			// For ground rects and floors, the landing Y is raised to minz when minz is larger.
			if (nextZ > -1) {
				if(nextOb == null && minz > nextZ){
					nextZ = minz;
				} else if(minz > nextZ && nextOb != null && nextOb.BoolValue("floor")){
					nextZ = minz;
				}
				return new Tuple<CCPoint, DHObject> (new CCPoint (bottomPoint.X, nextZ), nextOb);
			}
			// With no surface found, the object rests 18 units above the room's bottom, for
			// example at 750 in a 768-high room.
			return new Tuple<CCPoint, DHObject> (new CCPoint (bottomPoint.X, Height-18), null);
		}
				
		/// <summary>
		/// Standable surfaces come first. Because the caller takes the first immediate match, they
		/// win over others at the same point.
		/// </summary>
		public List<Tuple<DHRect, DHObject>> StackableSurfaces ()
		{
			// Returns rects which objects can be placed ON. 
			// If rect has nil object, then it is a fixed surface (straight out of the plist, without Z, offset etc).
			// If rect is returned with an object, then the object may be moving.
			if (stackableSurfaces != null) 
				return stackableSurfaces;
			
			var SurfaceRects = new List<Tuple<DHRect, DHObject>> ();
			foreach (DHObject ob in Objects) {
				if (ob.Surface && ob.BoolValue ("standable")) {
					float testx = (float)(ob.Center.X - ob.Width / 2f);
					float testy = (float)(ob.Center.Y - ob.Height / 2f);
					// The depth is at least 20, or the object's height if that is larger, and
					// surface_depth overrides both. For example, height 12 gives 20, height 50
					// gives 50, and surface_depth 8 gives 8.
					float height = 20;
					if(ob.Height > height){
						height = (float)ob.Height;
					}
					if(ob.NumberValue("surface_depth") > 0){
						height = (float)ob.NumberValue("surface_depth");
					}
					CGRect aSurface = CGRect.Make(testx, testy, (float)ob.Width, height);
					SurfaceRects.Add (new Tuple<DHRect, DHObject> (new DHRect (aSurface), ob));
				}
			}
			
			foreach (DHObject ob in Objects) {
				if (ob.Surface && !ob.BoolValue ("standable")) {
					// Non-standable surfaces start lower by surface_offset.
					float offset = (float)ob.NumberValue ("surface_offset");
					float testx = (float)(ob.Center.X - ob.Width / 2f);
					float testy = (float)(ob.Center.Y - ob.Height / 2f) + offset;
					float height = 20;
					if(ob.Height > height){
						height = (float)ob.Height;
					}
					if(ob.NumberValue("surface_depth") > 0){
						height = (float)ob.NumberValue("surface_depth");
					}
					CGRect aSurface = CGRect.Make (testx, testy, (float)ob.Width, height);
					SurfaceRects.Add (new Tuple<DHRect, DHObject> (new DHRect (aSurface), ob));
				} else if(ob.Holding != null && ob.Holding.Count > 0){
					foreach(string key in ob.Holding.Keys){
						object o = ob.Holding.ObjectForKey(key);
						if(o is DHObject){
							DHObject o2 = (DHObject)o;
							if(o2.Surface && !o2.BoolValue("standable")){
								// A held surface's centre is relative to its holder, so the
								// holder's min corner is added. For example, a 20x10 item centred
								// at (10,5) in a holder whose corner is at (200,300) gets a rect
								// at (200,300).
								float testx = (float)(o2.Center.X - o2.Width / 2f) + ob.Center.X - ob.Width / 2f;
								float testy = (float)(o2.Center.Y - o2.Height / 2f) + ob.Center.Y - ob.Height / 2f;
								float height = 20;
								if(o2.Height > height){
									height = (float)o2.Height;
								}
								if(o2.NumberValue("surface_depth") > 0){
									height = (float)o2.NumberValue("surface_depth");
								}
								CGRect aSurface = CGRect.Make (testx, testy, (float)o2.Width, height);
								SurfaceRects.Add (new Tuple<DHRect, DHObject> (new DHRect (aSurface), o2));
							}
						}
					}
				}
			}
			
			// Ground rects go last with a null owner.
			for (int i=0; i < groundRects.Count; i++) {
				CGRect t = groundRects [i].CGRectValue ();
				SurfaceRects.Add (new Tuple<DHRect, DHObject> (new DHRect (t), null));
			}
			
			this.stackableSurfaces = SurfaceRects;
			return SurfaceRects;
		}

		/// <summary>
		/// Updates the cached rect of the first entry owned by ob and keeps its depth. It does
		/// nothing if the cache is not built. When ob is held, the position is recomputed from the
		/// holder's min corner and surface_offset is not added.
		/// </summary>
		public void SurfaceMoved(DHObject ob){
			for (int i = 0; stackableSurfaces != null && i < stackableSurfaces.Count; i++) {
				Tuple<DHRect, DHObject> test = stackableSurfaces[i];
				if(test.Item2 == ob){
					CGRect r = test.Item1.CGRectValue();
					float offset = (float)ob.NumberValue ("surface_offset");
					var testx = (float)(ob.Center.X - ob.Width / 2f);
					var testy = (float)(ob.Center.Y - ob.Height / 2f) + offset;
					if(ob.held){
						testx = (float)(ob.Center.X - ob.Width / 2f) + ob.held_by.Center.X - ob.held_by.Width / 2f;
						testy = (float)(ob.Center.Y - ob.Height / 2f) + ob.held_by.Center.Y - ob.held_by.Height / 2f;
					}
					CGRect aSurface = CGRect.Make (testx, testy, (float)ob.Width, r.size.Height);
					stackableSurfaces[i] = new Tuple<DHRect, DHObject>(new DHRect(aSurface), ob);
					return;
				}
			}
		}
		/// <summary>
		/// Every standable object gives a 1-unit strip at its min Y. Floors and bouncy objects use
		/// their full height instead. Ground rects follow.
		/// </summary>
		public List<Tuple<DHRect, DHObject>> UnstackableSurfaces ()
		{
			if (unstackableSurfaces != null) 
				return unstackableSurfaces;
			
			var UnstackableSurfaceRects = new List<Tuple<DHRect, DHObject>> ();
			foreach (DHObject ob in Objects) {
				if (ob.BoolValue ("standable")) {
					float testx = (float)(ob.Center.X - ob.Width / 2f);
					float testy = (float)(ob.Center.Y - ob.Height / 2f);
					float height = 1;
					if(ob.BoolValue("floor") || ob.BoolValue("bouncy")){
						height = (float)ob.Height;
					} 
					CGRect aSurface = CGRect.Make(testx, testy, (float)ob.Width, height);
					UnstackableSurfaceRects.Add(new Tuple<DHRect, DHObject>(new DHRect(aSurface), ob));
				}
			}
			for (int i = 0; i < groundRects.Count; i++) {
				CGRect t = groundRects [i].CGRectValue ();
				UnstackableSurfaceRects.Add (new Tuple<DHRect, DHObject> (new DHRect (t), null));
			}
			
			this.unstackableSurfaces = UnstackableSurfaceRects;
			return UnstackableSurfaceRects;
		}
		
		public void TidyRemove ()
		{
		    // Deal with objects at top level of the room (not on top of other objects, not held).
		   // Create a tempory list of objects, since the other directly removes objects from this.objects.
		   List<DHObject> tempObjects = new List<DHObject>(AllObjects());
		   // Objects sitting on top-level surfaces are tidied too.
		   foreach(DHObject ob in AllObjects()){
			   NSArray a = ob.GetObjectsOn("surface") as NSArray;
			   foreach(DHObject ob2 in a){
				   tempObjects.Add(ob2);
			   }
		   }
		   foreach(DHObject ob in tempObjects){
			   // Only tidy containers that started in this room are cleared.
			   if(ob.BoolValue("tidy") && ob.GetOriginalRoom() == this){
				   NSArray newObjects = new NSArray();
				   // Held items that are not rubbish are dropped. Those still in their original
				   // room are reset and re-initialised. The rest are moved into room coordinates
				   // by adding the container's min corner. Rubbish is destroyed along with the
				   // container.
				   foreach(DHObject ob2 in ob.AllHeldObjects()){
					   if(!ob2.BoolValue("rubbish")){
						   ob.Drop(ob2);
						   if(ob2.Room == ob2.GetOriginalRoom()){
							   // Reset the real object
							   ob2.Reset();
							   newObjects.Add(ob2);
						   } else {
							   // Don't move back to an original room - assumes you don't take an object off-screen and then tidy it.
							   float newx = ob2.Center.X + ob.Center.X - ob.Width / 2f;
							   float newy = ob2.Center.Y + ob.Center.Y - ob.Height / 2f;
							   ob2.Center = new CCPoint(newx, newy);
						   }
					   } else {
						   ob2.Destroy();
					   }
				   }
				   foreach(DHObject ob2 in newObjects){
					   ob2.initHeldObjects();
				   }
				   ob.Destroy();
			   }
		   }
		}
		
		/// <summary>
		/// Clears the current tidy containers, then builds fresh copies from tidyObjects.
		/// </summary>
		public void Tidy ()
		{
		   Utils.Log("tidy");
		   TidyRemove();
		   if(tidyObjects != null){
				// Make copies because a second tidy may happen before they have finished being initialised
				NSArray tidyCopies = new NSArray(tidyObjects.Count);
				foreach(DHObject ob in tidyObjects){
					tidyCopies.Add(ob.Copy());
				}
				foreach(DHObject ob in tidyCopies){
					ob.initHeldObjects();
				}
		   }
		}

		/// <summary>
		/// Returns 710 in widescreen, otherwise 20 less than the room's height, for example 748 for
		/// a height of 768.
		/// </summary>
		public int GetScreenEdge(){
			if(DHHouse.Widescreen){
				return 710;
			} else {
				return (int)height - 20;
			}
		}
		
		/// <summary>
		/// Restores a room from the layout that Plist writes. tidyObjects is read before
		/// CompleteInit. Unlike the constructor, this does not call initHeldObjects and does not
		/// extract tidy objects. Each object goes through AddObject, which sets its Room and
		/// notifies MPCHandler.
		/// </summary>
		public void InitWithPlist(NSDictionary p)
		{
			NSDictionary itsRoom = (NSDictionary)DHHouse.LoadPlist(p.ObjectForKey("room"));
			NSArray itsObjects = (NSArray)DHHouse.LoadPlist(p.ObjectForKey("objects"));
			Values = itsRoom.Copy();

			house = DHHouse.SharedDHHouse();
			objects = new List<DHObject>();
			
			NSObject tidyObjectsTemp = (NSObject)DHHouse.LoadPlist(p.ObjectForKey("tidyObjects"));
			tidyObjects = tidyObjectsTemp as NSArray;

			CompleteInit();
			// The room only has contained objects as NSDicts, since the room was the first item to be unpacked
			foreach(DHObject obj in itsObjects){
				AddObject(obj);
			}
		}

		internal override void ToXml (System.Text.StringBuilder xml, int level)
		{
		}

		internal override void ToBinary (BinaryPropertyListWriter outPlist)
		{
		}

		internal override void ToASCII (System.Text.StringBuilder ascii, int level)
		{
		}

		internal override void ToASCIIGnuStep (System.Text.StringBuilder ascii, int level)
		{
		}

		/// <summary>
		/// Equality is reference identity, so two rooms with the same data are still unequal.
		/// </summary>
		public override bool Equals(NSObject obj){
			bool result = this == obj;
			return result;
		}
	}
}
