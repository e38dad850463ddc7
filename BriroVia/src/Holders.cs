/*
 * Static layout routines that arrange the views of objects resting in a holder. Each takes the
 * holder's ObjectView and walks either its Subviews or the DHObjects returned by GetObjectsOn for
 * one holder key, then writes centers, scales, rotations, z positions, visibility, touch flags and
 * image states. Some routines set the model center (DHObject.Center) and copy it to the view,
 * while others set the model center and then call UpdatePosition. The stack routines share one
 * pattern: copy the list, drop Moving objects, hide or tuck the first entry, offset the rest by
 * index and leave the last one touchable. Several routines only forward to another, such as Food2
 * to Food1, Toaster2 to Toaster, Bagshadow to Baghook and Protopizza to Pizzapeel.
 */
using System;
using System.Collections.Generic;
using CocosSharp;
using Claunia.PropertyList;
using ExtensionMethods;

namespace BriroVia
{
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	public class Holders
	{
		/// <summary>
		/// Stacks the objects on the "cone" key upward from y 2 at x 13. Each object's height step
		/// depends on its eaten state, so later objects sit on top of the ones before.
		/// </summary>
		public static void Cone(ObjectView cone)
		{
			DHObject holder = cone.Object;
			NSArray array = (NSArray)holder.GetObjectsOn("cone");
			int i;
			// Running height used so far; it is read for the current object before being
			// increased, so each position depends only on the objects before it.
			int y = 0;
			for( i=0 ; i<array.Count ; i ++ ) {
				DHObject o = (DHObject)array[i];
				ObjectView view = cone.FindObjectView(o);
				
				// With states eaten3, eaten2 and then any other state, centers come out at y 2, -3
				// and -11, and y ends at 26.
				o.Center = new CCPoint(13, 2-y);
				if( o.State.IsEqualToString("eaten3") ) {
					y+=5;
				}
				else if( o.State.IsEqualToString("eaten2") ) {
					y+=8;
				}
				else {
					y+=13;
				}
				
				view.Center = o.Center;
				// Z rises with index, and BringSubviewToFront is called on each view in turn, so
				// the last object is both highest in z and frontmost among its siblings.
				view.Layer.ZPosition = i*10;
				view.Superview.BringSubviewToFront( view );
			}
		}
		
		/// <summary>
		/// Halves the scale of every held view. Views whose object state is "proto" are also hidden
		/// and made untouchable, but they stay in the view tree.
		/// </summary>
		public static void Gumball(ObjectView holder)
		{			
			// The foreach casts each entry to ObjectView, and the null check skips only null
			// entries.
			foreach (ObjectView c in holder.Subviews) {
				if( c!=null ) {
					if( c.Object.State.IsEqualToString("proto") ) {
						c.Hidden = true;
						c.UserInteractionEnabled = false;
					}
					c.Scale = 0.5f;
				}
			}
		}
		
		/// <summary>
		/// Parks each held view that is not being moved at (30, 36) and marks it "invisible" before
		/// redrawing. A Moving view keeps its current position.
		/// </summary>
		public static void Toiletroll(ObjectView holder)
		{			
			foreach (ObjectView c in holder.Subviews) {
				if( c!=null && !c.Object.Moving ) {
					c.Center = new CCPoint( 30, 36 );
					// Mirrors the view center into the model so that later position updates agree
					// with the view.
					c.Object.Center = c.Center;
					c.Object.Position_state = "invisible";
					c.UpdateImage();
				}
			}
		}
		
		/// <summary>
		/// Lays out the non-moving objects on the "coneholder" key as a vertical stack. Only the
		/// last laid-out entry ends up touchable.
		/// </summary>
		public static void Coneholder(ObjectView coneholder)
		{
			DHObject holder = coneholder.Object;
			// Moving objects are removed from a copy while the foreach walks the original list, so
			// the list being enumerated is never modified.
			NSArray array = ((NSArray)holder.GetObjectsOn("coneholder")).Copy();
			foreach( DHObject o in (NSArray)holder.GetObjectsOn("coneholder") ) {
				if( o.Moving ) {
					array.Remove( o );
				}
			}
			if( array.Count==0 ) {
				return;
			}
			
			ObjectView view = null;
			
			// When the holder's "conestack" flag is set, top is false: the first entry is hidden
			// and marked stacked, and layout starts at index 1.
			bool top = ! holder.Bool("conestack");
			
			if( !top ) {
				DHObject o = (DHObject)array[0];
				view = coneholder.FindObjectView(o);
				view.Hidden = true;
				o.State = "stacked";
				view.UserInteractionEnabled = false;
			}
			
			for( int i= top?0:1 ; i<array.Count ; i++ ) {
				DHObject o = (DHObject)array[i];
				view = coneholder.FindObjectView(o);
				// y is 20 - 7i, with 7 more subtracted when top is true. Without conestack, index
				// 0 sits at 13 and index 1 at 6. With it, index 1 sits at 13 and index 2 at 6.
				o.Center = new CCPoint( 14, i*-7+20 - (top?7:0) );
				
				// A single visible entry (two entries when the first is hidden) goes through
				// UpdatePosition; larger stacks have the view snapped straight to the model
				// center.
				if( array.Count>(top?1:2) ) {
					view.Center = o.Center;
				}
				else {
					view.UpdatePosition();
				}
				// Z falls as the index grows. Because SendSubviewToBack runs on each view in
				// order, later entries also end up further back in sibling order.
				view.Layer.ZPosition = 200 - i*10;
				view.UserInteractionEnabled = false;
				o.State = "stacked";
				view.UpdateImage();
				view.Hidden = false;
				view.Superview.SendSubviewToBack( view );
			}
			// view holds the last entry processed, which becomes the only touchable one and has
			// its "stacked" state cleared. With conestack set and a single entry, this is the
			// hidden first object.
			if( view!=null ) {
				view.UserInteractionEnabled = true;
				view.Object.State = "";
				view.UpdateImage();
			}
		}
		
		/// <summary>
		/// Stacks the non-moving objects on the "traystack" key downward from x 50, using each
		/// object's "trayheight" value as the step.
		/// </summary>
		public static void Traystack(ObjectView trayholder)
		{
			DHObject holder = trayholder.Object;
			// Copy-then-filter, as in Coneholder, so removal never touches the list being
			// enumerated.
			NSArray array = ((NSArray)holder.GetObjectsOn("traystack")).Copy();
			foreach( DHObject o in (NSArray)holder.GetObjectsOn("traystack") ) {
				if( o.Moving ) {
					array.Remove( o );
				}
			}
			if( array.Count==0 ) {
				return;
			}
			
			ObjectView view = null;
			int i;
			for( i=0 ; i<array.Count ; i++ ) {
				DHObject o = (DHObject)array[i];
				view = trayholder.FindObjectView(o);
				int heigh = (int)o.Value("trayheight");
				// A trayheight of zero falls back to a step of 7.
				if( heigh==0 ) { heigh = 7; }
				// y is -(i+1)*heigh, so with the default step of 7 the entries sit at -7, -14 and
				// -21.
				o.Center = new CCPoint( 50, i*-heigh-heigh );
				// The first entry is laid out but hidden; only the entries above it are visible.
				view.Hidden = i==0;
				view.UpdatePosition();
				view.Layer.ZPosition = i*10;
				view.UserInteractionEnabled = false;
				o.State = "lefter";
				view.UpdateImage();
				view.Superview.SendSubviewToBack( view );
			}
			// After the loop i equals the entry count. The last view becomes touchable only when
			// there are at least two entries, so a lone entry stays hidden and untouchable.
			if( i>1 ) {
				view.UserInteractionEnabled = true;
			}
		}
		
		/// <summary>
		/// Stacks the non-moving objects on the "platestack" key every 4 units downward. Index 0 is
		/// hidden, and the last entry is the only one left touchable.
		/// </summary>
		public static void Platestack(ObjectView trayholder)
		{
			DHObject holder = trayholder.Object;
			NSArray array = ((NSArray)holder.GetObjectsOn("platestack")).Copy();
			foreach( DHObject o in (NSArray)holder.GetObjectsOn("platestack") ) {
				if( o.Moving ) {
					array.Remove( o );
				}
			}
			if( array.Count==0 ) {
				return;
			}
			
			ObjectView view = null;
			int i;
			for( i=0 ; i<array.Count ; i++ ) {
				DHObject o = array[i] as DHObject;
				view = trayholder.FindObjectView(o);
				o.State = "instack";
				view.UserInteractionEnabled = false;
				if( i==0 ) {
					view.Hidden = true;
				}
				else {
					view.Hidden = false;
					// A new center, with a random x offset added to 28, is chosen only when y is
					// not already -4i. An entry already in its slot keeps its x across repeated
					// layouts.
					if( o.Center.Y!=i*-4 ) {
						o.Center = new CCPoint( 28 + Utils.arc4random()%3, i*-4 );
					}
					// Only the last entry goes through UpdatePosition; the others are snapped to
					// the model center directly.
					if( i==array.Count-1 ) {
						view.UpdatePosition();
					}
					else {
						view.Center = o.Center;
					}
					view.Layer.ZPosition = i*10;
					view.Superview.SendSubviewToBack( view );
				}
			}
			// Same rule as Traystack: the last view is enabled only when the stack has two or more
			// entries.
			if( i>1 ) {
				view.UserInteractionEnabled = true;
			}
		}
		
		//cups
		public static void Cupstack(ObjectView cupholder)
		{
			DHObject holder = cupholder.Object;
			NSArray array = ((NSArray)holder.GetObjectsOn("cupstack")).Copy();
			foreach( DHObject o in (NSArray)holder.GetObjectsOn("cupstack") ) {
				if( o.Moving ) {
					array.Remove( o );
				}
			}
			if( array.Count==0 ) {
				return;
			}
			
			ObjectView view = null;
			int i;
			for( i=0 ; i<array.Count ; i++ ) {
				DHObject o = (DHObject)array[i];
				view = cupholder.FindObjectView(o);
				view.UserInteractionEnabled = false;
				if( i==0 ) {
					view.Hidden = true;
				}
				else {
					view.Hidden = false;
					// Unlike Platestack, the center is rewritten on every call, so index 1 always
					// lands at -4 and index 2 at -8.
					o.Center = new CCPoint( 28, i*-4 );
					view.UpdatePosition();
					view.Layer.ZPosition = i*10;
					view.Superview.SendSubviewToBack( view );
					view.Rotation = 180;
				}
			}
			if( i>1 ) {
				view.UserInteractionEnabled = true;
			}
		}
		
		/// <summary>
		/// Scatters the non-moving objects on the "forkstack" key near the top-middle of the holder
		/// with random offsets and tilts. The offsets are drawn again on every call.
		/// </summary>
		public static void Forkstack(ObjectView cupholder)
		{
			DHObject holder = cupholder.Object;
			NSArray array = ((NSArray)holder.GetObjectsOn("forkstack")).Copy();
			foreach( DHObject o in (NSArray)holder.GetObjectsOn("forkstack") ) {
				if( o.Moving ) {
					array.Remove( o );
				}
			}
			if( array.Count==0 ) {
				return;
			}
			
			ObjectView view = null;
			for( int i=0 ; i<array.Count ; i++ ) {
				DHObject o = (DHObject)array[i];
				view = cupholder.FindObjectView(o);
				// x is half the holder width plus Utils.arc4random()%5-2, and y is 25 minus
				// Utils.arc4random()%7.
				o.Center = new CCPoint( cupholder.Object.Width/2 + Utils.arc4random()%5-2, 25 - Utils.arc4random()%7 );
				// The anchor is moved to 0.8 of the view's height, so the random rotation below
				// pivots around that point.
				view.Layer.AnchorPoint = new CCPoint(0.5f, 0.8f);
				view.UpdatePosition();
				// Every entry after the first is touchable, and the first is hidden. Unlike the
				// other stacks, more than one fork here can be picked up.
				view.UserInteractionEnabled = i>0;
				view.Hidden = i==0;
				view.Layer.ZPosition = i*10;
				view.Rotation = Utils.arc4random()%30-15;
			}
		}
			
		/// <summary>
		/// Lines up the non-moving objects on the "cupholder" key, skipping index 0, in a column at
		/// x 12.
		/// </summary>
		public static void Cupholder(ObjectView cone)
		{
			DHObject holder = cone.Object;
			NSArray array = (NSArray)holder.GetObjectsOn("cupholder");
			
			// With fewer than two objects there is nothing past index 0, so nothing is changed.
			if( array.Count<2 ) {
				return;
			}
			
			int i;
			// y counts only placed objects, so a moving entry leaves no gap. Placed objects sit at
			// y 5, 10 and 15 with z 210, 220 and 230.
			int y = 1;
			ObjectView view = null;
			for( i=1 ; i<array.Count ; i ++ ) {
				DHObject o = (DHObject)array[i];
				if( !o.Moving ) {
					view = cone.FindObjectView(o);
					
					o.Center = new CCPoint(12, y*5);
	
					view.Center = o.Center;
					view.Layer.ZPosition = 200 + y*10;
					view.UserInteractionEnabled = false;
					view.Hidden = i==0;
					
					y++;
				}
			}
			// Only the last placed view is re-enabled. If every entry past index 0 is moving, view
			// stays null and nothing is enabled.
			if( view!=null ) {
				view.UserInteractionEnabled = true;
			}
		}
		
		/// <summary>
		/// Sets each held view's z from its object's center y plus half its height. A 20-high
		/// object centered at y 50 gets z 60.
		/// </summary>
		public static void Conveyer(ObjectView trolley)
		{			
			foreach (ObjectView c in trolley.Subviews) {
				if( c!=null ) {
					c.Layer.ZPosition = (int)(c.Object.Center.Y + c.Object.Height/2);
				}
			}
		}
		
		/// <summary>
		/// Places the views whose objects are in the holder's "bucket" list at one shared point and
		/// fans them out with alternating z and increasing tilt.
		/// </summary>
		public static void Bucket(ObjectView bucket)
		{
			float off  = -19;
			
			foreach (ObjectView c in bucket.Subviews) {
				// Subviews not in the "bucket" holding list are left untouched.
				if( c!=null && ((NSArray)bucket.Object.Holding.ObjectForKey("bucket")).Contains(c.Object) ) {
					c.Object.Center = new CCPoint( bucket.Object.Width/2 + 3, 0 ); 
					// off starts at -19 and grows by 20 per matching view. The first view gets z 0
					// and tilt -19, the second z 10 and tilt 1, and the third z 0 and tilt 21.
					if( off==1) {
						c.Layer.ZPosition = 10;
					}
					else {
						c.Layer.ZPosition = 0;
					}
					// The tilt is applied only to views that are not already rotated, so a second
					// call keeps the first tilt.
					if( c.Rotation==0 ) {
						c.Rotation = off;
					}
					off += 20;
				}
			}
		}

		/// <summary>
		/// Pins the views held under "cribholder" at (84, 23) with a slight scale-down and a
		/// 10-degree tilt.
		/// </summary>
		public static void Cribholder(ObjectView crib )
		{			
			foreach (ObjectView c in crib.Subviews) {
				if( c!=null && ((NSArray)crib.Object.Holding.ObjectForKey("cribholder")).Contains(c.Object) ) {
					c.Center = new CCPoint(84, 23); 
					c.Object.Center = c.Center;
					c.Scale = 0.8f;
					c.Rotation = 10;
					c.Layer.ZPosition = 1;
				}
			}
		}
		
		/// <summary>
		/// Same as Cribholder for "cribshelf", placing views higher at (84, 110) with a 5-degree
		/// tilt.
		/// </summary>
		public static void Cribshelf(ObjectView crib )
		{			
			foreach (ObjectView c in crib.Subviews) {
				if( c!=null && ((NSArray)crib.Object.Holding.ObjectForKey("cribshelf")).Contains(c.Object) ) {
					c.Center = new CCPoint(84, 110); 
					c.Object.Center = c.Center;
					c.Scale = 0.97f;
					c.Layer.ZPosition = 1;
					c.Rotation = 5;
				}
			}
		}
		
		/// <summary>
		/// Seats items dropped on a flat surface. Each item not yet in a "locker" or "sit..." state
		/// is scaled, rested near the surface's height edge, kept inside the surface's width,
		/// adjusted for wheelchairs and persons, and has its x stored in "fbx".
		/// </summary>
		public static void Flatbed (ObjectView surface)
		{
			// The surface's superview is cast to the room ObjectView, whose "left" flag decides
			// the seating side and how fbx is measured.
			ObjectView roomview = (ObjectView)surface.Superview;
			float w = surface.Object.Width;
			bool left = roomview.Object.Bool("left");
			
			foreach (ObjectView item in surface.Subviews) {
				// Items already in "locker" or a "sit..." state are skipped, so repeated calls
				// leave placed items where they are.
				if (item != null ) 
				if( !item.Object.Position_state.IsEqualToString( "locker" )
					&& !item.Object.Position_state.StartsWith( "sit" ) ) {
					item.Object.Position_state = "locker";
					item.UpdateImage ();
					item.Scale = 0.85f;
					// y is the surface height minus half the item's frame height, plus the item's
					// "yoffset", minus 10.
					item.Object.Center = new CCPoint (item.Object.Center.X, surface.Object.Height - item.Frame.Size.Height/2 + item.Object.Value ("yoffset") - 10f);
				
					if( item.Object.IsType("person") ) {
						// Persons are switched to a sitting image on the room's side and their
						// "scale" value is reset to 1.
						item.Object.Position_state = left ? "sitting-left" : "sitting-right";
						item.UpdateImage();
						item.Object.ValueValue("scale", 1);
					}
					
					// Converts the item center into surface coordinates so it can be compared with
					// the surface width for clamping.
					var p = surface.ConvertPointFromView (item.Center, item.Superview);
					if (p.X - item.Frame.Size.Width / 2 < 0) {
						item.Object.Center = new CCPoint (item.Frame.Size.Width / 2, item.Object.Center.Y);
					}
					// Both clamp tests use p from before either clamp. If an item is wider than
					// the surface, this right clamp is the one that holds.
					if (p.X + item.Frame.Size.Width / 2 > surface.Object.Width) {
						item.Object.Center = new CCPoint (surface.Object.Width - item.Frame.Size.Width / 2, item.Object.Center.Y);
					}
					
					// Wheelchairs move 40 lower and take state "left" or "". Persons shift by half
					// their height minus their "bottomy" value.
					if( item.Object.IsType("wheelchair") ) {
						item.Object.Center = new CCPoint(item.Object.Center.X, item.Object.Center.Y + 40 );
						item.Object.State = left ? "left" : "";
					}
					else if( item.Object.IsType("person") ) {
						item.Object.Center = new CCPoint(item.Object.Center.X, item.Object.Center.Y + item.Object.Height/2 - item.Object.Value("bottomy"));
					}
					item.UpdatePosition ();
					
					// On a left-facing room, fbx is measured from the right edge. With a width of
					// 300 and a center x of 80, fbx is 220.
					if( left ) {
						item.Object.ValueValue("fbx", w - item.Object.Center.X);
					}
					else {
						item.Object.ValueValue("fbx", item.Object.Center.X);
					}
					
				}
			}
		}
	
		/// <summary>
		/// Hides each view held under "stash" and moves both view and model to (3000, 3000).
		/// </summary>
		public static void Stash(ObjectView bucket)
		{
			foreach (ObjectView c in bucket.Subviews) {
				if( c!=null && ((NSArray)bucket.Object.Holding.ObjectForKey("stash")).Contains(c.Object) ) {
					c.Hidden = true;
					c.Center = new CCPoint(3000,3000);
					c.Object.Center = c.Center;
				}
			}
		}
		
		/// <summary>
		/// Uses the same layout as Baghook; the passed view's "baghook" list decides what is shown.
		/// </summary>
		public static void Bagshadow(ObjectView tray)
		{
			Baghook( tray );
		}
		
		/// <summary>
		/// Hangs every held view at (9, 47) at 0.9 scale. The view named "bag shadow" is drawn
		/// under the others and fades in or out depending on whether anything is on "baghook".
		/// </summary>
		public static void Baghook(ObjectView hook)
		{
			var array = (NSArray)hook.Object.GetObjectsOn("baghook");
			bool holding = array.Count>0;
			bool briefcase = false;
			// Only the first object on "baghook" decides whether the shadow uses its "briefcase"
			// image.
			if( holding && ((DHObject)array[0]).IsType("briefcase") ) {
				briefcase = true;
			}
			foreach (ObjectView c in hook.Subviews) {
				if( c!=null ) {
					c.Scale = 0.9f;
					c.Object.Center = new CCPoint(9, 47);
					c.UpdatePosition ();
					
					if( c.Object.Name.IsEqualToString("bag shadow") ) {
						c.Layer.ZPosition = 0;
						if( holding ) {
							c.Object.Position_state = briefcase ? "briefcase" : "";
							c.UpdateImage();
							// The shadow fades in over 0.5 seconds when something is held and out
							// over 0.1 seconds when nothing is.
							DHView.Animate(0.5, () => {
								c.Alpha = 1;
							});
						}
						else {
							DHView.Animate(0.1, () => {
								c.Alpha = 0;
							});
						}
					}
					else {
						// Views other than the shadow get z 1, above the shadow's z 0.
						c.Layer.ZPosition = 1;
					}
				}
			}
		}
		
		/// <summary>
		/// Hangs each held view centered on the hook, with its top at the hook's vertical middle: y
		/// is half the child height plus half the hook height.
		/// </summary>
		public static void Hook(ObjectView hook)
		{
			foreach (ObjectView c in hook.Subviews) {
				if( c!=null ) {
					c.Object.Center = new CCPoint(hook.Object.Width/2, c.Object.Height/2 + hook.Object.Height/2);
					c.UpdatePosition ();
					// School bags get z 10; everything else gets z 1.
					if( c.Object.IsType("school bag") ) {
						c.Layer.ZPosition = 10;
					}
					else {
						c.Layer.ZPosition = 1;
					}
				}
			}
		}
		
		/// <summary>
		/// Sets each held view to its "inbox" image and stacks them 3 units apart, at y 35, 32, 29
		/// and so on.
		/// </summary>
		public static void Inbox(ObjectView inbox)
		{
			int i =0;
			foreach (ObjectView c in inbox.Subviews) {
				if( c!=null ) {
					c.Object.Position_state = "inbox";
					c.UpdateImage();
					
					c.Object.Center = new CCPoint(38, 35-i);
					c.UpdatePosition();
					i += 3;
				}
			}
		}
		
		/// <summary>
		/// Shows each held view in its "docked" image at the fixed point (15, -11).
		/// </summary>
		public static void Phonedock(ObjectView dock)
		{
			foreach (ObjectView c in dock.Subviews) {
				if( c!=null ) {
					c.Object.Position_state = "docked";
					c.UpdateImage();
					
					c.Object.Center = new CCPoint(15, -11);
					c.UpdatePosition();
				}
			}
		}
		
		/// <summary>
		/// Puts each held view at the fixed point (52, 55).
		/// </summary>
		public static void Coffeepot(ObjectView dock)
		{
			foreach (ObjectView c in dock.Subviews) {
				if( c!=null ) {
					c.Object.Center = new CCPoint(52, 55);
					c.UpdatePosition();
				}
			}
		}
		
		/// <summary>
		/// Raises the object on "head" to z 100, then runs the hand routines so both hands get z
		/// 1000, above the head.
		/// </summary>
		public static void Head(ObjectView person)
		{
			DHObject o = person.Object.GetObjectOn("head");
			// With nothing on "head" the method returns before the hand routines run, so hands are
			// not reordered by this call.
			if( o==null ) { return; }
			ObjectView head = person.FindObjectView(o);
			
			head.Layer.ZPosition = 100;
			
			Lefthand( person );
			Righthand( person );
		}
		
		/// <summary>
		/// Puts the object on "lefthand", if any, at z 1000.
		/// </summary>
		public static void Lefthand(ObjectView person)
		{
			DHObject o = person.Object.GetObjectOn("lefthand");
			if( o==null ) { return; }
			ObjectView lefthand = person.FindObjectView(o);
			
			lefthand.Layer.ZPosition = 1000;
		}
		
		/// <summary>
		/// Puts the object on "righthand", if any, at z 1000.
		/// </summary>
		public static void Righthand(ObjectView person)
		{
			DHObject o = person.Object.GetObjectOn("righthand");
			if( o==null ) { return; }
			ObjectView righthand = person.FindObjectView(o);
			
			righthand.Layer.ZPosition = 1000;
		}
		
		/// <summary>
		/// Centers each held view horizontally and rests it near the bottom of the dock, then hides
		/// its object and records a "scale" value of 0.8.
		/// </summary>
		public static void Vend(ObjectView dock)
		{
			foreach (ObjectView c in dock.Subviews) {
				if( c!=null ) {
					
					// y is the dock height minus 0.4 of the child height, which is half of the 0.8
					// scale. A dock 100 high holding a 50-high child gives 80.
					c.Object.Center = new CCPoint(dock.Object.Width/2, dock.Object.Height - c.Object.Height/2*0.8f);
					c.UpdatePosition();
					c.Object.Hidden = true;
					c.Object.ValueValue("scale", 0.8f);
				}
			}
		}
		
		/// <summary>
		/// Turns every held view by 90 degrees.
		/// </summary>
		public static void Vendbucket(ObjectView dock)
		{
			foreach (ObjectView c in dock.Subviews) {
				if( c!=null ) {
					c.Rotation = 90;
				}
			}
		}
		
		/// <summary>
		/// Shows each held view in its "onwall" image, centered horizontally with its top edge at y
		/// 0, at 0.9 scale.
		/// </summary>
		public static void Fileholder(ObjectView dock)
		{
			foreach (ObjectView c in dock.Subviews) {
				if( c!=null ) {
					c.Object.Position_state = "onwall";
					c.UpdateImage();
					c.Object.Center = new CCPoint(dock.Object.Width/2, c.Object.Height/2 + 0);
					c.Scale = .9f;
					c.UpdatePosition();
				}
			}
		}
		
		/// <summary>
		/// Moves only "patient file" views to y 35 and keeps their x.
		/// </summary>
		public static void Fileonbed(ObjectView dock)
		{
			foreach (ObjectView c in dock.Subviews) {
				if( c!=null && c.Object.IsType("patient file") ) {
					c.Object.Center = new CCPoint(c.Object.Center.X, 35);
					c.UpdatePosition();
				}
			}
		}
		
		/// <summary>
		/// Centers each held view with a random positive nudge of up to 19 on x and 11 on y.
		/// </summary>
		public static void Carbags(ObjectView dock)
		{					
			foreach (ObjectView c in dock.Subviews) {
				if( c!=null ) {
					c.Object.Center = new CCPoint(dock.Object.Width/2 + Utils.arc4random()%20, dock.Object.Height/2 + Utils.arc4random()%12);
					c.UpdatePosition();
				}
			}
		}
		
		/// <summary>
		/// Centers each held view in the dock.
		/// </summary>
		public static void Default(ObjectView dock)
		{					
			foreach (ObjectView c in dock.Subviews) {
				if( c!=null ) {
					c.Object.Center = new CCPoint(dock.Object.Width/2, dock.Object.Height/2);
					c.UpdatePosition();
				}
			}
		}

		/// <summary>
		/// Centers each held view horizontally with its edge flush against the dock height.
		/// </summary>
		public static void Defaultbase(ObjectView dock)
		{					
			foreach (ObjectView c in dock.Subviews) {
				if( c!=null ) {
					c.Object.Center = new CCPoint(dock.Object.Width/2, dock.Object.Height-c.Object.Height/2);
					c.UpdatePosition();
				}
			}
		}
		
		/// <summary>
		/// Same as Defaultbase but 4 units further in.
		/// </summary>
		public static void Onsaucer(ObjectView dock)
		{					
			foreach (ObjectView c in dock.Subviews) {
				if( c!=null ) {
					c.Object.Center = new CCPoint(dock.Object.Width/2, dock.Object.Height-c.Object.Height/2-4);
					c.UpdatePosition();
				}
			}
		}
		
		/// <summary>
		/// Centers each held view and sets its z to -100 so it draws behind its siblings.
		/// </summary>
		public static void Defaultbehind(ObjectView dock)
		{					
			foreach (ObjectView c in dock.Subviews) {
				if( c!=null ) {
					c.Object.Center = new CCPoint(dock.Object.Width/2, dock.Object.Height/2);
					c.UpdatePosition();
					c.Layer.ZPosition = -100;
				}
			}
		}
		
		/// <summary>
		/// Centers each held view horizontally at y 5.
		/// </summary>
		public static void Helium(ObjectView dock)
		{					
			foreach (ObjectView c in dock.Subviews) {
				if( c!=null ) {
					c.Object.Center = new CCPoint(dock.Object.Width/2, 5);
					c.UpdatePosition();
				}
			}
		}
		
		/// <summary>
		/// Moves each held view to the dock origin and gives it the "docked" state image.
		/// </summary>
		public static void Pump_holder(ObjectView dock)
		{					
			foreach (ObjectView c in dock.Subviews) {
				if( c!=null ) {
					c.Object.Center = new CCPoint(0, 0);
					c.UpdatePosition();
					c.Object.State = "docked";
					c.UpdateImage();
				}
			}
		}
		
		/// <summary>
		/// Sets each held view's model center to (18, 23) and its "onhook" image, then copies the
		/// center to the view directly instead of calling UpdatePosition.
		/// </summary>
		public static void Phone_holder(ObjectView dock)
		{					
			foreach (ObjectView c in dock.Subviews) {
				if( c!=null ) {
					c.Object.Center = new CCPoint(18, 23);
					c.Object.Position_state = "onhook";
					c.UpdateImage();
					c.Center = c.Object.Center;
				}
			}
		}
		
		/// <summary>
		/// Same as Phone_holder, at (25, 50).
		/// </summary>
		public static void Payphone(ObjectView dock)
		{					
			foreach (ObjectView c in dock.Subviews) {
				if( c!=null ) {
					c.Object.Center = new CCPoint(25, 50);
					c.Object.Position_state = "onhook";
					c.UpdateImage();
					c.Center = c.Object.Center;
				}
			}
		}

		
		/// <summary>
		/// Places each held view at (-12, 18), left of the dock's origin.
		/// </summary>
		public static void Fuel_tank(ObjectView dock)
		{					
			foreach (ObjectView c in dock.Subviews) {
				if( c!=null ) {
					c.Object.Center = new CCPoint(-12, 18);
					c.UpdatePosition();
				}
			}
		}
		
		/// <summary>
		/// Places each held view at (10, 35).
		/// </summary>
		public static void Stethoscope_holder(ObjectView dock)
		{					
			foreach (ObjectView c in dock.Subviews) {
				if( c!=null ) {
					c.Object.Center = new CCPoint(10, 35);
					c.UpdatePosition();
				}
			}
		}
		
		/// <summary>
		/// Lays a person on a bed, with height by person type and a horizontal shift for beds
		/// flagged "right" plus the bed's "bedoffset" value.
		/// </summary>
		public static void Hospitalbed(ObjectView bed)
		{					
			foreach (ObjectView c in bed.Subviews) {
				if( c!=null ) {
					
					int y = 70;
					int burnoffsetx = 0;
					// For a bed 200 wide and 100 high, flagged right, with a bedoffset of 4,
					// holding a boy: x is 100+16-30 = 86 and y is 50+40-10 = 80.
					if( bed.Object.Bool("right") ) {
						burnoffsetx = -26;
					}
					burnoffsetx -= (int)bed.Object.Value("bedoffset");
					// y defaults to 70 and becomes 15 for a baby or 40 for a boy or girl.
					if( c.Object.PersonType.IsEqualToString("baby") ) {
						y = 15;
					}
					if( c.Object.PersonType.IsEqualToString("boy") ) {
						y = 40;
					}
					if( c.Object.PersonType.IsEqualToString("girl") ) {
						y = 40;
					}
					c.Object.Center = new CCPoint(bed.Object.Width/2+16 + burnoffsetx, bed.Object.Height/2+y-10);
					c.Scale = 0.8f;
					c.UpdatePosition();
				}
			}
		}
		
		/// <summary>
		/// Same as Hospitalbed without side or bedoffset shifts, with x 6 right of center and scale
		/// 0.9.
		/// </summary>
		public static void Hospitalroombed(ObjectView bed)
		{					
			foreach (ObjectView c in bed.Subviews) {
				if( c!=null ) {
					
					int y = 70;
					int burnoffsetx = 0;
					if( c.Object.PersonType.IsEqualToString("baby") ) {
						y = 15;
					}
					if( c.Object.PersonType.IsEqualToString("boy") ) {
						y = 40;
					}
					if( c.Object.PersonType.IsEqualToString("girl") ) {
						y = 40;
					}
					c.Object.Center = new CCPoint(bed.Object.Width/2+6 + burnoffsetx, bed.Object.Height/2+y-10);
					c.Scale = 0.9f;
					c.UpdatePosition();
				}
			}
		}
		
		/// <summary>
		/// Moves each held view to (0, 20) and gives it the "inmixer" image.
		/// </summary>
		public static void Mixerbowl(ObjectView dock)
		{					
			foreach (ObjectView c in dock.Subviews) {
				if( c!=null ) {
					c.Object.Center = new CCPoint(0, 20);
					c.UpdatePosition();
					c.Object.Position_state = "inmixer";
					c.UpdateImage();
				}
			}
		}
		
		/// <summary>
		/// Places each held view at (10, 35), as Stethoscope_holder does.
		/// </summary>
		public static void Otoscope_holder(ObjectView dock)
		{					
			foreach (ObjectView c in dock.Subviews) {
				if( c!=null ) {
					c.Object.Center = new CCPoint(10, 35);
					c.UpdatePosition();
				}
			}
		}

		/// <summary>
		/// Moves every held view and its model center to (0, -500), away from the visible area of
		/// the holder.
		/// </summary>
		public static void Stethoscope_cable(ObjectView stethoscope)
		{					
			foreach (ObjectView c in stethoscope.Subviews) {
				if( c!=null ) {
					c.Object.Center = new CCPoint(0,-500);
					c.Center = c.Object.Center;	
				}
			}
		}
		
		/// <summary>
		/// Switches a head-held stethoscope to its "held_head_mummy" image when the holder's person
		/// type is mummy. Because of the &amp;&amp; short-circuit, held_by is read only in the
		/// "held_head" state.
		/// </summary>
		public static void Stethoscope(ObjectView stethoscope)
		{					
			if( stethoscope.Object.Position_state.IsEqualToString("held_head") && stethoscope.Object.held_by.PersonType.IsEqualToString("mummy") ) {
				stethoscope.Object.Position_state = "held_head_mummy";
				stethoscope.UpdateImage();
			}
		}
		
		/// <summary>
		/// Drops items into a drawer. The scale eases to 0.8 over 0.1 seconds, y is half the frame
		/// height plus a small random amount, and x is clamped inside the drawer with a 15-unit
		/// margin on the right.
		/// </summary>
		public static void Principaldrawer (ObjectView surface)
		{
			foreach (ObjectView item in surface.Subviews) {
				if (item != null ) {
					
					DHView.Animate (0.100, () => {
						item.Scale = 0.8f;
					});
					// The clamp tests below use the item center converted into drawer coordinates,
					// as in Flatbed.
					item.Object.Center = new CCPoint( item.Object.Center.X, item.Frame.size.Height/2 + Utils.arc4random()%5);
					var p = surface.ConvertPointFromView (item.Center, item.Superview);
					if (p.X - item.Frame.size.Width / 2 < 0) {
						item.Object.Center = new CCPoint (item.Frame.size.Width / 2, item.Object.Center.Y);
					}
					if (p.X + item.Frame.size.Width / 2 > surface.Object.Width-15) {
						item.Object.Center = new CCPoint (surface.Object.Width-15-item.Frame.size.Width/2, item.Object.Center.Y);
					}
					item.UpdatePosition();
					item.Layer.ZPosition = 1;
				}
				else {
					item.Layer.ZPosition = 100;
				}
			}
		}
		
		/// <summary>
		/// Hangs each held view from the top-middle of the surface, flipped past upright by 190
		/// degrees minus a random amount below 20.
		/// </summary>
		public static void Umbrellas (ObjectView surface)
		{
			foreach (ObjectView item in surface.Subviews) {
				if (item != null ) {
					item.Center = new CCPoint(surface.Object.Width/2, 0);
					item.Object.Center = item.Center;
					item.Rotation = 190 - Utils.arc4random()%20;
				}
			}
		}
		
		/// <summary>
		/// Like Flatbed's first half, but it runs on every call. Each item gets the "locker" image
		/// and an animated 0.8 scale, and its y uses its object height times 0.8 plus "yoffset".
		/// </summary>
		public static void Lockersurface (ObjectView surface)
		{
			foreach (ObjectView item in surface.Subviews) {
				if (item != null ) {
					item.Object.Position_state = "locker";
					item.UpdateImage ();
					DHView.Animate (0.100, () => {
						item.Scale = 0.8f;
					});
					item.Object.Center = new CCPoint (item.Object.Center.X, surface.Object.Height - item.Object.Height*0.8f / 2 + item.Object.Value("yoffset"));
					var p = surface.ConvertPointFromView (item.Center, item.Superview);
					if (p.X - item.Frame.size.Width / 2 < 0) {
						item.Object.Center = new CCPoint (item.Frame.Size.Width / 2, item.Object.Center.Y);
					}
					if (p.X + item.Frame.Size.Width / 2 > surface.Object.Width) {
						item.Object.Center = new CCPoint (surface.Object.Width - item.Frame.Size.Width / 2, item.Object.Center.Y);
					}
					item.UpdatePosition ();
				}
			}
		}
		
		/// <summary>
		/// Removes views whose object has "seat" set to "right" and places every other object view
		/// at (150, 80). Non-object subviews are skipped by the type test.
		/// </summary>
		public static void Cabinseats(ObjectView cabin)
		{
			foreach (DHView item in cabin.Subviews) {
				if (item is ObjectView ) {
					var iv = item as ObjectView;
					if (iv.Object.String("seat").IsEqualToString("right")) {
						iv.RemoveFromSuperview();
					}
					else {
						iv.Object.Center = new CCPoint(150, 80);
					}
					// Runs for removed views too, syncing their view center to the model.
					iv.Center = iv.Object.Center;
				}
			}
		}
		
		/// <summary>
		/// Runs Bandage on each bandage-type object view held by the person.
		/// </summary>
		public static void Bandages (ObjectView person)
		{
			foreach (DHView item in person.Subviews) {
				if (item is ObjectView ) {
					if( ((ObjectView)item).Object.IsType("bandage") ) {
						Bandage(item as ObjectView);
					}
				}
			}
		}
		
		/// <summary>
		/// Places one bandage on the person holding it. Its image and hand-tuned center are chosen
		/// from its "bandageon" string (head, leftarm or rightarm), the holder's person type, the
		/// holder's "teenager" flag and the holder's position state.
		/// </summary>
		public static void Bandage (ObjectView bandage)
		{
			// The bandage is shown first; the branches below hide it again only for sleeping head
			// poses or arm poses with no matching state.
			bandage.Hidden = false;
			
			// A bandage that is not held keeps its current layout.
			if( ! bandage.Object.held ) {
				return;
			}
			// A bandage held by something other than a person loses its position state and is
			// redrawn plainly.
			if( ! bandage.Object.held_by.IsType("person")  ) {
				bandage.Object.Position_state = "";
				bandage.UpdateImage();
				return;
			}
			bandage.Scale = 1;
			bandage.Layer.ZPosition = 0;
			bandage.superview.SendSubviewToBack(bandage);
			
			// The old center and position state are saved so that the fetcher case can put the
			// model back after the view is moved.
			CCPoint oldcenter = bandage.Object.Center;
			string oldpos = bandage.Object.Position_state.Copy();
			bool forfetcherchange = bandage.ForFetcher;
			// The ForFetcher flag is turned off when the bandage has a wheelchair holder. When the
			// flag stays on, the standing pose is used for the view only.
			if( forfetcherchange && bandage.Object.GetHolderOfType("wheelchair")!=null ) {
				forfetcherchange = false;
			}
			DHObject holder = bandage.Object.held_by;
			if( bandage.Object.String("bandageon").IsEqualToString("head") ) {
				// The head bandage sits at the middle of the holder's "head" rectangle, 3 units
				// right and 30 down.
				bandage.Object.Center = new CCPoint(CGRect.GetMidX(holder.GetRectFor("head").CGRectValue())+3, CGRect.GetMidY(holder.GetRectFor("head").CGRectValue())+30);
				
				bandage.Object.Position_state = "onhead";
				bandage.Center = bandage.Object.Center;
				bandage.UpdateImage();
				if( holder.Position_state.IsEqualToString("sleep")
					|| holder.Position_state.IsEqualToString("sleephover") ) {
					bandage.Hidden = true;
				}
				
				return;
			}
			
			string persontype = holder.PersonType;
			// Teenagers get a 0.85 scale on arm bandages.
			if( holder.Bool("teenager") ) {
				bandage.Scale = 0.85f;
			}
			if( bandage.Object.String("bandageon").IsEqualToString("leftarm") ) {
				// The null check runs before the string comparisons. Null, empty, "moving" and
				// "held" states, or the fetcher case, all use the standing image.
				if( forfetcherchange || holder.Position_state==null || holder.Position_state.IsEqualToString("moving") || holder.Position_state.IsEqualToString("") || holder.Position_state.IsEqualToString("held") ) {
					// The image name is the person type plus a pose suffix, for example
					// "boy-arm-left-stand". Other person types get the image but keep their
					// previous center.
					bandage.Object.Position_state = persontype + "-arm-left-stand";
					bandage.UpdateImage();
					if( persontype.IsEqualToString("mummy") ) {
						bandage.Object.Center = new CCPoint(33, 119);
						if( holder.Bool("teenager") ) {
							bandage.Object.Center = new CCPoint(40, 146);
						}
					}
					else if( persontype.IsEqualToString("daddy") ) {
						bandage.Object.Center = new CCPoint(38, 129);
						if( holder.Bool("teenager") ) {
							bandage.Object.Center = new CCPoint(44, 146);
		            	}
		            }
		            else if( persontype.IsEqualToString("boy") ) {
		            	bandage.Object.Center = new CCPoint(34, 120);
		            }
		            else if( persontype.IsEqualToString("girl") ) {
		            	bandage.Object.Center = new CCPoint(33, 103);
		           	}
				}
				else if( holder.Position_state.IsEqualToString("sitting-left") ) {
					bandage.Object.Position_state = persontype + "-arm-left-sit";
					bandage.UpdateImage();
					if( persontype.IsEqualToString("mummy") ) {
						bandage.Object.Center = new CCPoint(52, 121);
						if( holder.Bool("teenager") ) {
							bandage.Object.Center = new CCPoint(59, 145);
						}
					}
					else if( persontype.IsEqualToString("daddy") ) {
		            	bandage.Object.Center = new CCPoint(49, 131);
						if( holder.Bool("teenager") ) {
		            		bandage.Object.Center = new CCPoint(54, 148);
		            	}
		            }
		            else if( persontype.IsEqualToString("boy") ) {
		            	bandage.Object.Center = new CCPoint(37, 117);
		            }
		            else if( persontype.IsEqualToString("girl") ) {
		            	bandage.Object.Center = new CCPoint(32, 107);
		           	}
				}
				else if( holder.Position_state.IsEqualToString("sitting-right") ) {
					// A left-arm bandage on a person sitting to the right uses the right-arm
					// sitting image mirrored with ScaleX -1, after any scale animation is
					// cancelled.
					bandage.Object.Position_state = persontype + "-arm-right-sit";
					bandage.UpdateImage();
					bandage.CancelScaleAnim();
					((CCNode)bandage).ScaleX = -1;
					if( persontype.IsEqualToString("mummy") ) {
						// Most centers in the mirrored pose are measured from the holder's right
						// edge as its width minus a constant.
						bandage.Object.Center = new CCPoint(holder.Width-151, 135);
						if( holder.Bool("teenager") ) {
							bandage.Object.Center = new CCPoint(holder.Width-145, 156);
						}
					}
					else if( persontype.IsEqualToString("daddy") ) {
		            	bandage.Object.Center = new CCPoint(holder.Width-160, 140);
						if( holder.Bool("teenager") ) {
		            		bandage.Object.Center = new CCPoint(51, 156);
		            	}
		            }
		            else if( persontype.IsEqualToString("boy") ) {
		            	bandage.Object.Center = new CCPoint(holder.Width-107, 124);
		            }
		            else if( persontype.IsEqualToString("girl") ) {
		            	bandage.Object.Center = new CCPoint(holder.Width-107, 114);
		            }
				}
				else {
					// Any other holder pose hides the bandage.
					bandage.Hidden = true;
				}
				// The view takes the computed center before the fetcher restore, so in that case
				// only the view moves while the model keeps its old center and state.
				bandage.Center = bandage.Object.Center;
				
				if( forfetcherchange ) {
					bandage.Object.Center = oldcenter;
					bandage.Object.Position_state = oldpos;
				}
				return;
			}
			// The right arm follows the same pose rules as the left arm, with its own constants.
			if( bandage.Object.String("bandageon").IsEqualToString("rightarm") ) {
				if( forfetcherchange || holder.Position_state==null || holder.Position_state.IsEqualToString("moving") || holder.Position_state.IsEqualToString("") || holder.Position_state.IsEqualToString("held") ) {
					bandage.Object.Position_state = persontype + "-arm-right-stand";
					bandage.UpdateImage();
					if( persontype.IsEqualToString("mummy") ) {
						bandage.Object.Center = new CCPoint(138, 123);
						if( holder.Bool("teenager") ) {
							bandage.Object.Center = new CCPoint(130, 147);
						}
					}
					else if( persontype.IsEqualToString("daddy") ) {
						bandage.Object.Center = new CCPoint(152, 127);
						if( holder.Bool("teenager") ) {
							bandage.Object.Center = new CCPoint(146, 144);
		            	}
		            }
		            else if( persontype.IsEqualToString("boy") ) {
		            	bandage.Object.Center = new CCPoint(113, 117);
		            }
		            else if( persontype.IsEqualToString("girl") ) {
		            	bandage.Object.Center = new CCPoint(116, 102);
		           	}
				}
				else if( holder.Position_state.IsEqualToString("sitting-left") ) {
					bandage.Object.Position_state = persontype + "-arm-right-sit";
					bandage.UpdateImage();
					if( persontype.IsEqualToString("mummy") ) {
						bandage.Object.Center = new CCPoint(148, 135);
						if( holder.Bool("teenager") ) {
							bandage.Object.Center = new CCPoint(142, 157);
						}
					}
					else if( persontype.IsEqualToString("daddy") ) {
		            	bandage.Object.Center = new CCPoint(158, 139);
						if( holder.Bool("teenager") ) {
		            		bandage.Object.Center = new CCPoint(154, 157);
		            	}
		            }
		            else if( persontype.IsEqualToString("boy") ) {
		            	bandage.Object.Center = new CCPoint(106, 123);
		            }
		            else if( persontype.IsEqualToString("girl") ) {
		            	bandage.Object.Center = new CCPoint(106, 112);
		           	}
				}
				else if( holder.Position_state.IsEqualToString("sitting-right") ) {
					// A right-arm bandage on a person sitting to the right uses the left-arm
					// sitting image, mirrored.
					bandage.Object.Position_state = persontype + "-arm-left-sit";
					bandage.CancelScaleAnim();
					((CCNode)bandage).ScaleX = -1;
					bandage.UpdateImage();
					if( persontype.IsEqualToString("mummy") ) {
						bandage.Object.Center = new CCPoint(holder.Width-55, 121);
						if( holder.Bool("teenager") ) {
							bandage.Object.Center = new CCPoint(holder.Width-64, 144);
						}
					}
					else if( persontype.IsEqualToString("daddy") ) {
		            	bandage.Object.Center = new CCPoint(holder.Width-50, 131);
						if( holder.Bool("teenager") ) {
		            		bandage.Object.Center = new CCPoint(150, 148);
		            	}
		            }
		            else if( persontype.IsEqualToString("boy") ) {
		            	bandage.Object.Center = new CCPoint(holder.Width-36, 118);
		            }
		            else if( persontype.IsEqualToString("girl") ) {
		            	bandage.Object.Center = new CCPoint(holder.Width-31, 108);
		            }
				}
				else {
					bandage.Hidden = true;
				}
				bandage.Center = bandage.Object.Center;
				
				if( forfetcherchange ) {
					bandage.Object.Center = oldcenter;
					bandage.Object.Position_state = oldpos;
				}
				return;
			}
		}
		
		/// <summary>
		/// Rests each held item near the bottom of the closet at 0.85 scale and clamps x using the
		/// object width times 0.85. An object 100 wide in a closet 300 wide stays between x 42.5
		/// and 257.5.
		/// </summary>
		public static void Closet (ObjectView surface)
		{
			foreach (ObjectView item in surface.Subviews) {
				if (item != null ) {
					item.Scale = 0.85f;
					item.Object.Center = new CCPoint (item.Object.Center.X, surface.Object.Height - item.Object.Height*0.85f / 2 + item.Object.Value("yoffset")-10);
					var p = surface.ConvertPointFromView (item.Center, item.Superview);
					if (p.X - item.Object.Width * 0.85f / 2 < 0) {
						item.Object.Center = new CCPoint (item.Object.Width * 0.85f / 2, item.Object.Center.Y);
					}
					if (p.X + item.Object.Width * 0.85f / 2 > surface.Object.Width) {
						item.Object.Center = new CCPoint (surface.Object.Width - item.Object.Width * 0.85f / 2, item.Object.Center.Y);
					}
					item.UpdatePosition ();
				}
			}
		}
		
		/// <summary>
		/// Orders tray contents by type. Cutlery is turned -90 degrees and drawn on top at z 1000,
		/// slurpee cups get z 10, products get z 5, and anything else gets z 100.
		/// </summary>
		public static void Tray (ObjectView tray)
		{
			foreach (ObjectView item in tray.Subviews) {
				if (item != null) {
					if (item.Object.IsType("cutlery")) {
						item.Rotation = -90;
						item.Layer.ZPosition = 1000;
					}
					else if (item.Object.IsType("slurpee_cup")) {
						item.Layer.ZPosition = 10;
					}
					else if (item.Object.IsType("product")) {
						item.Layer.ZPosition = 5;
					}
					else {
						item.Layer.ZPosition = 100;
					}
					// Every tray item's position state is cleared, so it shows its default image
					// while on the tray.
					item.Object.Position_state = "";
					item.UpdateImage ();
				}
			}
		}
		
		/// <summary>
		/// Gives movable views z 15 and fixed views z 5, then overrides the first object on each of
		/// "food1", "food4" and "foodegg" with z 10, 1 and 0.
		/// </summary>
		public static void Food1(ObjectView tray)
		{
			NSArray array;
			foreach (ObjectView item in tray.Subviews) {
				if( item.Object.Movable ) {
					item.Layer.ZPosition = 15;
				}
				else {
					item.Layer.ZPosition = 5;
				}
			}
		
			// The overrides run after the base pass, so these three objects keep their special
			// order whatever their movability.
			array = (NSArray)tray.Object.GetObjectsOn("food1");
			if( array.Count>0 ) {
				var iv = tray.FindObjectView((DHObject)array[0]);
				if (iv != null) {
					iv.Layer.ZPosition = 10;
				}
			}
			array = (NSArray)tray.Object.GetObjectsOn("food4");
			if( array.Count>0 ) {
				var iv = tray.FindObjectView((DHObject)array[0]);
				if (iv != null) {
					iv.Layer.ZPosition = 1;
				}
			}
			array = (NSArray)tray.Object.GetObjectsOn("foodegg");
			if( array.Count>0 ) {
				var iv = tray.FindObjectView((DHObject)array[0]);
				if (iv != null) {
					iv.Layer.ZPosition = 0;
				}
			}
		}
		
		/// <summary>
		/// Runs Food1 unchanged; it reads the same three keys whatever holder key brought the call
		/// here.
		/// </summary>
		public static void Food2(ObjectView tray)
		{
			Food1(tray);
		}
		
		/// <summary>
		/// Same as Food2.
		/// </summary>
		public static void Food3(ObjectView tray)
		{
			Food1(tray);
		}
		
		/// <summary>
		/// Same as Food2.
		/// </summary>
		public static void Food4(ObjectView tray)
		{
			Food1(tray);
		}
		
		/// <summary>
		/// Same as Food2.
		/// </summary>
		public static void Foodegg(ObjectView tray)
		{
			Food1(tray);
		}
		
		/// <summary>
		/// Same as Food2.
		/// </summary>
		public static void Onplate(ObjectView tray)
		{
			Food1(tray);
		}

		/// <summary>
		/// Sets z from center y minus 105 plus half the height. An object 40 high centered at y 120
		/// gets z 35.
		/// </summary>
		public static void Trolley(ObjectView trolley)
		{
			foreach (ObjectView item in trolley.Subviews) {
				if (item != null) {
					item.Layer.ZPosition = (int)item.Object.Center.Y  - 105 + (int)(item.Object.Height/2);
				}
			}
		}
		
		/// <summary>
		/// Shrinks every held view to 0.9 scale.
		/// </summary>
		public static void Copies(ObjectView trolley)
		{
			foreach (ObjectView item in trolley.Subviews) {
				if (item != null) {
					item.Scale = 0.9f;
				}
			}
		}
		
		/// <summary>
		/// Places each held view at (60, 10) in its "inbucket" image.
		/// </summary>
		public static void Mopbucket(ObjectView bucket)
		{
			foreach (ObjectView item in bucket.Subviews) {
				if (item != null) {
					item.Object.Center = new CCPoint(60, 10);
					item.Object.Position_state = "inbucket";
					item.UpdateImage();
					item.UpdatePosition();
				}
			}
		}
		
		/// <summary>
		/// Centers food in the pan at (26, 17), or 4 units lower for the pan named "red frying
		/// pan", and shrinks meat to 0.7 scale.
		/// </summary>
		public static void Fryingpan(ObjectView pan)
		{
			foreach (ObjectView item in pan.Subviews) {
				if (item != null) {
					item.Object.Center = new CCPoint(26, 17);
					if( pan.Object.Name.IsEqualToString("red frying pan") ) {
						item.Object.Center = new CCPoint(26, 13);
					}
					item.UpdatePosition();
					if( item.Object.IsType("meat") ) {
						item.Scale = 0.7f;
					}
				}
			}
		}
		
		/// <summary>
		/// Orders toaster contents behind the toaster. The "toaster layer" view gets z -20, and the
		/// "toaster handle" view is left untouched.
		/// </summary>
		public static void Toaster(ObjectView toaster)
		{
			foreach (ObjectView item in toaster.Subviews) {
				if (item != null) {
					if( item.Object.Name.IsEqualToString("toaster layer") ) {
						item.Layer.ZPosition = -20;
					}
					else if( ! item.Object.Name.IsEqualToString("toaster handle") ) {
						// Other items go to one of two slots by x: z -30 past x 26 and z -10
						// otherwise. An item with y above 10 is made untouchable.
						item.Layer.ZPosition = item.Object.Center.X>26 ? -30 : -10;
						if( item.Object.Center.Y > 10 ) {
							item.UserInteractionEnabled = false;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Same layout as Toaster.
		/// </summary>
		public static void Toaster2(ObjectView toaster)
		{
			Toaster(toaster);
		}
		
		/// <summary>
		/// Places each held view at (52, 28) with a slight tilt, 0.9 scale and a cleared position
		/// state.
		/// </summary>
		public static void Breadpacket(ObjectView toaster)
		{
			foreach (ObjectView item in toaster.Subviews) {
				if (item != null) {
					item.Layer.ZPosition = 5;
					item.Object.Center = new CCPoint(52, 28);
					item.Center = item.Object.Center;
					item.Object.Position_state = "";
					item.Scale = 0.9f;
					item.Rotation = 5;
					item.UpdateImage();
				}
				else {
					item.Layer.ZPosition = 10;
				}
			}
		}
		
		/// <summary>
		/// Puts the first object on "straw" at the top-middle of the cup, sends it to the back and
		/// sets z -100.
		/// </summary>
		public static void Straw(ObjectView cup)
		{
			NSArray array = (NSArray)cup.Object.GetObjectsOn("straw");
			
			if( array.Count==0 ) {
				return;
			}
			
			ObjectView view = cup.FindObjectView((DHObject)array[0]);
			
			view.Object.Center = new CCPoint(cup.Object.Width/2, 10);
			view.UpdatePosition();
			cup.SendSubviewToBack(view);
			view.Layer.ZPosition = -100;
		}
		
		/// <summary>
		/// Centers each non-moving straw after the first in the cup and sets its z to -100.
		/// </summary>
		public static void Straws(ObjectView cup)
		{
			NSArray array = (NSArray)cup.Object.GetObjectsOn("straws");
			
			if( array.Count==0 ) {
				return;
			}
			int i;
			ObjectView view = null;
			for( i=1 ; i < array.Count ; i ++ ) {
				DHObject o = (DHObject)array[i];
				if( !o.Moving ) {
					
					view = cup.FindObjectView(o);
					
					view.Center = new CCPoint(cup.Object.Width/2, cup.Object.Height/2);
	

					view.Layer.ZPosition = -100;
					
				}
			}
		}
		
		/// <summary>
		/// Shrinks non-moving items to 0.8 scale and squashes clothes vertically, then sets the bag
		/// state from how many objects are on its "bag" key.
		/// </summary>
		public static void Bag(ObjectView bag)
		{			
			foreach (DHView item in bag.Subviews) {
				if( item is ObjectView ) {
					var item2 = item as ObjectView;
					if( !item2.Object.Moving ) {
						item2.Scale = 0.8f;
						if( item2.Object.IsType("clothes") ) {
							((CCNode)item2).ScaleX = 1;
							((CCNode)item2).ScaleY = 0.6f;
						}
					}
				}
			}
			var total = ((NSArray)bag.Object.GetObjectsOn("bag")).Count;
			// The "fullcount" test runs first. With fullcount 5 and heavycount 3, four items give
			// "heavy", five give "full" and two give "".
			if( total>=bag.Object.Value("fullcount") ) {
				bag.Object.State = "full";
			}
			else if( total>=bag.Object.Value("heavycount") ) {
				bag.Object.State = "heavy";
			}
			else {
				bag.Object.State = "";
			}
			bag.UpdateImage();
		}
		
		/// <summary>
		/// Same as Bag with 0.68 scale and clothes turned 90 degrees. The count is read from the
		/// "bag" key, as in Bag.
		/// </summary>
		public static void Schoolbag(ObjectView bag)
		{			
			foreach (DHView item in bag.Subviews) {
				if( item is ObjectView ) {
					var item2 = item as ObjectView;
					if( !item2.Object.Moving ) {
						item2.Scale = 0.68f;
						if( item2.Object.IsType("clothes") ) {
							item2.Rotation = 90;
						}
					}
				}
			}
			var total = ((NSArray)bag.Object.GetObjectsOn("bag")).Count;
			if( total>=bag.Object.Value("fullcount") ) {
				bag.Object.State = "full";
			}
			else if( total>=bag.Object.Value("heavycount") ) {
				bag.Object.State = "heavy";
			}
			else {
				bag.Object.State = "";
			}
			bag.UpdateImage();
		}
		
		/// <summary>
		/// Moves the first subview to 3 units from the fork's end once the fork is "placed", and to
		/// 17 otherwise.
		/// </summary>
		public static void Fork(ObjectView fork)
		{			
			if( fork.Subviews.Count==0 ) {
				return;
			}
			var item = (ObjectView)fork.Subviews[0];

			if( fork.Object.State.IsEqualToString("placed") ) {
				item.Object.Center = new CCPoint(fork.Object.Width/2, 3);
			}
			else {
				item.Object.Center = new CCPoint(fork.Object.Width/2, 17);
			}
			item.Center = item.Object.Center;
		}
		
		/// <summary>
		/// Places each held view at (80, 24) at 1.5 scale.
		/// </summary>
		public static void Flag(ObjectView holder)
		{				
			foreach (ObjectView c in holder.Subviews) {
				if( c!=null ) {
					c.Center = new CCPoint(80, 24);
					c.Object.Center = c.Center;
					c.Scale = 1.5f;
				}
			}
		}
		
		/// <summary>
		/// Tilts the passed view by 4 degrees.
		/// </summary>
		public static void Rollers(ObjectView item)
		{
			item.Rotation = 4f;
		}

		/// <summary>
		/// Hangs held views on a rail. It gives them the "hanging" image and a "hanger_rail" drag
		/// value, orders them by x, and re-adds them so that sibling order and z follow that x
		/// order.
		/// </summary>
		public static void Rail(ObjectView rail)
		{
			if( rail==null ) {
				Utils.Log("rail error");
				return;
			}
			
			// The subviews are copied because the views are re-added or inserted while the loop
			// below runs.
			List<DHView> array = new List<DHView>( rail.Subviews );
			
			foreach( DHView v in array ) {
				ObjectView view = v as ObjectView;
				
				if( view.Object.held ) {
					// z is the negated view x, so views further left get higher z before sorting.
					view.Layer.ZPosition = (int)-view.Center.X;
					view.Object.Position_state = "hanging";
					view.Object.StringValue("drag", "hanger_rail");
					view.UpdateImage();
				}
			}
			
			// i starts at the number of subviews, including those that are not held.
			int i=array.Count;
			
			// Sorts by z from high to low, so views come out in order of rising x.
			array.Sort( (DHView v1, DHView v2) => 
					{ 
						float z1 = v1.Layer.ZPosition;
						float z2 = v2.Layer.ZPosition;
						if( z1<z2 ) {
							return 1;
						}
						if( z1>z2 ) {
							return -1;
						}
						return 0;
					});
					
			
			foreach( DHView v in array ) {
				ObjectView view = v as ObjectView;
				if( view.Object.Held ) {
					// With three held views at x 10, 20 and 30 and no other subviews: with
					// "rail-flip" set, each is appended with z 600, 800, 1000. Without it, each is
					// inserted first with z 600, 400, 200, so the view at x 30 ends up first in
					// sibling order.
					if( rail.Object.Bool("rail-flip") ) {
						rail.AddSubview(view);
						view.Layer.ZPosition = i*200;
						i ++;
					}
					else {
						rail.InsertSubviewAtIndex(view,0);
						view.Layer.ZPosition = i*200;
						i --;
					}
					// Anchored at the bottom so the scale read from the object's "scale" value
					// grows from that edge.
					view.Layer.AnchorPoint = new CCPoint(0.5f, 0);
					view.Object.SetPositionOnRail();
					view.Scale = view.Object.Value("scale");
					view.UpdatePosition();
					
				}
			}			
		}
		
		/// <summary>
		/// Places each held view at (19, 24).
		/// </summary>
		public static void Candyfloss(ObjectView holder)
		{
			foreach (ObjectView c in holder.Subviews) {
				if( c!=null ) {
					c.Center = new CCPoint(19, 24);
					c.Object.Center = c.Center;
				}
			}
		}
		
		/// <summary>
		/// Sets z as 100 plus the frame's maximum y plus the object's "znudge" value, so views
		/// lower on the surface draw over higher ones and znudge can break ties.
		/// </summary>
		public static void Surface(ObjectView surface)
		{
			foreach (ObjectView c in surface.Subviews ) {
				c.Layer.ZPosition = (int)(100 + CGRect.GetMaxY(c.Frame) + c.Object.Value("znudge"));
			}
		}
		
		/// <summary>
		/// Gives each held topping the "inpie" state and centers it on the pie.
		/// </summary>
		public static void Pizza(ObjectView pie)
		{			
			foreach (ObjectView item in pie.Subviews) {
				if( item!=null ) {
					item.Object.State = "inpie";
					item.UpdateImage();
					
					item.Object.Center = new CCPoint(pie.Object.Width/2, pie.Object.Height/2);
					item.Center = item.Object.Center;
					
				}
			}
		}
		
		/// <summary>
		/// Places each held view at the tray's horizontal middle and one tray height outside its
		/// origin, and keeps it touchable.
		/// </summary>
		public static void Pizzatray(ObjectView tray)
		{			
			foreach (ObjectView item in tray.Subviews) {
				if( item!=null ) {
					item.Object.Center = new CCPoint(tray.Object.Width/2, -tray.Object.Height);
					item.Center = item.Object.Center;
					item.UserInteractionEnabled = true;
				}
			}
		}
		
		/// <summary>
		/// Centers items on the peel, hiding the object held under "protopizza" at (1500, 1500).
		/// Any other object whose "proto" flag is set is logged.
		/// </summary>
		public static void Pizzapeel(ObjectView peel)
		{			
			foreach (ObjectView item in peel.Subviews) {
				if( item!=null ) {
					item.Object.Center = new CCPoint(item.Object.Width/2+5, peel.Object.Height/2-2);
					item.Center = item.Object.Center;
					
					// The casts to object make this a reference comparison, so only that exact
					// instance is hidden.
					if( (object)peel.Object.GetObjectOn("protopizza") == (object)item.Object ) {
						item.Center = new CCPoint(1500, 1500);
						item.Hidden = true;
					}
					else if( item.Object.Bool("proto") ) {
						Utils.Log("well that shouldnt happen");
					}
				}
			}
		}
		
		/// <summary>
		/// Same layout as Pizzapeel.
		/// </summary>
		public static void Protopizza(ObjectView pie)
		{
			Pizzapeel(pie);
		}
		
		/// <summary>
		/// Shrinks every held view to 0.8 scale.
		/// </summary>
		public static void Pizzaoven(ObjectView pie)
		{			
			foreach (ObjectView item in pie.Subviews) {
				if( item!=null ) {
					item.Scale = 0.8f;
				}
			}
		}
		
		/// <summary>
		/// Stacks the non-moving objects on the "papercupstack" key every 4 units downward with
		/// falling z. The last entry has its state cleared and becomes touchable once there are two
		/// or more entries.
		/// </summary>
		public static void Papercupstack(ObjectView trayholder)
		{
			DHObject holder = trayholder.Object;
			NSArray array = ((NSArray)holder.GetObjectsOn("papercupstack")).Copy();
			foreach( DHObject o in (NSArray)holder.GetObjectsOn("papercupstack") ) {
				if( o.Moving ) {
					array.Remove( o );
				}
			}
			if( array.Count==0 ) {
				return;
			}
			
			ObjectView view = null;
			int i;
			for( i=0 ; i<array.Count ; i++ ) {
				DHObject o = (DHObject)array[i];
				view = trayholder.FindObjectView(o);
				view.UserInteractionEnabled = false;
				if( i==0 ) {
					view.Hidden = true;
				}
				else {
					view.Hidden = false;
					if( o.Center.Y!=i*-4 ) {
						o.Center = new CCPoint( 28, i*-4 );
					}
					if( i==array.Count-1 ) {
						view.UpdatePosition();
					}
					else {
						view.Center = o.Center;
					}
					// z is 200 - 10i, so lower entries draw over later ones, as in Coneholder.
					view.Layer.ZPosition = 200 - i*10;
					view.UserInteractionEnabled = false;
					view.Superview.SendSubviewToBack( view );
					o.State = "instack";
					view.UpdateImage();
				}
			}
			
			if( i>1 ) {
				view.Object.State = "";
				view.UpdateImage();
				view.UserInteractionEnabled = true;
			}
		}
		
		
		/// <summary>
		/// Stacks the non-moving objects on the "cartonstack" key every 6 units downward. The last
		/// entry's state is then forced to "eaten4" unless it already starts with "eat".
		/// </summary>
		public static void Cartonstack(ObjectView trayholder)
		{
			DHObject holder = trayholder.Object;
			NSArray array = ((NSArray)holder.GetObjectsOn("cartonstack")).Copy();
			foreach( DHObject o in (NSArray)holder.GetObjectsOn("cartonstack") ) {
				if( o.Moving ) {
					array.Remove( o );
				}
			}
			if( array.Count==0 ) {
				return;
			}
			
			ObjectView view = null;
			int i;
			for( i=0 ; i<array.Count ; i++ ) {
				DHObject o = (DHObject)array[i];
				view = trayholder.FindObjectView(o);
				view.UserInteractionEnabled = false;
				if( i==0 ) {
					view.Hidden = true;
				}
				else {
					view.Hidden = false;
					if( o.Center.Y!=i*-6 ) {
						o.Center = new CCPoint( 28, i*-6 );
					}
					if( i==array.Count-1 ) {
						view.UpdatePosition();
					}
					else {
						view.Center = o.Center;
					}
					view.Layer.ZPosition = 200 - i*10;
					view.UserInteractionEnabled = false;
					view.Superview.SendSubviewToBack( view );
					o.State = "instack";
					view.UpdateImage();
				}
			}
			
			// This runs whatever the count, so a lone hidden carton also gets "eaten4".
			if( ! view.Object.State.StartsWith("eat") ) {
				view.Object.State = "eaten4";
			}
			view.UpdateImage();
			
			if( i>1 ) {
				view.UserInteractionEnabled = true;
			}
		}
		
		
		/// <summary>
		/// Same as Cartonstack for "bowlstack", but the "eaten4" state and touchability are applied
		/// only when there are two or more entries.
		/// </summary>
		public static void Bowlstack(ObjectView trayholder)
		{
			DHObject holder = trayholder.Object;
			NSArray array = ((NSArray)holder.GetObjectsOn("bowlstack")).Copy();
			foreach( DHObject o in (NSArray)holder.GetObjectsOn("bowlstack") ) {
				if( o.Moving ) {
					array.Remove( o );
				}
			}
			if( array.Count==0 ) {
				return;
			}
			
			ObjectView view = null;
			int i;
			for( i=0 ; i<array.Count ; i++ ) {
				DHObject o = (DHObject)array[i];
				view = trayholder.FindObjectView(o);
				view.UserInteractionEnabled = false;
				if( i==0 ) {
					view.Hidden = true;
				}
				else {
					view.Hidden = false;
					if( o.Center.Y!=i*-6 ) {
						o.Center = new CCPoint( 28, i*-6 );
					}
					if( i==array.Count-1 ) {
						view.UpdatePosition();
					}
					else {
						view.Center = o.Center;
					}
					view.Layer.ZPosition = 200 - i*10;
					view.UserInteractionEnabled = false;
					view.Superview.SendSubviewToBack( view );
					o.State = "instack";
					view.UpdateImage();
				}
			}
			
			if( i>1 ) {
				
				if( ! view.Object.State.StartsWith("eat") ) {
					view.Object.State = "eaten4";
				}
				view.UpdateImage();
				view.UserInteractionEnabled = true;
			}
		}
		
		/// <summary>
		/// Stacks the non-moving objects on the "saucerstack" key, hiding the first entry and
		/// making only the last touchable when there are two or more entries.
		/// </summary>
		public static void Saucerstack(ObjectView trayholder)
		{
			DHObject holder = trayholder.Object;
			NSArray array = ((NSArray)holder.GetObjectsOn("saucerstack")).Copy();
			foreach( DHObject o in (NSArray)holder.GetObjectsOn("saucerstack") ) {
				if( o.Moving ) {
					array.Remove( o );
				}
			}
			if( array.Count==0 ) {
				return;
			}
			
			ObjectView view = null;
			int i;
			for( i=0 ; i<array.Count ; i++ ) {
				DHObject o = (DHObject)array[i];
				view = trayholder.FindObjectView(o);
				if( o.Center.Y!=i*-4 ) {
					o.Center = new CCPoint( 28 + Utils.arc4random()%1, i*-2 );
				}
				view.Hidden = i==0;
				view.UpdatePosition();
				view.Layer.ZPosition = i*10;
				view.UserInteractionEnabled = false;
				view.Superview.SendSubviewToBack( view );
			}
			
			if( i>1 ) {
				view.UserInteractionEnabled = true;
			}
		}
		
		/// <summary>
		/// Puts the first sushi found at (12, 11) and marks the chopsticks "full". If no sushi is
		/// found, the state is cleared.
		/// </summary>
		public static void Chopsticks(ObjectView fork)
		{
			foreach (ObjectView item in fork.Subviews) {
				if( item!=null && item.Object.IsType("sushi") ) {
					item.Object.Center = new CCPoint(12, 11);
					item.Center = item.Object.Center;
					
					fork.Object.State = "full";
					fork.UpdateImage();
					// Returns after the first sushi, so the clearing below runs only when none is
					// held.
					return;
				}
			}
			
			fork.Object.State = "";
			fork.UpdateImage();
		}
	} // end of class
} //end of namespace
