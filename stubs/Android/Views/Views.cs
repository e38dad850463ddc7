// Stand-in for Mono.Android's android.view types (Android.Views) and Android.Resource.Id: an activity's
// window (flags, layout attributes, the decor view holding the content view), views with their laid-out
// size, system UI visibility and tree observer, and the display of a 1024x768 tablet (Stubs.Sandbox).
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android
{
	public static class Resource
	{
		public static class Id
		{
			public const int Content = 0x01020002;
		}
	}
}

namespace Android.Views
{
	[Register("android/view/View", DoNotGenerateAcw = true)]
	public class View : Java.Lang.Object
	{
		StatusBarVisibility _systemUiVisibility;
		IOnSystemUiVisibilityChangeListener _systemUiListener;
		ViewTreeObserver _observer;

		public View(Context context) { }

		public int Id { get; set; }

		public int Width { get; private set; }
		public int Height { get; private set; }

		// The parent places the view: its size is what the parent gives it.
		public void Layout(int l, int t, int r, int b)
		{
			Width = r - l;
			Height = b - t;
			if (Child != null)
				Child.Layout(0, 0, Width, Height);
		}

		// The single child a frame (decor or content) holds.
		internal View Child { get; private set; }

		// The child shares the tree's observer and fills the frame.
		internal void SetChild(View child)
		{
			Child = child;
			child._observer = ViewTreeObserver;
			child.Layout(0, 0, Width, Height);
		}

		internal View FindViewById(int id)
		{
			for (View v = this; v != null; v = v.Child)
				if (v.Id == id)
					return v;
			return null;
		}

		public ViewTreeObserver ViewTreeObserver => _observer ??= new ViewTreeObserver();

		// Android tells the listener when the visibility changes, from the main loop.
		public virtual StatusBarVisibility SystemUiVisibility
		{
			get => _systemUiVisibility;
			set
			{
				if (value == _systemUiVisibility)
					return;
				_systemUiVisibility = value;
				IOnSystemUiVisibilityChangeListener listener = _systemUiListener;
				if (listener != null)
					Stubs.MainThread.Post(() => listener.OnSystemUiVisibilityChange(value));
			}
		}

		public virtual void SetOnSystemUiVisibilityChangeListener(IOnSystemUiVisibilityChangeListener l) => _systemUiListener = l;

		public interface IOnSystemUiVisibilityChangeListener : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
		{
			void OnSystemUiVisibilityChange(StatusBarVisibility visibility);
		}
	}

	[Register("android/view/ViewTreeObserver", DoNotGenerateAcw = true)]
	public sealed class ViewTreeObserver : Java.Lang.Object
	{
		internal ViewTreeObserver() { }

		// No view tree is drawn here, so no pre-draw pass asks the listeners.
		public event EventHandler<PreDrawEventArgs> PreDraw { add { } remove { } }

		public class PreDrawEventArgs : EventArgs
		{
			public bool Handled { get; set; }
		}
	}

	[Register("android/view/Window", DoNotGenerateAcw = true)]
	public class Window : Java.Lang.Object
	{
		readonly View _decor;
		readonly View _content;

		// A full-screen window: the decor view holds the content frame, which holds the content view.
		internal Window(Context context)
		{
			_decor = new View(context);
			_decor.Layout(0, 0, Stubs.Sandbox.ScreenWidth, Stubs.Sandbox.ScreenHeight);
			_content = new View(context) { Id = Android.Resource.Id.Content };
			_decor.SetChild(_content);
		}

		public virtual View DecorView => _decor;

		public virtual WindowManagerLayoutParams Attributes { get; } = new WindowManagerLayoutParams();

		internal void SetContentView(View view) => _content.SetChild(view);

		public virtual void AddFlags(WindowManagerFlags flags) => Attributes.Flags |= flags;

		public virtual void ClearFlags(WindowManagerFlags flags) => Attributes.Flags &= ~flags;

		public virtual void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) => Attributes.Flags = (Attributes.Flags & ~mask) | (flags & mask);
	}

	[Register("android/view/WindowManager$LayoutParams", DoNotGenerateAcw = true)]
	public class WindowManagerLayoutParams : Java.Lang.Object
	{
		public WindowManagerFlags Flags { get; set; }
		public LayoutInDisplayCutoutMode LayoutInDisplayCutoutMode { get; set; }
	}

	public interface IWindowManager : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		Display DefaultDisplay { get; }
	}

	sealed class WindowManager : Java.Lang.Object, IWindowManager
	{
		internal static readonly WindowManager Instance = new WindowManager();

		public Display DefaultDisplay => Display.Default;
	}

	[Register("android/view/Display", DoNotGenerateAcw = true)]
	public class Display : Java.Lang.Object
	{
		internal static readonly Display Default = new Display();

		Display() { }

		// The app is full screen in immersive mode: its area is the whole screen.
		public void GetMetrics(DisplayMetrics outMetrics) => GetRealMetrics(outMetrics);

		public void GetRealMetrics(DisplayMetrics outMetrics)
		{
			outMetrics.WidthPixels = Stubs.Sandbox.ScreenWidth;
			outMetrics.HeightPixels = Stubs.Sandbox.ScreenHeight;
			outMetrics.Xdpi = Stubs.Sandbox.ScreenDpi;
			outMetrics.Ydpi = Stubs.Sandbox.ScreenDpi;
		}
	}

	[Flags]
	public enum StatusBarVisibility
	{
	}

	[Flags]
	public enum SystemUiFlags
	{
		LowProfile = 0x1,
		HideNavigation = 0x2,
		Fullscreen = 0x4,
		LayoutHideNavigation = 0x200,
		LayoutFullscreen = 0x400,
		Immersive = 0x800,
		ImmersiveSticky = 0x1000,
	}

	[Flags]
	public enum WindowManagerFlags
	{
		NotFocusable = 0x8,
		KeepScreenOn = 0x80,
		Fullscreen = 0x400,
		TranslucentStatus = 0x4000000,
	}

	public enum LayoutInDisplayCutoutMode
	{
		ShortEdges = 1,
	}

	public enum LayoutDirection
	{
		Ltr = 0,
		Rtl = 1,
	}
}
