using System;
using CocosSharp;

namespace BriroVia
{
	// The title screen. It shows the house as a small tilted picture (Appview, placed by the app delegate)
	// with a loading indicator until the house is loaded; tapping the picture starts play: the house grows
	// to the full screen and takes touches. Pause goes back to the title. It offers the store, the support
	// id (once the customer info has arrived) and resetting the house.
	public class StartViewController : IDisposable
	{
		public static bool ReadyToStart { get; private set; }

		public DHView View { get; private set; }
		public DHView Appview { get; private set; }
		public DollHouseViewController Dhcontroller { get; set; }
		public bool Paused { get; private set; }

		private DHView controls;
		private DHButton playbutton;
		private DHButton supportbutton;
		private DHImageView spinner;
		private StorePage store;
		private bool loading;

		private CCPoint titleCenter;
		private float titleScale;
		private float titleRotation;

		public StartViewController()
		{
			View = new DHView(CGRect.Make(0, 0, 1024, 768));
			Paused = true;
		}

		public void ViewDidLoad()
		{
			DHImageView background = new DHImageView(DHImage.ImageNamed("start_background.png"));
			View.AddSubview(background);
			background.Frame = CGRect.Make(0, 0, 1024, 768);
			background.UserInteractionEnabled = false;

			Appview = new DHView(CGRect.Make(0, 0, 1024, 768));
			View.AddSubview(Appview);

			controls = new DHView(CGRect.Make(0, 0, 1024, 768));
			View.AddSubview(controls);

			playbutton = new DHButton(CGRect.Make(0, 0, 1024, 768));
			playbutton.AdjustsImageWhenHighlighted = false;
			controls.AddSubview(playbutton);
			playbutton.AddTargetActionForControlEvents(Start, UIControlEvent.TouchUpInside);

			AddButton("start_store_button.png", CGRect.Make(80, 420, 240, 90), ShowStore);
			AddButton("start_reset_button.png", CGRect.Make(80, 540, 240, 90), ResetHouse);
			supportbutton = AddButton("start_support_button.png", CGRect.Make(20, 700, 160, 50), ShowSupportPage);
			supportbutton.Hidden = DHHouse.SubscriberInfo == null;
		}

		private DHButton AddButton(string imagename, CGRect frame, Action action)
		{
			DHButton button = new DHButton();
			button.SetImageForState(DHImage.ImageNamed(imagename), UIControlState.Normal);
			controls.AddSubview(button);
			button.Frame = frame;
			button.AddTargetActionForControlEvents(action, UIControlEvent.TouchUpInside);
			return button;
		}

		public void DoAnimations()
		{
			ReadyToStart = true;
			if (!Paused)
			{
				return;
			}
			playbutton.Center = Appview.Center;
			playbutton.Bounds = Appview.Bounds;
			playbutton.Scale = Appview.Scale;
			playbutton.Rotation = Appview.Rotation;

			controls.Alpha = 0;
			DHView.Animate(0.5, () => {
				controls.Alpha = 1;
			});
		}

		public void Loading()
		{
			loading = true;
			Appview.Alpha = 0;
			if (spinner != null)
			{
				return;
			}
			DHImage image = DHImage.ImageNamed("spinner.png");
			spinner = new DHImageView(image);
			spinner.UserInteractionEnabled = false;
			View.AddSubview(spinner);
			spinner.Center = Appview.Center;
			((CCNode)spinner).RunAction(new CCRepeatForever(new CCRotateBy(0.2f, -90)));
		}

		public void DoneLoading()
		{
			loading = false;
			if (spinner != null)
			{
				spinner.RemoveFromSuperview();
				spinner = null;
			}
			DHView.Animate(0.5, () => {
				Appview.Alpha = 1;
			});
		}

		public void Start()
		{
			if (!Paused || loading)
			{
				return;
			}
			Paused = false;
			titleCenter = Appview.Center;
			titleScale = Appview.Scale;
			titleRotation = Appview.Rotation;
			controls.UserInteractionEnabled = false;

			DHView.Animate(0.6, 0, UIViewAnimationOption.CurveEaseInOut, () => {
				Appview.Center = new CCPoint(512, 384);
				Appview.Scale = 1;
				Appview.Rotation = 0;
				Appview.Alpha = 1;
				controls.Alpha = 0;
			}, (f) => {
				if (!Paused)
				{
					Appview.UserInteractionEnabled = true;
				}
			});
		}

		public void Pause()
		{
			if (Paused)
			{
				return;
			}
			Paused = true;
			Appview.UserInteractionEnabled = false;

			DHView.Animate(0.6, 0, UIViewAnimationOption.CurveEaseInOut, PlaceOnTitle, (f) => {
				if (Paused)
				{
					controls.UserInteractionEnabled = true;
				}
			});
		}

		public void PauseImmediately()
		{
			if (Paused)
			{
				return;
			}
			Paused = true;
			Appview.UserInteractionEnabled = false;
			PlaceOnTitle();
			controls.UserInteractionEnabled = true;
		}

		private void PlaceOnTitle()
		{
			Appview.Center = titleCenter;
			Appview.Scale = titleScale;
			Appview.Rotation = titleRotation;
			controls.Alpha = 1;
		}

		private void ResetHouse()
		{
			if (loading)
			{
				return;
			}
			Dhcontroller.TidyHouse();
		}

		public void ShowStore()
		{
			CloseStore();
			store = new StorePage();
			store.ShowStore(View);
		}

		public void CloseStore()
		{
			if (store == null)
			{
				return;
			}
			store.CloseStore();
			store = null;
		}

		public void RefreshStore()
		{
			if (store != null)
			{
				store.RefreshStorePage();
			}
		}

		// The customer info has arrived, so the support id can be shown.
		public void ShowSupportID()
		{
			if (supportbutton != null)
			{
				supportbutton.Hidden = false;
			}
		}

		private void ShowSupportPage()
		{
			SupportView.Show(View);
		}

		public void Dispose()
		{
			ReadyToStart = false;
			CloseStore();
			SupportView.ClosePage();
			View.RemoveFromSuperview();
		}
	}
}
