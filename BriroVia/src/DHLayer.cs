/*
 * Emulates a layer on top of a cocos node. Each layer owns one sprite child that draws its
 * contents, scaled so the sprite fills Bounds, plus a list of sublayers tracked alongside the
 * node's children. Frame and Bounds are kept in step, and Frame moves the node to the rect's
 * center. Opacity is multiplied down the chain of owning views, pushed to sprite children, then
 * reapplied to each sublayer. ZPosition reorders sibling views by z * 200 plus their index. The
 * constructor must create the sprite before assigning Bounds, because the Bounds setter scales the
 * sprite.
 */
using CocosSharp;

using ExtensionMethods;

namespace BriroVia
{
	public class DHLayer : CCNode
	{
		
		float alpha;
		CCPoint center;
		public CCRawList<DHLayer> Sublayers {get;private set;}
		public CCSprite sprite { get; private set; }

		private object _contents;

		public object Contents {
			get {
				return _contents;
			}


			set {
					// The old sprite's blend function carries over to the replacement; the
					// constructor starts it as NonPremultiplied.
					CCBlendFunc blendFunc = sprite.BlendFunc;
					sprite.RemoveFromParent (true);
					sprite.Dispose ();

					// Accepts a sprite (its texture is reused), an image (which also copies
					// HiRes), a sprite frame, or an XNA or cocos texture.
					if (value is CCSprite) {
						sprite = new CCSprite (((CCSprite)value).Texture);
					} else if (value is DHImage) {
						sprite = new CCSprite (((DHImage)value).CGImage.Texture);
						HiRes = ((DHImage)value).HiRes;
					} else if (value is CCSpriteFrame) {
						sprite = new CCSprite ((CCSpriteFrame)value);
					} else if (value is Microsoft.Xna.Framework.Graphics.Texture2D) {
						sprite = new CCSprite (new CCTexture2D ((Microsoft.Xna.Framework.Graphics.Texture2D)value));
                    } else if (value is CCTexture2D){
                        sprite = new CCSprite ((CCTexture2D)value);
                    }
					sprite.BlendFunc = blendFunc;
					sprite.IsAntialiased = true;


					sprite.FlipY = true;
					AddChild (sprite, 0);

					sprite.AnchorPoint = new CCPoint (0.5F, 0.5F);

					// Reapplying Opacity pushes the current effective alpha to the new sprite.
					Opacity = Opacity;
					sprite.IsOpacityCascaded = true;
					// Offsets the sprite by half the bounds, so bounds of 100x40 put it at
					// (-50,-20).
					sprite.Position = new CCPoint (-1*0.5f*Bounds.size.Width,-1*0.5f*Bounds.size.Height );

			}
		}


		public bool HiRes{ get; private set;}

		private CGRect frame;
		public CGRect Frame{ 
			get {
				return frame; 
			} 
			set {
				// Frame maps to a node position at the rect's center; bounds keeps its own origin
				// and takes only the size.
				Position = new CCPoint(CGRect.GetMidX (value), CGRect.GetMidY (value));
				Bounds = new CGRect(bounds.origin.X,bounds.origin.Y,value.size.Width,value.size.Height);
				frame = value;
			} 
		}


		private CGRect bounds; 
		public CGRect Bounds{ 
			get {
				return bounds; 
			} 
			set {
				bounds = value;

					// Sprite scale is target size over texture size, so a width of 50 over a
					// 100-wide texture gives ScaleX 0.5.
					sprite.ScaleX = value.size.Width / sprite.ContentSize.Width;
					sprite.ScaleY = value.size.Height / sprite.ContentSize.Height;
				
					// Frame is recomputed from position and anchor: position (100,100), size 40x20
					// and anchor 0.5 give an origin of (80,90).
					frame = CGRect.Make (Position.X - bounds.size.Width*base.AnchorPoint.X, Position.Y - bounds.size.Height*base.AnchorPoint.Y, bounds.size.Width, bounds.size.Height);
				// A layer owned by a view is recentered at the view's anchor point within the
				// view's bounds.
				if (dhviewparent != null) {
					Position = new CCPoint (dhviewparent.Bounds.size.Width * dhviewparent.AnchorPoint.X, dhviewparent.Bounds.size.Height * dhviewparent.AnchorPoint.Y);
				} else {
					Position = Position;
				}

			}
		}
		private int zPosition;
		public int ZPosition {
			get {
				return zPosition;
			}
			set {
				if (zPosition == value)
					return;
				zPosition = value;
				if (Parent != null && Parent is DHView && ((DHView)Parent).superview != null) {
					((DHView)Parent).SetMaskDirty ();

					int i = 0;
					foreach (DHView f in ((DHView)Parent).superview.Subviews) {
						// Sibling order is z * 200 + index, so z dominates and the index breaks
						// ties; z 1 at index 3 gives 203.
						f.ZOrder = f.Layer.zPosition * 200 + i;
						i++;
					}
					MPCHandler.ViewChanged ((DHView)Parent);
				} else {
					// Without a view parent that has a superview, only this node's ZOrder is set
					// from z.
					ZOrder = value * 200;
				}
			}

		}

		public bool Hidden { 
			get { 
				return !Visible;
			} 	
			set { 
				Visible = !value;
			} 	
		}

		DHView dhviewparent;

		public DHLayer Superlayer{ get; private set; }


		private DHLayer mask;	
		public DHLayer Mask { get {
				return mask;
			}
			set {
				mask = value;
				if (mask == null)
					return;
				mask.Opacity = 1;
				dhviewparent.MaskSet();
			} }

		public bool Alias { get; set; }

		/// <summary>
		/// A layer inside a view shares that view's anchor point, so setting it here changes the
		/// view.
		/// </summary>
		public CCPoint AnchorPoint { 
			get {
				if (base.Parent is DHView) {
					return base.Parent.AnchorPoint;
				} else {
					return base.AnchorPoint;
				}
			}
			set { 
				if (base.Parent is DHView) {
					((DHView)Parent).AnchorPoint = value;
				} else {
                    base.AnchorPoint = value;
					// A standalone layer shifts its sprite so the anchor lands on the chosen
					// point; anchor (0,0) with bounds of 100x40 moves the sprite to (50,20).
					sprite.Position = new CCPoint ((0.5f-value.X) * Bounds.size.Width, (0.5f-value.Y) * Bounds.size.Height);
				}
			}
		}
		public CCPoint Position {
			get {
				return center;
			}	
			set {
				center = value;


				if (Superlayer == null) {
					base.Position = center;
					return;
				}
				CGRect b = Superlayer.Bounds;


				base.Position = center;
			} 
		}
		public float Opacity { 
			get { 
				return alpha;
			} 	
			set { 
				alpha = value;

				// Effective alpha is clamped to 0..1 before being written as a byte, so 0.5
				// becomes 127.
				float alp = _nodeAlpha ();
				if (alp > 1)
					alp = 1;
				else if (alp < 0)
					alp = 0;

				if(base.Children != null)
				foreach (CCNode c in base.Children) {
					
					// Only non-layer children are cast to CCSprite; sublayers are updated through
					// their own setter below.
					if (!(c is DHLayer))
						((CCSprite)c).Opacity = (byte)(alp*255);
				}

				foreach (var sl in Sublayers) {
					sl.Opacity = sl.alpha;
				}

			} 
		}
		/// <summary>
		/// Climbs to the topmost superlayer, then multiplies this layer's alpha by each view's
		/// Alpha from that layer's owning view up through its superviews. For example, 0.5 inside
		/// views of 0.8 and 0.5 gives 0.2.
		/// </summary>
		private float _nodeAlpha(){
			float alp = alpha;
			DHLayer par = Superlayer;
			DHLayer iter = par;
			while (par != null) {
				iter = par;
				par = par.Superlayer;
			}
			if (iter == null)
				return alp;
			
			DHView v = iter.dhviewparent;
			if (v == null)
				return alpha;
			alp = alpha;
			while (v != null) {
				alp = alp * v.Alpha;
				v = v.superview;
			}

			return alp;
		}

		void InsertSublayerAtIndex(DHLayer v, int index)
		{
			AddSublayer (v);
			// Reorders only the sublayer list; the node's child order is unchanged.
			v._moveToSublayerIndex (index);
		}
		void _moveToSublayerIndex(int index){
			DHLayer parent = Superlayer;
			if (parent == null)
				return;
			parent.Sublayers.Remove (this);
			parent.Sublayers.Insert(index, this);
		}

		public void AddSublayer(DHLayer l)
		{
			base.AddChild (l, 0);
			Sublayers.Add (l);
			l.Superlayer = this;
			// Reassigning Position re-runs its setter now that Superlayer is set.
			l.Position = l.Position;
			// Sublayers draw one z step above this node's ZOrder.
			l.ZOrder = base.ZOrder+1;

		}

		public void RemoveFromSuperlayer()
		{
			base.RemoveFromParent (true);
			Superlayer.Sublayers.Remove (this);
		}
		/// <summary>
		/// Both transform methods return an identity matrix; SetTransform ignores its argument.
		/// </summary>
		public CATransform3D GetTransform()
		{
			float xyone = 1;
			return new CATransform3D { 
				m44 = xyone, 
				m33 = xyone, 
				m22 = xyone, 
				m11 = xyone 
			};
		}

		public CATransform3D SetTransform(CATransform3D transform)
		{
			float xyone = 1;
			return new CATransform3D { 
				m44 = xyone, 
				m33 = xyone, 
				m22 = xyone, 
				m11 = xyone 
			};
		}

		bool disposed = false;

		protected override void Dispose(bool disposing)
		{
			// Guards against a second dispose, for example from the finalizer after an explicit
			// Dispose.
			if (disposed)
				return;
			base.Dispose (disposing);
			Sublayers = null;

			disposed = true;
		}


		~DHLayer ()
		{
			
			Dispose (false);
		}
		public DHLayer()
		{
			alpha = 1;
			sprite = new CCSprite ();
			sprite.BlendFunc = CCBlendFunc.NonPremultiplied;

			frame = new CGRect(0f,0f,0f,0f);
			// Assigned after the sprite exists, because the Bounds setter scales the sprite.
			Bounds = new CGRect(0f,0f,0f,0f);
			this.IgnoreAnchorPointForPosition = false;
			base.AnchorPoint = new CCPoint (0.5F, 0.5F);
			Position = new CCPoint (0, 0);
       
			Sublayers = new CCRawList<DHLayer>(20, false);

			IsOpacityCascaded = true;
			sprite.IsOpacityCascaded = true;

        }
		public static object Layer()
		{
			DHLayer shortcut = new DHLayer();

			return shortcut;
		}
		/// <summary>
		/// The owning view is what Bounds, Mask and the alpha chain consult.
		/// </summary>
		public DHLayer(DHView p):this()
		{
			dhviewparent = p;

		}
	}
}
