// Stand-in for Mono.Android's android.app.Activity and Application (Android.App): an activity's lifecycle
// as Android drives it, its window, its intent and its result. Stubs.Activities is the activity manager:
// it keeps the task's back stack, runs the lifecycle on the main thread and resolves implicit intents.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
	[Register("android/app/Activity", DoNotGenerateAcw = true)]
	public class Activity : Context
	{
		Window _window;
		Intent _intent;

		public Activity() { }

		public virtual Intent Intent
		{
			get => _intent;
			set => _intent = value;
		}

		public virtual Window Window => _window ??= new Window(this);

		public virtual IWindowManager WindowManager => Android.Views.WindowManager.Instance;

		public bool IsFinishing { get; private set; }

		// Kept for a caller that started this activity for a result, and sent to it when this activity finishes.
		internal Result ResultCode = Result.Canceled;
		internal Intent ResultData;
		internal Activity ResultTo;
		internal int RequestCode;

		public virtual View FindViewById(int id) => Window.DecorView.FindViewById(id);

		public virtual void SetContentView(View view) => Window.SetContentView(view);

		public void RunOnUiThread(Action action)
		{
			if (Stubs.MainThread.IsMainThread)
				action();
			else
				Stubs.MainThread.Post(action);
		}

		public void SetResult(Result resultCode, Intent data)
		{
			ResultCode = resultCode;
			ResultData = data;
		}

		// Android starts the activity after the caller returns to the main loop; an implicit intent goes to the
		// activity whose intent filter takes it. Its result comes back to OnActivityResult when it finishes.
		public virtual void StartActivityForResult(Intent intent, int requestCode)
		{
			if (intent?.Component == null)
				intent = new Intent(intent).SetClass(this, Stubs.Activities.Resolve(intent));
			Stubs.MainThread.Post(() => Stubs.Activities.Start(intent, this, requestCode));
		}

		public virtual void Finish()
		{
			IsFinishing = true;
			Stubs.MainThread.Post(() => Stubs.Activities.Remove(this));
		}

		public virtual bool MoveTaskToBack(bool nonRoot)
		{
			Stubs.MainThread.Post(Stubs.Activities.Background);
			return true;
		}

		// The lifecycle, called by Stubs.Activities in Android's order.
		protected virtual void OnCreate(Bundle savedInstanceState) { }
		protected virtual void OnStart() { }
		protected virtual void OnRestart() { }
		protected virtual void OnResume() { }
		protected virtual void OnPause() { }
		protected virtual void OnStop() { }
		protected virtual void OnDestroy() { }
		protected virtual void OnNewIntent(Intent intent) { }
		protected virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data) { }

		internal void PerformCreate() => OnCreate(null);
		internal void PerformStart() => OnStart();
		internal void PerformRestart() => OnRestart();
		internal void PerformResume() => OnResume();
		internal void PerformPause() => OnPause();
		internal void PerformStop() => OnStop();
		internal void PerformDestroy() => OnDestroy();
		internal void PerformNewIntent(Intent intent) => OnNewIntent(intent);
		internal void SendResult() => ResultTo?.OnActivityResult(RequestCode, ResultCode, ResultData);
	}

	public enum Result
	{
		Canceled = 0,
		Ok = -1,
	}

	// The app's process-wide context.
	[Register("android/app/Application", DoNotGenerateAcw = true)]
	public class Application : Context
	{
		static Application _context;

		Application() { }

		public static Context Context => _context ??= new Application();

		public override Context ApplicationContext => this;
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public bool AlwaysRetainTaskState { get; set; }
		public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
		public bool Exported { get; set; }
		public string Icon { get; set; }
		public string Label { get; set; }
		public bool MainLauncher { get; set; }
		public bool ResizeableActivity { get; set; }
		public string Theme { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class IntentFilterAttribute : Attribute
	{
		public IntentFilterAttribute(string[] actions) { Actions = actions; }

		public string[] Actions { get; }
		public string[] Categories { get; set; }
		public string DataMimeType { get; set; }
	}
}

namespace Stubs
{
	using Android.App;
	using Android.Content;

	// The activity manager of this device: one task, its activities in a back stack. Everything runs on the
	// main thread; StartActivity and Finish post here, the device calls Start (the launch), Background,
	// Foreground and Quit directly.
	public static class Activities
	{
		static readonly List<Activity> _stack = new List<Activity>();

		public static Activity Top => _stack.Count == 0 ? null : _stack[_stack.Count - 1];

		public static bool InBackground { get; private set; }

		public static void Start(Intent intent, Activity resultTo = null, int requestCode = 0)
		{
			if (intent?.Component == null)
				throw new ActivityNotFoundException("No Activity found to handle " + intent?.Action);
			if (!MainThread.IsMainThread)
			{
				MainThread.Post(() => Start(intent, resultTo, requestCode));
				return;
			}
			Activity top = Top;
			if (top != null && top.GetType() == intent.Component && (intent.Flags & ActivityFlags.SingleTop) != 0)
			{
				if (!InBackground) top.PerformPause();
				top.PerformNewIntent(intent);
				if (!InBackground) top.PerformResume();
				return;
			}
			if (top != null && !InBackground) top.PerformPause();
			var activity = (Activity)Activator.CreateInstance(intent.Component);
			activity.Intent = intent;
			activity.ResultTo = resultTo;
			activity.RequestCode = requestCode;
			activity.PerformCreate();
			if (activity.IsFinishing)
			{
				activity.SendResult();
				activity.PerformDestroy();
				if (top != null && !InBackground) top.PerformResume();
				return;
			}
			_stack.Add(activity);
			activity.PerformStart();
			InBackground = false;
			activity.PerformResume();
			if (top != null) top.PerformStop();
		}

		internal static void Remove(Activity activity)
		{
			int index = _stack.IndexOf(activity);
			if (index < 0)
				return;
			bool wasTop = index == _stack.Count - 1;
			_stack.RemoveAt(index);
			activity.SendResult();
			if (wasTop && !InBackground)
			{
				activity.PerformPause();
				Activity below = Top;
				if (below != null)
				{
					below.PerformRestart();
					below.PerformStart();
					below.PerformResume();
				}
				activity.PerformStop();
			}
			activity.PerformDestroy();
		}

		// The exported activity of the app whose intent filter (the manifest's, which the build writes from the
		// [IntentFilter] attributes) takes the intent: its action, the default category that starting an activity
		// adds, and its MIME type (a filter's "*/*" takes any type).
		internal static Type Resolve(Intent intent)
		{
			bool takes(IntentFilterAttribute f) => f.Actions.Contains(intent.Action)
				&& f.Categories?.Contains(Intent.CategoryDefault) == true
				&& (f.DataMimeType == intent.Type || f.DataMimeType == "*/*" && intent.Type != null);
			return Sandbox.AppTypes.FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.Exported == true
					&& t.GetCustomAttributes<IntentFilterAttribute>().Any(takes))
				?? throw new ActivityNotFoundException("No Activity found to handle " + intent.Action + " of type " + intent.Type);
		}

		// The user leaves the app (home button, or the app moved its task back).
		public static void Background()
		{
			if (InBackground || Top == null)
				return;
			InBackground = true;
			Top.PerformPause();
			Top.PerformStop();
		}

		// The user comes back to the app.
		public static void Foreground()
		{
			if (!InBackground || Top == null)
				return;
			InBackground = false;
			Top.PerformRestart();
			Top.PerformStart();
			Top.PerformResume();
		}

		// The app is closed: every activity is destroyed, top first.
		public static void Quit()
		{
			Background();
			while (_stack.Count > 0)
			{
				Activity activity = Top;
				_stack.RemoveAt(_stack.Count - 1);
				activity.PerformDestroy();
			}
			InBackground = false;
		}
	}
}
