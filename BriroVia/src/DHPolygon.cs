/*
 * Draws a filled polygon in a child draw node that is created on the first redraw. Setting points,
 * setting a color, or an inherited color update each clear and redraw it, and nothing is drawn
 * until points are set.
 */
using CocosSharp;

namespace BriroVia
{
	public class DHPolygon : DHView
	{
		protected CCPoint[] points;
		protected int numPoints;
		protected CCColor4F color;
		private float originalAlpha;

		private CCDrawNode drawNode;

		public DHPolygon(CGRect frame) : base(frame) {}

		public override void UpdateColor() 
		{
			Redraw ();
		}


		public void SetPoints(CCPoint[] p)
		{
			// flip the y coordinates
			points = new CCPoint[p.Length];
			for (int i = 0; i < p.Length; i++)
				points [i] = new CCPoint (p [i].X, -p [i].Y);
			numPoints = p.Length;
			Redraw();
		}

		public void SetColor(CCColor4F c)
		{
			if (color.Equals(c))
				return;
			color = c;
			originalAlpha = c.A;
			Redraw();
		}

		private void Redraw()
		{
			if (points == null)
				return;

			CCColor4F c = color;
			// The stored alpha is scaled by the displayed opacity, e.g. an alpha of 0.8 at opacity
			// 128 gives about 0.4.
			c.A = originalAlpha * DisplayedOpacity / 255;

			if (drawNode == null) 
			{
				drawNode = new CCDrawNode();
				AddChild(drawNode);
			}
			drawNode.BlendFunc = CCBlendFunc.NonPremultiplied;

			drawNode.Clear();
			drawNode.DrawPolygon(points, numPoints, c, 0, c, true);
		}

	}
}
