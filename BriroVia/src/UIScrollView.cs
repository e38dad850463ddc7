using System;
using CocosSharp;

namespace BriroVia
{
	public class UIScrollView : DHView
	{
		float ax, ay;
        /// <summary>
        /// True while a finger drags; Animate skips Move then, so inertia does not fight the drag.
        /// </summary>
        bool moving;
        /// <summary>
        /// Setting keeps the container's origin and replaces only its width and height.
        /// </summary>
        public CCSize ContentSize { get { return container.Frame.Size; } set { container.Frame = new CGRect(container.Frame.origin.X, container.Frame.origin.Y, value.Width, value.Height); } }
        DHView container;
		public UIScrollView() : this(CGRect.Make(0, 0, 0, 0))
		{
		}
		public UIScrollView(CGRect frame) : base(frame)
		{
            container = new DHView();
            // Calls the base method because the override below would add the container to itself.
            base.AddSubview(container);
		}

        public override void AddSubview(DHView v)
        {
            container.AddSubview(v);
        }

		public CCRawList<DHView> Subviews { get { return container.Subviews;} }

        public override void TouchesMoved(Claunia.PropertyList.NSSet touches)
        {
            FakeTouch touch = touches.AnyObject() as FakeTouch;
            // Deltas are in this view's coordinates, so they map straight onto container movement.
            var deltaX = touch.LocationInView(this).X - touch.PreviousLocationInView(this).X;
			var deltaY = touch.LocationInView(this).Y - touch.PreviousLocationInView(this).Y;
			ax = deltaX;
			// The last drag step becomes the inertia velocity that Animate decays after release.
			ay = deltaY;
			moving = true;
			Move(deltaX, deltaY, true);
		}

		void Move(float deltax, float deltay, bool moving)
		{
			// An axis whose content fits inside the view never scrolls.
			if (container.Frame.size.Width <= Frame.size.Width)
				deltax = 0;
			if (container.Frame.size.Height <= Frame.size.Height)
				deltay = 0;
            // Past the start edge, dragging further moves at quarter speed; in inertia a step
            // under 1 clears the velocity and pulls back a tenth of the gap, e.g. origin 40 gives
            // a step of -4.
            if (container.Frame.origin.X > 0)
            {
				if (moving && deltax > 0)
					deltax /= 4;
				if (!moving)
                {
					if (deltax < 1)
                    {
						ax = 0;
						deltax = -container.Frame.origin.X / 10;
					}
                    else
						ax *= 0.5f;
				}
            }
			if (container.Frame.origin.Y > 0)
			{
				if (moving && deltay > 0)
					deltay /= 4;
				if (!moving)
				{
					if (deltay < 1)
					{
						ay = 0;
						deltay = -container.Frame.origin.Y / 10;
					}
					else
						ay *= 0.5f;
				}
			}
			// Same rubber band for the far edge, when the content's end sits inside the view.
			if (container.Frame.size.Width > Frame.size.Width && container.Frame.origin.X + container.Frame.size.Width < Frame.size.Width)
			{
				if (moving && deltax < 0)
					deltax /= 4;
				if (!moving)
				{
					if (deltax > -1)
					{
						ax = 0;
						deltax = -(container.Frame.origin.X + container.Frame.size.Width - Frame.size.Width) / 10;
					}
					else
						ax *= 0.5f;
				}
			}
			if (container.Frame.size.Height > Frame.size.Height && container.Frame.origin.Y + container.Frame.size.Height < Frame.size.Height)
			{
				if (moving && deltay < 0)
					deltay /= 4;
				if (!moving)
				{
					if (deltay > -1)
					{
						ay = 0;
						deltay = -(container.Frame.origin.Y + container.Frame.size.Height - Frame.size.Height) / 10;
					}
					else
						ay *= 0.5f;
				}
			}
			container.Center = new CCPoint(
				(float)Math.Round(container.Center.X + deltax), (float)Math.Round(container.Center.Y + deltay));

		}
		/// <summary>
		/// Applies a drag step, restores the center and reports whether the step would have moved
		/// anything.
		/// </summary>
		public bool CheckMove(float deltax, float deltay)
		{
			var center = container.Center;
			Move(deltax, deltay, true);
			bool ret = !center.Equals(container.Center);
			container.Center = center;
			return ret;
		}
        public override void TouchesEnded(Claunia.PropertyList.NSSet touches)
		{
			base.TouchesEnded(touches);
			// Interval 0 runs Animate every frame, so inertia and spring-back go on after release.
			Schedule(Animate,0);
			moving = false;
		}

		void Animate(float f)
        {
			// Each frame keeps 96 percent of the velocity.
			ax *= 0.96f;
			ay *= 0.96f;
			if (!moving)
				Move(ax, ay, false);
        }

        /// <summary>
        /// Clears only the inertia; Move still runs with zero steps, so an overshot edge still
        /// springs back.
        /// </summary>
        public void StopScroll()
        {
			ax = ay = 0;
		}
	}

}
