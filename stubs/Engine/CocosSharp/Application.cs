// Stand-in for CocosSharp (the game's fork): the application, its window and touches. The device drives it:
// it sets CCContentManager.AssetsFolder, lets the game's activity build the CCApplication, then calls
// StepFrame(dt) once per frame. The first frame after StartGame launches the delegate (as CocosSharp does
// from LoadContent); each frame reads the touch panel, dispatches touches to the running scene's listeners,
// runs actions and schedules, and visits the scene, recording what it draws (CCWindow.Screen).
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;

namespace CocosSharp
{
	public class CCApplicationDelegate
	{
		public virtual void ApplicationDidFinishLaunching(CCApplication application, CCWindow mainWindow)
		{
		}

		public virtual void ApplicationDidEnterBackground(CCApplication application)
		{
		}

		public virtual void ApplicationWillEnterForeground(CCApplication application)
		{
		}
	}

	public class CCApplication : GameComponent
	{
		// The device's screen: the main window's size.
		public static CCSize ScreenSizeInPixels { get; set; } = new CCSize(1024, 768);

		public static CCApplication SharedApplication { get; private set; }
		public static GraphicsDeviceManager XnaDeviceManager { get; private set; }

		// The game starts inactive: the activity's first OnResume activates it (ApplicationWillEnterForeground), as MonoGame does.
		bool started, launched, exited, inBackground = true;

		public CCApplication(bool isFullScreen = true)
		{
			SharedApplication = this;
			XnaDeviceManager = new GraphicsDeviceManager();
			MainWindow = new CCWindow(this, ScreenSizeInPixels);
			AndroidContentView = new Android.Views.View(Game.Activity);
			AndroidGameActivity.Paused += OnActivityPaused;
			AndroidGameActivity.Resumed += OnActivityResumed;
		}

		public CCApplicationDelegate ApplicationDelegate { get; set; }
		public CCWindow MainWindow { get; }
		public Android.Views.View AndroidContentView { get; }
		public CCScheduler Scheduler => CCScheduler.Shared;
		public bool PreferMultiSampling { get; set; }
		public bool Paused { get; set; }

		public string ContentRootDirectory
		{
			get { return CCContentManager.SharedContentManager.RootDirectory; }
			set { CCContentManager.SharedContentManager.RootDirectory = value; }
		}

		public List<string> ContentSearchPaths => CCContentManager.SharedContentManager.SearchPaths;

		public void StartGame()
		{
			started = true;
		}

		public void ExitGame()
		{
			exited = true;
		}

		// One frame of dt seconds (called by the device).
		public void StepFrame(float dt)
		{
			if (exited || !started)
				return;
			if (!launched)
			{
				launched = true;
				ApplicationDelegate?.ApplicationDidFinishLaunching(this, MainWindow);
			}
			if (Paused)
				return;
			MainWindow.DispatchTouches(TouchPanel.TakeTouches());
			CCScheduler.Shared.Update(dt);
			MainWindow.Render();
		}

		void OnActivityPaused(object sender, EventArgs e)
		{
			if (!launched || exited || inBackground)
				return;
			inBackground = true;
			ApplicationDelegate?.ApplicationDidEnterBackground(this);
		}

		void OnActivityResumed(object sender, EventArgs e)
		{
			if (!inBackground || exited)
				return;
			inBackground = false;
			ApplicationDelegate?.ApplicationWillEnterForeground(this);
		}

		protected override void Dispose(bool disposing)
		{
			exited = true;
			AndroidGameActivity.Paused -= OnActivityPaused;
			AndroidGameActivity.Resumed -= OnActivityResumed;
			if (SharedApplication == this)
				SharedApplication = null;
			base.Dispose(disposing);
		}
	}

	public class CCWindow
	{
		readonly Dictionary<int, CCTouch> touches = new Dictionary<int, CCTouch>();
		List<CCDrawnItem> lastFrame = new List<CCDrawnItem>();

		internal CCWindow(CCApplication application, CCSize sizeInPixels)
		{
			Application = application;
			WindowSizeInPixels = sizeInPixels;
			CCRenderTexture.CreateScreen(sizeInPixels);
		}

		public CCApplication Application { get; }
		public CCSize WindowSizeInPixels { get; }
		public CCScene RunningScene { get; private set; }

		// What the last frame drew, in draw order (read by the device).
		public List<CCDrawnItem> Screen => new List<CCDrawnItem>(lastFrame);

		public void RunWithScene(CCScene scene)
		{
			scene.Window = this;
			RunningScene = scene;
		}

		CCSize DesignSize => RunningScene?.DesignSize ?? WindowSizeInPixels;

		internal CCPoint ScreenToWorld(CCPoint p)
		{
			CCSize d = DesignSize;
			return new CCPoint(p.X * d.Width / WindowSizeInPixels.Width, d.Height - p.Y * d.Height / WindowSizeInPixels.Height);
		}

		internal CCRect WorldToScreen(CCRect r)
		{
			CCSize d = DesignSize;
			float sx = WindowSizeInPixels.Width / d.Width, sy = WindowSizeInPixels.Height / d.Height;
			return new CCRect(r.MinX * sx, (d.Height - r.MaxY) * sy, r.Size.Width * sx, r.Size.Height * sy);
		}

		internal void Render()
		{
			if (RunningScene == null)
				return;
			var items = new List<CCDrawnItem>();
			CCDrawing.Targets.Clear();    // each frame starts on the screen
			CCDrawing.Screen = items;
			CCDrawing.ScreenWindow = this;
			try
			{
				RunningScene.Visit();
			}
			finally
			{
				CCDrawing.Screen = null;
			}
			lastFrame = items;
		}

		// Each touch keeps one CCTouch from press to release; listeners get them one event at a time.
		internal void DispatchTouches(List<TouchLocation> events)
		{
			foreach (var e in events)
			{
				var location = new CCPoint(e.X, e.Y);
				if (!touches.TryGetValue(e.Id, out CCTouch touch))
				{
					if (e.State != TouchLocationState.Pressed)
						continue;
					touch = new CCTouch(this, location);
					touches[e.Id] = touch;
				}
				else
				{
					touch.MoveTo(location);
				}
				if (e.State == TouchLocationState.Released)
					touches.Remove(e.Id);
				var list = new List<CCTouch> { touch };
				foreach (var listener in CCEventListener.RunningTouchListeners())
				{
					var handler = e.State == TouchLocationState.Pressed ? listener.OnTouchesBegan
						: e.State == TouchLocationState.Moved ? listener.OnTouchesMoved : listener.OnTouchesEnded;
					handler?.Invoke(list, new CCEvent());
				}
			}
		}
	}

	public class CCTouch
	{
		readonly CCWindow window;

		internal CCTouch(CCWindow window, CCPoint screenLocation)
		{
			this.window = window;
			LocationOnScreen = PreviousLocationOnScreen = screenLocation;
		}

		internal void MoveTo(CCPoint screenLocation)
		{
			PreviousLocationOnScreen = LocationOnScreen;
			LocationOnScreen = screenLocation;
		}

		// Screen pixels, origin at the top left.
		public CCPoint LocationOnScreen { get; private set; }
		public CCPoint PreviousLocationOnScreen { get; private set; }

		// World points, origin at the bottom left.
		public CCPoint Location => window.ScreenToWorld(LocationOnScreen);
		public CCPoint PreviousLocation => window.ScreenToWorld(PreviousLocationOnScreen);
	}

	public class CCEvent
	{
	}

	public abstract class CCEventListener
	{
		static readonly List<KeyValuePair<CCEventListener, CCNode>> registered = new List<KeyValuePair<CCEventListener, CCNode>>();

		internal static void Register(CCEventListener listener, CCNode node)
		{
			lock (registered)
				registered.Add(new KeyValuePair<CCEventListener, CCNode>(listener, node));
		}

		internal static void RemoveListenersOf(CCNode node)
		{
			lock (registered)
				registered.RemoveAll(kv => kv.Value == node);
		}

		// Touch listeners whose node is in the running scene, latest first.
		internal static List<CCEventListenerTouchAllAtOnce> RunningTouchListeners()
		{
			var result = new List<CCEventListenerTouchAllAtOnce>();
			lock (registered)
			{
				for (int i = registered.Count - 1; i >= 0; i--)
				{
					if (registered[i].Key is CCEventListenerTouchAllAtOnce touch && registered[i].Value.IsRunning)
						result.Add(touch);
				}
			}
			return result;
		}
	}

	public class CCEventListenerTouchAllAtOnce : CCEventListener
	{
		public Action<List<CCTouch>, CCEvent> OnTouchesBegan { get; set; }
		public Action<List<CCTouch>, CCEvent> OnTouchesMoved { get; set; }
		public Action<List<CCTouch>, CCEvent> OnTouchesEnded { get; set; }
		public Action<List<CCTouch>, CCEvent> OnTouchesCancelled { get; set; }
	}
}
