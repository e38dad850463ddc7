using System;
using CocosSharp;

namespace BriroVia
{
	// One-shot delayed call on the engine's scheduler. Callers do not keep it: the scheduler holds it
	// (as target and selector) until it fires and unschedules itself, as DelayedAnimation does.
	class TimerCall<T> : ICCUpdatable
	{
		private Action<T> callback;
		private T argument;
		private Action action;

		public TimerCall(Action<T> callback, T argument, float delay)
		{
			this.callback = callback;
			this.argument = argument;
			Schedule(delay);
		}

		public TimerCall(Action action, float delay)
		{
			this.action = action;
			Schedule(delay);
		}

		private void Schedule(float delay)
		{
			DHView.Application.Scheduler.Schedule(new Action<float>(Update), this, 0.0f, 0, delay, false);
		}

		public void Update(float whatever)
		{
			DHView.Application.Scheduler.Unschedule(this);

			if (callback != null)
				callback(argument);
			else
				action();
		}
	}
}
