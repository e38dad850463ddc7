using System;

namespace BriroVia
{
	// A loaded sound effect as FISound plays it (SoundPool or SoundEffect).
	public interface FISoundBase : IDisposable
	{
		float Gain { get; set; }
		bool Loop { get; set; }
		float Pitch { get; set; }
		float Duration { get; }
		bool IsPlaying { get; }
		bool Playing();
		void Play();
		void Stop();
	}
}
