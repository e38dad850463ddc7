/*
 * Loops one audio source without gaps by keeping three Android MediaPlayer instances chained with
 * SetNextMediaPlayer, so the platform starts the next one the moment the current one ends. A play
 * overload builds all three from either an asset file descriptor or a raw resource and starts the
 * first. OnCompletion then moves the current index on and rebuilds the slot two ahead, re-linking
 * the chain so it never runs out. pause, play() and the time accessors act on the player at
 * mediaPlayerIndex, so a play overload must run before them.
 */
using Android.Content;
using Android.Content.Res;
using Android.Media;
using Java.Lang;
namespace BriroVia;

public class BZMediaPlayer : Java.Lang.Object, MediaPlayer.IOnCompletionListener
{
    public static int URI_PLAYING = 1;
    public static int RESOURCE_PLAYING = 2;

    public static int STATE_PLAYING = 1;
    public static int STATE_PAUSED = 2;
    public static int STATE_STOP = 3;

    private int state = STATE_STOP;
    /// <summary>
    /// Stays -1 until a play overload starts slot 0, so GetDuration, GetTime and SetTime must not
    /// be called before that.
    /// </summary>
    private int mediaPlayerIndex = -1;
    private MediaPlayer[] mp = new MediaPlayer[3];

    private Context context;
    private AssetFileDescriptor afd;
    private int resourceId;
    public string debugFileName;
    private int filePlaying;
    /// <summary>
    /// The last volume passed to SetVolume; every player built or promoted later gets this value.
    /// </summary>
    private float vol;

    public BZMediaPlayer(Context context)
    {
        this.context = context;
        vol = 1f;
    }

    public void play(AssetFileDescriptor afd)
    {
        this.afd = afd;
        filePlaying = URI_PLAYING;
        // stop() releases any players from an earlier source before the array is refilled. It also
        // sets the state to stopped, and the state is set back to playing at the end.
        stop();
        for (int i = 0; i < mp.Length; i++)
        {
            mp[i] = new MediaPlayer();
            mp[i].SetDataSource(afd.FileDescriptor, afd.StartOffset, afd.Length);
            mp[i].Prepare();
            mp[i].SetOnCompletionListener(this);
            mp[i].SetVolume(vol, vol);
        }
        // Only 0→1→2 is linked here; OnCompletion adds each further link as players finish.
        mp[0].SetNextMediaPlayer(mp[1]);
        mp[1].SetNextMediaPlayer(mp[2]);
        mp[0].Start();
        mediaPlayerIndex = 0;
        state = STATE_PLAYING;
    }

    public void play(int resourceId)
    {
        this.resourceId = resourceId;
        filePlaying = RESOURCE_PLAYING;
        stop();
        for (int i = 0; i < mp.Length; i++)
        {
            mp[i] = MediaPlayer.Create(context, resourceId);
            mp[i].SetOnCompletionListener(this);
            mp[i].SetVolume(vol, vol);
        }
        mp[0].SetNextMediaPlayer(mp[1]);
        mp[1].SetNextMediaPlayer(mp[2]);
        mp[0].Start();
        mediaPlayerIndex = 0;
        state = STATE_PLAYING;
    }

    public void play()
    {
        // Resumes the current player only when paused; when stopped or already playing it does
        // nothing.
        if (state == STATE_PAUSED)
        {
            mp[mediaPlayerIndex].Start();
            state = STATE_PLAYING;
        }
    }

    public void pause()
    {
        if (state == STATE_PLAYING)
        {
            try
            {
                mp[mediaPlayerIndex].Pause();
            }
            catch (System.Exception e)
            {
                Utils.Log(e.ToString());
            }
            // The state becomes paused even if Pause threw.
            state = STATE_PAUSED;
        }

    }

    public int getState()
    {
        return state;
    }

    /// <summary>
    /// Resets and releases every player and empties its slot. A failure is logged and reported, but
    /// the slot is still cleared, so the next play starts from new instances.
    /// </summary>
    public void stop()
    {
        for (int i = 0; i < mp.Length; i++)
        {
            if (mp[i] != null)
            {
                try
                {
                    mp[i].Reset();
                    mp[i].Release();
                }
                catch (System.Exception e)
                {
                    Utils.Log("Release error");
                    DHHouse.TrackError(e);
                }
                mp[i] = null;
            }
        }
        state = STATE_STOP;
    }

    public void SetVolume(float vol)
    {
        this.vol = vol;
        for (int i = 0; i < mp.Length; i++)
        {
            // Players that are queued but not yet started are skipped here; OnCompletion applies
            // the stored volume when it promotes them.
            if (mp[i] != null && mp[i].IsPlaying)
            {
                mp[i].SetVolume(vol, vol);
            }
        }
    }

    public float GetDuration()
    {
        // Duration and CurrentPosition are in milliseconds, so 1500 is returned as 1.5 seconds.
        return (mp[mediaPlayerIndex].Duration / 1000f);
    }

    public float GetTime()
    {
        return (mp[mediaPlayerIndex].CurrentPosition / 1000f);
    }

    public void SetTime(float p)
    {
        // Converts seconds to milliseconds and truncates, so 2.5 becomes 2500.
        mp[mediaPlayerIndex].SeekTo((int)(p * 1000f));
    }

    ~BZMediaPlayer()
    {
        stop();
    }

    public void OnCompletion(MediaPlayer curmp)
    {
        if (debugFileName != null)
        {
            Utils.Log("finished playing " + debugFileName);
        }
        // The slots rotate. When 0 finishes, 1 is already playing and 2 is rebuilt; when 1
        // finishes, 2 plays and 0 is rebuilt; when 2 finishes, 0 plays and 1 is rebuilt. If the
        // finished player is in no slot, all three indices stay 0.
        int curIndex = 0;
        int nextIndex = 0;
        int notStartedIndex = 0;
        if (curmp == mp[0])
        {
            curIndex = 0;
            nextIndex = 1;
            notStartedIndex = 2;
        }
        else if (curmp == mp[1])
        {
            curIndex = 1;
            nextIndex = 2;
            notStartedIndex = 0;
        }
        else if (curmp == mp[2])
        {
            curIndex = 2;
            nextIndex = 0;
            notStartedIndex = 1;
        }
        mediaPlayerIndex = nextIndex;
        try
        {
            // The slot two ahead holds the player that finished one completion earlier, or the
            // unused third player on the first completion. It is released and replaced by a newly
            // prepared player for the same source.
            if (mp[notStartedIndex] != null)
            {
                mp[notStartedIndex].Reset();
                mp[notStartedIndex].Release();
                mp[notStartedIndex] = null;
            }
            if (filePlaying == URI_PLAYING)
            {
                mp[notStartedIndex] = new MediaPlayer();
                mp[notStartedIndex].SetDataSource(afd.FileDescriptor, afd.StartOffset, afd.Length);
                mp[notStartedIndex].Prepare();
            }
            else
            {
                mp[notStartedIndex] = MediaPlayer.Create(context, resourceId);
            }
            mp[notStartedIndex].SetOnCompletionListener(this);
            mp[notStartedIndex].SetVolume(vol, vol);
            // Linking the now-playing player to the rebuilt one keeps the chain one step ahead.
            // The volume is applied again because SetVolume skipped this player while it was only
            // queued.
            mp[nextIndex].SetNextMediaPlayer(mp[notStartedIndex]);
            mp[nextIndex].SetVolume(vol, vol);
        }
        catch (System.Exception e)
        {
            Utils.Log("Media error");
            DHHouse.TrackError(e);
        }
    }

}
