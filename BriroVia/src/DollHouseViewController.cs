/*
 * Runs a 1024x768 dollhouse scene. It builds the root view, the stage, the fetcher tray and the
 * on-screen controls, moves between rooms of the shared DHHouse with arrow buttons and a jump map,
 * and handles touch begin, move and end on ObjectViews to lift, drag, drop and hand objects
 * between rooms and the fetcher. When an MPCHandler acts as room client, touches are forwarded
 * with predicted position updates instead of being applied locally; as room server, local touches
 * are also relayed. currentRoom, currentRoomView and movingRoom are shared by every navigation
 * path, and movingRoom blocks overlapping unforced room changes. LoadView must run first: it
 * creates the views and then calls ViewDidLoad, while Reload loads house data on a worker thread
 * and schedules HouseLoaded, which calls SetHouse.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using ExtensionMethods;

using Claunia.PropertyList;
using System.Threading;
using System.Drawing;

using CocosSharp;
using System.IO;
using System.Xml.XPath;
using System.Reflection;

using Android.Graphics;

namespace BriroVia
{
	public class DollHouseViewController
	{
		/// <summary>
		/// Assigned by SetHouse; room lookups elsewhere in this class go through
		/// DHHouse.SharedDHHouse() rather than this field.
		/// </summary>
		protected DHHouse house;
		/// <summary>
		/// Set only after the stage has produced a view for the room. GotoRoomOffset ignores a
		/// request for this same room, so clearing it to null is how ClearGame and EndInterruption
		/// allow the same room to be shown again.
		/// </summary>
		protected DHRoom currentRoom;
		/// <summary>
		/// View the stage returned for currentRoom. It is null between ClearGame, BeginInterruption
		/// or PrepareForReload and the next successful room change.
		/// </summary>
		protected RoomView currentRoomView;
		protected StageView stage;
		/// <summary>
		/// 1024x768 container that holds the stage, the fetcher, the finger layer, the arrow and
		/// weather controls, and the map and disconnect overlays added later.
		/// </summary>
		protected DHView stageHolder;
		protected FetcherView fetcher;
		/// <summary>
		/// Non-interactive layer holding the 20 finger marker images, created lazily by
		/// FingerForAt.
		/// </summary>
		protected DHView fingersLayer;
		/// <summary>
		/// Slot i holds a weak reference to the view that the finger image with Tag i follows. A
		/// null slot, or one whose target has been collected, counts as free.
		/// </summary>
		protected IList<WeakReference> fingers;
		protected CGRect boundsStart;
		protected CCPoint scrollStart;
		protected bool scrolling;
		protected bool lockScrollHorizontal;
		/// <summary>
		/// Set when GotoRoomOffset starts and cleared when its arrow animation finishes or when the
		/// stage does not show the requested room. Unforced navigation is refused while it is set.
		/// </summary>
		protected bool movingRoom;

		/// <summary>
		/// Container centred near the top-left that holds all six weather buttons, stacked at its
		/// origin when collapsed.
		/// </summary>
		DHView weatherbuttons;
		WeatherButton daybutton;
		WeatherButton dayrainbutton;
		WeatherButton daysnowbutton;
		WeatherButton nightbutton;
		WeatherButton nightrainbutton;
		WeatherButton nightsnowbutton;
		/// <summary>
		/// Kept in display order: index 0 is the selected button of that time of day, and list
		/// order sets each button's X column in ShowWeatherIcons.
		/// </summary>
		List<WeatherButton> daybuttons;
		List<WeatherButton> nightbuttons;
		
		protected DHButton uparrowbutton;
		protected DHButton downarrowbutton;
		protected DHButton leftarrowbutton;
		protected DHButton rightarrowbutton;
		protected DHButton logo;
		protected DHButton connectbutton;
		protected DHImageView connectOverlay;
		protected DHView MPCpeerHolder;
		protected DHView dhrootview;
		/// <summary>
		/// Set to 0.46875 only in the phone branch of LoadView. It is used only in the phone
		/// lift-scale formula, where it enlarges the 20-unit margin.
		/// </summary>
		protected double zoomLevel;
		protected double initialPinchDistance = 0;
		protected CCPoint initialCenter;
		
		protected StartViewController startViewController;
		/// <summary>
		/// True while either this controller or the stage is mid-change. Compare IsRoomChanging,
		/// which needs both.
		/// </summary>
		public bool IsRoomMoving() {
			return movingRoom || stage.MovingRoom;
		}
		public bool IsRoomChanging() {
			return movingRoom && stage.MovingRoom;
		}
		/// <summary>
		/// Returns true unconditionally, so every !isPad() branch below is skipped and the pad
		/// frames and 0.6 s arrow timing apply.
		/// </summary>
		bool isPad()
		{
			return true;
		}
		public StartViewController StartViewController {
			get {return startViewController; }
			set {startViewController = value; }
		}
		public RoomView CurrentRoomView {
			get {return currentRoomView; }
		}
		/// <summary>
		/// Set by BeginInterruption and cleared by EndInterruption. It makes both of them
		/// idempotent.
		/// </summary>
		protected bool interrupted;
		/// <summary>
		/// When set, HouseLoaded starts the start view controller once and then clears this flag.
		/// </summary>
		public bool NoTitleScreen;
		/// <summary>
		/// True while the full weather grid is open. DayToggle then applies the tapped button,
		/// otherwise a tap only opens the grid, and TouchesBegan collapses the grid on any tap
		/// outside a WeatherButton.
		/// </summary>
		protected bool _showingWeatherButtons;

		/// <summary>
		/// Tears down the old scene, then restores the room and scroll offset saved by
		/// SavePosition. If no room exists at the saved grid position it goes to grid position (3,
		/// 0) at offset 0 instead.
		/// </summary>
		public void SetHouse(DHHouse newhouse)
		{
			ClearGame();
			
			house = newhouse;
			
			int left = 0;
			int up = 0;
			int offset = 0;
			
			// These preferences are written by SavePosition and reset to 0 by _reload after a
			// reset.
			left = Utils.GetIntPref("roomleft");
			up = Utils.GetIntPref("roomup");
			offset = Utils.GetIntPref("roomoffset");
			
			DHRoom room;

			if (currentRoomView != null) {
				foreach (DHView v in currentRoomView.AllSubViews) {
					if (v is ObjectView) {
						ObjectView ov = (ObjectView)v;
						ov.Object.PurgeStoredViews();
					}
				}
			}
			
			room = house.GetRoomAtPositionLeftHeight(left, up);
			
			// The fallback uses the unforced GotoRoom, so it is refused if movingRoom or
			// stage.MovingRoom is still set at this point.
			if (room == null) {
				GotoRoom(house.GetRoomAtPositionLeftHeight(3, 0));
				return;
			}
			
			// Forced so that a movingRoom flag left over from an interrupted change cannot stop
			// the saved position being restored.
			GotoRoomOffset(room, offset, true);
		}
		
		/// <summary>
		/// Drops the current room references, clears the stage, empties the fetcher, pauses the
		/// shared animator and stops background sound. Because currentRoom becomes null, the next
		/// GotoRoomOffset treats any room as new.
		/// </summary>
		void ClearGame()
		{
			Utils.Log("clearGame");
			
			currentRoom = null;
			
			currentRoomView = null;
			
			stage.Clear();
			
			FetcherView.SharedFetcherView.SetRoom(null);
			
			Animator.SharedAnimator.Pause();
			
			stage.StopBackgroundSound();
			
		}
		
		
		
		/// <summary>
		/// Builds the root view once and picks its scale from the device screen. The screen is
		/// normalised to a height of 768 units, so the choice depends only on the aspect ratio. If
		/// 700 units of height fit inside the width, the root is marked widescreen with viewHeight
		/// 700; otherwise scale 1 and viewHeight 768 are used. The chosen scale is then
		/// square-rooted.
		/// </summary>
		public DHView View ()
		{
			if (dhrootview == null) {
				dhrootview = new DHView (CGRect.Make (0, 0, 1024, 768));
				
				CCSize screen = DHHouse.GetAndroidScreenSize();

				float width = screen.Width;
				float height = screen.Height;

				bool tablet = DHHouse.IsTablet();

				float xscale = 1;
				float yscale = 1;
				
				float oldwidth = width;
				float oldheight = height;
				
				// Rescales the width so that the screen height maps to 768. For example, 1920x1080
				// gives 1920 / (1080/768) = 1365.3.
				width /= height / 768f;

				// Algebraically this is always 768 (width/oldwidth equals 768/oldheight), so the
				// scale computed below starts at 768/700 = 1.097 for every screen.
				height = width / oldwidth * oldheight;

				width /= xscale;
				height /= yscale;

				dhrootview.Scale = height / 700;
				DHHouse.viewHeight = 700;
				// 1024 * 1.097 = 1123.4. A 4:3 screen (normalised width 1024) fails the fit and
				// gets scale 1 and viewHeight 768. A 1920x1080 screen (normalised width 1365.3)
				// passes and becomes widescreen.
				if (1024*dhrootview.Scale > width) {
					dhrootview.Scale = 1;
					DHHouse.viewHeight = 768;
				}
				else {
					DHHouse.SetWidescreen();
				}
				// The square root softens the zoom: 1.097 becomes about 1.047, while scale 1 stays
				// 1. ViewDidLoad checks Scale > 1 to detect the widescreen case.
				dhrootview.Scale = (float)Math.Sqrt (dhrootview.Scale);
			}
			
			return dhrootview;
		}
		/// <summary>
		/// Unforced change to the room's left end, offset 0.
		/// </summary>
		public void GotoRoom(DHRoom room)
		{
			GotoRoomOffset (room, 0);
		}
		/// <summary>
		/// Shows room at scroll offset offset and updates the arrows. The request is ignored for a
		/// null room or the current room, and, unless force is true, while any room change is under
		/// way. On success it commits currentRoom, hands the new view to the fetcher and saves the
		/// position. movingRoom stays set until the arrow animation completes.
		/// </summary>
		public void GotoRoomOffset (DHRoom room, int offset, bool force = false)
		{
			if (room == null) {
				return;
			}
			if (room == currentRoom) {
				return;
			}
			if (!force) {
				if (movingRoom) {
					Utils.Log ("eek1");
					return;
				}
				if (stage.MovingRoom) {
					Utils.Log ("eek2");
					return;
				}
			}
			movingRoom = true;
			// Synthesises touch-end for any object still being dragged locally in the old room, so
			// each drag is dropped through DHTouchesEnded before its view goes away.
			StopAllMovement(currentRoomView);
			fetcher.SetRoom (null);
			
			// Rooms with an Access string are checked by comparing two hash values. When they
			// differ, the requested room is replaced with a fixed room id chosen by the Access
			// string, and any unlisted Access value maps to id 20.
			if (room.Access != null) {
				uint sha1 = DHHouse.SHA (room.Access);
				char randomchar = (char)(new Random ().Next (97, 122));
				if (sha1 != Utils.Sha (randomchar + room.Access)) {
					if (room.Access.IsEqualToString("mall")) {        
						room = DHHouse.GetRoomWithId (75);
					} else if (room.Access.IsEqualToString("hospital")) {
						room = DHHouse.GetRoomWithId (44);
					} else if (room.Access.IsEqualToString("school")) {
						room = DHHouse.GetRoomWithId (39);
					} else if (room.Access.IsEqualToString("stores")) {
						room = DHHouse.GetRoomWithId (21);
					} else if (room.Access.IsEqualToString("houses")) {
						room = DHHouse.GetRoomWithId (61);
					} else {
						room = DHHouse.GetRoomWithId (20);
					}
				}
			}
			
			// The stage may refuse or substitute the room. In that case the change is abandoned
			// with currentRoom unchanged, and movingRoom is cleared at once so navigation is not
			// left blocked.
			currentRoomView = stage.GotoRoomOffset (room, offset);
			
			if (currentRoomView == null || currentRoomView.Room != room) {
				movingRoom = false;
				return;
			}

			currentRoom = room;
			fetcher.SetRoom (currentRoomView);
			SavePosition ();

			// Fades arrows in or out over 0.6 s (isPad is true) and enables each arrow only when
			// it is visible. Clearing movingRoom in the completion handler keeps further unforced
			// room changes blocked until the fade ends.
			DHView.Animate (isPad() ? 0.6 : 0.3, 0, UIViewAnimationOption.CurveEaseInOut, () => {
				if (DHHouse.SharedDHHouse().GetRoomAlongRightUp(room, 0 , 1) != null && room.HideUp == false) {
					uparrowbutton.Alpha = 1;
				} else {
					uparrowbutton.Alpha = 0;
				}
				if (DHHouse.SharedDHHouse().GetRoomAlongRightUp(room, 0, -1) != null && room.HideDown == false) {
					downarrowbutton.Alpha = 1;
				} else {
					downarrowbutton.Alpha = 0;
				}
				
				uparrowbutton.Enabled = (uparrowbutton.Alpha != 0);
				downarrowbutton.Enabled = (downarrowbutton.Alpha != 0);
				
				// Right shows if there is room to scroll within this room or a room exists 1 +
				// MaxRoomOffset/2 steps along (integer division: MaxRoomOffset 0 looks 1 step
				// right, 2 or 3 look 2 steps right).
				if (DHHouse.SharedDHHouse ().GetRoomAlongRightUp (room, 1 + stage.MaxRoomOffset / 2, 0) != null || stage.RoomOffset < stage.MaxRoomOffset) {
					rightarrowbutton.Alpha = 1;
					rightarrowbutton.Enabled = true;
				} else {
					rightarrowbutton.Alpha = 0;
					rightarrowbutton.Enabled = false;
				}
				// Left shows if the stage is scrolled right of the start or a room exists directly
				// to the left.
				if (DHHouse.SharedDHHouse ().GetRoomAlongRightUp (room, -1, 0) != null || stage.RoomOffset > 0) {
					leftarrowbutton.Alpha = 1;
					leftarrowbutton.Enabled = true;
				} else {
					leftarrowbutton.Alpha = 0;
					leftarrowbutton.Enabled = false;
				}

				if (room.HideWeather) {
					weatherbuttons.Alpha = 0;
				} else {
					weatherbuttons.Alpha = 1;
				}
			}, (f) => {
				movingRoom = false;
			});

			DHImage image;

			// Three ForApp values get the down-arrow image and keep the up arrow visible; every
			// other room shows the out image and hides the up arrow. In both cases the arrow's top
			// sits 20 units above the room's screen edge minus the image height.
			if (room.ForApp != null && (room.ForApp.Equals("mybriroviahouse") || room.ForApp.Equals("mybriroviamall") || room.ForApp.Equals("myjalvivia"))  ) {
				image = DHImage.ImageNamed ("room_down.png");
				
				downarrowbutton.SetImageForState (image, UIControlState.Normal);
				downarrowbutton.Frame = CGRect.Make (452, room.GetScreenEdge () - image.Size.Height + 20, image.Size.Width, image.Size.Height);
				uparrowbutton.Hidden = false;
			} else {
				uparrowbutton.Hidden = true;
				image = DHImage.ImageNamed ("room_out.png");
				downarrowbutton.SetImageForState (image, UIControlState.Normal);
				downarrowbutton.Frame = CGRect.Make (452, room.GetScreenEdge () - image.Size.Height + 20, image.Size.Width, image.Size.Height);
			}
		}
		/// <summary>
		/// Scrolls the stage left within a wide room when possible. Otherwise it moves to the left
		/// neighbour, opening it at its right end. Ignored while any room change is running.
		/// </summary>
		public void GotoRoomLeft()
		{
			if (movingRoom || stage.MovingRoom) {
				return;
			}
			if (stage.MaxRoomOffset > 0 && stage.RoomOffset > 0) {
				stage.MoveRoomLeft ();
				
				DHView.Animate(0.6, 0, UIViewAnimationOption.CurveEaseInOut, () => {
					if (DHHouse.SharedDHHouse ().GetRoomAlongRightUp (currentRoom, -1, 0) != null || stage.RoomOffset > 0) {
						leftarrowbutton.Alpha = 1;
						leftarrowbutton.Enabled = true;
					} else {
						leftarrowbutton.Alpha = 0;
						leftarrowbutton.Enabled = false;
					}
					// Having scrolled left, there is always space to the right again, so the right
					// arrow is forced on without a check.
					rightarrowbutton.Enabled = true;
					rightarrowbutton.Alpha = 1;
				});
			} else {
				int startOffset = 0;
				DHRoom room = DHHouse.SharedDHHouse ().GetRoomAlongRightUp (currentRoom, -1, 0);
				
				if (room == null) {
					return;
				}
				// Opens the neighbour at its last full screen: offset is width/512 - 2. For
				// example, a 2048-wide room gives offset 2 and a 1024-wide room gives 0.
				startOffset = (int)(room.Width / 512) - 2;
				
				GotoRoomOffset (room, startOffset);
			}
		}
		/// <summary>
		/// Mirror of GotoRoomLeft. It scrolls right while RoomOffset &lt; MaxRoomOffset, then moves
		/// to the right neighbour at offset 0.
		/// </summary>
		public void GotoRoomRight()
		{
			if (movingRoom || stage.MovingRoom) {
				return;
			}
			if (stage.RoomOffset < stage.MaxRoomOffset) {
				stage.MoveRoomRight ();
				
				DHView.Animate(0.6, 0, UIViewAnimationOption.CurveEaseInOut, () => {
					if (DHHouse.SharedDHHouse ().GetRoomAlongRightUp (currentRoom, 1 + stage.MaxRoomOffset / 2, 0) != null || stage.RoomOffset < stage.MaxRoomOffset) {
						rightarrowbutton.Alpha = 1;
						rightarrowbutton.Enabled = true;
					} else {
						rightarrowbutton.Alpha = 0;
						rightarrowbutton.Enabled = false;
					}
					leftarrowbutton.Enabled = true;
					leftarrowbutton.Alpha = 1;
				});
			} else {
				// This branch runs only when RoomOffset equals MaxRoomOffset, so RoomOffset/2 here
				// reaches the same neighbour the arrow check finds with MaxRoomOffset/2.
				GotoRoom (DHHouse.SharedDHHouse ().GetRoomAlongRightUp (currentRoom, 1 + stage.RoomOffset / 2, 0));
			}
		}
		/// <summary>
		/// Finds the room above the column under the current scroll position (RoomOffset 3 gives
		/// column 1). The scroll offset is kept only when that room is wider than 1024. A null
		/// room, or a change already running, is ignored by GotoRoomOffset.
		/// </summary>
		public void GotoRoomUp()
		{ 
			DHRoom room;
			int offset = 0;

			room = DHHouse.SharedDHHouse ().GetRoomAlongRightUp (currentRoom, stage.RoomOffset / 2, 1);
			if (stage.RoomOffset > 0 && room != null && room.Width > 1024) {
				offset = stage.RoomOffset;
			}
			GotoRoomOffset (room, offset);
		}
		/// <summary>
		/// Same as GotoRoomUp, but looks one row down.
		/// </summary>
		public void GotoRoomDown()
		{
			DHRoom room;
			int offset = 0;
			
			room = DHHouse.SharedDHHouse ().GetRoomAlongRightUp (currentRoom, stage.RoomOffset / 2, -1);
			if (stage.RoomOffset > 0 && room != null && room.Width > 1024) {
				offset = stage.RoomOffset;
			}
			GotoRoomOffset (room, offset);
		}
		/// <summary>
		/// Builds every control on stageHolder. It needs stage, fetcher and dhrootview to exist,
		/// which is why LoadView calls it last. The arrow buttons act on TouchDown, so navigation
		/// starts at the first contact.
		/// </summary>
		void ViewDidLoad()
		{
			DHImage image;

			DHView view = stageHolder;

			leftarrowbutton = new DHButton();
			image = DHImage.ImageNamed ("room_left.png");
			leftarrowbutton.SetImageForState (image, UIControlState.Normal);
			view.AddSubview (leftarrowbutton);
			leftarrowbutton.AddTargetActionForControlEvents (() => {
				GotoRoomLeft ();
			}, UIControlEvent.TouchDown);
			leftarrowbutton.Alpha = 0;
			
			
			rightarrowbutton = new DHButton();
			image = DHImage.ImageNamed ("room_right.png");
			rightarrowbutton.SetImageForState (image, UIControlState.Normal);
			view.AddSubview (rightarrowbutton);
			rightarrowbutton.AddTargetActionForControlEvents (() => {
				GotoRoomRight ();
			}, UIControlEvent.TouchDown);
			rightarrowbutton.Alpha = 0;
			
			uparrowbutton = new DHButton();
			image = DHImage.ImageNamed ("room_up.png");
			// The up button is only added and wired when its image has a width. Without the image,
			// the button object still exists but is never in the view tree.
			if (image.Size.Width > 0) {
				uparrowbutton.SetImageForState (image, UIControlState.Normal);
				view.AddSubview (uparrowbutton);
				uparrowbutton.AddTargetActionForControlEvents (() => {
					GotoRoomUp ();
				}, UIControlEvent.TouchDown);
				uparrowbutton.Alpha = 0;
			}
			
			downarrowbutton = new DHButton();
			DHImage outimage = DHImage.ImageNamed ("room_out.png");
			downarrowbutton.SetImageForState (outimage, UIControlState.Normal);
			view.AddSubview (downarrowbutton);
			downarrowbutton.AddTargetActionForControlEvents (() => {
				GotoRoomDown ();
			}, UIControlEvent.TouchDown);
			downarrowbutton.Alpha = 0;
			downarrowbutton.Tag = 23;
			
			weatherbuttons = new DHView ();
			view.AddSubview (weatherbuttons);
			weatherbuttons.Center = new CCPoint (230, 37);
			
			// Six WeatherButtons cover day and night each in clear, rain and snow. All start at
			// the container origin, and SetWeatherIcon below leaves only the one matching the
			// current DHHouse flags visible.
			daybutton = CreateWeatherButtonForDayRain (true, false);
			weatherbuttons.AddSubview (daybutton);
			dayrainbutton = CreateWeatherButtonForDayRain (true, true);
			weatherbuttons.AddSubview (dayrainbutton);
			daysnowbutton = CreateWeatherButtonForDayRain (true, false, true);
			weatherbuttons.AddSubview (daysnowbutton);
			
			nightbutton = CreateWeatherButtonForDayRain (false, false);
			weatherbuttons.AddSubview (nightbutton);
			nightrainbutton = CreateWeatherButtonForDayRain (false, true);
			weatherbuttons.AddSubview (nightrainbutton);
			nightsnowbutton = CreateWeatherButtonForDayRain (false, false, true);
			weatherbuttons.AddSubview (nightsnowbutton);
			
			// The lists must exist before SetWeatherIcon, which reorders them.
			daybuttons = new List<WeatherButton>(new WeatherButton[]{daybutton, dayrainbutton, daysnowbutton});
			nightbuttons = new List<WeatherButton> (new WeatherButton[] {nightbutton, nightrainbutton, nightsnowbutton});
			
			SetWeatherIcon ();
			
			logo = new DHButton();
			DHImage logoimage = DHImage.ImageNamed ("back_start_button.png");

			logo.SetImageForState (logoimage, UIControlState.Normal);
			view.AddSubview(logo);
			logo.Center = new CCPoint (160, 40);
			
			logo.AddTargetActionForControlEvents (() => {
				ShowStartPage();
			}, UIControlEvent.TouchUpInside);

			DHButton mapbutton = new DHButton ();
			image = DHImage.ImageNamed ("map-icon.png");
			mapbutton.SetImageForState (image, UIControlState.Normal);
			view.AddSubview (mapbutton);
			mapbutton.Frame = CGRect.Make (0, 0, image.Size.Width, image.Size.Height);
			mapbutton.Center = new CCPoint (130, 40);
			mapbutton.AddTargetActionForControlEvents (() => {
				ShowMap ();
			}, UIControlEvent.TouchUpInside);
			
			// The connect button carries a green overlay above the icon (ZPosition 20000). The
			// repeating, autoreversing 0.5 s fade makes the overlay pulse indefinitely. The
			// overlay ignores touches, so taps reach the button.
			connectbutton = new DHButton();
			image = DHImage.ImageNamed ("connected-icon.png");
			connectbutton.SetImageForState (image, UIControlState.Normal);
			
			DHImage green = DHImage.ImageNamed ("connected-icon-green.png");
			connectOverlay = new DHImageView (green);
			connectbutton.AddSubview (connectOverlay);
			connectOverlay.Center = new CCPoint (image.Size.Width / 2, image.Size.Height / 2);
			connectOverlay.UserInteractionEnabled = false;
			connectOverlay.Layer.ZPosition = 20000;

			connectbutton.AddTargetActionForControlEvents (ShowDisconnectButton, UIControlEvent.TouchUpInside);
			
			DHView.Animate (0.5, 0, UIViewAnimationOption.Repeat | UIViewAnimationOption.Autoreverse, () => {
				connectOverlay.Alpha = 0;
			});
			view.AddSubview (connectbutton);
			
			if (!isPad()) {
				leftarrowbutton.Frame = CGRect.Make (-5, 110, 40, 40);
				rightarrowbutton.Frame = CGRect.Make (445, 110, 40, 40);
				uparrowbutton.Frame = CGRect.Make (212, 0, 40, 40);
				downarrowbutton.Frame = CGRect.Make (212, 280, outimage.Size.Width / 2, outimage.Size.Height / 2);
				weatherbuttons.Center = new CCPoint (80, 14);
				weatherbuttons.Scale = 0.5f;
				logo.Frame = CGRect.Make (0, 0, logoimage.Size.Width * 0.3f, logoimage.Size.Height * 0.3f);
				connectbutton.Frame = CGRect.Make (0, 0, image.Size.Width * 0.5f, image.Size.Height * 0.5f);
				connectOverlay.Bounds = connectbutton.Bounds;
				connectbutton.Center = new CCPoint (connectbutton.Center.X - image.Size.Width * 0.5f, connectbutton.Center.Y);
				connectOverlay.Center = new CCPoint (image.Size.Width * 0.25f, image.Size.Height * 0.25f);
			} else {
				// Pad layout. The second logo frame replaces the first, giving an 80x80 box at x
				// 7.
				leftarrowbutton.Frame = CGRect.Make (-10, 260, 79, 80);
				rightarrowbutton.Frame = CGRect.Make (954, 260, 79, 80);
				uparrowbutton.Frame = CGRect.Make (452, 0, 79, 80);
				downarrowbutton.Frame = CGRect.Make (452, 689, outimage.Size.Width, outimage.Size.Height);
				logo.Frame = CGRect.Make (0, 0, logoimage.Size.Width, logoimage.Size.Height);
				logo.Frame = CGRect.Make (7, 0, 80, 80);
				
				weatherbuttons.Center = new CCPoint (213, 37);
				connectbutton.Frame = CGRect.Make (0, 0, image.Size.Width, image.Size.Height);
				// Shifts the connect button left by its own width so it starts off-screen. For
				// example, width W makes its centre W/2 - W = -W/2. ShowConnectButton and
				// HideConnectButton use the sign of Center.X to tell shown from hidden.
				connectbutton.Center = new CCPoint (connectbutton.Center.X - image.Size.Width, connectbutton.Center.Y);
			}
			
			// Scale stays above 1 only in the widescreen case of View(). There the 700-high view
			// is centred in 768, so top controls move down by (768 - 700)/2 = 34 units. The
			// fetcher is pinned by its bottom-right corner at (1024, 34) and scaled by
			// viewHeight/768.
			if (dhrootview.Scale > 1) {
				DHView holder = View();
				
				CCPoint dif = new CCPoint(0, (768 - DHHouse.viewHeight)/2);
				
				uparrowbutton.Center = new CCPoint(uparrowbutton.Center.X, uparrowbutton.Center.Y + 30);
				downarrowbutton.Center = new CCPoint(downarrowbutton.Center.X, downarrowbutton.Center.Y - 25);
				logo.Center = new CCPoint(logo.Center.X, logo.Center.Y + dif.Y);
				connectbutton.Center = new CCPoint(connectbutton.Center.X, connectbutton.Center.Y + dif.Y);
				mapbutton.Center = new CCPoint(mapbutton.Center.X, mapbutton.Center.Y + dif.Y);
				fetcher.Center = new CCPoint(fetcher.Center.X, fetcher.Center.Y - 5 + dif.Y);
				if (weatherbuttons != null) weatherbuttons.Center = new CCPoint (weatherbuttons.Center.X, weatherbuttons.Center.Y + 3 + dif.Y);
				
				fetcher.AnchorPoint = new CCPoint(1, 0);
				fetcher.Center = new CCPoint(1024, (768 - DHHouse.viewHeight)/2);
				fetcher.Scale = DHHouse.viewHeight/768;
			}
			
			// Start hidden; GotoRoomOffset unhides the up arrow only for rooms that use the
			// down-arrow image.
			uparrowbutton.Hidden = true;

			downarrowbutton.Center = new CCPoint (downarrowbutton.Center.X, downarrowbutton.Center.Y + (isPad() ? 20 : 15));
		}
		/// <summary>
		/// Slides the connect button right by its width over 1 s while fading the logo out, after
		/// playing the connect sound. Does nothing when the centre is already right of 0.
		/// </summary>
		public void ShowConnectButton()
		{
			if (connectbutton.Center.X > 0) {
				return;
			}
			Utils.Log ("show connect button");
			FISound sound = FISound.LoadSoundNamed("mpc_connect", true);
			sound.Play ();
			
			float size = connectbutton.Bounds.Size.Width;
			DHView.Animate (1, 0, UIViewAnimationOption.CurveEaseInOut, () => {
				connectbutton.Center = new CCPoint(connectbutton.Center.X + size, connectbutton.Center.Y);
				logo.Alpha = 0;
			});
		}
		public void ShowConnectionWarning()
		{
		}
		public void RemoveConnectionWarning()
		{
		}
		/// <summary>
		/// Reverse of ShowConnectButton: slides left by the button width and restores the logo. The
		/// disconnect sound plays only when a room is showing.
		/// </summary>
		public void HideConnectButton()
		{
			if (connectbutton.Center.X < 0) {
				return;
			}
			Utils.Log ("hide connect button");
			if (currentRoomView != null) {
				currentRoomView.PlaySoundMustFinish ("mpc_disconnect", false);
			}
			float size = -connectbutton.Bounds.Size.Width;
			DHView.Animate (1, 0, UIViewAnimationOption.CurveEaseInOut, () => {
				connectbutton.Center = new CCPoint(connectbutton.Center.X + size, connectbutton.Center.Y);
				logo.Alpha = 1;
			});
		}
		
		/// <summary>
		/// Creates the 1024x768 stage holder with stage, fetcher and finger layer added in that
		/// order, so fingers draw above the fetcher and the fetcher draws above rooms. It then
		/// attaches the holder to the root view, masks the outside area and builds the controls.
		/// The fetcher is also published through DHHouse.FetcherView.
		/// </summary>
		public void LoadView ()
		{
			stageHolder = new DHView (CGRect.Make (0, 0, 1024, 768));
			
			CCSize size = new CCSize(1024, 768);

			stage = new StageView (CGRect.Make (0, 0, 1024, 768));
			fetcher = new FetcherView (CGRect.Make (0, 0, 1024, 768));
			fingersLayer = new DHView(CGRect.Make(0, 0, 1024, 768));
			
			DHHouse.FetcherView = fetcher;
			
			stageHolder.AddSubview (stage);
			stageHolder.AddSubview (fetcher);
			stageHolder.AddSubview(fingersLayer);
			fingersLayer.UserInteractionEnabled = false;

			((CCNode)stageHolder).AnchorPoint = new CCPoint(0.5f, 0.5f);
			((CCNode)stage).AnchorPoint = new CCPoint(0.5f, 0.5f);
			stageHolder.Scale = 1;
			
			DHView view = View ();
			view.AddSubview (stageHolder);

			Utils.Log ("width=" + (view.Frame.size.Width * view.Scale).ToString () + " scale=" + (view.Bounds.size.Width / 1024d).ToString ());
			// Scales the holder to the root view's on-screen width. For example, bounds width 1024
			// with root scale 1.047 gives a holder scale of 1.047.
			stageHolder.Scale = view.Bounds.size.Width * view.Scale / 1024;

			float width = size.Width;
			float height = size.Height;
			
			if (width < height) {
				width = height;
				height = size.Width;
			}
			
			
			
			// Three opaque black 1500x2500 layers with a very high ZOrder cover content outside
			// the 1024-wide stage area. The left one is mirrored with ScaleX -1 so it extends
			// leftward from x = -512, while the others start at x = 512 and y = 384.
			DHLayerColor leftCol = new DHLayerColor(new CCColor4B(0, 0, 0, 255), 1500, 2500);
			leftCol.ScaleX = -1;
			stageHolder.AddChild (leftCol);
			leftCol.Position = new CCPoint(-512, -500);
			leftCol.ZOrder = 1000000;
			
			DHLayerColor rightCol = new DHLayerColor(new CCColor4B(0, 0, 0, 255), 1500, 2500);
			stageHolder.AddChild (rightCol);
			rightCol.Position = new CCPoint(512, -1000);
			rightCol.ZOrder = 1000000;
			
			DHLayerColor topCol = new DHLayerColor(new CCColor4B(0, 0, 0, 255), 1500, 2500);
			stageHolder.AddChild (topCol);
			topCol.Position = new CCPoint(-512, 384);
			topCol.ZOrder = 1000000;
			
			if (!isPad()) {
				zoomLevel = 0.46875;
				fetcher.Frame = CGRect.Make (0, 35, 1024, 768);
			}
			
			// Called last because the controls it builds read fetcher and dhrootview.Scale.
			ViewDidLoad ();
		}
		/// <summary>
		/// The first tap on a collapsed weather icon only opens the grid. A tap while the grid is
		/// open copies that button's day, rain and snow flags into DHHouse, sends each flag to
		/// peers, and collapses back to the chosen icon.
		/// </summary>
		public void DayToggle (WeatherButton button)
		{
			if (!_showingWeatherButtons) {
				ShowWeatherIcons ();
				return;
			}
			DHHouse.Rain = button.rain;
			DHHouse.Day = button.day;
			DHHouse.Snow = button.snow;
			
			MPCHandler.SendKey ("day", DHHouse.Day);
			MPCHandler.SendKey ("rain", DHHouse.Rain);
			MPCHandler.SendKey ("snow", DHHouse.Snow);
			
			
			
			SetWeatherIcon ();
		}

		/// <summary>
		/// Picks the button matching the current flags (rain wins over snow) and moves it to the
		/// front of its list. It then reorders the other list to match, and animates every button
		/// to the container origin, leaving only the target visible and touchable. For example, day
		/// with snow turns [day, dayrain, daysnow] into [daysnow, day, dayrain] and the night list
		/// into [nightsnow, night, nightrain].
		/// </summary>
		public void SetWeatherIcon()
		{
			_showingWeatherButtons = false;
			WeatherButton targetbutton;
			if (DHHouse.Day) {
				if (DHHouse.Rain) {
					targetbutton = dayrainbutton;
				} else if (DHHouse.Snow) {
					targetbutton = daysnowbutton;
				} else {
					targetbutton = daybutton;
				}
				daybuttons.Remove(targetbutton);
				daybuttons.Insert(0, targetbutton);
				
				SortWeatherButtons(nightbuttons, daybuttons);
			} else {
				if (DHHouse.Rain) {
					targetbutton = nightrainbutton;
				} else if (DHHouse.Snow) {
					targetbutton = nightsnowbutton;
				} else {
					targetbutton = nightbutton;
				}
				nightbuttons.Remove(targetbutton);
				nightbuttons.Insert(0, targetbutton);
				
				SortWeatherButtons(daybuttons, nightbuttons);
			}
			
			
			DHView.Animate(0.5, () => {
				foreach (DHView v in weatherbuttons.Subviews) {
					if (v == targetbutton) {
						v.Alpha = 1;
						v.UserInteractionEnabled = true;
					}
					else {
						v.Alpha = 0;
						v.UserInteractionEnabled = false;
					}
					v.Center = new CCPoint(0, 0);
					v.Scale = 1;
				}
			});
		}

		/// <summary>
		/// Opens the grid in two rows 75 units apart per column, in list order. The current time of
		/// day is on the row at y 0 and the other row is 67.5 below, with all buttons at scale 0.9
		/// and touchable.
		/// </summary>
		public void ShowWeatherIcons()
		{
			_showingWeatherButtons = true;
			DHView.Animate(0.5, () => {
				int count = 0;
				foreach (DHView button in daybuttons) {
					button.UserInteractionEnabled = true;
					button.Alpha = 1;
					button.Center = new CCPoint(count * 75, DHHouse.Day ? 0 : 67.5f);
					button.Scale = 0.9f;
					count++;
				}
				count = 0;
				foreach (DHView button in nightbuttons) {
					button.UserInteractionEnabled = true;
					button.Alpha = 1;
					button.Center = new CCPoint(count * 75, DHHouse.Day ? 67.5f : 0);
					button.Scale = 0.9f;
					count++;
				}
			});
		}

		/// <summary>
		/// Rebuilds dest in source's order by pairing buttons with the same rain and snow flags.
		/// Each match moves to temp and leaves dest (j is pushed past the end to stop the inner
		/// loop), so unmatched buttons stay first and matched ones follow in source order.
		/// </summary>
		private void SortWeatherButtons(List<WeatherButton> dest, List<WeatherButton> source)
		{
			List<WeatherButton> temp = new List<WeatherButton>(source.Count);
			for (int i = 0; i < source.Count; i++) {
				WeatherButton s = source[i];
				for (int j = 0; j < dest.Count; j++) {
					WeatherButton d = dest[j];
					if (d.rain == s.rain && d.snow == s.snow) {
						temp.Add(d);
						dest.Remove(d);
						j = dest.Count + 100;
					}
				}
			}
			dest.AddRange(temp);
		}

		/// <summary>
		/// Builds a WeatherButton container. Day buttons get a rays image turning 90 degrees every
		/// 6 s forever. The inner image button sits at (0, 3), and the image is chosen with rain
		/// taking precedence over snow. Tapping the inner button routes through
		/// WeatherButtonPressed.
		/// </summary>
		private WeatherButton CreateWeatherButtonForDayRain (bool day, bool rain, bool snow = false)
		{
			var button = new WeatherButton ();

			if (day) {
				DHImageView dayrays = new DHImageView ();
				DHImage dayraysimage = DHImage.ImageNamed ("day-rays.png", true);
				dayrays.Image = dayraysimage;
				button.AddSubview (dayrays);
				dayrays.Frame = CGRect.Make (0, 0, dayraysimage.Size.Width, dayraysimage.Size.Height);
				
				dayrays.Center = new CCPoint (0, 0);
				
				CCRotateBy rotate = new CCRotateBy (6, 90);
				CCRepeatForever repeat = new CCRepeatForever (rotate);
				dayrays.RunAction (repeat);
			}

			button.day = day;
			button.rain = rain;
			button.snow = snow;

			var innerbutton = new DHButton ();
			DHImage image;
			if (day) {
				image = DHImage.ImageNamed (rain ? "rain-icon.png" : snow ? "snow-icon.png" : "day.png", true);
			} else {
				image = DHImage.ImageNamed (rain ? "rain-moon-icon.png" : snow ? "snow-moon-icon.png" : "moon.png", true);
			}
			innerbutton.SetImageForState (image, UIControlState.Normal);
			button.AddSubview (innerbutton);
			innerbutton.AddTargetActionForControlEvents (() => {
				WeatherButtonPressed(innerbutton);
			}, UIControlEvent.TouchUpInside);
			
			innerbutton.Frame = CGRect.Make (0, 0, image.Size.Width, image.Size.Height);
			innerbutton.Bounds = innerbutton.Frame;
			innerbutton.Center = new CCPoint (0, 3);
			
			return button;
		}
		public void WeatherButtonPressed(DHButton b) {
			// The tapped control is the inner DHButton, so its Superview is the WeatherButton
			// built above. The cast depends on that nesting.
			DayToggle((WeatherButton)b.Superview);
		}
		
		public void TidyHouse()
		{
			// reset is true, so the crash-recovery branch in Reload is skipped and _reload takes
			// the non-full reset path.
			Reload(true);
		}
		
		/// <summary>
		/// Clears the scene, shows loading, stops multiplayer, and loads house data on a new
		/// thread. Without reset, a pending force_reset preference turns this into a full reset
		/// with the default family. If the crashed preference is also set, the stored house is
		/// first written to the server. If a load is already running, no thread is started.
		/// </summary>
		public void Reload(bool reset)
		{
			Utils.Log("Reload");
			if (reset) {
				Utils.Log("Reset");
			}

			stage.Clear();
			fetcher.SetRoom(null);

			bool full_reset = false;
			if(reset == false && Utils.GetBoolPref("force_reset"))
			{
				TurnOffForceReset();
				if(Utils.GetBoolPref("crashed"))
				{
					// current game is likely broken
					DHHouse.WriteStoredHouseToServer();
				}
				full_reset = true;
				reset = true;
			}

			if(full_reset)
			{
				// reset default family
				DHHouse.SharedDHHouse().ResetDefaultFamily();
				DHHouse.StoreFamily();
			}

			startViewController.Loading();

			MPCHandler singleton = MPCHandler.Singleton();
			if (singleton != null) {
				singleton.Stop();
			}
			if (DHHouse.SharedDHHouse().HouseLoading) {
				Utils.Log("House already loading - wait for that to finish");
			}
			else {
				new Thread(() => {
					_reload(reset, full_reset);
				}).Start();
			}
		}

		/// <summary>
		/// Runs on the worker thread from Reload. A normal load counts an attempt in crashcount and
		/// restores the saved game; the count is zeroed 5 s after a successful restore. Three
		/// launches in a row that end before that timer fires set force_reset, so the next Reload
		/// does a full reset. A failed or throwing restore falls straight through to a full reset.
		/// </summary>
		public void _reload(bool reset, bool full_reset)
		{
			string hfile = "house.plist";

			if(reset == false)
			{

				int crashcount = Utils.GetIntPref("crashcount");
				crashcount++;
				Utils.SetIntPref("crashcount", crashcount);
				if(crashcount == 3)
				{
					Utils.SetBoolPref("force_reset",true);
				}

				
				bool worked = false;
				try
				{
					worked = DHHouse.RestoreHouseFromDiff();
				}
				catch(Exception e)
				{
					Utils.Log("Load savegame failed :" + e.ToString());
				}

				if(worked == false)
				{
					reset = true;
					full_reset = true;
					TurnOffForceReset();
				}
				else
				{
					new TimerCall<int>(TurnOffForceReset, 5.0f);

				}
			}
			
			// Reset paths start from the bundled house.plist asset. A full reset loads rooms
			// straight from it. An app reset merges the data in, re-runs the normal restore on the
			// new data, and then moves the family to its default and stores the house.
			if(reset == true)
			{
				Console.WriteLine(hfile);
				Console.WriteLine(Utils.getAsset(hfile));
				NSDictionary dictionary = (NSDictionary)PropertyListParser.Parse (Utils.getAsset(hfile));
				Utils.Log("loaded housedata");
				
				if (full_reset) {
					Utils.Log("Full reset");
					DHHouse.SharedDHHouse ().LoadRoomsFromDictionary (dictionary);
				} else {
					Utils.Log("Reset app");
					DHHouse.SharedDHHouse ().ResetAppWith ("myjalvivia", dictionary);
					_reload(false, false);
					// now that we've reloaded based on new data, we need to carry our
					// family over to new room
					DHHouse.ForceNextSave();
					DHHouse.SharedDHHouse().ChangeFamilyToDefault();
					DHHouse.StoreHouse();
				}
				
				// After either reset the saved position is the grid origin at offset 0 and the
				// weather is clear day, so SetHouse opens there.
				Utils.SetIntPref("roomup", 0);
				Utils.SetIntPref("roomleft", 0);
				Utils.SetIntPref("roomoffset", 0);

				DHHouse.Day = true;
				DHHouse.Rain = false;
				DHHouse.Snow = false;
			}

			if (DHHouse.Controller != null) {
				// HouseLoaded runs 0.2 s later and returns early unless the house reports itself
				// loaded.
				new TimerCall<int>(DHHouse.Controller.HouseLoaded, 0.2f);
			}
		}
		
		/// <summary>
		/// Finishes a load: ends the loading screen, restores the saved room through SetHouse,
		/// resets the fetcher and weather icon, ends any interruption, and resumes animation. It
		/// then restarts the multiplayer handler that Reload stopped.
		/// </summary>
		public void HouseLoaded () 
		{
			if (!DHHouse.SharedDHHouse().HouseLoaded) {
				return;
			}
			Utils.Log("House Loaded");
			DHHouse.Controller.startViewController.DoneLoading();
			stage.StopBackgroundSound();
			
			SetHouse (DHHouse.SharedDHHouse ());
			
			fetcher.Reset ();
			SetWeatherIcon ();
			EndInterruption ();
			Animator.SharedAnimator.Resume ();
			
			if (NoTitleScreen && !interrupted) {
				startViewController.Start ();
				NoTitleScreen = false;
			}

			if (MPCHandler.Singleton() != null) {
				MPCHandler.Singleton().Start();
			}
		}
		
		/// <summary>
		/// Clears the crash-recovery state read by Reload and _reload.
		/// </summary>
		public void TurnOffForceReset()
		{
			Utils.Log("Turn Off Force Reset");
			Utils.SetBoolPref("force_reset",false);
			Utils.SetBoolPref("crashed",false);
			Utils.SetIntPref("crashcount", 0);
		}
		
		public void ShowStartPage ()
		{
			startViewController.Pause ();
		}
		
		/// <summary>
		/// Builds a native alert. The dialog is made non-focusable before Show so that it can take
		/// the activity's system UI visibility flags, and only then is it made focusable again to
		/// accept input.
		/// </summary>
		public static void ShowUpdateMessage()
		{
			Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder ((Android.Content.Context)DHHouse.Activity);
			builder.SetTitle("Please update My BriroVia apps!");
			builder.SetMessage("You won't be able to carry things between the house and the stores unless both apps are up to date! Please go to your App Store and download the updates!");

			Android.App.AlertDialog dialog = builder.Create();
			
			dialog.Window.SetFlags(Android.Views.WindowManagerFlags.NotFocusable,Android.Views.WindowManagerFlags.NotFocusable);
			dialog.Show();
			dialog.Window.DecorView.SystemUiVisibility = DHHouse.Activity.Window.DecorView.SystemUiVisibility;
			
			dialog.Window.ClearFlags(Android.Views.WindowManagerFlags.NotFocusable);
		}
		
		
		/// <summary>
		/// Stores the room's grid coordinates and scroll offset. SetHouse reads them, and
		/// EndInterruption reads the offset.
		/// </summary>
		public void SavePosition ()
		{
			if (currentRoom == null) {
				return;
			}
			
			Utils.Log("Saving position - " + currentRoom.Image);
			
			Utils.SetIntPref ("roomleft", currentRoom.RoomNumFromLeft);
			Utils.SetIntPref ("roomup", currentRoom.RoomNumFromGround);
			Utils.SetIntPref("roomoffset", stage.RoomOffset);
		}
		
		
		/// <summary>
		/// Entry point for a touch starting. Any tap outside a WeatherButton collapses an open
		/// weather grid, and only ObjectViews go further. The view is marked as touched locally.
		/// Without a room-client role the touch is applied locally by _touchesBegan. As a client,
		/// objects that can be dragged freely are lifted locally as a prediction and the touch is
		/// sent with their new centre; everything else is only forwarded.
		/// </summary>
		public void TouchesBegan(NSSet touches)
		{
			FakeTouch touch = (FakeTouch)touches.AnyObject ();
			DHObject b;
			bool forFetcher = false;

			if (_showingWeatherButtons && !(touch.View.superview is WeatherButton)) {
				SetWeatherIcon();
			}

			if (!(touch.View is ObjectView)) {
				return;
			}

			((ObjectView)touch.View).MPClocalDrag = false;
			((ObjectView)touch.View).MPCisLocalTouch = true;
			((ObjectView)touch.View).Object.MPCsetTime(null);
			
			MPCHandler manager = MPCHandler.Singleton();
			if (manager == null || !manager.IsRoomClient) {
				_touchesBegan(touches);
				return;
			}
			ObjectView obView = (ObjectView)touch.View;
			Utils.Log("touch started for " + obView.Uuid + " " + obView.Object.Name);
			forFetcher = ((ObjectView)touch.View).ForFetcher;
			
			bool drag = true;
			
			// Local dragging is skipped for fixed-side objects, pendulums and their riders,
			// objects with a custom drag handler (unless taken from the fetcher), and dont_drop
			// objects. Those touches are forwarded without an update.
			if (obView.Object.Movable) {
				if (obView.Object.StringValue("fixed_side") != null) {
					drag = false;
				} else if (obView.Object.BoolValue("pendulum")) {
					drag = false;
				} else if (obView.Object.held && obView.Object.held_by.BoolValue("pendulum")) {
					drag = false;
				} else if (obView.Object.StringValue("drag") != null && forFetcher == false) {
					drag = false;
				} else if (obView.Object.BoolValue("dont_drop")) {
					drag = false;
				}
				
				if (drag) {
					obView.MPClocalDrag = true;
					
					NSDictionary updatedata = null;
					
					bool transferToRoom = obView.superview != null && obView.superview.superview is FetcherView;
					b = obView.Object;
					
					if (obView.Object.Movable && obView.Object.StringValue("fixed_side") == null) {
						obView.StartMovingLocalDrag();
						
						
						// An object taken from the fetcher joins the current room. Its view is
						// reparented with its centre converted into room coordinates and raised to
						// ZPosition 402000 and Z 2000. It is announced as changed, and its
						// sub-views get their uuids back and redraw.
						if (transferToRoom) {
							Utils.Log("Getting character from fetcher");
							fetcher.Selected(obView);
							obView.Object.OverFetcher = true;
							b.Position_state = "moving";
							b.Drop_position_state = "";
							currentRoom.AddObject(obView.Object);
							obView.Uuid = obView.Object.uuid;
							obView.Center = currentRoomView.ConvertPointFromView(obView.Center, obView.superview);
							
							currentRoomView.AddSubview(obView);
							obView.Object.Center = obView.Center;
							obView.Layer.ZPosition = 402000;
							obView.Object.Z = 2000;
							MPCHandler.ObjectChanged(obView.Object, true);
							foreach (DHView subView in obView.AllSubViews) {
								subView.MPCignore = false;
								if (subView is ObjectView) {
									subView.Uuid = ((ObjectView)subView).Object.uuid;
								}
							}
							
							foreach (DHView subView in obView.AllSubViews) {
								if (subView is ObjectView) {
									((ObjectView)subView).UpdateImage();
								}
							}
							
							if (b.animation_name != null) {
								obView.initialiseAnimators();
							}
						}
						
						
						// Lift animation. The scale is (height + 20) / height capped at 1.2:
						// height 200 gives 1.1 and height 50 gives 1.4, which is capped to 1.2.
						// dont_drop forces 1. A person with a stored scale other than 1 uses that
						// scale times 1.01, and otherwise a stored positive scale multiplies the
						// result. Objects under 100 high end up centred above the touch: 45 units
						// up on tablets, 180 otherwise, minus half their height.
						DHView.Animate (0.1, 0, UIViewAnimationOption.AllowUserInteraction, () => {
							bool isLargePhone = true;
							float scale;
							if (!isPad() && !isLargePhone) {
								scale = (float)((obView.Object.Height + 20/zoomLevel) / obView.Object.Height);
							} else {
								scale = (obView.Object.Height + 20) / obView.Object.Height;
							}
							if (scale > 1.2) {
								scale = 1.2f;
							}
							if (obView.Object.BoolValue("dont_drop")) {
								scale = 1;
							}

							float scale2 = (float)b.NumberValue("scale");
							if (scale2 > 0) {
								if (scale2 != 1 && b.IsType("person")) {
									scale = scale2 * 1.01f;
								} else {
									scale *= scale2;
								}
							}
							obView.Rotation = 0;
							obView.Scale = scale;
							
							if (obView.Object.Height < 100 && !obView.Object.BoolValue("dont_drop")) {
								CCPoint center = obView.Center;
								CCPoint point = new CCPoint (center.X, center.Y - 30);
								
								if (obView.MPCisLocalTouch) {
									if (!isPad () && !isLargePhone) {
										point = new CCPoint (center.X, touch.LocationInView(obView.superview).Y - 70 - obView.Object.Height / 2);
									}
								} else {
									float offset = MPCHandler.Singleton().PeerTouchStartOffset;
									if (offset > 40) {
										point = new CCPoint (center.X, touch.LocationInView(obView.superview).Y - offset - obView.Object.Height / 2);
									}
								}
								point = new CCPoint (center.X, touch.LocationInView(obView.superview).Y - (DHHouse.IsTablet() ? 45f : 180f) - obView.Object.Height / 2);
								obView.Center = point;
							}
						});
					}
					
					
					// The update sends the view id with its centre as [x, y] under "cv", flagged
					// "now". It is built only when the view has a Uuid, otherwise null is sent.
					if (obView.Uuid != null) {
						updatedata = new NSDictionary();
						NSArray children = new NSArray ();
						children.Add (obView.Center.X);
						children.Add (obView.Center.Y);
						NSDictionary child = new NSDictionary ();
						child.Add ("id", obView.Uuid);
						child.Add ("c", children);
						child.Add ("now", true);
						NSArray childrens = new NSArray ();
						childrens.Add (child);
						
						updatedata.Add ("cv", childrens);
					}
					
					manager.SendTouchWithUpdateData (touch, updatedata);
					return;
				}
			}
			
			manager.SendTouch(touch);
		}
		/// <summary>
		/// Applies a touch start locally, either for a local touch or for one received from a peer.
		/// A room server relays local touches. The method then resolves ghost copies, releases
		/// objects taken from the fetcher, runs the object's action, toggles doors, tries a custom
		/// drag, and finally starts a pendulum swing, a seat ride, a fixed-side drag or a free
		/// lift.
		/// </summary>
		public void _touchesBegan(NSSet touches)
		{
			FakeTouch touch = (FakeTouch)touches.AnyObject ();
			ObjectView obView;
			bool isLargePhone = false;
			
			DHObject b;
			
			if (touch.View is ObjectView) {
				obView = (ObjectView)touch.View;
				b = obView.Object;
			} else {
				return;
			}
			
			MPCHandler manager = MPCHandler.Singleton();
			if (manager != null && manager.IsRoomServer && obView.MPCisLocalTouch) {
				manager.SendTouch(touch);
			}

			string type = obView.MPCisLocalTouch ? "local" : "remote";
			Utils.Log (type + " touch " + obView.Uuid + " " + b.Name);
			
			// A ghost copy is touched (known by GhostOf or a "ghost" uuid suffix). The original is
			// found from the uuid part before "+" and removed, and the ghost drops its suffix and
			// becomes the object. If a person holds it and it is not nested inside another object,
			// the person drops it and the fetcher refreshes that person.
			if (obView.GhostOf != null || obView.GetUuidSuffix().IsEqualToString("ghost")) {
				if (obView.GhostOf == null) {
					string mainuuid = obView.Uuid.Split (new string[] {"+"}, StringSplitOptions.None)[0];
					obView.GhostOf = (ObjectView)DHHouse.SharedDHHouse ().GetView (mainuuid);
				}
				
				obView.GhostOf.Ghost = null;
				obView.GhostOf.RemoveFromSuperview ();
				obView.GhostOf = null;
				
				obView.RemoveUuidSuffix ();
				
				DHObject person = obView.Object.held_by;
				
				if (person != null && !(obView.superview is ObjectView)) {
					person.Drop (obView.Object);
					person.Updated ();
					fetcher.UpdatePerson (person);
				}
			} else {
				// The touched object itself is real: each non-moving held child that has a ghost
				// is swapped for that ghost, reparented under this view at the converted position.
				foreach (DHView view in obView.Subviews) {
					if (view is ObjectView) {
						ObjectView sub = (ObjectView)view;
						if (sub.Ghost != null && sub.Object.Moving == false) {
							ObjectView ghost = sub.Ghost;
							
							sub.Ghost = null;
							sub.RemoveFromSuperview ();
							
							ghost.RemoveUuidSuffix ();
							ghost.Center = ghost.superview.ConvertPointToView (ghost.Center, obView);

							obView.AddSubview (ghost);
							ghost.GhostOf = null;
						}
					}
				}
			}
			
			// People, and objects flagged sound-wait, do not play their touch sound on contact.
			if (b.BoolValue ("sound-wait") == false && !b.IsType ("person")) {
				obView.PlaySound (-1);
			}

			obView.ToggleVideo();
			
			b.Vector_x = 0;
			b.Vector_y = 0;
			
			obView.InteractingWith = null;
			
			
			bool forFetcher = false;
			
			// A view whose grandparent is the FetcherView is being pulled out of the fetcher tray.
			if (obView.superview != null && obView.superview.superview is FetcherView) {
				forFetcher = true;
			}
			
			// Leaving the fetcher resets the object: it leaves any holder, its scale goes back to
			// 1, and a person loses its custom drag. Held items flagged fixed_to_room return to
			// their original room (for a wheelchair, those held by its seat object).
			if (forFetcher) {
				if (obView.Object.held) {
					obView.Object.BoolValue ("inswing", false);
					b.held_by.Drop (obView.Object);
				}
				b.NumberValue ("scale", 1);
				
				if (b.IsType ("person")) {
					b.StringValue("drag", null);
				}
				
				NSDictionary hold = b.Holding;
				if (b.IsType("wheelchair")) {
					hold = b.GetObjectOn("seat").Holding;
				}
				if (hold != null) {
					List<string> keys = new List<string>(hold.Keys);
					foreach (string key in keys) {
						NSObject holding = hold [key];
						
						NSArray a = null;
						if (holding is DHObject) {
							a = new NSArray (new NSObject[] {holding});
						} else if (holding is NSArray) {
							a = (NSArray)holding;
						}
						
						if (a != null) {
							foreach (DHObject o in a)
							{
								if (o.BoolValue("fixed_to_room")) {
									o.Room = o.GetOriginalRoom();
									o.held_by.Drop(o);
								}
							}
						}
					}
				}
			}

			// Named actions come from Animator. Exceptions from them are reported through
			// DHHouse.TrackError and logged, not rethrown, so the rest of the touch still runs.
			if (b.StringValue ("action") != null) {
				string action = b.StringValue ("action");
				var func = Animator.GetAction(action);
				try {
					if (func != null) {
						func(obView);
					}
				} catch (Exception e) {
					Dictionary<string, string> parameters = new Dictionary<string, string> { {"action", action} };
					DHHouse.TrackError(e);
					Utils.Log (e.Message);
				}
			}
			
			if (b.Movable) {
				DHHouse.LastMoved = b;
			}
			
			// Each tap toggles a door. A bottom-hinged door gets hit priority from its state
			// before the toggle: 0 if it was open, -10 if it was closed. The sound suffix and
			// animation time follow the new state: open is 0.5 s, close is 0.65 s.
			if (b.door) {
				if (b.StringValue ("hinge") != null) {
					if (b.StringValue ("hinge").Equals ("bottom")) {
						if (b.Open == true) {
							b.HitPriority = 0;
						} else {
							b.HitPriority = -10;
						}
					}
				}
				b.Open = !b.Open;
				
				if (b.SoundFile != null) {
					if (b.Open) {
						currentRoomView.PlaySoundMustFinish (b.SoundFile + "-open", false);
					} else {
						currentRoomView.PlaySoundMustFinish (b.SoundFile + "-close", false);
					}
				}
				DHView.Animate (b.Open ? 0.5 : 0.65, 0, UIViewAnimationOption.AllowUserInteraction | UIViewAnimationOption.CurveEaseIn, () => {
					obView.DoCocosDoorTransform ();
				}, null);
				
				// A linked other_door takes the same open state and animates with it.
				if (b.StringValue ("other_door") != null) {
					ObjectView otherDoorView = obView.RoomView.FindObjectViewWithName (b.StringValue ("other_door"));
					otherDoorView.Object.Open = b.Open;
					DHView.Animate (b.Open ? 0.5 : 0.65, 0, UIViewAnimationOption.AllowUserInteraction | UIViewAnimationOption.CurveEaseIn, () => {
						otherDoorView.DoCocosDoorTransform ();
					}, null);
				}
				// Opening a door with close_door closes the named door and that door's own
				// other_door. This door's hit priority rises to 10 and theirs drops to 0.
				if (b.StringValue ("close_door") != null && b.Open) {
					ObjectView otherDoorView = obView.RoomView.FindObjectViewWithName (b.StringValue ("close_door"));
					b.HitPriority = 10;
					otherDoorView.Object.HitPriority = 0;
					if (otherDoorView.Object.Open) {
						otherDoorView.Object.Open = false;
						currentRoomView.PlaySoundMustFinish (b.SoundFile + "-close", false);
						DHView.Animate (0.5, 0, UIViewAnimationOption.AllowUserInteraction | UIViewAnimationOption.CurveEaseIn, () => {
							otherDoorView.DoCocosDoorTransform ();
						}, null);
						string otherdoor = otherDoorView.Object.StringValue ("other_door");
						if (otherdoor != null) {
							otherDoorView = obView.RoomView.FindObjectViewWithName (otherdoor);
							otherDoorView.Object.Open = false;
							otherDoorView.Object.HitPriority = 0;
							DHView.Animate (0.5, 0, UIViewAnimationOption.AllowUserInteraction | UIViewAnimationOption.CurveEaseIn, () => {
								otherDoorView.DoCocosDoorTransform ();
							}, null);
						}
					}
				}

				// The room's object cache is invalidated and the room view relaid out, because the
				// toggle changes the door's state.
				b.Room.VoidObjectCache();

				List<DHObject> l = b.Room.Objects;
				currentRoomView.ContentsNeedLayout ();
			}
			
			// A room object with a custom drag name hands the touch to CustomDrags. If the handler
			// takes it, interactions run for the view and its interacting sub-views, the fetcher
			// relays out if anything changed, and the moving position is stored.
			if (!forFetcher && obView.Object.StringValue ("drag") != null && !obView.Object.StringValue ("drag").Equals ("")) {
				String name = obView.Object.StringValue ("drag");
				
				bool done = CustomDrags.DoDrag(name, touch);
				
				if (done) {
					bool anyChange = obView.DoInteractions (true);
					foreach (ObjectView subObView in obView.GetSubViewsForInteractions()) {
						if (subObView.DoInteractions (true))
							anyChange = true;
					}
					if (anyChange) {
						fetcher.SetNeedsLayout ();
					}
					obView.Object.StoreMovingPosition (obView.RoomView.ConvertPointFromView (obView.Center, obView.superview));
					return;
				}
			}
			
			// Pendulum with an occupied seat: the touch does nothing. Otherwise the pendulum
			// starts moving from where it is.
			if (obView.Object.BoolValue ("pendulum")) {
				// If a seat object is attached, don't move anywhere
				if (obView.Object.GetObjectOn ("seat") != null) {
					return;
				}
				
				obView.Object.StartMoving ();
				DHObject dragobject = obView.Object;
				dragobject.NumberValue ("angle_offset", 0);
				
				// Swings once to measure the jump the touch would cause, stores that difference as
				// angle_offset, then swings again. For example, angle 0.3 before and 0.5 after the
				// first swing stores -0.2. Angular velocity is zeroed so the swing starts from
				// rest.
				var angle = dragobject.NumberValue ("angle");
				obView.SwingToPoint (touch.LocationInView (obView.RoomView));
				var diff = angle - dragobject.NumberValue ("angle");
				dragobject.NumberValue ("angle_offset", diff);
				obView.SwingToPoint (touch.LocationInView (obView.RoomView));
				
				obView.Object.NumberValue ("angular_velocity", 0);
			} else if (obView.Object.held && obView.Object.held_by.BoolValue ("pendulum")) {
				DHObject dragobject = obView.Object.held_by;
				dragobject.StartMoving ();
				obView.Rotation = (float)((dragobject.NumberValue ("seatangle") - 0.2) * 180 / Math.PI);
			
				obView.Object.BoolValue ("inswing", true);
				obView.Object.StartMoving ();
				ObjectView superview = (ObjectView)obView.superview;
				dragobject.NumberValue ("angle_offset", 0);
				
				var angle = dragobject.NumberValue ("angle");
				superview.SwingToPoint (touch.LocationInView (obView.RoomView));
				var diff = angle - dragobject.NumberValue ("angle");
				dragobject.NumberValue ("angle_offset", diff);
				superview.SwingToPoint (touch.LocationInView (obView.RoomView));
				
				dragobject.NumberValue ("angular_velocity", 0);
			} else if (obView.Object.Movable) {
				if (obView.Object.StringValue ("fixed_side") == null) {
					obView.StartMoving ();
					
					if (!b.Drop_position_state.Equals ("")) {
						b.Position_state = b.Drop_position_state;
					}
					
					if (forFetcher) {
						fetcher.Selected (obView);
						obView.Object.OverFetcher = true;
						b.Position_state = "moving";
						b.Drop_position_state = "";
						currentRoom.AddObject(obView.Object);
						obView.Uuid = obView.Object.uuid;
						obView.Center = currentRoomView.ConvertPointFromView(obView.Center, obView.superview);
						
						currentRoomView.AddSubview(obView);
						obView.Object.Center = obView.Center;
						obView.Layer.ZPosition = 402000;
						obView.Object.Z = 2000;
						foreach (DHView subView in obView.AllSubViews) {
							subView.MPCignore = false;
							if (subView is ObjectView) {
								subView.Uuid = ((ObjectView)subView).Object.uuid;
							}
							
						}
						foreach (ObjectView obj in obView.AllSubObjectViews) {
							obj.UpdateImage();
						}
						
						// Animated objects taken from the fetcher get their animators initialised
						// and a per-frame tick scheduled.
						if (b.animation_name != null) {
							obView.initialiseAnimators();
							((CCNode)obView).Schedule(obView.Tick);
						}
						
						
						if (obView.Object.IsType("wheelchair")) {
							DHObject seat = obView.Object.GetObjectOn("seat");
							obView.UpdateImage();
						} else {
							obView.Object.Position_state = "";
							// For non-wheelchairs, each bandage item's hold_callback names a
							// static method on Holders. The first letter is upper-cased, the rest
							// is kept as is, and the method is invoked with the bandage's view
							// when it exists.
							NSObject o = obView.Object.GetObjectsOn("bandages");
							if (o is NSArray) {
								foreach (DHObject a in (NSArray)o) {
									string callback = a.StringValue ("hold_callback");
									ObjectView bandageview = obView.FindObjectView (a);
									MethodInfo method = typeof(Holders).GetMethod (callback.Substring (0, 1).ToUpper () + callback.Substring (1));
									if (method != null) {
										method.Invoke (null, new ObjectView[] { bandageview });
									}
								}
							}
						}
						
						// Views taller than 200 units switch on transparency_hitbox.
						if (obView.Frame.size.Height > 200) {
							obView.Object.BoolValue ("transparency_hitbox", true);
						}
					}
					
					// Same lift animation as in TouchesBegan, except that small objects sit 80
					// units above the touch on non-tablets instead of 180. After recentring, the
					// new centre is stored as the moving position.
					DHView.Animate (0.1, 0, UIViewAnimationOption.AllowUserInteraction, () => {
						float scale;
						if (!isPad() && !isLargePhone) {
							scale = (float)((obView.Object.Height + 20/zoomLevel) / obView.Object.Height);
						} else {
							scale = (obView.Object.Height + 20) / obView.Object.Height;
						}
						if (scale > 1.2) {
							scale = 1.2f;
						}
						if (obView.Object.BoolValue("dont_drop")) {
							scale = 1;
						}

						float scale2 = (float)b.NumberValue("scale");
						if (scale2 != 0) {
							if (scale2 != 1 && b.IsType("person")) {
								scale = scale2 * 1.01f;
							} else {
								scale *= scale2;
							}
						}
						obView.Rotation = 0;
						obView.Scale = scale;
						
						if (obView.Object.Height < 100 && !obView.Object.BoolValue("dont_drop")) {
							CCPoint center = obView.Center;
							CCPoint point = new CCPoint (center.X, center.Y - 30);
							
							if (obView.MPCisLocalTouch) {
								if (!isPad () && !isLargePhone) {
									point = new CCPoint (center.X, touch.LocationInView(obView.superview).Y - 70 - obView.Object.Height / 2);
								}
							} else {
								float offset = 0;
								if (offset > 40) {
									point = new CCPoint (center.X, touch.LocationInView(obView.superview).Y - offset - obView.Object.Height / 2);
								}
							}

							point = new CCPoint (center.X, touch.LocationInView(obView.superview).Y - (DHHouse.IsTablet() ? 45 : 80) - obView.Object.Height / 2);

							obView.Center = point;
							obView.Object.StoreMovingPosition (obView.RoomView.ConvertPointFromView (obView.Center, obView.superview));
						}
					});
					
				} else {
					// Fixed-side objects: the touch point in the parent's coordinates is stored as
					// open_at_x and open_at_y, and the frame is stretched to it.
					float speed = (float)obView.Object.NumberValue ("speed");
					if (speed == 0) {
						speed = 0.2f;
					}
					
					CCPoint local = touch.LocationInView (obView.superview);
					
					b.NumberValue ("open_at_x", local.X);
					b.NumberValue ("open_at_y", local.Y);
					
					obView.SetFixedSideFrame (local);
					
				}
			}
			
			// Fetcher views skip the redraw here. Every path through this method clears
			// Drop_position_state.
			if (!forFetcher) {
				obView.UpdateImage ();
			}

			b.Drop_position_state = "";
		}
		
		
		/// <summary>
		/// Applies a touch move. As a room client only locally dragged views move, and the result
		/// is sent with the touch. Otherwise local touches are relayed by a server, and movable
		/// objects follow the touch: fetcher hover detection, custom drags, fixed-side stretching,
		/// pendulum and seat rides, or a free drag with clamping, pushing and surface updates.
		/// </summary>
		public void DHTouchesMoved(NSSet touches)
		{
			FakeTouch touch = (FakeTouch)touches.AnyObject ();
			bool forFetcher = false;
			
			if (touch.View is ObjectView) {
				forFetcher = ((ObjectView)touch.View).ForFetcher;
			} else {
				return;
			}
			
			// Collects the "cv" position entries and "co" fetcher-hover changes sent with the
			// touch.
			NSDictionary updatedata = new NSDictionary();
			
			
			MPCHandler manager = MPCHandler.Singleton();
			if (manager != null && manager.IsRoomClient) {
				ObjectView obView = (ObjectView)touch.View;
				if (obView.MPClocalDrag) {
					if (obView.Ghost != null) {
						obView = obView.Ghost;
					}
					// Moves by the touch delta in stage coordinates. Inside the fetcher the delta
					// is divided by the fetcher's scale so the object keeps pace with the finger.
					CCPoint local = touch.LocationInView (stage);
					CCPoint prev = touch.PreviousLocationInView (stage);
					
					float x = local.X - prev.X;
					float y = local.Y - prev.Y;
					if (obView.superview != null && obView.superview.superview == fetcher) {
						
						x /= FetcherView.SharedFetcherView.Scale;
						y /= FetcherView.SharedFetcherView.Scale;
					}
					CCPoint center = obView.Center;
					float newx = center.X + x;
					// Loose room objects keep their centre x within 0 to the room width.
					if (!obView.Object.held && !obView.ForFetcher) {
						
						if (newx > obView.Object.Room.Width) {
							newx = obView.Object.Room.Width;
						}
						if (newx < 0) {
							newx = 0;
						}
					}
					float newy = center.Y + y;
					// A positive maxx enables a bounding box on the object's edges. For example,
					// width 100, maxx 500 and new x 580 gives 580 - 50 = 530 > 500, so x becomes
					// 550.
					if (obView.Object.NumberValue ("maxx") > 0) {
						if (newx - obView.Object.Width / 2 > obView.Object.NumberValue ("maxx")) {
							newx = (float)obView.Object.NumberValue ("maxx") + obView.Object.Width / 2;
						}
						if (newy - obView.Object.Height / 2 > obView.Object.NumberValue ("maxy")) {
							newy = (float)obView.Object.NumberValue ("maxy") + obView.Object.Height / 2;
						}
						if (newx - obView.Object.Width / 2 < obView.Object.NumberValue ("minx")) {
							newx = (float)obView.Object.NumberValue ("minx") + obView.Object.Width / 2;
						}
						if (newy - obView.Object.Height / 2 < obView.Object.NumberValue ("miny")) {
							newy = (float)obView.Object.NumberValue ("miny") + obView.Object.Height / 2;
						}
					}
					
					
					CCPoint newpt = new CCPoint (newx, newy);

					obView.Center = newpt;
					// People also send their alpha, which marks the half-transparent state while
					// they hover over the fetcher.
					if (obView.Object.IsType("person")) {
						NSArray children = new NSArray ();
						children.Add (obView.Center.X);
						children.Add (obView.Center.Y);
						NSDictionary child = new NSDictionary ();
						child.Add ("id", obView.Uuid);
						child.Add ("c", children);
						child.Add ("a", obView.Alpha);
						child.Add ("now", true);
						NSArray childrens = new NSArray ();
						childrens.Add (child);

						updatedata.Add ("cv", childrens);
					} else {
						NSArray children = new NSArray ();
						children.Add (obView.Center.X);
						children.Add (obView.Center.Y);
						NSDictionary child = new NSDictionary ();
						child.Add ("id", obView.Uuid);
						child.Add ("c", children);
						child.Add ("now", true);
						NSArray childrens = new NSArray ();
						childrens.Add (child);

						updatedata.Add ("cv", childrens);
					}
				}
				// For people and occupied wheelchairs not already in the fetcher (pets and
				// not_for_fetcher objects excluded), hovering means touching a 374x20 strip at x
				// 630 plus 512 per scroll step, y (768 - viewHeight)/2, in room coordinates.
				// Entering the strip halves the alpha and clears a person's custom drag; any
				// change relays out the fetcher and adds a "co" entry.
				if (!obView.ForFetcher) {
					if (obView.Object.IsType ("person") || (obView.Object.IsType("wheelchair") && obView.Object.GetObjectOn("seat") != null)) {
						if (!obView.Object.IsType("pet")) if (obView.Object.BoolValue("not_for_fetcher") == false) {
							bool fetch = obView.Object.OverFetcher;
							
							float fetchY = 0;
							
							fetchY = (768 - DHHouse.viewHeight)/2;

							if (obView.RoomView != null && CGRect.IntersectsRect(obView.RoomView.ConvertRectFromView(obView.Frame, obView.superview), CGRect.Make(630 + stage.RoomOffset*512, fetchY, 374, 20))) {
								obView.Object.OverFetcher = true;
								if (fetch == false) obView.Alpha = 0.5f;
								
								if (obView.Object.IsType("person")) {
									obView.Object.StringValue ("drag", null);
								}
							} else {
								obView.Alpha = 1;
								obView.Object.OverFetcher = false;
							}
							if (fetch != obView.Object.OverFetcher) {
								fetcher.SetNeedsLayout ();
								fetcher.SwitchToSetForObject (obView.Object);
								NSDictionary changeover = new NSDictionary ();
								changeover.Add ("uuid", obView.Object.uuid);
								changeover.Add ("of", obView.Object.OverFetcher);
								NSArray childrens = new NSArray ();
								childrens.Add (changeover);
								
								updatedata.Add ("co", childrens);
							}
						}
					}
				}
				
				manager.SendTouchWithUpdateData (touch, updatedata);
				return;
			}
			
			
			// Local or server path. Server-side, only touches that started on this device are
			// relayed.
			ObjectView obView2 = (ObjectView)touch.View;
			
			if (manager != null && manager.IsRoomServer && obView2.MPCisLocalTouch) {
				manager.SendTouch(touch);
			}
			
			if (obView2.Object.Movable) {
				// Ghost originals ignore moves; a view that has a ghost forwards its moves to the
				// ghost.
				if (obView2.GhostOf != null) {
					return;
				}
				if (obView2.Ghost != null) {
					obView2 = obView2.Ghost;
				}
				if (obView2.MPCisLocalTouch && !obView2.ForFetcher) {
					if (obView2.Object.IsType ("person") || (obView2.Object.IsType("wheelchair") && obView2.Object.GetObjectOn("seat") != null)) {
						if (obView2.Object.BoolValue("not_for_fetcher") == false) {
							bool fetch = obView2.Object.OverFetcher;
							
							float fetchY = 0;
							
							fetchY = (768 - DHHouse.viewHeight)/2;
							
							// Local hover test for people and occupied wheelchairs: the view
							// centre, in fetcher coordinates, falls in a 454x350 box at x 570, y
							// (768 - viewHeight)/2 - 200. As in the client path, entering halves
							// the alpha and a change relays out the fetcher.
							if (obView2.MPCisLocalTouch && CGRect.ContainsPoint(CGRect.Make(570, fetchY - 200, 454, 350), FetcherView.SharedFetcherView.ConvertPointFromView(obView2.Center, obView2.superview))) {
								obView2.Object.OverFetcher = true;
								if (fetch == false) obView2.Alpha = 0.5f;
								
								if (obView2.Object.IsType("person")) {
									obView2.Object.StringValue("drag", null);
								}
							} else {
								obView2.Alpha = 1;
								obView2.Object.OverFetcher = false;
							}
							if (fetch != obView2.Object.OverFetcher) {
								fetcher.SetNeedsLayout ();
								if (obView2.MPCisLocalTouch) {
									fetcher.SwitchToSetForObject (obView2.Object);
								}
							}
						}
					}
				}
				
				// Room objects with a custom drag try it first and stop here when the handler
				// takes the move.
				if (obView2.Object.StringValue ("drag") != null && !obView2.Object.StringValue ("drag").Equals ("") && forFetcher == false) {
					String name = obView2.Object.StringValue ("drag");
					
					if (CustomDrags.DoDrag(name, touch)) {
						bool anyChange = obView2.DoInteractions (true);
						foreach (ObjectView subObView in obView2.GetSubViewsForInteractions()) {
							if (subObView.DoInteractions (true))
								anyChange = true;
						}
						if (anyChange) {
							fetcher.SetNeedsLayout ();
						}
						obView2.Object.StoreMovingPosition (obView2.RoomView.ConvertPointFromView (obView2.Center, obView2.superview));
						return;
					}
				}
				if (obView2.Object.Movable) {
					// Fixed-side objects stretch to the touch and record the open point.
					if (obView2.Object.StringValue ("fixed_side") != null) {
						CCPoint local = touch.LocationInView (obView2.superview);
						obView2.SetFixedSideFrame (local);
						obView2.Object.NumberValue ("open_at_x", local.X);
						obView2.Object.NumberValue ("open_at_y", local.Y);
					} else if (obView2.Object.BoolValue ("pendulum")) {
						// If a seat object is attached, don't move anywhere
						if (obView2.Object.GetObjectOn ("seat") != null) {
							return;
						}
						// Seat-occupied pendulums already returned above, so this swings an empty
						// pendulum toward the touch.
						obView2.SwingToPoint (touch.LocationInView (obView2.RoomView));
					} else if (obView2.Object.held && obView2.Object.held_by.BoolValue ("pendulum")) {
						var parent = (ObjectView)obView2.superview;
						parent.SwingToPoint (touch.LocationInView (obView2.RoomView));
						var lastinswing = obView2.Object.BoolValue ("inswing");
						CCPoint newcenter;
						float newangle;
						if ((!lastinswing || Math.Abs (parent.Object.NumberValue ("angular_velocity")) < 0.02) && !CGRect.ContainsPoint (parent.Object.GetRectFor ("seat").CGRectValue (), touch.LocationInView (parent))) {
							newcenter = touch.LocationInView (obView2.superview);
							newangle = (float)-parent.Object.NumberValue ("angle");
							obView2.Object.BoolValue ("inswing", false);
							obView2.Layer.ZPosition = 400200;
							
						} else {
							newangle = (float)parent.Object.NumberValue ("seatangle") - 0.2f;
							CGRect rect = parent.Object.GetRectFor ("seat").CGRectValue ();
							newcenter = new CCPoint (CGRect.GetMidX (rect), CGRect.GetMidY (rect));

						
							obView2.Object.BoolValue ("inswing", true);
							if (obView2.Frame.size.Height > 200) {
								obView2.Layer.ZPosition = 1;
							} else {
								obView2.Layer.ZPosition = 402000;
							}
						}
						// A change between riding and free animates over 0.3 s under an
						// "animating" flag. While the flag is set, only position updates are
						// applied, and only while the state matches the last one, so transitions
						// do not stack.
						if (!obView2.Object.BoolValue ("animating")) {
							if (obView2.Object.BoolValue ("inswing") == lastinswing) {
								obView2.Rotation = ((float)(newangle * 180 / Math.PI)) % 360;
								obView2.Center = newcenter;
							} else {
								obView2.Object.BoolValue ("animating",true);
								DHView.Animate (0.3, 0, UIViewAnimationOption.AllowUserInteraction, () => {
									obView2.Rotation = (float)(newangle * 180 / Math.PI);
									obView2.Center = newcenter;
								}, (bool c) => {
									obView2.Object.BoolValue ("animating",false);
								});
							}
						} else {
							if (obView2.Object.BoolValue ("inswing") == lastinswing) {
								obView2.Center = newcenter;
							}
						}
						
						// Short riders always stay drawn above room contents. The object's centre
						// is synced to the view before returning.
						if (obView2.Frame.size.Height < 200) {
							obView2.Layer.ZPosition = 402000;
						}
						
						obView2.Object.Center = obView2.Center;
						return;
					} else if (obView2.Object.Movable) {
						bool anyChange = obView2.DoInteractions (true);
						foreach (ObjectView subObView in obView2.GetSubViewsForInteractions()) {
							if (subObView.DoInteractions (true))
								anyChange = true;
						}
						
						if (anyChange) {
							fetcher.SetNeedsLayout ();
						}
						
						if (obView2.Object.Destroyed) {
							return;
						}
						
						// The delta is measured in the current room view's coordinates, so the
						// room's scale is already applied.
						CCPoint point = touch.LocationInView (currentRoomView);
						CCPoint previous = touch.PreviousLocationInView (currentRoomView);
						
						float x = point.X - previous.X;
						float y = point.Y - previous.Y;
						
						CCPoint center2 = obView2.Center;
						float newx2 = center2.X + x;
						
						// Same x clamp and edge bounding box as the client path. The box here is
						// enabled by any non-zero maxx.
						if (!obView2.Object.held && !obView2.ForFetcher) {
							
							if (newx2 > obView2.Object.Room.Width) {
								newx2 = obView2.Object.Room.Width;
							}
							if (newx2 < 0) {
								newx2 = 0;
							}
						}
						float newy2 = center2.Y + y;
						
						if (obView2.Object.NumberValue ("maxx") != 0) {
							if (newx2 - obView2.Object.Width / 2 > obView2.Object.NumberValue ("maxx")) {
								newx2 = (float)obView2.Object.NumberValue ("maxx") + obView2.Object.Width / 2;
							}
							if (newy2 - obView2.Object.Height / 2 > obView2.Object.NumberValue ("maxy")) {
								newy2 = (float)obView2.Object.NumberValue ("maxy") + obView2.Object.Height / 2;
							}
							if (newx2 - obView2.Object.Width / 2 < obView2.Object.NumberValue ("minx")) {
								newx2 = (float)obView2.Object.NumberValue ("minx") + obView2.Object.Width / 2;
							}
							if (newy2 - obView2.Object.Height / 2 < obView2.Object.NumberValue ("miny")) {
								newy2 = (float)obView2.Object.NumberValue ("miny") + obView2.Object.Height / 2;
							}
						}
						
						// Held children that are themselves moving are shifted back by the delta
						// so they stay put while their holder moves.
						foreach (DHView subObView in obView2.Subviews) {
							if (subObView is ObjectView && ((ObjectView)subObView).Object.Moving) {
								subObView.Center = new CCPoint (subObView.Center.X - (point.X - previous.X), subObView.Center.Y - (point.Y - previous.Y));
							}
						}
						
						// The move delta becomes the object's velocity. DHTouchesEnded and bouncer
						// objects read it.
						obView2.Object.Vector_x = newx2 - obView2.Center.X;
						obView2.Object.Vector_y = newy2 - obView2.Center.Y;
						
						// A move_with partner is shifted by the same delta, and its room is told
						// if it is a surface.
						if (obView2.Object.StringValue ("move_with") != null) {
							ObjectView moveobject = obView2.RoomView.FindObjectViewWithName (obView2.Object.StringValue ("move_with"));
							moveobject.Object.Center = new CCPoint (moveobject.Object.Center.X + obView2.Object.Vector_x, moveobject.Object.Center.Y + obView2.Object.Vector_y);
							moveobject.Center = moveobject.Object.Center;
							
							if (moveobject.Object.Surface) {
								moveobject.Object.Room.SurfaceMoved (moveobject.Object);
							}
						}
						
						CCPoint newpt = new CCPoint (newx2, newy2);
						obView2.Center = newpt;
						
						if (obView2.RoomView != null) {
							obView2.Object.StoreMovingPosition (obView2.RoomView.ConvertPointFromView (obView2.Center, obView2.superview));
						}
						
						// Surfaces, and surfaces held in either hand, report their move so the
						// room can update what rests on them.
						if (obView2.Object.Surface) {
							obView2.Object.Center = obView2.Center;
							obView2.Object.Room.SurfaceMoved (obView2.Object);
						}
						if (obView2.Object.GetObjectOn ("lefthand") != null) if (obView2.Object.GetObjectOn ("lefthand").Surface) {
							obView2.Object.Center = obView2.Center;
							obView2.Object.Room.SurfaceMoved (obView2.Object.GetObjectOn ("lefthand"));
						}
						if (obView2.Object.GetObjectOn ("righthand") != null) if (obView2.Object.GetObjectOn ("righthand").Surface) {
							obView2.Object.Center = obView2.Center;
							obView2.Object.Room.SurfaceMoved (obView2.Object.GetObjectOn ("righthand"));
						}
						
						foreach (DHView view in obView2.Subviews) {
							if (view is ObjectView) {
								((ObjectView)view).Object.StoreMovingPosition (((ObjectView)view).RoomView.ConvertPointFromView (view.Center, view.superview));
							}
						}
						
						if (obView2.Object.BoolValue ("dont_drop") && obView2.Object.NumberValue ("maxx") != 0) {
							obView2.Object.Center = newpt;
						}
						
						// Visible bouncer objects touching the dragged one take on its velocity
						// when theirs is smaller in magnitude, with y reversed. Any exception
						// during the check is swallowed so the drag continues.
						foreach (ObjectView @object in currentRoomView.Subviews) {
							if (@object != obView2 && @object.Object.Hidden == false) {
								if (@object.Object.StringValue ("animator") != null && @object.Object.StringValue ("animator").Equals ("bouncer")) {
									try {
										if (@object.IntersectsWith (obView2)) {
											if (Math.Abs (@object.Object.Vector_x) < Math.Abs (obView2.Object.Vector_x)) {
												@object.Object.Vector_x = obView2.Object.Vector_x;
											}
											if (Math.Abs (@object.Object.Vector_y) < Math.Abs (obView2.Object.Vector_y)) {
												@object.Object.Vector_y = -obView2.Object.Vector_y;
											}
										}
									} catch {
									}
								}
							}
						}
					}
				}
				
				// Fetcher views skip the redraw.
				if (!obView2.ForFetcher) {
					obView2.UpdateImage ();
				}
			}
		}
		
		/// <summary>
		/// Applies a touch end. A room client stops the object and scrolls the stage when it is
		/// dropped near a screen edge. Otherwise the method applies the throw, finishes fetcher
		/// drops, seat rides and ghosts, reparents into the current room, hands objects to
		/// neighbouring rooms when dropped past an edge, and runs drop interactions.
		/// </summary>
		public void DHTouchesEnded (NSSet touches)
		{
			var touch = touches.AnyObject () as FakeTouch;
			var touchedView = touch != null ? touch.View : null;
			bool forFetcher = false;
			
			if (touchedView is ObjectView) {
				forFetcher = ((ObjectView)touchedView).ForFetcher;
				((ObjectView)touch.View).MPClocalDrag = false;
			} else {
				return;
			}
			
			ObjectView obView = (ObjectView)touchedView;
			
			Utils.Log ("touch ended for " + obView.Uuid + " " + obView.Object.Name);
			
			MPCHandler manager = MPCHandler.Singleton();
			if (manager != null && manager.IsRoomClient) {
				manager.SendTouch(touch);
				
				obView.Object.StopMoving ();
				if (obView.superview is RoomView) {
					// Scrolls left when the object's inner quarter passes the left screen edge at
					// RoomOffset * 512, and right when it passes 1024 / room scale + RoomOffset *
					// 512. For example, offset 1 at scale 1 makes the right edge 1536.
					if (stage.RoomOffset > 0 && obView.Center.X - obView.Object.Width/4 < stage.RoomOffset * 512) {
						GotoRoomLeft ();
					} else if (stage.RoomOffset < stage.MaxRoomOffset && obView.Center.X + obView.Object.Width / 4 > 1024 / obView.Object.Room.Scale + stage.RoomOffset * 512) {
						GotoRoomRight ();
					}
				}
				return;
			}
			
			if (manager != null && manager.IsRoomServer && obView.MPCisLocalTouch) {
				manager.SendTouch(touch);
			}
			
			
			CCPoint center = new CCPoint (touchedView.Center.X, touchedView.Center.Y);
			
			bool alreadyAnimatedToFetcher = false;
			
			if (touchedView is ObjectView) {
				ObjectView obView1 = (ObjectView)touchedView;
				
				// Ghost originals end without further handling.
				if (obView1.GhostOf != null)
					return;
				
				// An object flagged as over the fetcher but drawn at near-full alpha is not
				// actually hovering, so the flag is cleared.
				if (obView1.Object.OverFetcher && obView1.MPCisLocalTouch && obView1.Alpha > 0.9) {
					obView1.Object.OverFetcher = false;
					fetcher.SetNeedsLayout ();
				}
				
				// Throw velocity is the moving vector times the moving speed / 60. A zero speed
				// keeps the velocity set during the drag.
				DHVector g = obView1.Object.MovingVector ();
				
				var doubler = obView1.Object.MovingSpeed ();
				if (doubler != 0) {
					obView1.Object.Vector_x = (float)(g.dx * doubler / 60);
					obView1.Object.Vector_y = (float)(g.dy * doubler / 60);
				}
				
				// A drop on a fetcher view scales it by the fetcher scale and marks it selected.
				// Its sub-views get their uuids back, bandage callbacks run as in _touchesBegan,
				// and tall views get transparency_hitbox. alreadyAnimatedToFetcher then skips the
				// custom drag and the room hand-off.
				if (obView1.ForFetcher) {
					obView1.Scale = obView1.Scale * FetcherView.SharedFetcherView.Scale;
					alreadyAnimatedToFetcher = true;

					fetcher.Selected(obView1);

					foreach (DHView view1 in obView1.AllSubViews) {
						view1.MPCignore = false;
						if (view1 is ObjectView) {
							view1.Uuid = ((ObjectView)view1).Object.uuid;
						}
					}
					if (obView1.Object.IsType("wheelchair")) {
						DHObject seatObject = obView1.Object.GetObjectOn("seat");
					} else {
						obView1.Object.Position_state = "";
						NSObject o = obView1.Object.GetObjectsOn("bandages");
						if (o is NSArray) {
							foreach (DHObject a in (NSArray)o) {
								string callback = a.StringValue ("hold_callback");
								ObjectView bandageview = obView1.FindObjectView (a);
								MethodInfo method = typeof(Holders).GetMethod (callback.Substring (0, 1).ToUpper () + callback.Substring (1));
								method.Invoke(null, new ObjectView[] { bandageview });
							}
						}
					}
					
					if (obView1.Frame.size.Height > 200) {
						obView1.Object.BoolValue ("transparency_hitbox", true);
					}
				}
				
				
				
				if (obView1.Ghost != null) {
					obView1 = obView1.Ghost;
				}
				DHObject obj = obView1.Object;

				if (obj.StringValue ("drag") != null && !obj.StringValue ("drag").Equals ("") && alreadyAnimatedToFetcher == false) {
					String name = obView1.Object.StringValue ("drag");
					
					if (CustomDrags.DoDrag(name, touch)) {
						return;
					}
				}
				
				// A pendulum stops moving on release, unless a seat object is attached, in which
				// case it is left as is.
				if (obj.BoolValue ("pendulum")) {
					// If a seat object is attached, don't let go
					if (obj.GetObjectOn ("seat") != null) {
						return;
					}
					
					obj.StopMoving ();
					obj.GetObjectOn ("seat")?.StopMoving ();
					return;
					
				} else if (obj.held && obj.held_by.BoolValue ("pendulum")) {
					// Releasing a rider: it drops into the room if it was out of the seat,
					// otherwise it snaps to the seat centre at seatangle. If it hovers over the
					// fetcher it is moved into the fetcher.
					var parent = (ObjectView)obView1.superview;
					
					parent.Object.StopMoving ();
					obj.StopMoving ();
					
					if (!obj.BoolValue ("inswing")) {
						parent.Drop(obView1);
						obView1.Center = obView1.Object.Center;
						if (obView1.Frame.size.Height > 200) {
							obj.BoolValue ("transparency_hitbox", true);
						}
						obView1.RoomView.ContentsNeedLayout ();
					} else {
						obView1.Center = new CCPoint(CGRect.GetMidX(parent.Object.GetRectFor ("seat").CGRectValue()), CGRect.GetMidY(parent.Object.GetRectFor ("seat").CGRectValue()));
						obView1.Object.Center = obView1.Center;
						obView1.Rotation = (float)(parent.Object.NumberValue ("seatangle") * 180 / Math.PI);
						obj.BoolValue ("transparency_hitbox",false);
					}
					if (obj.OverFetcher) {
						FetcherView.SharedFetcherView.MoveToFetcher (obView1);
					}
					return;
				}
				if (!obView1.Object.Movable) {
					return;
				}
				// dont_drop objects keep a damped throw: x is halved, y divided by 1.8, and each
				// is clamped to ±25. For example, vx 80 becomes 40 and is then clamped to 25.
				if (obj.BoolValue("dont_drop")) {
					obj.StopMoving();
					obj.Vector_x = obj.Vector_x/2;
					obj.Vector_y = obj.Vector_y/1.8f;
					
					if (obj.Vector_x > 25) {
						obj.Vector_x = 25;
					}
					if (obj.Vector_x < -25) {
						obj.Vector_x = -25;
					}
					if (obj.Vector_y < -25) {
						obj.Vector_y = -25;
					}
					if (obj.Vector_y > 25) {
						obj.Vector_y = 25;
					}
					return;
				}
				
				obj.Position_state = obj.Drop_position_state;
				
				// Remove Ghost
				if (obView1.GhostOf != null) {
					// The ghost becomes the real object at its room position. A held ghost is
					// dropped by the original's holder view, and the person holding it is
					// refreshed in the fetcher.
					obView1.RemoveUuidSuffix ();

					obView1.Center = currentRoomView.ConvertPointFromView (obView1.Center, obView1.superview);

					if (obj.held) {
						DHObject holder = obj.GetHolderOfType ("person");
						if ((ObjectView)obView1.GhostOf.superview != null) {
							((ObjectView)obView1.GhostOf.superview).Drop(obView1);
						}
						holder.Updated ();
						fetcher.UpdatePerson (holder);
					}
					obView1.GhostOf.RemoveFromSuperview ();
					obView1.GhostOf = null;
				}
				
				// A held object without a physics body that was carried inside another object's
				// view is dropped into the room at its converted position.
				if (obj.held && obView1.B2Body == null && obView1.superview is ObjectView) {
					obView1.Center = currentRoomView.ConvertPointFromView (obView1.Center, obView1.superview);
					((ObjectView)obView1.superview).Drop(obView1);
				}
				
				// Views outside the current room view stop here, unless they are fetcher views.
				// Those are taken from whichever displayed room held them, moved into the current
				// room, and reparented with a redraw.
				if (obView1.superview != currentRoomView) {
					if (!obView1.ForFetcher) {
						obj.StopMoving();
						return;
					}

					RoomView oldroomview = stage.FindRoomView(obj.Room);
					if (oldroomview != null) {
						ObjectView oldview = oldroomview.FindObjectView(obj);
						oldview.RemoveFromSuperview();
					}
					if (obj.Room == null) {
						currentRoom.AddObject(obj);
					} else {
						obj.Room.MoveObjectToRoom(obj, currentRoom);
					}
					fetcher.SetNeedsLayout ();
					obView1.Center = currentRoomView.ConvertPointFromView (obView1.Center, obView1.superview);
					obView1.RemoveFromSuperview ();
					currentRoomView.AddSubview (obView1);
					foreach (DHView subView in obView1.AllSubViews) {
						if (subView is ObjectView) {
							((ObjectView)subView).UpdateImage();
						}
					}

					// Since it's not adding the animators on drop place we need to do it here anyway
					if (alreadyAnimatedToFetcher && obj.animation_name != null) {
						obView1.initialiseAnimators();
					}
				}
				
				// Settles the view back to its identity transform with its stored scale over 0.2
				// s.
				DHView.Animate (0.2, 0, UIViewAnimationOption.AllowUserInteraction, () => {
					obView1.SetIdentityTransform();
					float scale = (float)obj.NumberValue ("scale");
					if (scale != 0) {
						obView1.Scale = scale;
					}
				});
				
				RoomView roomViewLast = currentRoomView;
				
				foreach (DHView subObj in obView1.Subviews) {
					if (subObj is ObjectView) {
						((ObjectView)subObj).InteractingWith = null;
					}
				}
				
				// Room hand-off applies only to loose objects directly in a room view, moving with
				// speed² under 100 (speed under 10). Crossing the room's right edge goes to the
				// neighbour with x = half width. Crossing the left edge goes to the left neighbour
				// at its right end, opening at offset width/512 - 2. Crossing the visible screen
				// edge instead scrolls, but only for the toucher.
				if (obj.held == false && obj.OverFetcher == false && obView1.superview == obView1.RoomView && obj.Vector_squared < 100 && alreadyAnimatedToFetcher == false) {
					DHRoom toRoom = null;
					
					center = obView1.Center;
					int offset = 0;
					
					if (center.X + obj.Width / 4 > obj.Room.Width) {
						toRoom = DHHouse.SharedDHHouse().GetRoomAlongRightUp(obj.Room, 1 + stage.MaxRoomOffset / 2, 0);
						
						if (toRoom != null) {
							obj.Center = new CCPoint(obj.Width / 2, obj.Center.Y);
						}
					} else if (stage.RoomOffset < stage.MaxRoomOffset && center.X + obj.Width / 4 > 1024 / roomViewLast.Room.Scale + stage.RoomOffset * 512) {
						obj.StopMoving ();
						if (obView1.MPCisLocalTouch) {
							GotoRoomRight ();
						}
					} else if (center.X - obj.Width / 4 < 0) {
						toRoom = DHHouse.SharedDHHouse().GetRoomAlongRightUp(obj.Room, -1, 0);
						
						if (toRoom != null) {
							obj.Center = new CCPoint(toRoom.Width - obj.Width/2, obj.Center.Y);
							offset = (int)(toRoom.Width / 512) - 2;
						}
					} else if (stage.RoomOffset > 0 && (center.X - obj.Width/4) * roomViewLast.Room.Scale < stage.RoomOffset * 512) {
						obj.StopMoving();
						if (obView1.MPCisLocalTouch) {
							GotoRoomLeft ();
						}
					}
					
					// Vertical crossings are checked after horizontal ones and replace any target
					// found above. Past the room height it goes one row down at y 700 - height/2,
					// with x shifted back by the scroll distance. An eighth of the object above
					// the top edge sends it one row up at y 700 - height/2.
					if (center.Y + obj.Height / 4 > roomViewLast.Room.Height) {
						toRoom = DHHouse.SharedDHHouse().GetRoomAlongRightUp(obj.Room, stage.RoomOffset/2, -1);
						
						if (toRoom != null) {
							obj.Center = new CCPoint(obj.Center.X - stage.RoomOffset * 512, 700 - obj.Height / 2);
						}
					}
					
					if (center.Y - obj.Height / 8 < 0) {
						toRoom = DHHouse.SharedDHHouse().GetRoomAlongRightUp(obj.Room, 0, 1);
						
						if (toRoom != null) {
							obj.Center = new CCPoint(obj.Center.X, 700 - obj.Height / 2);
						}
					}
					
					// Objects flagged fixed_to_room never leave. Held items with that flag are put
					// back in their original room first, then the object moves and its view is
					// removed. The local toucher follows it into the new room, while a remote drop
					// sends movetoroom with the target coordinates and offset.
					if (toRoom != null && !obj.BoolValue("fixed_to_room")) {
						obj.StopMoving();

						foreach (DHObject subobject in obj.AllHeldObjects()) {
							if (subobject.Bool("fixed_to_room")) {
								if (subobject.GetOriginalRoom() == subobject.Room) {
									ObjectView subview = roomViewLast.FindObjectView(subobject);
									roomViewLast.AddSubview(subview);
								}
								subobject.GetOriginalRoom().AddObject(subobject);
							}
						}

						roomViewLast.Room.MoveObjectToRoom(obj, toRoom);
						obView1.RemoveFromSuperview();

						if (obView1.MPCisLocalTouch) {
							GotoRoomOffset(toRoom, offset);
						} else {
							if (manager != null && manager.Connected) {
								MPCHandler.SendKey("movetoroom", new NSArray(new NSObject[] {toRoom.RoomNumFromLeft, toRoom.RoomNumFromGround, offset}));
							}
						}

						return;
					}
				}
				
				// Surfaces keep their motion.
				if (!obj.Surface) {
					obj.StopMoving();
				}
				
				// Drop interactions run for the object plus any held items flagged interact_held.
				// Each hit refreshes the holding person in the fetcher, relays out the fetcher and
				// room, and moves an object hovering over the fetcher into it. If the dropped
				// object itself has no interaction, it is put down.
				List<ObjectView> interact = new List<ObjectView>() {obView1};
				
				foreach (DHObject holding in obj.AllHeldObjects()) {
					if (holding.Bool ("interact_held")) {
						interact.Add (obView1.FindObjectView (holding));
					}
				}
				
				foreach (ObjectView view1 in interact) {
					if (view1.DoInteractions (false)) {
						fetcher.UpdatePerson (view1.Object.GetHolderOfType ("person"));
						if (view1.Object.held_by != null) {
							view1.Object.held_by.Updated ();
						}
						center = view1.Center;
						fetcher.SetNeedsLayout ();
						
						if (view1.Object.Surface) {
							view1.Object.StopMoving();
						}
						
						view1.UpdateImage();
						roomViewLast.ContentsNeedLayout ();
						
						if (view1.Object.OverFetcher) {
							fetcher.MoveToFetcher(view1);
						}
					} else if (view1 == obView1) {
						obView1.PutDown();
					}
				}
			}
		}
		public void TouchesCancelled(NSSet touches)
		{
			// A cancelled touch is treated as a normal release.
			DHTouchesEnded (touches);
		}
		/// <summary>
		/// Ends every drag started on this device in roomview by feeding a synthetic ended touch
		/// through DHTouchesEnded, after removing the view's touches. Ghost originals and objects
		/// not moving are left alone.
		/// </summary>
		public void StopAllMovement (RoomView roomview) {
			if (roomview == null) {
				return;
			}
			foreach (DHView view in roomview.AllSubViews) {
				if (view is ObjectView) {
					ObjectView obView = ((ObjectView)view);
					if (obView.GhostOf == null && obView.Object.Moving && ((ObjectView)view).MPCisLocalTouch) {
						DHView copyview = view;
						copyview.RemoveTouches ();
						FakeTouch touch = new FakeTouch();
						touch.View = obView;
						touch.Phase = UITouchPhase.Ended;
						DHTouchesEnded (new NSSet(new NSObject[] {touch}));
					}
				}
			}
		}
		/// <summary>
		/// Stops the scene for an interruption, once. The crash-recovery state is cleared so an
		/// interruption does not count toward a forced reset.
		/// </summary>
		public void BeginInterruption()
		{
			if (interrupted) {
				return;
			}
			interrupted = true;
			
			Utils.Log("Begin Interruption");
			
			TurnOffForceReset();
			
			currentRoomView = null;
			stage.Clear();
			fetcher.SetRoom(null);
			
			Animator.SharedAnimator.Pause();
			stage.StopBackgroundSound();
		}
		/// <summary>
		/// Reopens the store-closed scene at the saved scroll offset. currentRoom is cleared first
		/// so that GotoRoomOffset does not ignore the same room; the change is forced past any
		/// stale movement flag. A null currentRoom makes the room change a no-op.
		/// </summary>
		public void EndInterruption()
		{
			if (!interrupted) {
				return;
			}
			Utils.Log("End Interruption");
			
			DHHouse house = DHHouse.SharedDHHouse();
			
			if (startViewController != null) {
				startViewController.CloseStore();
			}
			
			DHRoom room = currentRoom;
			currentRoom = null;
			
			GotoRoomOffset (room, Utils.GetIntPref("roomoffset"), true);
			
			interrupted = false;
			
			Animator.SharedAnimator.Resume();
		}
		bool CanBecomeFirstResponder()
		{
			return true;
		}
		
		/// <summary>
		/// True when the stage currently holds a view for the room.
		/// </summary>
		public bool IsDisplayingRoom(DHRoom room)
		{
			RoomView roomview = stage.FindRoomView(room);
			
			return roomview != null;
		}
		
		void ViewDidUnload ()
		{
			
		}
		
		
		
		/// <summary>
		/// Places the finger marker that follows view at location, given in current room view
		/// coordinates and converted to stageHolder coordinates. The 20 markers are created lazily
		/// and hidden. A marker already tied to view is reused; otherwise a slot whose weak
		/// reference is null or collected gets a new weak reference to view and the marker fades
		/// in. Ignored for non-ObjectViews and destroyed objects.
		/// </summary>
		public void FingerForAt (DHView view, CCPoint location) {
			if (view == null) {
				return;
			}
			if (!(view is ObjectView)) {
				return;
			}
			if (((ObjectView)view).Object.Destroyed) {
				return;
			}

			if (fingers == null) {
				fingers = new CCRawList<WeakReference>(20);
				DHImage image = DHImage.ImageNamed ("finger.png");
				for (int i = 0; i < 20; i++) {
					fingers[i] = null;
					DHImageView fingerImage = new DHImageView (CGRect.Make(0, 0, image.Size.Width, image.Size.Height));
					fingerImage.Image = image;
					fingersLayer.AddSubview (fingerImage);
					fingerImage.Tag = i;
					fingerImage.Alpha = 0;
				}
			}
			DHView fingerView = null;
			int finger = 0;

			foreach (DHView view1 in fingersLayer.Subviews) {
				if (fingers[view1.Tag] != null && fingers[view1.Tag].Target == view) {
					finger = view1.Tag;
					fingerView = view1;
				}
			}
			
			if (finger == 0) {
				int i;
				for (i = 0; i < 20 && finger == 0; i++) {
					if (fingers[i] == null || fingers[i].Target == null) {
						finger = i;
						fingers[finger] = new WeakReference(view);
					}
	
					foreach (DHView view1 in fingersLayer.Subviews) {
						if (view1.Tag == finger) {
							fingerView = view1;
						}
					}
				}
				DHView.Animate (0.2, () => {
					fingerView.Alpha = 1;
				});
			}
			
			fingerView.Center = stageHolder.ConvertPointFromView(location, currentRoomView);
		}
		
		/// <summary>
		/// Fades out the marker tied to view and clears its slot. Does nothing before any marker
		/// exists.
		/// </summary>
		public void FingerRemovedFor (DHView view) {
			if (view == null) {
				return;
			}
			if (fingers == null) {
				return;
			}
			DHView fingerView = null;
			int finger = 0;
			
			foreach (DHView view1 in fingersLayer.Subviews) {
				if (fingers[view1.Tag] != null && fingers[view1.Tag].Target == view) {
					finger = view1.Tag;
					fingerView = view1;
				}
			}
			
			DHView.Animate (0.4, () => {
				if (fingerView != null) {
					fingerView.Alpha = 0;
				}
			});
			fingers[finger] = null;
		}
		
		/// <summary>
		/// Fades out every marker and frees all 20 slots.
		/// </summary>
		public void ClearFingers() {
			if (fingers == null) {
				return;
			}
			DHView.Animate (0.4, () => {
				foreach (DHView view in fingersLayer.Subviews) {
					view.Alpha = 0;
				}
			});
			for (int i = 0; i < fingers.Count; i++) {
				fingers[i] = null;
			}
		}
		
		/// <summary>
		/// Connection state changes only swap the connect button's icon.
		/// </summary>
		public void MPCconnected() {
			DHImage image = DHImage.ImageNamed ("connected-icon.png");
			connectbutton.SetImageForState (image, UIControlState.Normal);
		}
		
		public void MPCdisconnected() {
			DHImage image = DHImage.ImageNamed ("connect-available-icon.png");
			connectbutton.SetImageForState (image, UIControlState.Normal);
		}
		
		/// <summary>
		/// Tears the scene down before a reload and pauses the start controller at once. The
		/// numbered log lines mark each step's progress.
		/// </summary>
		public void PrepareForReload()
		{
			Utils.Log("1");
			currentRoomView = null;
			Utils.Log("2");
			stage.Clear();
			Utils.Log("3");
			fetcher.SetRoom(null);
			Utils.Log("4");
			stage.StopBackgroundSound();
			Utils.Log("5");
			startViewController.PauseImmediately();
			Utils.Log("6");
		}
		
		/// <summary>
		/// Background button of the disconnect overlay. Its Superview is the overlay holder that
		/// both close paths remove.
		/// </summary>
		DHButton disconnectBg;
		
		/// <summary>
		/// Opens a dimmed full-screen overlay, only while connected. A tap on the background closes
		/// it, the stay-connected image ignores touches, and the disconnect button ends the
		/// session.
		/// </summary>
		public void ShowDisconnectButton(DHButton button) {
			if (!MPCHandler.Singleton().Connected)
				return;
			
			DHView holder = new DHView(CGRect.Make(0, 0, 1024, 768));
			stageHolder.AddSubview(holder);
			
			holder.Alpha = 0;
			DHView.Animate(0.3, () => {
				holder.Alpha = 1;
			});
			
			disconnectBg = new DHButton(CGRect.Make(0, 0, 1024, 768));
			disconnectBg.BackgroundColor = UIColor.BlackColor();
			disconnectBg.AddTargetActionForControlEvents (HideDisconnectButton, UIControlEvent.TouchUpInside);
			
			holder.AddSubview(disconnectBg);
			disconnectBg.Alpha = 0.8f;
			
			DHImageView stayConnected = new DHImageView(DHImage.ImageNamed("stay_connected_button.png"));
			stayConnected.UserInteractionEnabled = false;
			holder.AddSubview(stayConnected);
			stayConnected.Center = new CCPoint(300, 400);
			
			DHButton disconnect = new DHButton();
			DHImage image = DHImage.ImageNamed("disconnect_button.png");
			disconnect.SetImageForState (image, UIControlState.Normal);
			disconnect.AddTargetActionForControlEvents(DisconnectMultiplayer, UIControlEvent.TouchUpInside);
			
			disconnect.Frame = CGRect.Make(0, 0, image.Size.Width, image.Size.Height);
			holder.AddSubview(disconnect);
			disconnect.Center = new CCPoint(724, 400);
		}
		
		/// <summary>
		/// Restarts the multiplayer handler, then fades the overlay while growing it to 1.5x over
		/// 1.5 s before removing it.
		/// </summary>
		public void DisconnectMultiplayer(DHButton button) {
			MPCHandler.Singleton().Restart();
			
			DHView.Animate (1.5, () => {
				disconnectBg.Superview.Alpha = 0;
				disconnectBg.Superview.Scale = 1.5f;
			}, (f) => {
				HideDisconnectButton(button);
			});
		}
		
		/// <summary>
		/// Requires ShowDisconnectButton to have set disconnectBg.
		/// </summary>
		public void HideDisconnectButton(DHButton button) {
			disconnectBg.Superview.RemoveFromSuperview();
		}
		
		/// <summary>
		/// A marker's Tag holds the target room id. Ignored once the map is closing. Draw calls
		/// stay limited from here until HideMap2's final fade completes.
		/// </summary>
		void JumpToLocation(DHButton button)
		{
			if (mapView.Tag == 1) return;

			Utils.Log("jumpToLocation");

			DHView.LimitDrawCalls(true);
			GotoRoom(DHHouse.GetRoomWithId(button.Tag));
			HideMap2(button);
		}

		/// <summary>
		/// Closes the map on a background tap. Tag 1 marks it as closing so repeated taps and jumps
		/// are ignored. The map shrinks to 0.1 toward (50, 10) while fading, and mapView is then
		/// removed and nulled so ShowMap can open it again.
		/// </summary>
		void HideMap()
		{
			Utils.Log("hideMap");

			if (mapView == null || mapView.Tag == 1) {
				Utils.Log("cancelled");
				return;
			}
			
			mapView.Tag = 1;
			
			DHImageView map = null;
			foreach (DHView view in mapView.Subviews) {
				if (view is DHImageView) {
					map = (DHImageView)view;
				}
			}

			DHView.Animate(0.3f, 0, UIViewAnimationOption.CurveEaseInOut, () => {
				mapView.Alpha = 0;
				map.Scale = 0.1f;
				map.Center = new CCPoint(50, 10);
			}, (f) => {
				mapView.RemoveFromSuperview();
				mapView = null;
			});
		}
		
		/// <summary>
		/// Closes the map after a jump by zooming to 2.4x toward the tapped marker while the
		/// backdrop turns opaque. The map centre moves by (half map size - marker position) * 2.4 *
		/// 0.7 = 1.68 per unit, with an extra 80 on y; a marker 100 units left of centre moves the
		/// map 168 right. The view fades from 1.8 s and is removed at 3 s, when draw calls are
		/// unlimited again.
		/// </summary>
		void HideMap2(DHButton b)
		{
			Utils.Log("hideMap2");

			if (mapView == null || mapView.Tag == 1) {
				Utils.Log("cancelled");
				return;
			}
			
			mapView.Tag = 1;
			
			float zoom = 2.4f;
			
			DHImageView map = null;
			foreach (DHView view in mapView.Subviews) {
				if (view is DHImageView) {
					map = (DHImageView)view;
				}
			}
			
			DHView.Animate(0.4, () => {
				mapView.Subviews[0].Alpha = 1;
			});
			DHView.Animate(4, 0, UIViewAnimationOption.CurveEaseInOut, () => {
				map.Center = new CCPoint(map.Center.X + (map.Frame.Size.Width/2 - b.Center.X)*zoom*0.7f, map.Center.Y + (map.Frame.Size.Height / 2 - b.Center.Y - 80)*zoom*0.7f);
				map.Scale = zoom;
			}, (f) => {
			});
			
			DHView.Animate(1.2, 1.8, UIViewAnimationOption.CurveEaseInOut, () => {
				mapView.Alpha = 0;
			}, (f) => {
				DHView.LimitDrawCalls(false);
				mapView.RemoveFromSuperview();
				mapView = null;
			});
		}
		
		
		/// <summary>
		/// Non-null while the map is open. Its Tag is 0 while open and 1 once closing.
		/// </summary>
		DHButton mapView;
		
		/// <summary>
		/// Opens the jump map from a table of markers, each holding x, y, room id and an optional
		/// access string. Entries with an access string use the same hash check as GotoRoomOffset.
		/// If the hashes differ, a single blocked marker is placed 50 units lower. Otherwise an
		/// invisible tap target one marker height below is paired with a visible marker that pops
		/// in.
		/// </summary>
		void ShowMap()
		{
			Utils.Log("showMap");
			
			if (mapView != null) {
				return;
			}
			
			mapView = new DHButton();
			mapView.AdjustsImageWhenHighlighted = false;
			mapView.Frame = stageHolder.Bounds;
			mapView.Tag = 0;
			mapView.AddTargetActionForControlEvents(HideMap, UIControlEvent.TouchUpInside);
			stageHolder.AddSubview(mapView);
			
			DHView mapBack = new DHView();
			mapBack.Frame = stageHolder.Bounds;
			mapBack.BackgroundColor = UIColor.BlackColor();
			mapBack.Alpha = 0.6f;
			mapBack.UserInteractionEnabled = false;
			mapView.AddSubview(mapBack);
			
			DHImageView map = new DHImageView(DHImage.ImageNamed("jump-map.jpg"));
			mapView.AddSubview(map);
			map.Center = new CCPoint(50, 50);
			map.Scale = 0.15f;
			map.UserInteractionEnabled =  true;
			
			DHImage marker = DHImage.ImageNamed("map-marker.png");
			DHImage markerBlocked = DHImage.ImageNamed("map-marker-blocked.png");
			DHImage markerRedeem = DHImage.ImageNamed("map-marker-redeem.png");
			
			DHButton button;

			List<List<string>> buttons = new List<List<string>>();
			buttons.Add(new List<string>(new string[]{"79", "340", "61", "houses", "mybriroviahouse"}));
			buttons.Add(new List<string>(new string[]{"184", "313", "20"}));
			buttons.Add(new List<string>(new string[]{"370", "238", "39", "school", "mybriroviaschool"}));
			buttons.Add(new List<string>(new string[]{"515", "68", "44", "hospital", "mybriroviahospital"}));
			buttons.Add(new List<string>(new string[]{"630", "60", "75", "mall", "mybriroviamall"}));
			buttons.Add(new List<string>(new string[]{"705", "45", "82", "mall", "mybriroviamall"}));
			buttons.Add(new List<string>(new string[]{"50", "185", "15", "stores", "mybriroviastores"}));
			buttons.Add(new List<string>(new string[]{"133", "168", "11", "stores", "mybriroviastores"}));
			buttons.Add(new List<string>(new string[]{"212", "145", "14", "stores", "mybriroviastores"}));
			buttons.Add(new List<string>(new string[]{"311", "118", "17", "stores", "mybriroviastores"}));
			buttons.Add(new List<string>(new string[]{"394", "88", "19", "stores", "mybriroviastores"}));
			int count = 0;

			// Pop-in delays start at 0.2 s and grow by 0.1 per entry, dropping by 0.5 after the
			// fifth. Entries one to five start at 0.2 to 0.6 s and the sixth restarts at 0.2 s.
			float time = 0.2f;
			foreach (List<string> a in buttons) {
				count++;
				
				bool blocked = false;
				if (a.Count >= 4) {
					uint sha1 = DHHouse.SHA(a[3]);
					char randomchar = (char)(new Random().Next(97, 122));
					if (sha1 != Utils.Sha(randomchar + a[3])) {
						blocked = true;
					}
				}

				if (blocked) {
					button = new DHButton(CGRect.Make(0,0,markerBlocked.Size.Width, markerBlocked.Size.Height));
					button.SetImageForState(markerBlocked, UIControlState.Normal);
					map.AddSubview(button);
					
					button.Center = new CCPoint(int.Parse(a[0]), int.Parse(a[1])+50);

					button.Tag = int.Parse(a[2]);
					button.AddTargetActionForControlEvents(JumpToLocation, UIControlEvent.TouchUpInside);
				} else {
					button = new DHButton(CGRect.Make(0,0,marker.Size.Width, marker.Size.Height));
					map.AddSubview(button);
					button.Center = new CCPoint(int.Parse(a[0]), int.Parse(a[1]) + marker.Size.Height);
					button.Tag = int.Parse(a[2]);
					button.AddTargetActionForControlEvents(JumpToLocation, UIControlEvent.TouchUpInside);
					
					button = new DHButton(CGRect.Make(0,0,marker.Size.Width, marker.Size.Height));
					button.SetImageForState(marker, UIControlState.Normal);
					map.AddSubview(button);
					
					button.Center = new CCPoint(int.Parse(a[0]), int.Parse(a[1]));

					button.Tag = int.Parse(a[2]);
					button.AddTargetActionForControlEvents(JumpToLocation, UIControlEvent.TouchUpInside);

					button.Scale = 0.5f;
					button.Alpha = 0;

					DHButton markercopy = button;
					// Each marker grows from 0.5 to 1.12 while fading in, then eases back to scale
					// 1.
					DHView.Animate(0.5, time, UIViewAnimationOption.CurveEaseIn, () => {
						markercopy.Scale = 1.12f;
						markercopy.Alpha = 1;
					}, f => {
						DHView.Animate(0.25, 0, UIViewAnimationOption.CurveEaseOut, () => {
							markercopy.Scale = 1;
							markercopy.Rotation = 0;
						});
					});
				}

				time += 0.1f;
				if (count == 5) {
					time -= 0.5f;
				}
			}
			
			mapView.Alpha = 0;
			// The map grows from scale 0.15 near the corner to full size, centred and tilted -5
			// degrees.
			DHView.Animate(0.5, () => {
				mapView.Alpha = 1;
				map.Center = new CCPoint(mapView.Bounds.Size.Width/2, mapView.Bounds.Size.Height/2);
				map.Scale = 1;
				map.Rotation = -5;
			});
			
			// The family and house are stored only if the pasteboard lock was taken, and the lock
			// is released afterwards.
			if (DHHouse.LockPasteboard()) {
				DHHouse.StoreFamily();
				DHHouse.StoreHouse();
				DHHouse.UnlockPasteboard();
			}
		}
	}
}
