namespace BriroVia
{
	// A movement vector (CGVector style).
	public struct DHVector
	{
		public double dx;
		public double dy;
	}
}
