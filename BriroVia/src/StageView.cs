/*
 * Shows a house of rooms laid out on a grid of 1024×768 cells, with one RoomView per drawn room
 * added as a subview. The stage moves its own Center so that the current room fills the screen.
 * GotoRoomOffset changes rooms with either a zoom-and-fade or a slide, and
 * MoveRoomLeft/MoveRoomRight pan across rooms wider than the screen in 512-point steps. The
 * MovingRoom flag blocks new moves until an animation's completion callback clears it. A looping
 * background player cross-fades between files and can resume a file where it would have reached in
 * wall-clock time. Update drives the shared Animator every frame.
 */
using System;
using System.Collections.Generic;
using CocosSharp;
using Claunia.PropertyList;
using ExtensionMethods;

namespace BriroVia
{
	public class StageView : DHView
	{
		/// <summary>
		/// Set true when a room change or pan starts. Cleared in the animation completion callbacks
		/// or by Clear. While it is true, GotoRoomOffset and the pan methods return early, so those
		/// calls are dropped rather than queued.
		/// </summary>
		public bool MovingRoom { get; private set; }
	
		protected DHRoom currentRoom;
		protected AVAudioPlayer backgroundSound;
		protected string bgSoundFile;
		/// <summary>
		/// Keyed by sound file: the playback position recorded when PlayBackgroundSound switched
		/// away from that file. ResumeTimeStamps records when that happened, so BackgroundReady can
		/// add the time that passed since.
		/// </summary>
		protected Dictionary<string, float> ResumeTimes;
		protected Dictionary<string, DateTime> ResumeTimeStamps;
        public static bool UseBackgroundImageLoading = false;
		
		private bool isPad(){
			return true;
		}
		
		public AVAudioPlayer BackgroundSound {
			get { return backgroundSound; }
		}
		
		public string BackgroundSoundFile {
			get { return bgSoundFile; }
		}
		
		/// <summary>
		/// Counts 512-point pan steps into a room wider than the screen. MaxRoomOffset is
		/// (Width*Scale - 1024)/512; a 2048-wide room at scale 1 gives (2048-1024)/512 = 2, so
		/// offsets run 0..2.
		/// </summary>
		public int RoomOffset { get; private set; }
		public int MaxRoomOffset { get; private set; }
		
		private void _init()
		{
			MovingRoom = false;
			ResumeTimes = new Dictionary<string, float>();
			ResumeTimeStamps = new Dictionary<string, DateTime>();
			
			// Registers Update with the CocosSharp scheduler so Animator.SharedAnimator runs once
			// per frame.
			Schedule(Update);
		}
		
		private bool doingAnimations;
		
		public void Update (float dt)
		{
			// Re-entrancy guard: if DoAnimations leads back into Update, the nested call returns
			// instead of running the animations a second time.
			if(doingAnimations){
				return;
			}

			doingAnimations = true;
			Animator.SharedAnimator.DoAnimations();
			doingAnimations = false;
		}
		
		private bool horriblehackforfirstroomview = false;
		
		public StageView (CGRect frame) : base(frame)
		{
			_init();
		}
		
		protected HashSet<AVAudioPlayer> prevBackgroundSounds = new HashSet<AVAudioPlayer>();
		
		/// <summary>
		/// Purges the stored object views of every RoomView, then removes and disposes the view.
		/// Resetting currentRoom to null makes the next GotoRoomOffset place the stage by setting
		/// Bounds directly.
		/// </summary>
		public void Clear(){
			foreach(DHView view in Subviews){
				if(view is RoomView){
					foreach(DHView subview in view.AllSubViews){
						if(subview is ObjectView){
							((ObjectView)subview).Object.PurgeStoredViews();
						}
					}
					view.RemoveFromSuperview();
					view.Dispose();
				}
			}
			currentRoom = null;
			MovingRoom = false;
		}
		
		public void MoveRoomRight(){
			if(MovingRoom){
				return;
			}
			// Already panned to the right edge of the room, so nothing moves.
			if(RoomOffset == MaxRoomOffset){
				return;
			}
			
			// Shifts the room up by half of the amount its minScreenEdge exceeds the view height,
			// never below zero. For example, minScreenEdge 900 with viewHeight 768 gives
			// (900-768)/2 = 66.
			float widescreenoffset = 0;
			if(currentRoom.minScreenEdge > 0){
				widescreenoffset = (currentRoom.minScreenEdge - DHHouse.viewHeight) / 2;
			}
			if(widescreenoffset < 0){
				widescreenoffset = 0;
			}
			
			// Incremented before scheduling so the animation lambda reads the new offset.
			RoomOffset += 1;
			MovingRoom = true;
		
			ScheduleOnce((float a) => {
					DHView.Animate(0.3, 0, UIViewAnimationOption.CurveEaseOut, () => {
						// X = -1024*RoomNumFromLeft - RoomOffset*512 + 512. For column 2 at offset
						// 1 this is -2048 - 512 + 512 = -2048. Y follows the same grid pattern
						// using 768-point rows.
						Center = new CCPoint( 1024*-currentRoom.RoomNumFromLeft - RoomOffset * 512 + 512, -768*-currentRoom.RoomNumFromGround + 384 - widescreenoffset);
					}, (bool finished) => {
						// Only the completion callback reopens movement, so a pan ignores further
						// input until the 0.3 s animation ends.
						MovingRoom = false;
						Animator.SharedAnimator.Resume();
					});
				},0.1f);
		}
		
		public void MoveRoomLeft(){
			if(MovingRoom){
				return;
			}	
			// Offset 0 is the left edge of the room.
			if(RoomOffset == 0){
				return;
			}
			
			RoomOffset -= 1;
			MovingRoom = true;
			
			float widescreenoffset = 0;
			if(currentRoom.minScreenEdge > 0){
				widescreenoffset = (currentRoom.minScreenEdge - DHHouse.viewHeight) / 2;
			}
			if(widescreenoffset < 0){
				widescreenoffset = 0;
			}
			
			ScheduleOnce((float a) => {
					DHView.Animate(0.3, 0, UIViewAnimationOption.CurveEaseOut, () => {
						Center = new CCPoint( 1024*-currentRoom.RoomNumFromLeft - RoomOffset * 512 + 512, -768*-currentRoom.RoomNumFromGround + 384 - widescreenoffset);
					}, (bool finished) => {
						MovingRoom = false;
                        // Unlike MoveRoomRight, this completion callback also resets
                        // UseBackgroundImageLoading.
                        UseBackgroundImageLoading = false;
						Animator.SharedAnimator.Resume();
				});
				},0.1f);
		}
		
		/// <summary>
		/// Saves the game, then maps room.ForApp to a fixed package name and builds a launch string
		/// "room/x/y/pn" from GetRoomPosForApp. pn is 1 only for the hospital entry. The stage is
		/// cleared and the sound stopped before the other package is launched with a launchData
		/// extra.
		/// </summary>
		private void ChangeApp(DHRoom room){
			DHHouse.ForceNextSave();
			DHHouse.SaveGame();
			
			DHHouse.Controller.TurnOffForceReset();
			
			int pn = 0;
			if(room.ForApp.IsEqualToString("mybriroviahospital")){
				pn = 1;
			}
			
			string app = "";
			DHRoomPos dest = room.GetRoomPosForApp(room.ForApp);
			if(room.ForApp.IsEqualToString("mybriroviahouse")){
				app = "com.brirovia";
			}
			
			if(room.ForApp.IsEqualToString("mybriroviastores")){
				app = "com.brirovia.stores";
			}
				
			if(room.ForApp.IsEqualToString("mybriroviaschool")){
				app = "com.brirovia.school";
			}
						
			if(room.ForApp.IsEqualToString("mybriroviahospital")){
				app = "com.brirovia.hospital";
			}
			
			
			app = app ?? "";
			int x = dest.FromLeft;
			int y = dest.FromGround;
			
			string openwith = $"room/{x}/{y}/{pn}";
			Utils.Log($"launching {app} with {openwith}");
			Clear();
			StopBackgroundSound();
				
				//This will be loaded in the other app next time it resumes
            Utils.SetIntPref("roomup", 0);
            Utils.SetIntPref("roomleft", 0);

            global::Android.Content.Intent intent = DHHouse.Activity.PackageManager.GetLaunchIntentForPackage (app);
			// When the package manager returns no launch intent, nothing is started, but the stage
			// has already been cleared.
			if (intent != null) {
			intent.PutExtra ("launchData", openwith);
			intent.AddFlags (global::Android.Content.ActivityFlags.SingleTop);
			DHHouse.Activity.StartActivity (intent);
			}
		}
		
		public RoomView GotoRoom(DHRoom room)
		{
			return GotoRoomOffset(room, 0);
		}
        

		public RoomView GotoRoomOffset(DHRoom room, int offset)
		{
			// A change already in progress wins; the caller gets the current room's view and the
			// request is ignored.
			if(MovingRoom){
				Utils.Log("not moving room - room already moving");
				return FindRoomView(currentRoom);
			}
		
			DHHouse.StopRecording();
			DHHouse.EnableMic(room.Values["mic"].BoolValue());
				
			// First room only: the stage is placed by Bounds without animation. The Y term adds
			// half of the extra height that comes from room scaling.
			if(currentRoom == null){
				Bounds = new CGRect(1024*room.RoomNumFromLeft, (float)(-768*room.RoomNumFromGround + ((room.Height * room.Scale) - room.Height) / 2),
				                    1024, 768);
			}
			Utils.Log("===========================================");
			Utils.Log("moving to room " + room.Image);
			
			// Registered views, pending multiplayer changes and touch state all belong to the old
			// room, so they are flushed before currentRoom changes.
			DHHouse.UnregisterAllViews();
			MPCHandler.FlushChanges();
			MPCHandler.RoomChanged(room);
			
			DHHouse.Controller.ClearFingers();

			MovingRoom = true;
            UseBackgroundImageLoading = false;
            UseBackgroundImageLoading = true;
				
			RoomView NewRoomView = null;
			DHRoom lastRoom;
			// Captures the old pan position and width in steps before currentRoom is replaced.
			// These values anchor the outgoing view during the zoom transition.
			int lastoffset = RoomOffset;
			int lastmaxoffset = 0;
			if (currentRoom != null)
				lastmaxoffset = (int)((currentRoom.Width * currentRoom.Scale - 1024) / 512);
			
			// Rooms that already have a RoomView, so DrawRoom is not called twice for the same
			// room.
			NSSet existing = new NSSet();
			foreach(DHView roomview in Subviews){
				if(roomview is RoomView){
					RoomView r = (RoomView)roomview;
					var currroom = r.Room;
					existing.AddObject(currroom);
				}
			}
			TimeSpan diff;
			// diff is LastExited minus now, so it is negative. Below -30 means the room was exited
			// more than 30 seconds ago. When connected to a peer, the room is tidied only if the
			// peer is in a different room.
			if(room.LastExited == null || (diff = room.LastExited.Date - DateTime.Now).TotalSeconds < -30){
				MPCHandler mpc = MPCHandler.Singleton();
				if(mpc != null && mpc.Connected == true){
					if(mpc.PeerRoom == room || mpc.PeerRoom == null){
						Utils.Log("Not tidying");
					}
					else{
						room.Tidy();
					}
				}
				else{
					room.Tidy();
				}
				
				
			}
			
			// A view is drawn only if this room is not current and has no view yet.
			if(currentRoom != room && !existing.ContainsObject(room)){
				DrawRoom(room);
			}
			
			lastRoom = currentRoom;
			if(currentRoom != null)
			{
				currentRoom.LastExited = new NSDate(DateTime.Now);
			}
			currentRoom = room;
			MaxRoomOffset = (int)(currentRoom.Width * currentRoom.Scale - 1024) / 512;
			RoomOffset = 0;
			
			// The target room's view is marked current, laid out, resumed and passed MuteRoom(0).
			// Every other RoomView is paused, passed MuteRoom(0.8) and has its object views
			// purged.
			foreach(DHView view in Subviews){
				if(view is RoomView){
					if(((RoomView)view).Room == currentRoom){
						((RoomView)view).Current = true;
						((RoomView)view).ContentsNeedLayout();
						NewRoomView = (RoomView)view;
						((RoomView)view).ResumeAnimations();
						((RoomView)view).MuteRoom(0);
					} else {
						((RoomView)view).Current = false;
						((RoomView)view).PauseAnimations();
						((RoomView)view).MuteRoom(0.8);
						
						foreach(DHView subview in view.AllSubviews){
							if(subview is ObjectView){
								((ObjectView)subview).Object.PurgeStoredViews();
							}
						}
					}
				}
			}
			
			float delay = 0;
			
			if(isPad() && DHHouse.DeviceType() == DHHouse.DHDeviceType.Tablet){
				delay = 0.5f;
			}
			delay = 0.25f;
			
			// Clamps only at the top. For example, a room 1536 wide at scale 1 has MaxRoomOffset
			// 1, so a requested offset of 3 becomes 1.
			RoomOffset = offset;
			if (RoomOffset > MaxRoomOffset)
				RoomOffset = MaxRoomOffset;
			
			
			float widescreenoffset = 0;
			float lastwidescreenoffset = 0;
			
			if(room.minScreenEdge > 0){
				widescreenoffset = (room.minScreenEdge - DHHouse.viewHeight) / 2;
			}
			
			if(widescreenoffset < 0){
				widescreenoffset = 0;
			}
			
			if(lastRoom != null && lastRoom.minScreenEdge > 0){
				lastwidescreenoffset = (lastRoom.minScreenEdge - DHHouse.viewHeight) / 2;
			}
			
			if(lastwidescreenoffset < 0){
				lastwidescreenoffset = 0;
			}
			
			float phoneoffset = 0;
			float lastphoneoffset = 0;
			
			if(!isPad() && room.PhoneOffset != 0){
				phoneoffset = room.PhoneOffset;
			}
			
			if(!isPad() && lastRoom.PhoneOffset != 0){
				lastphoneoffset = lastRoom.PhoneOffset;
			}

			bool doAnimations = false;
			
			// Grid distance between the old and new rooms. Without a previous room, both distances
			// stay 100, which forces the zoom transition.
			int lastgrounddiff = 100;
			if (lastRoom != null)
				lastgrounddiff = Math.Abs(lastRoom.RoomNumFromGround - currentRoom.RoomNumFromGround);

			int lastleftdiff = 100;
			if (lastRoom != null)
				lastleftdiff = Math.Abs(lastRoom.RoomNumFromLeft - currentRoom.RoomNumFromLeft);

			// A room wider than the screen spans more than one column, so the horizontal distance
			// drops by one. For example, a previous room at column 1 that is 2048 wide and a new
			// room at column 3 give 2 → 1, which counts as adjacent.
			if(lastRoom != null && lastleftdiff > 0){
				if(lastRoom.Width * lastRoom.Scale > 1024 || currentRoom.Width * currentRoom.Scale > 1024){
					lastleftdiff --;
				}
			}
			
			if(NewRoomView != null){
				// The zoom transition is used when the rooms are more than one cell apart, on
				// different RoomNumZ layers, or vertically adjacent. The vertical case is skipped
				// for the three listed ForApp values and for TransitionSimple rooms. Otherwise the
				// slide further down runs.
				if(lastleftdiff + lastgrounddiff > 1 || lastRoom.RoomNumZ != room.RoomNumZ || (lastgrounddiff != 0 && !currentRoom.ForApp.Equals("mybriroviahouse") && 
					!currentRoom.ForApp.Equals("mybriroviamall") && !currentRoom.ForApp.Equals("myjalvivia") && !currentRoom.TransitionSimple)){
					doAnimations = true;
					RoomView lastRoomView = FindRoomView(lastRoom);
					
					if(lastRoomView != null){
						// Anchor X = (lastoffset+1)/(lastmaxoffset+2); offset 0 of a non-wide room
						// gives 1/2 = 0.5. The old view is repositioned around this anchor after
						// the stage jumps, so it keeps showing where it was.
						CCPoint anchor = new CCPoint(((float)(lastoffset + 1) / (float)(lastmaxoffset + 2)), 0.5f);
						lastRoomView.Layer.AnchorPoint = anchor;
						lastRoomView.Center = new CCPoint( 1024 * room.RoomNumFromLeft - (lastoffset - RoomOffset) * 512 + (lastmaxoffset + 2) * 512 * anchor.X,
						                                  -768*room.RoomNumFromGround - lastphoneoffset - lastwidescreenoffset + 384);
					}

					
					if(lastRoomView != null){
						lastRoomView.ClipsToBounds = false;
					}
						NewRoomView.ClipsToBounds = false;
					
					// The stage jumps instantly to the new room; the visible motion comes only
					// from the two views scaling and fading.
					Center = new CCPoint( 1024*-room.RoomNumFromLeft - RoomOffset * 512 + 512, -768*-room.RoomNumFromGround + 384);
					if(lastRoomView != null){
						// Keeps the outgoing view drawn above the incoming one while it fades out.
						lastRoomView.Layer.ZPosition = 100;
						
					}
					
					NewRoomView.Layer.AnchorPoint = new CCPoint( (float)(offset + 1) / (float)(MaxRoomOffset + 2), 0.5f);
					NewRoomView.Frame = CGRect.Make( (float)(1024*room.RoomNumFromLeft), (float)(-768*room.RoomNumFromGround - phoneoffset - widescreenoffset), (MaxRoomOffset+2)*512, 768);
					// Coming down from a higher floor, the new view starts enlarged 1.8×;
					// otherwise it starts at 0.7×. It then animates to room.Scale, while the old
					// view scales the opposite way and fades to alpha 0.
					if(lastRoom != null && lastRoom.RoomNumFromGround > room.RoomNumFromGround){
						NewRoomView.Scale = (float)(1.8 * room.Scale);
					}
					else{
						NewRoomView.Scale = (float)(0.7 * room.Scale);
					}
					
					ScheduleOnce((float a)=> {
					DHView.Animate(0.9, delay + 0.1, UIViewAnimationOption.CurveEaseInOut, () => {
							if(NewRoomView.Room.Scale < 1){
								NewRoomView.Layer.AnchorPoint = NewRoomView.Layer.AnchorPoint;	
							}
							NewRoomView.SetIdentityTransform();
							NewRoomView.Scale = (float)(room.Scale);
							
							if(lastRoomView != null){
								lastRoomView.Alpha = 0;
								if(lastRoom.RoomNumFromGround < room.RoomNumFromGround){
									lastRoomView.Scale = (float)(1.8);
								} else {
									lastRoomView.Scale = (float)(0.7);
								}
								
							}
							
						} , (bool finished) => {
							// The old view is disposed only after the animation finishes. House
							// and family are stored only if the pasteboard lock is obtained.
							if(lastRoomView != null){
								lastRoomView.RemoveFromSuperview();
								lastRoomView.Dispose();
							}
							
							MovingRoom = false;
                            UseBackgroundImageLoading = false;

                            if (DHHouse.LockPasteboard()){
                                DHHouse.StoreHouse();
                                DHHouse.StoreFamily();
                                DHHouse.UnlockPasteboard();
                            }

                        });
						}, 0.1f);
					}
			}

	if(!doAnimations){
					// Slide path: the view is shifted up by the widescreen offset, then the
					// stage's Center animates over 0.5 s after a delay.
					NewRoomView.Center = new CCPoint(NewRoomView.Center.X, NewRoomView.Center.Y - widescreenoffset);
					RoomView rv = FindRoomView(lastRoom);
					
					ScheduleOnce((float a) => {
                        if(NewRoomView.Room.Scale < 1){
                            NewRoomView.Layer.AnchorPoint = NewRoomView.Layer.AnchorPoint;	
                        }

                        // For outside rooms, scale-1 views clip during the slide so they do not
                        // draw into neighbouring cells. Clipping is turned off again in the
                        // completion callback.
                        if(NewRoomView.Room.Values["outside"].BoolValue()){
                            if(rv.Room.Scale == 1 && rv.Room.Width == 1024){
                                rv.ClipsToBounds = true;
                            }
                            if(NewRoomView.Room.Scale == 1){
                                NewRoomView.ClipsToBounds = true;
                            }
                        }

                        DHView.Animate(0.5, delay, UIViewAnimationOption.CurveEaseInOut, () => {
							Center = new CCPoint( 1024*-room.RoomNumFromLeft - RoomOffset * 512 + 512, -768*-room.RoomNumFromGround + 384 - phoneoffset);
						}, (bool finished) => {
							NewRoomView.ClipsToBounds = false;
							rv.ClipsToBounds = false;

                            NewRoomView.Scale = (float)(NewRoomView.Room.Scale);
							
							
							CCRawList<DHRoom> roomsToDraw = new CCRawList<DHRoom>(false);
							CCRawList<DHRoom> existingRooms = new CCRawList<DHRoom>(false);
							foreach(DHView roomview in Subviews){
								if(roomview is RoomView){
									RoomView r = (RoomView)roomview;
									var currroom = r.Room;
									existingRooms.Add(currroom);
								}
							}
							
							roomsToDraw.Add(room);
							// Removes every RoomView except the target room's. The i-- keeps the
							// index on the next view after Subviews shrinks.
							for(int i = 0; i < Subviews.Count; i++){
								DHView roomview = Subviews[i];
								
								if(roomview is RoomView && !roomsToDraw.Contains(((RoomView)roomview).Room)){
									roomview.RemoveFromSuperview();
									roomview.Dispose();
									i--;
								}
							}
							
							// The target room is drawn again only if it had no view before this
							// pass.
							foreach(DHRoom r in existingRooms){
								roomsToDraw.Remove(r);
							}
							
							foreach (DHRoom r in roomsToDraw){
                                if(r != null){
                                    DrawRoom(r);
                                }
							}
							
							MovingRoom = false;
                            UseBackgroundImageLoading = false;

                            if (DHHouse.LockPasteboard()){
                                DHHouse.StoreHouse();
                                DHHouse.StoreFamily();
                                DHHouse.UnlockPasteboard();
                            }
                        });
					
				}, 0.1f);
				}
			return NewRoomView;
		}
		
		/// <summary>
		/// Linear search that returns the first view showing the room, or null if there is none.
		/// </summary>
		public RoomView FindRoomView(DHRoom room){
			foreach(DHView view in Subviews){
				if(view is RoomView && ((RoomView)view).Room == room){
					return (RoomView)view;
				}
			}
			return null;
		}

		
		public void DrawRoom(DHRoom room)
		{
			// Each drawn room trims the image cache first.
			DHImage.TrimCache();
			RoomView RoomView;
			// X = 1024*column plus half of the growth from scaling. Width 1024 at scale 1.5 adds
			// (1536-1024)/2 = 256.
			CGRect rect = CGRect.Make( (float)(1024 * room.RoomNumFromLeft + ((room.Width * room.Scale) - room.Width) / 2),
			                          (float)(-768 * room.RoomNumFromGround + ((room.Height * room.Scale) - room.Height) / 2),
			                          room.Width, room.Height);
			
			RoomView = new RoomView(rect);
			RoomView.Scale = (float)room.Scale;
			RoomView.Current = false;
			RoomView.ShowRoom(room);
			AddSubview(RoomView);

            // Unscaled rooms added while another room is current get one Update(0) straight away.
            if(room.Scale == 1 && currentRoom != null){
                RoomView.Update(0);
            }
		}
		
		private void FadeIn(float df){
			if(backgroundSound == null){
				return;
			}
			// Adds 0.02 per tick, so a fade from 0 reaches 1 after about 50 ticks, then the method
			// unschedules itself.
			backgroundSound.Volume += 0.02f;
			if(backgroundSound.Volume >= 1.0f){
				Unschedule(FadeIn);
			}
		}
		
		/// <summary>
		/// Lowers every previous player by 0.02 per tick. Players reaching 0 are stopped and
		/// released, and the method unschedules itself once none remain.
		/// </summary>
		public void FadeOut(float sv){
			HashSet<AVAudioPlayer> removals = new HashSet<AVAudioPlayer>();
			
			foreach(AVAudioPlayer nsp in prevBackgroundSounds){
				nsp.Volume -= 0.02f;
				
				if(nsp.Volume <= 0.0f){
					nsp.Stop();
					nsp.Release();
					removals.Add(nsp);
				}
			}
			
			prevBackgroundSounds.ExceptWith(removals);
			
			if(prevBackgroundSounds.Count == 0){
				Unschedule(FadeOut);
			}
		}
		
		public AVAudioPlayer PlayBackgroundSound(string file){
			return PlayBackgroundSound(file, false);
		}
		
		public AVAudioPlayer PlayBackgroundSound(string file, bool resume){

			MPCHandler mpc = MPCHandler.Singleton();
			// The room server forwards the file to peers before playing it locally.
			if (mpc != null && mpc.IsRoomServer) {
				MPCHandler.SendKey ("backgroundsound", file);
			}
		
			// The current position is recorded even when the same file is requested again.
			if(bgSoundFile != null){
				ResumeTimes[bgSoundFile] = (float)backgroundSound.CurrentTime;
				ResumeTimeStamps[bgSoundFile] = DateTime.Now;
			}
			
			// The same file keeps its player and is not restarted.
			if(backgroundSound != null && file.IsEqualToString(bgSoundFile)){
				return backgroundSound;
			}
			
			// The old player moves to the fade-out set rather than stopping abruptly.
			if(backgroundSound != null){ 
				prevBackgroundSounds.Add(backgroundSound);
				Schedule(FadeOut, 0);
			}
			
			bgSoundFile = file ?? "";
			
			backgroundSound = new AVAudioPlayer();
			backgroundSound.LoadFile(file);
            // -1 loops the file indefinitely.
            backgroundSound.NumberOfLoops = -1;
			backgroundSound.Play();
			// Only resumed sounds get the ready callback, which seeks and fades them in. Otherwise
			// the file starts from the beginning.
			if(resume){
				backgroundSound.readyListener = new Action<AVAudioPlayer>(BackgroundReady);
			}
			
			return backgroundSound;
		}
		
		/// <summary>
		/// Seeks to the stored position plus the seconds since it was recorded, wrapped by the
		/// duration. For example, left at 10 s with 25 s passed and a 30 s duration gives 35 % 30 =
		/// 5. The player then starts silent and fades in.
		/// </summary>
		private void BackgroundReady(AVAudioPlayer audioPlayer){
			if(bgSoundFile == null){
				return;
			}
			float time = 0;
			DateTime t = DateTime.Now;
			ResumeTimes.TryGetValue(bgSoundFile, out time);
			ResumeTimeStamps.TryGetValue(bgSoundFile, out t);
			
			TimeSpan passed = DateTime.Now.Subtract(t);
			
			if (audioPlayer.Duration > 0)
			{
				time = (float)(time + passed.TotalSeconds) % audioPlayer.Duration;
				audioPlayer.CurrentTime = time;
			}
			
			backgroundSound.Volume = 0;
			
			Schedule(FadeIn, 0);
		}
		
		private void AudioPlayerEndInterruption(AVAudioPlayer p){
			p.Play();
		}
		
		/// <summary>
		/// Clearing bgSoundFile means the next PlayBackgroundSound records no resume position.
		/// Players already fading out are left to finish.
		/// </summary>
		public void StopBackgroundSound(){
			MPCHandler mpc = MPCHandler.Singleton();
			if (mpc != null && mpc.IsRoomServer)
			{
				MPCHandler.SendKey("stopbackgroundsound", true);
			}

			if(backgroundSound != null){
				backgroundSound.Stop();
				backgroundSound.Release();
				backgroundSound = null;
				bgSoundFile = null;
			}
		}
	}
}
