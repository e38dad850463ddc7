namespace BriroVia
{
	// A rectangle kept as an object (NSValue style): parts of objects and the surfaces of rooms.
	public class DHRect
	{
		private CGRect rect;

		public DHRect(CGRect rect)
		{
			this.rect = rect;
		}

		public CGRect CGRectValue()
		{
			return rect;
		}
	}
}
