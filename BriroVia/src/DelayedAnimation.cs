/*
 * One-shot scheduler item that starts a DHView animation with the stored duration and options, or
 * only reports completion.
 */
using System;
using Java.Net;
using Android.Graphics;
using CocosSharp;

namespace BriroVia
{
	class DelayedAnimation : ICCUpdatable
	{
		private Action<bool> completion;
		private Action animations;
		private UIViewAnimationOption options;
		private float duration;

		public void Update(float whatever)
		{

			// Unscheduled first so it fires once; without animations, completion receives true
			// directly.
			DHView.Application.Scheduler.Unschedule(this);
			
			if (animations!=null)
			DHView.Animate(duration, 0, options, animations, completion);
			else
				completion(true);
		}

		public DelayedAnimation(float duration, UIViewAnimationOption options, Action animations, Action<bool> completion)
		{
			this.duration = duration;
			this.options = options;

			this.animations = animations;
			this.completion = completion;

		}
	}
}
