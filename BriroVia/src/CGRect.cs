/*
 * Stores an axis-aligned rectangle as an origin plus a non-negative size, and offers static
 * helpers for edges, midpoints, offsets, containment, overlap and intersection. The constructor
 * normalises negative extents, so every helper can treat x and y as the minimum corner. Helpers
 * return new instances instead of changing an existing rectangle. Origin and size are exposed as
 * CocosSharp values built on each read.
 */
using System;
using System.Reflection;
using ExtensionMethods;

namespace BriroVia {
	[Obfuscation (Exclude = true, ApplyToMembers = true)]
	public class  CGRect { 
		float x {
			get;
		}
		float y {
			get;
		}
		float width {
			get;
		}
		float height {
			get;
		}
		/// <summary>
		/// A negative width or height is flipped so the origin stays the minimum corner: x=5 with
		/// width=-10 becomes x=-5, width=10, which covers the same span.
		/// </summary>
		public CGRect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
			if(width < 0){
				this.width = -width;
				this.x = x + width;
			}
			if(height < 0){
				this.height = -height;
				this.y = y + height;
			}
		}
		
		public static CGRect Make(float x, float y, float width, float height){
		 	return new CGRect(x, y, width, height);
		}	
		
		public static CGRect Offset (CGRect r, float ox, float oy){
			return new CGRect(r.x + ox, r.y + oy, r.width, r.height);
		}
		
		public static float GetHeight (CGRect r){
			return r.height;
		}
		
		public static float GetWidth(CGRect r){
			return r.width;
		}
		
		public static float GetMinX(CGRect r){
			return r.x;
		}
		
		/// <summary>
		/// A null rectangle gives 0 instead of throwing.
		/// </summary>
		public static float GetMaxX(CGRect r){
			if (r == null)
			    return 0;
			return r.x + r.width;
		}
		
		public static float GetMinY(CGRect r){
			if (r == null) 
				return 0;
			return r.y;
		}
		
		public static float GetMaxY(CGRect r){
			if (r == null) 
				return 0;
			return r.y + r.height;
		}
		
		public static float GetMidX(CGRect r){
			return r.x + r.width / 2;
		}
		
		public static float GetMidY(CGRect r){
			return r.y + r.height / 2;
		}
		
		/// <summary>
		/// Edges are inclusive, so a rectangle contains itself and any inner rectangle that shares
		/// a border with it.
		/// </summary>
		public static bool Contains(CGRect outerRect, CGRect innerRect){
			if(innerRect.origin.X >= outerRect.origin.X && innerRect.origin.Y >= outerRect.origin.Y
			   && innerRect.origin.X + innerRect.size.Width <= outerRect.origin.X + outerRect.size.Width
			   && innerRect.origin.Y + innerRect.size.Height <= outerRect.origin.Y + outerRect.size.Height){
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// On each axis the overlap runs from the larger minimum to the smaller maximum. For
		/// (0,0,4,4) and (2,1,5,5) that gives x1=2, y1=1, x2=4, y2=4, so the result is (2,1,2,3).
		/// Touching edges give a zero-size rectangle, and disjoint ones give null.
		/// </summary>
		public static CGRect Intersect(CGRect rect1, CGRect rect2){
			float x1 = Math.Max(rect1.origin.X, rect2.origin.X);
			float y1 = Math.Max(rect1.origin.Y, rect2.origin.Y);
			float x2 = Math.Min(rect1.origin.X+rect1.size.Width, rect2.origin.X + rect2.size.Width);
			float y2 = Math.Min(rect1.origin.Y+rect1.size.Height, rect2.origin.Y + rect2.size.Height);
			if(x2 >= x1 && y2 >= y1){
				return new CGRect(x1, y1, x2-x1, y2-y1);
			}
			return null;
		}
		
		/// <summary>
		/// Strict comparisons mean rectangles that only touch along an edge still count as
		/// intersecting.
		/// </summary>
		public static bool IntersectsRect(CGRect r1, CGRect r2){
			if(r1.x + r1.width < r2.x || r2.x + r2.width < r1.x
			|| r1.y + r1.height < r2.y || r2.y + r2.height < r1.y){
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// All four edges are inclusive, so a point on the border is inside.
		/// </summary>
		public static bool ContainsPoint(CGRect r1, CocosSharp.CCPoint p){
			if(r1.x + r1.width >= p.X && p.X >= r1.x && r1.y + r1.height >= p.Y && r1.y <= p.Y){
				return true;
			}
			return false;
		}
		
		public CocosSharp.CCPoint origin {
			get { 
		       return new CocosSharp.CCPoint(x, y);			   
			}
		}
		public CocosSharp.CCSize Size{
			get{
				return size;
			}
		}
		/// <summary>
		/// A new CCSize is built on each read, and Size returns the same value.
		/// </summary>
		public CocosSharp.CCSize size {
			get {
			   return new CocosSharp.CCSize(width, height);		
			}
		}
		public CGRect copy(){
			return new CGRect(x, y, width, height);
		}
		
		public override string ToString ()
		{
			return "CGRect x=" + x.ToString() + " y=" + y.ToString() + " w=" + width.ToString() + " h=" + height.ToString();
		}
		
		/// <summary>
		/// Floats are compared exactly, and a null on either side gives false, even when both are
		/// null.
		/// </summary>
		public static bool Equals(CGRect r1, CGRect r2){
			if(r1 == null || r2 == null){
				return false;
			}
			return r1.x == r2.x && r1.y == r2.y
			    && r1.width == r2.width && r1.height == r2.height;
		}
	}
}
