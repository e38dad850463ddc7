// Stand-in for the managed wrapper of the h264bsd H.264 decoder that the TV animations call
// (Tv_init_video, Tv_init, Tv_android). Plain: it walks the Annex B byte stream one NAL unit per Decode
// call, reads the picture size and cropping from the sequence parameter set, counts the pictures, and
// gives blank (opaque black) frames of that size. Decoding the pictures themselves would outgrow its callers.
using System;
using System.Collections.Generic;

public static class H264bsd
{
	public enum Status
	{
		H264bsdStatusReady = 0,
		H264bsdStatusPictureReady = 1,
		H264bsdStatusHeadersReady = 2,
		H264bsdStatusError = 3,
	}
}

public class H264bsdDecoder
{
	public struct H264CroppingParams
	{
		public bool CroppingFlag;
		public int Width;
		public int Height;
	}

	private bool haveSps;
	private int width;
	private int height;
	private H264CroppingParams cropping;
	private bool picturePending;

	// Consumes the NAL unit that starts at offset (after its start code) up to the next start code.
	public H264bsd.Status Decode(byte[] data, int offset, int length, out int bytesRead)
	{
		int end = Math.Min(data.Length, offset + length);
		int prefix;
		int start = FindStartCode(data, offset, end, out prefix);
		if (start < 0)
		{
			bytesRead = Math.Max(0, end - offset);
			return H264bsd.Status.H264bsdStatusError;
		}
		int nal = start + prefix;
		int next = FindStartCode(data, nal, end, out prefix);
		if (next < 0)
		{
			next = end;
		}
		bytesRead = next - offset;
		if (nal >= next)
		{
			return H264bsd.Status.H264bsdStatusReady;
		}
		BitReader rbsp = new BitReader(Unescape(data, nal + 1, next));
		try
		{
			switch (data[nal] & 0x1F)
			{
				case 7:
					ReadSps(rbsp);
					return H264bsd.Status.H264bsdStatusHeadersReady;
				case 1:
				case 5:
					if (!haveSps)
					{
						return H264bsd.Status.H264bsdStatusError;
					}
					// first_mb_in_slice == 0 starts a new picture.
					if (rbsp.Ue() == 0)
					{
						picturePending = true;
						return H264bsd.Status.H264bsdStatusPictureReady;
					}
					return H264bsd.Status.H264bsdStatusReady;
				default:
					return H264bsd.Status.H264bsdStatusReady;
			}
		}
		catch (IndexOutOfRangeException)
		{
			return H264bsd.Status.H264bsdStatusError;
		}
	}

	public bool NextOutputPictureRGBA(ref int[] pixels)
	{
		if (!picturePending)
		{
			return false;
		}
		picturePending = false;
		int size = width * height;
		if (pixels == null || pixels.Length < size)
		{
			pixels = new int[size];
		}
		Array.Fill(pixels, unchecked((int)0xFF000000), 0, size);
		return true;
	}

	public int OutputWidth()
	{
		return width;
	}

	public int OutputHeight()
	{
		return height;
	}

	public H264CroppingParams CroppingParams()
	{
		return cropping;
	}

	private void ReadSps(BitReader r)
	{
		int profile = r.Bits(8);
		r.Bits(16); // constraint flags, level
		r.Ue(); // seq_parameter_set_id
		int chroma = 1;
		if (profile == 100 || profile == 110 || profile == 122 || profile == 244 || profile == 44 || profile == 83
			|| profile == 86 || profile == 118 || profile == 128 || profile == 138 || profile == 139 || profile == 134 || profile == 135)
		{
			chroma = r.Ue();
			if (chroma == 3)
			{
				r.Bits(1);
			}
			r.Ue(); // bit depths
			r.Ue();
			r.Bits(1);
			if (r.Bits(1) == 1)
			{
				for (int i = 0; i < (chroma != 3 ? 8 : 12); i++)
				{
					if (r.Bits(1) == 1)
					{
						int last = 8, next = 8;
						for (int j = 0; j < (i < 6 ? 16 : 64); j++)
						{
							if (next != 0)
							{
								next = (last + r.Se() + 256) % 256;
							}
							last = next == 0 ? last : next;
						}
					}
				}
			}
		}
		r.Ue(); // log2_max_frame_num_minus4
		int pocType = r.Ue();
		if (pocType == 0)
		{
			r.Ue();
		}
		else if (pocType == 1)
		{
			r.Bits(1);
			r.Se();
			r.Se();
			int cycle = r.Ue();
			for (int i = 0; i < cycle; i++)
			{
				r.Se();
			}
		}
		r.Ue(); // max_num_ref_frames
		r.Bits(1);
		int widthMbs = r.Ue() + 1;
		int heightMapUnits = r.Ue() + 1;
		int frameMbsOnly = r.Bits(1);
		if (frameMbsOnly == 0)
		{
			r.Bits(1);
		}
		r.Bits(1); // direct_8x8_inference_flag
		width = widthMbs * 16;
		height = (2 - frameMbsOnly) * heightMapUnits * 16;
		cropping = new H264CroppingParams { CroppingFlag = r.Bits(1) == 1, Width = width, Height = height };
		if (cropping.CroppingFlag)
		{
			int unitX = chroma == 1 || chroma == 2 ? 2 : 1;
			int unitY = (chroma == 1 ? 2 : 1) * (2 - frameMbsOnly);
			int left = r.Ue(), right = r.Ue(), top = r.Ue(), bottom = r.Ue();
			cropping.Width = width - (left + right) * unitX;
			cropping.Height = height - (top + bottom) * unitY;
		}
		haveSps = true;
	}

	private static int FindStartCode(byte[] data, int from, int end, out int prefix)
	{
		for (int i = from; i + 2 < end; i++)
		{
			if (data[i] == 0 && data[i + 1] == 0 && data[i + 2] == 1)
			{
				prefix = 3;
				return i;
			}
		}
		prefix = 0;
		return -1;
	}

	// Drops the emulation prevention bytes (00 00 03).
	private static byte[] Unescape(byte[] data, int from, int end)
	{
		List<byte> rbsp = new List<byte>(end - from);
		int zeros = 0;
		for (int i = from; i < end; i++)
		{
			if (zeros >= 2 && data[i] == 3)
			{
				zeros = 0;
				continue;
			}
			zeros = data[i] == 0 ? zeros + 1 : 0;
			rbsp.Add(data[i]);
		}
		return rbsp.ToArray();
	}

	private class BitReader
	{
		private readonly byte[] bytes;
		private int bit;

		public BitReader(byte[] bytes)
		{
			this.bytes = bytes;
		}

		public int Bits(int n)
		{
			int v = 0;
			for (int i = 0; i < n; i++, bit++)
			{
				v = (v << 1) | ((bytes[bit >> 3] >> (7 - (bit & 7))) & 1);
			}
			return v;
		}

		public int Ue()
		{
			int zeros = 0;
			while (Bits(1) == 0)
			{
				zeros++;
			}
			return (1 << zeros) - 1 + Bits(zeros);
		}

		public int Se()
		{
			int k = Ue();
			return (k & 1) == 1 ? (k + 1) / 2 : -(k / 2);
		}
	}
}
