namespace BriroVia
{
	// The phase of a touch, iOS values.
	public enum UITouchPhase
	{
		Began = 0,
		Moved = 1,
		Ended = 3,
		Cancelled = 4,
	}
}
