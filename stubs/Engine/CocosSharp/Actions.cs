// Stand-in for CocosSharp (the game's fork): actions and their per-run states, as the game's DHActions.cs
// subclasses them, plus the concrete actions it builds (rotate, sequence, repeat, ease). A node's
// RunAction starts a state that the scheduler steps every frame until it is done.
using System;

namespace CocosSharp
{
	public abstract class CCAction
	{
		internal CCActionState Start(CCNode target)
		{
			return StartAction(target);
		}

		protected virtual CCActionState StartAction(CCNode target)
		{
			return new CCActionState(this, target);
		}
	}

	public class CCActionState
	{
		public CCActionState(CCAction action, CCNode target)
		{
			Target = target;
		}

		public CCNode Target { get; }

		public virtual bool IsDone => true;

		public virtual void Step(float dt)
		{
		}

		// time runs from 0 to 1 over the action
		public virtual void Update(float time)
		{
		}

		public virtual void Stop()
		{
		}
	}

	public abstract class CCFiniteTimeAction : CCAction
	{
		protected CCFiniteTimeAction() : this(0)
		{
		}

		protected CCFiniteTimeAction(float duration)
		{
			Duration = duration;
		}

		public virtual float Duration { get; set; }

		public abstract CCFiniteTimeAction Reverse();

		protected override CCActionState StartAction(CCNode target)
		{
			return new CCFiniteTimeActionState(this, target);
		}
	}

	public class CCFiniteTimeActionState : CCActionState
	{
		bool firstTick = true;

		public CCFiniteTimeActionState(CCFiniteTimeAction action, CCNode target) : base(action, target)
		{
			Duration = action.Duration;
		}

		public virtual float Duration { get; set; }
		public float Elapsed { get; internal set; }

		public override bool IsDone => Elapsed >= Duration;

		public override void Step(float dt)
		{
			if (firstTick)
			{
				firstTick = false;
				Elapsed = 0;
			}
			else
			{
				Elapsed += dt;
			}
			Update(Duration > 0 ? Math.Clamp(Elapsed / Duration, 0f, 1f) : 1f);
		}
	}

	public class CCRotateBy : CCFiniteTimeAction
	{
		readonly float deltaAngle;

		public CCRotateBy(float duration, float deltaAngle) : base(duration)
		{
			this.deltaAngle = deltaAngle;
		}

		public override CCFiniteTimeAction Reverse()
		{
			return new CCRotateBy(Duration, -deltaAngle);
		}

		protected override CCActionState StartAction(CCNode target)
		{
			return new RotateState(this, target, target.Rotation, deltaAngle);
		}
	}

	public class CCRotateTo : CCFiniteTimeAction
	{
		readonly float angle;

		public CCRotateTo(float duration, float deltaAngle) : base(duration)
		{
			angle = deltaAngle;
		}

		public override CCFiniteTimeAction Reverse()
		{
			throw new NotSupportedException("CCRotateTo has no reverse");
		}

		// Turns the short way round.
		protected override CCActionState StartAction(CCNode target)
		{
			float start = target.Rotation % 360;
			float diff = (angle - start) % 360;
			if (diff > 180)
				diff -= 360;
			if (diff < -180)
				diff += 360;
			return new RotateState(this, target, start, diff);
		}
	}

	class RotateState : CCFiniteTimeActionState
	{
		readonly float start, delta;

		internal RotateState(CCFiniteTimeAction action, CCNode target, float start, float delta) : base(action, target)
		{
			this.start = start;
			this.delta = delta;
		}

		public override void Update(float time)
		{
			Target.Rotation = start + delta * time;
		}
	}

	public class CCSequence : CCFiniteTimeAction
	{
		internal readonly CCFiniteTimeAction First, Second;

		public CCSequence(CCFiniteTimeAction action1, CCFiniteTimeAction action2) : base(action1.Duration + action2.Duration)
		{
			First = action1;
			Second = action2;
		}

		public override CCFiniteTimeAction Reverse()
		{
			return new CCSequence(Second.Reverse(), First.Reverse());
		}

		protected override CCActionState StartAction(CCNode target)
		{
			return new SequenceState(this, target);
		}
	}

	class SequenceState : CCFiniteTimeActionState
	{
		readonly CCSequence sequence;
		readonly float split;
		CCActionState first, second;

		internal SequenceState(CCSequence action, CCNode target) : base(action, target)
		{
			sequence = action;
			split = action.Duration > 0 ? action.First.Duration / action.Duration : 0;
		}

		public override void Update(float time)
		{
			if (time < split || (split >= 1 && time < 1))
			{
				first ??= sequence.First.Start(Target);
				first.Update(split > 0 ? time / split : 1);
				return;
			}
			if (first == null)
				first = sequence.First.Start(Target);
			if (second == null)
			{
				first.Update(1);
				first.Stop();
				second = sequence.Second.Start(Target);
			}
			second.Update(split < 1 ? (time - split) / (1 - split) : 1);
		}

		public override void Stop()
		{
			second?.Stop();
		}
	}

	public class CCRepeat : CCFiniteTimeAction
	{
		internal readonly CCFiniteTimeAction Inner;
		internal readonly uint Times;

		public CCRepeat(CCFiniteTimeAction action, uint times) : base(action.Duration * times)
		{
			Inner = action;
			Times = times;
		}

		public override CCFiniteTimeAction Reverse()
		{
			return new CCRepeat(Inner.Reverse(), Times);
		}

		protected override CCActionState StartAction(CCNode target)
		{
			return new RepeatState(this, target);
		}
	}

	class RepeatState : CCFiniteTimeActionState
	{
		readonly CCRepeat repeat;
		CCActionState inner;
		uint done;

		internal RepeatState(CCRepeat action, CCNode target) : base(action, target)
		{
			repeat = action;
		}

		public override void Update(float time)
		{
			float total = time * repeat.Times;
			inner ??= repeat.Inner.Start(Target);
			while (done < repeat.Times && total >= done + 1)
			{
				inner.Update(1);
				inner.Stop();
				done++;
				if (done < repeat.Times)
					inner = repeat.Inner.Start(Target);
			}
			if (done < repeat.Times)
				inner.Update(total - done);
		}
	}

	// Never done (its Duration is endless).
	public class CCRepeatForever : CCFiniteTimeAction
	{
		internal readonly CCFiniteTimeAction Inner;

		public CCRepeatForever(CCFiniteTimeAction action) : base(float.MaxValue)
		{
			Inner = action;
		}

		public override CCFiniteTimeAction Reverse()
		{
			return new CCRepeatForever(Inner.Reverse());
		}

		protected override CCActionState StartAction(CCNode target)
		{
			return new RepeatForeverState(this, target);
		}
	}

	class RepeatForeverState : CCActionState
	{
		readonly CCRepeatForever action;
		CCActionState inner;

		internal RepeatForeverState(CCRepeatForever action, CCNode target) : base(action, target)
		{
			this.action = action;
			inner = action.Inner.Start(target);
		}

		public override bool IsDone => false;

		public override void Step(float dt)
		{
			inner.Step(dt);
			if (inner.IsDone)
			{
				float over = inner is CCFiniteTimeActionState f ? f.Elapsed - f.Duration : 0;
				inner.Stop();
				inner = action.Inner.Start(Target);
				inner.Step(0);
				if (over > 0)
					inner.Step(over);
			}
		}
	}

	public abstract class CCActionEase : CCFiniteTimeAction
	{
		internal readonly CCFiniteTimeAction Inner;

		protected CCActionEase(CCFiniteTimeAction action) : base(action.Duration)
		{
			Inner = action;
		}

		internal abstract float Ease(float time);

		protected override CCActionState StartAction(CCNode target)
		{
			return new EaseState(this, target);
		}
	}

	class EaseState : CCFiniteTimeActionState
	{
		readonly CCActionEase ease;
		readonly CCActionState inner;

		internal EaseState(CCActionEase action, CCNode target) : base(action, target)
		{
			ease = action;
			inner = action.Inner.Start(target);
		}

		// the inner action's time runs with the ease's, so it is done when the ease is
		public override void Step(float dt)
		{
			base.Step(dt);
			if (inner is CCFiniteTimeActionState state)
				state.Elapsed = Elapsed;
		}

		public override void Update(float time)
		{
			inner.Update(ease.Ease(time));
		}

		public override void Stop()
		{
			inner.Stop();
		}
	}

	public class CCEaseIn : CCActionEase
	{
		readonly float rate;

		public CCEaseIn(CCFiniteTimeAction action, float rate) : base(action)
		{
			this.rate = rate;
		}

		internal override float Ease(float time) => (float)Math.Pow(time, rate);

		public override CCFiniteTimeAction Reverse() => new CCEaseOut(Inner.Reverse(), rate);
	}

	public class CCEaseOut : CCActionEase
	{
		readonly float rate;

		public CCEaseOut(CCFiniteTimeAction action, float rate) : base(action)
		{
			this.rate = rate;
		}

		internal override float Ease(float time) => (float)Math.Pow(time, 1 / rate);

		public override CCFiniteTimeAction Reverse() => new CCEaseIn(Inner.Reverse(), rate);
	}

	public class CCEaseInOut : CCActionEase
	{
		readonly float rate;

		public CCEaseInOut(CCFiniteTimeAction action, float rate) : base(action)
		{
			this.rate = rate;
		}

		internal override float Ease(float time)
		{
			time *= 2;
			if (time < 1)
				return 0.5f * (float)Math.Pow(time, rate);
			return 1 - 0.5f * (float)Math.Pow(2 - time, rate);
		}

		public override CCFiniteTimeAction Reverse() => new CCEaseInOut(Inner.Reverse(), rate);
	}

	public class CCEaseSineInOut : CCActionEase
	{
		public CCEaseSineInOut(CCFiniteTimeAction action) : base(action)
		{
		}

		internal override float Ease(float time) => -0.5f * ((float)Math.Cos(Math.PI * time) - 1);

		public override CCFiniteTimeAction Reverse() => new CCEaseSineInOut(Inner.Reverse());
	}
}
