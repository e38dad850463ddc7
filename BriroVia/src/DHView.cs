using System;
using CocosSharp;
using Claunia.PropertyList;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ExtensionMethods;

#if __ANDROID__ && !WINDOWS
using Android.Net;
using Android.Graphics;
using Android.OS;
using Android.App;
using Android.Content;
#endif

namespace BriroVia {
	public class DHView : CCSprite
	{
		static System.Collections.Generic.Stack<AnimationStack> animStack = new System.Collections.Generic.Stack<AnimationStack>();
		static int MaxDraws = 10;
		static int DrawsThisFrame = 0;
		internal class AnimationStack {
			public uint _animrepeatcount = 0;
			public List<DHView> _animatingViews = new List<DHView>();
		}

		protected bool needsDraw = true;
		protected bool needsLayout = true;

		protected CCPoint _animStartPosition;
		protected CCPoint _animEndPosition;
		protected bool _animPositionSet = false;
		protected bool _animScaleSet = false;
		protected bool _animRotationSet = false;
		protected bool _animAlphaSet = false;
		protected bool _anim3DRotateSet = false;

		protected float _animStartScaleX;
        protected float _animStartScaleY;
        protected float _animEndScaleX;
        protected float _animEndScaleY;
        protected float _animStartOpacity;
		protected float _animStartRotation;
		protected float _animEndRotation;
		protected float _animStartAlpha;
		protected float _animEndAlpha;
		protected float _animStart3DRotateX;
		protected float _animEnd3DRotateX;
		protected float _animStart3DRotateY;
		protected float _animEnd3DRotateY;      
        
        /// <summary>
        /// Mask Vars
        /// </summary>

        protected CCRenderTexture jj; //mask_core_texture
        protected CCRenderTexture rt2; //sprite_pretexture;

        protected CCSprite renderedView;
        protected CCSprite maskedView;
        protected CCRenderTexture mask;

        protected CCSprite rtSprite;
        protected CCSprite maskSprite;

        protected CCFiniteTimeAction _scaleAction;
        protected CCFiniteTimeAction _alphaAction;
        protected CCFiniteTimeAction _rotationAction;
        protected CCFiniteTimeAction _rotation3DAction;

        protected CCActionState _positionActionState;
        protected CCActionState _rotationActionState;
        protected CCActionState _alphaActionState;
        public DHScaleToState ScaleActionState;
        protected CCActionState _scaleActionState;
        public DHMoveToState PositionActionState;
        protected CCActionState _rotation3DActionState;

        internal bool scaleDirty = false;
		internal bool shearDirty = false;
		internal bool rotationDirty = false;

		internal bool maskDirty{get{ return _maskDirty;} set{
				_maskDirty = value;}}

		internal bool UIEDirty = false;
		internal bool centerDirty = false;
		internal bool anchorDirty = false;
		internal bool boundsDirty = false;
		internal bool alphaDirty = false;
		internal bool transform3DDirty = false;
		internal bool hiddenDirty = false;
		internal bool _maskDirty = false;

		bool tickRunning;

		public int Tag { get; set; }

		CCPoint center;
		public static void LimitDrawCalls (bool limit)
		{
			if (limit)
				MaxDraws = 20;
			else
				MaxDraws = 1000000;
		}

		public static void ResetDrawCount ()
		{
			DrawsThisFrame = 0;
		}

        public void SetMaskDirty(){
			maskDirty = true;
        }

		public CCSprite3D Sprite { get; set; }

		public bool MPCignore { get; set; }

		public CCPoint Center { 
			get {
				return center;
			}
			set { 
				if (center.Equals(value) == false) {
					maskDirty = true;
					centerDirty = true;
					MPCHandler.ViewChanged (this);
				}
				_animateInit (this);
				_animPositionSet = true;
				
				center = value;
				CCPoint p = (superview == null) ? new CCPoint (0, 0) : new CCPoint (
					center.X - superview.bounds.size.Width * superview.AnchorPoint.X, 
					center.Y - superview.bounds.size.Height * superview.AnchorPoint.Y);
				
                _updateFrame ();

                if (_setting_animation) {
					_animEndPosition = p;
				} else if (PositionActionState != null && PositionActionState.IsDone == false) {
					_animEndPosition = p;
					PositionActionState.ChangeEndPosition (p);
				} else {
					this.Position = p;
				}

			}
		}

		void SetBaseCenter (CCPoint value) {
			center = value;
			CCPoint p = (superview == null) ? new CCPoint (0, 0) : new CCPoint (
				center.X - superview.bounds.size.Width * superview.AnchorPoint.X, 
				center.Y - superview.bounds.size.Height * superview.AnchorPoint.Y);

			_updateFrame ();
			this.Position = p;
		
		}



		void _updateFrame () {
			frame = CGRect.Make(center.X - bounds.size.Width * this.AnchorPoint.X * coreScaleX, center.Y - bounds.size.Height * this.AnchorPoint.Y * coreScaleY, bounds.size.Width * coreScaleX, bounds.size.Height * coreScaleY);
		}

		public  CCRawList<ObjectView> AllSubObjectViews { 
			get {
				var objects = new CCRawList<ObjectView> (false);

				if (this is ObjectView) {
					objects.Add (this as ObjectView);
				}
				foreach (var view in Subviews) {
					if (view is ObjectView) {
						objects.AddRange (((ObjectView)view).AllSubObjectViews);
					}
				}
				return objects;
			}
		}

		public static CCApplication Application;

		CGRect bounds;
		public CGRect Bounds 
		{
			get {
				return bounds;
			}
			set {
				if (CGRect.Equals (bounds, value) == false) {
					scaleDirty = true;
					maskDirty = true;
					MPCHandler.ViewChanged (this);
					boundsDirty = true;
					centerDirty =true;
				}
					
				bounds = value;

				Layer.Bounds = value;
				if (Sprite != null) {
					Sprite.ScaleX = value.size.Width / Sprite.ContentSize.Width;
					Sprite.ScaleY = value.size.Height / Sprite.ContentSize.Height;
				}
				frame = CGRect.Make(frame.origin.X, frame.origin.Y, value.size.Width, value.size.Height);
			}
		}

		private static bool _maskVisit;
        private static bool _setting_animation;
		private static bool _setting_scale;


        CGRect frame;
		public CGRect Frame 
		{
			get {
				return frame;
			}
			set {
				
				bool frameChanged = false;
				if (CGRect.Equals (frame, value) == false) {
					maskDirty = true;
					frameChanged = true;
				}
				frame = value;


				Bounds = CGRect.Make (0, 0, value.size.Width, value.size.Height);

                Center =new CCPoint (
					frame.origin.X + frame.size.Width * this.AnchorPoint.X,
					frame.origin.Y + frame.size.Height * this.AnchorPoint.Y);
				if (frameChanged && backgroundColorNode != null) {
				   
					var c = this.BackgroundColor;
					this.BackgroundColor = CCColor4B.Transparent;
					this.BackgroundColor = c;
				}
			}
		}

		bool hidden;
		public bool Hidden 
		{
			get {
				return hidden;
			}
			set {
				this.Visible = ! value;
				if (hidden != value) {

					maskDirty = true;
					hidden = value;
					hiddenDirty = true;
					MPCHandler.ViewChanged (this);
				}
			}
		}

		public bool ClipsToBounds { get; set; }
		bool _userInteractionEnabled;
		public bool UserInteractionEnabled {
			get {
				return _userInteractionEnabled;
			}
			set {
				if (_userInteractionEnabled == value) return;
				_userInteractionEnabled = value;
				this.UIEDirty = true;
				MPCHandler.ViewChanged(this);
			}
		}

		public DHView View { get; set; }

		CCRawList<DHView> subviews;

		public CCRawList<DHView> Subviews { 
			get {
				return new CCRawList<DHView> (subviews, false);
			}
		}

		public DHLayer Layer;

		DHPolygon backgroundColorNode;
		CCColor4B _bgcolor;

		public CCColor4B BackgroundColor{ 
			get {
				return _bgcolor;
			}

			set {
				
				if (_bgcolor == value) {
					return;
				}
				_bgcolor = value;
				if (backgroundColorNode != null) {
					this.RemoveChild (backgroundColorNode);
				}
				if (value.A == 0) {
					return;
				}

				backgroundColorNode = new DHPolygon(bounds);
				var points = new List<CCPoint> ();
				points.Add (new CCPoint (-bounds.size.Width / 2, -bounds.size.Height / 2));
				points.Add (new CCPoint (bounds.size.Width / 2, -bounds.size.Height / 2));
				points.Add (new CCPoint (bounds.size.Width / 2, bounds.size.Height / 2));
				points.Add (new CCPoint (-bounds.size.Width / 2, bounds.size.Height / 2));
				backgroundColorNode.SetColor(new CCColor4F(_bgcolor.R / 255f, _bgcolor.G / 255f, _bgcolor.B / 255f, _bgcolor.A / 255f));
				backgroundColorNode.SetPoints (points.ToArray ());
				this.AddChild (backgroundColorNode);
				
				backgroundColorNode.ZOrder = -1;

			}
		}

		public bool MasksToBounds { get; set; }



		string _uuid;
		public string Uuid { 
			get {
				return _uuid;
			}
			set {
				if (value != null) {
					MPCHandler.ViewUUIDChanged (_uuid, value);
					DHHouse.UnregisterView (this);
				}
				_uuid = value;
				DHHouse.RegisterView(this);
			}
		}


		public bool Enabled
		{
			get {
				return UserInteractionEnabled;
			}
			set {
				UserInteractionEnabled = value;
			}
		}

		float alpha;
		public float Alpha
		{
			get {
				return alpha;
			}
			set {
				if ((int)(alpha * 100) != (int)(value * 100)){
				alphaDirty = true;
				MPCHandler.ViewChanged(this);
				}
				if (!_animateInit (this)) {
					this.SetAlphaDirect (value);
				}
				maskDirty = true;
				if (this.backgroundColorNode != null) {
					this.BackgroundColor = BackgroundColor;
                }
                _animAlphaSet = true;
				
				this.alpha = value;

			}
		}
		public float GetAlphaDirect () {
			return base.Opacity / 255.0f;
		}

		public void SetAlphaDirect (float value) {
			
			var o = value * 255;
			if (o > 255) {
				o = 255;
			} else if (o < 0) {
				o = 0;
			} 
			base.Opacity = (byte) o;
			if (Hidden == false) {
				this.Visible = value == 0 ? false : true;
			}
			if (this.backgroundColorNode != null) {
				this.BackgroundColor = BackgroundColor;
			}

		}

		public DHView Superview {
			get {
				return superview;
			}
		}
		public DHView superview {
			get{
				var s = this.Parent as object;

				if (s is DHView) {
					return (DHView)s;
				} 
               
				if(this.Parent?.Parent is DHView){
					return (DHView) this.Parent.Parent;
				}
				return null;
			}
		}
		float rotation;
		float rotate3DangleX;
		float rotate3DangleY;
		float rotate3DangleXtarget;
		float rotate3DangleYtarget;

		public float shearX = 0;
		public float shearY = 0;

		public float Rotate3DangleX {
			get {
				return rotate3DangleXtarget;
			}
			set {
				this.maskDirty = true;
				this.transform3DDirty = true;
				MPCHandler.ViewChanged(this);
				if (!_animateInit (this)) {
					rotate3DangleX = value;
					if (Sprite != null) {
                        Sprite.Rotation3DX = rotate3DangleX;
                    }
				}
				_anim3DRotateSet = true;
				rotate3DangleXtarget = value;
			}
		}
		public void SetRotate3DAngleXDirect (float value) {
			this.maskDirty = true;
			this.transform3DDirty = true;
			this.rotate3DangleX = value;
            if (Sprite != null)
            {
                Sprite.Rotation3DX = rotate3DangleX;
            }
        }
		public float GetRotate3DAngleXDirect () {
			return rotate3DangleX;
		}
		public float Rotate3DangleY {
			get {
				return rotate3DangleYtarget;
			}
			set {
				this.maskDirty = true;
				this.transform3DDirty = true;
				MPCHandler.ViewChanged(this);
				if (!_animateInit (this)) {
                    rotate3DangleY = value;
					if (Sprite != null) {
                        Sprite.Rotation3DY = rotate3DangleY;
                    }
				} 
				_anim3DRotateSet = true;
				rotate3DangleYtarget = value;
			}
		}
		public void SetRotate3DAngleYDirect (float value) {
			this.maskDirty = true;
			this.transform3DDirty = true;
			this.rotate3DangleY = value;
            if (Sprite != null)
            {
                Sprite.Rotation3DY = rotate3DangleY;
            }
        }
		public float GetRotate3DAngleYDirect () {
			return rotate3DangleY;
		}

		public DHView ()
		{
			base.IsOpacityCascaded = true;
			scaleX = 1;
			scaleY = 1;
			coreScaleX = 1;
			coreScaleY = 1;
			Layer = new DHLayer (this);

			frame = new CGRect (0f, 0f, 0f,0f);
			Bounds = new CGRect (0, 0, 0, 0);
			Center = new CCPoint (0, 0);
			this.AnchorPoint=new CCPoint(0.5f,0.5f);
			this.AddChild (Layer);
			Layer.AnchorPoint = new CCPoint (0.5f, 0.5f);

            UserInteractionEnabled = true;
            subviews = new CCRawList<DHView>(false);
			Alpha = 1;
			this.IgnoreAnchorPointForPosition = false;
			SetNeedsDisplay ();
			this.ContentSize = new CCSize (0, 0);
			this.Schedule (Tick);
		}

        public DHView(CGRect frame) : this()
        {
            this.frame = frame;
            this.Bounds = new CGRect(0, 0, frame.size.Width, frame.size.Height);
            this.Frame = frame;
            this.Layer.Bounds = this.bounds; 
        }
        protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			if (!disposing) return;
			this.UnscheduleAll ();
			foreach (var v in Subviews) {
				v.RemoveFromSuperview ();
				v.Dispose ();
			}
			if (jj != null) {
				jj.Texture.Dispose ();
			}
			if (rt2 != null) {
				rt2.Texture.Dispose ();
			}
			
		}
		~DHView()
		{

			if (_uuid != null) {
				MPCHandler.ViewDeleted (this);
				DHHouse.UnregisterView (this);
			} else {
				Dispose (false);
			}

		}

		public void RemoveUuidSuffix () {
			foreach (var v in this.AllSubViews) {
				if (v is ObjectView) {
					var u = v.Uuid.Split('+');
					var n = u[0];
					v.Uuid = n;
				}
			}
		}
		public string GetUuidSuffix() {
			if (_uuid != null) {
				var wu = _uuid.Split('+');
				if (wu.Length > 1) {
					return wu [1];
				}
			}
			return null;
		}

		private float _nodeAlpha () {
			float result = alpha;
			var p = superview;
			while (p != null) {
				result = result * p.Alpha;
				p = p.superview;
			}
			return result;
		}

		public float Rotation {
			get {
				return rotation;
			}
			set {
				if ((int)(value * 100) % 36000 == (int)(rotation * 100) % 36000) return;
				rotationDirty = true;
				MPCHandler.ViewChanged(this);
				maskDirty = true;
				_animateInit (this);
                _animRotationSet = true;
				
				base.Rotation = - value;

				rotation = value;
				if (_setting_animation) {
					base.Rotation = - value;
	            } else if (_rotationActionState != null && _rotationActionState.IsDone == false) {

					this.StopAction (_rotationActionState);
					_rotationActionState = null;
					base.Rotation = -value;
				} else {
					base.Rotation = -value;
				}


			}
		}


		float scaleX;
		float scaleY;
		float coreScaleX;
		float coreScaleY;

		void _updateScale () {

			base.ScaleX = scaleX;
			base.ScaleY = scaleY;
		}

		public override float ScaleX {
			get {
				return coreScaleX;
			}
			set {
				if (scaleX != value) {

					maskDirty = true;
					MPCHandler.ViewChanged(this);
					scaleDirty = true;

				}
				scaleX = value;
				coreScaleX = value;
				_updateScale ();
				_updateFrame ();
			}
		}

		public override float ScaleY {
			get {
				return coreScaleY;
			}
			set {
				if (scaleY != value) {

					maskDirty = true;
					MPCHandler.ViewChanged(this);
					scaleDirty = true;

				}
				scaleY = value;
				coreScaleY = value;
				_updateScale ();
				_updateFrame ();
			}
		}

		public float Scale
		{
			get {
				return coreScaleX;
			}
			set {
				if (scaleX != value || scaleY != value ) {

					maskDirty = true;
					MPCHandler.ViewChanged(this);
					scaleDirty = true;
				}
				coreScaleX =  value;
				coreScaleY = value;
				
				_animateInit (this);
				_animScaleSet = true;
				_setting_scale = true;
				if (_setting_animation) {
					scaleX = value;
					scaleY = value;
				} else if (ScaleActionState != null && ScaleActionState.IsDone == false) {
					ScaleActionState.ChangeAnim(0, value, value);
				} else {
					scaleX = value;
					scaleY = value;
				}

				_updateScale ();
				_updateFrame ();
				_setting_scale = false;
			}
		}

		public void SetIdentityTransform() {
			this.maskDirty = true;
			this.Scale = 1;
			this.Rotation = 0;        
			this.SkewX = 0;
			this.SkewY = 0;
			MPCHandler.ViewChanged(this);
			this.shearDirty = true;
			this.rotationDirty = true;
			this.scaleDirty = true;
		}

		public void AddChild (CCNode node) {
			
			this.AddChild (node, 0);
			node.Position = new CCPoint ((0.5f - AnchorPoint.X) * Bounds.size.Width, (0.5f - AnchorPoint.Y)* Bounds.size.Height);
			if (node is CCSprite3D) {
				((CCSprite3D)node).Rotation3DX = rotate3DangleX;
				((CCSprite3D)node).Rotation3DY = rotate3DangleY;
				((CCSprite3D)node).AnchorPoint3D = AnchorPoint;
			}
		}

		public override CCPoint AnchorPoint { 
			get {
				return base.AnchorPoint;
			}
			set {
				maskDirty = true;
				base.AnchorPoint = value;
				Center = Center;

				if (this.Children != null) {
					foreach (var c in this.Children) {
						if (c is DHView) {
							if (!(c is DHImageView) && !(c is RoomView)) {
								c.AnchorPoint = c.AnchorPoint;
							}
						} else {
							if (c == Sprite) {
								c.Position = new CCPoint ((0.5f - value.X) * Bounds.size.Width, (0.5f - value.Y)* Bounds.size.Height);
							}
						}
					}
				}
			}
		}

		public void CancelMoveAnim () {
			this.StopAction (this._positionActionState);
			this.StopAction (this.PositionActionState);
			this.PositionActionState = null;
			this._positionActionState = null;
			this._animPositionSet = false;
			
		}

		public void CancelScaleAnim () {
			this.StopAction (this._scaleActionState);
			this.StopAction (this.ScaleActionState);
			this.ScaleActionState = null;
			this._scaleActionState = null;
			this._animScaleSet = false;

		}

		public void CancelRotateAnim () {
			this.StopAction (this._rotationActionState);
			this._rotationActionState = null;
			this._animRotationSet = false;

		}


		public virtual void AddSubview (DHView v) {
			if (v == this || v == null) return;
			maskDirty = true;
			v.maskDirty = true;
			if (v.superview != null) {
				v.superview.maskDirty = true;
			}
			v._removeFromsuperview ();
			v.RemoveFromParent (false);

			AddChild (v);

			subviews.Add (v);
			v.Center = v.Center;
			v.Hidden= v.Hidden;
			v.UpdateZOrder ();
			MPCHandler.ViewAdded (v, this);
		}

		public void UpdateZOrder () {
			Layer.ZPosition -= 1;
			Layer.ZPosition += 1;
			
		}
		void _removeFromsuperview () {
			var v = this.superview;
			if (v != null) {
				v.subviews.Remove (this);
			}
		}

		public virtual void RemoveFromSuperview () {
            maskDirty = true;
			if (superview != null) {
				superview.maskDirty = true;
			}
			this.RemoveTouches ();
			this._clearAlphaAction ();
			this._clearPositionAction ();
			this._clearRotation3DAction ();
			this._clearRotationAction ();
			this._clearScaleAction ();
			this._removeFromsuperview ();
			base.RemoveFromParent (true);
		}


		public CCRawList<DHView> AllSubviews { 
			get {
				return AllSubViews;
			}
		}

		public CCRawList<DHView> AllSubViews { 
			get {
				var all = new CCRawList<DHView> (false);
				all.Add (this);
				foreach (var v in subviews) {
					all.AddRange (v.AllSubViews);
				}
				return all;
			}
		}

		public bool NeverSent { get; internal set; }
		public CCPoint LastAnchor { get; internal set; }
		public virtual void TouchesBegan (NSSet touches) {

		}

		public virtual void TouchesMoved (NSSet touches) {

		}

		public virtual void TouchesEnded (NSSet touches) {

		}

		public void BringSubviewToFront (DHView view) {
			view._moveToSubviewIndex (view.superview.subviews.Count - 1);
		}

		public void SendSubviewToBack (DHView view) {
			view._moveToSubviewIndex (0);
		}

		public void InsertSubviewAtIndex (DHView v, int index) {
			this.AddSubview (v);
			v._moveToSubviewIndex (index);
		}

		void _moveToSubviewIndex (int index) {
			var v = this.superview;
			if (v == null) return;
			v.subviews.Remove (this);
			v.subviews.Insert (index, this);
			UpdateZOrder ();

		}

		public void SetNeedsLayout () {
			needsLayout = true;
		}

		public void Update (float dt) {
			if (needsLayout) {
				LayoutSubviews ();
			}
			needsLayout = false;
			if (needsDraw) {
				AnchorPoint = AnchorPoint;
				if (Alpha > 0.0f && DrawsThisFrame++ < MaxDraws) {
					DrawRect (CGRect.Make (0, 0, 10, 10));
				} else {
					return;
				}
			}
			needsDraw = false;
		}

		public void SetNeedsDisplay () {
			needsDraw = true;
		}

		public virtual void LayoutSubviews () {
			
		}

		public virtual void DrawRect (CGRect rect) {
			
		}


		public CCPoint ConvertPointFromParentView (CCPoint p)
		{
			 
			p = new CCPoint(p.X - superview.bounds.size.Width * superview.AnchorPoint.X, p.Y - superview.bounds.size.Height * superview.AnchorPoint.Y);

			var t = this.AffineLocalTransform;
			t = t.Inverse;
			p = t.Transform (p);

			p = new CCPoint(p.X + Bounds.size.Width * AnchorPoint.X, p.Y + Bounds.size.Height * AnchorPoint.Y);

			return p;
		}

			
		public CCPoint ConvertPointToParentView (CCPoint p)
		{
			p = new CCPoint(p.X - Bounds.size.Width * AnchorPoint.X, p.Y - Bounds.size.Height * AnchorPoint.Y);
			p = this.AffineLocalTransform.Transform (p);
			p = new CCPoint(p.X + superview.bounds.size.Width * superview.AnchorPoint.X, p.Y + superview.bounds.size.Height * superview.AnchorPoint.Y);
			return p;
		}

		public CCPoint ConvertPointFromView (CCPoint p, DHView v) {
			if (v == null) return new CCPoint(0, 0);
			return v.ConvertPointToView (p, this);
		}

		public CCPoint ConvertPointToView (CCPoint p, DHView v)
		{
			if(v == this || v == null) return p;

			float scaleX1 = v.ScaleX;
			float scaleY1 = v.ScaleY;

			if (v.Rotate3DangleX != 0) {
				v.ScaleX *= (float) (System.Math.Cos (v.Rotate3DangleX / 180.0 * System.Math.PI));
			}
			if (v.Rotate3DangleY != 0) {
				v.ScaleY *= (float) (System.Math.Cos (v.Rotate3DangleY / 180.0 * System.Math.PI));
			}
			var av = new CCRawList<DHView> (false);
			av.Add (v);
			var s2 = v.superview;
			while (s2!= null)
			{
				av.Add (s2);
				s2 = s2.superview;
			}

			DHView s = null;
			var s1 = this;
			while(s1 != null && s1.superview != null)
			{
				p = s1.ConvertPointToParentView (p);
				s1 = s1.superview;
				if (av.Contains (s1)) {
					s = s1;
					s1 = null;
				}
			}
			av.Reverse ();
			bool start = false;
			for (int i = 0; i < av.Count; i++) {
				var u = av [i];
				
				if (start) {
					p = u.ConvertPointFromParentView (p);
				}
				if (u == s) {
					start = true;
				}
			}


			if (v.Rotate3DangleX != 0) {
				v.ScaleX = scaleX1;
			}
			if (v.Rotate3DangleY != 0) {
				v.ScaleY = scaleY1;
			}
			return p;
		}


		public CGRect ConvertRectToView (CGRect r, DHView v) { 

			if (this == v) return r;
			CCPoint p = new CCPoint (CGRect.GetMinX (r), CGRect.GetMinY (r));
			CCPoint q = new CCPoint (CGRect.GetMaxX (r), CGRect.GetMaxY (r));
			p = this.ConvertPointToView (p, v);
			q = this.ConvertPointToView (q, v);

			return CGRect.Make (p.X, p.Y, q.X - p.X, q.Y - p.Y);
		}

		public CGRect ConvertRectFromView (CGRect r, DHView v) {
			return v.ConvertRectToView (r, this);
		}

		static List<Tuple<CCTouch, DHView>> _dhviewGLtouches;
		public static bool RegisterTouchView(CCTouch touch, DHView view) {
			if (_dhviewGLtouches == null) {
				_dhviewGLtouches = new List<Tuple<CCTouch, DHView>>(10);
			}
			foreach (var t in _dhviewGLtouches) {
				if (t.Item1 == touch) return false;
				if (t.Item2 == view) return false;
			}
			
			_dhviewGLtouches.Add (new Tuple<CCTouch, DHView>(touch, view));
			return true;
		}

		public void CancelTouches() {
			if (_dhviewGLtouches == null) return;
			Tuple<CCTouch, DHView> t1 = null;
			foreach (var t in _dhviewGLtouches) {
				if (t.Item2 == this) t1 = t;
			}
			if (t1 != null) {
				_dhviewGLtouches.Remove (t1);
			}
		}

		public static FakeTouch GetFakeTouch (CCTouch touch, UITouchPhase phase)
		{
			if (_dhviewGLtouches == null) {
				return null;
			}
			foreach (var t in _dhviewGLtouches) {
				if (t.Item1 == touch) {
					DHView view = t.Item2;
					var result = new FakeTouch ();
					result.View = view;
					result.Phase = phase;
					result.RealTouch = touch;
					result.Location = touch.Location;
					result.PreviousLocation = touch.PreviousLocation;
					return result;
				}
			}
			return null;
		}

		public void RemoveTouches () {
			if (_dhviewGLtouches == null) {
				return;
			}
			_dhviewGLtouches.RemoveAll (a => a != null && a.Item2 == this);
		}

		public static void TouchEnded(CCTouch touch) {
			if (_dhviewGLtouches == null) {
				return;
			}
			_dhviewGLtouches.RemoveAll (a => a != null && a.Item1 == touch);
		}


		static bool _animateInit (DHView view) {
			if (animStack.Count == 0) return false;
			var top = animStack.Peek ();
			var _animatingViews = top._animatingViews;
			if (_animatingViews == null) return false;
			if (_animatingViews.Contains (view)) return true;
			_animatingViews.Add (view);
			view._animScaleSet = false;
            view._animPositionSet = false;
			view._animRotationSet = false;
			view._animAlphaSet = false;
            view._anim3DRotateSet = false;

			view._animStartPosition = view.Position;
			view._animStartAlpha = view.Alpha;
			view._animStartRotation = view.rotation;
            view._animStartScaleX = view.scaleX;
            view._animStartScaleY = view.scaleY;
            view._animStart3DRotateX = view.Rotate3DangleX;
			view._animStart3DRotateY = view.Rotate3DangleY;
			
			return true;
		}

		static void _fireCompletionFunc (object sender, Action<bool> completion){
			completion.Invoke (true);

		}

		static void _fireCompletionFunc (Action<bool> completion){
			completion.Invoke (true);
		}

		static void _delayAnim (ArrayList args) {
			Animate (Convert.ToDouble (args [0]), 0, (UIViewAnimationOption) Convert.ToUInt32 (args [0]), (Action)args [2], args.Count == 3 ? null : (Action<bool>)args[3]);
		}

		static CCFiniteTimeAction _createEaseAction (CCFiniteTimeAction action, UIViewAnimationOption options, CCFiniteTimeAction reverse) {
			CCFiniteTimeAction start = action;
			var oldOptions = options;
			var curveOptions = options & UIViewAnimationOption.CurveLinear;

			if (curveOptions == UIViewAnimationOption.CurveLinear) {
				start = action;
			} else if (curveOptions == UIViewAnimationOption.CurveEaseOut) {
				start = new CCEaseOut (action, 2);
			} else if (curveOptions == UIViewAnimationOption.CurveEaseInOut) {
				start = new CCEaseSineInOut (action);
			} else {
				start = new CCEaseIn (action, 2);
			}
			options = oldOptions;
            if ((options & UIViewAnimationOption.Autoreverse) > 0)
            {
                var autoCurveOptions = options & UIViewAnimationOption.CurveLinear;
                CCFiniteTimeAction back;

                if (autoCurveOptions == UIViewAnimationOption.CurveLinear)
                    back = reverse;
                else if (autoCurveOptions == UIViewAnimationOption.CurveEaseOut)
                    back = new CCEaseIn(reverse, 2);
                else if (autoCurveOptions == UIViewAnimationOption.CurveEaseInOut)
                    back = new CCEaseInOut(reverse, 2);
                else
                    back = new CCEaseOut(reverse, 2);

                start = new CCSequence(start, back);

            }
            if ((options & UIViewAnimationOption.Repeat) > 0) {
				if ((options & UIViewAnimationOption.Autoreverse) == 0) {
					reverse.Duration = 0.01f;
					start = new CCSequence (start, reverse);
				}
				if (DHView.animStack.Peek()._animrepeatcount == 0) {
					start = new CCRepeatForever (start);
				} else {
					start = new CCRepeat (start, animStack.Peek()._animrepeatcount);
				}
			}
			return start;
		}

		public static void SetAnimationRepeatCount (uint count) {
			DHView.animStack.Peek()._animrepeatcount = count;
		}
		public static void Animate (double duration, Action animations) {
			Animate (duration, 0.0,  UIViewAnimationOption.CurveEaseInOut, animations, null);
		}
		public static void Animate (double duration, Action animations, Action<bool> completion) {
			Animate (duration, 0, UIViewAnimationOption.CurveEaseInOut, animations, completion);
		}

        public static void Animate(double duration, double delay, UIViewAnimationOption options, Action animations, Action<bool> completion = null)
        {

            if (delay > 0)
            {

                var delayedAnimation = new DelayedAnimation((float)duration, options, animations, completion);
                Application.Scheduler.Schedule(new Action<float>(delayedAnimation.Update), delayedAnimation, 0.0f, 0, (float)delay, false);

				return;
			}
			var anim = new AnimationStack ();
			animStack.Push (anim);
			_setting_animation = true;
			MPCHandler.StartAnimBlock();
			animations ();
			MPCHandler.EndAnimBlock (duration, delay, options);
			var repeatCount = anim._animrepeatcount;

			if (completion != null) {
				if ((options & UIViewAnimationOption.Repeat) == 0 || repeatCount > 0) {
					var totalTime = (float)(duration + delay);
					if (repeatCount > 0) {
						totalTime = (float)(duration * repeatCount + delay);
					}
					var delayedAnimation = new DelayedAnimation(0, UIViewAnimationOption.CurveEaseInOut, null, completion);
                    Application.Scheduler.Schedule(new Action<float>(delayedAnimation.Update), delayedAnimation, 0.0f, 0, (float)(totalTime + 0.05), false);
				}

            }

			foreach (var l in new List<DHView>(anim._animatingViews)) {

				if (l._animPositionSet) {
					bool ok = false;
					if (l._positionActionState != null && l._positionActionState.IsDone == false) {
						if (l._animEndPosition == l.PositionActionState.EndPosition()) {
							ok = true;
						} else {

							l.StopAction (l._positionActionState);
						}
						l._animStartPosition = l.PositionActionState.EndPosition();
					}


					if (!ok) {
						l.Position = l._animStartPosition;
						var end = new DHMoveTo ((float)duration, l._animEndPosition);
						CCFiniteTimeAction reverse = new DHMoveTo ((float)duration, l._animStartPosition);
						CCFiniteTimeAction action = _createEaseAction (end, options, reverse);
                        l._positionActionState = l.RunAction (action);

                    }
				}
				if (l._animScaleSet) {
                    l._animEndScaleX = l.ScaleX;
                    l._animEndScaleY = l.ScaleY;
					if (l._scaleActionState != null && l._scaleActionState.IsDone == false) {
						l.StopAction (l._scaleActionState);
                    }
                    l.ScaleX = l._animStartScaleX;
                    l.ScaleY = l._animStartScaleY;
                    var end = new DHScaleTo((float)duration, l._animEndScaleX, l._animEndScaleY);
                    CCFiniteTimeAction reverse = new DHScaleTo((float)duration, l._animStartScaleX, l._animStartScaleY);
					l._scaleAction = _createEaseAction (end, options, reverse);
                    l._scaleActionState = l.RunAction (l._scaleAction);
                    
                    
				}
				if (l._animRotationSet) {
					if (l._rotationActionState != null && l._rotationActionState.IsDone == false) {
						l.StopAction (l._rotationActionState);
					}
					l._animEndRotation = l.rotation;
					l.Rotation = l._animStartRotation;
					l.rotation = l._animEndRotation;
					var end = new CCRotateTo ((float)duration, - l._animEndRotation);
					CCFiniteTimeAction reverse = new CCRotateTo ((float)duration, - l._animStartRotation);
					l._rotationAction = _createEaseAction (end, options, reverse);
                    l._rotationActionState = l.RunAction (l._rotationAction);
                    
                }
				if (l._anim3DRotateSet) {
					if (l._rotation3DActionState != null && l._rotation3DActionState.IsDone == false) {
						l.StopAction (l._rotation3DActionState);
					}
					l._animEnd3DRotateX = l.Rotate3DangleX;
					l._animEnd3DRotateY = l.Rotate3DangleY;
					var end = new DH3DRotateTo ((float)duration, l._animEnd3DRotateX, l._animEnd3DRotateY);
					CCFiniteTimeAction reverse = new DH3DRotateTo ((float)duration, l._animStart3DRotateX, l._animStart3DRotateY);
					l._rotation3DAction = _createEaseAction (end, options, reverse);
					l._rotation3DActionState = l.RunAction (l._rotation3DAction);
					
				}

				if (l._animAlphaSet) {
					bool ok = false;
					if (l._alphaActionState == null || l._alphaActionState.IsDone) {
						if (l.Alpha == l._animStartAlpha) {
							ok = true;
						}
					}
					if (!ok) {
						l.StopAction (l._alphaActionState);
						l._animEndAlpha = l.Alpha;
						l.SetAlphaDirect (l._animStartAlpha);
 
                        var end = new DHFadeTo ((float)duration, l._animEndAlpha);
						CCFiniteTimeAction reverse = new DHFadeTo ((float)duration, l._animStartAlpha);
						l._alphaAction = _createEaseAction (end, options, reverse);
                        l._alphaActionState = l.RunAction (l._alphaAction);

                    }

                }

				
			}

			animStack.Pop ();
			_setting_animation = animStack.Count > 0;

		}

		void _clearScaleAction () {
			this._scaleActionState = null;
		}

		void _clearRotation3DAction () {
			this._rotation3DAction = null;
		}
		void _clearRotationAction () {
			this._rotationAction = null;
		}


		void _clearPositionAction () {
			this._positionActionState = null;
		}


		void _clearAlphaAction () {
			this._alphaAction = null;
		}

		void AliasRenderCommand()
		{
			if (Sprite != null && Sprite.Texture != null) {
				
				Sprite.IsAntialiased = ! this.Layer.Alias;
			}
		}

		public void Tick (float dt) {
			this.Update (dt);

			if (this._scaleActionState != null && _scaleActionState.IsDone == true) {
				this._clearScaleAction ();
			}
			


			if (ClipsToBounds == false && Layer.Mask == null && jj != null) {
				foreach (var child in this.Children) {
					child.Visible = child != maskedView;
					if (child is DHView && ((DHView) child).Hidden == true) {
						child.Visible = false;
					}
				}
				this.RemoveChild(maskedView, true);
				
				jj.Texture.Dispose ();
				rt2.Texture.Dispose ();
				jj = null;
				rt2 = null;
				renderedView.Texture.Dispose ();
				renderedView = null;
				
			}
			if (Layer.Mask == null && ClipsToBounds == false) {
				return;
			}


			if (tickRunning) {
				return;
			}
			if (Animator.SharedAnimator.Paused) {
				return;
			}
			tickRunning = true;

			_maskVisit = true;

			if (jj == null) {
				rt2 = new CCRenderTexture (bounds.size, Bounds.size, CCSurfaceFormat.Color, CCDepthFormat.None);
				if (ClipsToBounds == false) {
					jj = new CCRenderTexture (bounds.size, Bounds.size, CCSurfaceFormat.Color, CCDepthFormat.None);
					rtSprite = jj.Sprite;
					jj.Sprite.IsAntialiased = true;

				}
				renderedView = new CCSprite ();

				maskedView = new CCSprite ();
				maskedView.IsOpacityCascaded = true;
				this.AddChild (maskedView);
				if (Sprite != null) {
					maskedView.ZOrder = Sprite.ZOrder - 10;
				}
				
				if (ClipsToBounds == false) {
					maskSprite.BlendFunc = CCBlendFunc.Opaque;
				}
				maskedView.BlendFunc = new CCBlendFunc (CCOGLES.GL_ONE, CCOGLES.GL_ZERO);
				maskedView.Position = new CCPoint (-bounds.size.Width * this.AnchorPoint.X, -bounds.size.Height * this.AnchorPoint.Y);
			}
		
			bool allClean = true;
			foreach (var av in this.AllSubViews) {
				if (av.maskDirty) {
					allClean = false;
					av.maskDirty = false;
				}
			}
			if (allClean) {
				tickRunning = false;
				_maskVisit = false;
				return;
			}


			
			foreach (var child in this.Children) {
				child.Visible = child != maskedView;
				if (child is DHView && ((DHView)child).Hidden == true) {
					child.Visible = false;
				}
			}

			this.IsOpacityCascaded = false;
			this.Position = new CCPoint(Bounds.size.Width * AnchorPoint.X + 0.5f, Bounds.size.Height * AnchorPoint.Y + 0.5f);
			rt2.BeginWithClear (0,0,0,0);
			this.Visit ();
			rt2.End (); //render pretexture
			rt2.ForceRender ();
			renderedView.Texture = rt2.Texture;
		    
			this.Center = Center;

			var blend = renderedView.BlendFunc;
			if (ClipsToBounds == false) {
				jj.Begin ();
				maskSprite.Visit (); // mask
				renderedView.BlendFunc = new CCBlendFunc (CCOGLES.GL_DST_ALPHA, CCOGLES.GL_ZERO);
				renderedView.Visit ();
				renderedView.BlendFunc = blend;
				jj.End ();
				jj.ForceRender ();
			} else {
				jj = rt2;
				jj.Sprite.Texture.IsAntialiased = true;
			} 

			maskedView.Texture = jj.Texture;
			foreach (var child in this.Children) {
				child.Visible = child == maskedView;
			}
			this.IsOpacityCascaded = true;
			tickRunning = false;
			_maskVisit = false;

			return;
			
		}


		protected override void VisitRenderer (ref CCAffineTransform worldTransform)
		{
			if (Sprite != null && Sprite.Texture!= null) {
				Sprite.Texture.IsAntialiased = ! this.Layer.Alias;

			}

			if (Layer.Mask != null && _maskVisit == false) {
				foreach (var child in this.Children) {
					child.Visible = child == maskedView;
				}
				if (Sprite != null) {
					Sprite.Visible = ! Hidden;
				}
			}
			
		}

		public void MaskSet () {
			jj = null;
			if (maskedView != null) {
				this.RemoveChild (maskedView, true);

			}

			maskSprite = Layer.Mask.sprite;
			maskSprite.Position = new CCPoint (Bounds.size.Width / 2, Bounds.size.Height / 2);
			if (Layer.Mask.HiRes == true) {
				maskSprite.Scale = 0.5f;

			}
			
		}

		public virtual DHView HitTest (CCPoint point) {
			if (UserInteractionEnabled == false || Hidden == true || Alpha == 0) {
				return null;
			}
			int c = subviews.Count;
			for (; c> 0; c--) {
				var v = subviews [c - 1].HitTest (ConvertPointToView (point, subviews [c - 1]));
				if (v != null)
					return v;

			}
			if (CGRect.ContainsPoint (Bounds, point)) {
				return this;
			}
			return null;
		}

		internal void UpdateWithDictionary (NSDictionary dict) {
			if (dict.ContainsKey ("ax")) { //set anchorpoint
				CCPoint ap = new CCPoint (dict["ax"].FloatValue(), dict["ay"].FloatValue());

				Layer.AnchorPoint = ap;
			}

			if (MPCHandler.Singleton ().IsRoomClient && this is ObjectView
				&& ((ObjectView)this).MPClocalDrag == true && ((ObjectView)this).MPCisLocalTouch == true)
			{
			} else {
				if (dict.ContainsKey ("c")) {
					CCPoint center;

					try {
						center = new CCPoint ((dict ["c"] as NSArray) [0].FloatValue (), (dict ["c"] as NSArray) [1].FloatValue ());


					} catch {
						center = new CCPoint (0, 0);
					}
					Center = center;
				}
			}

			if (dict.ContainsKey ("a")) {
				Alpha = dict["a"].FloatValue();
			}

			if (dict.ContainsKey ("h")) {
				Hidden = dict["h"].BoolValue();
			}

			if (dict.ContainsKey ("r")) {
				Rotation = dict["r"].FloatValue();
			}
			if (dict.ContainsKey ("sx")) {
				
				ScaleX = dict["sx"].FloatValue ();
				ScaleY = dict["sy"].FloatValue ();
			}
			if (dict.ContainsKey ("shx")) {
				shearX = dict["shx"].FloatValue ();
				shearY = dict["shy"].FloatValue ();
			}
			if (dict.ContainsKey ("z")) {
				Layer.ZPosition = (int) dict["z"].FloatValue();
			}
			if (dict.ContainsKey ("uie")) {
				UserInteractionEnabled = dict["uie"].BoolValue();
			}
			if (dict.ContainsKey ("3d")) { //3d values


				var dict2 = (NSArray)dict["3d"] ;
				Rotate3DangleX = dict2[0].FloatValue ();
				Rotate3DangleY = dict2[1].FloatValue ();
			}
			if (dict.ContainsKey("tr") && this is ObjectView)
			{
				var o = this as ObjectView;
				o.DoCocosDoorTransform();
			}

			if (dict.ContainsKey ("bo")) { //set bounds 
				var a = dict["bo"] as NSArray;
				var b = new CGRect(a[0].FloatValue(),a[1].FloatValue(),a[2].FloatValue(),a[3].FloatValue());
				if (CGRect.Equals (b, Bounds) == false) {
					Bounds = b;
				}

			}

		}

		public static implicit operator  WeakReference<DHView>(DHView v)
		{
			return new WeakReference<DHView>(v);
		}

		public static implicit operator DHView(WeakReference<DHView> v)
		{
			DHView view = null;
			var x = v.TryGetTarget(out view);
			return view;
		}
	}
}
