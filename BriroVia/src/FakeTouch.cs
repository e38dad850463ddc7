/*
 * A touch record that converts screen or stored positions into any view's coordinates. Without a
 * real cocos touch, the stored Location or PreviousLocation is converted from the current room
 * view. With a real touch, the screen point is taken into the root view's parent space and shifted
 * by the root's anchor. It is also offset by the first subview's horizontal center relative to 512
 * and has Y negated, then is converted from that subview into the target view. The plist
 * serialization overrides write nothing, and equality treats any two FakeTouch objects as equal.
 */
using System.Text;
using Claunia.PropertyList;
using CocosSharp;
 

namespace BriroVia
{
	public class FakeTouch:NSObject
	{
	
		public CCPoint Location{ get; set;}
		public CCPoint PreviousLocation{ get; set;}
		public bool LocalDrag{get;set;}
		public UITouchPhase Phase { get; set; }
		public CCTouch RealTouch { get; set; }

		protected DHView referenceView;

		public DHView View;

		public CCPoint LocationInView(DHView v){

			// A null view returns the stored location without any conversion.
			if (v == null)
				return Location;

			if (RealTouch == null)
				return v.ConvertPointFromView (Location, DHHouse.Controller.CurrentRoomView);
			
			CCPoint touchLoc = RealTouch.LocationOnScreen;
			DHView stage = getStageView (v);
			CCPoint touchLocStage = stage.WorldToParentspace (touchLoc);
			float minusx = stage.Subviews [0].Center.X - 512;
			// Both axes are shifted by the root's anchor offset within its bounds, and Y is
			// negated before shifting.
			touchLocStage = new CCPoint (touchLocStage.X + stage.Bounds.size.Width * stage.AnchorPoint.X - minusx, -touchLocStage.Y + stage.Bounds.size.Height * stage.AnchorPoint.Y);
			touchLocStage = stage.Subviews [0].ConvertPointToView (touchLocStage, v);
			return touchLocStage;
		
		}
		public CCPoint PreviousLocationInView(DHView v){
			if (v == null)
				return PreviousLocation;
			if (RealTouch == null)
				return v.ConvertPointFromView (PreviousLocation, DHHouse.Controller.CurrentRoomView);

			// Follows the same steps as LocationInView, starting from the touch's previous screen
			// point.
			CCPoint touchLoc = RealTouch.PreviousLocationOnScreen;
			DHView stage = getStageView (v);
			CCPoint touchLocStage = stage.WorldToParentspace (touchLoc);
			float minusx = stage.Subviews [0].Center.X - 512;
			touchLocStage = new CCPoint (touchLocStage.X - minusx + stage.Bounds.size.Width * stage.AnchorPoint.X, -touchLocStage.Y + stage.Bounds.size.Height * stage.AnchorPoint.Y);
			touchLocStage = stage.Subviews [0].ConvertPointToView (touchLocStage, v);

			return touchLocStage;
		
		}



		/// <summary>
		/// Follows superview links up to the root view.
		/// </summary>
		private static DHView getStageView(DHView v){
			DHView stage = v;
			while (stage.superview != null) {
				stage = stage.superview;
			}
			return stage;
		}

		#region implemented abstract members of NSObject

		internal override void ToXml (StringBuilder xml, int level)
		{
		}

		internal override void ToBinary (BinaryPropertyListWriter outPlist)
		{
		}

		internal override void ToASCII (StringBuilder ascii, int level)
		{
		}

		internal override void ToASCIIGnuStep (StringBuilder ascii, int level)
		{
		}

		/// <summary>
		/// Equality is by type only, so two distinct touches compare as equal.
		/// </summary>
		public override bool Equals(NSObject obj){
			return obj is FakeTouch;
		}

		#endregion
	}
}
