/*
 * Plays one looping audio asset from Content/audio through an Android MediaPlayer for an owning
 * AVAudioPlayer. LoadFile must run before Play; it prepares the player synchronously and falls
 * back to silence.ogg when the asset cannot be opened. For silence the player is never started and
 * time queries return fixed values. Volume, Play and Stop share a playing flag so that muting can
 * pause and unmuting can resume.
 */
using System;
using Android.App;
using Android.Content.Res;
using Android.Runtime;
using Android.Media;

namespace BriroVia
{
	public class AVAudioPlayerMediaPlayer : AVAudioPlayerBase
	{
		MediaPlayer player;
		AssetFileDescriptor afd;
		float _volume = 0.0f;
		Action<AVAudioPlayer> _readyListener;
		AVAudioPlayer _parent;
		bool silence = false;
		bool playing = false;
		string debugFileName;

		/// <summary>
		/// A listener set while the player is running is called at once and not kept; otherwise it
		/// waits for the next Play call.
		/// </summary>
		public Action<AVAudioPlayer> readyListener {
			set {
				if (IsPlaying) {
					value (_parent);
				} else {
					_readyListener = value;
				}
			}
		}

		public void Release() {
			player.Release();
		}

		public AVAudioPlayerMediaPlayer (AVAudioPlayer parent)
		{
			Utils.Log ("creating new avaudioplayer mediaplayer");
			player = new MediaPlayer ();
			_volume = 1.0f;
			_parent = parent;
		}

		public float Volume {
			get {
				return _volume;
			}
			set {
				if (value < 0.0f) {
					value = 0.0f;
				}
				if (_volume == value) {
					return;
				}

				// Zero pauses playback but leaves the playing flag set, so a later non-zero volume
				// restarts it through Start.
				_volume = value;
				if (_volume <= 0.0f && player.IsPlaying) {
					player.Pause ();
				} else if (playing) {
					player.Start ();
				}

				player.SetVolume(_volume, _volume);
			}
		}

		public float NumberOfLoops {
			get;
			set;
		}

		public bool EnableRate {
			get;
			set;
		}

		public bool IsPlaying {
			get {
				return player.IsPlaying;
			}
		}

		public void LoadFile (string file) {
			AssetManager am = Application.Context.Assets;
			if (file.Equals ("silence.ogg")) {
				silence = true;
			}
			Utils.Log ("loading " + file);
			debugFileName = file;

			try{
				afd = am.OpenFd ("Content/audio/" + file);
			} catch (Exception) {
				Utils.Log ("loading failed - using silence");
				afd = am.OpenFd ("Content/audio/silence.ogg");
				silence = true;
			}
			player.SetDataSource (afd.FileDescriptor, afd.StartOffset, afd.Length);
			player.Looping = true;
			player.Prepare ();
		}

		public float CurrentTime {
			get {
				if (silence) {
					return 0.0f;
				}
				try {
					// Position is in milliseconds, so 2500 ms reports 2.5 seconds.
					return player.CurrentPosition/1000f;
				} catch (Exception) {
					return 0.0f;
				}

			}
			set {
				if (silence) {
					// nothing to do really
					return;
				}
				// Seconds become whole milliseconds, so 1.2504 seeks to 1250.
				player.SeekTo ((int)(value * 1000));
			}
		}

		public float Duration {
			get {
				if (silence) {
					return 1.0f;
				}
				return player.Duration/1000f;
			}
		}

		public void Play () {
			if (IsPlaying) {
				return;
			}
			playing = true;
			if (!silence) {
				player.Start ();
			}
			
			if (_readyListener != null) {
				_readyListener(_parent);
			}
			// Cleared so the callback runs at most once per assignment.
			_readyListener = null;
		}

		public void Stop () {
			playing = false;
			if (player != null) {
				try {
					if (player.IsPlaying) {
						// Pause keeps the player prepared, so Play can resume it with Start.
						player.Pause ();
					}			
				} catch (Exception e) {
					Utils.Log ("Pause failed: " + e.Message);
				}
			}
		}

		~AVAudioPlayerMediaPlayer() {
			Utils.Log ("destroying avaudioplayer");
			Release ();
		}
	}
}
