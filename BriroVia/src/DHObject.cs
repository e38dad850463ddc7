/*
 * Models one scene object held as a property-list dictionary: its live values, start values, size
 * and position, states, held and worn objects, interactions and recent drag trail. An object is
 * built either from a layout dictionary by the constructor or from a saved plist by InitWithPlist,
 * and both routes end in CompleteInit, which derives flags, size, center, z, types and part
 * rectangles from values. Mutating setters call StoreState first, so LastStateDictionary keeps a
 * snapshot from before the first change, and then tell MPCHandler. ClearState ends that cycle and
 * moves DirtyValues into DirtyValuesSave. DiffSave and DiffLoad exchange compact change sets,
 * while Plist and UpdateWithDictionary exchange the full state.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Text.RegularExpressions;
using CocosSharp;
using Claunia.PropertyList;
using System.Reflection;
using Plugin.CurrentActivity;
using Android.Graphics;
using static ExtensionMethods.MyExtensions;

namespace BriroVia
{
#pragma warning disable XS0005 // Mismatched static and instance definition
    /// <summary>
    /// Derives from NSObject so instances can be stored directly inside NSDictionary and NSArray
    /// values, as the holding and Wearing dictionaries do; the plist writer overrides near the end
    /// of the class have empty bodies.
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class DHObject : NSObject 

    {
        protected DHRoom _room;
        /// <summary>
        /// The first non-null room assigned is remembered as originalRoomId; later moves keep it,
        /// so Reset and the copy methods can return the object to the room it was loaded in.
        /// </summary>
        public DHRoom Room
        {
            get { return _room; }
            set {
                _room = value;
                if (originalRoomId == 0 && value != null)
                    originalRoomId = value.oid;
            }
        }
        protected int originalRoomX;
        protected int originalRoomY;
        protected bool movable;
        protected bool surface;
        protected bool stackable;
        protected bool holdable;
        public bool door;
        public bool open;


		/// <summary>
		/// Reset and the copy methods rebuild objects from startValues, so callers get
		/// startValues.Copy() rather than the field itself.
		/// </summary>
		public NSDictionary GetStartValues()
		{
			return startValues.Copy();
		}


		/// <summary>
		/// values is the live key/value data read by StringValue, NumberValue, BoolValue and
		/// ObjectValue; startValues is the snapshot made at construction that Reset and copying
		/// start from.
		/// </summary>
		protected NSDictionary values;
        protected NSDictionary startValues;

        /// <summary>
        /// Full Plist snapshot taken by the first StoreState after a ClearState; it stays fixed
        /// until ClearState runs again, so it reflects the state before the current batch of
        /// changes.
        /// </summary>
        public NSDictionary LastStateDictionary { get; private set; }

        // fields that have changed
        public HashSet<string> DirtyValues { get; private set; }
        /// <summary>
        /// Keys gathered across ClearState calls and emitted by DiffSave; Reset empties it, and
        /// DiffLoad adds the keys it loads so they are saved again.
        /// </summary>
        public HashSet<string> DirtyValuesSave { get; private set; }

		public DHImage Image { get; private set; }


        protected String name;
        protected NSDictionary types;

        protected String soundFile;

        /// <summary>
        /// Interactions parsed from the "interactions" array in CompleteInit and matched against
        /// other objects by InteractsWithWhileMoving.
        /// </summary>
        protected List<DHInteraction> interactions;

        public String animation_name;

        protected String imageFile;
        protected float vector_x;
        protected float vector_y;
        protected float vector_squared;
        protected float z;
        protected float theta;

        /// <summary>
        /// When set through MPCsetTime, ObjectTime returns this value instead of the local clock,
        /// so trail timings can follow an externally supplied time.
        /// </summary>
        protected DateTime? MPCtime = null;

        protected CGRect rect;
        protected CCPoint center;
        public bool Movable { get { return movable; } }
        public bool Surface { get { return surface; } }
        public bool Stackable { get { return stackable; } }

        protected float ground_position;
        protected CCPoint originalCenter;

        /// <summary>
        /// Each trail entry is an NSArray of [DHPoint position, time, speed, unit vx, unit vy];
        /// StoreMovingPosition keeps at most five entries.
        /// </summary>
        protected List<NSArray> positionTrail;
        /// <summary>
        /// True while positionTrailSpeed holds the average for the current trail;
        /// StoreMovingPosition, StartMoving and StopMoving clear it so MovingSpeed recomputes.
        /// </summary>
        protected bool positionTrailFlag;
        protected double positionTrailSpeed;
        protected DHVector positionTrailVector;
        /// <summary>
        /// Setting the same value does nothing; otherwise the snapshot is stored and MPCHandler is
        /// told before the new value is written. UpdateWithDictionary writes _moving directly to
        /// bypass both.
        /// </summary>
        public bool Moving
        {
            set
            {
                if (this._moving == value)
                {
                    return;
                }
                StoreState();
                MPCHandler.ObjectChanged(this);
                this._moving = value;
            }
            get
            {
                return this._moving;
            }
        }
        /// <summary>
        /// The object holding or wearing this one; HoldOn, Wear, DropFrom and Takeoff maintain it,
        /// and Held, Z, HitPriority and GetCenterInRoom walk up through it.
        /// </summary>
        public DHObject held_by { get; set; }
        public DHObject Held_by { get { return held_by; } set { held_by = value; } }
        /// <summary>
        /// Only real changes store state and notify; the open field itself is public, so writing it
        /// directly skips both.
        /// </summary>
        public bool Open
        {
            set
            {
                if (value == open)
                {
                    return;
                }
                StoreState();
                open = value;
                MPCHandler.ObjectChanged(this);
            }
            get
            {
                return open;
            }
        }
        public CGRect Rect { get { return rect; } }
        /// <summary>
        /// Held objects report the z of the outermost holder in their chain, or that holder's
        /// ghost_holding_z when it is nonzero; an unheld object reports its own z. A cup on a tray
        /// held by a person therefore sorts at the person's z.
        /// </summary>
        public float Z
        {
            set
            {
                z = value;
            }
            get {
                DHObject on = held_by;
                while (on != null)
                {
                    if (on.held_by == null)
                    {
                        if (on.NumberValue("ghost_holding_z") != 0)
                        {
                            return (float)on.NumberValue("ghost_holding_z");
                        }
                        return on.z;
                    }
                    on = on.held_by;
                }
                return z;
            }
        }
        protected float hitPriority;
        /// <summary>
        /// Each level of holding adds one, so nested items are hit before their holders: an item
        /// held by an object that is itself held has depth 2 and returns hitPriority + 2.
        /// </summary>
        public float HitPriority { get
            {
				if (this.held_by == null)
				{
					return this.hitPriority;
				}
				int depth = 0;
				DHObject holder = this.held_by;
				while (holder != null)
				{
					holder = holder.held_by;
					depth++;
				}
				return this.hitPriority + depth; }
            set { hitPriority = value; }
        }   
        public bool Hidden { get; set; }
        /// <summary>
        /// Set by PlaceAtMinz to the surface object the item landed on, and cleared by StartMoving.
        /// </summary>
        public DHObject OnSurface { get; set; }
        /// <summary>
        /// BottomY is the rectangle's maximum Y and TopY its minimum; both are recomputed only by
        /// the Center setter.
        /// </summary>
        public float BottomY { get; private set; }
        public float TopY { get; private set; }
        public String SoundFile { get { return soundFile; } }
        public String ImageFile { get { return imageFile; } }
        /// <summary>
        /// The rectangle is centred on the point with the current size: center (100, 50) with width
        /// 20 and height 10 gives origin (90, 45), TopY 45 and BottomY 55. Setting an equal point
        /// does nothing.
        /// </summary>
        public CCPoint Center { set
            {
                if (value.Equals(center))
                {
                    return;
                }
                StoreState();
                center = value;
                rect = CGRect.Make(center.X - width / 2f, center.Y - height / 2f, width, height);
                BottomY = CGRect.GetMaxY(rect);
                TopY = CGRect.GetMinY(rect);
                MPCHandler.ObjectChanged(this); ;
            }
            get
            {
                return center;
            } }
        protected float width;
        protected float height;
        public float Width { get { return width; } }
        public float Height { get { return height; } }
        public String Name { get { return name; } }
        public string Uid { get; private set; }
        protected string _uuid;
        /// <summary>
        /// Values starting with '=' are refused; GenerateUUID gives that form to objects with an
        /// Oid. Any other value re-registers the object under the new uuid with DHHouse.
        /// </summary>
        public string uuid {
            get { return _uuid; }
            set {
                if (value[0] == '=')
                {
                    Utils.Log("I DONT THINK SO");
                    return;
                }
                DHHouse.UnregisterObject(this);
                _uuid = value.Copy();
                DHHouse.RegisterObject(this);
            }
        }
        public List<DHInteraction> Interactions { get { return interactions; } }
        public bool Holdable { get { return holdable; } }
        public NSDictionary Holding { get { return holding; } }
        public bool Hat { get; private set; }
        public bool Glasses { get; private set; }
        /// <summary>
        /// A wheelchair passes the new value on to whatever it holds on its "seat" part, so the
        /// seated object follows its chair.
        /// </summary>
        public bool OverFetcher { set
            {
                if (overFetcher == value)
                {
                    return;
                }
                StoreState();
                overFetcher = value;
                if (IsType("wheelchair"))
                {
                    DHObject onseat = GetObjectOn("seat");
                    if (onseat != null)
                    {
                        onseat.OverFetcher = value;
                    }
                }
                MPCHandler.ObjectChanged(this);
            }
            get { return overFetcher; } }
        public float Vector_x
        {
            get
            {
                return vector_x;
            }
            set
            {
                vector_x = value;
            }
        }
        public float Vector_y
        {
            get
            {
                return vector_y;
            }
            set
            {
                vector_y = value;
            }
        }
        public float Rotation { get; set; }
        /// <summary>
        /// The getter always recomputes from the current vector components, so (3, 4) reads as 25
        /// whatever was last assigned.
        /// </summary>
        public float Vector_squared
        {
            get
            {
                return vector_x * vector_x + vector_y * vector_y;
            }
            set
            {
                this.vector_squared = value;
            }
        }
        public NSDictionary Wearing { get; private set; }

        public bool NeedsFetcherUpdate { get; set; }

        protected bool _moving;
        protected bool overFetcher;
        protected String position_state;
        protected String drop_position_state;
        protected String state;

        public string Animator_method
        {
            get { return StringValue("animator"); }

        }
        /// <summary>
        /// Equal strings are ignored; a change stores the snapshot, bumps the sync value through
        /// Updated and notifies MPCHandler.
        /// </summary>
        public string State
        {
            get { return state; }
            set
            {
                if (value.IsEqualToString(State))
                {
                    return;
                }
                StoreState();
                state = value.Copy();
                Updated();
                MPCHandler.ObjectChanged(this);
            }
        }
        /// <summary>
        /// A null value is treated as "". On a change, hand, head, glasses, mask and necklace
        /// rectangles in parts are rebuilt from the sub-dictionary named by the new position state,
        /// or from the top-level values when no such dictionary exists.
        /// </summary>
        public string Position_state
        {
            get { return position_state; }
            set
            {
                if (value == null) value = "";
                if (!position_state.IsEqualToString(value))
                {
                    StoreState();
                    position_state = value.Copy();
                    Updated();
                    if (parts != null)
                    {
                        // For example, a position state "sitting" with a values["sitting"]
                        // dictionary takes its hand and hat points from there; a state with no
                        // dictionary falls back to the object's own values.
                        NSDictionary d = values.ObjectForKey(position_state) as NSDictionary;
                        if (d == null) d = values;
                        if (d.ObjectForKey("handx") is NSNumber)
                        {
                            parts["lefthand"] = new DHRect(CGRect.Make(d.ObjectForKey("handx").FloatValue() - 1, d.ObjectForKey("handy").FloatValue() - 1, 2, 2));
                        }
                        if (d.ObjectForKey("hand2x") is NSNumber)
                        {
                            parts["righthand"] = new DHRect(CGRect.Make(d.ObjectForKey("hand2x").FloatValue() - 1, d.ObjectForKey("hand2y").FloatValue() - 1, 2, 2));
                        }
                        if (d.ObjectForKey("hatx") is NSNumber)
                        {
                            parts["head"] = new DHRect(CGRect.Make(d.ObjectForKey("hatx").FloatValue() - 15, d.ObjectForKey("haty").FloatValue() - 15, 30, 30));
                            parts["glasses"] = new DHRect(CGRect.Make(d.ObjectForKey("hatx").FloatValue() - 17, d.ObjectForKey("haty").FloatValue() + 20, 30, 30));
                            parts["mask"] = new DHRect(CGRect.Make(d.ObjectForKey("hatx").FloatValue() - 15, d.ObjectForKey("haty").FloatValue() + 40, 30, 30));
                            // The person type shifts where glasses and mask sit relative to the
                            // hat point; an explicit mask point checked below replaces these
                            // results.
                            if (PersonType.IsEqualToString("boy"))
                            {
                                parts["glasses"] = new DHRect(CGRect.Make(d.ObjectForKey("hatx").FloatValue() - 13, d.ObjectForKey("haty").FloatValue() + 28, 30, 30));
                                parts["mask"] = new DHRect(CGRect.Make(d.ObjectForKey("hatx").FloatValue() - 15, d.ObjectForKey("haty").FloatValue() + 55, 30, 30));
                            }
                            if (PersonType.IsEqualToString("girl"))
                            {
                                parts["mask"] = new DHRect(CGRect.Make(d.ObjectForKey("hatx").FloatValue() - 15, d.ObjectForKey("haty").FloatValue() + 50, 30, 30));
                            }
                            if (PersonType.IsEqualToString("daddy"))
                            {
                                parts["mask"] = new DHRect(CGRect.Make(d.ObjectForKey("hatx").FloatValue() - 15, d.ObjectForKey("haty").FloatValue() + 50, 30, 30));
                            }
                            if (PersonType.IsEqualToString("mummy"))
                            {
                                parts["mask"] = new DHRect(CGRect.Make(d.ObjectForKey("hatx").FloatValue() - 15, d.ObjectForKey("haty").FloatValue() + 47, 30, 30));
                            }                            
                        }
                        if (d.ObjectForKey("maskx") is NSNumber)
                        {
                            parts["mask"] = new DHRect(CGRect.Make(d.ObjectForKey("maskx").FloatValue() - 15, d.ObjectForKey("masky").FloatValue() - 15, 30, 30));
                        }
                        else if (values["maskx"] is NSNumber)
                        {
                            // When the state dictionary has no mask point but the top-level values
                            // do, the mask keeps its current x and takes its y from the top-level
                            // masky.
                            parts["mask"] = new DHRect(CGRect.Make(parts["mask"].CGRectValue().origin.X, values.ObjectForKey("masky").FloatValue() - 15, 30, 30));
                        }
                        if (d.ObjectForKey("necklacex") is NSNumber)
                        {
                            // The necklace rectangle starts at the given y and extends 70
                            // downwards, rather than being centred on the point like the others.
                            parts["necklace"] = new DHRect(CGRect.Make(d.ObjectForKey("necklacex").FloatValue() - 15, d.ObjectForKey("necklacey").FloatValue() , 30, 70));
                        }
                    }
                }
            }
        }
        /// <summary>
        /// There is no equality check, so every assignment stores state and notifies MPCHandler,
        /// including the "" written during Reset.
        /// </summary>
        public string Drop_position_state
        {
            get
            {
                return drop_position_state;
            }
            set
            {
                StoreState();
                drop_position_state = value.Copy();
                MPCHandler.ObjectChanged(this);
            }
        }
        /// <summary>
        /// parts holds the rectangles used for holding, updated per position state; defaultparts
        /// keeps the rectangles from the base values and is what GetRectForFetcher returns for
        /// fetchers.
        /// </summary>
        protected IDictionary<string, DHRect> parts;
        protected IDictionary<string, DHRect> defaultparts;

        bool _destroyed = false;
        /// <summary>
        /// Assigning true runs Destroy, which ignores repeat calls; assigning false is ignored, so
        /// a destroyed object cannot be revived this way.
        /// </summary>
        public bool Destroyed
        {
            get
            {
                return _destroyed;
            }
            set
            {
                if (value)
                {
                    Destroy();
                }
            }

        }
        /// <summary>
        /// Counter raised by Updated and written by DiffSave and Plist, so a receiver can tell
        /// which copy of the object's state is newer.
        /// </summary>
        public int ObjectSyncVal { get; private set; }
        /// <summary>
        /// Name of a person object with its digits removed, or null for anything that is not of
        /// type "person".
        /// </summary>
        public string PersonType { get; private set; }

        public DHObject()
        {
        }

        /// <summary>
        /// Builds a live object from a layout dictionary. The flag set first makes StoreState only
        /// register the object while the rest of construction fires setters.
        /// </summary>
        public DHObject(NSDictionary dict, DHRoom parent)
        {
            initialisingFlag = true;
            holding = new NSDictionary();
            // A positive sourceid makes this entry an overlay: the source object's start values
            // form the base and the dictionary's own entries replace matching keys.
            int sourceId = dict["sourceid"].IntValue();
            if (sourceId > 0)
            {
                DHObject sourcedho = DHHouse.GetObjectWithId(sourceId);
                values = sourcedho.startValues.MutableDeepCopy();
                values.AddEntriesFromDictionary(dict.MutableDeepCopy());
            }
            else
            {
                values = dict.MutableDeepCopy();
            }
            // Objects with an id came from the original layout; those without are registered as
            // changed, so they are treated as new when saved.
            Oid = dict["id"].IntValue();
            if (Oid > 0)
            {
                DHHouse.RegisterOriginalObject(this);
            }
            else
            {
                DHHouse.RegisterChangedObject(this);
            }

			// Entries under "android" override the shared ones, and are merged before startValues
			// is taken so Reset keeps them.
			NSObject dictval = dict["android"];
			if (!(dictval is NSNull))
            {
                values.AddEntriesFromDictionary((NSDictionary)dict["android"]);
            }
            // startValues is a deep copy, so later edits of values do not leak into what Reset
            // restores.
            startValues = values.MutableDeepCopy();

            // Marks objects created after the house finished loading while a connected MPCHandler
            // exists.
            this.MPCnewObject = DHHouse.SharedDHHouse().HouseLoaded && MPCHandler.Singleton() != null && MPCHandler.Singleton().Connected;
            // Going through the Room property also records originalRoomId.
            Room = parent;
            this.Moving = false;
            this.state = "";
            this.position_state = "";
            this.held_by = null;
            if (this.StringValue("position") != null)
            {
                this.position_state = this.StringValue("position");
            }
            // "loadstate" is read after "position", so when both are present loadstate becomes the
            // starting position state.
            if (this.StringValue("loadstate") != null)
            {
                this.position_state = this.StringValue("loadstate");
            }
            if (this.StringValue("state") != null)
            {
                this.state = this.StringValue("state");
            }
            if (this.StringValue("uuid") != null)
            {
                this._uuid = StringValue("uuid").Copy();
            }
            this.CompleteInit();
            // A worn item that is already held by someone else is copied, so the original stays
            // with its holder and this object wears the copy.
            if (this.StringValue("wearing") != null)
            {
                DHObject clothes = DHHouse.Uids[this.StringValue("wearing")];
                if (clothes != null)
                {
                    if (clothes.held)
                    {
                        clothes = clothes.Copy();
                    }
                    this.Wear(clothes);
                }
            }
            // From here on setters take snapshots in StoreState as usual.
            initialisingFlag = false;
        }

        /// <summary>
        /// Original objects get "=" followed by their Oid, so the same layout entry gets the same
        /// uuid each time. Others get the house Uid followed by the house counter, which is
        /// advanced on every attempt until DHHouse.GetObject finds no object with that uuid.
        /// </summary>
        string GenerateUUID()
        {
            var ok = false;
            string uuid = "";
            if (Oid > 0)
            {
                uuid = "=" + Oid.ToString();
				return uuid;

            }
            do
            {
                if (!uuid.IsEqualToString(""))
                {
                    Utils.Log("uuid " + uuid + " clashes");
                }
                var them = DHHouse.SharedDHHouse().Uid;
                var o = DHHouse.SharedDHHouse().DHOUUID;
                uuid = them + o.ToString();
                DHHouse.SharedDHHouse().DHOUUID++;
                if (DHHouse.GetObject(uuid, true) != null)
                    continue;

                ok = true;
            } while (!ok);
            return uuid;
        }

        /// <summary>
        /// Tempid identifies objects without an Oid in diff data (tid and htid); Copyofid points at
        /// the object this one was copied from.
        /// </summary>
        public int Tempid;
        public int Oid;
        public int Copyofid;
        private int originalRoomId;

        /// <summary>
        /// Filled by initHeldObjects on the held item so Reset can put it back into the same
        /// holder, part and position.
        /// </summary>
        protected string _initHeldByUid;
        protected string _initHeldWhere;
        protected CCPoint _initHeldPos;

        /// <summary>
        /// Shared final step of the constructor and InitWithPlist: assigns a uuid if needed,
        /// registers the object and derives all cached fields from values. It ends by nulling
        /// Wearing and holding, so callers must attach held and worn items afterwards.
        /// </summary>
        private void CompleteInit()
        {
			if (this._uuid == null)
			{
				this._uuid = this.GenerateUUID();
			}
			DHHouse.RegisterObject(this);
            MPCHandler.ObjectChanged(this);
			// The _uuid entry is removed from values and startValues so the uuid is carried only
			// by the field.
			this.values.Remove("_uuid");
            this.startValues.Remove("_uuid");
            NSDictionary dict = this.values;
			this.name = ExtensionMethods.MyExtensions.StringValue(dict.ObjectForKey("name"));
			this.DirtyValues = new HashSet<string>();
			this.DirtyValuesSave = new HashSet<string>();
			this.tempvalues = new Dictionary<string, object>();
			if (this.name == null)
			{
				this.name = "object";
			}
			this.tempvalues = new Dictionary<string, object>();
			this.animation_name = ((dict.ObjectForKey("animation") != null) ? dict.ObjectForKey("animation").ToString() : null);
			// An object whose animator is "snow" gets the "snow" animation when none is named.
			if (this.animation_name == null && this.Animator_method.IsEqualToString("snow"))
			{
				this.animation_name = "snow";
			}
			this.movable = dict.ObjectForKey("movable").BoolValue();
			this.surface = dict.ObjectForKey("surface").BoolValue();
			this.stackable = dict.ObjectForKey("stackable").BoolValue();
			this.holdable = dict.ObjectForKey("holdable").BoolValue();
			this.Hat = dict.ObjectForKey("hat").BoolValue();
			this.Glasses = dict.ObjectForKey("glasses").BoolValue();
			this.door = dict.ObjectForKey("door").BoolValue();
			this.Open = false;
			this.soundFile = ((dict.ObjectForKey("sound") != null) ? dict.ObjectForKey("sound").ToString() : null);
			this.interactions = new List<DHInteraction>();
			if (dict.ObjectForKey("interactions") is NSArray)
			{
				foreach (NSDictionary d in (NSArray)dict.ObjectForKey("interactions"))
				{
					this.interactions.Add(new DHInteraction(d));
				}
			}
			this.positionTrail = new List<NSArray>();
            this.ObjectSyncVal = 0;
            this.drop_position_state = "";
			// A missing or zero scale becomes 1, so GetBottomCenterPoint and MoveToSurface never
			// multiply heights by zero.
			if (this.NumberValue("scale") == 0.0)
			{
				this.NumberValue("scale", 1.0);
			}
			// Objects with a "uid" are listed in DHHouse.Uids, which the constructor uses to
			// resolve "wearing".
			if (this.StringValue("uid") != null)
			{
				this.Uid = this.StringValue("uid").Copy();
				DHHouse.Uids[this.Uid] = this;
			}
			string img;
			// With an image and a zero width, the size comes from the image through UpdateImage;
			// otherwise the w and h values stand.
			if ((img = (dict.ObjectForKey("image") != null) ? dict.ObjectForKey("image").ToString() : null) != null)
			{
				this.width = dict.ObjectForKey("w").FloatValue();
				this.height = dict.ObjectForKey("h").FloatValue();
				string imagePath = this.CurrentImageFile();
				if (this.Width == 0f)
				{
					this.UpdateImage(imagePath);
				}
			}
			// UpdateImage turns a zero image size into 1 by 1; in that case, or without an image,
			// the w and h from the dictionary are used again.
			if (img == null || (this.width == 1f && this.height == 1f))
			{
				this.width = dict.ObjectForKey("w").FloatValue();
				this.height = dict.ObjectForKey("h").FloatValue();
			}
			// x and y are the top-left corner: x 10, y 20, width 40 and height 60 give center (30,
			// 50).
			this.Center = new CCPoint(dict.ObjectForKey("x").FloatValue() + this.Width / 2f, dict.ObjectForKey("y").FloatValue() + this.Height / 2f);
			this.originalCenter = this.center;
			// Without an explicit z, the object sorts by its bottom edge: y 20 and height 60 give
			// z 80.
			if (this.NumberValue("z") != 0f)
			{
				this.Z = (float)this.NumberValue("z");
            } else
            {
                this.Z = (float)this.NumberValue("y") + this.Height;
            }
 			this.HitPriority = (float)this.NumberValue("hitPriority");
			this.types = new NSDictionary();
			// "type" and each entry of "types" become true flags in types, which IsType reads.
			string type = dict.ObjectForKey("type").ToString();
			if (type != null)
			{
				this.types[type] = NSObject.Wrap(true);
			}
			NSObject arr = dict.ObjectForKey("types");
			if (arr is NSArray)
			{
				foreach (NSString strval in (NSArray)arr)
				{
					this.types[strval.ToString()] = NSObject.Wrap(true);
				}
			}
			// Digits are stripped from a person's name, so "boy2" gives PersonType "boy", which
			// selects the glasses and mask offsets below.
			if (this.IsType("person"))
			{
				string name = this.name;
				Regex regex = new Regex("[0-9]");
				this.PersonType = regex.Replace(name, "");
			}
			else
			{
				this.PersonType = null;
			}
			// Rectangles are built around the named points: hands as 2 by 2, head, glasses and
			// mask as 30 by 30, seat as 140 by 140 and necklace as 30 by 70 starting at its y.
			this.defaultparts = new Dictionary<string, DHRect>();
			NSObject val1 = dict.ObjectForKey("handx");
			if (!(val1 is NSNull))
			{
				this.defaultparts["lefthand"] = new DHRect(CGRect.Make(val1.FloatValue() - 1f, dict.ObjectForKey("handy").FloatValue() - 1f, 2f, 2f));
			}
			val1 = dict.ObjectForKey("hand2x");
			if (!(val1 is NSNull))
			{
				this.defaultparts["righthand"] = new DHRect(CGRect.Make(val1.FloatValue() - 1f, dict.ObjectForKey("hand2y").FloatValue() - 1f, 2f, 2f));
			}
			val1 = dict.ObjectForKey("hatx");
			if (!(val1 is NSNull))
			{
				this.defaultparts["head"] = new DHRect(CGRect.Make(val1.FloatValue() - 15f, dict.ObjectForKey("haty").FloatValue() - 15f, 30f, 30f));
				this.defaultparts["glasses"] = new DHRect(CGRect.Make(val1.FloatValue() - 17f, dict.ObjectForKey("haty").FloatValue() + 22f, 30f, 30f));
				this.defaultparts["mask"] = new DHRect(CGRect.Make(val1.FloatValue() - 17f, dict.ObjectForKey("haty").FloatValue() + 40f, 30f, 30f));
				if (this.PersonType.IsEqualToString("boy"))
				{
					this.defaultparts["glasses"] = new DHRect(CGRect.Make(val1.FloatValue() - 13f, dict.ObjectForKey("haty").FloatValue() + 28f, 30f, 30f));
					this.defaultparts["mask"] = new DHRect(CGRect.Make(val1.FloatValue() - 15f, dict.ObjectForKey("haty").FloatValue() + 55f, 30f, 30f));
				}
				if (this.PersonType.IsEqualToString("girl"))
				{
					this.defaultparts["mask"] = new DHRect(CGRect.Make(val1.FloatValue() - 15f, dict.ObjectForKey("haty").FloatValue() + 50f, 30f, 30f));
				}
				if (this.PersonType.IsEqualToString("daddy"))
				{
					this.defaultparts["mask"] = new DHRect(CGRect.Make(val1.FloatValue() - 15f, dict.ObjectForKey("haty").FloatValue() + 50f, 30f, 30f));
				}
				if (this.PersonType.IsEqualToString("mummy"))
				{
					this.defaultparts["mask"] = new DHRect(CGRect.Make(val1.FloatValue() - 15f, dict.ObjectForKey("haty").FloatValue() + 47f, 30f, 30f));
				}
			}
			val1 = dict.ObjectForKey("maskx");
			if (val1 is NSNumber)
			{
				this.defaultparts["mask"] = new DHRect(CGRect.Make(val1.FloatValue() - 15f, dict.ObjectForKey("masky").FloatValue() - 15f, 30f, 30f));
			}
			val1 = dict.ObjectForKey("seatx");
			if (!(val1 is NSNull))
			{
				this.defaultparts["seat"] = new DHRect(CGRect.Make(val1.FloatValue() - 70f, dict.ObjectForKey("seaty").FloatValue() - 70f, 140f, 140f));
			}
			val1 = dict.ObjectForKey("necklacex");
			if (!(val1 is NSNull))
			{
				this.defaultparts["necklace"] = new DHRect(CGRect.Make(val1.FloatValue() - 15f, dict.ObjectForKey("necklacey").FloatValue() - 0f, 30f, 70f));
			}
			// parts starts as a copy of defaultparts, so later writes to one do not change the
			// other.
			this.parts = new Dictionary<string, DHRect>(this.defaultparts);
			if (dict != null)
			{
                val1 = dict.ObjectForKey("handx");
				if (!(val1 is NSNull))
				{
					this.parts["lefthand"] = new DHRect(CGRect.Make(val1.FloatValue() - 1f, dict.ObjectForKey("handy").FloatValue() - 1f, 2f, 2f));
				}
                val1 = dict.ObjectForKey("hand2x");
				if (!(val1 is NSNull))
				{
					this.parts["righthand"] = new DHRect(CGRect.Make(val1.FloatValue() - 1f, dict.ObjectForKey("hand2y").FloatValue() - 1f, 2f, 2f));
				}
                val1 = dict.ObjectForKey("hatx");
				if (!(val1 is NSNull))
				{
					this.parts["head"] = new DHRect(CGRect.Make(val1.FloatValue() - 15f, dict.ObjectForKey("haty").FloatValue() - 15f, 30f, 30f));
					this.parts["glasses"] = new DHRect(CGRect.Make(val1.FloatValue() - 17f, dict.ObjectForKey("haty").FloatValue() + 22f, 30f, 30f));
					this.parts["mask"] = new DHRect(CGRect.Make(val1.FloatValue() - 17f, dict.ObjectForKey("haty").FloatValue() + 40f, 30f, 30f));
					if (this.PersonType.IsEqualToString("boy"))
					{
						this.parts["glasses"] = new DHRect(CGRect.Make(val1.FloatValue() - 13f, dict.ObjectForKey("haty").FloatValue() + 28f, 30f, 30f));
						this.parts["mask"] = new DHRect(CGRect.Make(val1.FloatValue() - 11f, dict.ObjectForKey("haty").FloatValue() + 50f, 30f, 30f));
					}
					if (this.PersonType.IsEqualToString("girl"))
					{
						this.parts["mask"] = new DHRect(CGRect.Make(val1.FloatValue() - 15f, dict.ObjectForKey("haty").FloatValue() + 50f, 30f, 30f));
					}
					if (this.PersonType.IsEqualToString("daddy"))
					{
						this.parts["mask"] = new DHRect(CGRect.Make(val1.FloatValue() - 15f, dict.ObjectForKey("haty").FloatValue() + 50f, 30f, 30f));
					}
					if (this.PersonType.IsEqualToString("mummy"))
					{
						this.parts["mask"] = new DHRect(CGRect.Make(val1.FloatValue() - 15f, dict.ObjectForKey("haty").FloatValue() + 47f, 30f, 30f));
					}
				}
				val1 = dict.ObjectForKey("maskx");
				if (val1 is NSNumber)
				{
					this.parts["mask"] = new DHRect(CGRect.Make(val1.FloatValue() - 15f, dict.ObjectForKey("masky").FloatValue() - 15f, 30f, 30f));
				}
				val1 = dict.ObjectForKey("seatx");
				if (!(val1 is NSNull))
				{
					this.parts["seat"] = new DHRect(CGRect.Make(val1.FloatValue() - 70f, dict.ObjectForKey("seaty").FloatValue() - 70f, 140f, 140f));
				}
				val1 = dict.ObjectForKey("necklacex");
				if (!(val1 is NSNull))
				{
					this.parts["necklace"] = new DHRect(CGRect.Make(val1.FloatValue() - 15f, dict.ObjectForKey("necklacey").FloatValue() - 0f, 30f, 70f));
				}
			}
			// defaultparts is filled again from the base values; the position-state pass that
			// follows writes only into parts.
			val1 = dict.ObjectForKey("handx");
			if (!(val1 is NSNull))
			{
				this.defaultparts["lefthand"] = new DHRect(CGRect.Make(val1.FloatValue() - 1f, dict.ObjectForKey("handy").FloatValue() - 1f, 2f, 2f));
			}
			val1 = dict.ObjectForKey("hand2x");
			if (!(val1 is NSNull))
			{
				this.defaultparts["righthand"] = new DHRect(CGRect.Make(val1.FloatValue() - 1f, dict.ObjectForKey("hand2y").FloatValue() - 1f, 2f, 2f));
			}
			val1 = dict.ObjectForKey("hatx");
			if (!(val1 is NSNull))
			{
				this.defaultparts["head"] = new DHRect(CGRect.Make(val1.FloatValue() - 15f, dict.ObjectForKey("haty").FloatValue() - 15f, 30f, 30f));
				this.defaultparts["glasses"] = new DHRect(CGRect.Make(val1.FloatValue() - 17f, dict.ObjectForKey("haty").FloatValue() + 22f, 30f, 30f));
				this.defaultparts["mask"] = new DHRect(CGRect.Make(val1.FloatValue() - 17f, dict.ObjectForKey("haty").FloatValue() + 40f, 30f, 30f));
				if (this.PersonType.IsEqualToString("boy"))
				{
					this.defaultparts["glasses"] = new DHRect(CGRect.Make(val1.FloatValue() - 13f, dict.ObjectForKey("haty").FloatValue() + 28f, 30f, 30f));
					this.defaultparts["mask"] = new DHRect(CGRect.Make(val1.FloatValue() - 15f, dict.ObjectForKey("haty").FloatValue() + 55f, 30f, 30f));
				}
				if (this.PersonType.IsEqualToString("girl"))
				{
					this.defaultparts["mask"] = new DHRect(CGRect.Make(val1.FloatValue() - 15f, dict.ObjectForKey("haty").FloatValue() + 50f, 30f, 30f));
				}
				if (this.PersonType.IsEqualToString("daddy"))
				{
					this.defaultparts["mask"] = new DHRect(CGRect.Make(val1.FloatValue() - 15f, dict.ObjectForKey("haty").FloatValue() + 50f, 30f, 30f));
				}
				if (this.PersonType.IsEqualToString("mummy"))
				{
					this.defaultparts["mask"] = new DHRect(CGRect.Make(val1.FloatValue() - 15f, dict.ObjectForKey("haty").FloatValue() + 47f, 30f, 30f));
				}
			}
			val1 = dict.ObjectForKey("maskx");
			if (val1 is NSNumber)
			{
				this.defaultparts["mask"] = new DHRect(CGRect.Make(val1.FloatValue() - 15f, dict.ObjectForKey("masky").FloatValue() - 15f, 30f, 30f));
			}
			val1 = dict.ObjectForKey("seatx");
			if (!(val1 is NSNull))
			{
				this.defaultparts["seat"] = new DHRect(CGRect.Make(val1.FloatValue() - 70f, dict.ObjectForKey("seaty").FloatValue() - 70f, 140f, 140f));
			}
			val1 = dict.ObjectForKey("necklacex");
			if (!(val1 is NSNull))
			{
				this.defaultparts["necklace"] = new DHRect(CGRect.Make(val1.FloatValue() - 15f, dict.ObjectForKey("necklacey").FloatValue() - 0f, 30f, 70f));
			}

            //position states etc
            dict = values[this.position_state] as NSDictionary;
            // When the starting position state has its own dictionary, its points replace those
            // rectangles in parts only, leaving defaultparts at the base layout.
            if (dict != null)
            {
                val1 = dict.ObjectForKey("handx");
                if (!(val1 is NSNull))
                {
                    this.parts["lefthand"] = new DHRect(CGRect.Make(val1.FloatValue() - 1f, dict.ObjectForKey("handy").FloatValue() - 1f, 2f, 2f));
                }
                val1 = dict.ObjectForKey("hand2x");
                if (!(val1 is NSNull))
                {
                    this.parts["righthand"] = new DHRect(CGRect.Make(val1.FloatValue() - 1f, dict.ObjectForKey("hand2y").FloatValue() - 1f, 2f, 2f));
                }
                val1 = dict.ObjectForKey("hatx");
                if (!(val1 is NSNull))
                {
                    this.parts["head"] = new DHRect(CGRect.Make(val1.FloatValue() - 15f, dict.ObjectForKey("haty").FloatValue() - 15f, 30f, 30f));
                    this.parts["glasses"] = new DHRect(CGRect.Make(val1.FloatValue() - 17f, dict.ObjectForKey("haty").FloatValue() + 22f, 30f, 30f));
                    this.parts["mask"] = new DHRect(CGRect.Make(val1.FloatValue() - 17f, dict.ObjectForKey("haty").FloatValue() + 40f, 30f, 30f));
                    if (this.PersonType.IsEqualToString("boy"))
                    {
                        this.parts["glasses"] = new DHRect(CGRect.Make(val1.FloatValue() - 13f, dict.ObjectForKey("haty").FloatValue() + 28f, 30f, 30f));
                        this.parts["mask"] = new DHRect(CGRect.Make(val1.FloatValue() - 15f, dict.ObjectForKey("haty").FloatValue() + 55f, 30f, 30f));
                    }
                    if (this.PersonType.IsEqualToString("girl"))
                    {
                        this.parts["mask"] = new DHRect(CGRect.Make(val1.FloatValue() - 15f, dict.ObjectForKey("haty").FloatValue() + 50f, 30f, 30f));
                    }
                    if (this.PersonType.IsEqualToString("daddy"))
                    {
                        this.parts["mask"] = new DHRect(CGRect.Make(val1.FloatValue() - 15f, dict.ObjectForKey("haty").FloatValue() + 50f, 30f, 30f));
                    }
                    if (this.PersonType.IsEqualToString("mummy"))
                    {
                        this.parts["mask"] = new DHRect(CGRect.Make(val1.FloatValue() - 15f, dict.ObjectForKey("haty").FloatValue() + 47f, 30f, 30f));
                    }
                }
                val1 = dict.ObjectForKey("maskx");
                if (!(val1 is NSNull))
                {
                    this.parts["mask"] = new DHRect(CGRect.Make(val1.FloatValue() - 15f, dict.ObjectForKey("masky").FloatValue() - 15f, 30f, 30f));
                }
                val1 = dict.ObjectForKey("seatx");
                if (!(val1 is NSNull))
                {
                    this.parts["seat"] = new DHRect(CGRect.Make(val1.FloatValue() - 70f, dict.ObjectForKey("seaty").FloatValue() - 70f, 140f, 140f));
                }
                val1 = dict.ObjectForKey("necklacex");
                if (!(val1 is NSNull))
                {
                    this.parts["necklace"] = new DHRect(CGRect.Make(val1.FloatValue() - 15f, dict.ObjectForKey("necklacey").FloatValue() - 0f, 30f, 70f));
                }
            }

            // Held and worn items are cleared here; the constructor, initHeldObjects, DiffLoad and
            // InitWithPlist attach them afterwards.
            this.Wearing = null;
			this.holding = null;			
			return;
		}

        /// <summary>
        /// Applies one entry made by DiffSave. Placement comes first: a room id adds it to that
        /// room, while a holder id or temp id makes that holder hold it on part "h", or wear it
        /// when no part is given.
        /// </summary>
        public void DiffLoad(NSDictionary d)
        {
            initialisingFlag = true;
            this.Hidden = false;
            this.Tempid = d["tid"].IntValue();
            if (d["rid"].IntValue() > 0)
            {
                DHHouse.GetRoomWithId(d["rid"].IntValue()).AddObject(this);
            }
            else if (d["hid"].IntValue() > 0)
            {
                int hid = d["hid"].IntValue();
                DHObject by = DHHouse.GetObjectWithId(hid);
                if (by != null) {

                    if (d["h"].ToObject() != null)
                        by.HoldOn(this, d["h"].ToString());
                    else
                        by.Wear(this);
                }
            }
            else if (d["htid"].IntValue() > 0)
            {
                int htid = d["htid"].IntValue();
                DHObject by = DHHouse.GetObjectWithTempId(htid);
                if (by != null)
                {
                    if (d["h"].ToObject() != null)
                        by.HoldOn(this, d["h"].ToString());
                    else
                        by.Wear(this);
                }
            }

            // Each changed value is loaded into values, and the "<null>" marker written by
            // DiffSave removes the key instead.
            if (d.ContainsKey("v"))
            {
                foreach (string key in ((NSDictionary)(d["v"])).Keys)
                {
                    values[key] = (NSObject)DHHouse.LoadPlist(((NSDictionary)(d["v"]))[key]);
                    var v = values[key];
                    if (v is NSString && (v.ToString()).IsEqualToString("<null>"))
                    {
                        values.Remove(key);
                    }
                }
            }
            if (d.ContainsKey("z"))
            {
                this.z = (d["z"]).FloatValue();
            }
            if (d.ContainsKey("s"))
            {
                State = d["s"].ToString();
            }
            if (d.ContainsKey("ps"))
            {
                Position_state = d["ps"].ToString();
            }
            // The image is refreshed after state and position state so it follows the combined
            // state key used by CurrentImageFile.
            UpdateImage(CurrentImageFile());
            if (d.ContainsKey("dps"))
            {
                Drop_position_state = d["dps"].ToString();
            }
            // Only a present "o" key opens the object; its absence does not close it.
            if (d.ContainsKey("o"))
            {
                Open = true;
            }
            if (d.ContainsKey("cx"))
            {
                Center = new CCPoint((d["cx"]).FloatValue(), (d["cy"]).FloatValue());
            }
            if (d.ContainsKey("sv"))
            {
                this.ObjectSyncVal = (d["sv"]).IntValue();
            }
            // The object is registered as changed in any case, and the loaded value keys go into
            // DirtyValuesSave so the next DiffSave writes them again.
            DHHouse.RegisterChangedObjectForce(this, true);
            if (d.ContainsKey("v"))
            {
                this.DirtyValuesSave.UnionWith(((NSDictionary)(d["v"])).Keys);
            }
            initialisingFlag = false;
        }

        /// <summary>
        /// Builds the compact save entry read by DiffLoad: identity, changed values, moved center,
        /// z, placement, states, open flag and sync value.
        /// </summary>
        public NSDictionary DiffSave()
        {
            // Keys changed since the last ClearState are merged first, so they are saved even if
            // ClearState has not run.
            this.DirtyValuesSave.UnionWith(DirtyValues);
            NSDictionary d = new NSDictionary();
            // Saved objects are keyed by Oid; new ones by Tempid, which is what DiffLoad reads
            // back as "tid".
            if (Oid == 0)
            {
                d["tid"] = NSObject.Wrap((long)Tempid);
            }
            else
            {
                d["id"] = NSObject.Wrap((long)Oid);
            }

            NSDictionary vals = new NSDictionary();

            // A dirty key with no value is saved as the string "<null>", which DiffLoad and
            // UpdateWithDictionary turn back into a removal.
            foreach (string key in DirtyValuesSave)
            {
                vals[key] = DHHouse.Plist(this.values[key]);
                if (vals[key] == null)
                {
                    vals[key] = NSObject.Wrap((object)"<null>");
                }
            }
       
            if (vals.Count > 0)
            {
                d["v"] = vals;
            }
            // The center is written only when it differs from originalCenter, so unmoved objects
            // keep their layout position.
            if (!center.Equals(originalCenter))
            {
                d["cx"] = NSObject.Wrap((double)center.X);
                d["cy"] = NSObject.Wrap((double)center.Y);
            }
            d["z"] = new NSNumber(z);
            // A held object saves its holder and part instead of a room id; holders with an Oid
            // are named by "hid", others by "htid", matching the branches in DiffLoad.
            if (Held)
            {
                d["h"] = new NSString(held_by.WhereHolding(this));
                if (d["h"] == null && values.ObjectForKey("clothes") == null)
                {
                    Utils.Log("diffsave failure");
                }
                if (held_by.Oid > 0)
                {
                    d["hid"] = NSObject.Wrap((long)held_by.Oid);
                }
                else
                {
                    d["htid"] = NSObject.Wrap((long)held_by.Tempid);
                }
            }
            else if (Room != null)
            {
                d["rid"] = new NSNumber(Room.oid);

            }
            if (state != null)
            {
                d["s"] = NSObject.Wrap((object)state);
            }
            if (position_state != null)
            {
                d["ps"] = NSObject.Wrap((object)position_state);
            }
            if (open)
            {
                d["o"] = new NSNumber(true);
            }
            // drop_position_state is written only when it is not empty.
            if (!drop_position_state.IsEqualToString(""))
            {
                d["dps"] = new NSString(drop_position_state);
            }
            d["sv"] = new NSNumber(ObjectSyncVal);
            return d;
        }

        /// <summary>
        /// Applies a full or partial Plist dictionary from elsewhere. The snapshot is cleared first
        /// so the setters below start a new one, and ClearState at the end discards it again.
        /// </summary>
        public void UpdateWithDictionary(NSDictionary obDict)
        {
            LastStateDictionary = null;
            bool stateChanged = false;
            if (obDict.ContainsKey("ps"))
            {
                Position_state = obDict["ps"]?.ToString();
                stateChanged = true;
            }
            if (obDict.ContainsKey("dps"))
            {
                Drop_position_state = obDict["dps"]?.ToString();
            }
            if (obDict.ContainsKey("s"))
            {
                State = obDict["s"]?.ToString();
                stateChanged = true;
            }
            // The image is recomputed once after both state keys have been applied, since
            // CurrentImageFile depends on both.
            if (stateChanged)
            {
                UpdateImage(CurrentImageFile());
            }
            if (obDict.ContainsKey("c"))
            {
                Center = new CCPoint(((NSDictionary)obDict["c"])["x"].FloatValue(), ((NSDictionary)obDict["c"])["y"].FloatValue());
            }
            // z is applied only when positive, so a missing or zero z keeps the current value.
            float num = obDict["z"].FloatValue();
            if (num > 0f)
            {
                Z = num;
            }
            // _moving is written directly, so the received flag triggers no snapshot or MPCHandler
            // notification.
            if (obDict.ContainsKey("mv"))
            {
                this._moving = obDict["mv"].BoolValue();
            }
            if (obDict.ContainsKey("of"))
            {
                OverFetcher = obDict["of"].BoolValue();
            }
            if (obDict.ContainsKey("vx"))
            {
                Vector_x = obDict["vx"].FloatValue();
            }
            if (obDict.ContainsKey("vy"))
            {
                Vector_y = obDict["vy"].FloatValue();
            }
            if (obDict.ContainsKey("sync"))
            {
                this.ObjectSyncVal = obDict["sync"].IntValue();
            }
            // "V" carries the values dictionary. New width and height are applied first; when
            // values has no w, the center is recomputed from x, y and the new size and becomes the
            // original center.
            NSObject valobj = null;
            obDict.TryGetValue("V", out valobj);
            if (valobj != null)
            {
                NSDictionary d = DHHouse.LoadPlist(valobj) as NSDictionary;
                if (d != null)
                {
                    if (d.ContainsKey("w"))
                    {
                        this.width = d["w"].FloatValue();
                    }
                    if (d.ContainsKey("h"))
                    {
                        this.height = d["h"].FloatValue();
                        if (this.NumberValue("w") == 0)
                        {
                            this.Center = new CCPoint((float)this.NumberValue("x") + this.Width / 2, (float)this.NumberValue("y") + this.Height / 2);
                            this.originalCenter = this.Center;
                        }
                    }
                    // Received values are merged in and the "<null>" markers then remove their
                    // keys.
                    values.AddEntriesFromDictionary(d);
                    foreach (string key in d.Keys)
                    {
                        var v = (d[key]);
                        string value = v?.ToString();
                        if (value != null && value.IsEqualToString("<null>"))
                        {
                            values.Remove(key);
                        }
                    }
                }
            }
            // Opening or closing through the Open property changes what the room sees, so the
            // room's object cache is dropped and its object list read again.
            if (obDict.ContainsKey("op"))
            {
                bool b = obDict["op"].BoolValue();
                if (b != this.Open)
                {
                    this.Open = b;
                    this.Room.VoidObjectCache();
                    List<DHObject> refreshedObjects = this.Room.Objects;
                }
            }
            this.ClearState();
        }

        /// <summary>
        /// Copies the object together with everything it holds.
        /// </summary>
        public DHObject Copy()
        {
            return this.CopyWithChildren(true);
        }

        /// <summary>
        /// Creates a new object from startValues (or values when there are none) in the same room,
        /// or the original room when this object has none.
        /// </summary>
        public DHObject CopyWithChildren(bool children)
        {
            DHRoom room = this.Room;
            if (room == null)
            {
                room = this.GetOriginalRoom();
            }
            NSDictionary d;
            if (this.startValues != null)
            {
                d = this.startValues.Copy();
            }
            else
            {
                d = this.values.Copy();
            }
            // The id is removed so the copy is not registered as an original; a uid is removed too
            // except for clothes, so DHHouse.Uids keeps pointing at the original.
            d.Remove("id");
			if (d["uid"] != null && !this.IsType("clothes"))
			{
				d.Remove("uid");
			}
			DHObject copy = new DHObject(d, room);
			// Copyofid always names the first object in a copy chain: copying a copy of object 7
			// gives another copy with Copyofid 7.
			copy.Copyofid = this.Oid;
			if (this.Copyofid > 0)
			{
				copy.Copyofid = this.Copyofid;
			}
			// The copy's state is stored before it is added, so its later changes are reported
			// against this snapshot.
			copy.StoreState();
			room.AddObject(copy);
            // Each held part gets an empty list on the copy, and every held item is copied with
            // its own children and held on the same part.
            if (children && this.holding != null)
			{
				foreach (string part in this.holding.Keys)
				{
					if (copy.holding == null)
					{
						copy.holding = new NSDictionary();
					}
					copy.Holding[part] = new NSArray(new NSObject[0]);
					NSObject heldPart = this.GetObjectsOn(part);
					// A part holds either one object or an NSArray of them; a single object is
					// wrapped in an array so both cases loop the same way.
					foreach (DHObject child in heldPart as NSArray ?? new NSArray(heldPart))
					{
						DHObject childCopy = child.Copy();
						copy.HoldOn(childCopy, part);
					}
				}
			}
			// The copy keeps the original room of its source, not the room it was created in.
			copy.originalRoomId = this.originalRoomId;
			MPCHandler.ObjectChanged(copy);
			return copy;
        }
        /// <summary>
        /// Safe to call more than once; only the first call acts. Held items marked "rubbish" are
        /// destroyed with it, others are dropped back into the room.
        /// </summary>
        public void Destroy()
        {
			if (this._destroyed)
			{
				return;
			}
			this._destroyed = true;
			// AllHeldObjects includes nested items, so the holder is looked up again for each one
			// before it is dropped.
			foreach (DHObject heldObject in this.AllHeldObjects())
			{
				if (heldObject.Bool("rubbish"))
				{
					heldObject.Destroy();
				}
				else
				{
					if (heldObject.held)
					{
						string where = heldObject.held_by.WhereHolding(heldObject);
						heldObject.held_by.DropFrom(heldObject, where);
					}
				}
			}
			// A held object is first released from its holder, then removed from its room and
			// reported as deleted.
			if (this.held)
			{
				string where2 = this.held_by.WhereHolding(this);
				this.held_by.DropFrom(this, where2);
			}
			if (this.Room != null)
			{
				this.Room.RemoveObject(this);
			}
			DHHouse.RegisterDeletedObject(this);
			MPCHandler.ObjectDeleted(this);
		}
        /// <summary>
        /// Marks a change that peers must pick up: the sync value counts up and wraps to 0 once it
        /// passes 32765, and each holder up the chain is updated too.
        /// </summary>
        public void Updated()
        {
			this.StoreState();
			this.ObjectSyncVal++;
			if (this.ObjectSyncVal > 32765)
			{
				this.ObjectSyncVal = 0;
			}
			if (this.held && this.held_by != this)
			{
				this.held_by.Updated();
			}
			MPCHandler.ObjectChanged(this);
		}
        /// <summary>
        /// Walks up the holding chain and returns the first holder of the given type, or null.
        /// </summary>
        public DHObject GetHolderOfType(string type)
        {
			for (DHObject holder = this.held_by; holder != null; holder = holder.held_by)
			{
				if (holder.IsType(type))
				{
					return holder;
				}
			}
			return null;
		}

        /// <summary>
        /// Switches to a new image file and takes its pixel size. Null or unchanged names do
        /// nothing, and a zero dimension becomes 1.
        /// </summary>
        public void UpdateImage(string newImageFile)
        {
			if (newImageFile == null)
			{
				return;
			}
			if (newImageFile.IsEqualToString(this.ImageFile))
			{
				return;
			}
			this.StoreState();
			float height = this.Height;
			this.imageFile = newImageFile.Copy();
            var size = DHHouse.imageSize(imageFile);
            this.width = size.Width;
            this.height = size.Height;
            if (this.width == 0f)
			{
				this.width = 1f;
			}
			if (this.height == 0f)
			{
				this.height = 1f;
			}
			MPCHandler.ObjectChanged(this);
			// The center moves so the bottom edge stays in place: going from height 40 to 60 moves
			// the center up by 10, and center + height/2 stays the same.
			this.Center = new CCPoint(this.Center.X, this.Center.Y + (height - this.Height) / 2f);
		}

        /// <summary>
        /// Per-instance scratch data that is never saved; PurgeStoredViews clears it.
        /// </summary>
        private Dictionary<string, object> tempvalues;
        public object TempObject(string key)
        {
			object result = null;
			this.tempvalues.TryGetValue(key, out result);
			return result;
		}
        /// <summary>
        /// A null value removes the key; any other value replaces the existing entry.
        /// </summary>
        public void TempObject(string key, object val)
        {
			if (val != null)
			{
				if (this.tempvalues.ContainsKey(key))
				{
					this.tempvalues.Remove(key);
				}
				this.tempvalues.Add(key, val);
				return;
			}
			this.tempvalues.Remove(key);
		}
        /// <summary>
        /// Numbers and numeric strings are read as seconds after ReferenceDate and returned as
        /// NSDate; other objects are returned unchanged.
        /// </summary>
        public NSObject ObjectValue(string key)
        {
			NSObject obj = this.values.ObjectForKey(key);
			if (obj is NSNumber)
			{
				return new NSDate(BriroVia.DHObject.ReferenceDate.AddSeconds(obj.DoubleValue()));
			}
			if (obj is NSString)
			{
				return new NSDate(BriroVia.DHObject.ReferenceDate.AddSeconds(Convert.ToDouble(obj.ToString())));
			}
			return obj;
		}

        public static DateTime ReferenceDate = new DateTime(2001, 1, 1, 0, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Dates are stored as seconds after ReferenceDate through NumberValue, with a date exactly
        /// at ReferenceDate stored as 1. Data, blackboards and arrays are marked dirty here, since
        /// the value setters are not used for them.
        /// </summary>
        public void ObjectValue(string key, object val)
        {
            if (val is NSDate)
            {
                TimeSpan span = ((NSDate)(val)).Date.ToUniversalTime() - ReferenceDate;
                double seconds = span.TotalSeconds;
                if (seconds == 0)
                {
                    seconds = 1;
                }
                ValueValue(key, seconds);
                return;
            }
            if (val != null)
            {
                values.SetObjectForKey(val, key);
            }
            else
            {
                values.Remove(key);
            }
            if (val is NSData || val is DHBlackboard || val is NSArray)
            {
                MPCHandler.ObjectChanged(this);
                DHHouse.RegisterChangedObject(this);
                DirtyValues.Add(key);
            }
        }
        public String String(String key)
        {
            return StringValue(key);
        }
        public String StringValue(String key)
        {
			return values.ObjectForKey(key).StringValue();
		}
        /// <summary>
        /// An unchanged string does nothing. Null removes the key; any other value is stored,
        /// marked dirty and reported.
        /// </summary>
        public void StringValue(string key, string val)
        {
			string value = val;
            var v = values[key];
			string oldvalue = v?.ToString();
			if (value.IsEqualToString(oldvalue))
			{
				return;
			}
			StoreState();
			if (val == null)
			{
				values.Remove(key);
			}
			else
			{
				values.Add(key, val);
			}
			MPCHandler.ObjectChanged(this);
			DirtyValues.Add(key);
		}
        public bool Bool(String key)
        {
            return BoolValue(key);
        }
        public bool BoolValue(String key)
        {
			return values.ObjectForKey(key).BoolValue();
		}
        public void Bool(string key, bool val)
        {
            this.BoolValue(key, val);
        }
        /// <summary>
        /// Unchanged values are ignored. The "surface" key also updates the cached surface field,
        /// so Surface reflects it at once.
        /// </summary>
        public void BoolValue(String key, bool val)
        {
			if (val == this.BoolValue(key))
			{
				return;
			}
			this.StoreState();
			this.values.Add(key, val);
			if ("surface".IsEqualToString(key))
			{
				this.surface = val;
			}
			MPCHandler.ObjectChanged(this);
			this.DirtyValues.Add(key);
		}
        public float Value(String key)
        {
			return this.values.ObjectForKey(key).FloatValue();
		}
        public float ValueValue(String key)
        {
			return this.values.ObjectForKey(key).FloatValue();
		}
        public double NumberValue(String key)
        {
			object obj = this.values.ObjectForKey(key);
			return ((NSObject)obj).DoubleValue();
		}

        public void ValueValue(string key, double val)
        {
            NumberValue(key, val);
        }

		/// <summary>
		/// The stored value is rounded to float before comparing, so the new value is compared with
		/// what the float getters would read.
		/// </summary>
		public void NumberValue(string key, double val)
        {
			if (val == (double)((float)this.NumberValue(key)))
			{
				return;
			}
			this.StoreState();
			this.values.Add(key, val);
			this.DirtyValues.Add(key);
            MPCHandler.ObjectChanged(this);
		}
        /// <summary>
        /// Maps a part name to the object held there, or to an NSArray of objects for parts that
        /// are not in parts.
        /// </summary>
        protected NSDictionary holding;
        /// <summary>
        /// Returns the part that holds the item, whether it sits there alone or in an array, or
        /// null when it is not held here, which includes worn items.
        /// </summary>
        public string WhereHolding(DHObject thing)
        {
			if (this.holding != null)
			{
				foreach (string key in this.holding.Keys)
				{
					if (this.holding.ObjectForKey(key) == thing)
					{
						return key.Copy();
					}
					if (this.holding.ObjectForKey(key) is NSArray && ((NSArray)this.holding.ObjectForKey(key)).Contains(thing))
					{
						return key.Copy();
					}
				}
			}
			return null;
		}
        /// <summary>
        /// The bottom edge accounts for scale: center y 100, height 40 and scale 1.5 give y 130.
        /// </summary>
        public CCPoint GetBottomCenterPoint()
        {
            return new CCPoint(center.X, center.Y + height / 2 * (float)NumberValue("scale"));
        }

        /// <summary>
        /// Places a held item on its holder's rail. The rail angle sets y from the x position:
        /// angle 0.1, holder width 200 and x 50 give y 15 - 3 = 12; a negative angle measures from
        /// the left instead.
        /// </summary>
        public void SetPositionOnRail()
        {
            DHObject thing = this.held_by;
            if (thing == null)
            {
                return;
            }
            float angle = (float)thing.NumberValue("rail_angle");
            float angleHeight = (thing.Width - Center.X) * angle;
            if (angle > 0f)
            {
                angleHeight = (thing.Width - Center.X) * angle;
            }
            else
            {
                angleHeight = Center.X * -angle;
            }
            Center = new CCPoint(Center.X, angleHeight - 3f);
            double depth = thing.NumberValue("rail_depth");
            // Without rail depth the center is snapped to whole pixels, plus half a pixel on odd
            // sizes, so an item 31 wide at x 40.7 ends at x 40.5.
            if (depth == 0)
            {
                float adjustX = 0, adjustY = 0;

                if ((int)Width % 2 == 1)
                    adjustX = 0.5f;
                if ((int)Height % 2 == 1)
                    adjustY = 0.5f;
                Center = new CCPoint((float)Math.Floor(Center.X) + adjustX, (float)Math.Floor(Center.Y) + adjustY);

            }
            // Depth makes items larger towards one end: depth 0.5, x 50 and rail width 200 give
            // scale 1 + 0.5 * 150/200 = 1.375, or 1.125 when rail-flip is set.
            if (thing.NumberValue("rail-flip") != 0)
            {
                this.NumberValue("scale", 1 + depth * (Center.X / thing.Width) );
            } else
            {
                this.NumberValue("scale", 1 + depth * ((thing.Width - Center.X) / thing.Width));
            }
        }
        /// <summary>
        /// Keys are copied into a list first so values can be changed while the loop runs.
        /// </summary>
        public void PurgeStoredViews()
        {
            foreach (string key in new List<string>(values.Keys))
            {
                if (values[key]?.ToObject() is ObjectView)
                {
                    values.Remove(key);
                }
            }
            tempvalues.Clear();
        }
        public DHObject MoveToSurface()
        {
            return MoveToSurface(0);
        }

        /// <summary>
        /// Drops the object onto the nearest surface below its bottom center whose z is at least
        /// minz, and sets z from it; objects that are not movable stay put and return null.
        /// </summary>
        public DHObject MoveToSurface(float minz)
        {
            if (!movable)
                return null;
            Tuple<CCPoint, DHObject> surface = this.Room.FindNearestSurfaceAtPointMinZ(this, GetBottomCenterPoint(), minz);
            CCPoint dropPoint = surface.Item1;
            CCPoint rememberCenter = new CCPoint(Center.X, (float)Center.Y - (float)NumberValue("yoffset"));
            // newy places the bottom edge on the drop point: drop y 300, height 40 and scale 1
            // give center y 280.
            float newy = dropPoint.Y - height / 2 * (float)NumberValue("scale");
            this.Center = new CCPoint(dropPoint.X, newy);
            DHObject newSurfaceObject = surface.Item2;
            if (newSurfaceObject != null)
            {
                int surfaceheight = 0;
                int extraheight = (int)newSurfaceObject.NumberValue("surface_height");

                // Surfaces with a surface height get a random depth below their top edge: with
                // surface_height 10 and a random 3, the center goes 3 lower and z becomes surface
                // z - 7.
                if (extraheight > 0)
                {
                    surfaceheight = Utils.arc4random() % extraheight;
                    this.Center =  new CCPoint(Center.X, Center.Y + surfaceheight);
                    surfaceheight = extraheight - surfaceheight;
                }
                // Floor surfaces sort by the object's own bottom edge; other surfaces sort
                // relative to the surface's z.
                if (newSurfaceObject.BoolValue("floor"))
                {
                    Z = GetBottomCenterPoint().Y - surfaceheight;
                }
                else
                {
                    Z = newSurfaceObject.Z - surfaceheight;
                }
                z += (float)NumberValue("zoffset");
                z += (float)newSurfaceObject.NumberValue("zoffset");

                // If the object was released inside the surface band it stays there: newy 100,
                // band 10 and a release at 104 keep y 104 and give z = surface z - 6, plus both
                // zoffsets.
                if (extraheight > 0 && rememberCenter.Y >=newy && rememberCenter.Y<=newy+extraheight)
                {
                    Center = new CCPoint(rememberCenter.X, rememberCenter.Y);
                    float offset = extraheight - (Center.Y - newy);
                    z = newSurfaceObject.Z - offset;
                    z += (float)NumberValue("zoffset");
                    z += (float)newSurfaceObject.NumberValue("zoffset");
                }
                return newSurfaceObject;
            }
            else
            {
                // With no surface the object sorts by its bottom edge plus its own zoffset.
                z = GetBottomCenterPoint().Y;
            }
            z += (float)NumberValue("zoffset");
            return null;
        }
        /// <summary>
        /// Entering a drag marks the object moving, detaches it from its surface and starts a fresh
        /// trail.
        /// </summary>
        public void StartMoving()
        {
            Moving = true;
            Position_state = "moving";
            BoolValue("onsurface", false);
            OnSurface = null;
            this.positionTrail.Clear();
            this.positionTrailFlag = false;
        }
        /// <summary>
        /// The trail and velocity survive only for objects with an animator that are not
        /// "put_as_normal", so such animators can still read the release movement.
        /// </summary>
        public void StopMoving()
        {
            Moving = false;
            if ((Animator_method == null) || BoolValue("put_as_normal"))
            {
                vector_x = vector_y = 0;
                this.positionTrail.Clear();
                this.positionTrailFlag = false;
            }
            if ("moving".IsEqualToString(Position_state))
            {
                Position_state = "";
            }
        }
        /// <summary>
        /// Adds a trail point with its speed and unit direction. Points at the same time or place
        /// as the last entry are ignored, so there is never a divide by zero. From (0,0) to (30,40)
        /// in 0.5 s gives speed 100 and direction (0.6, 0.8).
        /// </summary>
        public void StoreMovingPosition(CCPoint p)
        {
            this.positionTrailFlag = false;
            double speed = 0.0;
            double vx = 0.0;
            double vy = 0.0;
            if (this.positionTrail.Count > 0)
            {
                NSArray last = this.positionTrail[this.positionTrail.Count - 1];
                DateTime ld = (((NSDate)last[1])).Date;
                TimeSpan ts = this.ObjectTime().Subtract(ld);
                if (ts.TotalSeconds == 0.0)
                {
                    return;
                }
                CCPoint l = (((DHPoint)last[0])).CGPointValue();
                CCPoint pp = p;
                vx = pp.X - l.X;
                vy = pp.Y - l.Y;
                double len = Math.Sqrt(vx * vx + vy * vy);
                if (len == 0.0)
                {
                    return;
                }
                speed = len / ts.TotalSeconds;
                vx /= len;
                vy /= len;
            }
            NSArray a = new NSArray(new NSObject[]
            {
				new DHPoint(p),
				NSObject.Wrap((object)ObjectTime()),
				NSObject.Wrap(speed),
				NSObject.Wrap(vx),
				NSObject.Wrap(vy)
			});
            this.positionTrail.Add(a);
            // Only the five latest points are kept, so speed and direction reflect the most recent
            // part of the drag.
            if (this.positionTrail.Count > 5)
            {
                this.positionTrail.RemoveAt(0);
            }

        }
        public DHObject PlaceAt(CCPoint point)
        {
            return this.PlaceAtMinz(point, 0);
        }

        /// <summary>
        /// Puts the object down at a point: it stops moving, gets its z, is kept inside rooms with
        /// no neighbour on that side, is dropped onto a surface unless "dont_drop" is set, and then
        /// gets its yoffset.
        /// </summary>
        public DHObject PlaceAtMinz(CCPoint point, float minz)
        {
            Moving = false;
            this.Center = point;
            if ((float)NumberValue("z") > 0)
            {
                z = (float)NumberValue("z");
            }
            else
            {
                z = GetBottomCenterPoint().Y;
            }
            if (BoolValue("dont_drop"))
            {
                return null;
            }
            // Objects are pushed back inside the left or right wall only when no neighbouring room
            // lies in that direction.
            if ((Center.X < width / 2) && (DHHouse.SharedDHHouse().GetRoomAlongRightUp(Room, -1, 0) == null))
            {
                Center = new CCPoint(width / 2, Center.Y);
            }
            if ((Center.X > Room.Width - width / 2) && (DHHouse.SharedDHHouse().GetRoomAlongRightUp(Room, 1, 0) == null))
            {
                Center = new CCPoint(Room.Width - width / 2, Center.Y);
            }
            DHObject on = MoveToSurface(minz);
            // yoffset is added after the surface drop, so the object stays sorted by its surface
            // but is drawn shifted.
            if ((float)NumberValue("yoffset") != 0)
            {
                Center = new CCPoint(Center.X, Center.Y + (float)NumberValue("yoffset"));
            }
            OnSurface = on;
            return on;
        }
        /// <summary>
        /// Chooses the image for the current state: the "image" value, replaced by states[state]
        /// when present, then by states[state + position_state]. With state "open" and position
        /// "held" the key "openheld" wins.
        /// </summary>
        public string CurrentImageFile()
        {
            string file = StringValue("image");
            var d = values["states"] as NSDictionary;
            if (d == null)
                return file;
            var imagefilestate = d[state];
            if (!(imagefilestate is NSNull))
                file = imagefilestate.ToString();
            var imagefilestate2 = d[state + position_state];
            if (imagefilestate2 is NSNull)
                return file;
            return imagefilestate2.ToString();
        }
        /// <summary>
        /// Same lookup as CurrentImageFile, using "overlay" and "overlaystates".
        /// </summary>
        public string CurrentOverlayImageFile()
        {
            string file = StringValue("overlay");
            var d = values["overlaystates"] as NSDictionary;
            if (d == null)
                return file;
            var imagefilestate = d[state];
            if (!(imagefilestate is NSNull))
                file = imagefilestate.ToString();
            var imagefilestate2 = d[state + position_state];
            if (imagefilestate2 is NSNull)
                return file;

            return imagefilestate2.ToString();
        }



        public bool HasInteraction()
        {
            return interactions.Count > 0;
        }
        public bool HasPart(String part)
        {
            return GetRectFor(part) != null;
        }
        public DHRect GetRectFor(String part)
        {
            DHRect r;
            if (parts.TryGetValue(part, out r))
                return r;
            return null;
        }
        /// <summary>
        /// Fetchers get the base layout rectangles, ignoring position-state changes; others get the
        /// current parts.
        /// </summary>
        public DHRect GetRectForFetcher(String part, bool fetcher)
        {
            if (!fetcher)
            {
                return GetRectFor(part);
            }
            DHRect r;
            if (defaultparts.TryGetValue(part, out r))
                return r;
            return null;
        }
        /// <summary>
        /// Returns the single object on a part, or the first of its array, or null when the part is
        /// empty.
        /// </summary>
        public DHObject GetObjectOn(String part)
        {
            if (holding == null)
            {
                return null;
            }
            var arr = holding.ObjectForKey(part);
            if (arr is NSArray)
            {
                return ((NSArray)arr).Count > 0 ? (DHObject)((NSArray)arr)[0] : null;
            }
            if (arr is DHObject)
            {
                return (DHObject)arr;
            }
            return null;
        }
        /// <summary>
        /// Returns one DHObject or an NSArray; missing parts give an empty array, so callers must
        /// handle both kinds.
        /// </summary>
        public NSObject GetObjectsOn(String part)
        {
            if (holding != null) {
                var arr = holding.ObjectForKey(part);
                if (arr is NSArray)
                {
                    return (NSArray)arr;
                }
                if (arr is DHObject)
                {
                    return arr;
                }
            }
            return new NSArray();
        }
        /// <summary>
        /// Depth-first list of everything held, including items held by held items.
        /// </summary>
        public List<DHObject> AllHeldObjects()
        {
            List<DHObject> objs = new List<DHObject>();
            if (holding == null)
            {
                return objs;
            }

            foreach (string k in holding.Keys)
            {
                var dhobj = holding.ObjectForKey(k);
                if (dhobj is DHObject)
                {
                    objs.Add((DHObject)dhobj);
                    objs.AddRange(((DHObject)dhobj).AllHeldObjects());
                }
                else if (dhobj is NSArray)
                {
                    foreach (DHObject dhobj2 in (NSArray)dhobj)
                    {
                        objs.Add(dhobj2);
                        objs.AddRange(dhobj2.AllHeldObjects());
                    }
                }
            }
            return objs;
        }
        public List<DHObject> AllWornObjects()
        {
            List<DHObject> objs = new List<DHObject>();
            if (Wearing == null)
            {
                return objs;
            }

            foreach (string k in Wearing.Keys)
            {
                var dhobj = Wearing[k];
                objs.Add((DHObject)dhobj);
            }
            return objs;
        }

        /// <summary>
        /// Moves an item into this object's hand or onto a part, in this object's room. Parts with
        /// a rectangle hold one item; other names hold a list.
        /// </summary>
        public void HoldOn(DHObject thing, String part)
        {
            if (thing == null)
            {
                return;
            }
            if (part == null)
            {
                return;
            }
            // An item already held elsewhere is dropped first, so it is never in two holders at
            // once.
            if (thing.held)
            {
                thing.held_by.Drop(thing);
            }
            if (holding == null)
            {
                holding = new NSDictionary();
            }
            // The item is moved to this room before being taken out of its object list, so it ends
            // up in the right room while held.
            if (thing.Room != this.Room)
            {
                if (thing.Room != null)
                    thing.Room.MoveObjectToRoom(thing, this.Room);
                else
                    this.Room.AddObject(thing);
            }
            DHHouse.RegisterChangedObject(thing);
            Room.RemoveObject(thing);
            // A rectangle part is overwritten, so a second item held there replaces the first in
            // holding without being dropped.
            if (parts.ContainsKey(part))
            {
                holding.SetObjectForKey(thing, part);
            }
            else
            {
                if (holding.ObjectForKey(part) is NSNull)
                {
                    NSArray arr = new NSArray(new NSObject[] { });
                    holding.SetObjectForKey(arr, part);
                }
                if (!((NSArray)holding[part]).Contains(thing))
                {
                    ((NSArray)holding.ObjectForKey(part)).Add(thing);
                }
                else
                    Utils.Log("not good");
            }
            thing.held_by = this;
            // The item takes this object's z; its Z getter reads the outermost holder's z anyway.
            thing.Z = z;
            thing.Position_state = "held";
            // Items marked "held_state_specific" get a position state per part, so their images
            // can differ in the right hand, the left hand, on the head or as a necklace.
            if (thing.BoolValue("held_state_specific"))
            {
                if (part == "righthand")
                {
                    thing.Position_state = "held_right";
                }
                else if (part == "lefthand")
                {
                    thing.Position_state = "held_left";
                }
                else if ("head".Equals(part))
                {
                    thing.Position_state = "held_head";
                }
                else if ("glasses".Equals(part))
                {
                    thing.Position_state = "held_head";
                }
                else if ("necklace".Equals(part))
                {
                    thing.Position_state = "held_necklace";
                }
            }
            // Updating the item also updates this holder through Updated, and its drag velocity is
            // cleared.
            thing.Updated();
            thing.Vector_x = (thing.Vector_y = 0);
            MPCHandler.ObjectAdded(thing);
        }
        public void Debug()
        {
            Utils.Log("values:" + values.ToString());
        }
        /// <summary>
        /// True if the holder appears anywhere up the holding chain, not only as the direct holder.
        /// </summary>
        public bool IsHeldBy(DHObject holder)
        {
			DHObject current = this;
			while (current.held)
			{
				current = current.held_by;
				if (current == holder)
				{
					return true;
				}
			}
			return false;
		}
        protected bool initialisingFlag;
        /// <summary>
        /// Puts on a clothes item in the slot named by its clothes type, takes off anything already
        /// there and returns it, or null. Items without a clothes dictionary return null.
        /// </summary>
        public DHObject Wear(DHObject thing)
        {
			this.StoreState();
			thing.Room.RemoveObject(thing);
			if (this.Wearing == null)
			{
				this.Wearing = new NSDictionary();
			}
			NSDictionary clothes = thing.values.ObjectForKey("clothes") as NSDictionary;
			if (clothes == null)
			{
				return null;
			}
			// Slots are keyed by clothes type, so wearing two items of the same type swaps them.
			string clothesType = clothes.ObjectForKey("type").ToString();
			DHObject previous = this.Wearing.ObjectForKey(clothesType) as DHObject;
			if (previous != null)
			{
				this.Takeoff(previous);
			}
			if (thing.held)
			{
				thing.held_by.Drop(thing);
			}
			thing.Room.RemoveObject(thing);
			this.Wearing.SetObjectForKey(thing, clothesType);
			thing.held_by = this;
			this.Updated();
			MPCHandler.ObjectChanged(this);
			MPCHandler.ObjectAdded(thing);
			return previous;
		}
        /// <summary>
        /// held and Held are the same test: the object has a holder, whether held on a part or
        /// worn.
        /// </summary>
        public bool held { get { return held_by != null; } }

		public bool Held { get { return held_by != null; } }

		public bool MPCnewObject { get; internal set; }

		/// <summary>
		/// Removes a worn item from its clothes slot and puts it back in this object's room.
		/// </summary>
		public void Takeoff(DHObject thing)
        {
			NSDictionary clothes = thing.values.ObjectForKey("clothes") as NSDictionary;
			string clothesType = (clothes == null) ? null : clothes.ObjectForKey("type").ToString();
			if (clothesType != null)
			{
				this.Wearing.Remove(clothesType);
			}
			thing.held_by = null;
			this.Room.AddObject(thing);
		}
        public void Drop(DHObject thing)
        {
            String where = WhereHolding(thing);
            DropFrom(thing, where);
        }
        /// <summary>
        /// Releases an item held by this object. A null part means the item is worn, so it is taken
        /// off instead.
        /// </summary>
        public void DropFrom(DHObject thing, String part)
        {
            if (thing == null)
            {
                return;
            }
            // Items held by another object are left alone.
            if (thing.held_by != this)
                return;
            if (part != null)
            {
                if (DHHouse.SharedDHHouse().HouseLoaded)
                    Utils.Log($"dropping {thing.uuid} {thing.name} from {uuid} {name}'s {part}");
                // List parts lose the item; single parts have their entry set to null.
                if ((holding.ObjectForKey(part) is NSArray))
                {
                    ((NSArray)holding.ObjectForKey(part)).Remove(thing);
                }
                else
                {
                    holding.SetValueForKey(null, part);
                }
            }
            else
            {
                // Takeoff already adds the item to the room; the shared steps below then run for
                // both cases.
                thing.held_by.Takeoff(thing);
            }

            thing.held_by = null;
            thing.Position_state = "";
            Room.AddObject(thing);
            thing.Updated();
            Updated();
            MPCHandler.ObjectAdded(thing);
        }
        /// <summary>
        /// Held items store their center relative to the holder's top-left corner, so each holder's
        /// corner is added up the chain: a holder at (100, 200) with size 40 by 60 moves a child at
        /// (10, 20) to (90, 190).
        /// </summary>
        public CCPoint GetCenterInRoom()
        {
            CCPoint cent = this.Center;
            DHObject on = held_by;
            while (on != null)
            {
                cent = new CCPoint(cent.X + on.Center.X - on.Width / 2, cent.Y + on.Center.Y - on.Height / 2);
                on = on.held_by;
            }
            return cent;
        }
        /// <summary>
        /// Puts the object back to its loaded state: released from any holder, values restored from
        /// startValues, states, image, position and z recomputed, and added to its original room.
        /// </summary>
        public void Reset()
        {
            DHRoom room;
            if (held)
            {
                string where = held_by.WhereHolding(this);
                held_by.DropFrom(this, where);
            }
            Room.RemoveObject(this);
            // values becomes a deep copy, so later edits do not reach startValues.
            values = startValues.MutableDeepCopy();
            if (BoolValue("sit_person_sat"))
            {
                Utils.Log("wtf");
            }
            this.Center = originalCenter;
            Moving = false;
            State = "";
            Position_state = "";
            Drop_position_state = "";
            if (this.StringValue("position") != null)
            {
                this.Position_state = this.StringValue("position");
            }
            if (this.StringValue("state") != null)
            {
                this.State = this.StringValue("state");
            }
            // The image is refreshed before the center is set, so the center uses the restored
            // image size.
            UpdateImage(CurrentImageFile());
            this.Center = new CCPoint((float)this.NumberValue("x") + this.Width / 2, (float)this.NumberValue("y") + this.Height / 2);
            if (this.NumberValue("z") != 0)
            {
                z = (float)this.NumberValue("z");
            }
            else
            {
                z = GetBottomCenterPoint().Y;
            }
            if (this.NumberValue("scale") == 0.0)
            {
                this.NumberValue("scale", 1.0);
            }

            room = GetOriginalRoom();
            if (room != null)
            {
                room.AddObject(this);
            }
            DirtyValuesSave.Clear();
            // Items first put in place by initHeldObjects go back to the same holder, part and
            // position.
            if (_initHeldByUid != null)
            {
                var o = DHHouse.GetObject(_initHeldByUid, false) as DHObject;
                if (o != null)
                {
                    o.HoldOn(this, _initHeldWhere);

                    Center = _initHeldPos;
                }
            }


        }
        public DHRoom GetOriginalRoom()
        {
            DHRoom room = DHHouse.GetRoomWithId(originalRoomId);
            if (room != null)
            {
                return room;
            }
            return null;
        }
        /// <summary>
        /// Collects interactions between this object and another one for the given moving phase,
        /// skipping placing ones. This object contributes its subject interactions that match the
        /// other object; the other contributes its non-subject ones that match this object.
        /// </summary>
        public List<DHInteraction> InteractsWithWhileMoving(DHObject theObject, Boolean isMoving)
        {
            List<DHInteraction> objs = new List<DHInteraction>();
            foreach (DHInteraction interaction in this.interactions)
            {
                DHInteraction valid = null;
                if (!interaction.Subject)
                {
                    continue;
                }
                if (interaction.Moving != isMoving)
                    continue;
                if (interaction.Placing)
                    continue;
                {
                    // An interaction limited by type or name applies when either matches; one with
                    // neither applies to any object.
                    if (interaction.For_type != null || interaction.For_object != null)
                    {
                        if ((interaction.For_type != null) && theObject.IsType(interaction.For_type))
                        {
                            valid = interaction;
                        }
                        if ((interaction.For_object != null) && interaction.For_object.IsEqualToString(theObject.Name))
                        {
                            valid = interaction;
                        }
                    }
                    else
                    {
                        valid = interaction;
                    }
                }
                if (valid != null)
                {
                    objs.Add(valid);
                }
            }
            foreach (DHInteraction interaction2 in theObject.Interactions)
            {
                DHInteraction valid = null;
                if (interaction2.Subject)
                {
                    continue;
                }
                if (interaction2.Moving == isMoving)
                {
                    if (!interaction2.Placing)
                    {
                        if (interaction2.For_type != null || interaction2.For_object != null)
                        {
                            if ((interaction2.For_type != null) && this.IsType(interaction2.For_type))
                            {
                                valid = interaction2;
                            }
                            if ((interaction2.For_object != null) && interaction2.For_object.IsEqualToString(this.Name))
                            {
                                valid = interaction2;
                            }

                        }
                        else
                        {
                            valid = interaction2;
                        }
                        if (valid != null)
                        {
                            objs.Add(valid);
                        }
                    }
                }
            }

            return objs;
        }
    /// <summary>
    /// Gives 0 to 1 from open_at_x for a door that opens to one side, ignoring a 60-wide strip.
    /// Left-fixed, rect 0 to 200, open_at_x 100 gives v 130 and (140 - 70) / 140 = 0.5.
    /// </summary>
    public float GetPercentageClosed()
    {
        if ("left".IsEqualToString(this.StringValue("fixed_side")))
        {
            float v = (float)this.NumberValue("open_at_x") + 30f;
            if (v > CGRect.GetMaxX(this.Rect))
            {
                v = CGRect.GetMaxX(this.Rect);
            }
            if (v < CGRect.GetMinX(this.Rect) + 60f)
            {
                v = CGRect.GetMinX(this.Rect) + 60f;
            }
            return (this.Width - 60f - (CGRect.GetMaxX(this.Rect) - v)) / (this.Width - 60f);
        }
        else
        {
            // For the other side, the same rect and open_at_x 100 give v 70 and (140 - 70) / 140 =
            // 0.5.
            float v = (float)this.NumberValue("open_at_x") - 30f;
            if (v < CGRect.GetMinX(this.Rect))
            {
                v = CGRect.GetMinX(this.Rect);
            }
            if (v > CGRect.GetMaxX(this.Rect) - 60f)
            {
                v = CGRect.GetMaxX(this.Rect) - 60f;
            }
            return (this.Width - 60f - (v - CGRect.GetMinX(this.Rect))) / (this.Width - 60f);
        }
    }

    /// <summary>
    /// Eating first takes the hunger that has built up since the last meal, then resets the clock
    /// and takes 30 off: stored 20 after 50 seconds gives 70, then 40.
    /// </summary>
    public void UpdateHunger(DHObject food)
    {
        float hunger = this.GetHunger();
            this.NumberValue("lastate", DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
        
        hunger -= 30f;
       
        this.NumberValue("hunger", (double)hunger);
    }

    /// <summary>
    /// Hunger rises by one per second since "lastate", which is stored in Unix milliseconds, and is
    /// capped at 100.
    /// </summary>
    public float GetHunger()
    {
        float hunger = (float)this.NumberValue("hunger");
        float res =  (float)((DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() - this.NumberValue("lastate")) / 1000);
        hunger += res;

        if (hunger > 100f)
        {
            hunger = 100f;
        }
        return hunger;
    }

    /// <summary>
    /// Keeps the cached soundFile and the "sound" value the same; an unchanged name does nothing.
    /// </summary>
    public void ChangeSound(string sound)
    {
        if (this.soundFile.IsEqualToString(sound))
        {
            return;
        }
        this.soundFile = sound.Copy();
        this.StringValue("sound", sound);
    }

    /// <summary>
    /// Attaches the items named in the "holding" value. Each part maps to one name or a list, and
    /// each name is looked up in this room, held, and centred on the part's rectangle.
    /// </summary>
    public void initHeldObjects()
    {
        if (name.Equals("hotdog"))
        {
            Utils.Log("initheldobject " + name + "");
        }
        NSDictionary holds = values.ObjectForKey("holding") as NSDictionary;
        if (holds == null)
        {
            return;
        }
        foreach (string part in holds.Keys)
        {
            NSArray things;
            NSObject ob = holds.ObjectForKey(part);

            // A single name is wrapped in an array so both forms loop the same way.
            if (ob is NSString)
                things = new NSArray((NSString)ob);
            else
                things = (NSArray)ob;
            foreach (NSString thname in things)
            {
                DHObject th = Room.FindObjectWithName(thname.ToString());
                if (th != null)
                {
                    th._initHeldByUid = this._uuid.Copy();
                    th._initHeldWhere = part.Copy();
                    HoldOn(th, part);
                    th.UpdateImage(th.CurrentImageFile());
                    DHRect r = GetRectForFetcher(part, false);
                    // Necklaces hang from the top of their rectangle; other items are centred on
                    // it when the rectangle has a positive width.
                    if (part.IsEqualToString("necklace"))
                    {
                        th.Center = new CCPoint(CGRect.GetMidX(r.CGRectValue()), CGRect.GetMinY(r.CGRectValue()) + th.Height / 2);
                    }
                    else
                    if (r != null && r.CGRectValue().size.Width > 0f)
                    {
                        th.Center = new CCPoint(CGRect.GetMidX(r.CGRectValue()), CGRect.GetMidY(r.CGRectValue()));
                    }
                    // The start position is saved so Reset can put the item back exactly.
                    th._initHeldPos = th.center;
                }
            }
        }
        // Items held by a "tidy" object are marked "rubbish" in values and startValues, so Reset
        // keeps the mark and Destroy destroys them.
        if (Bool("tidy"))
        {
            foreach (DHObject ho in AllHeldObjects())
            {
                if (ho.Bool("rubbish"))
                    continue;
                ho.values["rubbish"] = new NSNumber(1);
                ho.startValues["rubbish"] = new NSNumber(1);
            }
        }
    }
    /// <summary>
    /// Reads a type flag set up in CompleteInit; before that it gives false.
    /// </summary>
    public bool IsType(String ctype)
    {
        if (types == null)
        {
            return false;
        }
        return types.ObjectForKey(ctype).BoolValue();
    }
    /// <summary>
    /// Every call marks the object changed with DHHouse. A snapshot is taken only after
    /// initialisation, when none is pending and the object has a room.
    /// </summary>
    public void StoreState()
    {
        DHHouse.RegisterChangedObject(this);
        if (initialisingFlag)
            return;
        if (LastStateDictionary != null)
        {
            return;
        }
        if (Room == null)
        {
            return;
        }

        // A placeholder is set before Plist runs because Plist may write w and h through
        // NumberValue, which calls StoreState again; the placeholder makes that call return early.
        this.LastStateDictionary = new NSDictionary();
        NSDictionary cd = Plist().Copy();
        this.LastStateDictionary = cd;
    }
    /// <summary>
    /// Ends a change cycle: the next StoreState takes a fresh snapshot, and pending dirty keys move
    /// into DirtyValuesSave for DiffSave.
    /// </summary>
    public void ClearState()
    {
        this.LastStateDictionary = null;
        this.DirtyValuesSave.UnionWith(DirtyValues);
        DirtyValues.Clear();
    }
    /// <summary>
    /// Full state dictionary read by InitWithPlist and UpdateWithDictionary. A real size is written
    /// into values first so it is restored with them.
    /// </summary>
    public NSDictionary Plist()
    {
        if (Width > 1f)
        {
            NumberValue("w", width);
            NumberValue("h", height);
        }
        NSDictionary startvals = null;
        // Start values are included only for rubbish, people and clothes, which InitWithPlist then
        // restores as saved; others get startValues copied from values on load.
        if (BoolValue("rubbish") || IsType("person") || IsType("clothes"))
        {
            startvals = startValues;
        }

        NSDictionary d = new NSDictionary();
        d["_uuid"] = NSObject.Wrap((object)_uuid);
        d["c"] = new DHPoint(center);
        d["oc"] = new DHPoint(originalCenter);
        d["z"] = NSObject.Wrap((double)z);
        d["V"] = values;
        d["vx"] = NSObject.Wrap((double)vector_x);
        d["vy"] = NSObject.Wrap((double)vector_y);
        d["of"] = NSObject.Wrap(overFetcher);
        d["op"] = NSObject.Wrap(open);
        d["mv"] = NSObject.Wrap(this._moving);
        d["oR"] = NSObject.Wrap((long)originalRoomId);
        d["s"] = NSObject.Wrap((object)state);
        d["ps"] = NSObject.Wrap((object)position_state);
        d["dps"] = NSObject.Wrap((object)drop_position_state);
        d["S"] = NSObject.Wrap((long)ObjectSyncVal);
        if (startvals != null)
        {
            d["sV"] = startvals;
        }
        if (holding != null)
        {
            d["H"] = holding;
        }
        if (Wearing != null)
        {
            d["W"] = Wearing;
        }

            return d;
    }
    
    void EncodeWithCoder(NSCoder encoder)
    {
    }
    /// <summary>
    /// Reads a point from a dictionary with "x" and "y" keys.
    /// </summary>
    public static CCPoint LoadPoint(NSDictionary d)
    {
        return new CCPoint(d["x"].FloatValue(), d["y"].FloatValue());
    }
    /// <summary>
    /// Rebuilds an object from a Plist dictionary. Values and start values are loaded, states,
    /// image and ids applied, CompleteInit run, and then held and worn items are attached, because
    /// CompleteInit clears them.
    /// </summary>
    public void InitWithPlist(NSDictionary p)
    {
        values = (NSDictionary)DHHouse.LoadPlist(p.ObjectForKey("V"));
        // As in the constructor, a sourceid merges the saved values over the source object's start
        // values.
        int sourceId = values["sourceid"].IntValue();
        if (sourceId > 0)
        {
            DHObject sourcedho = DHHouse.GetObjectWithId(sourceId);
            NSDictionary overview = values.MutableDeepCopy();
            values = sourcedho.startValues.MutableDeepCopy();
            values.AddEntriesFromDictionary(overview);
        }
        startValues = null;

        // Without saved start values, the loaded values become the start values.
        var v = p.ObjectForKey("sV");
        if (!(v is NSNull))
            startValues = (NSDictionary)DHHouse.LoadPlist(p.ObjectForKey("sV"));
        if (startValues == null)
        {
            startValues = values.MutableDeepCopy();
        }
        this.Position_state = p.ObjectForKey("ps").ToString();
        this.State = p.ObjectForKey("s").ToString();
        this.UpdateImage(this.CurrentImageFile());
        ObjectSyncVal = p["S"].IntValue();
        this.Oid = (p.ObjectForKey("id").IntValue());
        DHHouse.RegisterOriginalObject(this);
        this._uuid = p.ObjectForKey("_uuid").ToString();
        CompleteInit();
        this.Wearing = (NSDictionary)DHHouse.LoadPlist((p.ObjectForKey("W")));
        this.holding = (NSDictionary)DHHouse.LoadPlist((p.ObjectForKey("H")));
        if (this.holding != null)
        {
            foreach (String k in this.holding.Keys)
            {
                object theObj = this.holding.ObjectForKey(k);
                if (theObj is DHObject)
                {
                    ((DHObject)theObj).held_by = this;
                }
                else
                {
                    NSArray arr = (NSArray)theObj;
                    foreach (DHObject obj in arr)
                    {
                        obj.held_by = this;
                    }
                }
            }
        }
        if (this.Wearing != null)
        {
            foreach (String k in this.Wearing.Keys)
            {
                ((DHObject)this.Wearing.ObjectForKey(k)).held_by = this;
            }
        }
        
        // Unless "nif" is set, the saved center, original center and z replace those computed by
        // CompleteInit.
        if (!p.ObjectForKey("nif").BoolValue())
        {
            if (p.ObjectForKey("c").ToObject() != null)
            {
                this.Center = BriroVia.DHObject.LoadPoint((NSDictionary)p["c"]);

            }
            if (p.ObjectForKey("oc").ToObject() != null)
            {
                this.originalCenter = BriroVia.DHObject.LoadPoint((NSDictionary)p["oc"]);
            }
            this.Z = p.ObjectForKey("z").FloatValue();
        }
        this.Open = p.ObjectForKey("op").BoolValue();
        this.originalRoomId = (p.ObjectForKey("oR").IntValue());
    }
    /// <summary>
    /// Adds this object's weight, unless it or its holder is moving, to the weights of held items.
    /// Without a "weight" value, size sets it: 100 by 50 weighs 1.
    /// </summary>
    public float TotalWeight()
    {
        float sum = 0f;
        if (!this.Moving && (this.held_by == null || !this.held_by.Moving))
        {
            float weight = (float)this.NumberValue("weight");
            if (weight == 0f)
            {
                weight = this.width * this.height / 5000f;
            }
            if (this.IsType("slurpee_cup"))
            {
                weight = weight * (float)this.NumberValue("full") / 100f;
            }
            // States "eaten1" to "eaten4" scale the weight down: "eaten2" keeps half and "eaten4",
            // read as 3.5, keeps an eighth.
            if (this.State.Length > 5 && "eaten".IsEqualToString(this.State.Substring(0, 5)))
            {
                float f = int.Parse(this.State.Substring(5));
                if (f == 4f)
                {
                    f = 3.5f;
                }
                weight *= (4f - f) / 4f;
            }
            sum += weight;
        }
        foreach (DHObject heldObject in this.AllHeldObjects())
        {
            sum += heldObject.TotalWeight();
        }
        return sum;
    }
    /// <summary>
    /// Averages the speeds stored in the trail and caches the result until the trail changes; fewer
    /// than two points give 0.
    /// </summary>
    public double MovingSpeed()
    {
        if (this.positionTrailFlag)
        {
            return this.positionTrailSpeed;
        }
        if (this.positionTrail.Count < 2)
        {
            return 0.0;
        }
        double sum = 0.0;
        foreach (NSArray a in this.positionTrail)
        {
            sum += (double)a[2].FloatValue();
        }
        this.positionTrailSpeed = sum / (double)this.positionTrail.Count;
        this.positionTrailFlag = true;
        return this.positionTrailSpeed;
    }
    /// <summary>
    /// Averages the unit directions in the trail; fewer than two points give the default vector.
    /// </summary>
    public DHVector MovingVector()
    {
        if (this.positionTrail.Count < 2)
        {
            return default(DHVector);
        }
        double sumX = 0.0;
        double sumY = 0.0;
        foreach (NSArray a in this.positionTrail)
        {
            float x = a[3].FloatValue();
            float y = a[4].FloatValue();
            sumX += x;
            sumY += y;
        }
        this.positionTrailVector.dx = sumX / (double)this.positionTrail.Count;
        this.positionTrailVector.dy = sumY / (double)this.positionTrail.Count;
        return this.positionTrailVector;
    }
    public void MPCsetTime(DateTime? date)
    {
        this.MPCtime = date;
    }
    /// <summary>
    /// Uses the time set by MPCsetTime when there is one, otherwise the local clock.
    /// </summary>
    public DateTime ObjectTime()
    {
		if (this.MPCtime != null)
		{
			return this.MPCtime.Value;
		}
		return DateTime.Now;
	}
    /// <summary>
    /// Unregisters the object from DHHouse when it is finalised.
    /// </summary>
    ~DHObject()
        {
            DHHouse.UnregisterObject(this);
        }
    /// <summary>
    /// These writers leave the output unchanged; DHObject is saved through Plist and DiffSave
    /// instead.
    /// </summary>
    internal override void ToXml(StringBuilder xml, int level)
    {
    }
    internal override void ToBinary(BinaryPropertyListWriter outPlist)
    {
    }
    internal override void ToASCII(StringBuilder ascii, int level)
    {
    }
    internal override void ToASCIIGnuStep(StringBuilder ascii, int level)
    {
    }
    /// <summary>
    /// Objects compare by reference, so two objects with the same values are still different items
    /// in holding and Wearing.
    /// </summary>
    public override bool Equals(NSObject obj)
    {
        return this==obj;
    }

    /// <summary>
    /// Like CopyWithChildren without the held items: values come from startValues, the id and (for
    /// non-clothes) the uid are dropped, and the copy keeps the original room and copy chain.
    /// </summary>
    internal DHObject CopyWithoutChildren()
        {
            DHRoom room = this.Room;
            if (room == null)
            {
                room = this.GetOriginalRoom();
            }
            NSDictionary d = new NSDictionary();
            if (this.startValues != null)
            {
                d.AddEntriesFromDictionary(this.startValues);
            }
            else
            {
                d.AddEntriesFromDictionary(this.values);
            }
            d.Remove("id");
            if (d.ContainsKey("uid") && !this.IsType("clothes"))
            {
                d.Remove("uid");
            }
            DHObject copy = new DHObject(d, room);
            copy.Copyofid = this.Oid;
            if (this.Copyofid > 0)
            {
                copy.Copyofid = this.Copyofid;
            }
            room.AddObject(copy);
            copy.originalRoomId = this.originalRoomId;
            return copy;
        }
    }
#pragma warning restore XS0005 // Mismatched static and instance definition
}
