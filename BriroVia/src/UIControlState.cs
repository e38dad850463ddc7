namespace BriroVia
{
	// The state a DHButton image is set for, iOS values.
	public enum UIControlState
	{
		Normal = 0,
	}
}
