/*
 * Wraps a looping FISound in an AVAudioPlayer-style interface. LoadFile replaces the player made
 * in the constructor with one loaded by name and set to loop. Play starts it and fires any pending
 * ready callback once, and Stop halts it. A file named exactly "silence.ogg" is flagged, so Play
 * skips the sound and Duration reports 1. The finalizer calls Release, which disposes whichever
 * player is current.
 */
using System;
using Java.Util;
using Android.Media;
using Android.App;
using Android.Runtime;
using Android.Content;
using Java.IO;
using Java.Net;
using Microsoft.Xna.Framework.Audio;
using Amib.Threading;
using NVorbis;
using Android.Content.Res;

namespace BriroVia
{
public class AVAudioPlayerSoundPool : AVAudioPlayerBase
{
	private FISound player;
	private AssetFileDescriptor afd;
    private float _volume;
    private Action<AVAudioPlayer> _readyListener;
    private AVAudioPlayer _parent;
    private bool silence;
    private bool playing;
    private string debugFileName;

    /// <summary>
    /// If the sound is already playing, the callback runs at once with the parent player. Otherwise
    /// it is stored, called by the next Play that actually starts playback, and then cleared.
    /// </summary>
    public Action<AVAudioPlayer> readyListener {
        set {
            if (IsPlaying) {
                value(_parent);
            } else {
                _readyListener = value;
            }
        }
    }
	public void Release() {
		player.Dispose();
	}
	
	public float Volume { get {
			return _volume;
		} set {
            // Negative volumes clamp to 0, and an unchanged value does not touch the player's
            // Gain.
            if (value < 0) value = 0;
            if (_volume == value) return;
			_volume = value;
			player.Gain = _volume;
		}
	}
    public float NumberOfLoops {get; set;}
    public bool EnableRate {get; set;}

	public bool IsPlaying { get {
            return player.IsPlaying;
        }
	}
	
	public AVAudioPlayerSoundPool(AVAudioPlayer parent)
	{
        Utils.Log("creating new soundpool mediaplayer");
        player = new FISound();
        _volume = 1f;
        _parent = parent;
	}
    public void LoadFile(string file) {
        // The match is exact and case-sensitive on the whole string, so a path that merely
        // contains this name is not treated as silence.
        if (file.Equals("silence.ogg")) {
            silence = true;
        }
        Utils.Log ("loading " + file);
        debugFileName = file;

		// Replaces the constructor's player, and every sound loaded here loops until Stop.
		player = FISound.LoadSoundNamed(file, false);
		player.Loop = true;
    }
    public float CurrentTime {
        get {
            return 0;
        }
        set {
        }
    }
    public float Duration {
        get {
            if (silence) return 1;
            // Divides the player's Duration by 1000; for example, 2500 gives 2.5.
            return (float)player.Duration/1000f;
        }
    }
    public void Play() {
        // Because of this early return, a second Play during playback neither restarts the sound
        // nor calls the listener.
        if (IsPlaying) return;
        playing = true;
        if (!silence) player.Play();
        if (_readyListener != null) _readyListener(_parent);
        _readyListener = null;
    }
    public void Stop() {
        playing = false;
        if (player != null) {
            // Errors from stopping are logged and swallowed, so callers never see them.
            try{
                if (player.IsPlaying) {
                    player.Stop();
                }
            } catch (Exception e) {
                Utils.Log("Pause failed: " + e.Message);
            }
        }
    }
	
	// Finalization code
	~AVAudioPlayerSoundPool() {
		Release();
	}
}
}
