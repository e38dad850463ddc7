/*
 * Plays one asset through its own Android SoundPool. LoadSoundNamed builds the pool, measures the
 * asset's length once with a temporary MediaPlayer and caches it by name, then loads the asset
 * into the pool. Play keeps the returned stream id in current, and Gain, Pitch and Stop act on
 * that stream. Because SoundPool.Play returns 0 for a sample that is not ready yet, a
 * load-complete listener calls Play again. IsPlaying is estimated from the start time and the
 * measured duration.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Amib.Threading;
using Android.App;
using Android.Content.Res;
using Android.Media;
using Android.OS;
using NVorbis;
using Android.Runtime;

namespace BriroVia
{

    /// <summary>
    /// Registered by Play when a stream could not start, and calls Play on its sound once the pool
    /// reports a load, whatever the status.
    /// </summary>
    class MyOnLoadCompleteListener : Java.Lang.Object, SoundPool.IOnLoadCompleteListener
    {
        public FISoundBase sound;
        public void OnLoadComplete(SoundPool soundPool, int sampleId, int status)
        {
            sound.Play();
        }
    }

public class FISoundSoundPool : FISoundBase, IDisposable
{
    private bool disposed = false;
    protected string filename;
    protected int soundsidx;
	protected double lastplayed;
    /// <summary>
    /// Null when stopped; otherwise the time of the last Play, used by IsPlaying.
    /// </summary>
    private DateTime? started;
    const int maxpoly = 5;
    private bool loop = false;
    private float gain;
    private float pitch;
    private int soundid;
    /// <summary>
    /// Length in milliseconds as measured by MediaPlayer, or 0 if measuring failed.
    /// </summary>
    private int duration;
    /// <summary>
    /// SoundPool stream id of the last Play, where 0 means no stream.
    /// </summary>
    private int current;

    public static void ClearCache() {
        cache.Clear();
    }

	public float Gain { get { return gain; } set { 
			// Clamps the gain to 0..0.99 before passing it as both left and right volume.
			if (value > 0.99) value = 0.99f;
			else if (value < 0) value = 0;
			gain = value;
            if (current == 0) return;
			soundpool?.SetVolume(current, gain, gain);
		}
	}
	public bool Loop { get { return loop; } set {
            if (value == loop) return;
            // The loop count is given only to SoundPool.Play, so a change takes effect by stopping
            // and, if the sound was playing, playing again.
            bool wasPlaying = IsPlaying;
            loop = value;
            Stop();
            if (wasPlaying) Play();
		}
	}
    public float Duration { get { return duration; } }
	public float Pitch { get { return pitch; } set {
			pitch = value;
            if (current == 0) return;
            // The pitch is passed straight through as the SoundPool playback rate.
            soundpool?.SetRate(current, pitch);
		}
	}
    private SoundPool soundpool;
    public static FISoundSoundPool LoadSoundNamedMaxPolyphony(string file, int max)
	{
        return LoadSoundNamed(file, max > 1);
    }
	public static FISoundSoundPool LoadSoundNamed(string file, bool polyphonic = true)
	{
        var newsound = new FISoundSoundPool();
        Utils.Log("create player for " + file);
        newsound.filename = file;

        newsound.Gain = 1f;
        newsound.Pitch = 1f;
        newsound.started = null;
        Utils.Log("loading sound " + file);

        newsound.createSoundPool();

        var assetmanager = Android.App.Application.Context.Assets;
        AssetFileDescriptor afd = null;

        try {
            // The name is normalized to "<name>.ogg" under Content/audio. OpenFd works only on
            // assets stored uncompressed.
            afd = assetmanager.OpenFd ("Content/audio/" + Path.GetFileNameWithoutExtension(file) + ".ogg");

            // The durations cache is keyed by the name as given, not the normalized one. A miss
            // leaves 0, which triggers measuring.
            durations.TryGetValue(file, out newsound.duration);
            if (newsound.duration == 0) {
                Utils.Log ("finding duration of " + file);
                using (var m = new MediaPlayer()) {
                    m.Reset();
                    m.SetDataSource (afd.FileDescriptor, afd.StartOffset, afd.Length);
                    m.Prepare ();
                    newsound.duration = m.Duration;
                    durations [file] = m.Duration;
                    m.Release ();
                }
            }

            // Loads with priority 1; the returned sample id is what Play uses. On any exception,
            // the error is logged and the sound is still returned with soundid 0.
            newsound.soundid = newsound.soundpool.Load(afd, 1);
        } catch (Exception e) {
            Utils.Log (e.Message);
        } finally {
            if (afd != null) {
                afd.Close ();                    
            }
        }

        return newsound;
    }
	public bool Playing() {
        return IsPlaying;
    }
    public bool IsPlaying {
        get {
            if (started == null) return false;
            if (loop) return true;
            // For example, with a duration of 1200 ms and a start 500 ms ago this is true. A
            // looping sound reports true until Stop.
            return (DateTime.Now.Subtract((DateTime)started).TotalMilliseconds < duration);
        }
    }

    public void Play() {
        if (soundpool == null) return;
        // A loop count of -1 repeats forever and 0 plays once.
        current = soundpool.Play(soundid, gain, gain, 1, loop ? -1 : 0, pitch);
        // Zero means nothing started, usually because the sample is still loading; the listener
        // retries Play when loading completes.
        if (current == 0) {
            // https://stackoverflow.com/questions/29556804/system-invalidoperationexception-soundpool-sample-not-playing
            var playCompleteListener = new MyOnLoadCompleteListener ();
            playCompleteListener.sound = this;
            soundpool.SetOnLoadCompleteListener (playCompleteListener);
        }
        // started is set even when no stream began, so IsPlaying reports playing meanwhile.
        started = DateTime.Now;
    }

    protected void createSoundPool()
    {
        if (soundpool != null) return;
        if ((int)global::Android.OS.Build.VERSION.SdkInt >= 21) {
            createNewSoundPool();
        } else {
            // use pre-Lollipop code ...
            createOldSoundPool();
        }
    }

    protected void createNewSoundPool()
    {
        AudioAttributes audioAttributes = new AudioAttributes.Builder()
            .SetUsage(AudioUsageKind.Media)
            .SetContentType(AudioContentType.Music)
            .Build();

        soundpool = new SoundPool.Builder()
            .SetAudioAttributes(audioAttributes)
            .SetMaxStreams(maxpoly)
            .Build();
    }

    protected void createOldSoundPool()
    {
        soundpool = new SoundPool(maxpoly, Android.Media.Stream.Music, 0);
    }

    public void Stop() {
        started = null;
        try {
            // With no stream, removing the listener stops a pending load from starting playback
            // after Stop. Errors, such as a pool already released, are logged.
            if (current == 0) {
                soundpool.SetOnLoadCompleteListener(null);
            } else {
                soundpool.Stop(current);
            }
        } catch (Exception e) {
            Utils.Log (e.Message);
        }
    }
    /// <summary>
    /// Shared by all instances: file name mapped to length in ms, so each name is measured only
    /// once.
    /// </summary>
    private static Dictionary<string, int> durations = new Dictionary<string, int> (200);
    private static Dictionary<string, SoundPool> cache = new Dictionary<string, SoundPool>();

    // Implement IDisposable.
    // Do not make this method virtual.
    // A derived class should not be able to override this method.
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        // Check to see if Dispose has already been called.
        if (!this.disposed)
        {
            // If disposing equals true, dispose all managed
            // and unmanaged resources.
            if (disposing)
            {
                // Stops, then releases the pool. The disposed flag makes any later Dispose do
                // nothing.
                if (soundpool != null) {
                    Utils.Log("*********** disposing soundpool: " + filename);
                    Stop();
                    soundpool?.Release();
                    soundpool = null;
                }
            }

            // Note disposing has been done.
            disposed = true;
        }
    }
}
}
