/*
 * Hosts the CocosSharp game on Android and routes Android lifecycle, sensor, back-button and
 * system-UI events into the shared DHHouse state. OnCreate runs in a fixed order. It hooks the
 * crash handlers, rotates the log, uploads any crash left by the previous run, rebuilds the game
 * application and then starts the analytics and purchase libraries. The crash handlers write
 * crash.txt and mpclog.txt into the cache directory, and the next OnCreate reads those files back
 * and posts them. OnResume and OnPause start and stop the MPC handler and the accelerometer feed
 * as a pair. SetupActivity takes shared intents and either forwards their launchData to another
 * package or returns to it.
 */
using System;
using System.IO;
using System.IO.Compression;
using Android.OS;
using Xamarin.Essentials;
using CocosSharp;
using Microsoft.Xna.Framework;
using Plugin.CurrentActivity;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Concurrent;
using System.Linq;

namespace BriroVia
{
	/// <summary>
	/// Because orientation and screen-size changes are declared here, Android delivers them to the
	/// running activity instead of destroying and recreating it.
	/// </summary>
	[Android.App.Activity(Label = "MyJalviVia", Icon = "@drawable/icon", MainLauncher = false, Theme = "@style/Theme.Splash", ResizeableActivity = true, AlwaysRetainTaskState = true, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    
	public class AndroidActivity : AndroidGameActivity, Android.Views.View.IOnSystemUiVisibilityChangeListener, Android.Hardware.ISensorEventListener
	{
		/// <summary>
		/// Kept static so the game outlives a recreated activity instance, and OnCreate tears down
		/// any existing one before building a new one.
		/// </summary>
		public static CCApplication application;

		/// <summary>
		/// OnCreate resets this to false on every creation.
		/// </summary>
		public static bool FinishedStartup = false;

		public static DateTime? ANRTime;
		/// <summary>
		/// Set to the wall-clock time at the start of each OnCreate.
		/// </summary>
		public static DateTime LaunchTime;

		/// <summary>
		/// Becomes true only at the end of InitLibs, once the purchase library is configured.
		/// </summary>
		public static bool LibsLoaded = false;

		protected override void OnResume()
		{
			Utils.Log("OnResume");
			// Singleton may return null, so the handler is only started when it exists, and
			// OnPause stops it the same way.
			MPCHandler mpc = MPCHandler.Singleton();
            if( mpc != null )
			    mpc.Start();

			// Threads that have no culture of their own then format numbers and dates as en-US,
			// whatever the device locale is.
			System.Globalization.CultureInfo.DefaultThreadCurrentCulture = new System.Globalization.CultureInfo("en-US");

            SetImmersive(this);

			// Registered again on every resume so that any visibility change calls
			// OnSystemUiVisibilityChange, which hides the bars again.
			Window.DecorView.SetOnSystemUiVisibilityChangeListener(this);

			DHHouse.FetchSubscriberInfo();

			var sensors = (Android.Hardware.SensorManager)GetSystemService(SensorService);
			// The game-rate accelerometer listener stays active only while the activity is
			// resumed, because OnPause unregisters it.
			sensors.RegisterListener(this, sensors.GetDefaultSensor(Android.Hardware.SensorType.Accelerometer), Android.Hardware.SensorDelay.Game);

			base.OnResume();
		}

		// The tilt in g (Android reads m/s²): y runs along the landscape screen, positive with its right side low.
		public void OnSensorChanged(Android.Hardware.SensorEvent e)
		{
			DHHouse house = DHHouse.SharedDHHouse();
			// Dividing by standard gravity turns a reading of about 9.81 m/s² into 1.0, so a
			// device lying flat reports z ≈ 1 and x, y ≈ 0.
			house.Accelerationx = e.Values[0] / Android.Hardware.SensorManager.GravityEarth;
			house.Accelerationy = e.Values[1] / Android.Hardware.SensorManager.GravityEarth;
			house.Accelerationz = e.Values[2] / Android.Hardware.SensorManager.GravityEarth;
		}

		/// <summary>
		/// This method is required by ISensorEventListener, and accuracy changes are ignored.
		/// </summary>
		public void OnAccuracyChanged(Android.Hardware.Sensor sensor, Android.Hardware.SensorStatus accuracy)
		{
		}

		protected override void OnPause()
		{
			Utils.Log("On Pause");
			MPCHandler mpc = MPCHandler.Singleton();
			if (mpc != null)
				mpc.Stop();
			((Android.Hardware.SensorManager)GetSystemService(SensorService)).UnregisterListener(this);

			base.OnPause();
		}

		/// <summary>
		/// Existing flags are kept because new ones are ORed in. Below API 19 only LowProfile is
		/// added. HideSystemUI then rewrites the flags on API 19–27.
		/// </summary>
		public static void SetImmersive( Android.App.Activity context )
		{
            Android.Views.View decorView = context.Window.DecorView;
            int uiOptions = (int)decorView.SystemUiVisibility;

            int newUiOptions = uiOptions;

            if (!context.PackageManager.HasSystemFeature("org.chromium.arc.device_management"))
            {
                newUiOptions |= (int)Android.Views.SystemUiFlags.LowProfile;
                if ((int)Android.OS.Build.VERSION.SdkInt >= 19)
                {
                    newUiOptions |= (int)Android.Views.SystemUiFlags.Fullscreen;
                    newUiOptions |= (int)Android.Views.SystemUiFlags.HideNavigation;
                    newUiOptions |= (int)Android.Views.SystemUiFlags.Immersive;
                    newUiOptions |= (int)Android.Views.SystemUiFlags.ImmersiveSticky;
                }
            }
            decorView.SystemUiVisibility = (Android.Views.StatusBarVisibility)newUiOptions;

            HideSystemUI(context);
		}

        protected override void OnNewIntent(Android.Content.Intent intent)
        {
            Utils.Log("OnNewIntent");
            // Stores the new intent on the activity recorded in DHHouse, so code reading that
            // activity's Intent sees the latest launch.
            DHHouse.Activity.Intent = intent;
        }

        /// <summary>
        /// All three crash hooks end up in storeCrash.
        /// </summary>
        private static void TaskSchedulerOnUnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs unobservedTaskExceptionEventArgs)
		{
			Utils.Log("crash1 " + unobservedTaskExceptionEventArgs.ToString());
			storeCrash(unobservedTaskExceptionEventArgs.Exception);
		}

		private static void CurrentDomainOnUnhandledException(object sender, UnhandledExceptionEventArgs unhandledExceptionEventArgs)
		{
			Utils.Log("crash2 " + unhandledExceptionEventArgs.ToString());
			storeCrash(unhandledExceptionEventArgs.ExceptionObject as Exception);
		}

		void HandleAndroidException(object sender, Android.Runtime.RaiseThrowableEventArgs e)
		{
			Utils.Log("crash3 " + e.ToString());
			storeCrash(e.Exception);
		}

        /// <summary>
        /// Overwrites crash.txt in the cache directory of DHHouse.Activity, and the next OnCreate
        /// finds it there, posts it and deletes it.
        /// </summary>
        private static void storeCrash( Exception ex )
		{
			string savePath = DHHouse.Activity.CacheDir.AbsolutePath + "/";
			File.WriteAllText(savePath + "crash.txt",ex.ToString());
			Utils.Log(ex.ToString());

			// also store the mpc log
			string mpc = MPCHandler.LastReceivedMessage;
			if (mpc != null)
			{
				// Text starting with "bplist" is treated as a binary property list and converted
				// to XML. If that fails, the output keeps the error message, the raw text and a
				// Base64 copy of its UTF-8 bytes.
				if (mpc.StartsWith("bplist"))
				{
					try
					{
						Claunia.PropertyList.NSDictionary d = (Claunia.PropertyList.NSDictionary)Claunia.PropertyList.PropertyListParser.Parse(mpc);

						mpc = d.ToXmlPropertyList();
					}
					catch (Exception ex2)
					{
						var base64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(mpc));
						mpc = "Parsing failed with error " + ex2.Message + "\n\n" + mpc + "\n\n" + base64;
					}
				}
				Utils.Log("Writing mpclog");

				Utils.Log(mpc);
                File.WriteAllText(savePath + "mpclog.txt", mpc.ToString());
            }
		}

		protected override void OnCreate(Android.OS.Bundle bundle)
		{
			// The handlers are attached before anything else so that failures during the rest of
			// startup are also written to crash.txt.
			AppDomain.CurrentDomain.UnhandledException += CurrentDomainOnUnhandledException;
			TaskScheduler.UnobservedTaskException += TaskSchedulerOnUnobservedTaskException;
			Android.Runtime.AndroidEnvironment.UnhandledExceptionRaiser += new EventHandler<Android.Runtime.RaiseThrowableEventArgs>( HandleAndroidException );

			base.OnCreate(bundle);

			FinishedStartup = false;

			LaunchTime = DateTime.Now;


			string savePath = this.CacheDir.AbsolutePath + "/";
			// On API 28 and later the window itself is made fullscreen and kept awake, so the flag
			// code further down leaves these versions out.
			if ((int)Android.OS.Build.VERSION.SdkInt >= 28)
			{
				Window.Attributes.LayoutInDisplayCutoutMode = Android.Views.LayoutInDisplayCutoutMode.ShortEdges;
				Window.AddFlags(Android.Views.WindowManagerFlags.TranslucentStatus);
				Window.AddFlags(Android.Views.WindowManagerFlags.Fullscreen);
				Window.AddFlags(Android.Views.WindowManagerFlags.KeepScreenOn);
			}





			// Wait for the view to be layouted as the view size is not available earlier.
			Android.Views.View mView = FindViewById(Android.Resource.Id.Content);
			// Setting Handled maps to the onPreDraw return value, so drawing passes are cancelled
			// until StartViewController.ReadyToStart becomes true. The handler is never removed.
			EventHandler<Android.Views.ViewTreeObserver.PreDrawEventArgs> nothing = delegate(object sender, Android.Views.ViewTreeObserver.PreDrawEventArgs e)
			{
				if (StartViewController.ReadyToStart)
				                      	e.Handled = true;
				                  else
				                      	e.Handled = false; };
			
			mView.ViewTreeObserver.PreDraw += nothing;

			System.Globalization.CultureInfo.DefaultThreadCurrentCulture = new System.Globalization.CultureInfo("en-US");
            // Runs on its own thread, and OnCreate neither waits for it nor joins it.
            var loadingThread = new Thread(() => {
                CrossCurrentActivity.Current.Init(this, bundle);
            });
            loadingThread.Start();
			// A null DHHouse.Activity means this is the first activity in the process, so the
			// previous run's log.txt becomes lastlog.txt. Any errors, such as a missing log.txt,
			// are swallowed.
			if (DHHouse.Activity == null)
			{
				try
				{
					File.Delete(savePath + "lastlog.txt");

					File.Move(savePath + "log.txt", savePath + "lastlog.txt");
                }
				catch (Exception  ex )
				{

				}
			}
            else
			    Utils.Log("StackTrace: " + Environment.StackTrace);
			// Assigned only after the check above so that the check still sees the earlier value.
			DHHouse.Activity = this;

			Utils.Log("Launched myjalvivia");

			Utils.Log("Starting BugSplat");
			// Crash reports are tagged with the installed package's version name.
			DHHouse.bugsplat = new BugSplatDotNetStandard.BugSplat("BriroVia", "myjalvivia", this.ApplicationContext.PackageManager.GetPackageInfo(this.ApplicationContext.PackageName, 0).VersionName);
			DHHouse.bugsplat.Description = $"{DeviceInfo.Manufacturer} {DeviceInfo.Model} : Android {DeviceInfo.Version}";

			if (DHHouse.SubscriberInfo != null)
			{
                // The null-conditional chain yields null when the subscriber info or its user id
                // is null.
                DHHouse.bugsplat.User = DHHouse.SubscriberInfo?.OriginalAppUserId?.Substring(15);
            }

			string crashPath = savePath + "crash.txt";
			// crash.txt only exists if storeCrash ran in an earlier process.
			if (File.Exists(crashPath))
			{
				// we crashed - send a bugsplat
				try
				{
					Utils.Log("***** Sending crash to bugsplat********");
					DHHouse.bugsplat.Attachments.Add(new FileInfo(savePath + "lastlog.txt"));

					string msg = File.ReadAllText(crashPath);
					// The file is deleted before posting, so a crash is sent at most once even if
					// Post throws.
					File.Delete(crashPath);

					BugSplatDotNetStandard.ExceptionPostOptions opts = new BugSplatDotNetStandard.ExceptionPostOptions();
					opts.Attachments.Add(new FileInfo(savePath + "lastlog.txt"));

                    // add the last save game
                    string gamepath = Utils.GetSavePath() + "/savegame";
					string p = System.IO.Path.Combine(gamepath, "savegame.plist");
					if (File.Exists(p))
					{
						// The save game is copied under the .gzip name, overwriting any earlier
						// copy, and that copy is attached.
						File.Copy(p, p + ".gzip", true);
						opts.Attachments.Add(new FileInfo(p + ".gzip"));
					}

                    if (File.Exists(savePath + "mpclog.txt"))
					{
						// Renaming with overwrite leaves no mpclog.txt behind, so the next
						// storeCrash starts a fresh file.
						File.Move(savePath + "mpclog.txt", savePath + "mpc-log.txt", true);
						opts.Attachments.Add(new FileInfo(savePath + "mpc-log.txt"));
					}


					DHHouse.bugsplat.Post(msg, opts);
					Utils.Log(msg);
				}
				catch( Exception ex )
				{
					Utils.Log("ERROR SENDING CRASH");
					Utils.Log(ex.Message);
				}
			}

			        // Hide navigation bar here, so there is no bouncing when animation starts.
			        Android.Views.View decorView = Window.DecorView;
			        int uiOptions = (int)decorView.SystemUiVisibility;

			        int newUiOptions = uiOptions;

			        // Does the same as SetImmersive but skips the immersive flags on API 28 and
			        // later, where the window flags set earlier already apply.
			        if (!PackageManager.HasSystemFeature("org.chromium.arc.device_management"))
			        {
			            newUiOptions |= (int)Android.Views.SystemUiFlags.LowProfile;
			            if ((int)Android.OS.Build.VERSION.SdkInt >= 19 && (int)Android.OS.Build.VERSION.SdkInt < 28)
			            {
			                newUiOptions |= (int)Android.Views.SystemUiFlags.Fullscreen;
			                newUiOptions |= (int)Android.Views.SystemUiFlags.HideNavigation;
			                newUiOptions |= (int)Android.Views.SystemUiFlags.Immersive;
			                newUiOptions |= (int)Android.Views.SystemUiFlags.ImmersiveSticky;
			            }
			        }
			        decorView.SystemUiVisibility = (Android.Views.StatusBarVisibility)newUiOptions;

			// A game left over from an earlier activity instance is fully torn down here: its view
			// controller is disposed, then the game is exited and disposed, and the static field
			// is cleared.
			if (application != null)
			{
				if (((BriroViaAppDelegate)application.ApplicationDelegate).viewController != null)
				{
					((BriroViaAppDelegate)application.ApplicationDelegate).viewController.StartViewController.Dispose();

					((BriroViaAppDelegate)application.ApplicationDelegate).viewController.StartViewController = null;

					((BriroViaAppDelegate)application.ApplicationDelegate).viewController = null;
				}
                DHHouse.Controller = null;

                application.ExitGame();

				application.Dispose();
				application = null;
                // The shared animator is resumed after the old game is gone.
                Animator.SharedAnimator.Resume();
            }

			if (application == null)
			{
				Utils.Log("Starting CCApplication");
				application = new CocosSharp.CCApplication(true);

				application.ApplicationDelegate = new BriroViaAppDelegate();



                ((BriroViaAppDelegate)application.ApplicationDelegate).BackButton = BackButton;

                // The CocosSharp view becomes the whole content view, and it must be set before
                // StartGame.
                SetContentView(application.AndroidContentView);

				Utils.Log("StartGame");
				application.StartGame();
				Utils.Log("StartGame done");
			}
			else
			{
                DHHouse.TrackEvent("Attempt to create second CCApplication");
				Utils.Log("Attempt to create second CCApplication");
			}

			Window.DecorView.SetOnSystemUiVisibilityChangeListener(this);
			HideSystemUI(this);

            // Analytics and purchases start only after the game view is running.
            InitLibs();

		}
		/// <summary>
		/// RevenueCat runs in observer mode for the Play Store. The library then only observes
		/// purchases made through the app's own billing code.
		/// </summary>
		private void InitLibs()
		{
			Utils.Log("Starting Appcenter");
			Microsoft.AppCenter.AppCenter.Start("YOUR_APPCENTER_APP_SECRET", typeof(Microsoft.AppCenter.Analytics.Analytics));

            Utils.Log("Using Google Play Store");

			var config = new Com.Revenuecat.Purchases.PurchasesConfiguration.Builder(DHHouse.Activity, "YOUR_REVENUECAT_API_KEY")
				.ObserverMode(true)
				.Store(Com.Revenuecat.Purchases.Store.PlayStore)
				.Build();

			Com.Revenuecat.Purchases.Purchases.Configure(config);


			var pm = this.ApplicationContext.PackageManager;
			var installer = pm.GetInstallerPackageName(this.ApplicationContext.PackageName);


			// Customer-info updates go to the delegating listener, and library logging is sent
			// through DHLogHandler.
			Com.Revenuecat.Purchases.Purchases.SharedInstance.UpdatedCustomerInfoListener = new DelegatingReceivePurchaserInfoListener(default(CancellationToken));
			Com.Revenuecat.Purchases.Purchases.LogHandler = new DHLogHandler();
			// Set before the fetch calls, so code they trigger sees the libraries as loaded.
			LibsLoaded = true;
			DHHouse.FetchIAPInfo();
			DHHouse.FetchSubscriberInfo();


            DHHouse.TrackEvent("App Started");
		}
		/// <summary>
		/// The first press pauses the game. A press while it is already paused moves the task to
		/// the background and tells the delegate it entered the background.
		/// </summary>
		void BackButton()
		{	
			StartViewController svc = ((BriroViaAppDelegate)application.ApplicationDelegate).viewController.StartViewController;
			if (svc.Paused == true)
			{
				Utils.Log("back button pressed");
				Game.Activity.MoveTaskToBack(true);
				((BriroViaAppDelegate)application.ApplicationDelegate).ApplicationDidEnterBackground(application);

			}
			else
			{
				svc.PauseImmediately();
			}

		}

		/// <summary>
		/// Whenever the system shows the bars again, for example after a swipe, they are hidden
		/// once more.
		/// </summary>
		public void OnSystemUiVisibilityChange(Android.Views.StatusBarVisibility visibility)
		{
			HideSystemUI(this);
		}

		private static void HideSystemUI(Android.App.Activity activity)
		{
			// Devices that report this system feature keep their system UI unchanged.
			if (activity.PackageManager.HasSystemFeature("org.chromium.arc.device_management"))
			{
				return;
			}

			int uiOptions2;
			uiOptions2 = (int)Android.Views.SystemUiFlags.HideNavigation | (int)Android.Views.SystemUiFlags.ImmersiveSticky;
			 
			 // The flags are written only on API 19–27, and outside that range the method changes
			 // nothing.
			 if ((int)Android.OS.Build.VERSION.SdkInt >= 19 && (int)Android.OS.Build.VERSION.SdkInt < 28)
			{
				uiOptions2 |= (int)Android.Views.SystemUiFlags.Immersive;
				uiOptions2 |= (int)Android.Views.SystemUiFlags.LayoutFullscreen;
				uiOptions2 |= (int)Android.Views.SystemUiFlags.LayoutHideNavigation;

				activity.Window.DecorView.SystemUiVisibility = (Android.Views.StatusBarVisibility)uiOptions2;

			}
		}

		protected override void OnActivityResult(int requestCode, [Android.Runtime.GeneratedEnum] Android.App.Result resultCode, Android.Content.Intent data)
		{
			Utils.Log("recieved result");
			Utils.Log(requestCode.ToString());
			Utils.Log(resultCode.ToString());
			if (data != null)
			{
				Utils.Log(data.DataString);
			}

			base.OnActivityResult(requestCode, resultCode, data);
			// The delegate is told the provider has finished whatever the request or result code
			// was.
			BriroViaAppDelegate.ProviderFinished();
		}
	}

	

	/// <summary>
	/// Sends every RevenueCat log level to Utils.Log as "tag: message". E also appends the
	/// throwable's message, or nothing if the throwable is null.
	/// </summary>
	public class DHLogHandler : Java.Lang.Object, Com.Revenuecat.Purchases.ILogHandler
	{
		public void D(string tag, string msg)
		{
			Utils.Log(tag + ": " + msg);
        }

		public void E(string tag, string msg, Java.Lang.Throwable throwable)
		{
			Utils.Log(tag + ": " + msg + ", Exception: " + throwable?.Message);
        }

		public void I(string tag, string msg)
		{
			Utils.Log(tag + ": " + msg);
        }

		public void V(string tag, string msg)
		{
			Utils.Log(tag + ": " + msg);
        }

		public void W(string tag, string msg)
		{
			Utils.Log(tag + ": " + msg);
        }
	}

	/// <summary>
	/// Exported so other apps can reach it. The second filter accepts ACTION_SEND with any MIME
	/// type.
	/// </summary>
	[Android.App.Activity(Icon = "@drawable/icon", Label = "Helper", Exported = true)]
	[Android.App.IntentFilter(new[] { Android.Content.Intent.ActionSend }, Categories = new[] {
			Android.Content.Intent.CategoryDefault
		}, DataMimeType = "application/setup")]
	[Android.App.IntentFilter(new[] { Android.Content.Intent.ActionSend }, Categories = new[] {
			Android.Content.Intent.CategoryDefault
		}, DataMimeType = "*/*")]
	public class SetupActivity : Android.App.Activity
	{
		protected override void OnCreate(Android.OS.Bundle bundle)
		{
			base.OnCreate(bundle);
            // Later code that reads DHHouse.Activity, including storeCrash's cache path, then uses
            // this activity.
            DHHouse.Activity = this;

			dosetup();
		}
		protected override void OnResume()
		{
			Utils.Log("On resume");
			base.OnResume();
			// dosetup runs from both OnCreate and OnResume, and each run finishes the activity.
			dosetup();
		}

		// Returns an OK result with a fixed URI, then routes on the launchData extra. Without that
		// extra the activity simply finishes.
		void dosetup()
		{
			string packageName = PackageName;
			Utils.Log("Hello from Activity " + packageName);
			var resultIntent = new Android.Content.Intent();
			var message = "Result to be returned....";
			resultIntent.SetData(Android.Net.Uri.Parse(message));
			
			SetResult(Android.App.Result.Ok, resultIntent);

			string Version = "";
			try
			{
				var packageInfo = PackageManager.GetPackageInfo(PackageName, 0);
				Version = packageInfo.VersionName;
			}
			catch( Android.Content.PM.PackageManager.NameNotFoundException ex )
			{
				ex.PrintStackTrace();
				Version = "1.1.1.1";
			}

			DHHouse.SetupProvider();

			Android.Content.Intent info2 = this.Intent;
			if (info2?.GetStringExtra("launchData") == null)
			{
				Finish();
				return;
			}
			Utils.Log(info2.GetStringExtra("launchData"));

            // The first segment is ignored. For "setup/x.y/a/b" the segments are 4, so it starts
            // action "x.y.SETUP_PROVIDER_ACTIVITY" with launchData "setup/a/b". For "setup/x.y" it
            // falls through and relaunches package "x.y".
            string[] info = info2.GetStringExtra("launchData").Split('/');
            if (info.Length > 2)
			{
				string prefix = info[1];
				Android.Content.Intent newintent = new Android.Content.Intent(prefix + ".SETUP_PROVIDER_ACTIVITY");
				string lp = "setup";
				for (int i = 2; i < info.Length; i++)
				{
					lp += "/" + info[i];
				}
				newintent.PutExtra("launchData", lp);
				Utils.Log("launching to " + info[1]);
				StartActivity(newintent);
			}
			else
			{
				DHHouse.TrackEvent("Returning to " + info[info.Length - 1]);
				Utils.Log("returning to " + info[info.Length - 1]);
				// The launch intent is null if the package isn't installed or has no launcher
				// entry, and then nothing is started.
				Android.Content.Intent launchIntent = this.PackageManager.GetLaunchIntentForPackage(info[info.Length - 1]);
				if (launchIntent != null)
					StartActivity(launchIntent);
			}
			Finish();
		}
	}

}
