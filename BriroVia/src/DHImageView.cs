/*
 * Shows either a single image as a sprite or a frame-by-frame animation made of hidden layers, one
 * per animation image. Setting Image with an unloaded image sizes the view from the image's
 * declared size, hides the view, and re-runs the setter from a load callback. StartAnimating hides
 * the sprite and schedules UpdateFrame at AnimationDuration divided by the frame count. Each tick
 * hides the current frame layer and shows the next one. StopAnimating unschedules the ticks and
 * shows the sprite again.
 */
using System;
using System.Collections.Generic;
using ExtensionMethods;
using CocosSharp;

namespace BriroVia
{
	public class DHImageView : DHView
	{
		private float scale;

		private DHImage image;

		public bool animating;

		private List<DHImage> animationImages;

		private int frameShowing;

		/// <summary>
		/// Runs parallel to animationImages: entry i is the layer that shows image i.
		/// </summary>
		private List<DHLayer> frameLayers = new List<DHLayer> ();


		public List<DHImage> AnimationImages {
			get{ 
				return animationImages;
			}
			set { 
				foreach (DHLayer old in frameLayers)
					old.Hidden = true;
				frameLayers.Clear ();
				animationImages = value;
				frameShowing = 0;
				foreach (DHImage im in animationImages) {
					DHLayer l = new DHLayer ();
					// Each frame layer copies the view's bounds at assignment time; later bounds
					// changes are not applied to it.
					l.Bounds = this.Bounds;
					l.Contents = im.CGImage;
					l.Hidden = true;
					Layer.AddSublayer (l);
					frameLayers.Add (l);
					l.Position = new CCPoint (0, 0);
				}

			}
		}

		public int AnimationRepeatCount { get; set; }
		public float AnimationDuration{ get; set; }

		public DHImageView ()
		{
		}

		public DHImageView (CGRect f) : base (f)
		{
		}

		public DHImageView (DHImage image)
		{
			if (image != null) {
				this.Image = image;
			}

		}

		public DHImage Image{ 
			get {
				return image;
			} 
			set {
				image = value;
				if(Sprite!=null)
				Sprite.RemoveFromParent (true);
				if (image.Loaded) {
					Sprite = new CCSprite3D (image.CGImage.Texture);
					Sprite.Name = image.Name;
					Sprite.AnchorPoint = new CCPoint (0.5f, 0.5f);
					Sprite.ZOrder = -2;
					Sprite.FlipY = true;

					// Hi-res images give half-size bounds, so a 200x100 texture yields bounds of
					// 100x50.
					float scale = (image.HiRes) ? 0.5f : 1;
					AddChild (Sprite);
					Bounds = CGRect.Make (0, 0, Sprite.ContentSize.Width * scale, Sprite.ContentSize.Height * scale);


					// Lazy images fade in from 0 to 1 through Animate, with a duration argument of
					// 2.
					if (image.Lazy) {
						Alpha = 0;
						Animate (2, 0, UIViewAnimationOption.CurveEaseInOut, () => {
							Alpha=1;
						});
					}
				} else {
					// Until loading finishes, the view takes its size from the image's declared
					// size and stays invisible.
					Bounds = CGRect.Make (0, 0, image.Size.Width, image.Size.Height);
					this.Alpha = 0;
					image.SetLoadedCallback (imageLoaded);
				}
			}
		}

		protected void imageLoaded(DHImage im){
			Image = im;
		}

		public void StartAnimating(){
			if (animating)
				return;

			animating = true;
			UpdateFrame ();
			// The tick interval is the per-frame share, so a duration of 1.0 with 4 images ticks
			// every 0.25.
			this.Schedule (UpdateFrame, AnimationDuration / AnimationImages.Count );
			this.Sprite.Visible = false;
		}
		public void StopAnimating(){
			animating = false;
			this.Unschedule (UpdateFrame);
			this.Sprite.Visible = true;
		}
		/// <summary>
		/// Overload matching the scheduler's callback signature; the elapsed time is ignored.
		/// </summary>
		public void UpdateFrame(float f){
			UpdateFrame ();
		}
		public void UpdateFrame(){

			if (!animating)
				return;

			this.SetMaskDirty ();

			frameLayers[frameShowing].Hidden = true;
			frameShowing++;
			// Wraps around, so with 3 frames the index runs 0, 1, 2, 0.
			if (frameShowing >= AnimationImages.Count)
				frameShowing = 0;
			frameLayers[frameShowing].Hidden = false;

		}




	}
}
