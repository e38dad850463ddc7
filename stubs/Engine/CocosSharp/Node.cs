// Stand-in for CocosSharp (the game's fork): the node tree (children and z-order, transforms, bounding boxes,
// conversions to and from world space, opacity cascade), CCLayer, CCScene, CCCamera, and the scheduler that
// ticks node schedules and running actions once per frame. A node's schedules and actions run only while it
// is in the running scene, as in CocosSharp; removing it with cleanup stops them.
using System;
using System.Collections.Generic;

namespace CocosSharp
{
	public interface ICCUpdatable
	{
		void Update(float dt);
	}

	public class CCCamera
	{
		public CCPoint3 CenterInWorldspace { get; set; }
		public CCPoint3 TargetInWorldspace { get; set; }
	}

	public class CCNode : IDisposable
	{
		static long arrivalCounter;

		CCPoint position;
		internal CCPoint anchorPoint;    // set directly by constructors: the game's views override AnchorPoint
		CCSize contentSize;
		float rotation, scaleX = 1, scaleY = 1, skewX, skewY;
		bool ignoreAnchorPointForPosition;
		byte opacity = 255;
		CCColor3B color = CCColor3B.White;
		int zOrder;
		long orderOfArrival;
		bool reorderChildDirty;
		CCCamera camera;
		CCWindow window;

		protected bool transformIsDirty = true;
		protected CCAffineTransform affineLocalTransform = CCAffineTransform.Identity;

		public CCNode()
		{
			Children = new CCRawList<CCNode>(false);
		}

		public string Name { get; set; }
		public CCNode Parent { get; private set; }
		public CCRawList<CCNode> Children { get; }
		public int ChildrenCount => Children.Count;

		public virtual CCPoint Position
		{
			get { return position; }
			set { position = value; transformIsDirty = true; }
		}

		public virtual float PositionX
		{
			get { return position.X; }
		}

		public virtual CCPoint AnchorPoint
		{
			get { return anchorPoint; }
			set { anchorPoint = value; transformIsDirty = true; }
		}

		internal CCPoint AnchorPointInPoints => new CCPoint(ContentSize.Width * anchorPoint.X, ContentSize.Height * anchorPoint.Y);

		public virtual CCSize ContentSize
		{
			get { return contentSize; }
			set { contentSize = value; transformIsDirty = true; }
		}

		public virtual bool IgnoreAnchorPointForPosition
		{
			get { return ignoreAnchorPointForPosition; }
			set { ignoreAnchorPointForPosition = value; transformIsDirty = true; }
		}

		// Degrees, clockwise.
		public virtual float Rotation
		{
			get { return rotation; }
			set { rotation = value; transformIsDirty = true; }
		}

		public virtual float Scale
		{
			set { ScaleX = value; ScaleY = value; }
		}

		public virtual float ScaleX
		{
			get { return scaleX; }
			set { scaleX = value; transformIsDirty = true; }
		}

		public virtual float ScaleY
		{
			get { return scaleY; }
			set { scaleY = value; transformIsDirty = true; }
		}

		public virtual float SkewX
		{
			get { return skewX; }
			set { skewX = value; transformIsDirty = true; }
		}

		public virtual float SkewY
		{
			get { return skewY; }
			set { skewY = value; transformIsDirty = true; }
		}

		public virtual bool Visible { get; set; } = true;

		public virtual byte Opacity
		{
			get { return opacity; }
			set { opacity = value; UpdateCascadeOpacity(); }
		}

		public virtual bool IsOpacityCascaded { get; set; }

		// The opacity after the cascade from parents that cascade theirs.
		public byte DisplayedOpacity
		{
			get
			{
				if (Parent != null && Parent.IsOpacityCascaded)
					return (byte)(opacity * Parent.DisplayedOpacity / 255);
				return opacity;
			}
		}

		public virtual CCColor3B Color
		{
			get { return color; }
			set { color = value; UpdateColor(); }
		}

		public virtual void UpdateColor()
		{
		}

		void UpdateCascadeOpacity()
		{
			UpdateColor();
			if (!IsOpacityCascaded)
				return;
			var children = Children;
			for (int i = 0; i < children.Count; i++)
				children[i].UpdateCascadeOpacity();
		}

		public virtual CCCamera Camera
		{
			get { return camera ??= new CCCamera(); }
		}

		public virtual CCWindow Window
		{
			get
			{
				for (CCNode n = this; n != null; n = n.Parent)
				{
					if (n.window != null)
						return n.window;
				}
				return null;
			}
			set { window = value; }
		}

		public int ZOrder
		{
			get { return zOrder; }
			set
			{
				zOrder = value;
				orderOfArrival = ++arrivalCounter;
				if (Parent != null)
					Parent.reorderChildDirty = true;
			}
		}

		// In the running scene of the live application's window: only then do its schedules, actions and
		// touch listeners run.
		internal bool IsRunning
		{
			get
			{
				CCNode n = this;
				while (n.Parent != null)
					n = n.Parent;
				CCWindow w = (n as CCScene)?.Window;
				return w != null && w.RunningScene == n && w.Application == CCApplication.SharedApplication;
			}
		}

		// Transforms

		public virtual void UpdateTransform()
		{
			float sx = scaleX, sy = scaleY;
			double radians = -rotation * Math.PI / 180.0;
			float c = (float)Math.Cos(radians), s = (float)Math.Sin(radians);
			// scale, then skew, then rotate
			var t = new CCAffineTransform(sx, 0, 0, sy, 0, 0);
			if (skewX != 0 || skewY != 0)
			{
				var skew = new CCAffineTransform(1, (float)Math.Tan(skewY * Math.PI / 180.0), (float)Math.Tan(skewX * Math.PI / 180.0), 1, 0, 0);
				CCAffineTransform.Concat(ref t, ref skew, out t);
			}
			var rot = new CCAffineTransform(c, s, -s, c, 0, 0);
			CCAffineTransform.Concat(ref t, ref rot, out t);
			CCPoint anchor = AnchorPointInPoints;
			CCPoint offset = t.Transform(new CCPoint(-anchor.X, -anchor.Y));
			float x = position.X + offset.X, y = position.Y + offset.Y;
			if (ignoreAnchorPointForPosition)
			{
				x += anchor.X;
				y += anchor.Y;
			}
			t.Tx = x;
			t.Ty = y;
			affineLocalTransform = t;
			transformIsDirty = false;
		}

		// Node space to parent space.
		public virtual CCAffineTransform AffineLocalTransform
		{
			get
			{
				if (transformIsDirty)
					UpdateTransform();
				return affineLocalTransform;
			}
		}

		// Node space to world (scene) space.
		public CCAffineTransform AffineWorldTransform
		{
			get
			{
				var t = AffineLocalTransform;
				for (CCNode p = Parent; p != null; p = p.Parent)
				{
					var pt = p.AffineLocalTransform;
					CCAffineTransform.Concat(ref t, ref pt, out t);
				}
				return t;
			}
		}

		public CCRect BoundingBox => AffineLocalTransform.Transform(new CCRect(0, 0, ContentSize.Width, ContentSize.Height));

		// A world point in the space this node's children live in.
		public CCPoint WorldToParentspace(CCPoint point)
		{
			return AffineWorldTransform.Inverse.Transform(point);
		}

		// Children

		public void AddChild(CCNode child, int zOrder = 0)
		{
			if (child == null)
				throw new ArgumentNullException(nameof(child));
			if (child.Parent != null)
				child.Parent.DetachChild(child, false);
			child.zOrder = zOrder;
			child.orderOfArrival = ++arrivalCounter;
			child.Parent = this;
			Children.Add(child);
			reorderChildDirty = true;
			if (child is CCLayer layer)
				layer.FitToScene();
		}

		public virtual void RemoveChild(CCNode child, bool cleanup = true)
		{
			if (child == null || child.Parent != this)
				return;
			DetachChild(child, cleanup);
		}

		public void RemoveFromParent(bool cleanup = true)
		{
			Parent?.RemoveChild(this, cleanup);
		}

		void DetachChild(CCNode child, bool cleanup)
		{
			if (cleanup)
				child.Cleanup();
			Children.Remove(child);
			child.Parent = null;
		}

		public void SortAllChildren()
		{
			if (!reorderChildDirty)
				return;
			var sorted = new List<CCNode>(Children);
			sorted.Sort((a, b) => a.zOrder != b.zOrder ? a.zOrder.CompareTo(b.zOrder) : a.orderOfArrival.CompareTo(b.orderOfArrival));
			for (int i = 0; i < sorted.Count; i++)
				Children[i] = sorted[i];
			reorderChildDirty = false;
		}

		// Stops the node's actions, schedules and touch listeners, and its children's.
		void Cleanup()
		{
			StopAllActions();
			UnscheduleAll();
			CCEventListener.RemoveListenersOf(this);
			var children = Children;
			for (int i = 0; i < children.Count; i++)
				children[i].Cleanup();
		}

		// Drawing: visits the tree in draw order, children with a negative z first.

		public void Visit()
		{
			var identity = CCAffineTransform.Identity;
			Visit(ref identity);
		}

		public virtual void Visit(ref CCAffineTransform parentWorldTransform)
		{
			if (!Visible)
				return;
			if (transformIsDirty)
				UpdateTransform();
			CCAffineTransform worldTransform;
			CCAffineTransform.Concat(ref affineLocalTransform, ref parentWorldTransform, out worldTransform);
			SortAllChildren();
			int i = 0;
			for (; i < Children.Count && Children[i].zOrder < 0; i++)
				Children[i].Visit(ref worldTransform);
			VisitRenderer(ref worldTransform);
			for (; i < Children.Count; i++)
				Children[i].Visit(ref worldTransform);
		}

		protected virtual void VisitRenderer(ref CCAffineTransform worldTransform)
		{
		}

		// Actions

		public CCActionState RunAction(CCAction action)
		{
			var state = action.Start(this);
			CCScheduler.Shared.AddAction(state);
			return state;
		}

		public void StopAction(CCActionState actionState)
		{
			if (actionState != null)
				CCScheduler.Shared.RemoveAction(actionState);
		}

		public void StopAllActions()
		{
			CCScheduler.Shared.RemoveActionsOf(this);
		}

		// Schedules

		public void Schedule(Action<float> selector)
		{
			Schedule(selector, 0);
		}

		public void Schedule(Action<float> selector, float interval)
		{
			CCScheduler.Shared.Add(selector, this, interval, CCScheduler.RepeatForever, 0, false);
		}

		public void ScheduleOnce(Action<float> selector, float delay)
		{
			CCScheduler.Shared.Add(selector, this, 0, 0, delay, false);
		}

		public void Unschedule(Action<float> selector)
		{
			CCScheduler.Shared.Remove(selector, this);
		}

		public void UnscheduleAll()
		{
			CCScheduler.Shared.RemoveAll(this);
		}

		// Touches

		public void AddEventListener(CCEventListener listener)
		{
			CCEventListener.Register(listener, this);
		}

		// Disposal

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
				Cleanup();
		}
	}

	public class CCLayer : CCNode
	{
		public CCLayer()
		{
			AnchorPoint = new CCPoint(0.5f, 0.5f);
			IgnoreAnchorPointForPosition = true;
		}

		// A layer in a scene covers the scene's design size.
		internal void FitToScene()
		{
			if (Parent is CCScene scene && ContentSize.Equals(CCSize.Zero))
				ContentSize = scene.DesignSize;
		}
	}

	public class CCScene : CCNode
	{
		static CCSize? defaultDesignResolution;

		public CCScene(CCWindow window)
		{
			Window = window;
			AnchorPoint = new CCPoint(0.5f, 0.5f);
			IgnoreAnchorPointForPosition = true;
			ContentSize = DesignSize;
		}

		public static void SetDefaultDesignResolution(float width, float height, CCSceneResolutionPolicy resPolicy)
		{
			defaultDesignResolution = new CCSize(width, height);
		}

		// World size in points (the design resolution, else the window's pixels).
		internal CCSize DesignSize => defaultDesignResolution ?? Window?.WindowSizeInPixels ?? CCSize.Zero;
	}

	// The frame's timers and running actions. Thread-safe: the game schedules from loader threads too.
	public class CCScheduler
	{
		internal const uint RepeatForever = uint.MaxValue - 1;
		internal static readonly CCScheduler Shared = new CCScheduler();

		class Timer
		{
			internal Action<float> Selector;
			internal object Target;
			internal float Interval, Delay, Elapsed;
			internal uint Repeat, Executed;
			internal bool Paused, Removed, UseDelay;
		}

		readonly List<Timer> timers = new List<Timer>();
		readonly List<CCActionState> actions = new List<CCActionState>();

		CCScheduler()
		{
		}

		public void Schedule(Action<float> selector, ICCUpdatable target, float interval, uint repeat, float delay, bool paused)
		{
			Add(selector, target, interval, repeat, delay, paused);
		}

		public void Unschedule(ICCUpdatable target)
		{
			RemoveAll(target);
		}

		internal void Add(Action<float> selector, object target, float interval, uint repeat, float delay, bool paused)
		{
			lock (timers)
			{
				foreach (var t in timers)
				{
					if (!t.Removed && t.Target == target && t.Selector == selector)
					{
						t.Interval = interval;
						return;
					}
				}
				timers.Add(new Timer { Selector = selector, Target = target, Interval = interval, Repeat = repeat, Delay = delay, UseDelay = delay > 0, Paused = paused });
			}
		}

		internal void Remove(Action<float> selector, object target)
		{
			lock (timers)
			{
				foreach (var t in timers)
				{
					if (t.Target == target && t.Selector == selector)
						t.Removed = true;
				}
				timers.RemoveAll(t => t.Removed);
			}
		}

		internal void RemoveAll(object target)
		{
			lock (timers)
			{
				foreach (var t in timers)
				{
					if (t.Target == target)
						t.Removed = true;
				}
				timers.RemoveAll(t => t.Removed);
			}
		}

		internal void AddAction(CCActionState state)
		{
			lock (actions)
				actions.Add(state);
		}

		internal void RemoveAction(CCActionState state)
		{
			lock (actions)
				actions.Remove(state);
		}

		internal void RemoveActionsOf(CCNode target)
		{
			lock (actions)
				actions.RemoveAll(a => a.Target == target);
		}

		static bool Active(object target)
		{
			return !(target is CCNode node) || node.IsRunning;
		}

		// One frame: running actions step first, then the timers fire.
		internal void Update(float dt)
		{
			CCActionState[] runningActions;
			lock (actions)
				runningActions = actions.ToArray();
			foreach (var state in runningActions)
			{
				lock (actions)
				{
					if (!actions.Contains(state))
						continue;
				}
				if (!Active(state.Target))
					continue;
				state.Step(dt);
				if (state.IsDone)
				{
					state.Stop();
					RemoveAction(state);
				}
			}

			Timer[] due;
			lock (timers)
				due = timers.ToArray();
			foreach (var t in due)
			{
				if (t.Removed || t.Paused || !Active(t.Target))
					continue;
				t.Elapsed += dt;
				bool fire = false;
				if (t.UseDelay)
				{
					if (t.Elapsed >= t.Delay)
					{
						fire = true;
						t.UseDelay = false;
					}
				}
				else if (t.Elapsed >= t.Interval)
				{
					fire = true;
				}
				if (!fire)
					continue;
				float elapsed = t.Elapsed;
				t.Elapsed = 0;
				if (t.Repeat != RepeatForever && t.Executed++ >= t.Repeat)
				{
					lock (timers)
					{
						t.Removed = true;
						timers.Remove(t);
					}
				}
				t.Selector(elapsed);
			}
		}
	}
}
