/*
 * Plays an Ogg clip from the app's assets through a BZMediaPlayer on behalf of an AVAudioPlayer
 * parent. LoadFile must run before Play, since it opens the asset descriptor. When opening fails,
 * it opens silence.ogg instead and sets a flag that makes Play skip playback and makes time and
 * duration return fixed values.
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
public class AVAudioPlayerBZMediaPlayer : AVAudioPlayerBase
{
	private BZMediaPlayer player;
	private AssetFileDescriptor afd;
    private float _volume;
    private Action<AVAudioPlayer> _readyListener;
    private AVAudioPlayer _parent;
    private bool silence;

    /// <summary>
    /// A listener set while playing is called at once; otherwise it is kept for the next Play.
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
		player.stop();
	}
	
	public float Volume { get {
			return _volume;
		} set {
            if (_volume == value) return;
			_volume = value;
            // Zero volume pauses the player rather than muting it; a positive volume resumes
            // playback only if the player is paused.
            if (_volume <= 0) {
                player.pause();
            } else if (player.getState() == BZMediaPlayer.STATE_PAUSED) {
                player.play();
            }
			player.SetVolume(_volume / 1);
		}
	}
    public float NumberOfLoops {get; set;}
    public bool EnableRate {get; set;}

	public bool IsPlaying { get {
            // A player paused by zero volume still counts as playing, so Play will not restart it.
            return player.getState() == BZMediaPlayer.STATE_PLAYING || (player.getState() == BZMediaPlayer.STATE_PAUSED && _volume == 0);
		}
	}
	
	public AVAudioPlayerBZMediaPlayer(AVAudioPlayer parent)
	{
        Utils.Log("creating new avaudioplayer bzmediaplayer");
        player = new BZMediaPlayer (Android.App.Application.Context);
        _volume = 1f;
        _parent = parent;
	}
    public void LoadFile(string file) {
        var assetmanager = Android.App.Application.Context.Assets;
        if (file != null && file.Length > 5) {
            // Replaces the last four characters, so "hit.wav" becomes "hit.ogg"; names of five
            // characters or fewer keep their extension.
            file = file.Substring(0, file.Length - 4) + ".ogg";
        }
        if (file.Equals("silence.ogg")) {
            silence = true;
        }
        Utils.Log ("loading " + file);
        player.debugFileName = file;

        try {
            afd = assetmanager.OpenFd ("Content/audio/" + file);
        } catch (Exception) {
            Utils.Log ("loading failed - using silence");
            afd = assetmanager.OpenFd ("Content/audio/silence.ogg");
            silence = true;
        }
    }
    public float CurrentTime {
        get {
            if (silence) return 0;
			return (float)player.GetTime();
        }
        set {
            if (silence) return;
			player.SetTime((float)value);
        }
    }
    public float Duration {
        get {
            // Silence reports a duration of 1 while its current time stays 0.
            if (silence) return 1;
			return (float)player.GetDuration();
        }
    }
    public void Play() {
        if (IsPlaying) return;
        if (!silence) player.play(afd);
        // Runs even for silence, then is cleared so it fires once.
        if (_readyListener != null) _readyListener(_parent);
        _readyListener = null;
    }
    public void Stop() {
		player.pause();
    }
	
	// Finalization code
	~AVAudioPlayerBZMediaPlayer() {
		Utils.Log("destroying avaudioplayer");
		Stop();
	}
}
}
