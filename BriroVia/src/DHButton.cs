/*
 * Turns touch callbacks into button events. An image set for a state becomes the node's sprite and
 * defines its bounds. Registered handlers fire on touch down, and on release either inside or
 * outside the bounds. There are two handler tables, one for parameterless actions and one for
 * actions that receive the button. For any event the parameterless table is checked first, so a
 * handler there hides one registered for the same event in the other table. Alpha keeps the
 * requested value so the dimming during a press can be undone on release.
 */
using System;
using Claunia.PropertyList;
using CocosSharp;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;

namespace BriroVia
{
	public class DHButton:DHView
	{
		/// <summary>
		/// Created on the first registration; null means no parameterless handler has been added
		/// yet.
		/// </summary>
		Dictionary<UIControlEvent, Action> actions;
		Dictionary<UIControlEvent, Action<DHButton>> actions2;

		private object target;

		public bool AdjustsImageWhenHighlighted { get; set; }

		public int ContentMode{ get; set;}

		/// <summary>
		/// The alpha the caller asked for, kept apart from base.Alpha, which press highlighting
		/// temporarily halves.
		/// </summary>
		float realalpha = 1.0f;
		/// <summary>
		/// Hides the base Alpha so that reads return the requested value even while the button is
		/// dimmed.
		/// </summary>
		public float Alpha{ get { 
				return realalpha;
			}
			set {
				base.Alpha = value;
				realalpha = value;
			}
		}

		public DHButton ()
		{
			AdjustsImageWhenHighlighted = true;
		}

		public DHButton (CGRect frame) : base (frame)
		{
			AdjustsImageWhenHighlighted = true;
		}

		public void SetImageForState(DHImage image, UIControlState state){
			// An unloaded image defers the whole call: the callback re-enters this method once
			// loading completes, so the sprite is built only from a loaded texture.
			if (!image.Loaded) {
				image.SetLoadedCallback ((DHImage a) => {
					SetImageForState (image, state);
				});
				return;
			}


			if (Sprite != null)
				Sprite.RemoveFromParent (true);
			Sprite = new CCSprite3D (image.CGImage.Texture);
			Sprite.Name = image.Name;
			Sprite.AnchorPoint = new CCPoint (0.5f, 0.5f);
			Sprite.ZOrder = -2;
			Sprite.FlipY = true;

			// Hi-res images are drawn at half size, so a 200x100 texture gives bounds of 100x50.
			float scale = (image.HiRes) ? 0.5f : 1;
			Sprite.Scale = scale;
			AddChild (Sprite);
			Bounds = CGRect.Make (0, 0, Sprite.ContentSize.Width * scale, Sprite.ContentSize.Height * scale);
			// Reassigning the stored alpha pushes it to base.Alpha again after the new sprite has
			// been added.
			Alpha = Alpha;
		}

		public void AddTargetActionForControlEvents(Action<DHButton> a, UIControlEvent theEvent){
			if (actions2 == null)
				actions2 = new Dictionary<UIControlEvent, Action<DHButton>> ();
			// Assignment replaces any earlier handler for the same event, so only one handler per
			// event is kept.
			actions2 [theEvent] = a;
		}
		public void AddTargetActionForControlEvents(Action a, UIControlEvent theEvent){
			if (actions == null)
				actions = new Dictionary<UIControlEvent, Action> ();
			actions [theEvent] = a;
		}
		public override void TouchesBegan(NSSet touches){
			FakeTouch theTouch = (touches.AnyObject () as FakeTouch);

			if (AdjustsImageWhenHighlighted) {
				// Dims to half the requested alpha, so 0.8 shows as 0.4, while realalpha stays
				// unchanged.
				base.Alpha = realalpha * 0.5f;
			}
			if (actions != null && actions.ContainsKey (UIControlEvent.TouchDown)) {
				actions [UIControlEvent.TouchDown] ();
			}else 	if (actions2 != null && actions2.ContainsKey (UIControlEvent.TouchDown)) {
				actions2 [UIControlEvent.TouchDown] (this);
			}
		}
		public override void TouchesMoved(NSSet touches){}
		public override void TouchesEnded(NSSet touches){
			// The highlight is restored before the interaction check, so a button disabled
			// mid-press is not left dimmed.
			if (AdjustsImageWhenHighlighted) {
				base.Alpha = realalpha;
			}
			if (!UserInteractionEnabled)
				return;
			
			FakeTouch theTouch = (touches.AnyObject () as FakeTouch);
			CCPoint tp = theTouch.LocationInView (this);
			Utils.Log ("touch pos " + tp.ToString());
			// The release point is tested in the button's own coordinates against Bounds, which
			// chooses TouchUpInside or TouchUpOutside.
			if (CGRect.ContainsPoint (Bounds, tp)) {
				if (actions != null && actions.ContainsKey (UIControlEvent.TouchUpInside)) {
					actions [UIControlEvent.TouchUpInside] ();
				} else if (actions2 != null && actions2.ContainsKey (UIControlEvent.TouchUpInside)) {
					actions2 [UIControlEvent.TouchUpInside] (this);
				}
			} else {
				if (actions != null && actions.ContainsKey (UIControlEvent.TouchUpOutside)) {
					actions [UIControlEvent.TouchUpOutside] ();
				} else if (actions2 != null && actions2.ContainsKey (UIControlEvent.TouchUpOutside)) {
					actions2 [UIControlEvent.TouchUpOutside] (this);
				}
			}

		}
	}
}
