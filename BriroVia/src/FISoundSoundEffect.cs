/*
 * Plays one named sound through XNA SoundEffect instances and decodes it in the background.
 * LoadSoundNamed turns the name into "<name>.ogg", queues LoadOgg on a shared thread pool and
 * returns at once. LoadOgg fills source either from a raw PCM file in the app cache directory or
 * by decoding the Ogg asset with NVorbis, and in the second case it writes that cache file. A Play
 * made before source exists sets awaitingplay, and the loader calls Play when it finishes. Played
 * instances sit in a ring of five slots (one if not polyphonic) and are reused in turn.
 */
using System;
using Microsoft.Xna.Framework.Audio;
using System.Collections.Generic;
using Java.Net;
using System.IO;
using Java.Util;
using NVorbis;
using Android.Content.Res;
using Amib.Threading;
using System.Collections.Concurrent;
using ExtensionMethods;

namespace BriroVia
{
public class FISoundSoundEffect : FISoundBase, IDisposable
{
	/// <summary>
	/// Keys are the ".ogg" names of files being loaded right now. LoadOgg waits while its own name
	/// is present, so two loaders never work on the same cache file at once.
	/// </summary>
	private static ConcurrentDictionary<string, bool> LoadLocks = new ConcurrentDictionary<string, bool>();
	protected string filename;
    /// <summary>
    /// The list's Capacity, not its Count, fixes the ring size: 5 for polyphonic sounds, 1
    /// otherwise.
    /// </summary>
    protected List<SoundEffectInstance> sounds; // Thought I might add a buffer of sounds...
    /// <summary>
    /// Index of the ring slot that Play reuses once every slot holds an instance.
    /// </summary>
    protected int soundsidx;
    /// <summary>
    /// The instance played most recently. The Gain, Loop and Pitch setters change only this one.
    /// </summary>
    protected SoundEffectInstance current;
	protected double lastplayed;
    private SoundEffect source;
    const int maxpoly = 5;
    /// <summary>
    /// loading is true from LoadSoundNamed until LoadOgg ends. awaitingplay records a Play request
    /// made while source was still null.
    /// </summary>
    private bool loading;
    private bool awaitingplay;
    private bool loop = false;
    private float gain;
    private float pitch;
    /// <summary>
    /// Set for "silence.ogg" or when loading fails; Play then returns without doing anything.
    /// </summary>
    private bool silent;

	public float Gain { get { return gain; } set { 
			// Clamps to 0..1, the range SoundEffectInstance.Volume accepts.
			if (value > 1) value = 1;
			else if (value < 0) value = 0;
			gain = value;
			if (current != null) current.Volume = value;
		}
	}
	public bool Loop { get { return loop; } set {
            if (value == loop) return;
            loop = value;
            if (current != null) current.IsLooped = value;
            // Turning looping on during playback stops every instance and plays again. Turning it
            // off only clears IsLooped on the current instance.
            if (!value || !IsPlaying) return;
            Stop();
            Play();
		}
	}

	public float Pitch { get { return pitch; } set {
			pitch = value;
            if (current == null) return;
            // The stored multiplier becomes XNA pitch through a natural log, clamped to -1..1. For
            // example, 1 gives 0, 2 gives about 0.69, and 0.25 gives -1.39, which clamps to -1; 0
            // gives negative infinity, which also clamps to -1.
            var p = (float)Math.Log(value);
            if (p < -1) p = -1;
            else if (p > 1) p = 1;
            current.Pitch = p;
		}
	}
    private static SmartThreadPool threadpool = null;
	public static FISoundBase LoadSoundNamedMaxPolyphony(string file, int max)
	{
        // Any max above 1 selects the five-slot ring; 1 or less gives a single instance.
        return LoadSoundNamed(file, max > 1);
    }
	public static FISoundBase LoadSoundNamed(string file, bool polyphonic = true)
	{
        var newsound = new FISoundSoundEffect();
        // The directory and extension are dropped, so "sfx/hit.wav" becomes "hit.ogg".
        file = Path.GetFileNameWithoutExtension(file) + ".ogg";
        Utils.Log("create SoundEffect player for " + file);
        newsound.filename = file;
        newsound.sounds = new List<SoundEffectInstance>(polyphonic ? maxpoly : 1);
        // No instance exists yet, so these setters only store their values.
        newsound.Gain = 1f;
        newsound.Pitch = 1f;

        // Silence returns before any loading; loading stays false, so IsPlaying reports false.
        if  (file.IsEqualToString("silence.ogg")) {
            Utils.Log("silence");
            newsound.silent = true;
            return newsound;
        }
        Utils.Log("loading sound " + file);
		// The pool is created on the first real load, with a 10000 ms idle timeout and five worker
		// threads as both maximum and minimum.
		if (threadpool == null)
		{
			threadpool = new SmartThreadPool(10000, 5, 5);
		}
        // Set before queuing so that a Play made during loading makes IsPlaying return true.
        newsound.loading = true;
		threadpool.QueueWorkItem(new Amib.Threading.Action(() =>
		{
			newsound.LoadOgg(file);
		}), WorkItemPriority.Normal);
		return newsound;
    }

	public bool Playing() {
        return IsPlaying;
    }
    public bool IsPlaying {
        get {
            if (current != null) return current.State == SoundState.Playing;
            // Before the first instance exists, a sound that is still loading with a queued Play
            // counts as playing.
            return loading && awaitingplay;
        }
    }

    public float Duration {
        get {
            // Until loading finishes, Duration reports 1 second.
            if (source != null) return (float)source.Duration.TotalMilliseconds/1000f;
            return 1;
        }
    }
    
    public void Play() {
        if (silent) return;
        // Not yet loaded: remember the request, and LoadOgg will call Play once source is set.
        if (source == null) {
            awaitingplay = true;
            return;
        }
        // Until the ring is full, each Play adds a new instance. After that, slot soundsidx is
        // reused, and it is stopped first if still sounding, so a sixth overlapping Play cuts off
        // the first.
        if (sounds.Count < sounds.Capacity) {
            // Create a new instance of SoundEffectInstance for this sound
            Utils.Log("creating sfx instance " + filename);
            current = source.CreateInstance();
            if (current == null) {
                Utils.Log("sound " + filename + " failed to create sfx instance");
                return;
            }
            sounds.Add(current);
        } else {
            current = sounds[soundsidx];
            if (current != null && current.State == SoundState.Playing) {
                current.Stop();
            }
        }
        if (current == null) {
            Utils.Log("something went wrong");
            return;
        }
        // With a capacity of 5, playing slot 4 wraps the index back to 0.
        soundsidx = (soundsidx + 1) % sounds.Capacity;

        // MasterVolume is global to every SoundEffect and is reset to 1 on each play, so the level
        // comes only from this sound's gain.
        SoundEffect.MasterVolume = 1;
        current.IsLooped = loop;
        current.Volume = gain;
        var p = (float)Math.Log(pitch);
        if (p < -1) p = -1;
        else if (p > 1) p = 1;
        current.Pitch = p;
        // Play failures are logged rather than thrown.
        try {
            if (current != null) current.Play();
            else if (source != null) source.Play();
        } catch (Exception e) {
            Utils.Log("sound " + filename + " failed to play: " + e.Message);
        }
    }

    public void Stop() {
        // Clearing the request first means a loader that finishes later will not start the sound.
        // Every playing instance in the ring is stopped, not just current.
        awaitingplay = false;
        if (source == null) return;
        if (sounds == null) return;
        if (sounds.Count > 0) {
            for (int i = 0; i < sounds.Count; i++) {
                var sfx = sounds[i];
                if (sfx != null && sfx.State == SoundState.Playing) {
                    sfx.Stop();
                }
            }
        }
    }

    public void Dispose()
    {
        awaitingplay = false;
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected void Dispose(bool disposing)
    {
        // Stops and disposes each instance, empties the ring, then disposes the decoded source.
        if (disposing)
        {
            Utils.Log("*********** disposing soundeffect: " + filename);
            Stop();
            for (int i = 0; i < sounds.Count; i++)
            {
                sounds[i]?.Dispose();
            }
            sounds.Clear();
            if (source != null)
                source.Dispose();
            source = null;
        }
    }
    /// <summary>
    /// Runs on a pool thread. It contains no awaits, so the whole body runs synchronously on that
    /// thread, and it holds the LoadLocks entry for this name until every path ends.
    /// </summary>
    private async void LoadOgg(string filename)
    {
        filename = Path.GetFileNameWithoutExtension(filename) + ".ogg";
        // Waits in 10 ms sleeps while another loader holds this name, then claims it.
        while (LoadLocks.ContainsKey(filename))
        {
            Utils.Log(filename + " locked");
            System.Threading.Thread.Sleep(10);
        }
        LoadLocks.TryAdd(filename, true);
        var cachedir = DHHouse.Activity.CacheDir.AbsolutePath;
        // The cache file is "<cacheDir>/<name>.ogg.wav".
        string fname = System.IO.Path.Combine(cachedir, filename);

        try
        {
            // The cache layout matches the writer below: a 4-byte rate, a 4-byte byte count, one
            // channel byte, then 16-bit PCM.
            if (File.Exists(fname + ".wav"))
            {
                using (var reader = new BinaryReader(File.Open(fname + ".wav", FileMode.Open)))
                {
                    var rate = reader.ReadInt32();
                    var len = reader.ReadUInt32();
                    Utils.Log("READING WAV " + len.ToString() + " bytes");
                    var chans = reader.ReadByte();
                    byte[] data = new byte[len];
                    reader.Read(data, 0, (int)len);
                    source = new SoundEffect(data, rate, chans == 1 ? AudioChannels.Mono : AudioChannels.Stereo);
                }
                // Cached path complete: release the name, mark the sound loaded and run any
                // pending Play.
                LoadLocks.TryRemove(filename, out var _);
                loading = false;
                if (awaitingplay) Play();
                return;
            }
        }
        catch { }


        // Reached when there is no cache file or reading it threw; the Ogg asset is then copied
        // whole into memory.
        var ms = new MemoryStream();
		var writer = new BinaryWriter(ms);
        try
        {
            using (var reader = new BinaryReader(Android.App.Application.Context.Assets.Open("Content/audio/" + filename)))
            {
                byte[] buffer = new byte[32768];
                int n;
                while ((n = reader.Read(buffer, 0, buffer.Length)) > 0)
                    ms.Write(buffer, 0, n);
            }
        }
        catch
        {
            // Missing asset: release the name and mark the sound silent, so later Plays do
            // nothing.
            Utils.Log("No such file - " + filename);
            LoadLocks.TryRemove(filename, out loading);
            loading = false;
            silent = true;
            return;
        }

        // Rewinds the stream so VorbisReader starts at the first byte written.
        ms.Position = 0;
        int channels = 1;
        int rate2 = 44100;
        try
        {
            byte[] data;
            using (VorbisReader vorbi = new VorbisReader(ms, true))
            {
                channels = vorbi.Channels;
                rate2 = vorbi.SampleRate;
                var time = vorbi.TotalTime;

                // This is the interleaved float count. For example, 2 s of stereo at 44100 Hz is
                // 88200 frames × 2 = 176400 floats.
                var totalSamples = vorbi.TotalSamples * channels;
                var sampleBuffer = new float[totalSamples];
                TimeSpan lastOutTime = TimeSpan.Zero;
                int samplesDecoded;
                int samplessofar = 0;
                // Reads in chunks of 0.2 s, which is 17640 floats for 44100 Hz stereo. The chunk
                // shrinks near the end so a read never runs past the buffer.
                var readsize = channels * rate2 / 5;
                if (readsize > totalSamples)
                {
                    readsize = (int)totalSamples;
                }

                while ((samplesDecoded = vorbi.ReadSamples(sampleBuffer, samplessofar, readsize)) > 0)
                {
                    samplessofar += samplesDecoded;
                    if (samplessofar + readsize > totalSamples)
                    {
                        readsize = (int)(totalSamples - samplessofar);
                    }
                }

                // Each float in -1..1 is scaled to a 16-bit sample and stored as two bytes in
                // BitConverter's byte order, so 176400 floats give 352800 bytes.
                data = new byte[totalSamples * 2];
                for (var i = 0L; i < totalSamples; i++)
                {
                    var sample = (Int16)(sampleBuffer[i] * 32768f);
                    var bytes = BitConverter.GetBytes(sample);
                    data[(i * 2) + 1] = bytes[1];
                    data[(i * 2) + 0] = bytes[0];
                }
            }

            // The sound becomes playable, and any pending Play starts, before the cache file is
            // written.
            source = new SoundEffect(data, rate2, channels == 1 ? AudioChannels.Mono : AudioChannels.Stereo);
            loading = false;
            if (awaitingplay)
            {
                Utils.Log("Playing for first time");
                Play();
            }
        ms.Dispose();
        // Writing the cache lets later loads of this name take the faster raw-PCM path.
        using (var writer2 = new BinaryWriter(File.Open(fname + ".wav", FileMode.Create)))
        {
            writer2.Write((uint)rate2);
            writer2.Write((uint)data.Length);
            writer2.Write((byte)channels);
            writer2.Write(data);
        }
        LoadLocks.TryRemove(filename, out var _);

        Utils.Log("Wrote WAV " + data.Length.ToString() + " bytes");
        }
        catch (Exception e)
        {
            // Decode or write failures silence the sound, release the name and report the
            // exception through DHHouse.TrackError.
            Utils.Log("Failed to load " + filename);
            source = null;
            loading = false;
            silent = true;
            LoadLocks.TryRemove(filename, out var _);
            DHHouse.TrackError(e);
        }
    }
}
}
