/*
 * Custom CocosSharp finite-time actions that animate a DHView's alpha, scale, position and 3D
 * rotation angles, plus an action that changes nothing. Each action class holds its target values.
 * When CocosSharp starts it on a node, it builds a matching state object whose Update takes a
 * progress fraction and sets start + (end - start) * fraction. Start values are read from the view
 * when the state is built, not when the action is constructed. The scale and move states register
 * themselves on the DHView (ScaleActionState, PositionActionState), so other code can retarget a
 * running animation through their Change methods.
 */
using System;
using CocosSharp;
using Microsoft.Xna.Framework.Graphics;

namespace BriroVia
{
    /// <summary>
    /// Changes no property of its target; its base state only tracks elapsed time against the
    /// duration.
    /// </summary>
    public class DHNullAction : CCFiniteTimeAction
    {
        public DHNullAction()
        {
        }
        public DHNullAction(float t) : base(t)
        {
        }

        protected override CCActionState StartAction(CCNode aTarget)
        {
            return new DHNullActionState(this, aTarget);
        }
        public override CCFiniteTimeAction Reverse()
        {
            // The reverse is built with the parameterless constructor, so it does not carry this
            // action's duration.
            return new DHNullAction();
        }
    }
    public class DHNullActionState : CCFiniteTimeActionState
    {
        public DHNullActionState(DHNullAction action, CCNode target) : base(action, target)
        {
        }
    }

    public class DHFadeTo : CCFiniteTimeAction
    {
        protected float _toOpacity;
        protected float _fromOpacity;
        public DHFadeTo(float t, float o) : base(t)
        {
            this._toOpacity = o;
        }

        protected override CCActionState StartAction(CCNode aTarget)
        {
            // The starting alpha is recorded only so Reverse can fade back to it. A target that is
            // not a DHView fails on this direct cast before the state's own type check runs.
            this._fromOpacity = ((DHView)aTarget).GetAlphaDirect();
            return new DHFadeToState(this, aTarget, _toOpacity);
        }
        public override CCFiniteTimeAction Reverse()
        {
            // Before StartAction has run, _fromOpacity is still 0, so the reverse fades to 0.
            return new DHFadeTo(Duration, _fromOpacity);
        }
    }

    public class DHFadeToState : CCFiniteTimeActionState
    {
        private readonly float _endAlpha;
        private readonly float _startAlpha;
        private readonly DHView castedTarget;

        public DHFadeToState(DHFadeTo action, CCNode target, float alpha)
            : base(action, target)
        {
            castedTarget = target as DHView;
            if (castedTarget == null)
                throw new InvalidOperationException("The argument target must be a DHView");
            // The start alpha is taken when the state is built, so the fade begins from whatever
            // alpha the view has at that moment.
            _startAlpha = castedTarget.GetAlphaDirect();
            _endAlpha = alpha;
        }

        public override void Update(float time)
        {
            // Linear blend: with start 0.2, end 1.0 and time 0.5, this sets 0.2 + 0.8 * 0.5 = 0.6.
            castedTarget.SetAlphaDirect(_startAlpha + (_endAlpha - _startAlpha) * time);
        }
    }

    public class DHScaleTo : CCFiniteTimeAction
    {
        public float EndScaleX { get; private set; }
        public float EndScaleY { get; private set; }

        public DHScaleTo(float duration, float scale) : this(duration, scale, scale) {}


        public DHScaleTo(float duration, float scaleX, float scaleY) : base(duration)
        {
            this.EndScaleX = scaleX;
            this.EndScaleY = scaleY;
        }

        public override CCFiniteTimeAction Reverse()
        {
            // Reverse throws, so this action cannot be used anywhere CocosSharp asks for a
            // reversed action.
            throw new NotSupportedException();
        }

        protected override CCActionState StartAction(CCNode target)
        {
            return new DHScaleToState(this, target);
        }
    }
    public class DHScaleToState : CCFiniteTimeActionState
    {
        // This "DHScaleToState" supports continuous animating
        // that is multiple animation actions are linked together thus could form a long continuous animation.
        // The DeltaX, DeltaY, StartScaleX, StartScaleY, EndScaleX, EndScaleY
        // are designed in this particular way, to accomodate this additional requirement

        protected float DeltaX;
        protected float DeltaY;
        protected float EndScaleX;
        protected float EndScaleY;
        protected float StartScaleX;
        protected float StartScaleY;

        public DHScaleToState(DHScaleTo action, CCNode target)
            : base(action, target)
        {
            StartScaleX = target.ScaleX;
            StartScaleY = target.ScaleY;
            EndScaleX = action.EndScaleX;
            EndScaleY = action.EndScaleY;
            DeltaX = EndScaleX - StartScaleX;
            DeltaY = EndScaleY - StartScaleY;
            // Registering this state on the view lets other code find the running scale later and
            // call ChangeAnim on it.
            if (target is DHView)
            {
                ((DHView)target).ScaleActionState = this;
            }
        }

        public override void Update(float time)
        {
            if (Target != null)
            {
                Target.ScaleX = StartScaleX + DeltaX * time;
                Target.ScaleY = StartScaleY + DeltaY * time;
            }
        }

        public void ChangeAnim(float duration, float scaleX, float scaleY)
        {
            if (Target != null)
            {
                // Duration grows only when less time remains than requested, and then by the full
                // requested amount. With Duration 1, Elapsed 0.8 and duration 0.5, the remaining
                // 0.2 is shorter, so Duration becomes 1.5. With Elapsed 0.2, the remaining 0.8 is
                // enough and Duration stays 1.
                if (Duration - Elapsed < duration)
                {
                    Duration = Duration + duration;
                }
                EndScaleX = scaleX;
                EndScaleY = scaleY;
                // The deltas are recomputed from the original start scale, not the current scale,
                // so later Update calls interpolate from that start toward the new end.
                DeltaX = EndScaleX - StartScaleX;
                DeltaY = EndScaleY - StartScaleY;
            } 
        }
    }

    public class DHMoveTo : CCFiniteTimeAction
    {
        protected CCPoint _endPosition;
        protected CCPoint _startPosition;

        protected override CCActionState StartAction(CCNode aTarget)
        {
            // This start position serves only Reverse; the state reads its own start position from
            // the view.
            _startPosition = ((DHView)aTarget).Position;
            return new DHMoveToState(this, aTarget, _endPosition);
        }
        public DHMoveTo(float t, CCPoint pos) : base(t)
        {
            _endPosition = pos;
        }
        /// <summary>
        /// Adds newduration to Duration every time and replaces the end point. A state already
        /// created from this action keeps the end point it was given when it started.
        /// </summary>
        public void ChangeAnim(float newduration, CCPoint EndPosition)
        {
            Duration = Duration + newduration;
            _endPosition = EndPosition;
        }
        public override CCFiniteTimeAction Reverse()
        {
            return new DHMoveTo(Duration, _startPosition);
        }
        private CCPoint StartPosition()
        {
            return _startPosition;
        }

        private CCPoint EndPosition()
        {
            return _endPosition;
        }
    }

    public class DHMoveToState : CCFiniteTimeActionState
    {
        private CCPoint _endPosition;
        private CCPoint _startPosition;
        private readonly DHView castedTarget;

        public DHMoveToState(DHMoveTo action, CCNode target, CCPoint endPoint)
            : base(action, target)
        {
            castedTarget = target as DHView;
            if (castedTarget == null)
                throw new InvalidOperationException("The argument target must be a DHView");
            _startPosition = castedTarget.Position;
            _endPosition = endPoint;
            // Registers on the view so callers can later retarget the running move through the
            // Change methods below.
            if (target is DHView)
            {
                ((DHView)target).PositionActionState = this;
            }
        }
        public CCPoint EndPosition()
        {
            return _endPosition;
        }
        public void ChangeStartPosition(CCPoint p)
        {
            _startPosition = p;
        }
        public void ChangeEndPosition(CCPoint p)
        {
            _endPosition = p;
        }
        public void ChangeSuperview(DHView newview)
        {
            // Reads castedTarget.superview, so it must be called while the target still has its
            // old superview. newview converts the start point out of that view's coordinates,
            // which keeps the interpolation anchored when the target is placed under newview.
            _startPosition = newview.ConvertPointFromView(_startPosition, castedTarget.superview);
        }
        public override void Update(float time)
        {
            castedTarget.Position = new CCPoint(_startPosition.X + (_endPosition.X - _startPosition.X) * time, _startPosition.Y + (_endPosition.Y - _startPosition.Y) * time);
            castedTarget.SetMaskDirty();
        }
    }

    public class DH3DRotateTo : CCFiniteTimeAction
    {
        protected float _toRotateX;
        protected float _fromRotateX;
        protected float _toRotateY;
        protected float _fromRotateY;
        public DH3DRotateTo(float duration, float rotatex, float rotatey) : base(duration)
        {
            this._toRotateX = rotatex;
            this._toRotateY = rotatey;
        }
        protected override CCActionState StartAction(CCNode aTarget)
        {
            // These captured angles serve only Reverse; the state reads the angles from the view
            // again.
            _fromRotateX = ((DHView)aTarget).GetRotate3DAngleXDirect ();
            _fromRotateY = ((DHView)aTarget).GetRotate3DAngleYDirect ();
            return new DH3DRotateToState(this, aTarget, _toRotateX, _toRotateY);
        }
        public override CCFiniteTimeAction Reverse()
        {
            return new DH3DRotateTo(Duration, _fromRotateX, _fromRotateY);
        }
    }
    public class DH3DRotateToState : CCFiniteTimeActionState
    {
        protected float _toRotateX;
        protected float _fromRotateX;
        protected float _toRotateY;
        protected float _fromRotateY;

        private readonly DHView castedTarget;

        public DH3DRotateToState(DH3DRotateTo action, CCNode target, float rotatex, float rotatey) : base(action, target)
        {
            castedTarget = target as DHView;
            if (castedTarget == null)
                throw new InvalidOperationException("The argument target must be a DHView");
            _fromRotateX = castedTarget.GetRotate3DAngleXDirect();
            _fromRotateY = castedTarget.GetRotate3DAngleYDirect();
            _toRotateX = rotatex;
            _toRotateY = rotatey;
        }

        public override void Update(float t)
        {
            // Both axes share one progress fraction: going from (0, 90) to (180, 0), t = 0.5 gives
            // (90, 45).
            castedTarget.SetRotate3DAngleXDirect(_fromRotateX + (_toRotateX - _fromRotateX) * t);
            castedTarget.SetRotate3DAngleYDirect(_fromRotateY + (_toRotateY - _fromRotateY) * t);
        }
    }
}
