// Stand-in for Mono.Android's android.media (Android.Media) on a device without speaker or microphone.
// MediaPlayer loads its source, knows its duration (Ogg Vorbis through NVorbis, WAV through NAudio), plays in
// silence on the device's frame clock (Stubs.Sandbox.Clock) and tells its completion listener when that time
// has passed, then starts the next player. SoundPool loads samples (completing on the main loop) and plays
// them in silence. AudioRecord records at the pace of its sample rate what the device's microphone hears: the
// samples of its WAV file (Stubs.Sandbox.MicrophoneFile) over and over, at the recording's rate and channels, else
// silence.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Media
{
	[Register("android/media/MediaPlayer", DoNotGenerateAcw = true)]
	public class MediaPlayer : Java.Lang.Object
	{
		enum PlayerState { Idle, Initialized, Prepared, Started, Paused, Completed, End }

		readonly object _lock = new object();
		PlayerState _state = PlayerState.Idle;
		Func<System.IO.Stream> _source;
		int _duration;
		double _positionMs;      // where playback stood when it was last started, paused or sought
		double _startedAt;       // the clock when it was last started
		bool _ticking;
		IOnCompletionListener _completionListener;
		MediaPlayer _next;

		public MediaPlayer() { }

		// A raw resource: this app ships none (its sounds are assets), so Android's answer is null.
		public static MediaPlayer Create(Context context, int resid) => null;

		public virtual bool Looping { get; set; }

		public virtual void SetVolume(float leftVolume, float rightVolume) { }

		public virtual void SetDataSource(string path)
		{
			SetSource(() => System.IO.File.OpenRead(path));
		}

		public virtual void SetDataSource(Java.IO.FileDescriptor fd, long offset, long length)
		{
			string path = fd.Path;
			SetSource(() =>
			{
				using (FileStream file = System.IO.File.OpenRead(path))
				{
					var slice = new byte[Math.Min(length, file.Length - offset)];
					file.Position = offset;
					file.ReadExactly(slice);
					return new MemoryStream(slice);
				}
			});
		}

		void SetSource(Func<System.IO.Stream> source)
		{
			lock (_lock)
			{
				Require(PlayerState.Idle);
				_source = source;
				_state = PlayerState.Initialized;
			}
		}

		// Reads the whole source to know its duration, as a real player's prepare does.
		public virtual void Prepare()
		{
			lock (_lock)
			{
				Require(PlayerState.Initialized);
				try
				{
					using (System.IO.Stream stream = _source())
						_duration = (int)Math.Round(Length(stream).TotalMilliseconds);
				}
				catch (Exception e) when (!(e is Java.IO.IOException))
				{
					throw new Java.IO.IOException("Prepare failed.: " + e.Message);
				}
				_positionMs = 0;
				_state = PlayerState.Prepared;
			}
		}

		static TimeSpan Length(System.IO.Stream stream)
		{
			var head = new byte[4];
			stream.ReadExactly(head);
			stream.Position = 0;
			string magic = System.Text.Encoding.ASCII.GetString(head);
			if (magic == "OggS")
				using (var vorbis = new NVorbis.VorbisReader(stream, false))
					return vorbis.TotalTime;
			if (magic == "RIFF")
				using (var wave = new NAudio.Wave.WaveFileReader(stream))
					return wave.TotalTime;
			throw new Java.IO.IOException("Prepare failed.: unsupported media format");
		}

		public virtual int Duration
		{
			get
			{
				lock (_lock)
					return _state >= PlayerState.Prepared && _state != PlayerState.End ? _duration : -1;
			}
		}

		public virtual int CurrentPosition
		{
			get
			{
				lock (_lock)
					return (int)Position();
			}
		}

		double Position()
		{
			if (_state != PlayerState.Started)
				return _positionMs;
			double ms = _positionMs + (Stubs.Sandbox.Clock - _startedAt) * 1000;
			if (Looping && _duration > 0)
				return ms % _duration;
			return Math.Min(ms, _duration);
		}

		public virtual bool IsPlaying
		{
			get
			{
				lock (_lock)
					return _state == PlayerState.Started;
			}
		}

		public virtual void Start()
		{
			lock (_lock)
			{
				if (_state == PlayerState.Started)
					return;
				Require(PlayerState.Prepared, PlayerState.Paused, PlayerState.Completed);
				if (_state == PlayerState.Completed)
					_positionMs = 0;
				_startedAt = Stubs.Sandbox.Clock;
				_state = PlayerState.Started;
				Tick(true);
			}
		}

		public virtual void Pause()
		{
			lock (_lock)
			{
				Require(PlayerState.Started, PlayerState.Paused);
				_positionMs = Position();
				_state = PlayerState.Paused;
				Tick(false);
			}
		}

		public virtual void SeekTo(int msec)
		{
			lock (_lock)
			{
				Require(PlayerState.Prepared, PlayerState.Started, PlayerState.Paused, PlayerState.Completed);
				_positionMs = Math.Clamp(msec, 0, _duration);
				_startedAt = Stubs.Sandbox.Clock;
			}
		}

		public virtual void Reset()
		{
			lock (_lock)
			{
				Tick(false);
				_state = PlayerState.Idle;
				_source = null;
				_positionMs = 0;
				_next = null;
			}
		}

		public virtual void Release()
		{
			lock (_lock)
			{
				Tick(false);
				_state = PlayerState.End;
				_completionListener = null;
				_next = null;
			}
		}

		public virtual void SetOnCompletionListener(IOnCompletionListener listener)
		{
			lock (_lock)
				_completionListener = listener;
		}

		// Starts next when this one completes.
		public virtual void SetNextMediaPlayer(MediaPlayer next)
		{
			lock (_lock)
				_next = next;
		}

		void Require(params PlayerState[] states)
		{
			if (Array.IndexOf(states, _state) < 0)
				throw new InvalidOperationException("MediaPlayer called in state " + _state);
		}

		// While started, the player watches the clock for its end.
		void Tick(bool on)
		{
			if (on == _ticking)
				return;
			_ticking = on;
			if (on)
				Stubs.Sandbox.ClockAdvanced += CheckCompletion;
			else
				Stubs.Sandbox.ClockAdvanced -= CheckCompletion;
		}

		// On the main thread, after each frame.
		void CheckCompletion()
		{
			IOnCompletionListener listener;
			MediaPlayer next;
			lock (_lock)
			{
				if (_state != PlayerState.Started || Looping || Position() < _duration)
					return;
				_positionMs = _duration;
				_state = PlayerState.Completed;
				Tick(false);
				listener = _completionListener;
				next = _next;
			}
			next?.Start();
			listener?.OnCompletion(this);
		}

		public interface IOnCompletionListener : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
		{
			void OnCompletion(MediaPlayer mp);
		}
	}

	[Register("android/media/SoundPool", DoNotGenerateAcw = true)]
	public class SoundPool : Java.Lang.Object
	{
		readonly int _maxStreams;
		readonly Dictionary<int, bool> _samples = new Dictionary<int, bool>();   // sample id -> loaded
		readonly List<int> _streams = new List<int>();
		IOnLoadCompleteListener _loadListener;
		int _lastSample;
		int _lastStream;
		bool _released;

		public SoundPool(int maxStreams, Stream streamType, int srcQuality) { _maxStreams = Math.Max(1, maxStreams); }

		// Loading finishes on the main loop, where the listener hears of it.
		public virtual int Load(AssetFileDescriptor afd, int priority)
		{
			int sampleId;
			lock (_samples)
			{
				sampleId = ++_lastSample;
				_samples[sampleId] = false;
			}
			Stubs.MainThread.Post(() =>
			{
				IOnLoadCompleteListener listener;
				lock (_samples)
				{
					if (_released)
						return;
					_samples[sampleId] = true;
					listener = _loadListener;
				}
				listener?.OnLoadComplete(this, sampleId, 0);
			});
			return sampleId;
		}

		// A stream id, or 0 while the sample is not loaded. The oldest stream stops past maxStreams.
		public virtual int Play(int soundID, float leftVolume, float rightVolume, int priority, int loop, float rate)
		{
			lock (_samples)
			{
				if (_released || !_samples.TryGetValue(soundID, out bool loaded) || !loaded)
					return 0;
				if (_streams.Count == _maxStreams)
					_streams.RemoveAt(0);
				_streams.Add(++_lastStream);
				return _lastStream;
			}
		}

		public virtual void Stop(int streamID)
		{
			lock (_samples)
				_streams.Remove(streamID);
		}

		public virtual void SetVolume(int streamID, float leftVolume, float rightVolume) { }

		public virtual void SetRate(int streamID, float rate) { }

		public virtual void SetOnLoadCompleteListener(IOnLoadCompleteListener listener)
		{
			lock (_samples)
				_loadListener = listener;
		}

		public virtual void Release()
		{
			lock (_samples)
			{
				_released = true;
				_samples.Clear();
				_streams.Clear();
				_loadListener = null;
			}
		}

		public interface IOnLoadCompleteListener : IJavaObject, IDisposable, Java.Interop.IJavaPeerable
		{
			void OnLoadComplete(SoundPool soundPool, int sampleId, int status);
		}

		[Register("android/media/SoundPool$Builder", DoNotGenerateAcw = true)]
		public class Builder : Java.Lang.Object
		{
			int _maxStreams = 1;

			public Builder() { }

			public virtual Builder SetAudioAttributes(AudioAttributes attributes) => this;

			public virtual Builder SetMaxStreams(int maxStreams)
			{
				_maxStreams = maxStreams;
				return this;
			}

			public virtual SoundPool Build() => new SoundPool(_maxStreams, Stream.Music, 0);
		}
	}

	// How the sounds of a pool are used: there is no mixer here to route them by it.
	[Register("android/media/AudioAttributes", DoNotGenerateAcw = true)]
	public sealed class AudioAttributes : Java.Lang.Object
	{
		AudioAttributes() { }

		[Register("android/media/AudioAttributes$Builder", DoNotGenerateAcw = true)]
		public class Builder : Java.Lang.Object
		{
			public Builder() { }

			public virtual Builder SetUsage(AudioUsageKind usage) => this;

			public virtual Builder SetContentType(AudioContentType contentType) => this;

			public virtual AudioAttributes Build() => new AudioAttributes();
		}
	}

	// The device's microphone: reads give what it hears, as fast as the sample rate fills the buffer.
	[Register("android/media/AudioRecord", DoNotGenerateAcw = true)]
	public class AudioRecord : Java.Lang.Object
	{
		readonly Stopwatch _recording = new Stopwatch();
		long _framesRead;
		float[] _heard;    // the microphone's file at this recording's rate and channels, or null

		public AudioRecord(AudioSource audioSource, int sampleRateInHz, ChannelIn channelConfig, Encoding audioFormat, int bufferSizeInBytes)
		{
			SampleRate = sampleRateInHz;
			ChannelCount = Channels(channelConfig);
			AudioFormat = audioFormat;
			int min = GetMinBufferSize(sampleRateInHz, channelConfig, audioFormat);
			State = min > 0 && bufferSizeInBytes >= min ? State.Initialized : State.Uninitialized;
		}

		static int Channels(ChannelIn config) => config == ChannelIn.Mono ? 1 : config == ChannelIn.Stereo ? 2 : 0;

		static int BytesPerSample(Encoding format) => format == Encoding.Pcm16bit ? 2 : format == Encoding.Pcm8bit ? 1 : 0;

		// Android's error value (-2) for settings it cannot record; else 40 ms of frames.
		public static int GetMinBufferSize(int sampleRateInHz, ChannelIn channelConfig, Encoding audioFormat)
		{
			int frame = Channels(channelConfig) * BytesPerSample(audioFormat);
			if (frame == 0 || sampleRateInHz < 4000 || sampleRateInHz > 192000)
				return -2;
			return sampleRateInHz / 25 * frame;
		}

		public virtual int SampleRate { get; }
		public virtual int ChannelCount { get; }
		public virtual Encoding AudioFormat { get; }
		public virtual State State { get; private set; }
		public virtual RecordState RecordingState { get; private set; } = RecordState.Stopped;

		public virtual void StartRecording()
		{
			if (State != State.Initialized)
				throw new InvalidOperationException("startRecording() called on an uninitialized AudioRecord.");
			_framesRead = 0;
			_heard = Stubs.Sandbox.MicrophoneFile == null ? null : Heard(Stubs.Sandbox.MicrophoneFile);
			_recording.Restart();
			RecordingState = RecordState.Recording;
		}

		public virtual void Release()
		{
			RecordingState = RecordState.Stopped;
			State = State.Uninitialized;
		}

		public virtual int Read(byte[] audioData, int offsetInBytes, int sizeInBytes)
		{
			long from = _framesRead * ChannelCount;
			int n = Wait(sizeInBytes / BytesPerSample(AudioFormat));
			if (n < 0)
				return n;
			if (AudioFormat == Encoding.Pcm8bit)
			{
				for (int i = 0; i < n; i++)
					audioData[offsetInBytes + i] = (byte)(128 + Sample(from + i) * 127);
			}
			else
			{
				for (int i = 0; i < n; i++)
					BitConverter.TryWriteBytes(audioData.AsSpan(offsetInBytes + 2 * i), (short)(Sample(from + i) * short.MaxValue));
			}
			return n * BytesPerSample(AudioFormat);
		}

		public virtual int Read(short[] audioData, int offsetInShorts, int sizeInShorts)
		{
			long from = _framesRead * ChannelCount;
			int n = Wait(sizeInShorts);
			if (n < 0)
				return n;
			for (int i = 0; i < n; i++)
				audioData[offsetInShorts + i] = (short)(Sample(from + i) * short.MaxValue);
			return n;
		}

		// The sample heard at this place of the recording, -1..1.
		float Sample(long place) => _heard == null || _heard.Length == 0 ? 0 : _heard[place % _heard.Length];

		// The WAV file's samples at this recording's sample rate and channels.
		float[] Heard(string path)
		{
			using var wave = new NAudio.Wave.WaveFileReader(path);
			NAudio.Wave.ISampleProvider provider = NAudio.Wave.WaveExtensionMethods.ToSampleProvider(wave);
			var samples = new List<float>();
			var buffer = new float[4096];
			int read;
			while ((read = provider.Read(buffer, 0, buffer.Length)) > 0)
				samples.AddRange(buffer.AsSpan(0, read).ToArray());
			int channels = wave.WaveFormat.Channels;
			long frames = samples.Count / channels * SampleRate / wave.WaveFormat.SampleRate;
			var heard = new float[frames * ChannelCount];
			for (long f = 0; f < frames; f++)
			{
				for (int c = 0; c < ChannelCount; c++)
					heard[f * ChannelCount + c] = samples[(int)(f * wave.WaveFormat.SampleRate / SampleRate) * channels + Math.Min(c, channels - 1)];
			}
			return heard;
		}

		// Blocks until the samples asked for would have been recorded; -3 (invalid operation) when not recording.
		int Wait(int samples)
		{
			if (RecordingState != RecordState.Recording)
				return -3;
			long frames = samples / ChannelCount;
			_framesRead += frames;
			double due = (double)_framesRead / SampleRate - _recording.Elapsed.TotalSeconds;
			if (due > 0)
				Thread.Sleep(TimeSpan.FromSeconds(due));
			return (int)(frames * ChannelCount);
		}
	}

	public enum Stream { Music = 3 }
	public enum AudioUsageKind { Media = 1 }
	public enum AudioContentType { Music = 2 }
	public enum AudioSource { Default = 0 }
	public enum ChannelIn { Stereo = 12, Mono = 16 }
	public enum Encoding { Pcm16bit = 2, Pcm8bit = 3 }
	public enum State { Uninitialized = 0, Initialized = 1 }
	public enum RecordState { Stopped = 1, Recording = 3 }
}
