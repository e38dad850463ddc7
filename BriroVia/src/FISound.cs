/*
 * Wraps a playback object picked by Android version when a sound is loaded, and forwards gain,
 * pitch, loop, play and stop to it. When MPCHandler reports this device as room server and the
 * sound has a Uuid, play, stop and loop changes are sent under fixed keys. Gain and pitch changes
 * go through MPCHandler.SoundChanged instead. Instances need LoadSoundNamed to set the player
 * first.
 */
using System;

namespace BriroVia
{
	public class FISound : IDisposable
    {
        private FISoundBase player;
        public float Gain
        {
            set
            {
                // The old and new gain are compared before assigning, so setting the same value
                // again reports nothing.
                if (player.Gain != value)
                    MPCHandler.SoundChanged(Uuid);
                player.Gain = value;
            }
            get
            {
                return player.Gain;
            }
        }
        public bool Loop
        {
            set
            {
                var handler = MPCHandler.Singleton();
                // Comparing before the assignment is what lets a real loop change be detected at
                // all.
                if (player.Loop != value && handler != null && handler.IsRoomServer && Uuid != null)
                    MPCHandler.SendKey("soundloop", new Claunia.PropertyList.NSArray(Uuid, value));
                player.Loop = value;
            }
            get
            {
                return player.Loop;
            }
        }

        public float Duration
        {
            get
            {
                return player.Duration;
            }
        }

        public float Pitch
        {
            get
            {
                return player.Pitch;
            }
            set
            {
                if (player.Pitch != value)
                    MPCHandler.SoundChanged(Uuid);
                player.Pitch = value;
            }
        }

        public static FISound LoadSoundNamedMaxPolyphony(string file, int max)
        {
            // Any max above 1 means polyphonic; for example 4 gives true, and 1 or 0 gives false.
            return FISound.LoadSoundNamed(file, max > 1);
        }

        public static FISound LoadSoundNamed(string file, bool polyphonic = true)
        {
            var ret = new FISound();
            // Oreo and later get the sound-effect player, and older versions the sound pool.
            if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.Oreo) {
                ret.player = FISoundSoundEffect.LoadSoundNamed(file, polyphonic);
            } else {
                ret.player = FISoundSoundPool.LoadSoundNamed(file, polyphonic);
            }
            return ret;
        }

        public bool Playing()
        {
            return player.Playing();
        }

        public bool IsPlaying
        {
            get
            {
                return player.IsPlaying;
            }
        }

        public string Uuid { get; internal set; }

        public void Play()
        {
            player.Play();
            var handler = MPCHandler.Singleton();
            if (handler != null && handler.IsRoomServer && Uuid != null)
                MPCHandler.SendKey("soundplay", Uuid);
        }

        public void Stop()
        {
            var handler = MPCHandler.Singleton();
            // IsPlaying is read before player.Stop, so stopping a sound that is not playing sends
            // no message.
            if (IsPlaying && handler != null && handler.IsRoomServer && Uuid != null)
                MPCHandler.SendKey("soundstop", Uuid);
            player.Stop();
        }

        public void Dispose()
        {
            player.Dispose();
        }
    }
}
