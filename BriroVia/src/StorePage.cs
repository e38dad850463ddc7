/*
 * Builds an in-app store screen on a CocosSharp view tree and keeps it in step with RevenueCat
 * purchase data. ShowStore slides in a container, starts looping music and a spinner, and starts
 * fetching the catalog and purchase info. WaitForData then polls every half second until
 * subscriber info, offerings and the plist catalog are all present, and calls CreateStorePage to
 * lay out a map with markers and a horizontal strip of priced product buttons. The static catalog
 * starts as a bundled plist and is replaced by a downloaded copy once that copy parses. Tapping an
 * unowned product opens a StoreProductPage, and the restore button starts a restore whose
 * callbacks close and reopen the store.
 */
using System;
using System.Collections.Generic;
using CocosSharp;
using Claunia.PropertyList;
using Android.Content;
using Com.Revenuecat.Purchases;
using Com.Revenuecat.Purchases.Interfaces;
using System.Threading.Tasks;
using System.Net;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using Tonestro.Maui.RevenueCat.Android.Extensions;
using Kotlin.Jvm.Functions;


namespace BriroVia
{
	public class StorePage
	{
        /// <summary>
        /// Public static flag that ShowStore clears and RestorePurchase sets just before a restore
        /// starts.
        /// </summary>
        public static bool ShowAfterInterruption = false;
		/// <summary>
		/// Catalog root whose "iaps" array holds entries with name, img, title, shortdesc, markerx,
		/// markery and entitlement keys, as CreateStorePage reads them; null until FetchCatalog
		/// parses the bundled copy.
		/// </summary>
		public static NSDictionary IAPCatalog = null;
		/// <summary>
		/// Maps the normalized product id (camel case name turned into lower snake case) to that
		/// entry's localized title dictionary; LoadTitles rebuilds it.
		/// </summary>
		public static Dictionary<string, NSDictionary> IAPTitles;
		private UIControllerView baseView;
        private AVAudioPlayer music;
		private UIScrollView holder;
		private StoreProductPage ProductPage = null;
    	private DHView whiteout = null;
		/// <summary>
		/// Non-null while data is still awaited or a restore overlay is up, and RefreshStorePage
		/// relies on that to refuse a rebuild.
		/// </summary>
		private DHImageView spinner = null ;
        public void ShowStore(DHView root)
        {
			// These fetches are started and not awaited; WaitForData below polls until their
			// results are usable.
			FetchCatalog();
			DHHouse.FetchIAPInfo();
			DHHouse.FetchSubscriberInfo();
			ShowAfterInterruption = false;

			// Maps the 1024-unit design width onto the superview's width in points: a superview
			// 2048 pixels wide at scale 2 gives 1024 / 1024 = 1. The height is divided by the same
			// factor so the layout keeps its aspect ratio.
			var scale = root.Superview.Bounds.Size.Width / root.Superview.Scale / 1024f;
			baseView = new UIControllerView(new CGRect(0, 0, 1024, root.Superview.Bounds.size.Height / root.Superview.Scale / scale));
			baseView.Scale = scale;
			root.AddSubview(baseView);
            // With a bottom anchor at y 768 the container starts below the screen, and the
            // animation below slides it up to y 0 while fading it in.
            baseView.Center = new CCPoint(512, 768);
			((CCNode)baseView).AnchorPoint = new CCPoint(0.5f, 0);
			baseView.Alpha = 0;

			holder = new UIScrollView(baseView.Bounds);
			baseView.AddSubview(holder);
			holder.ContentSize = new CCSize(1024, 768);
			holder.BackgroundColor = new CCColor4B(0xff, 0xff, 0xff);

			music = new AVAudioPlayer();
			music.LoadFile("iap_ambient.mp3");
			// -1 loops until CloseStore stops and releases the player.
			music.NumberOfLoops = -1;
			if (music == null)
			{
				Utils.Log("oops" );
			}
			else
			{
				music.Play();
			}
			DHView.Animate(0.75f, new Action(() =>
			{
				baseView.Center = new CCPoint(512, 0);
				baseView.Alpha = 1;
			}));

			spinner = new DHImageView();
			var spinnerImage = DHImage.ImageNamed("spinner.png");
			spinner.Image = spinnerImage;
			spinner.Frame = new CGRect(0, 0, spinnerImage.Size.Width, spinnerImage.Size.Height);
			holder.AddSubview(spinner);
			spinner.Center = new CCPoint(holder.Bounds.size.Width / 2, holder.Bounds.size.Height / 2);
			spinner.Scale = 0.5f;

			// Turns 90 degrees every 0.2 seconds, repeated until the spinner's actions are
			// unscheduled or it is removed.
			var rotate = new CCRotateBy(0.2f, -90);
			var repeat = new CCRepeatForever(rotate);
			((CCNode)spinner).RunAction(repeat);

			var button = new DHButton();
			var closeButtonImage = DHImage.ImageNamed("purchase_close_button.png");
			button.SetImageForState(closeButtonImage, UIControlState.Normal);
			button.Frame = CGRect.Make(0, 0, closeButtonImage.Size.Width, closeButtonImage.Size.Height);
			baseView.AddSubview(button);
			button.AddTargetActionForControlEvents(DHHouse.Controller.StartViewController.CloseStore, UIControlEvent.TouchUpInside);


			// WaitForData checks before it decrements, so a value of 20 allows 21 polls at 0.5
			// second spacing, about ten seconds, before it gives up.
			retries = 20;
			WaitForData(0);
		}

		int retries = 0;
		/// <summary>
		/// Clears holder and rebuilds the page from the current catalog and purchase data. It does
		/// nothing while spinner exists, which means the page was never built or a restore is
		/// running.
		/// </summary>
		public void RefreshStorePage()
		{
			if (spinner != null)
				return;
			foreach (DHView v in holder.Subviews) {
				v.RemoveFromSuperview();
			}
			CreateStorePage();
		}

		public void CreateStorePage()
		{
			var mapImage = DHImage.ImageNamed("purchase_map.jpg");

			var map = new DHImageView(mapImage);
			holder.AddSubview(map);
			// The map is raised 40 units, and the strip and the catalog's marker y values add
			// extra back so they stay aligned with it.
			int extra = 40;
			map.Frame = CGRect.Make(0, 0-extra, mapImage.Size.Width, mapImage.Size.Height);
			map.UserInteractionEnabled = true;


			var subscribedProductIds = DHHouse.SubscriberInfo.AllPurchasedSkus;
			// Packages keyed by store SKU from three offerings; a SKU found in more than one keeps
			// the later one, so Bundles overrides PaidAreas, which overrides Trials.
			var priceingDictionary = new Dictionary<string, Com.Revenuecat.Purchases.Package>();
				if (DHHouse.SubscriptionOfferings != null && DHHouse.SubscriptionOfferings.All.Count > 0)
				{
					 var offerings = DHHouse.SubscriptionOfferings.All;
					 if (offerings.ContainsKey("Trials")) {
					    foreach (var package in offerings["Trials"].AvailablePackages) {
					       priceingDictionary[package.Product.Sku] = package;
					    }
				     }
					 if (offerings.ContainsKey("PaidAreas")) {
					    foreach (var package in offerings["PaidAreas"].AvailablePackages) {
					       priceingDictionary[package.Product.Sku] = package;
					    }
				     }
					 if (offerings.ContainsKey("Bundles")) {
					    foreach (var package in offerings["Bundles"].AvailablePackages) {
					       priceingDictionary[package.Product.Sku] = package;
					    }
				     }
				}

			var phid = new DHLabel(CGRect.Make(10f, 730, 300, 30));
			holder.AddSubview(phid);
			phid.Font = new UIFont("system", 15);
			phid.TextAlignment = CCTextAlignment.Right;
			phid.TextColor = new CCColor4B(0xc8, 0xc8, 0xc8);
			// Small grey label showing the original app user id from index 15 onward, only when
			// subscriber info and the id exist.
			if (DHHouse.SubscriberInfo!=null && DHHouse.SubscriberInfo.OriginalAppUserId != null)
				phid.SetText("" + DHHouse.SubscriberInfo.OriginalAppUserId.Substring(15));


			// Horizontal strip just below the map; its content width grows by each button's scaled
			// width.
			var dragView = new UIScrollView(CGRect.Make(0, mapImage.Size.Height + 20-extra, 1024, 320));
			holder.AddSubview(dragView);

		
			var markImageReady = DHImage.ImageNamed("purchase_map_marker_buy.png", false, false, false);
			var markImageRedeem = DHImage.ImageNamed("purchase_map_marker_redeem.png", false, false, false);
			var markImageOwned = DHImage.ImageNamed("purchase_map_marker_owned.png", false, false, false);

			var IAPs = IAPCatalog;
            var IAPArray = (NSArray)IAPs["iaps"];
            var dragviewwidth = 0;
            int trackingx = 0;
			// Turns on after an owned entry whose entitlements value is null, and from then on
			// later entries with a non-null entitlements value are skipped, so catalog order
			// matters.
			var hideLocked = false;

            var defaults = DHHouse.Activity.GetSharedPreferences("old", FileCreationMode.Private);
            // These four products can also count as owned through boolean flags in the "old"
            // shared preferences, keyed by the names on the right.
            var isSpecial = new Dictionary<string, string>{
				{ "access_homes", "houses" },
				{ "access_stores", "stores" },
				{ "access_hospital", "hospital" },
				{ "access_school", "school" },
            };

			for (int i = 0; i < IAPArray.Count; i++)
            {
				var iapEntry = (NSDictionary)IAPArray[i];
                var product = iapEntry["name"].ToString();
				// Turns the catalog name into SKU form by putting an underscore before each
				// uppercase letter after the first and lowercasing the result; "AccessHomes"
				// becomes "access_homes", which matches an isSpecial key.
				product = string.Concat(product.Select((x, i) => i > 0 && char.IsUpper(x) ? "_" + x.ToString() : x.ToString())).ToLower();

				Utils.Log(product);

                // Entries with no matching package are skipped, so they get neither a strip button
                // nor a map marker.
                if (priceingDictionary.ContainsKey(product))
                {
					Com.Revenuecat.Purchases.Package package;
					if (!priceingDictionary.TryGetValue(product, out package))
						Utils.Log("Error - not found");
                    Com.Revenuecat.Purchases.Package trialPackage = null;
					if (product.Contains("Trial") || iapEntry["entitlements"].ToObject() != null && hideLocked)
					{
						Utils.Log("not showing " + product);
						continue;
					}
					Utils.Log("  1");

					var button = new IAPViewControllerButton();
                    var buttonImage = DHImage.ImageNamed(iapEntry["img"].ToString(), false, true, false);
					button.SetImageForState(buttonImage, UIControlState.Normal);
					button.Frame = CGRect.Make(0, 0, buttonImage.Size.Width, buttonImage.Size.Height);
					button.Package = package;
					button.Catalog = (NSDictionary)IAPArray[i];

					Utils.Log("  2");

					var gloss = new DHLabel(CGRect.Make(30, 294, 190, 50));
					gloss.Font = UIFont.FontWithNameSize("UniversCondensed-Bold", 30);
					gloss.SetText(Utils.i18n((NSDictionary)((NSDictionary)IAPArray[i])["title"]));
					button.AddSubview(gloss);
					gloss.UserInteractionEnabled = false;
                    var price = new DHLabel(CGRect.Make(250, 296, 100, 30));
					price.TextColor = new CCColor4B(0x5a,0x82, 0x0b);
                    price.TextAlignment = CCTextAlignment.Right;

					Utils.Log("  3");

                    var layoutDirection = DHHouse.Activity.Resources.Configuration.LayoutDirection;
					// In right-to-left layouts each label is mirrored across the button image
					// width. The price center at x 300 on a 400-wide image moves to x 100.
					if (layoutDirection == Android.Views.LayoutDirection.Rtl )
                    {
						price.Center = new CCPoint(buttonImage.Size.Width - price.Center.X, price.Center.Y);
						gloss.Center = new CCPoint(buttonImage.Size.Width - gloss.Center.X, gloss.Center.Y);
					}

					Utils.Log("  4");

					DHImage markImage;
						foreach (var k in iapEntry.Keys) {
							Utils.Log(k);
						}

                    // An entry counts as owned if its "entitlement" value names an active
                    // entitlement in the subscriber info, or if it is a special product whose
                    // preference flag is set. Owned buttons show the owned text, ignore touches
                    // and drop to alpha 0.7, and the reordering pass below depends on that alpha.
                    if ((iapEntry["entitlement"]!=null && iapEntry["entitlement"].ToString() != null && DHHouse.SubscriberInfo?.Entitlements.Active.ContainsKey(iapEntry["entitlement"].ToString()) == true)
                        || (isSpecial.ContainsKey(product) && defaults!=null && defaults.GetBoolean(isSpecial[product], false))
						)
                    {
						Utils.Log("  5");

						markImage = markImageOwned;

						if (!product.Contains("Trial") && iapEntry["entitlements"].ToObject() == null)
							hideLocked = true;

						price.Font = UIFont.FontWithNameSize("UniversCondensed-Medium", 24);
						price.SetText(DHHouse.Activity.Resources.GetString(Resource.String.iap_button_owned));
						button.UserInteractionEnabled = false;
						button.Alpha = 0.7f;
						Utils.Log("  6");
					}
					else
                    {
						Utils.Log("  7");
						button.AddTargetActionForControlEvents(ShowProductPage, UIControlEvent.TouchUpInside);

						if (trialPackage != null)
						{
							button.Package = trialPackage;
							markImage = markImageOwned;
							hideLocked = true;
						}
						else
						{
							price.Font = UIFont.FontWithNameSize("UniversCondensed-Bold", 24);
							// Shows the store's localized, already formatted price string.
							if (package!= null)
								price.SetText(package.Product.Price.Formatted);
							markImage = markImageReady;
						}
					
					}
					
					Utils.Log("  8");
                    button.AddSubview(price);
					price.UserInteractionEnabled = false;
                    // The marker position comes from the catalog, with y shifted by extra to match
                    // the raised map; a markerx of 0 means the entry has no marker.
                    var markerCenter = new CCPoint(ExtensionMethods.MyExtensions.IntValue(((NSDictionary)IAPArray[i])["markerx"]), ExtensionMethods.MyExtensions.IntValue(((NSDictionary)IAPArray[i])["markery"]) + extra);
                    if (markerCenter.X != 0)
                    {
						var markerButton = new IAPViewControllerButton();
						markerButton.SetImageForState(markImage, UIControlState.Normal);
						map.AddSubview(markerButton);

						markerButton.Center = markerCenter;
						// Unowned markers open the same product page as the strip button, with the
						// same package and catalog entry. Owned markers get no action and no
						// highlight.
						if (markImage != markImageOwned)
                        {
							markerButton.AddTargetActionForControlEvents(ShowProductPage, UIControlEvent.TouchUpInside);
							markerButton.Package = button.Package;
							markerButton.Catalog = (NSDictionary)IAPArray[i];
						}
						else
						{
							markerButton.AdjustsImageWhenHighlighted = false;
						}
						Utils.Log("  9");


						markerButton.Alpha = 0;
						markerButton.Scale = 0.3f;
						// Each marker fades in and grows to 1.2 after a delay of 0.3 seconds times
						// its catalog index, then settles to 1 over 0.5 seconds. The entry at i =
						// 3 starts at 0.9 seconds, so markers pop in one after another.
						DHView.Animate(0.7, i * 0.3, UIViewAnimationOption.CurveEaseOut,
								 new Action(() =>
								 {
									 markerButton.Alpha = 1;
									 markerButton.Scale = 1.2f;
								 }), new Action<bool>((f) =>
								{
									DHView.Animate(0.5f, new Action(() =>
									{
										markerButton.Scale = 1f;
									}));
								}));
					}
					Utils.Log("  10");

					var titleLabel = new DHLabel(CGRect.Make(30, 327, 325, 25));
                    titleLabel.Font = UIFont.FontWithNameSize("UniversCondensed-Medium", 20);
                    titleLabel.TextColor = new CCColor4B(0xbe, 0xbe, 0xbe, 0xff);
                    titleLabel.SetText(Utils.i18n((NSDictionary)((NSDictionary)IAPArray[i])["shortdesc"]));

                    // Owned buttons are drawn smaller, at 0.6 against 0.8.
                    var scaleFactor = (markImage == markImageOwned ) ? 0.6f : 0.8f;
                    button.Scale = scaleFactor;
					
                    button.AddSubview(titleLabel);
					titleLabel.UserInteractionEnabled = false;
                    // Buttons sit side by side by scaled width. A 400-wide image at 0.8 is
                    // centered at x 160, and trackingx then advances to 320 for the next one.
                    button.Center = new CCPoint(trackingx + 0.5f * button.Bounds.Size.Width * scaleFactor, 0.5f * button.Bounds.Size.Height * scaleFactor);
                    dragView.AddSubview(button);
                    trackingx += (int)(button.Bounds.Size.Width * scaleFactor);

                    dragviewwidth = (int)(dragviewwidth + button.Bounds.Size.Width *scaleFactor);
                    Utils.Log("  11");
				}
            }

            // A content height of 200 fits inside the 320-tall strip, so only the width scrolls.
            dragView.ContentSize = new CCSize(dragviewwidth, 200);

			// Second layout pass: fully opaque buttons go first, then the dimmed owned ones, each
			// packed after the previous by scaled width, so owned items end up at the right end of
			// the strip.
			int offset2 = 0;
			foreach (DHView v in dragView.Subviews)
			{
				if (v.Alpha == 1)
				{
					v.Center = new CCPoint(offset2 + 0.5f * v.Bounds.Size.Width * v.Scale, v.Center.Y);
					offset2 += (int)(v.Bounds.Size.Width * v.Scale);
				}
			}
			foreach (DHView v in dragView.Subviews)
			{
				if (v.Alpha != 1)
				{
					v.Center = new CCPoint(offset2 + 0.5f * v.Bounds.Size.Width * v.Scale, v.Center.Y);
					offset2 += (int)(v.Bounds.Size.Width * v.Scale);
				}
			}

			// A 300-wide button at x 362 is centered on 512, the middle of the 1024 design width.
			var restoreButton = new DHButton(CGRect.Make(362, 700, 300, 50));
			var buyLabel = new DHLabel(CGRect.Make(0, 10, 300, 30));
			holder.AddSubview(restoreButton);
			restoreButton.AddSubview(buyLabel);

			buyLabel.Font = new UIFont("UniversCondensed-Bold", 25);
			buyLabel.TextAlignment = CCTextAlignment.Center ;
			buyLabel.TextColor = new CCColor4B(0xff, 0xff, 0xff);
			restoreButton.BackgroundColor = new CCColor4B(0x1e, 0x86, 0x39);

			buyLabel.SetText(DHHouse.Activity.Resources.GetString(Resource.String.restore_button));
			restoreButton.AddTargetActionForControlEvents(RestorePurchase, UIControlEvent.TouchUpInside);
			buyLabel.UserInteractionEnabled = false;
			restoreButton.UserInteractionEnabled = true;
		}

		/// <summary>
		/// Starts a restore on the shared Purchases instance with a delegating callback and returns
		/// that callback's Task. The token source is local, so nothing here ever cancels it.
		/// </summary>
		public static Task<CustomerInfo> RestorePurchasesAsync()
		{
            var cancellationTokenSource = new CancellationTokenSource();
            DelegatingReceiveCustomerInfoCallback callback = new DelegatingReceiveCustomerInfoCallback(cancellationTokenSource.Token);
            Purchases.SharedInstance.RestorePurchases(callback);
            return callback.Task;
        }

		/// <summary>
		/// Covers the store with a white layer that fades from 0.2 to 0.9 and takes touches, then
		/// puts a spinner on it and sets ShowAfterInterruption before the restore starts. Nothing
		/// here removes the layer or the spinner; the restore callbacks close and reopen the whole
		/// store.
		/// </summary>
		public void RestorePurchase(DHButton button)
		{
            whiteout = new DHView(baseView.Bounds);
            baseView.AddSubview(whiteout);
            whiteout.BackgroundColor = new CCColor4B(0xff, 0xff, 0xff);
            whiteout.UserInteractionEnabled = true;
            whiteout.Alpha = 0.2f;
            DHView.Animate(1.0f, new Action(() => { whiteout.Alpha = 0.9f; }));

            spinner = new DHImageView();
			var spinnerImage = DHImage.ImageNamed("spinner.png");
			spinner.Image = spinnerImage;
			spinner.Frame = new CGRect(0, 0, spinnerImage.Size.Width, spinnerImage.Size.Height);
			whiteout.AddSubview(spinner);
			spinner.Center = new CCPoint(whiteout.Bounds.size.Width / 2, whiteout.Bounds.size.Height / 2);
			spinner.Scale = 0.5f;

			var rotate = new CCRotateBy(0.2f, -90);
			var repeat = new CCRepeatForever(rotate);
			((CCNode)spinner).RunAction(repeat);

			ShowAfterInterruption = true;
            RestorePurchasesAsync();
            var restoredInfoAsync = PurchasesExtensions.RestorePurchasesAsync(Purchases.SharedInstance);
         }


		/// <summary>
		/// The sender must be an IAPViewControllerButton, which carries the package and catalog
		/// entry set in CreateStorePage. The strip ignores touches until CloseProductPage.
		/// </summary>
		public void ShowProductPage (DHButton button)
		{
            IAPViewControllerButton b = (IAPViewControllerButton)button;

			ProductPage = new StoreProductPage (b.Package, b.Catalog, this, baseView);
			holder.UserInteractionEnabled = false;
			ProductPage.ShowPage ();
		}

		/// <summary>
		/// Touch handling comes back before the null check, so the strip works again even when no
		/// product page is open.
		/// </summary>
		public void CloseProductPage ()
		{
			holder.UserInteractionEnabled = true;
			if (ProductPage == null)
				return;
			ProductPage.ClosePage ();
			ProductPage = null;
		}

		/// <summary>
		/// Stops and releases the music and blocks input. It then slides the container down and
		/// fades it out over 0.5 seconds, detaching it and clearing baseView once the animation
		/// completes.
		/// </summary>
		public void CloseStore()
		{
            if (music!=null)
            {
				music.Stop();
				music.Release();
				music = null;
			}
			baseView.UserInteractionEnabled = false;
			DHView.Animate(0.5f,
				    new Action(() =>
				    {
						baseView.Center = new CCPoint(512, 768);
						baseView.Alpha = 0;
					}),
				    new Action<bool>((f) =>
				    {
						baseView.RemoveFromSuperview();
						baseView = null;
			    }));
		}

		/// <summary>
		/// The lock is set while a download is in flight, and the loaded flag is set once a
		/// downloaded catalog parses. Either one stops FetchCatalog from starting another download.
		/// </summary>
		private static bool _fetchCatalogLock = false;
		private static bool _catalogLoaded = false;

		public static void FetchCatalog()
		{
			if (_catalogLoaded)
				return;

			if (_fetchCatalogLock)
				return;

			// The bundled catalog is parsed synchronously first, so IAPCatalog and IAPTitles are
			// usable even if the download is slow or fails.
			if (IAPCatalog == null)
			{
				IAPCatalog = (NSDictionary)PropertyListParser.Parse(Utils.getAsset("Content/Store/catalog.plist"));
				LoadTitles();
			}


			_fetchCatalogLock = true;
			var client = new WebClient();
			var uri = new Uri("https://iapstore.example/catalog.plist");
			client.DownloadFileCompleted += (sender, e) => client_DownloadFileCompleted(sender, e);
			try
            {
				// Saves into the app cache directory. If starting the download throws, the lock is
				// released so a later call can try again.
				client.DownloadFileAsync(uri, DHHouse.Activity.CacheDir.AbsolutePath + "/catalog.plist");
			}
			catch (Exception)
            {
				_fetchCatalogLock = false;
			}
		}

		/// <summary>
		/// Runs from the spinner's scheduler every 0.5 seconds, and f is the scheduler's time
		/// argument. Data is ready when subscriber info, offerings with at least one PaidAreas
		/// package and the catalog all exist, and the first package has a positive micros price or
		/// a title. Running out of retries closes the store and shows a load failure alert.
		/// </summary>
		public void WaitForData(float f)
		{
			Utils.Log("waitForData");
			if (retries-- == 0)
			{
				spinner.StopAnimating();
				Utils.Log("could not fetch product data");
				DHHouse.Controller.StartViewController.CloseStore();
				Utils.AlertDialog(DHHouse.Activity.Resources.GetString(Resource.String.iap_load_fail), "My BriroVia Plus");
				((CCNode)spinner).UnscheduleAll();
				return;
			}

			var offerings = DHHouse.SubscriptionOfferings;
			if (DHHouse.SubscriberInfo != null && offerings != null && offerings.All["PaidAreas"].AvailablePackages.Count > 0 && IAPCatalog != null)
			{
				var firstProduct = offerings.All["PaidAreas"].AvailablePackages[0].Product;
				if (firstProduct.Price.AmountMicros > 0 || firstProduct.Title != null)
				{
					((CCNode)spinner).UnscheduleAll();
					spinner.RemoveFromSuperview();
					spinner = null;
					CreateStorePage();
					return;
				}
			}
			((CCNode)spinner).Schedule(WaitForData, 0.5f);
		}

		/// <summary>
		/// The lock is released first, so a failed download can be retried by the next
		/// FetchCatalog. On a download or parse error the bundled catalog stays and _catalogLoaded
		/// stays false. On success the downloaded copy replaces it and the titles are rebuilt from
		/// it.
		/// </summary>
		private static void client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
		{
			_fetchCatalogLock = false;
			if (e.Error != null)
            {
				Utils.Log(e.Error.ToString());
				return;
			}

			Utils.Log("catalog.plist downloaded");

			try
            {
				IAPCatalog = (NSDictionary)PropertyListParser.Parse(DHHouse.Activity.CacheDir.AbsolutePath + "/catalog.plist");
				_catalogLoaded = true;
			}
			catch(Exception exception)
            {
				Utils.Log(exception.Message);
				return;
			}
			LoadTitles();
		}

		/// <summary>
		/// Holds what a tap should open: the RevenueCat package and the catalog entry for the
		/// product page.
		/// </summary>
		private class IAPViewControllerButton : DHButton
		{
			public Com.Revenuecat.Purchases.Package Package { get; set; }
			public NSDictionary Catalog { get; set; }
		}

		private static void LoadTitles()
		{
			// Uses the same name conversion as CreateStorePage, so keys match the SKU keys used
			// there; a later entry with the same normalized name overwrites an earlier one.
			IAPTitles = new Dictionary<string, NSDictionary>();
			var array = (NSArray)(StorePage.IAPCatalog["iaps"]);
			foreach(NSDictionary entry in array)
            {
				var name = entry["name"].ToString();
				name = string.Concat(name.Select((x, i) => i > 0 && char.IsUpper(x) ? "_" + x.ToString() : x.ToString())).ToLower();

				IAPTitles[name] = (NSDictionary)(entry["title"]);
			}
		}

        /// <summary>
        /// Callback for the restore started by RestorePurchasesAsync. Both outcomes close the store
        /// and show it again through the start view controller. An error then shows a restore
        /// failure alert, and success passes the customer info to DHHouse.
        /// </summary>
        private class DelegatingReceiveCustomerInfoCallback
			: DelegatingListenerBase<CustomerInfo>, IReceiveCustomerInfoCallback
		{
			public DelegatingReceiveCustomerInfoCallback(CancellationToken cancellationToken) : base(cancellationToken)
			{
             
            }
            public void OnError(PurchasesError error)
            {
                Utils.Log("RestoreErrorListener");
                Utils.Log(error.Message);
                DHHouse.Controller.StartViewController.CloseStore();
				DHHouse.Controller.StartViewController.ShowStore();
                Utils.AlertDialog(DHHouse.Activity.Resources.GetString(Resource.String.iap_restore_fail), "My BriroVia Plus");
			}

            public void OnReceived(CustomerInfo customerInfo)
            {
                Utils.Log("RestoreListener");
                DHHouse.Controller.StartViewController.CloseStore();
				DHHouse.Controller.StartViewController.ShowStore();
				DHHouse.PurchaserInfoRecieved(customerInfo);
            }
        }

        // success listener
        private class RestoreListener : Java.Lang.Object, IFunction1 {
            /// <summary>
            /// Kotlin function adapter for a successful restore. It does the same as the callback's
            /// OnReceived, casting the Java argument to CustomerInfo, and returns null because no
            /// value is needed.
            /// </summary>
            public Java.Lang.Object Invoke(Java.Lang.Object p0) {
                Utils.Log("RestoreListener");
                DHHouse.Controller.StartViewController.CloseStore();
                DHHouse.Controller.StartViewController.ShowStore();
                DHHouse.PurchaserInfoRecieved((CustomerInfo)p0);
                return null;
            }
        }
        // error listener
        private class RestoreErrorListener : Java.Lang.Object, IFunction1 {
            /// <summary>
            /// Kotlin function adapter for a failed restore. It logs the PurchasesError message,
            /// reopens the store and shows the failure alert, and returns null because no value is
            /// needed.
            /// </summary>
            public Java.Lang.Object Invoke(Java.Lang.Object p0) {
                Utils.Log("RestoreErrorListener");
                Utils.Log(((Com.Revenuecat.Purchases.PurchasesError)p0).Message);
                DHHouse.Controller.StartViewController.CloseStore();
                DHHouse.Controller.StartViewController.ShowStore();
                Utils.AlertDialog(DHHouse.Activity.Resources.GetString(Resource.String.iap_restore_fail), "My BriroVia Plus");
                return null;
            }
        }
    }
}
