using CocosSharp;

namespace BriroVia
{
	// A size as the iOS code names it; the engine gives CCSize.
	public struct CGSize
	{
		public float Width;
		public float Height;

		public static implicit operator CGSize(CCSize size)
		{
			return new CGSize { Width = size.Width, Height = size.Height };
		}
	}
}
