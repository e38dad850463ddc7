using System;
using System.Collections.Generic;
using CocosSharp;
using Claunia.PropertyList;
using BriroVia;
using ExtensionMethods;

namespace BriroVia
{
	public partial class Interactions
	{
		// Specific interactions
		public static bool Pour_dogfood_to_bowl(ObjectView milk, ObjectView bowl)
		{
			if (Pour(bowl, milk))
			{
				bowl.ChangeSound("chew");
				bowl.Object.StringValue("food", "dogfood");
				return true;
			}
			return false;
		}


		public static bool Pour(ObjectView Object, ObjectView subject)
		{
			if (subject.Object.MovingSpeed() > 80)
			{
				return false;
			}
			
			if (subject.Object.Held && !subject.Object.Held_by.IsType("person"))
			{
				return false; // Don't allow a held milk carton to pour
			}
			CCPoint object_point = Object.Center;
			CCPoint subject_point = Object.Superview.ConvertPointToView(object_point, subject);
			
			if (!subject.Object.Name.IsEqualToString("bleach")) {
				if (subject_point.Y < (Object.Object.Height/2)) {
					return false;
				}
			} else {
				if (subject_point.Y > (Object.Object.Height/2)) {
					return false;
				}
			}
			
			// Should only pour if over top hole
			if (subject_point.X > (Object.Object.Width/2))
			{
				return false;
			}
			
			// Only allow milk to add to coffee to make brown, otherwise milk only added to bowls
			if (subject.Object.Name.IsEqualToString("milk") && Object.Object.IsType("bowl") && Object.Object.Bool("hasmilk"))
			{
				return false;
			}

			// Treat an emptied soup bowl as an empty bowl
			if (Object.Object.State.IsEqualToString("eaten3soup"))
			{
				Object.Object.State = "eaten3";
			}
			
			// Limit regular pouring down pot to when item is soup
			if (subject.Object.Name.IsEqualToString("cereal packet"))
			{
					if (Object.Object.State.Contains("soup")) {
						return false;
					}
					if (!Object.Object.State.Contains("eaten"))  {
						return false;
					}
				
				
			} else if (subject.Object.Name.IsEqualToString("dog food packet")) {
				if (!Object.Object.State.Contains("eaten"))  {
					return false;
				}
			}  else if (subject.Object.Name.IsEqualToString("pot")) {
				if (!Object.Object.State.Contains("eaten3"))  {
					return false;
				}
			} else if (!Object.Object.State.IsEqualToString("")) {
				if (!(subject.Object.Name.IsEqualToString("milk") && (Object.Object.State.IsEqualToString("brown") || Object.Object.IsType("bowl")))) {
					return false;
				}
			}
			
			if (subject.Object.Bool("pouring"))
			{
				return false;
			}
			subject.Object.BoolValue("pouring", true);
		
			RoomView roomView = subject.RoomView;
			if (subject.Object.Name.IsEqualToString("dog food packet"))
			{
				roomView.PlaySoundMustFinish("cereal", true);
				Object.Object.State = "";
			} else if (subject.Object.Name.IsEqualToString("cereal packet")) {
				roomView.PlaySoundMustFinish("cereal", true);
				Object.Object.State = subject.Object.String("cereal") ?? "";
				Object.Object.BoolValue("hasmilk", false);
				Object.UpdateImage();
			} else {
				roomView.PlaySoundMustFinish("pour", false);
			}
			
			if (subject.Object.Name.IsEqualToString("milk"))
			{
				if (Object.Object.State.IsEqualToString("brown"))
				{
					// Coffee, brown is without milk
					Object.Object.State = "coffee";
				}
				else if (!Object.Object.IsType("bowl"))
				{
					Object.Object.State = "milk";
				}
				Object.Object.BoolValue("hasmilk", true);
				Object.UpdateImage();
			}
		
			if (subject.Object.Name.IsEqualToString("red drink"))
			{
				Object.Object.State = "red";
				Object.UpdateImage();
			}
		
			else if (subject.Object.Name.IsEqualToString("green drink"))
			{
				Object.Object.State = "green";
				Object.UpdateImage();
			}
		
			else if (subject.Object.Name.IsEqualToString("OJ"))
			{
				Object.Object.State = "orange";
				Object.UpdateImage();
			}
		
			else if (subject.Object.Name.IsEqualToString("cola"))
			{
				Object.Object.State = "brown";
				Object.UpdateImage();
			}
		
			else if (subject.Object.Name.IsEqualToString("kettle"))
			{
				Object.Object.State = "brown";
				Object.UpdateImage();
			}
		
			else if (subject.Object.Name.IsEqualToString("coffee pot"))
			{
				Object.Object.State = "brown";
				Object.UpdateImage();
			}
			
			else if (subject.Object.Name.IsEqualToString("pot"))
			{
				Object.Object.State = "soup";
				Object.UpdateImage();
			}
		
			DHView.Animate(0.15, 0, UIViewAnimationOption.CurveEaseIn | UIViewAnimationOption.AllowUserInteraction, () => {
				subject.Rotation = -45;
			},
			finished =>
			{
				DHView.Animate(0.2, 0.8, UIViewAnimationOption.CurveEaseOut | UIViewAnimationOption.AllowUserInteraction, () => {
					subject.Rotation = 0;
				},
				(f) =>
				{
					subject.Object.BoolValue("pouring", false);
				});
			});

			return true;
		}



		public static bool Pour_soup(ObjectView bowl, ObjectView pot)
		{
			if (!bowl.Object.State.Contains("eaten3"))
			{
				return false;
			}
			bowl.Object.State = "soup";
			bowl.UpdateImage();
			return true;
		}


		public static bool Only_stack_self(ObjectView item, ObjectView can)
		{
			return false;
		}


		public static bool Pour_can(ObjectView can, ObjectView pot)
		{
			if (can.Object.State.IsEqualToString("empty"))
			{
				return false;
			}

			if (can.Object.Vector_squared > (DHHouse.isPad() ? 2 : 8))
			{
				return false;
			}

			var can_point = can.Center;
			var pot_point = pot.Superview.ConvertPointToView(can_point, pot);
			
			//Must be roughly straight up above
			if (pot_point.Y > 0 || pot_point.X < pot.Object.Width/2 || pot_point.X > pot.Object.Width-10)
			{
				return false;
			}
				
			can.Object.State = "empty";
			can.Object.BoolValue("surface", false);
			can.PlaySound(-1); // Playing before empty causes sound not to change
			
			if (can.Object.Bool("pouring"))
			{
				return false;
			}
			can.Object.BoolValue("pouring", true);
		
			DHView.Animate(0.15, 0, UIViewAnimationOption.CurveEaseIn | UIViewAnimationOption.AllowUserInteraction, () => { can.Rotation = -135; }, finished =>
			           {
				           DHView.Animate(0.2, 0.8, UIViewAnimationOption.CurveEaseOut | UIViewAnimationOption.AllowUserInteraction, () => { can.Rotation = 0; }, (f) => { can.Object.BoolValue("pouring", false); });
						   
			           });

			// Drop contents in pot as an object on the floor
			// Add new object to room
			NSDictionary contents_data = new NSDictionary ();
			contents_data.SetObjectForKey("can-contents.png", "image");
			DHObject contents = new DHObject(contents_data, can.Object.Room);
			can.Object.Room.AddObject(contents);
			ObjectView contents_view = new ObjectView(contents);
			pot.Hold(contents_view, "pot");
			contents_view.Center = new CCPoint(pot_point.X - 10, pot_point.Y);
			contents_view.Object.Center = new CCPoint (18, pot.Object.Height - contents_view.Object.Height / 4);
			contents_view.Scale = .25f;
					
			DHView.Animate(0.4, 0.1, UIViewAnimationOption.CurveEaseIn | UIViewAnimationOption.AllowUserInteraction, () => {
				contents_view.Center = contents_view.Object.Center;
				contents_view.Scale = .5f;
			}, finished => {	
				contents_view.Destroy();
			});
			
			return true;
		}
		
		
		public static bool Fillcup(ObjectView subject, ObjectView sinktap)
		{
			if (!sinktap.Object.Bool("on"))
			{
				return false;
			}
			if (!subject.Object.State.IsEqualToString(""))
			{
				return false;
			}

			var tap_point = sinktap.Center;
			var subject_point = sinktap.Superview.ConvertPointToView(tap_point, subject);
			
			if (subject_point.X < (subject.Object.Width/16))
			{
				return false;
			}
			
			if (subject_point.X > (3*subject.Object.Width/4))
			{
				return false;
			}
			
			Animations.Ic_slurpee_fillFrom(subject, sinktap);
			
			return true;
		}
		
		public static bool Bin_test (DHObject Object, DHObject subject)
		{
			if (!Object.Bool ("rubbish")) {
				return false;
			}
			foreach (var v in subject.AllHeldObjects()) {
				if (!v.Bool("rubbish")) {
					return false;
				}
			}
			return true;
		}
		
		public static bool Bin(ObjectView Object, ObjectView bin)
		{
			if (!Object.Object.Bool("rubbish")) {
				return false;
			}
			
			// All children must count as rubbish as well
			foreach (var v in Object.Object.AllHeldObjects()) {
				if (!v.Bool("rubbish")) {
					return false;
				}
			}
			
			Animator.SharedAnimator.StopAnimating (Object);
			
			Object.Object.Center = bin.Center;
			Object.Object.Z = bin.Object.Z - 1;
			if (Object.Object.Width > 50) {
				float new_scale = 50 / Object.Object.Width;
				Object.Scale = new_scale;
			}
			
			bin.PlaySound(-1);
			var reset = Utils.GetBoolPref("reset_items");
			if (Object.Object.Bool("rubbish_destroy") || !reset) {
				((CCNode)Object).ScheduleOnce(Object.Destroy, 0.25f); // Allow sound to be played, ie. finger hop
			} else {
				((CCNode)Object).ScheduleOnce(Object.Reset, 0.25f);
			}
			return true;
		}

		public static bool Ignite(ObjectView Object, ObjectView subject)
		{
			Object.PlayDropSound(); // Animation over stove can't play the drop sound. Play it manually, but it might be doubled if the item is also resting on the stove (no error produced).
			
			ObjectView stove;
			if (subject.Object.Name.IsEqualToString("stove top right")) {
				stove = Object.RoomView.FindObjectViewWithName("stove2");
			} else {
				stove = Object.RoomView.FindObjectViewWithName("stove1");
			}
			if (Object.Object.Name.IsEqualToString("egg")) {
				// Needs a pan first
				return true;
			}
			
			if (!stove.Object.Bool("on") && Object.Object.IsType("heatable")) {
				Animations.Stove(stove);
			} 
			if (stove.Object.Bool("on") && !Object.Object.IsType("heatable")) {
				Animations.Stove(stove);
			}
			return true;
		}

		public static bool Hold_on_plate(ObjectView thing, ObjectView plateView)
		{
			// Option to hold flat food on plate when moved into place
			
			if (!plateView.UserInteractionEnabled) { // Currently, do not allow holding on plates that are on the floor. If we want to enable that, transfer ScaleX and ScaleY to the food item depending on how is being dragged
				return false;
			}
			
			if (plateView.Object.Position_state.IsEqualToString ("stand")) {
				return false;
			}
			
			if (thing.Object.Bool ("surface")) {
				return false; // Items flagged 'surface' can't be held
			}
			
			if (thing.Object.Height > 100) { // Too large, it would fall off
				return false;
			}
			
			if (thing.Object.Width > 100) { // Too large, it would fall off
				return false;
			}
			
			if (((NSArray)plateView.Object.GetObjectsOn("onplate")).Count > 8) { // Plates too full
				return false;
			}
			
			// Food plate overlaps?
			CCPoint plate_point = plateView.RoomView.ConvertPointFromView(plateView.Center, plateView.Superview);
			CCPoint food_plate_point = plateView.RoomView.ConvertPointFromView(thing.Center, thing.Superview);
			
			if (plate_point.Y < food_plate_point.Y)
			{
				return false;
			}

			plateView.Hold(thing, "onplate");
			thing.Object.Position_state = "";
			thing.UpdateImage();
			
			// Mold around plate if overhanging
			if (thing.Object.Center.X + thing.Object.Width / 2 > plateView.Object.Width) {
				thing.Object.Center = new CCPoint(plateView.Object.Width - thing.Object.Width / 2, 0);
			}
			if (thing.Object.Center.X < thing.Object.Width / 2) {
				thing.Object.Center = new CCPoint(thing.Object.Width / 2, 0);
			}
			thing.Object.Center = new CCPoint(thing.Object.Center.X, (plateView.Object.Height - thing.Object.Height / 2) - 8); // Just above the plate floor (+ small offset because plate's own pre-carried eggs draw over fork at times and plate's height can vary)
			
			// Transfer state
			if (thing.Object.IsType("cutlery")) {
				thing.Rotation = -90;
				thing.Object.State = "placed"; // Needs to be after hold, because Hold transfers some props.
				thing.UpdateImage();
				Holders.Fork(thing);
				thing.Object.Center = new CCPoint(thing.Object.Center.X, plateView.Object.Height - 15);
			}
			
			thing.UpdatePosition();
			thing.PlayDropSound();
			
			return true;
		}
		
		public static bool Serve_egg(ObjectView plate, ObjectView pan)
		{
			if (pan.Subviews.Count == 0) {
				return false; // Nothing in the pan
			}
			if (!plate.Object.IsType("plate")) {
				return false; // We need a plate to hold the egg
			}
			if (plate.Object.Position_state.IsEqualToString("stand")) {
				return false; // Don't accept stood up plates
			}
			if (plate.Object.Holding?["plate"] is NSArray eggsOnPlates && eggsOnPlates.Count > 0) {
				return false; // Plate already has an egg
			}
			if (!plate.UserInteractionEnabled) {
				return false; // No food serving if plate can't be held
			}
			if (pan.Object.MovingSpeed() > 200) {
				return false; // Too fast (splatter)
			}
			if (pan.Object.Vector_y < 0) {
				return false; // Only accept when pan is moving upwards
			}
			
			var eggView = (ObjectView)pan.Subviews[0];
			var plate_point = plate.Superview.ConvertPointToView(plate.Center, plate.RoomView);
			var egg_point = eggView.Superview.ConvertPointToView(eggView.Center, plate.RoomView);
			
			if (plate_point.Y < egg_point.Y) {
				return false; // Plate must be lower than pan
			}
			
			if (!eggView.IntersectsWith(plate)) {
				return false; // Egg must be overlapping plate
			}  
			
			// New entrypoint for cooked holdable food such as meat
			if (eggView.Object.IsType("fryable")) {
				bool success = Hold_on_plate(eggView, plate);
				if (success) {
					eggView.Scale = 1; // Rest the scale, to prevent effects.
				}
				return success;
			}
			
			String holdtype = null;
			NSObject egg = plate.Object.Holding?["foodegg"];
			if (egg == null || (egg is NSArray eggs && eggs.Count==0)) {
				holdtype = "foodegg";
			}
			if (holdtype == null) {
				return false;
			}
			
			var egg_plate_point = plate.ConvertPointFromView(eggView.Center, eggView.Superview);
			
			pan.Drop(eggView);
			plate.Hold(eggView, holdtype);
			eggView.CancelMoveAnim();
			eggView.Object.Center = new CCPoint(plate.Object.Width / 2, plate.Object.Height / 2);
			eggView.Center = egg_plate_point;
			eggView.UpdatePosition();
			
			if (plate.Object.GetHolderOfType("person") != null) {
				plate.Object.GetHolderOfType("person").NeedsFetcherUpdate = true;
			}
			
			plate.RoomView.PlaySoundMustFinish("servefood", false);
			pan.Object.StringValue("cooksound", "silence.wav");
			pan.StopBackgroundSound();

			return true;
		}
		
		// Hold food on pan 
		public static bool Hold_in_pan(ObjectView food, ObjectView pan)
		{
			pan.Hold(food, "fryingpan");
			food.Object.Position_state = "";
			food.UpdateImage();
			return true;
		}
		
		public static bool Break_egg_place(ObjectView egg, ObjectView pan)
		{
			egg.Object.StopMoving();
			return Break_egg(pan, egg);
		}

		public static bool Break_egg(ObjectView pan, ObjectView egg)
		{
			if (!egg.Object.State.IsEqualToString(""))
			{
				return false;
			}
			
			
			if (egg.Object.Moving) {
				if (egg.Object.Vector_y < 10) {
					return false;
				}
				if (egg.Object.Vector_x > 10) {
					return false;
				}
			}
			ObjectView eggunder = null;
			if (pan.Subviews.Count > 0) {
				eggunder = (ObjectView)pan.Subviews[0];
				if (eggunder.Object.State.IsEqualToString("eaten1double")) {
					return false;
				}
			}
			
			egg.Object.BoolValue("dont_eat", true);
			egg.Object.State = "broken";
			egg.UpdateImage();
			if (eggunder == null) {
				pan.StopBackgroundSound();
				pan.Object.StringValue("cooksound", "egg-fry.wav");
				
				var eggd = new NSDictionary();
				
				eggd.SetObjectForKey("fried egg", "name");
				eggd.SetObjectForKey( "food-scoop", "type");
				eggd.SetObjectForKey("fried-egg.png", "image");
				eggd.SetObjectForKey ("ice-cream-eat", "sound");
				eggd.SetObjectForKey ("eaten1", "state"); // Not buruntegg
				eggd.SetValueForKey (NSObject.Wrap(1), "eaten-states");
				eggd.SetValueForKey (NSObject.Wrap(true), "rubbish");
				eggd.SetValueForKey (NSObject.Wrap(true), "ignore_touch");
				eggd.SetValueForKey (NSObject.Wrap(true), "sound-wait");
				eggd.SetValueForKey (NSObject.Wrap(true), "sound_must_finish");
					
				eggd.SetValueForKey(NSObject.Wrap((double)egg.Center.X), "x");
				eggd.SetValueForKey(NSObject.Wrap((double)egg.Center.Y), "y");
			
				var states = new NSDictionary();
				states.SetObjectForKey("fried-egg-double.png", "eaten1double");
				eggd.SetObjectForKey(states, "states");
			
				DHObject Object = new DHObject(eggd, pan.Object.Room);
				pan.Object.Room.AddObject(Object);
			
				ObjectView eggView = new ObjectView(Object);
				pan.RoomView.AddSubview(eggView);
				pan.Hold(eggView, "fryingpan");
				
				eggView.Center = eggView.Object.Center;
			
				eggView.Alpha = 0;
			
				DHView.Animate(1, () => eggView.Alpha = 1);
			} else {
				eggunder.Object.State = "eaten1double";
				eggunder.UpdateImage();
			}

			pan.RoomView.PlaySoundMustFinish("eggbreak", false);
			return egg.Object.Moving;
		}


		//Watering can
		public static bool Wateringcanpour(ObjectView Object, ObjectView subject)
		{
			CCPoint spout;
			bool right = Object.Object.Position_state.IsEqualToString("held_right");
			if (right) {
				spout = Object.Superview.ConvertPointToView (new CCPoint (Object.Center.X + 28, Object.Center.Y + 10), subject);
			} else {
				spout = Object.Superview.ConvertPointToView (new CCPoint (Object.Center.X - 63, Object.Center.Y + 10), subject);
			}
			if (!CGRect.ContainsPoint(subject.Bounds, spout)) {
				return false; // Must be over subject
			}
			
			
			ParticleEmitter emitter = null;
			ObjectView shower = subject;
			if (shower == null)
				return false;
			
			foreach (DHView view in shower.Subviews) {
				if (view is ParticleEmitter) {
					emitter = (ParticleEmitter)view;
				}
			}

			if (emitter == null)
				return false;
			
			if (!shower.Object.Bool ("on")) {
				DHView.Animate(0.3, 0.0, UIViewAnimationOption.AllowUserInteraction, () => {
						Object.Rotation = right ? 45 : -45;
					}, (bool c) => {
						if (shower.Object.Bool ("on")) {
							emitter.StartAtParticle(spout, right ? typeof(WateringCanParticleRight) : typeof(WateringCanParticle), DHHouse.DeviceType() == DeviceType.iPhone ? 5 : 40, DHHouse.DeviceType() == DeviceType.iPhone ? 0.05f : 1.0f);
							emitter.Start();
							Wateringcanpour(Object, subject);
						}
					});
				shower.Object.BoolValue ("on", true);
			}
			emitter.Source(spout);
			return true;
		}
		
		public static void Wateringcanpour_stop(ObjectView Object)
		{
			Object.Object.ValueValue ("limiter", 50);
			DHView.Animate (0.3, 0.0, UIViewAnimationOption.AllowUserInteraction, () => {
				Object.SetIdentityTransform();
			});
			
			ParticleEmitter emitter = null;
			ObjectView shower = Object.InteractingWith;
			if (shower == null)
				return;
			
			foreach (DHView view in shower.Subviews) {
				if (view is ParticleEmitter) {
					emitter = (ParticleEmitter)view;
				}
			}
			shower.Object.BoolValue("on", false);
			if (emitter != null) {
				emitter.Stop ();
			}
		}


		// Make puppet sleep when dragged over crib/cot (prevents picking baby up from under sleeping mother in cot), and remove one-by-one onto floor when removed from crib/cot
		public static bool Sleep_hover_crib(ObjectView Object, ObjectView subject)
		{
			if (!Object.Object.PersonType.IsEqualToString("baby")) { // Only babies allowed to sleep in cribs. Adults already sleep above it.
				return false;
			}
			return Sleep_hover(Object, subject);
		}



		public static bool Sleep_hover(ObjectView obview, ObjectView subject)
		{
			if (obview.Object.Held) {
				return false; // Lying on floor only
			}
			if (!CGRect.ContainsPoint(subject.RoomView.ConvertRectFromView(subject.Frame, subject.Superview), obview.Center))
			{
				return false;
			}
			obview.Object.Position_state = "sleephover";
			obview.Object.Drop_position_state = "sleephover";
			
			// Turn off renders until stop()
			foreach (var subview in obview.Subviews) {
				subview.Alpha = 0;
			}

			return true;
		}
		
		public static bool Sleep_hover_crib_stop(ObjectView Object)
		{
			return Sleep_hover_stop(Object);
		}
		
		public static bool Sleep_hover_stop(ObjectView obview)
		{
			if (!obview.Object.Moving) { // Return normal state if thrown
				return false;
			}
			obview.Object.Position_state = "moving";
			obview.Object.Drop_position_state = "";
			
			// Turn renders back on
			foreach (var subview in obview.Subviews) {
				subview.Alpha = 1;
			}
			
			return true;
		}
		
		public static bool Ambulance_hover(ObjectView obview, ObjectView subject)
		{
			if (obview.Object.Held) {
				return false; // Lying on floor only
			}
			if (!CGRect.ContainsPoint(subject.Bounds, subject.ConvertPointFromView(obview.Center, obview.Superview)))
			{
				return false;
			}
			if (obview.Object.IsType("pet"))
			{
				return false;
			}
			var amb = subject.Object.Held_by;
			if (!amb.Bool ("left")) {
				((CCNode)obview).ScaleX = -Math.Abs(((CCNode)obview).ScaleX);
			}
			obview.Object.Position_state = "sleephover";
			obview.Object.Drop_position_state = "sleephover";
			
			// Turn off renders until stop()
			foreach (var subview in obview.Subviews) {
				subview.Alpha = 0;
			}

			return true;
		}
		
		public static bool Ambulance_hover_stop(ObjectView obview)
		{
			if (obview.Object.Held) {
				return false; // Only when lying on floor
			}
			obview.Scale = 1.2f;
			obview.Object.Position_state = "moving";
			obview.Object.Drop_position_state = "";
			
			// Turn renders back on
			foreach (var subview in obview.Subviews) {
				subview.Alpha = 1;
			}
			
			return true;
		}
		
		public static bool Lie_in_ambulance(ObjectView person, ObjectView bed)
		{
			if (!CGRect.ContainsPoint(bed.Bounds, bed.ConvertPointFromView(person.Center, person.Superview))) {
				return false; // Prevent teleporting to ambulance
			}
			
			if (person.Object.IsType("pet")) {
				return false; // Only people
			}
			
			var patientObj = bed.Object.GetObjectsOn("ambulance");
			if (patientObj is NSArray patients && patients.Count > 0) {
				// Object occupying, drop
				var p = patients[0] as DHObject;
				var fv = bed.FindObjectView(p);
				bed.Drop(fv);
				p.Center = new CCPoint(500 + (Utils.arc4random() % 200), 720 - p.Height / 2);
				fv.Center = p.Center;
				
				foreach (var subview in fv.Subviews) {
					subview.Alpha = 1;
				}
			}
			
			bed.Hold(person, "ambulance");
			person.Object.Position_state = "onback";
			person.Object.Drop_position_state = "";
			if (person.Object.PersonType.IsEqualToString("baby")) {
				person.Object.Position_state = "sleep";
				person.UpdateImage();
				person.Object.Center = new CCPoint(person.Object.Width / 2 - 12, 105 - person.Object.Height / 2); // Just above the bed matress
			} else {
				person.UpdateImage();
				person.Object.Center = new CCPoint(person.Object.Width / 2 - 32, 120 - person.Object.Height / 2); // Just above the bed matress
			}
			
			person.Center = person.Object.Center;
			person.Scale = 1;
			
			foreach (var subview in person.Subviews) {
				subview.Alpha = 0;
			}
			
			person.Layer.ZPosition = 10;
			
			return true;
		}
		
		public static bool Return_umbrella(ObjectView umbrella, ObjectView holder)
		{
			if (!umbrella.Object.IsType ("umbrella")) {
				return false;
			}
			if (umbrella.Center.Y > holder.Center.Y) { // Only if top-most is being inserted
				return false;
			}
			holder.Hold (umbrella, "umbrellas");
			return true;
		}
		
		public static bool Lie_on_xray_bed(ObjectView person, ObjectView subject)
		{
			if (person.Object.IsType("pet")) {
				return false; // Only people
			}

			if (!CGRect.ContainsPoint(subject.Frame, person.Center))
			{
				return false;
			}
			ObjectView bag = subject.RoomView.FindObjectViewWithName ("xray bed");
			var patientObj = bag.Object.GetObjectsOn("xraybed");
			if (patientObj is NSArray patients && patients.Count > 0) {
				// Already occupied, drop
				var p = patients[0] as DHObject;
				var fv = bag.FindObjectView(p);
				bag.Drop(fv); // Normal drop
				p.Center = new CCPoint(500 + (Utils.arc4random() % 200), 720 - p.Height / 2);
				fv.Center = p.Center;
				
				foreach (var subview in fv.Subviews) {
					subview.Alpha = 1;
				}
			}
			
			bag.Hold(person, "xraybed");
			person.Object.Drop_position_state = "";
			if (person.Object.PersonType.IsEqualToString("baby")) {
				person.Object.Position_state = "sleep";
				person.UpdateImage();
				person.Object.Center = new CCPoint(person.Object.Width / 2  + 80, bag.Object.Height - person.Object.Height / 2 - 25);  // Just above the bed matress + a little for baby sitting on shorter portion of bed head
			} else {
				person.Object.Position_state = "onback";
				person.UpdateImage();
				person.Object.Center = new CCPoint(person.Object.Width / 2  + 22, bag.Object.Height - person.Object.Height / 2); // Just above the bed matress
			}
			
			person.CancelMoveAnim();
			person.Center = person.Object.Center;
			
			foreach (var subview in person.Subviews) {
				subview.Alpha = 0;
			}
			
			person.Layer.ZPosition = 10;
			
			return true;
		}
		
		// Disallow sleeping on
		public static bool No_sleep_test(DHObject Object, DHObject subject)
		{
			if (Object.Position_state.IsEqualToString("sleephover")) { // This can't be done by object id name, since there can be multiple sleeping surfaces with varying dims
				return false; // Allow picking off sleeping surface
			}
			return true;
		}
		
		// Disallow sleeping on
		public static bool No_sleep(ObjectView Object, ObjectView subject)
		{
			return true;
		}
		
		public static bool Sleep_only_test(DHObject Object, DHObject subject)
		{
			if (!Object.IsType("person")) {
				return false; // Don't wake people for approved sleeping drops
			}
			if (Object.Position_state.IsEqualToString("")) {
				return false; // Object is already awake, not necessary to check sleeping possibility
			}
			return true;
		}
		
		// Force sleeping for beds, etc
		public static bool Sleep_only(ObjectView Object, ObjectView subject)
		{
			return Sleep(Object, subject);
		}
		
		public static bool Sleep(ObjectView Object, ObjectView subject)
		{
			// Sleep, removing any objects in your hand
			if (!Object.Object.IsType("person")) {
				return true; // True prevents dropping object if it's not a person
			}

			if (Object.Object.Position_state.IsEqualToString ("sleep")) {
				return true;
			}
			
			// Prevent sleeping in Mummy/Daddy cot
			if (subject.Object.Name.IsEqualToString("cot")) {
				if (Object.Object.PersonType.IsEqualToString("mummy") || Object.Object.PersonType.IsEqualToString("daddy")) {
					return true;
				}
			}
			
			// Set all Subviews back to visible
			foreach (var subview in Object.Subviews) {
				subview.Alpha = 1;
			}
			
			var drop = false;
			foreach (var subview in new List<DHView>(Object.Subviews)) { // Need copy to dodge modification during enumeration
				if (subview is ObjectView && !((ObjectView)subview).Object.IsType("bandage")) { // If it's holding anything... put it on the floor at own Z/Y (sleep nudges it up during render only)
					// Keep ZPositions where they are
					Object.Drop((ObjectView)subview);
					((ObjectView)subview).Object.PlaceAt(new CCPoint(subview.Center.X, Object.Center.Y));

					((ObjectView)subview).UpdatePosition();
					((ObjectView)subview).UpdateImage();
					
					subview.Layer.ZPosition = (int)(((ObjectView)subview).Object.Z * 200 + ((ObjectView)subview).Object.Value("znudge"));
					drop = true;
				}
			}
			if (drop) {
				Object.Object.Updated();
				Object.Object.NeedsFetcherUpdate = true; // Seems to work, need to notify people, for property sync
				FetcherView.SharedFetcherView.SetNeedsLayout();
			}
			
			Object.Object.Position_state = "sleep";
			Object.UpdateImage();
			
			// Cot snuggle
			if (subject.Object.Name.IsEqualToString("cot")) {
				Object.Object.Center = new CCPoint(subject.Center.X + 15, Object.Center.Y);
			}
			
			// Pet couch sleep z shift
			if (Object.Object.IsType("pet")) {
				Object.Object.ValueValue("zshift", subject.Object.Value("petsleepz"));
			}
			
			return true;
		}
		
		public static bool Petsleep(ObjectView Object, ObjectView subject)
		{
			// Lie pet down to sleep only
			if (!Object.Object.IsType("pet")) {
				return true; // True prevents dropping object if it's not a pet
			}
			
			if (Object.Object.Position_state.IsEqualToString ("sleep")) {
				return true;
			}
			
			Object.Object.Position_state = "sleep";
			Object.UpdateImage();
			
			// Cot snuggle
			if (subject.Object.Name.IsEqualToString("cot")) {
				Object.Object.Center = new CCPoint(subject.Center.X + 15, Object.Center.Y);
			}
			return true;
		}
		
		public static bool Liedown(ObjectView Object, ObjectView subject)
		{
			// Must be boy or girl
			if (!Object.Object.Name.IsEqualToString("boy") && !Object.Object.Name.IsEqualToString("girl")) {
				return false;
			}
			
			if (Object.Object.Position_state.IsEqualToString ("sleep")) {
				return false;
			}
			
			Object.Object.Vector_x = 0; // Stop moving
			Object.Object.Position_state = "sleep";
			Object.UpdateImage();
			return true;
		}
		
		public static bool Wakeup(ObjectView Object, ObjectView subject)
		{
			// Wake up
			if (Object.Object.Position_state.Contains ("sleep")) {
				Object.Object.Position_state = "moving";
				Object.Object.Drop_position_state = ""; // Turn off any sleephovers, since they'll bug out
				Object.UpdateImage();
				
				
				// Set all Subviews back to visible
				foreach (var subview in Object.Subviews) {
					subview.Alpha = 1;
				}
			}
			return true;
		}
		
		public static bool Put_in_tube(ObjectView Object, ObjectView subject)
		{
			subject.Object.Position_state = "invert";
			subject.UpdateImage();
			Object.PlaySound(-1);
			return true;
		}
	}
}
