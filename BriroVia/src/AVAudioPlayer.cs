/*
 * Wraps a sound backend that is chosen per file in LoadFile and forwards most members to it.
 * Volume, CurrentTime, Duration and IsPlaying read the backend directly, so LoadFile must run
 * before them. Each backend receives this wrapper.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Media;
using IO = System.IO;

using NAudio.Wave;
using Android.Content.Res;

using Xamarin.Essentials;
using Claunia.PropertyList;
using ExtensionMethods;


namespace BriroVia
{
	public interface AVAudioPlayerBase
	{
		float Volume { get; set; }
		float NumberOfLoops { get; set; }
		bool EnableRate { get; set; }
		bool IsPlaying { get; }
		void LoadFile(string file);
		float CurrentTime { get; set; }
		float Duration { get; }
		void Play();
		void Stop();
		void Release();
		public System.Action<AVAudioPlayer> readyListener { set { } }

	}



    public class AVAudioPlayer
    {
		private AVAudioPlayerBase player;

		/// <summary>
		/// Static, so all instances share it. It is keyed by the .ogg name and decided once per
		/// name.
		/// </summary>
		static private Dictionary<string, bool> useSoundpool = new Dictionary<string, bool>();

        public AVAudioPlayer()
        {

        }

	

		public System.Action<AVAudioPlayer> readyListener {
			set {
				player.readyListener = value;
			}
		}

		public float Volume { 
			get{ 
				return player.Volume;
			} 
			set{
				
				MPCHandler h = MPCHandler.Singleton();

				// Only the room server broadcasts, and only for a real change on an object with an
				// ID. It sends the pair [ObjectUUID, volume].
				if (value != player.Volume && h != null && ObjectUUID != null && h.IsRoomServer)
				{
					NSArray a = new NSArray(2);
					a.Add((NSObject)(ObjectUUID));
					a.Add((NSObject)value);

					MPCHandler.SendKey("bgsoundvol", a);
				}

				player.Volume = value; 
			} 
		}


		public string ObjectUUID { get; set; }

		public float NumberOfLoops { get; set; }

		public bool EnableRate { get; set; }


		public bool IsPlaying {
			get {
				return player.IsPlaying;
			}
		}

		private string soundFile;
		public string SoundFile 
		{
			get
			{
				return soundFile;
			}

		}
		public void LoadFile(string file)
		{
			soundFile = file.Copy();
			// For example, "sfx/door.wav" becomes "door.ogg", which drops the directory. SoundFile
			// keeps the path as given.
			file = IO.Path.GetFileNameWithoutExtension(file) + ".ogg";
			
			// above android 8.0, sounds up to 100Kb use the soundpool function and play faster
			if (!useSoundpool.ContainsKey(file))
			{
				// A strict comparison: Oreo is API 26, so only API 27 and later qualify, and the
				// asset must be under 100000 bytes.
				if (Android.OS.Build.VERSION.SdkInt > Android.OS.BuildVersionCodes.Oreo)
					useSoundpool[file] = Utils.AssetSize("Content/audio/" + file) < 100000;
				else
					useSoundpool[file] = false;
			}

			if (!useSoundpool[file])
			{
				// JellyBeanMr1 is API 17, so API 18 and later use the BZ backend.
				if (Android.OS.Build.VERSION.SdkInt > Android.OS.BuildVersionCodes.JellyBeanMr1)
				{
					player = new AVAudioPlayerBZMediaPlayer(this);
				}
				else
				{
					player = new AVAudioPlayerMediaPlayer(this);
				}
			}
			else
			{
				player = new AVAudioPlayerSoundPool(this);
			}
			
			player.LoadFile(file);
		}

		public float CurrentTime {
			get {
				return player.CurrentTime;
			}
			set {
				player.CurrentTime = value;
			}
		}

		public float Duration {
			get {
				return player.Duration;
			}
		}

		public void Play() {

			// The null-conditional lets Play, Stop and Release run before any file is loaded.
			player?.Play();
		}
		
		public void Stop() {
			player?.Stop();
		}
		public void Release() {
			player?.Release();
		}
		
	}
}
