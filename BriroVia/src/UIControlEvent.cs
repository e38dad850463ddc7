using System;

namespace BriroVia
{
	// The touch events a DHButton reports, iOS values.
	[Flags]
	public enum UIControlEvent
	{
		TouchDown = 1 << 0,
		TouchUpInside = 1 << 6,
		TouchUpOutside = 1 << 7,
	}
}
