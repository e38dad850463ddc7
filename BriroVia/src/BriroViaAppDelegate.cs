/*
 * Runs the app's startup and lifecycle on CocosSharp for Android. ApplicationDidFinishLaunching
 * calls Initialise once, which sets content search paths, builds and runs the game scene, creates
 * the DollHouseViewController and nests the StartViewController's view inside the scene's clip
 * view. StartApp then applies any "room" launch link from the activity intent and starts the start
 * screen's animations. Going to the background pauses the start view, saves the game and closes
 * open pages before pausing the application; coming back unpauses it and runs StartApp again. The
 * static del field and DHHouse.Controller hold the shared instances.
 */
using System;
using System.Collections.Generic;
using CocosSharp;
using Android.Util;
using Android.Content;
using Android.Content.Res;

using System.IO;


namespace BriroVia
{
    public   class BriroViaAppDelegate : CCApplicationDelegate
    {
        public System.Action BackButton { get; set; }

        /// <summary>
        /// Static flag shared by every instance; ProviderFinished clears it.
        /// </summary>
        private static Boolean ProviderLock;

        private Boolean interrupted;
        private Boolean launchedWithURL;
        private Boolean initialised;

        public CCLabelAtlas DebugMemLabel;
        public static BriroViaAppDelegate del;
        public DollHouseViewController viewController;

        private void Initialise(CCApplication application,CCWindow mainWindow)
        {
            
            if (initialised)
            {
                return;
            }

            Utils.Log("Creating App Delegate");
            del = this;
            initialised = true;


            // Initialize the View

            application.PreferMultiSampling = false;
            application.ContentRootDirectory = "Content";

            application.ContentSearchPaths.Add("fonts");

            CCContentManager.SharedContentManager.SearchPaths.Add("HiRes");
            CCContentManager.SharedContentManager.SearchPaths.Add("Objects");
            CCContentManager.SharedContentManager.SearchPaths.Add("audio");
            CCContentManager.SharedContentManager.SearchPaths.Add("Store");
            CCTexture2D.OptimizeForPremultipliedAlpha = false;

            CCSize pixelSize = mainWindow.WindowSizeInPixels;
            CCScene.SetDefaultDesignResolution(pixelSize.Width, pixelSize.Height, CCSceneResolutionPolicy.ExactFit);

            // Ensure correct layout prior to launching view controller
            DHHouse.SharedDHHouse().ResetDefaultFamily();

            // Create a scene and layer
            CCScene gameScene = StageLayer.GameScene(mainWindow);

            // Run It
            mainWindow.RunWithScene(gameScene);
            // A non-null controller here means an earlier run already created one; the animator is
            // resumed before that controller is replaced below.
            if (DHHouse.Controller != null)
            {
                Animator.SharedAnimator.Resume();//restart animator in case it was destroyed on long save
            }
            
            DHHouse.Controller = new DollHouseViewController();
            this.viewController = DHHouse.Controller;
            this.viewController.LoadView();

            MPCHandler handler =  new MPCHandler();

            DHView v = this.viewController.View();

            StartViewController svc = new StartViewController();
            svc.Dhcontroller = this.viewController;
            // The cast relies on the scene's first child holding the clip view as its own first
            // child; any other scene layout throws an index or cast exception.
            DHView clipview = (DHView) gameScene.Children[0].Children[0];

            clipview.AddSubview(svc.View);

            this.viewController.StartViewController = svc;

            svc.ViewDidLoad();
       
            svc.Appview.AddSubview(v);

            float cscale = 1;
            
            {  svc.Appview.Center = new CCPoint(765, 236);
                    
                    svc.Appview.Bounds = new CGRect(0,0,1024,768);
                    cscale = 0.3659f;
                    svc.Appview.Scale = cscale;
                    svc.Appview.Rotation = 3.6f;
                    
            }
            // Appview sits at a fixed position, scale and tilt, fully transparent and ignoring
            // touches, so the house view inside it neither shows nor reacts until these values
            // change.
            svc.Appview.Alpha = 0;
            svc.Appview.UserInteractionEnabled = false;
          
            // Centres the start view horizontally and below the clip view's origin, in the clip
            // view's unscaled units: bounds 1024×768 at scale 2 give (256, -192).
            svc.View.Center = new CCPoint(clipview.Bounds.size.Width / clipview.Scale / 2,
                -clipview.Bounds.size.Height / clipview.Scale / 2);

            //Switch between versions of warning
            Utils.SetBoolPref("show_update_warning", true);
            Utils.SetBoolPref("show_notices", true);
            //Fix: non-family house reset on close
            if (DHHouse.SHA("stores")==275835666)
            {
                // Reached only when DHHouse.SHA of "stores" equals the fixed constant; stores then
                // count as installed and items are not reset, while any other result turns item
                // reset on.
                Utils.SetBoolPref("storesinstalled", true);
                Utils.SetBoolPref("reset_items", false);
            }
            else
            {
                Utils.SetBoolPref("reset_items", true);
            }

        }

        private List<String> appstried = new List<string>();
       
        public override void ApplicationDidFinishLaunching(CCApplication application, CCWindow mainWindow)
        {
            Utils.Log("ApplicationDidFinishLaunching");

            StorePage.FetchCatalog();//force reload catalog

            //Is's a new one?
            bool isnew = !initialised;
            DHView.Application = application;
            // Initialise sets initialised, which is why isnew was captured beforehand: the reload
            // and StartApp run only on this delegate's first launch, while every launch refetches
            // the catalog and registers with the server.
            Initialise(application,mainWindow);

            if (isnew)
            {
                this.viewController.Reload(false);

                StartApp();
                
            }

            DHHouse.RegisterAppWithServer();
            
        }

        private void StartApp()
        {
            String launchdata = getLaunchData();
            Utils.Log("launchdata = " + launchdata);
             launchedWithURL = false;
            if (launchdata != null)
            {
                Utils.Log("really here");
                String[] bits = launchdata.Split(new Char[] { '/' });
                Utils.Log("bits = " + bits.ToString());
                // A link such as "room/3/1/5" stores roomleft 3, roomup 1 and roomoffset 5 and
                // skips the title screen; a "room" link needs at least two numeric parts after it,
                // or the indexing or Convert.ToInt32 throws.
                if (bits.Length > 0 && bits[0].Equals("room"))
                {
                    Utils.SetIntPref("roomleft", Convert.ToInt32(bits[1]));
                    Utils.SetIntPref("roomup", Convert.ToInt32(bits[2]));
                    if (bits.Length > 3)
                    {
                        Utils.SetIntPref("roomoffset", Convert.ToInt32(bits[3]));
                    }
                    launchedWithURL = true;
                    viewController.NoTitleScreen = true;
                }

                Intent intent = DHHouse.Activity.Intent;
                // Removing the extra makes getLaunchData return null on later calls, so a return
                // to the foreground does not apply the same link again.
                intent.RemoveExtra("launchData");
                
            }

            StartViewController svc = viewController.StartViewController;
            if (svc != null)
            {
                svc.DoAnimations();

                if (launchedWithURL)
                {
                    launchedWithURL = false;
                }
            }

            
        }

        public override void ApplicationDidEnterBackground(CCApplication application)
        {
           
            Utils.Log("ApplicationDidEnterBackground");
            // Before a controller exists nothing is saved and the application is not paused.
            // Otherwise the start view is paused and an interruption begun before SaveGame, the
            // store, support page and dialog are closed after it, and the application is paused
            // last.
            if (viewController == null) { return; }
           
        
            viewController.StartViewController.PauseImmediately();
            viewController.BeginInterruption();
            viewController.TurnOffForceReset();
            DHHouse.SaveGame();
            viewController.StartViewController.CloseStore();
            SupportView.ClosePage();
            Utils.CancelDialog();
            Utils.Log("finished will resign");
            application.Paused = true;
        }

        public override void ApplicationWillEnterForeground(CCApplication application)
        {
            Utils.Log("ApplicationWillEnterForeground");
            // Unpausing comes before ApplicationDidBecomeActive, which ends the interruption begun
            // on entering the background and runs StartApp again.
            application.Paused = false;
            ApplicationDidBecomeActive();
        }

        private String getLaunchData()
        {
            Utils.Log("get launch data");
            Intent intent = DHHouse.Activity.Intent;
            // An activity reopened from the recent-apps list still carries its old intent extras,
            // so no launch data is returned in that case.
            if ((intent.Flags & Android.Content.ActivityFlags.LaunchedFromHistory) > 0)
            {
                Utils.Log("LaunchedFromHistory");
                return null;
            }else{
                return intent.GetStringExtra("launchData");
            }
        }


        private void ApplicationDidBecomeActive()
        {
            Utils.Log("applicationDidBecomeActive");
            if (this.viewController == null)
            {
                // Falls back to the shared DHHouse.Controller; if neither exists, the
                // null-conditional calls skip all work except creating the save folder.
                this.viewController = DHHouse.Controller;
            }
            StartViewController svc = viewController?.StartViewController;

            String dbpath = Utils.GetSavePath()+"/savegame";
            Directory.CreateDirectory(dbpath);

            viewController?.EndInterruption();

            if (viewController != null)
            {
                StartApp();
            }


        }

        
        
        
        private void AppReadyAfterLongSave()
        {
            DHHouse.Controller?.StartViewController?.DoneLoading();
            DHHouse.Controller?.EndInterruption();
            StartApp();
        }

        public void PrepareForReload()
        {
            DHHouse.Controller.PrepareForReload();
        }

        public static void ProviderFinished()
        {
            ProviderLock = false;
        }
       
    }
}
