/*
 * Implements a set of object behaviours that callers look up by name with GetAction. The
 * behaviours cover doors that move the player between rooms or open the store, heat sources that
 * mark overlapping objects as heating, and a Box2D Newton's cradle. They also cover mirrors that
 * draw flipped copies of people, growing plants, curtains, and a day/night darkness overlay with
 * light masks and weather windows, plus a TV that decodes an H.264 asset. Many methods keep state
 * between calls in the object's NumberValue, ObjectValue and TempObject stores, and _init methods
 * prepare state that later calls read. Most MPC_ methods forward to the plain handler.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using System.Linq;
using Box2D.Dynamics;
using Android.Graphics;
using Box2D.Common;
using Box2D.Dynamics.Joints;
using Box2D.Collision.Shapes;
using CocosSharp;
using Microsoft.Xna.Framework.Graphics;
using Java.IO;
using Android.Content;
using Android.Content.Res;
using Java.Nio;
using Claunia.PropertyList;
using ExtensionMethods;

namespace BriroVia
{
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]

	partial class Animations
	{
		/// <summary>
		/// Resolves an action name to a public static method taking an ObjectView by capitalizing
		/// its first letter, so "grow" maps to Grow. The resulting delegate, or null when no such
		/// method exists, is stored in DelegateCache so each name is reflected at most once. The
		/// name must be non-empty, because Substring(0, 1) throws on an empty string.
		/// </summary>
		public static Action<ObjectView> GetAction(String action)
		{
			Action<ObjectView> methodDelegate = null;
			if(!DelegateCache.TryGetValue(action, out methodDelegate))
			{
				MethodInfo method = typeof(Animations).GetMethod(action.Substring(0, 1).ToUpper() + action.Substring(1), new Type[]{ typeof(ObjectView) });
				if(method != null) //is null if there is no method  
				{
					methodDelegate = (Action<ObjectView>)Delegate.CreateDelegate(typeof(Action<ObjectView>), method);
				}
				// Caching a null result as well means a name with no matching method is not looked
				// up again on later calls.
				DelegateCache[action] = methodDelegate;
			}
			return methodDelegate;
		}
		/// <summary>
		/// Runs the same door logic as a local tap; Entrance then uses door.MPCisLocalTouch to
		/// choose between moving locally and sending movetoroom.
		/// </summary>
		public static void MPC_entrance (object info)
		{
			Entrance (info);
		}

		/// <summary>
		/// Handles a tap on a door. A "blocked" door pauses the game and opens the store, and an
		/// "icon" door fades in the room's "advert" view while fading the door out. In both of
		/// these states a connected multiplayer session makes the tap do nothing. Any other door
		/// resolves a destination room and moves there after a short delay. Input that is not an
		/// ObjectView is ignored.
		/// </summary>
		public static void Entrance(object info){
			DHHouse house = DHHouse.SharedDHHouse ();
			MPCHandler mpc = MPCHandler.Singleton ();

			if(info is ObjectView){

				ObjectView door = info as ObjectView;
				if(door.Object.State.IsEqualToString("blocked")){
					if(mpc!=null&&mpc.Connected){
						return; //no leaving the room for you in multiplayer
					}
					DHHouse.Controller.StartViewController.PauseImmediately();
					DHHouse.Controller.StartViewController.ShowStore();
					return;
				}
				if(door.Object.State.IsEqualToString("icon")){
					if(mpc!=null&&mpc.Connected){
						return; //no leaving the room for you in multiplayer
					}

					ObjectView ad = door.RoomView.FindObjectViewWithName("advert");
					ad.Hidden = false;
					ad.Alpha = 0;
					DHView.Animate(0.4, () => {
						ad.Alpha = 1;
						door.Alpha = 0;
					});
					return;
				}
		
				// The door names its paired door through entrance_door; if that object exists and
				// is closed, the move is refused. A missing pair does not block the move.
				DHObject entrance = door.RoomView.Room.FindObjectWithName(door.Object.StringValue("entrance_door"));
				if(entrance!=null&&!entrance.Open){
					//can't go through your own door behind you
					return;
				}
	
				ObjectView arrow = door.RoomView.FindObjectViewWithName("entrance arrow");
				if(arrow!=null){
					// Dims the arrow to half alpha while the move is pending; it is set back to 1
					// in the completion callback only on the remote-touch path, because the local
					// path returns first.
					arrow.Alpha = 0.5f;
				}
				DHRoom toRoom;
				// Absolute coordinates win when entrance_room_right_abs is nonzero; otherwise the
				// target is found relative to the door's room using entrance_room_right and
				// entrance_room_up. An absolute value of 0 therefore falls through to the relative
				// lookup.
				if(door.Object.NumberValue("entrance_room_right_abs")!=0){
					toRoom = house.GetRoomAtPositionLeftHeight((int)door.Object.NumberValue("entrance_room_right_abs"),(int)door.Object.NumberValue("entrance_room_up_abs"));
				} else {
					toRoom = house.GetRoomAlongRightUp(door.Object.Room,(int)door.Object.NumberValue("entrance_room_right"),(int)door.Object.NumberValue("entrance_room_up"));
				}

				// The empty 0.1 second animation is used only for its completion callback, which
				// delays the room change.
				DHView.Animate(0.1, ()=>{
				}, (bool f)=>{
					// A local touch changes room directly with the door's entrance_offset.
					// Otherwise the destination's column, row and offset are sent as a movetoroom
					// key over multiplayer.
					if(door.MPCisLocalTouch){
						DHHouse.Controller.GotoRoomOffset(toRoom,(int)door.Object.NumberValue("entrance_offset"));
						return;
					} else {
						MPCHandler.SendKey("movetoroom",new Claunia.PropertyList.NSArray((NSObject)toRoom.RoomNumFromLeft,(NSObject)toRoom.RoomNumFromGround,(NSObject)door.Object.NumberValue("entrance_offset")));
					}
					
					if(arrow!=null){
						arrow.Alpha=1;
					}
				});
				
			}
		}

		/// <summary>
		/// Applies heat only while the oven object is hidden; a visible oven does nothing here.
		/// </summary>
		public static void Ovenheat(ObjectView oven){
			if(oven.Object.Hidden){ Heat(oven); }
		}


		/// <summary>
		/// For a switched-on source, flags every movable, non-moving room view whose frame overlaps
		/// the source and whose Z lies from two below to five above the source's Z. It sets heating
		/// to 1 on that object and on its direct ObjectView children. For a source at Z 100,
		/// objects at Z 98 through 105 qualify. Nothing here resets heating.
		/// </summary>
		public static void Heat(ObjectView stove){

			if(!stove.Object.BoolValue("on")){
	
				return;

			}
			// Converts the source's frame into room-view coordinates so it can be compared with
			// the frames of the room's direct subviews.
			CGRect onRect = stove.RoomView.ConvertRectFromView(stove.Frame,stove.superview);
	
			foreach(DHView v in stove.RoomView.Subviews){
				if(stove!=v){
					// The cast expects every room subview to be an ObjectView.
					ObjectView ov = (ObjectView)v;
					if(ov.Object.Movable && !ov.Object.Moving && ov.Object.Z >= stove.Object.Z - 2 && ov.Object.Z <= stove.Object.Z + 5){
						if(CGRect.IntersectsRect(ov.Frame,onRect)){
							ov.Object.NumberValue("heating",1);
							foreach(DHView v2 in ov.Subviews){
								if(v2 is ObjectView){
									((ObjectView)v2).Object.NumberValue("heating",1);
								}
	
							}
	
						}
					}
				}
			}
		}

		/// <summary>
		/// Toggles the flame object's "on" flag. Turning it on loops the burner sound at full gain
		/// and plays gas-ignite; turning it off stops the loop and mutes the sound. The flame's
		/// look is driven separately by Bunsen_flame.
		/// </summary>
		public static void Bunsen (ObjectView bunsen){
			FISound sound = bunsen.PlaySound();
			ObjectView flame = bunsen.RoomView.FindObjectViewWithName("flame");
			if(!flame.Object.BoolValue("on")){
				flame.Object.BoolValue("on",true);
				sound.Loop = true;
				sound.Gain = 1;
				bunsen.RoomView.PlaySoundMustFinish("gas-ignite");
			} else {
				flame.Object.BoolValue("on",false);
				sound.Loop = false;
				sound.Gain = 0;
			}
		}

		/// <summary>
		/// Each call on a lit flame re-randomizes its alpha and scale, then heats whatever overlaps
		/// it. arc4random() % 5 gives 0 to 4, so alpha ranges from 0.5 to 0.9, ScaleY from 0.75 to
		/// 1.15 and ScaleX from 1.0 to 1.2. The (0.5, 1) anchor makes the scaling pivot about that
		/// edge's centre.
		/// </summary>
		public static void Bunsen_flame(ObjectView flame){

			if(!flame.Object.BoolValue("on")){
				flame.Alpha = 0f;
				
			}
			else
			{
				flame.Layer.AnchorPoint = new CCPoint(0.5f,1);
				flame.Alpha = 0.5f + (Utils.arc4random() % 5) / 10f;
				flame.ScaleY = 0.75f + (Utils.arc4random()%5)/10f;
				flame.ScaleX = 1+(Utils.arc4random()%5)/20f;
				Heat(flame);
			}
		}

		/// <summary>
		/// Builds the cradle physics. The frame becomes a static body, and each string/ball pair,
		/// matched by list index, gets a ball welded to its string and the string hinged to the
		/// frame by a revolute joint limited to ±80 degrees. The balls list must be at least as
		/// long as the strings list.
		/// </summary>
		public static void Newtons_cradle_init(ObjectView cradle)
		{
			List<DHObject> strings = cradle.Object.Room.FindObjectsWithName("cradle string");
			List<DHObject> balls = cradle.Object.Room.FindObjectsWithName("cradle ball");
			
			cradle.RoomView.AddPhysicalBodyForView(cradle);
			cradle.B2Body.SetType(b2BodyType.b2_staticBody);
			b2Vec2 pos = cradle.B2Body.Position;
			//loop each pair
			float width = 18.35f;
			for (int i = 0; i < strings.Count; i++)
			{
				// Places pair i at (−Width/2 + i×18.35)/90 from the frame body's centre, using the
				// same divisor of 90 as every Box2D size here. With Width 110, pair 0 sits at
				// −0.611 and pair 2 at (−55 + 36.7)/90 ≈ −0.203.
				float offset1 = (-cradle.Object.Width/2 + i*width)/90;
				ObjectView ball = cradle.RoomView.FindObjectView(balls[i]);
				ObjectView _string = cradle.RoomView.FindObjectView(strings[i]);
				Newtons_cradle_create(cradle, ball, _string);
				_string.B2Body.SetTransform(new b2Vec2(offset1 + pos.x, pos.y), 0);
				// Each ball starts one unit below its string's centre.
				ball.B2Body.SetTransform(new b2Vec2(offset1 + pos.x, pos.y-1), 0);
				
				b2RevoluteJointDef jointDef = new b2RevoluteJointDef ();
				jointDef.BodyA = _string.B2Body;
				jointDef.BodyB = cradle.B2Body;
				jointDef.CollideConnected = false;
				// Anchors the string's end half its height from its centre to the frame at this
				// pair's horizontal offset.
				jointDef.localAnchorA.Set (0, _string.Object.Height/2/90);
				jointDef.localAnchorB.Set(offset1, 0);
				jointDef.enableLimit = true;
				jointDef.lowerAngle = (float)-(Math.PI/180*80);
				jointDef.upperAngle = (float)((Math.PI/180*80));
				
				// Create Joint
				cradle.B2Body.World.CreateJoint (jointDef);
			}
		}
		/// <summary>
		/// Freezes every string and ball as a static body and stores the cradle under the "mpc"
		/// temp key. The key makes repeated calls no-ops until Newtons_cradle clears it.
		/// </summary>
		public static void MPC_newtons_cradle(ObjectView cradle){
			if(cradle.Object.TempObject("mpc")!=null){ return; }
			cradle.Object.TempObject("mpc",cradle);
			List<DHObject> strings = cradle.Object.Room.FindObjectsWithName("cradle string");
			List<DHObject> balls = cradle.Object.Room.FindObjectsWithName("cradle ball");
			for (int i = 0; i < strings.Count; i++)
			{
				ObjectView ball = cradle.RoomView.FindObjectView(balls[i]);
				ObjectView _string = cradle.RoomView.FindObjectView(strings[i]);
				_string.B2Body.SetType(b2BodyType.b2_staticBody);
				ball.B2Body.SetType(b2BodyType.b2_staticBody);
			}
		}
		/// <summary>
		/// Runs only after MPC_newtons_cradle has set "mpc". It clears the key, makes every string
		/// and ball dynamic again, and resets them to their rest positions with the same spacing as
		/// Newtons_cradle_init.
		/// </summary>
		public static void Newtons_cradle (ObjectView cradle){
			if(cradle.Object.TempObject("mpc")==null){ return;}
			cradle.Object.TempObject("mpc",null);
			List<DHObject> strings = cradle.Object.Room.FindObjectsWithName("cradle string");
			List<DHObject> balls = cradle.Object.Room.FindObjectsWithName("cradle ball");
			
			b2Vec2 pos = cradle.B2Body.Position;
			//loop each pair
			float width = 18.35f;
			for (int i = 0; i < strings.Count; i++)
			{
				ObjectView ball = cradle.RoomView.FindObjectView(balls[i]);
				ObjectView _string = cradle.RoomView.FindObjectView(strings[i]);
				_string.B2Body.SetType(b2BodyType.b2_dynamicBody);
				ball.B2Body.SetType(b2BodyType.b2_dynamicBody);

				float offset1 = (-cradle.Object.Width/2 + i*width)/90;
				_string.B2Body.SetTransform(new b2Vec2(offset1 + pos.x, pos.y), 0);
				ball.B2Body.SetTransform(new b2Vec2(offset1 + pos.x, pos.y-1), 0);
				
			}
		}

		/// <summary>
		/// Adds the string's body through AddPhysicalBodyForView, then creates a dynamic circular
		/// ball body at the ball view's centre. The ball uses radius Width/2/90, density 30, no
		/// friction, restitution 1.02 and linear damping 0.2. It replaces ball.B2Body, welds the
		/// ball's centre to the string's lower end, and sets fixed Z values with the ball above the
		/// string. Returns the string view.
		/// </summary>
		public static ObjectView Newtons_cradle_create(ObjectView cradle, ObjectView ball, ObjectView String)
		{
			cradle.RoomView.AddPhysicalBodyForView(String);
            b2BodyDef bodyDef = new b2BodyDef();
			bodyDef.type = b2BodyType.b2_dynamicBody;

			CCPoint pos = ball.Center;
			// Measures y from the room height: with room height 768 and a centre y of 300, the
			// body y is (768 − 300)/90 = 5.2.
			bodyDef.position.Set(pos.X / 90f, (cradle.Object.Room.Height-pos.Y) / 90f);
			bodyDef.userData = ball; 

            b2Body body = String.B2Body.World.CreateBody(bodyDef);
            
            // Define shape of fixture
            b2CircleShape shape = new b2CircleShape();
            shape.Radius = ball.Object.Width / 2f / 90;
            
            // Define fixture of body
            b2FixtureDef fixtureDef = new b2FixtureDef();
			fixtureDef.shape = shape;
			fixtureDef.density = 30f;
			fixtureDef.friction = 0f;
			fixtureDef.restitution = 1.02f;
            // Add fixture to body
            body.CreateFixture(fixtureDef);
			body.SetType(b2BodyType.b2_dynamicBody);
			
            body.LinearDamping = 0.2f;
            ball.B2Body = body;
			
			b2WeldJointDef jointDef = new b2WeldJointDef ();
			jointDef.BodyA = ball.B2Body;
			jointDef.BodyB = String.B2Body;
			jointDef.CollideConnected = false;
			jointDef.localAnchorA.Set (0, 0);
			jointDef.localAnchorB.Set(0, -String.Object.Height/2/90);
			
			// Create Joint
			String.B2Body.World.CreateJoint (jointDef);

			ball.Object.Z = 311;
			String.Object.Z = 310;
			ball.Layer.ZPosition = 62200;
			String.Layer.ZPosition = 62000;

			return String;

		}

		/// <summary>
		/// Turns off touch on the mirror, then builds its reflection once.
		/// </summary>
		public static void Mirror_init(ObjectView mirror){
			mirror.UserInteractionEnabled = false;
			Mirror (mirror);
		}

		public static void MPC_mirror(ObjectView mirror){
			Mirror (mirror);
		}

		/// <summary>
		/// Keeps one ghost ObjectView inside the mirror for each movable person or wheelchair in
		/// the room that is not itself a ghost. Ghosts of people who left, or whose object changed,
		/// are removed, and missing ghosts are created. Each ghost is then placed by reflecting the
		/// person's x about a constant chosen by the mirror's name, flipped, and given the person's
		/// z and child-part positions.
		/// </summary>
		public static void Mirror(ObjectView mirror){


			List<DHView> people = new List<DHView> ();
			List<DHObject> peopleObjects = new List<DHObject> ();
			// This loop and the one over mirror.Subviews cast every view to ObjectView.
			foreach (ObjectView view in mirror.RoomView.Subviews) {
				if ((view.Object.IsType ("person") || view.Object.IsType ("wheelchair"))) {
					if(view.Object.Movable && view.GhostOf==null){
						people.Add (view);
						peopleObjects.Add(view.Object);
					}
				} 
			}
			foreach (ObjectView view in mirror.Subviews) {
				// After this loop, peopleObjects holds only the people that have no ghost yet.
				if (!peopleObjects.Contains (view.Object) || view.HasObjectChanged ()) {
					view.RemoveFromSuperview ();
				} else {
					peopleObjects.Remove (view.Object);
				}
			}
			foreach(DHObject obj in peopleObjects){
				// Ghosts have interaction and animations off and are ignored by multiplayer, so
				// they only follow the positions set below.
				ObjectView ghostview = new ObjectView(obj,false,"mirror");
				ghostview.MPCignore = true;
				mirror.AddSubview(ghostview);
				ghostview.UserInteractionEnabled = false; //to save cpu
				ghostview.InteractionsDisabled = true;
				ghostview.AnimationsDisabled = true;
				ghostview.DrawRect(CGRect.Make(0,0,10,10));
			}
			foreach (ObjectView pers in people) {
			

				ObjectView view = null;
				foreach (ObjectView _view in mirror.Subviews) {
						if(_view.Object==pers.Object){
							view = _view;
						}
				}
				if(mirror.Object.Name.IsEqualToString("mirror")){
					// overlap is how far the person's bottom edge reaches past y 600, clamped to
					// zero or less. A person centred at y 550 with height 140 reaches 620, giving
					// overlap −20, so the ghost's x becomes 860 − X + 40.
					float overlap = (600-(pers.Center.Y+pers.Bounds.size.Height/2));
					if(overlap>0){overlap=0;}
					view.Center = new CCPoint(860-pers.Center.X-overlap*2,pers.Center.Y-mirror.Frame.origin.Y);
					
				} else if(mirror.Object.Name.IsEqualToString("mens mirror")){
						float overlap = (550-(pers.Center.Y+pers.Bounds.size.Height/2.1f));
						if(overlap>0){overlap=0;}
						view.Center = new CCPoint(760-pers.Center.X-overlap*2,pers.Center.Y-mirror.Frame.origin.Y);
					}
				else if(mirror.Object.Name.IsEqualToString("womens mirror")){
							float overlap = (550-(pers.Center.Y+pers.Bounds.size.Height/2.1f));
							if(overlap>0){overlap=0;}
							// For the womens and hospital mirrors the overlap is added rather than
							// subtracted, so a low person shifts the reflection the other way.
							view.Center = new CCPoint(440-pers.Center.X+overlap*2,pers.Center.Y-mirror.Frame.origin.Y);
				}
				else if (mirror.Object.Name.IsEqualToString ("hospital room mirror")) {
					float overlap = (550-(pers.Center.Y+pers.Bounds.size.Height/2.1f));
					if(overlap>0){overlap=0;}
					view.Center = new CCPoint(300-pers.Center.X+overlap*2, pers.Center.Y - mirror.Frame.origin.Y);
				} 
				else {  //full mirror (over the top of bath hidden in bathroom cabin)
					float overlap = (600-(pers.Center.Y+pers.Bounds.size.Height/2));
					overlap/=1.4f;
					if(overlap>0){overlap=0;}
					view.Center = new CCPoint(830-pers.Center.X-overlap*2,pers.Center.Y-mirror.Frame.origin.Y);
				}
				// The negative ScaleX mirrors the ghost horizontally at 0.9 of the person's scale.
				view.ScaleX = -0.9f * pers.Scale;
				view.ScaleY = 1.0f * pers.Scale;
			
				view.Layer.ZPosition = pers.Layer.ZPosition;
				// Matches the ghost's child parts to the person's children by object. When the
				// person's child has a Ghost, that ghost's centre and scale are copied instead,
				// converted into the person's coordinates.
				foreach(DHView v1 in view.Subviews){
					if(v1 is ObjectView){
						ObjectView vi = null;
						foreach(DHView v2 in pers.Subviews){
							if(v2 is ObjectView && ((ObjectView)v2).Object == ((ObjectView)v1).Object){
								vi = (ObjectView)v2;
							}
						}
						if(vi!=null){
							if(vi.Ghost!=null){
								vi = vi.Ghost;
							}
							v1.Center = pers.ConvertPointFromView(vi.Center,vi.superview);
							v1.Scale = vi.Scale;
						}
					} 
				}
			}

		}

	
		/// <summary>
		/// Grows a hanging plant by the time elapsed since last_time, which is stored on the
		/// object. Scale rises by 0.0001 per 20 ms, or 0.0006 when the one-shot "grow" value is
		/// nonzero, and "grow" is reset to 0 on each call. Over one second that adds 0.005 normally
		/// or 0.03 boosted. Scale is capped at 0.95, and a negative result resets it to 0.3.
		/// </summary>
		public static void Grow(ObjectView plant){

			if(!plant.Object.Position_state.Equals("hanging")){ return; }

			DateTime lastdate;
			NSObject last_time = plant.Object.ObjectValue("last_time");
			// The first call seeds last_time 20 ms in the past, so it adds about one step.
			if(last_time is NSNull){
				lastdate = DateTime.UtcNow.AddMilliseconds(-20);
				plant.Object.ObjectValue("last_time",new NSDate(lastdate));
			} else {
				lastdate = ((NSDate)last_time).Date;
			}
			DateTime time = DateTime.UtcNow;
			// On iPhone devices updates run at most once per second. last_time is only advanced
			// after this check, so skipped calls keep accumulating elapsed time.
			if(DHHouse.DeviceType()==DeviceType.iPhone){
				if(time.Subtract(lastdate).TotalMilliseconds/1000 < 1){
					return;
				}
			}
			plant.Object.ObjectValue("last_time",new NSDate(time));
			float add = 0.0001f * (float)(time.Subtract(lastdate).TotalMilliseconds / 20);
			if(plant.Object.NumberValue("grow")!=0){ add = 0.0006f * (float)(time.Subtract(lastdate).TotalMilliseconds / 20); }
			plant.Object.NumberValue("grow",0);

			float age = (float)plant.Object.NumberValue("scale");
	
			age += add;
			if(age>0.95){ age = 0.95f; }
			if(age<0){ age = 0.3f; }
			
			plant.Object.NumberValue("scale",age);
			plant.Scale = age;
			// Sway is applied only on device types above iPhone: the cosine of wall-clock seconds
			// × 1.5 with amplitude 0.1 radians, converted to degrees for SkewX (about ±5.7).
			if(plant.Object.BoolValue("grow_wave")){
				plant.Layer.AnchorPoint = new CCPoint(0.5f,1);
				if(DHHouse.DeviceType()>DeviceType.iPhone){
					float mov = (float)Math.Cos(DateTime.UtcNow.Ticks / 10000000.0 * 1.5)*0.1f;
					plant.SkewX = (float)(mov * 180 / Math.PI);
				}
				
			}
		}
		/// <summary>
		/// Moves the room's "curtain right" view into this view; if there is none, nothing happens.
		/// </summary>
		public static void Parent_curtain_init(ObjectView view){
			ObjectView right = view.RoomView.FindObjectViewWithName("curtain right");
			if(right==null){ return;}
			view.AddSubview(right);
		}
		
		/// <summary>
		/// Stores the curtain's current closed fraction in percentageclosed, then recomputes the
		/// room darkness through Curtain_parents_darkness.
		/// </summary>
		public static void Curtain_parents(ObjectView objectView){
	
			double last_move = objectView.Object.NumberValue("percentageclosed");

			float percentageclosed = objectView.Object.GetPercentageClosed();
			objectView.Object.NumberValue("percentageclosed",percentageclosed);

			Curtain_parents_darkness(objectView);
		}
		
		/// <summary>
		/// Sets the darkness overlay, and candles if present, to the larger of two values: the
		/// averaged closed fraction of both curtains, or the global darkness divided by 1.2. With
		/// Darkness 0.6, darkAt is 0.5, so curtains averaging 0.3 leave alpha at 0.5 while curtains
		/// averaging 0.8 give 0.8. The darkness view and both curtains must exist, otherwise
		/// nothing changes.
		/// </summary>
		public static void Curtain_parents_darkness(ObjectView objectView){
			ObjectView darkness = objectView.RoomView.FindObjectViewWithName("darkness");
			if(darkness==null){ return; }
			ObjectView left = objectView.RoomView.FindObjectViewWithName("curtain left");
			ObjectView right = objectView.RoomView.FindObjectViewWithName("curtain right");
			double? percentageclosed = null;
			float darkAt = DHHouse.Darkness/1.2f;
			ObjectView candles = objectView.RoomView.FindObjectViewWithName("candles");

			if(left == null || right == null) {
				return;
			}
			percentageclosed = (left.Object.GetPercentageClosed() + right.Object.GetPercentageClosed()) / 2d;
			

			if(darkAt > percentageclosed){
				darkness.Alpha = darkAt;
				if(candles!=null){
					candles.Alpha = darkAt;
				}
			
			} else {
				darkness.Alpha = (float)percentageclosed;
				if(candles!=null){
					candles.Alpha = (float)percentageclosed;
				}
			
			}
		
		}
		
		
		/// <summary>
		/// Same as Curtain_parents, but the darkness update goes through CurtainDarkness.
		/// </summary>
		public static void Curtain(ObjectView objectView){
			double last_move = objectView.Object.NumberValue("percentageclosed");

			float percentageclosed = objectView.Object.GetPercentageClosed();
			objectView.Object.NumberValue("percentageclosed",percentageclosed);

			CurtainDarkness(objectView);
		}
		
		/// <summary>
		/// Uses the same maximum rule as Curtain_parents_darkness but needs only a right curtain
		/// and leaves candles untouched. It divides the closed fraction by 1.4 first, so fully
		/// closed curtains give at most about 0.71 alpha.
		/// </summary>
		public static void CurtainDarkness(ObjectView objectView){
			ObjectView darkness = objectView.RoomView.FindObjectViewWithName("darkness");
			ObjectView left = objectView.RoomView.FindObjectViewWithName("curtain left");
			ObjectView right = objectView.RoomView.FindObjectViewWithName("curtain right");
			if(right==null){ return;}
			
			float percentageclosed;
			if(left==null){
				percentageclosed = right.Object.GetPercentageClosed();
			} else {
				percentageclosed = (left.Object.GetPercentageClosed()+right.Object.GetPercentageClosed())/2;
			}
		
			float darkAt = DHHouse.Darkness/1.2f;
			percentageclosed/=1.4f;
			if(darkAt > percentageclosed){
				darkness.Alpha = darkAt;
				return;
			}
			darkness.Alpha = percentageclosed;
		}
		/// <summary>
		/// Steps the global darkness by 0.01 toward 0 during the day or toward 1 at night, keeping
		/// it within 0 to 1. When called on a view other than "darkness", the room's darkness view
		/// is used for the light masks and the darkness-bg lookup, but the alpha still goes to the
		/// original view.
		/// </summary>
		public static void xDaynight(ObjectView objectView){
			ObjectView oldObjectView = objectView;
			if(!objectView.Object.Name.Equals("darkness")){
				objectView = oldObjectView.RoomView?.FindObjectViewWithName("darkness");
			}

			ObjectView darknessBg = objectView?.RoomView?.FindObjectViewWithName("darkness-bg");
			Do_light_source(objectView);
			float newVal = DHHouse.Darkness;
			if(DHHouse.Day){
				newVal-= 0.01f;
				if(newVal<0){ newVal = 0; }
			} else {
				newVal+= 0.01f;
				if(newVal>1){ newVal = 1; }
			}
			DHHouse.Darkness = newVal;
			oldObjectView.Alpha = newVal;
			if(darknessBg != null)
			{
				darknessBg.Alpha = newVal;
			}
		}
	
		public static void MPC_daynight(ObjectView darkness){
			Daynight (darkness);
		}

		/// <summary>
		/// For the darkness view, updates the light masks and copies the global darkness into its
		/// alpha and darkness-bg without stepping it. For a window object, the first call builds
		/// the weather layers and returns. Later calls copy darkness into the dark image and fade
		/// the weather layer by 0.01 per call: toward 1 while it rains or snows, toward 0
		/// otherwise. Only the matching emitter runs, and rain takes priority over snow.
		/// </summary>
		public static void Daynight(ObjectView objectView){
			if(objectView.Object.Name.Equals("darkness")){
				float newVal = DHHouse.Darkness;
				
				Do_light_source(objectView);
				objectView.Alpha = newVal;
				ObjectView darknessBg = objectView.RoomView.FindObjectViewWithName("darkness-bg");
				if(darknessBg!=null){
					darknessBg.Alpha = newVal;
				}
				
			} else {
				ObjectView view = objectView;
				ParticleEmitter emitterSnow = (ParticleEmitter)view.Object.TempObject("s");
				ParticleEmitter emitterRain = (ParticleEmitter)objectView.Object.TempObject("r");
				DHView rain = (DHView)view.Object.TempObject("rain");
				if(view.Object.Bool("window")){
					if(rain == null){
						CreateRainWindow(view);
						return;
					} else {
						// Keeps the window's first child hidden on every call, as CreateRainWindow
						// first did.
						view.Children[0].Opacity = 0;
						DHView dark = (DHView)view.Object.TempObject("dark");
						if(dark != null){
							dark.Alpha = DHHouse.Darkness;
						}
					}
					if(DHHouse.Rain){
						(rain).Alpha = Math.Min(rain.Alpha+0.01f,1);
						
						emitterRain.Start();
						emitterSnow.Stop();
					} else if(DHHouse.Snow){
						rain.Alpha = Math.Min(rain.Alpha+0.01f,1);
						
						emitterRain.Stop();
						emitterSnow.Start();
					} else {
						rain.Alpha = Math.Max(rain.Alpha-0.01f,0);
						emitterRain.Stop();
						emitterSnow.Stop();
					}
				}
				
			}
		}

		/// <summary>
		/// Builds the layered window. The first child is hidden, and unless justmask is set a back
		/// view holds a copy of the window image that acts as a darkness overlay. A mask view
		/// clipped to the window image holds a half-black background plus rain and snow emitters
		/// 200 units wider than the window. The views are stored under the temp keys rain, r, s and
		/// dark that Daynight reads, and both emitters start here.
		/// </summary>
		public static void CreateRainWindow(ObjectView window){
			window.Children[0].Opacity = 0;
			DHView back = new DHView(new CGRect(0,0,window.Object.Width,window.Object.Height));
			window.AddSubview(back);
			DHView mask = new DHView(new CGRect(0,0,window.Object.Width,window.Object.Height));
			window.AddSubview(mask);
			DHView background = new DHView(new CGRect(0,0,window.Object.Width+200,window.Object.Height));
			background.BackgroundColor = UIColor.BlackColor();
			background.Alpha = 0.5f;
			mask.AddSubview(background);
			
			DHImage img = DHImage.ImageNamed(window.Object.String("image"),false,true);
			DHLayer maskLayer = new DHLayer ();
			maskLayer.Frame = new CGRect(0,0,img.Size.Width,img.Size.Height);
			maskLayer.Contents = img;
			mask.Layer.Mask = maskLayer;
			if(!window.Object.Bool("justmask")){
				DHImageView darkness = new DHImageView(img); //change alpha
				back.AddSubview(darkness);
				back.SendSubviewToBack(darkness);
				darkness.Center = new CCPoint(img.Size.Width/2,img.Size.Height/2);
				window.Object.TempObject("dark",darkness);
				if(DHHouse.Day){
					darkness.Alpha = 0;
				}
			}
			ParticleEmitter emitterRain = new ParticleEmitter(new CGRect(0,0,window.Object.Width+200,window.Object.Height));
			mask.AddSubview(emitterRain);
			emitterRain.StartAtParticle(new CCPoint(512,20),typeof(RainParticle),40,5,"rain-inside.mp3");
			window.Object.TempObject("rain",mask);
			window.Object.TempObject("r",emitterRain);
			
			ParticleEmitter emitterSnow = new ParticleEmitter(new CGRect(0,0,window.Object.Width+200,window.Object.Height));
			mask.AddSubview(emitterSnow);
			emitterSnow.StartAtParticle(new CCPoint(512,20),typeof(SnowWindowParticle),40,5,null);
			window.Object.TempObject("s",emitterSnow);
			// The weather layer starts invisible unless it is raining, even when it snows;
			// Daynight then fades it in.
			if(!DHHouse.Rain){
				mask.Alpha = 0;
			}
		}

		/// <summary>
		/// On device types above iPhoneRetina, masks the darkness view with a light image:
		/// headlights when the room's car is on, otherwise a candle glow when a lit candle exists
		/// and no mask is set yet. A switched-on car recreates the mask on every call, while the
		/// candle mask is only repositioned. If neither light is on, the mask is cleared. Lower
		/// device types skip all of this.
		/// </summary>
		public static void Do_light_source(ObjectView objectView){
			ObjectView car = objectView?.RoomView.FindObjectViewWithName("car");
			ObjectView candle = objectView?.RoomView.FindObjectViewWithName("candle");
			ObjectView candles = objectView?.RoomView.FindObjectViewWithName("candles");
			if(DHHouse.DeviceType()>DeviceType.iPhoneRetina){
				if((car!=null && car.Object.BoolValue("on") ) || (candle!=null && candle.Object.BoolValue("on") && objectView?.Layer.Mask==null)){
					DHImage img;
					if(car!=null){
						img = DHImage.ImageNamed("headlights_mask.png",false,true);
					 } else {
						img = DHImage.ImageNamed("candle_mask.png",false,true);
					}
					DHLayer maskLayer = new DHLayer ();
					maskLayer.Frame = CGRect.Make(0,0,img.Size.Width*2,img.Size.Height*2);
					maskLayer.Contents = img;
					objectView.Layer.Mask = maskLayer;

					if(candles!=null)
					{
						DHLayer maskLayer2 = new DHLayer();
						maskLayer2.Frame = CGRect.Make(0, 0, img.Size.Width*2, img.Size.Height*2);
						maskLayer2.Contents = img;
						candles.Layer.Mask = maskLayer2;
					}
				}
				if(car!=null){
					if(car.Object.BoolValue("on")){
						DHLayer maskLayer = objectView.Layer.Mask;
						// The mask copies the car's scale and follows the car centre divided by 4.
						maskLayer.ScaleX =  car.ScaleX;
						maskLayer.ScaleY = car.ScaleY;
						objectView.Layer.Mask.Position = new CCPoint(car.Center.X/4,car.Center.Y/4);
						
					} else {
						objectView.Layer.Mask = null;
					}
				} else if(candle!=null) {
					if(candle.Object.BoolValue("on")){
						
						DHLayer maskLayer = objectView.Layer.Mask;
						// The mask scale is 4 over the view's "scale" value. With scale 2 and the
						// candle point at (400, 300) in room coordinates, the mask scale is 2 and
						// its position is (200, 150).
						float scale = 4 / (float)objectView.Object.NumberValue("scale"); 
						maskLayer.Scale = scale;
						// The light point is offset 35 units in y from the candle's centre;
						// candles gets its own mask at scale 4 at that point in its own
						// coordinates.
						CCPoint pos = candle.RoomView.ConvertPointFromView(new CCPoint(candle.Center.X,candle.Center.Y-35),candle.superview);
						objectView.Layer.Mask.Position = new CCPoint(pos.X/4*scale,pos.Y/4*scale);
						
						
						if(candles!=null)
						{
							DHLayer maskLayer2 = candles.Layer.Mask;
						    maskLayer2.Scale = 4;
							CCPoint pos2 = (candles.ConvertPointFromView(new CCPoint(candle.Center.X, candle.Center.Y-35), candle.superview));
							candles.Layer.Mask.Position = new CCPoint(pos2.X, pos2.Y);
						}
						
					} else {
						objectView.Layer.Mask = null;
					}
				} else {
					objectView.Layer.Mask = null;
				}
			}
		}

		/// <summary>
		/// Copies the bitmap's pixel rows into a byte array through a ByteBuffer and uploads them
		/// as a Bgr565 texture without mipmaps. The byte count is RowBytes × Height, so it must
		/// equal the 16-bit size SetData expects for that width and height.
		/// </summary>
		public static CCTexture2D GetTexture2DFromBitmap(GraphicsDevice graphicsDevice, Bitmap bitmap)
		{
			int size = bitmap.RowBytes * bitmap.Height;
			ByteBuffer buffer = ByteBuffer.Allocate(size);
			bitmap.CopyPixelsToBuffer(buffer);
			// Rewind moves the buffer position back to 0 after the copy so that Get reads from the
			// start.
			buffer.Rewind();
			byte[] pixels = new byte[size];
			buffer.Get(pixels);
			Texture2D texture = new Texture2D(graphicsDevice, bitmap.Width, bitmap.Height, false, SurfaceFormat.Bgr565);
			texture.SetData<byte>(pixels);
			return new CCTexture2D(texture);
		}

		/// <summary>
		/// Reads the whole Content/&lt;video&gt;.h264 asset into memory and decodes until the first
		/// picture is ready. On success it stores the decoder, the data, the read offset and frame
		/// 0 as temp objects for playback, and sets "time" only if it is not already set. On error
		/// it logs and returns without storing the decoder.
		/// </summary>
		public static void Tv_init_video(ObjectView tv)
		{
			
			AssetManager assets = Android.App.Application.Context.Assets;
			// The descriptor is used only for the asset's length, which sizes the ReadBytes call
			// and is recorded in vidloaded.
			AssetFileDescriptor fileDesc = assets.OpenFd("Content/"+tv.Object.StringValue ("video") + ".h264");
			byte[] plainByte = null;

			using (System.IO.BinaryReader reader = new BinaryReader(assets.Open("Content/" + tv.Object.StringValue("video") + ".h264")))
			{
				plainByte = reader.ReadBytes((int)fileDesc.Length);
			}

			H264bsdDecoder vid = new H264bsdDecoder();
			tv.Object.NumberValue("vidloaded",fileDesc.Length);

			
			int readBytes = 0;
			int offset = 0;
			H264bsd.Status err;
			do{
				 // Each Decode call reports how many bytes it consumed, and the offset advances by
				 // that amount. The loop ends at the first ready picture or at an error.
				 err = vid.Decode(plainByte,offset,plainByte.Length,out readBytes);
				 offset+=readBytes;
			} while(err!=H264bsd.Status.H264bsdStatusPictureReady&&err!=H264bsd.Status.H264bsdStatusError);
			if(err==H264bsd.Status.H264bsdStatusError){Utils.Log("Video failed to load"); return; }
			
			Utils.Log("Video initialised");
			tv.Object.TempObject("decoder",vid);
			tv.Object.TempObject("viddata",plainByte);
			tv.Object.TempObject("vidoffset",offset);
			tv.Object.TempObject("frame",0);
			if(tv.Object.ObjectValue("time") is NSNull){
				tv.Object.ObjectValue("time",new NSDate(DateTime.UtcNow));
			}
			fileDesc.Close();
		}

		/// <summary>
		/// Clips the TV to its bounds, loads the decoder on first use, and inserts a video view
		/// behind the TV's other children with ZOrder −1000. With a decoder, the view takes the
		/// cropped or full output size and is scaled to fill the TV's frame. For example, a 320×240
		/// picture in a 640×360 frame gets ScaleX 2 and ScaleY 1.5.
		/// </summary>
		public static void Tv_init(ObjectView tv)
		{
			tv.ClipsToBounds = true;
			tv.Object.TempObject("frame",0);
			H264bsdDecoder vid = tv.Object.TempObject("decoder") as H264bsdDecoder;
			if(vid == null)
			{
				Tv_init_video(tv);
				vid = tv.Object.TempObject("decoder") as H264bsdDecoder;
			}
			DHView _view = new DHView(tv.Bounds);
			tv.Object.TempObject("vidview",_view);

			tv.AddSubview(_view);

			tv.SendSubviewToBack(_view);
			tv.AnchorPoint = tv.AnchorPoint; //trigger anchor point change
			_view.ZOrder = -1000;
			
			if(vid == null)
			{
				return;
			}
			H264bsdDecoder.H264CroppingParams cropParams = vid.CroppingParams();
			if(cropParams.CroppingFlag)
			{
				_view.Bounds = new CGRect(0f, 0f, cropParams.Width, cropParams.Height);
			}
			else
			{
				_view.Bounds = new CGRect(0f, 0f, vid.OutputWidth(), vid.OutputHeight());
			}
			_view.ScaleY = tv.Frame.size.Height / _view.Bounds.size.Height;
			_view.ScaleX = tv.Frame.size.Width/ _view.Bounds.size.Width;

		}

		public static void Tv(ObjectView tv)
		{
		}

		/// <summary>
		/// Multiplayer entry that forwards to Tv_android.
		/// </summary>
		public static void MPC_tv_android(ObjectView tv)
		{
			Tv_android(tv);
		}

	}
}
