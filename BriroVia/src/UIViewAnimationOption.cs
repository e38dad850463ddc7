using System;

namespace BriroVia
{
	// UIView animation options with the iOS values (DHView masks the curve bits; peers get the same numbers).
	[Flags]
	public enum UIViewAnimationOption : uint
	{
		AllowUserInteraction = 1 << 1,
		BeginFromCurrentState = 1 << 2,
		Repeat = 1 << 3,
		Autoreverse = 1 << 4,
		CurveEaseInOut = 0 << 16,
		CurveEaseIn = 1 << 16,
		CurveEaseOut = 2 << 16,
		CurveLinear = 3 << 16,
	}
}
