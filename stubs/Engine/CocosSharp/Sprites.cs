// Stand-in for CocosSharp (the game's fork): sprites (CCSprite, the fork's CCSprite3D), labels, draw nodes and
// render textures. There is no GPU: visiting the running scene records what each node draws (the device reads
// it as the screen), and drawing inside a render texture's Begin/End writes into its plain RGBA pixel array
// (draw node shapes are rasterized; sprites are copied from textures that hold pixels).
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;

namespace CocosSharp
{
	public class CCSprite : CCNode
	{
		CCTexture2D texture;
		internal CCRect TextureRectInPixels;

		// The fork's blank sprite keeps the node's anchor, its lower left: the game's views place the sprite they
		// composite themselves into (a texture given later) by its corner. A sprite made from an image is anchored
		// in its middle.
		public CCSprite()
		{
		}

		public CCSprite(CCSpriteFrame spriteFrame) : this((CCTexture2D)null)
		{
			SpriteFrame = spriteFrame;
		}

		public CCSprite(CCTexture2D texture = null, CCRect? texRectInPixels = null, bool rotated = false)
		{
			anchorPoint = new CCPoint(0.5f, 0.5f);
			InitWithTexture(texture, texRectInPixels);
		}

		// An image from the content folders, else a frame of that name from the sprite frame cache.
		public CCSprite(string fileName) : this((CCTexture2D)null)
		{
			CCTexture2D tex = CCTextureCache.SharedTextureCache.AddImage(fileName);
			CCSpriteFrame frame;
			if (tex.PixelsWide == 0 && (frame = CCSpriteFrameCache.SharedSpriteFrameCache[fileName]) != null)
				SpriteFrame = frame;
			else
				InitWithTexture(tex, null);
		}

		void InitWithTexture(CCTexture2D tex, CCRect? rect)
		{
			texture = tex;
			if (tex == null)
				return;
			TextureRectInPixels = rect ?? new CCRect(0, 0, tex.PixelsWide, tex.PixelsHigh);
			ContentSize = TextureRectInPixels.Size;
		}

		public CCBlendFunc BlendFunc { get; set; } = CCBlendFunc.NonPremultiplied;
		public bool FlipY { get; set; }

		public bool IsAntialiased
		{
			get { return texture?.IsAntialiased ?? true; }
			set
			{
				if (texture != null)
					texture.IsAntialiased = value;
			}
		}

		public CCTexture2D Texture
		{
			get { return texture; }
			set
			{
				texture = value;
				if (value == null)
					return;
				TextureRectInPixels = new CCRect(0, 0, value.PixelsWide, value.PixelsHigh);
				if (ContentSize.Equals(CCSize.Zero))
					ContentSize = TextureRectInPixels.Size;
			}
		}

		public CCSpriteFrame SpriteFrame
		{
			get { return new CCSpriteFrame(texture, TextureRectInPixels); }
			set
			{
				texture = value.Texture;
				TextureRectInPixels = value.TextureRectInPixels;
				ContentSize = TextureRectInPixels.Size;
			}
		}

		protected override void VisitRenderer(ref CCAffineTransform worldTransform)
		{
			if (texture != null)
				CCDrawing.DrawSprite(this, ref worldTransform);
		}
	}

	// The fork's sprite that turns in 3D: a turn about X narrows it, a turn about Y shortens it,
	// around AnchorPoint3D (the owning view's anchor).
	public class CCSprite3D : CCSprite
	{
		float rotation3DX, rotation3DY;
		CCPoint anchorPoint3D = new CCPoint(0.5f, 0.5f);

		public CCSprite3D()
		{
		}

		public CCSprite3D(CCTexture2D texture = null, CCRect? texRectInPixels = null, bool rotated = false)
			: base(texture, texRectInPixels, rotated)
		{
		}

		public CCSprite3D(string fileName) : base(fileName)
		{
		}

		public float Rotation3DX
		{
			get { return rotation3DX; }
			set { rotation3DX = value; transformIsDirty = true; }
		}

		public float Rotation3DY
		{
			get { return rotation3DY; }
			set { rotation3DY = value; transformIsDirty = true; }
		}

		public CCPoint AnchorPoint3D
		{
			get { return anchorPoint3D; }
			set { anchorPoint3D = value; transformIsDirty = true; }
		}

		public override void UpdateTransform()
		{
			base.UpdateTransform();
			if (rotation3DX == 0 && rotation3DY == 0)
				return;
			float cx = (float)Math.Cos(rotation3DX * Math.PI / 180), cy = (float)Math.Cos(rotation3DY * Math.PI / 180);
			float px = ContentSize.Width * anchorPoint3D.X, py = ContentSize.Height * anchorPoint3D.Y;
			var turn = new CCAffineTransform(cx, 0, 0, cy, px - px * cx, py - py * cy);
			CCAffineTransform.Concat(ref turn, ref affineLocalTransform, out affineLocalTransform);
		}
	}

	public class CCLabelFormat
	{
		public static CCLabelFormat SystemFont { get; } = new CCLabelFormat();
	}

	public class CCLabelAtlas : CCNode
	{
	}

	// Text with a plain measure: half the font size per character, 1.2 times it per line.
	public class CCLabel : CCNode
	{
		string text;
		CCSize dimensions;
		float fontSize;

		public CCLabel(string str, string fntFile, CCSize dimensions, CCLabelFormat labelFormat)
		{
			text = str ?? "";
			this.dimensions = dimensions;
			AnchorPoint = new CCPoint(0.5f, 0.5f);
		}

		public CCLabel(string str, string fntFile, float size, CCTextAlignment alignment)
		{
			text = str ?? "";
			fontSize = size;
			HorizontalAlignment = alignment;
			AnchorPoint = new CCPoint(0.5f, 0.5f);
		}

		public virtual string Text
		{
			get { return text; }
			set { text = value ?? ""; transformIsDirty = true; }
		}

		public float SystemFontSize
		{
			get { return fontSize; }
			set { fontSize = value; transformIsDirty = true; }
		}

		public CCTextAlignment HorizontalAlignment { get; set; }

		public override CCSize ContentSize
		{
			get
			{
				if (dimensions.Width > 0 && dimensions.Height > 0)
					return dimensions;
				string[] lines = text.Split('\n');
				int longest = 0;
				foreach (string line in lines)
					longest = Math.Max(longest, line.Length);
				return new CCSize(longest * fontSize * 0.5f, lines.Length * fontSize * 1.2f);
			}
			set
			{
				dimensions = value;
				transformIsDirty = true;
			}
		}

		protected override void VisitRenderer(ref CCAffineTransform worldTransform)
		{
			CCDrawing.DrawNode(this, ref worldTransform, null, text);
		}
	}

	public class CCDrawNode : CCNode
	{
		internal struct Shape
		{
			internal CCPoint[] Points;     // a segment's two ends, or a polygon
			internal float Radius;         // segment half width, or polygon border width
			internal bool Segment, RoundCap, Closed;
			internal CCColor4F Fill, Border;
		}

		internal readonly List<Shape> Shapes = new List<Shape>();

		public CCBlendFunc BlendFunc { get; set; } = CCBlendFunc.NonPremultiplied;

		public void Clear()
		{
			Shapes.Clear();
		}

		public void DrawLine(CCPoint from, CCPoint to, float lineWidth, CCColor4B color, CCLineCap lineCap = CCLineCap.Butt)
		{
			AddSegment(from, to, lineWidth / 2, new CCColor4F(color.R / 255f, color.G / 255f, color.B / 255f, color.A / 255f), lineCap);
		}

		public void DrawSegment(CCPoint from, CCPoint to, float radius, CCColor4F color, CCLineCap lineCap = CCLineCap.Round)
		{
			AddSegment(from, to, radius, color, lineCap);
		}

		void AddSegment(CCPoint from, CCPoint to, float radius, CCColor4F color, CCLineCap cap)
		{
			Shapes.Add(new Shape { Points = new[] { from, to }, Radius = radius, Segment = true, RoundCap = cap == CCLineCap.Round, Fill = color });
		}

		public void DrawRect(CCRect rect, CCColor4B fillColor)
		{
			var c = new CCColor4F(fillColor.R / 255f, fillColor.G / 255f, fillColor.B / 255f, fillColor.A / 255f);
			var verts = new[] { new CCPoint(rect.MinX, rect.MinY), new CCPoint(rect.MaxX, rect.MinY), new CCPoint(rect.MaxX, rect.MaxY), new CCPoint(rect.MinX, rect.MaxY) };
			DrawPolygon(verts, 4, c, 0, c, true);
		}

		public void DrawPolygon(CCPoint[] verts, int count, CCColor4F fillColor, float borderWidth, CCColor4F borderColor, bool closePolygon = true)
		{
			var points = new CCPoint[count];
			Array.Copy(verts, points, count);
			Shapes.Add(new Shape { Points = points, Radius = borderWidth, Closed = closePolygon, Fill = fillColor, Border = borderColor });
		}

		protected override void VisitRenderer(ref CCAffineTransform worldTransform)
		{
			CCDrawing.DrawShapes(this, ref worldTransform);
		}
	}

	public class CCRenderTexture
	{
		static CCRenderTexture lastFrameBuffer;
		readonly bool isScreen;
		CCRect viewport;

		// The screen's frame buffer: drawing outside any render texture goes there.
		public static CCRenderTexture LastFrameBuffer => lastFrameBuffer;

		public CCRenderTexture(CCSize contentSize, CCSize textureSizeInPixels, CCSurfaceFormat colorFormat = CCSurfaceFormat.Color,
			CCDepthFormat depthFormat = CCDepthFormat.None)
		{
			ContentSize = contentSize;
			Texture = new CCTexture2D(new Texture2D(null, (int)textureSizeInPixels.Width, (int)textureSizeInPixels.Height, false, SurfaceFormat.Color));
			Sprite = new CCSprite(Texture);
			viewport = new CCRect(0, 0, Texture.PixelsWide, Texture.PixelsHigh);
		}

		CCRenderTexture(CCSize screenSizeInPixels) : this(screenSizeInPixels, screenSizeInPixels)
		{
			isScreen = true;
		}

		internal static void CreateScreen(CCSize sizeInPixels)
		{
			lastFrameBuffer = new CCRenderTexture(sizeInPixels);
		}

		internal CCSize ContentSize { get; }
		public CCTexture2D Texture { get; }
		public CCSprite Sprite { get; }
		public CCRect Viewport => viewport;

		public void Begin()
		{
			if (!isScreen)
				CCDrawing.Targets.Push(this);
		}

		public void BeginWithClear(byte r, byte g, byte b, byte a, float depth = 1, int stencil = 0)
		{
			Begin();
			if (isScreen)
				return;
			byte[] px = Texture.XNATexture.Pixels;
			for (int i = 0; i < px.Length; i += 4)
			{
				px[i] = r;
				px[i + 1] = g;
				px[i + 2] = b;
				px[i + 3] = a;
			}
		}

		public void BeginWithViewPort(int x, int y, int width, int height)
		{
			viewport = new CCRect(x, y, width, height);
			Begin();
		}

		public void End()
		{
			if (CCDrawing.Targets.Count > 0 && CCDrawing.Targets.Peek() == this)
				CCDrawing.Targets.Pop();
		}

		// Draws are written into the pixels as they are visited, so nothing is pending.
		public void ForceRender()
		{
		}
	}

	// One thing the screen showed in the last frame (read by the device).
	public class CCDrawnItem
	{
		public CCNode Node { get; internal set; }
		public CCRect ScreenFrame { get; internal set; }   // screen pixels, origin top left
		public string TextureName { get; internal set; }
		public string Text { get; internal set; }
	}

	static class CCDrawing
	{
		internal static readonly Stack<CCRenderTexture> Targets = new Stack<CCRenderTexture>();
		internal static List<CCDrawnItem> Screen;    // set while the window records a frame
		internal static CCWindow ScreenWindow;

		internal static void DrawSprite(CCSprite sprite, ref CCAffineTransform world)
		{
			var tex = sprite.Texture;
			if (Targets.Count == 0)
			{
				DrawNode(sprite, ref world, tex.AssetName ?? tex.ToString(), null);
				return;
			}
			if (tex.XNATexture == null || tex.PixelsWide == 0 || tex.PixelsHigh == 0)
				return;
			var target = Targets.Peek();
			CCAffineTransform toPixels = ToPixels(target, ref world);
			CCAffineTransform fromPixels = toPixels.Inverse;
			CCSize size = sprite.ContentSize;
			if (size.Width <= 0 || size.Height <= 0)
				return;
			CCRect box = toPixels.Transform(new CCRect(0, 0, size.Width, size.Height));
			Texture2D src = tex.XNATexture;
			CCRect r = sprite.TextureRectInPixels;
			float alpha = sprite.DisplayedOpacity / 255f;
			Fill(target, box, (x, y) =>
			{
				CCPoint local = fromPixels.Transform(new CCPoint(x, y));
				if (local.X < 0 || local.Y < 0 || local.X >= size.Width || local.Y >= size.Height)
					return null;
				int u = (int)(r.Origin.X + local.X / size.Width * r.Size.Width);
				float fy = sprite.FlipY ? local.Y / size.Height : (size.Height - local.Y) / size.Height;
				int v = (int)(r.Origin.Y + fy * r.Size.Height);
				if (u < 0 || v < 0 || u >= src.Width || v >= src.Height)
					return null;
				var c = Sample(src, u, v);
				c.A *= alpha;
				return c;
			}, sprite.BlendFunc);
		}

		internal static void DrawShapes(CCDrawNode node, ref CCAffineTransform world)
		{
			if (node.Shapes.Count == 0)
				return;
			if (Targets.Count == 0)
			{
				DrawNode(node, ref world, null, null);
				return;
			}
			var target = Targets.Peek();
			CCAffineTransform toPixels = ToPixels(target, ref world);
			float scale = (float)Math.Sqrt(Math.Abs(toPixels.A * toPixels.D - toPixels.B * toPixels.C));
			foreach (var shape in node.Shapes)
			{
				var pts = Array.ConvertAll(shape.Points, p => toPixels.Transform(p));
				if (shape.Segment)
				{
					float radius = shape.Radius * scale;
					CCPoint a = pts[0], b = pts[1];
					var box = new CCRect(Math.Min(a.X, b.X) - radius, Math.Min(a.Y, b.Y) - radius,
						Math.Abs(a.X - b.X) + 2 * radius, Math.Abs(a.Y - b.Y) + 2 * radius);
					Fill(target, box, (x, y) => SegmentDistance(a, b, x, y, shape.RoundCap) <= radius ? shape.Fill : (CCColor4F?)null, node.BlendFunc);
				}
				else
				{
					float border = shape.Radius * scale;
					float minX = float.MaxValue, minY = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue;
					foreach (var p in pts)
					{
						minX = Math.Min(minX, p.X); minY = Math.Min(minY, p.Y);
						maxX = Math.Max(maxX, p.X); maxY = Math.Max(maxY, p.Y);
					}
					var box = new CCRect(minX - border, minY - border, maxX - minX + 2 * border, maxY - minY + 2 * border);
					Fill(target, box, (x, y) =>
					{
						if (border > 0)
						{
							int n = shape.Closed ? pts.Length : pts.Length - 1;
							for (int i = 0; i < n; i++)
							{
								if (SegmentDistance(pts[i], pts[(i + 1) % pts.Length], x, y, true) <= border)
									return shape.Border;
							}
						}
						return Inside(pts, x, y) ? shape.Fill : (CCColor4F?)null;
					}, node.BlendFunc);
				}
			}
		}

		// Records a node drawn on the screen, with its frame.
		internal static void DrawNode(CCNode node, ref CCAffineTransform world, string textureName, string text)
		{
			if (Targets.Count > 0 || Screen == null)
				return;
			byte opacity = node.DisplayedOpacity;
			if (opacity == 0)
				return;
			CCRect frame = world.Transform(new CCRect(0, 0, node.ContentSize.Width, node.ContentSize.Height));
			Screen.Add(new CCDrawnItem
			{
				Node = node, ScreenFrame = ScreenWindow.WorldToScreen(frame),
				TextureName = textureName, Text = text
			});
		}

		// Node space to the target's pixels (rows from the top).
		static CCAffineTransform ToPixels(CCRenderTexture target, ref CCAffineTransform world)
		{
			float sx = target.ContentSize.Width > 0 ? target.Texture.PixelsWide / target.ContentSize.Width : 1;
			float sy = target.ContentSize.Height > 0 ? target.Texture.PixelsHigh / target.ContentSize.Height : 1;
			var pixels = new CCAffineTransform(sx, 0, 0, -sy, 0, target.Texture.PixelsHigh);
			CCAffineTransform.Concat(ref world, ref pixels, out CCAffineTransform t);
			return t;
		}

		static void Fill(CCRenderTexture target, CCRect box, Func<float, float, CCColor4F?> colorAt, CCBlendFunc blend)
		{
			int w = target.Texture.PixelsWide, h = target.Texture.PixelsHigh;
			byte[] px = target.Texture.XNATexture.Pixels;
			int x0 = Math.Max(0, (int)Math.Floor(box.MinX)), x1 = Math.Min(w - 1, (int)Math.Ceiling(box.MaxX));
			int y0 = Math.Max(0, (int)Math.Floor(box.MinY)), y1 = Math.Min(h - 1, (int)Math.Ceiling(box.MaxY));
			for (int y = y0; y <= y1; y++)
			{
				for (int x = x0; x <= x1; x++)
				{
					CCColor4F? c = colorAt(x + 0.5f, y + 0.5f);
					if (c.HasValue)
						Blend(px, (y * w + x) * 4, c.Value, blend);
				}
			}
		}

		static void Blend(byte[] px, int i, CCColor4F s, CCBlendFunc f)
		{
			float da = px[i + 3] / 255f;
			float[] src = { s.R, s.G, s.B, s.A };
			for (int k = 0; k < 4; k++)
			{
				float d = px[i + k] / 255f;
				float value = src[k] * Factor(f.Source, src[k], s.A, da) + d * Factor(f.Destination, src[k], s.A, da);
				px[i + k] = (byte)Math.Clamp(value * 255f + 0.5f, 0f, 255f);
			}
		}

		static float Factor(int factor, float srcChannel, float srcAlpha, float dstAlpha)
		{
			switch (factor)
			{
				case CCOGLES.GL_ZERO: return 0;
				case CCOGLES.GL_ONE: return 1;
				case CCOGLES.GL_ONE_MINUS_SRC_COLOR: return 1 - srcChannel;
				case CCOGLES.GL_SRC_ALPHA: return srcAlpha;
				case CCOGLES.GL_ONE_MINUS_SRC_ALPHA: return 1 - srcAlpha;
				case CCOGLES.GL_DST_ALPHA: return dstAlpha;
				default: return 1;
			}
		}

		static CCColor4F Sample(Texture2D tex, int u, int v)
		{
			byte[] px = tex.Pixels;
			if (tex.Format == SurfaceFormat.Bgr565)
			{
				int i = (v * tex.Width + u) * 2;
				int value = px[i] | (px[i + 1] << 8);
				return new CCColor4F(((value >> 11) & 31) / 31f, ((value >> 5) & 63) / 63f, (value & 31) / 31f, 1);
			}
			int j = (v * tex.Width + u) * 4;
			return new CCColor4F(px[j] / 255f, px[j + 1] / 255f, px[j + 2] / 255f, px[j + 3] / 255f);
		}

		static float SegmentDistance(CCPoint a, CCPoint b, float x, float y, bool roundCap)
		{
			float dx = b.X - a.X, dy = b.Y - a.Y;
			float len2 = dx * dx + dy * dy;
			float t = len2 > 0 ? ((x - a.X) * dx + (y - a.Y) * dy) / len2 : 0;
			if (!roundCap && (t < 0 || t > 1))
				return float.MaxValue;
			t = Math.Clamp(t, 0, 1);
			float px = a.X + t * dx - x, py = a.Y + t * dy - y;
			return (float)Math.Sqrt(px * px + py * py);
		}

		static bool Inside(CCPoint[] poly, float x, float y)
		{
			bool inside = false;
			for (int i = 0, j = poly.Length - 1; i < poly.Length; j = i++)
			{
				if ((poly[i].Y > y) != (poly[j].Y > y) &&
					x < (poly[j].X - poly[i].X) * (y - poly[i].Y) / (poly[j].Y - poly[i].Y) + poly[i].X)
					inside = !inside;
			}
			return inside;
		}
	}
}
