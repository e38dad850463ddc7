// Stand-in for the MonoGame Android fork (Microsoft.Xna.Framework) under the game's CocosSharp: no graphics or
// audio device. Textures are sized from the image header and hold a plain RGBA pixel array; sound effects take
// their length from their PCM and play silently for it on the engine's frame clock; the back button and touches are
// fed by the device (GamePad.PressBack, TouchPanel.AddTouch).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace Microsoft.Xna.Framework
{
	[StructLayout(LayoutKind.Sequential)]
	public struct Color
	{
		byte r, g, b, a;    // the pixel's bytes in memory order

		public byte A { get { return a; } }
	}

	public enum PlayerIndex
	{
		One
	}

	public class GameComponent : IDisposable
	{
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
		}
	}

	public class GraphicsDeviceManager
	{
		public Graphics.GraphicsDevice GraphicsDevice { get; } = new Graphics.GraphicsDevice();
	}

	public static class Game
	{
		// The activity hosting the game (set when it is created).
		public static AndroidGameActivity Activity { get; internal set; }
	}

	public class AndroidGameActivity : Android.App.Activity
	{
		// Raised when the activity leaves or returns to the foreground (CCApplication listens).
		internal static event EventHandler Paused;
		internal static event EventHandler Resumed;

		public AndroidGameActivity()
		{
			Game.Activity = this;
		}

		protected override void OnPause()
		{
			base.OnPause();
			Paused?.Invoke(this, EventArgs.Empty);
		}

		protected override void OnResume()
		{
			base.OnResume();
			Resumed?.Invoke(this, EventArgs.Empty);
		}
	}

	// Width and height of a PNG (standard or Apple CgBI) or JPEG from its header.
	internal static class ImageHeader
	{
		internal static bool TryReadSize(byte[] d, out int width, out int height)
		{
			width = height = 0;
			if (d == null || d.Length < 24)
				return false;
			if (d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
			{
				for (int i = 8; i + 12 <= d.Length && i < 64; i++)
				{
					if (d[i] == 'I' && d[i + 1] == 'H' && d[i + 2] == 'D' && d[i + 3] == 'R')
					{
						width = BigEndian(d, i + 4);
						height = BigEndian(d, i + 8);
						return true;
					}
				}
				return false;
			}
			if (d[0] == 0xFF && d[1] == 0xD8)
			{
				int p = 2;
				while (p + 9 < d.Length)
				{
					if (d[p] != 0xFF) { p++; continue; }
					byte marker = d[p + 1];
					if (marker == 0xFF) { p++; continue; }
					int len = (d[p + 2] << 8) | d[p + 3];
					bool sof = marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC;
					if (sof)
					{
						height = (d[p + 5] << 8) | d[p + 6];
						width = (d[p + 7] << 8) | d[p + 8];
						return true;
					}
					p += 2 + len;
				}
			}
			return false;
		}

		static int BigEndian(byte[] d, int i)
		{
			return (d[i] << 24) | (d[i + 1] << 16) | (d[i + 2] << 8) | d[i + 3];
		}
	}
}

namespace Microsoft.Xna.Framework.Graphics
{
	public enum SurfaceFormat
	{
		Color, Bgr565
	}

	public class GraphicsDevice
	{
	}

	public class Texture2D
	{
		byte[] pixels;

		public int Width { get; }
		public int Height { get; }
		internal SurfaceFormat Format { get; }

		public Texture2D(GraphicsDevice graphicsDevice, int width, int height, bool mipmap, SurfaceFormat format)
		{
			Width = width;
			Height = height;
			Format = format;
		}

		// Reads the image header for the size; the pixels start blank (no image decoder here).
		public static Texture2D FromStream(GraphicsDevice graphicsDevice, Stream stream)
		{
			var ms = new MemoryStream();
			stream.CopyTo(ms);
			if (!ImageHeader.TryReadSize(ms.ToArray(), out int w, out int h))
				throw new InvalidOperationException("This image format is not supported");
			return new Texture2D(graphicsDevice, w, h, false, SurfaceFormat.Color);
		}

		internal int BytesPerPixel => Format == SurfaceFormat.Bgr565 ? 2 : 4;

		internal byte[] Pixels => pixels ??= new byte[Width * Height * BytesPerPixel];

		public void GetData<T>(T[] data) where T : struct
		{
			Span<byte> dest = MemoryMarshal.AsBytes(data.AsSpan());
			int n = Math.Min(dest.Length, Pixels.Length);
			Pixels.AsSpan(0, n).CopyTo(dest);
		}

		public void SetData<T>(T[] data) where T : struct
		{
			SetData(data, 0, data.Length);
		}

		public void SetData<T>(T[] data, int startIndex, int elementCount) where T : struct
		{
			ReadOnlySpan<byte> src = MemoryMarshal.AsBytes(data.AsSpan(startIndex, elementCount));
			int n = Math.Min(src.Length, Pixels.Length);
			src.Slice(0, n).CopyTo(Pixels);
		}
	}
}

namespace Microsoft.Xna.Framework.Audio
{
	public enum AudioChannels
	{
		Mono = 1, Stereo = 2
	}

	public enum SoundState
	{
		Playing, Stopped
	}

	public class SoundEffect : IDisposable
	{
		public static float MasterVolume { get; set; } = 1;

		// 16-bit PCM, as the game decodes its Ogg files.
		public SoundEffect(byte[] buffer, int sampleRate, AudioChannels channels)
		{
			Duration = TimeSpan.FromSeconds(buffer.Length / (2.0 * (int)channels * sampleRate));
		}

		public TimeSpan Duration { get; }

		public SoundEffectInstance CreateInstance()
		{
			return new SoundEffectInstance(this);
		}

		public bool Play()
		{
			CreateInstance().Play();
			return true;
		}

		public void Dispose()
		{
		}
	}

	public class SoundEffectInstance : IDisposable
	{
		readonly SoundEffect effect;
		double startedAt;
		bool playing;

		internal SoundEffectInstance(SoundEffect effect)
		{
			this.effect = effect;
		}

		public virtual bool IsLooped { get; set; }
		public float Pitch { get; set; }
		public float Volume { get; set; } = 1;

		// Playing lasts the length of the PCM on the frame clock (no speaker).
		public virtual SoundState State
		{
			get
			{
				if (playing && !IsLooped && Stubs.Sandbox.Clock - startedAt >= effect.Duration.TotalSeconds)
					playing = false;
				return playing ? SoundState.Playing : SoundState.Stopped;
			}
		}

		public virtual void Play()
		{
			if (State == SoundState.Playing)
				return;
			startedAt = Stubs.Sandbox.Clock;
			playing = true;
		}

		public virtual void Stop()
		{
			playing = false;
		}

		public void Dispose()
		{
			playing = false;
		}
	}
}

namespace Microsoft.Xna.Framework.Input
{
	public enum ButtonState
	{
		Released, Pressed
	}

	public struct GamePadButtons
	{
		internal GamePadButtons(ButtonState back)
		{
			Back = back;
		}

		public ButtonState Back { get; }
	}

	public struct GamePadState
	{
		internal GamePadState(GamePadButtons buttons)
		{
			Buttons = buttons;
		}

		public GamePadButtons Buttons { get; }
	}

	public static class GamePad
	{
		static bool back;

		// The device's hardware back button: reported pressed by the next GetState, then released.
		public static void PressBack()
		{
			back = true;
		}

		public static GamePadState GetState(PlayerIndex playerIndex)
		{
			var state = new GamePadState(new GamePadButtons(back ? ButtonState.Pressed : ButtonState.Released));
			back = false;
			return state;
		}
	}
}

namespace Microsoft.Xna.Framework.Input.Touch
{
	public enum TouchLocationState
	{
		Pressed, Moved, Released
	}

	internal struct TouchLocation
	{
		internal TouchLocation(int id, TouchLocationState state, float x, float y)
		{
			Id = id;
			State = state;
			X = x;
			Y = y;
		}

		public int Id { get; }
		public TouchLocationState State { get; }
		// Screen pixels, origin at the top left.
		public float X { get; }
		public float Y { get; }
	}

	public static class TouchPanel
	{
		static readonly List<TouchLocation> pending = new List<TouchLocation>();

		// The device's touch screen: queued until the engine's next frame reads it.
		public static void AddTouch(int id, TouchLocationState state, float x, float y)
		{
			lock (pending)
				pending.Add(new TouchLocation(id, state, x, y));
		}

		internal static List<TouchLocation> TakeTouches()
		{
			lock (pending)
			{
				var result = new List<TouchLocation>(pending);
				pending.Clear();
				return result;
			}
		}
	}
}
