using CocosSharp;

namespace BriroVia
{
	// A solid-colour rectangle node of the given size, from its origin (the black masks around the stage).
	public class DHLayerColor : CCDrawNode
	{
		public DHLayerColor(CCColor4B color, float width, float height)
		{
			ContentSize = new CCSize(width, height);
			DrawRect(new CCRect(0, 0, width, height), color);
		}
	}
}
