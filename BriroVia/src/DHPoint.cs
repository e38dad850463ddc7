using Claunia.PropertyList;
using CocosSharp;

namespace BriroVia
{
	// A point that can sit in a plist dictionary or array. The save file keeps it as { x, y } tagged "DHP"
	// (DHHouse.Plist / DHHouse.LoadPlist).
	public class DHPoint : NSObject
	{
		private CCPoint point;

		public DHPoint()
		{
		}

		public DHPoint(CCPoint point)
		{
			this.point = point;
		}

		public CCPoint CGPointValue()
		{
			return point;
		}

		public NSDictionary Plist()
		{
			NSDictionary d = new NSDictionary();
			d["x"] = NSObject.Wrap((double)point.X);
			d["y"] = NSObject.Wrap((double)point.Y);
			return d;
		}

		public void InitWithPlist(NSDictionary d)
		{
			point = DHObject.LoadPoint(d);
		}

		public override bool Equals(NSObject obj)
		{
			return obj is DHPoint other && other.point.X == point.X && other.point.Y == point.Y;
		}
	}
}
