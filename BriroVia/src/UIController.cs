/*
 * Routes touches between taps and nested scroll views, and builds a store product page that shows
 * a product, lets the user buy it behind a confirm dialog and a parental gate, and reports the
 * purchase result. UIControllerView claims every touch inside its bounds and hit-tests its own
 * subtree. A touch on plain content goes straight to the hit view. A touch over a scroll view is
 * held until it moves more than 15 points or 0.2 seconds pass, and is then given to the tapped
 * view or to a scroll view that accepts the move. StoreProductPage lays out a fixed 1024-wide
 * design, scaled to the screen, with images loaded in the background.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CocosSharp;

namespace BriroVia
{
    public class UIControllerView : DHView
    {
        /// <summary>
        /// Holds the first FakeTouch of a touch whose TouchesBegan has not yet been delivered;
        /// removing the entry marks the touch as decided.
        /// </summary>
        Dictionary<CCTouch, FakeTouch> FirstTouch;
        /// <summary>
        /// Start point in this view's coordinates, kept so the later decision hit-tests where the
        /// finger went down, not where it is now.
        /// </summary>
        Dictionary<CCTouch, CCPoint> FirstTouchLocation;
        /// <summary>
        /// The view that receives the touch. TryTouch may store null when no scroll view accepts
        /// the move, and later events are then dropped.
        /// </summary>
        Dictionary<CCTouch, DHView> ViewForTouch;
        /// <summary>
        /// True once moves should be forwarded straight to the target. False while a touch over a
        /// scroll view is still waiting for a decision.
        /// </summary>
        Dictionary<CCTouch, bool> FinalViewForTouch;

        public UIControllerView() : this(new CGRect(0,0,0,0))
        {
        }

        public UIControllerView(CGRect frame) : base(frame)
        {
            FirstTouch = new Dictionary<CCTouch, FakeTouch>();
            FirstTouchLocation = new Dictionary<CCTouch, CCPoint>();
            ViewForTouch = new Dictionary<CCTouch, DHView>();
            FinalViewForTouch = new Dictionary<CCTouch, bool>();
        }

        /// <summary>
        /// Any point in its own bounds hits this view itself, so all touches arrive here and are
        /// dispatched by the methods below, not by the base hit test.
        /// </summary>
        public override DHView HitTest(CCPoint point)
        {
            if (CGRect.ContainsPoint(Bounds, point))
            {
                return this;
            }
            return null;
        }

        /// <summary>
        /// Runs 0.2 s after a delayed touch began. If the touch is still pending, it forces the
        /// decision and gives the touch to the originally hit view. If the touch was already
        /// decided or ended, nothing happens.
        /// </summary>
        void TouchTimeout(CCTouch touch)
        {
            TryTouch(touch, true);
        }

        /// <summary>
        /// Decides a pending touch. Once it has moved more than 15 points on either axis, the
        /// smaller axis is zeroed: for example, dx = 20, dy = -5 becomes dx = 20, dy = 0, and equal
        /// magnitudes keep both. When final, the held TouchesBegan is replayed on the chosen view.
        /// </summary>
        void TryTouch(CCTouch touch, bool final)
        {
            FakeTouch first;
            FirstTouch.TryGetValue(touch, out first);
            if (first != null)
            {
                float dx = touch.Location.X - first.Location.X;
                float dy = first.Location.Y - touch.Location.Y;
                float scrollThreashold = 15;
                if (Math.Abs(dx) > scrollThreashold || Math.Abs(dy) > scrollThreashold)
                {
                    if (Math.Abs(dx) < Math.Abs(dy))
                    {
                        dx = 0;
                    }
                    if (Math.Abs(dy) < Math.Abs(dx))
                    {
                        dy = 0;
                    }
                    // The decision hit-tests again at the stored start point. If the front entry
                    // is not a scroll view, that view simply takes the touch.
                    List<DHView> list = HitTest(this, FirstTouchLocation[touch]);
                    if (list.Count > 0 && (!(list[0] is UIScrollView)))
                    {
                        ViewForTouch[touch] = list[0];
                    }
                    else
                    {
                        // The list puts outer scroll views before inner ones. Reversing it tries
                        // the innermost first, and the first whose CheckMove accepts the direction
                        // wins; rejection falls back to the next outer one.
                        list.Reverse();
                        UIScrollView scroll = null;
                        foreach (DHView view in list)
                        {
                            if (scroll == null && view is UIScrollView)
                            {
                                scroll = (UIScrollView)view;
                                if (!scroll.CheckMove(dx, dy))
                                {
                                    scroll = null;
                                }
                            }
                        }
                        ViewForTouch[touch] = scroll; 
                    }
                    // Movement past the threshold always ends the wait, even when no scroll view
                    // accepted it.
                    final = true;
                }
                if (final)
                {
                    DHView view = ViewForTouch[touch];
                    if (view != null)
                    {
                        view.TouchesBegan(new Claunia.PropertyList.NSSet(first));
                    }
                    // Removing the pending entry keeps the timeout and later moves from replaying
                    // TouchesBegan a second time.
                    FirstTouch.Remove(touch);
                    FinalViewForTouch[touch] = true;
                }
            }
        }

        /// <summary>
        /// Only one touch of the set is examined. With no hit at all the touch is ignored, and
        /// every scroll view under the finger is stopped either way.
        /// </summary>
        public override void TouchesBegan(Claunia.PropertyList.NSSet touches)
        {
            FakeTouch touch = (touches.AnyObject() as BriroVia.FakeTouch);
            CCPoint location = touch.LocationInView(this);
            DHView hit = base.HitTest(location);
            List<DHView> list = HitTest(this, location);
            if (list.Count == 0)
	            return;

            // The front entry is not a scroll view, so the hit view gets TouchesBegan at once and
            // moves are forwarded directly.
            if (!(list[0] is UIScrollView))
            {
                ViewForTouch[touch.RealTouch] = hit;
                FinalViewForTouch[touch.RealTouch] = true;
                FirstTouch[touch.RealTouch] = touch;
                FirstTouchLocation[touch.RealTouch] = location;
                hit.TouchesBegan(touches);
            }
            else if (hit != null && (hit != this))
            {
                // The timer is scheduled on the hit view, not on this view.
                hit.ScheduleOnce(delegate(float f)
                {
                    TouchTimeout(touch.RealTouch);
                }, 0.2f);
                ViewForTouch[touch.RealTouch] = hit;
                FinalViewForTouch[touch.RealTouch] = false;
                FirstTouch[touch.RealTouch] = touch;
                FirstTouchLocation[touch.RealTouch] = location;
            }

            foreach (DHView view in list)
            {
                if (view is UIScrollView)
                {
                    (view as UIScrollView).StopScroll();
                }
            }
        }

        /// <summary>
        /// Decided touches go straight to their target. Pending ones re-run the decision with the
        /// current position.
        /// </summary>
        public override void TouchesMoved(Claunia.PropertyList.NSSet touches)
        {
            FakeTouch touch = (touches.AnyObject() as BriroVia.FakeTouch);
            DHView first = null;
            ViewForTouch.TryGetValue(touch.RealTouch, out first);
            if (first != null && FinalViewForTouch[touch.RealTouch])
            {
                first.TouchesMoved(touches);
            }
            else
            {
                TryTouch(touch.RealTouch, false);
            }
        }

        /// <summary>
        /// A touch still pending when released first gets its held TouchesBegan, so a quick tap on
        /// scroll content still reaches the tapped view with a begin and an end. Touches with no
        /// stored target end silently.
        /// </summary>
        public override void TouchesEnded(Claunia.PropertyList.NSSet touches)
        {
            FakeTouch touch = (touches.AnyObject() as BriroVia.FakeTouch);
            DHView first = null;
            FakeTouch first2 = null;
            ViewForTouch.TryGetValue(touch.RealTouch, out first);
            FirstTouch.TryGetValue(touch.RealTouch, out first2);
            if (first != null)
            {
                if (first2 != null)
                {
                    first.TouchesBegan(new Claunia.PropertyList.NSSet(first2));
                }
                FirstTouch.Remove(touch.RealTouch);
                ViewForTouch.Remove(touch.RealTouch);
                first.TouchesEnded(touches);
            }
        }

        /// <summary>
        /// Builds the candidate list for a point in v's coordinates. Disabled, hidden or fully
        /// transparent views are skipped together with their subtrees. Subviews are visited from
        /// last-added to first, and the point is converted into each child's space.
        /// </summary>
        private List<DHView> HitTest(DHView v, CCPoint point)
        {
            List<DHView> l = new List<DHView>();
            if (!v.UserInteractionEnabled || v.Hidden || v.Alpha == 0)
            {
                return l;
            }
            // A scroll view is listed before anything inside it, which makes list[0] the outermost
            // scroll view on the path.
            if (v is UIScrollView)
            {
                if (CGRect.ContainsPoint(v.Bounds, point))
                {
                    l.Add(v);
                }
            }
            for (int i = v.Subviews.Count; i > 0; i--)
            {
                l.AddRange(HitTest(v.Subviews[i - 1], v.ConvertPointToView(point, v.Subviews[i - 1])));
            }
            // A non-scroll view is added only when nothing beneath it matched, so the list holds
            // scroll views plus the deepest hit views.
            if (l.Count == 0 && CGRect.ContainsPoint(v.Bounds, point))
            {
                l.Add(v);
            }
            return l;
        }
    }

    /// <summary>
    /// Button carrying the package that DoBuy reads back when it is pressed.
    /// </summary>
    public class IAPBuyButton : DHButton
    {
        private DHLabel label;
        public Com.Revenuecat.Purchases.Package Package { get; set; }
        public Claunia.PropertyList.NSDictionary Catalog { get; set; }
        /// <summary>
        /// Write-only. Each set replaces the previous label with a new one sized to the button's
        /// current Bounds, so Bounds must be set before Price. The label ignores touches so presses
        /// reach the button.
        /// </summary>
        public string Price
        {
            set
            {
                if (label != null)
                {
                    label.RemoveFromSuperview();
                }
                label = new DHLabel(Bounds);
                label.TextColor = new CCColor4B(255, 255, 255);
                label.Font = UIFont.FontWithNameSize("UniversCondensed-Medium", 34);
                label.TextAlignment = CCTextAlignment.Center;
                label.SetText(value);
                label.UserInteractionEnabled = false;
                AddSubview(label);
            }
        }
    }

	public class StoreProductPage
	{
		Claunia.PropertyList.NSDictionary catalog;
		Com.Revenuecat.Purchases.Package package;
		/// <summary>
		/// Set by DoBuy's confirm action and read by BuyPackage after the parental gate passes.
		/// </summary>
		Com.Revenuecat.Purchases.Package packageToBuy;

	    DHView baseView;
		UIControllerView parentview;
		StorePage parent;
		DHView bg;
		DHView whiteout;
		DHImageView spinner;

		public StoreProductPage (Com.Revenuecat.Purchases.Package package, Claunia.PropertyList.NSDictionary catalog, StorePage sp, UIControllerView root)
		{
			this.package = package;
            this.catalog = catalog;
			parentview = root;
			parent = sp;

            DHHouse.TrackEvent("Show Product: " + package.Product.Title);

            // Layout is authored 1024 units wide. For example, a superview 2048 wide with scale 1
            // gives a scale of 2.
            float scale = root.Superview.Bounds.Size.Width / root.Superview.Scale / 1024;
			
			// baseView is anchored at bottom-centre and placed at x = 512, y = 0 in root.
			baseView = new DHView(new CGRect(0, 0, 1024, root.Bounds.size.Height));
			baseView.Scale = scale;
			root.AddSubview(baseView);
			baseView.UserInteractionEnabled = true;
			baseView.Center = new CCPoint(1024/2, 0);
			baseView.AnchorPoint = new CCPoint(0.5f, 0);

            // Background, description and screenshots go inside this scroll view. The title bar,
            // title, buy button and close button go on baseView, so they stay fixed while the
            // content scrolls.
            UIScrollView scroll = new UIScrollView(baseView.Bounds);
            baseView.AddSubview(scroll);
            scroll.ContentSize = new CCSize(1024, 768);
            scroll.BackgroundColor = new CCColor4B(255, 255, 255);

            bg = new DHView(CGRect.Make(0, 0, 1024, 768));
			scroll.AddSubview(bg);

            LazyLoadBG(catalog["bg"].ToString());

            DHImageView img = new DHImageView(DHImage.ImageNamed("product_background_overlay.png"));
            // Keeps the image's aspect at full width: a 512×100 image becomes 1024×200. ZPosition
            // 10 keeps it above the background that LazyLoadBG adds to bg later.
            img.Frame = CGRect.Make(0, 0, 1024, img.Bounds.Size.Height * (1024 / img.Bounds.Size.Width));
            img.Layer.ZPosition = 10;
            bg.AddSubview(img);
            scroll.BackgroundColor = UIColor.WhiteColor();

			DHImageView bar = new DHImageView(DHImage.ImageNamed("product_background_title_bg.png"));
			bar.Frame = CGRect.Make(0, 0, 1024, bar.Bounds.Size.Height * (1024 / bar.Bounds.Size.Width));
			baseView.AddSubview(bar);

			DHLabel title = new DHLabel(CGRect.Make(200, 7, 624, 90));

            title.Font = UIFont.FontWithNameSize("Square721BT-Roman", 70);
            title.TextAlignment = CCTextAlignment.Center;
            title.SetText(Utils.i18n(catalog["title"] as Claunia.PropertyList.NSDictionary));
            baseView.AddSubview(title);
            title.UserInteractionEnabled = false;

            DHLabel description = new DHLabel(CGRect.Make(80, 470, 864, 360));
           
            description.Font = UIFont.FontWithNameSize("Square721BT-Roman", 30);
            description.TextAlignment = CCTextAlignment.Center;
            description.SetText(Utils.i18n(catalog["longdesc"] as Claunia.PropertyList.NSDictionary));
            scroll.AddSubview(description);
            description.UserInteractionEnabled = false;

            IAPBuyButton buyButton = new IAPBuyButton();
            buyButton.Bounds = CGRect.Make(0, 0, 100, 50);
            baseView.AddSubview(buyButton);
            // A price of zero micros shows "Free"; otherwise the store's formatted price is shown.
            if (package.Product.Price.AmountMicros == 0)
            {
                buyButton.Price = "Free";
            }
            else
            {
                buyButton.Price = package.Product.Price.Formatted;
            }
            // Puts the 100-wide button's right edge 37 from the right, so its centre is at x =
            // 937, y = 53.
            buyButton.Center = new CCPoint(1024 - 37 - buyButton.Bounds.Size.Width / 2, 53);

            buyButton.Package = package;
            buyButton.AddTargetActionForControlEvents(DoBuy, UIControlEvent.TouchUpInside);


            UIScrollView sview = new UIScrollView(CGRect.Make(0, 120, 1024, 300));
            scroll.AddSubview(sview);

            int x = 0;
            DHImage frame = DHImage.ImageNamed("product_screenshot_frame.png");

            // The catalog's "screens" entry must be an array of strings, or the cast throws. Each
            // screenshot cell is 268×199 with a 300 pitch, so three screens fill 40 to 908 and set
            // the content width to 940.
            foreach (Claunia.PropertyList.NSString item in (Claunia.PropertyList.NSArray)catalog["screens"])
            {
                DHView h = new DHView(CGRect.Make(40 + (x * 300), 50, 268, 199));
                sview.AddSubview(h);

                string url = "http://iapstore.example/screens/" + item.ToString();
                LoadImage(h, url);
                // The light grey shows until the download lands; a failed download leaves it grey.
                h.BackgroundColor = UIColor.LightGrayColor();

                DHImageView frame2 = new DHImageView(frame);
                h.AddSubview(frame2);
                // The frame is drawn at half its image size, centred in the cell, and ZPosition
                // 100 puts it above the downloaded picture.
                frame2.Frame = CGRect.Make(0, 0, frame2.Bounds.Size.Width / 2, frame2.Bounds.Size.Height / 2);
                frame2.Center = new CCPoint(134, 100);
                frame2.Layer.ZPosition = 100;
                x++;
            }

            sview.ContentSize = new CCSize(40 + (x * 300), sview.Bounds.Size.Height);
		
						
			DHButton close = new DHButton();
			DHImage closeImage = DHImage.ImageNamed("purchase_close_button.png");
			close.SetImageForState(closeImage, UIControlState.Normal);
			close.Frame = CGRect.Make(0, 0, closeImage.Size.Width, closeImage.Size.Height);
			baseView.AddSubview(close);
			// Closing is handled by the owning StorePage, not by ClosePage here.
			close.AddTargetActionForControlEvents(parent.CloseProductPage, UIControlEvent.TouchUpInside);


        }

        /// <summary>
        /// Shows a confirm dialog first. Its action records the button's package and opens a
        /// parental gate that calls BuyPackage when passed. DHHouse.AmazonStore selects which pair
        /// of resource strings the dialog uses.
        /// </summary>
        public void DoBuy(DHButton button)
        {
            Utils.Log("DoBuy");
            Action action = delegate
            {
                AndroidActivity.SetImmersive(DHHouse.Activity);
                packageToBuy = ((IAPBuyButton)button).Package;
                ParentalGate parental = new ParentalGate(parentview, BuyPackage);
                parental.ShowPage();
            };
            if (!DHHouse.AmazonStore)
            {
                Utils.AlertDialog(DHHouse.Activity.Resources.GetString(Resource.String.txt_parental_description), DHHouse.Activity.Resources.GetString(Resource.String.txt_parental_title), action);
            }
            else
            {
                Utils.AlertDialog(DHHouse.Activity.Resources.GetString(Resource.String.txt_parental_description_amz), DHHouse.Activity.Resources.GetString(Resource.String.txt_parental_title_amz), action);
            }
        }

		public void ShowPage()
		{
			parentview.AddSubview(baseView);
		}

		public void ClosePage()
		{
            baseView.RemoveFromSuperview();
		}

        /// <summary>
        /// Covers the page with a half-transparent white view that takes touches, so the page under
        /// it can't be used during the purchase. PurchaseListener then handles the result.
        /// </summary>
        public async void BuyPackage()
        {
            whiteout = new DHView(baseView.Bounds);
            baseView.AddSubview(whiteout);
            whiteout.BackgroundColor = new CCColor4B(255, 255, 255);
            whiteout.UserInteractionEnabled = true;
            whiteout.Alpha = 0.5f;

            DHHouse.TrackEvent("Attempt Purchase: " + packageToBuy.Product.Title);

            Com.Revenuecat.Purchases.Purchases.SharedInstance.PurchasePackage(DHHouse.Activity, packageToBuy, new PurchaseListener());
        }

        /// <summary>
        /// Loads the catalog's "bg" image on a new thread and attaches it through the
        /// SynchronizationContext captured at call time. Without a context, it attaches on the
        /// worker thread. Any exception is swallowed, leaving bg empty.
        /// </summary>
        private void LazyLoadBG(string filename)
        {
            System.Threading.SynchronizationContext context = System.Threading.SynchronizationContext.Current;
            System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(
                delegate
                {
                    try
                    {
                        DHImage image = DHImage.ImageNamed(catalog["bg"].ToString(), false, true);
                        System.Threading.SendOrPostCallback attach = delegate
                        {
                            try
                            {
                                DHImageView bgview = new DHImageView(image);
                                // bg is 1024×768, so the ratio is 1 and the image is shown at
                                // 1024×768.
                                bgview.Frame = CGRect.Make(0, 0, 1024, bg.Bounds.Size.Height * (1024 / bg.Bounds.Size.Width));
                                bg.AddSubview(bgview);
                                bg.Layer.ZOrder = 0;
                            }
                            catch (Exception) { }
                        };
                        if (context != null)
                        {
                            context.Post(attach, null);
                        }
                        else
                        {
                            attach(null);
                        }
                    }
                    catch (Exception) { }
                }));
            thread.Start();
        }

        /// <summary>
        /// Downloads one screenshot asynchronously. Any download error leaves the bytes null, and
        /// nothing is added. The WebClient is disposed when the method finishes.
        /// </summary>
        private async void LoadImage(DHView parent, string URL)
        {
            using (var webClient = new System.Net.WebClient())
            {
                var imageBytes = default(Byte[]);
                var url = new Uri(URL);
                try
                {
                    imageBytes = await webClient.DownloadDataTaskAsync(url);
                }
                catch (Exception)
                {
                }
                if (imageBytes != null)
                {
                    var imageTex = new CCTexture2D(imageBytes);
                    var image = new CCSprite(imageTex, null);
                    DHView imageview = new DHView ();
                    imageview.Frame = new CGRect (0,0,parent.Frame.size.Width,parent.Frame.size.Height);
                    imageview.AddChild(image);
                    image.FlipY = true;
                    parent.AddSubview(imageview);
                    // Scales the sprite's holder so the image width matches the cell: a 536-wide
                    // image in a 268-wide cell gets scale 0.5. It then fades in from transparent
                    // over half a second.
                    imageview.Scale = parent.Frame.Size.Width / image.ContentSize.Width;
                    imageview.Alpha = 0;
                    DHView.Animate(0.5, delegate
                        {
                            imageview.Alpha = 1;
                        });
                }
            }
        }

        /// <summary>
        /// Two-argument callback that treats p0 as the store transaction and p1 as the customer
        /// info. It records the first SKU, hands the info to DHHouse and shows the store again.
        /// </summary>
        private class PurchaseSuccessListener : Java.Lang.Object, Kotlin.Jvm.Functions.IFunction2
        {
            public Java.Lang.Object Invoke(Java.Lang.Object p0, Java.Lang.Object p1)
            {
                Utils.Log("PurchaseSuccessListener");
                Com.Revenuecat.Purchases.Models.StoreTransaction storeTransaction = (Com.Revenuecat.Purchases.Models.StoreTransaction)p0;
                DHHouse.TrackEvent("Purchase Success:" + storeTransaction.Skus.First());
                DHHouse.PurchaserInfoRecieved((Com.Revenuecat.Purchases.CustomerInfo)p1);
                DHHouse.Controller.StartViewController.ShowStore();

                return null;
            }
        }

        /// <summary>
        /// Two-argument callback that treats p0 as the purchase error. It closes the store, shows a
        /// localized message for a pending payment, and otherwise shows the error's own message.
        /// </summary>
        private class PurchaseFailureListener : Java.Lang.Object, Kotlin.Jvm.Functions.IFunction2
        {
            public Java.Lang.Object Invoke(Java.Lang.Object p0, Java.Lang.Object p1)
            {
                Utils.Log("PurchaseFailureListener");
                Utils.Log(((Com.Revenuecat.Purchases.PurchasesError)p0).Message);
                Com.Revenuecat.Purchases.PurchasesError purchasesError = (Com.Revenuecat.Purchases.PurchasesError)p0;
                DHHouse.TrackEvent("Purchase Fail: " + purchasesError.Code.ToString());
                DHHouse.Controller.StartViewController.CloseStore();
                if (purchasesError.Code == Com.Revenuecat.Purchases.PurchasesErrorCode.PaymentPendingError)
                {
                    Utils.AlertDialog(DHHouse.Activity.Resources.GetString(Resource.String.txt_PaymentPending), "My BriroVia Plus", null);
                }
                else
                {
                    Utils.AlertDialog(purchasesError.Message, "My BriroVia Plus", null);
                }
                
                return null;
            }
        }

    /// <summary>
    /// Result handler passed by BuyPackage, with the same success and failure handling as the two
    /// callbacks above.
    /// </summary>
    private class PurchaseListener : Java.Lang.Object, Com.Revenuecat.Purchases.Interfaces.IPurchaseCallback, Com.Revenuecat.Purchases.Interfaces.IPurchaseErrorCallback
            {
                public void OnCompleted(Com.Revenuecat.Purchases.Models.StoreTransaction storeTransaction, Com.Revenuecat.Purchases.CustomerInfo customerInfo)
                {
                    Utils.Log("PurchaseSuccessListener");
                    Com.Revenuecat.Purchases.Models.StoreTransaction storeTransaction1 = storeTransaction;
                    DHHouse.TrackEvent("Purchase Success:" + storeTransaction1.Skus.First());
                    DHHouse.PurchaserInfoRecieved(customerInfo);
                    DHHouse.Controller.StartViewController.ShowStore();
                }

                /// <summary>
                /// userCancelled is not read, so a cancelled purchase also closes the store and
                /// shows the error message.
                /// </summary>
                public void OnError(Com.Revenuecat.Purchases.PurchasesError error, bool userCancelled)
                {
                    Utils.Log(error.Message);
                    Com.Revenuecat.Purchases.PurchasesError purchasesError = error;
                    DHHouse.TrackEvent("Purchase Fail: " + purchasesError.Code.ToString());
                    DHHouse.Controller.StartViewController.CloseStore();
                    if (purchasesError.Code == Com.Revenuecat.Purchases.PurchasesErrorCode.PaymentPendingError)
                    {
                        Utils.AlertDialog(DHHouse.Activity.Resources.GetString(Resource.String.txt_PaymentPending), "My BriroVia Plus", null);
                    }
                    else
                    {
                        Utils.AlertDialog(purchasesError.Message, "My BriroVia Plus", null);
                    }
                }
        }
	}
}
