// Stand-in for CocosSharp (the game's fork): content lookup over the app's Assets folder and search paths,
// textures (sized from the image header of the asset; pixel arrays only where the game makes or fills
// them), the texture and sprite frame caches.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace CocosSharp
{
	public class CCContentManager
	{
		static readonly string[] extensions = { "", ".png", ".jpg", ".jpeg" };

		public static CCContentManager SharedContentManager = new CCContentManager();

		// The app's Assets folder on disk (set by the device); RootDirectory and the search paths are under it.
		public static string AssetsFolder { get; set; }

		readonly Dictionary<string, string> found = new Dictionary<string, string>();

		public string RootDirectory { get; set; } = "";
		public List<string> SearchPaths { get; } = new List<string>();

		// Full path of a content name: tried in the root, then in each search path, as is and with an image extension.
		internal string FindFile(string name)
		{
			if (AssetsFolder == null || string.IsNullOrEmpty(name))
				return null;
			lock (found)
			{
				if (found.TryGetValue(name, out string known))
					return known;
				var dirs = new List<string> { "" };
				dirs.AddRange(SearchPaths);
				foreach (string dir in dirs)
				{
					foreach (string ext in extensions)
					{
						string path = Path.Combine(AssetsFolder, RootDirectory ?? "", dir, name + ext);
						if (File.Exists(path))
						{
							found[name] = path;
							return path;
						}
					}
				}
				return null;
			}
		}

		public void Unload()
		{
			lock (found)
				found.Clear();
		}
	}

	public abstract class CCGraphicsResource : IDisposable
	{
		// No device resources are held.
		public void Dispose()
		{
			GC.SuppressFinalize(this);
		}
	}

	public class CCTexture2D : CCGraphicsResource
	{
		public static bool OptimizeForPremultipliedAlpha = true;

		public CCTexture2D(Texture2D texture) : this(texture, CCSurfaceFormat.Color)
		{
		}

		public CCTexture2D(Texture2D texture, CCSurfaceFormat format, bool premultipliedAlpha = true, bool managed = false)
		{
			XNATexture = texture;
			PixelsWide = texture.Width;
			PixelsHigh = texture.Height;
		}

		// Encoded image bytes: the size comes from the header; the pixels are not decoded.
		public CCTexture2D(byte[] data)
		{
			ImageHeader.TryReadSize(data, out int w, out int h);
			PixelsWide = w;
			PixelsHigh = h;
		}

		public CCTexture2D(int pixelsWide, int pixelsHigh, CCSurfaceFormat pixelFormat = CCSurfaceFormat.Color, bool premultipliedAlpha = true, bool mipMap = false)
			: this(new Texture2D(null, pixelsWide, pixelsHigh, false, SurfaceFormat.Color), pixelFormat)
		{
		}

		// An image asset: sized from its header, no pixel array (XNATexture is null).
		internal CCTexture2D(string assetName, int pixelsWide, int pixelsHigh)
		{
			AssetName = assetName;
			PixelsWide = pixelsWide;
			PixelsHigh = pixelsHigh;
		}

		// The content name the texture was loaded from (null for made textures).
		public string AssetName { get; }

		public Texture2D XNATexture { get; }
		public int PixelsWide { get; }
		public int PixelsHigh { get; }
		public CCSize ContentSizeInPixels => new CCSize(PixelsWide, PixelsHigh);
		public bool IsAntialiased { get; set; } = true;
		public uint BitsPerPixelForFormat => XNATexture?.Format == SurfaceFormat.Bgr565 ? 16u : 32u;

		public override string ToString()
		{
			return AssetName ?? string.Format("texture {0}x{1}", PixelsWide, PixelsHigh);
		}
	}

	public class CCTextureCache
	{
		public static CCTextureCache SharedTextureCache { get; } = new CCTextureCache();

		readonly Dictionary<string, CCTexture2D> textures = new Dictionary<string, CCTexture2D>();

		// A missing image gives a 0x0 texture, as CocosSharp does.
		internal CCTexture2D AddImage(string fileimage)
		{
			lock (textures)
			{
				if (textures.TryGetValue(fileimage, out CCTexture2D known))
					return known;
			}
			string path = CCContentManager.SharedContentManager.FindFile(fileimage);
			if (path == null)
			{
				CCLog.Log("Texture {0} was not found", fileimage);
				return new CCTexture2D(fileimage, 0, 0);
			}
			ImageHeader.TryReadSize(File.ReadAllBytes(path), out int w, out int h);
			var texture = new CCTexture2D(fileimage, w, h);
			lock (textures)
				textures[fileimage] = texture;
			return texture;
		}

		// Loads now and hands the texture over on the next frame.
		public void AddImageAsync(string fileimage, Action<CCTexture2D> action)
		{
			CCTexture2D texture = AddImage(fileimage);
			CCScheduler.Shared.Add(dt => action(texture), new object(), 0, 0, 0, false);
		}

		public void RemoveTexture(CCTexture2D texture)
		{
			lock (textures)
			{
				foreach (var key in textures.Where(kv => kv.Value == texture).Select(kv => kv.Key).ToList())
					textures.Remove(key);
			}
		}
	}

	public class CCSpriteFrame
	{
		internal CCSpriteFrame(CCTexture2D texture, CCRect rectInPixels)
		{
			Texture = texture;
			TextureRectInPixels = rectInPixels;
		}

		public CCTexture2D Texture { get; }
		internal CCRect TextureRectInPixels;
	}

	// Sprite sheets: XML property lists with a "frames" dictionary of "{{x,y},{w,h}}" rectangles.
	public class CCSpriteFrameCache
	{
		public static CCSpriteFrameCache SharedSpriteFrameCache { get; } = new CCSpriteFrameCache();

		readonly Dictionary<string, CCSpriteFrame> frames = new Dictionary<string, CCSpriteFrame>();

		public bool AllowFrameOverwrite { get; set; }

		public CCSpriteFrame this[string name]
		{
			get
			{
				lock (frames)
					return frames.TryGetValue(name, out CCSpriteFrame f) ? f : null;
			}
		}

		public void AddSpriteFrames(string plistFileName)
		{
			AddSpriteFrames(plistFileName, null);
		}

		public void AddSpriteFrames(string plistFileName, CCTexture2D pobTexture)
		{
			string path = CCContentManager.SharedContentManager.FindFile(plistFileName);
			if (path == null)
			{
				CCLog.Log("Sprite sheet {0} was not found", plistFileName);
				return;
			}
			var root = ReadDict(XDocument.Load(path).Root.Element("dict"));
			if (pobTexture == null)
			{
				string textureName = Path.ChangeExtension(plistFileName, ".png");
				if (root.TryGetValue("metadata", out XElement meta))
				{
					var metadata = ReadDict(meta);
					if (metadata.TryGetValue("textureFileName", out XElement file))
						textureName = Path.Combine(Path.GetDirectoryName(plistFileName) ?? "", file.Value);
				}
				pobTexture = CCTextureCache.SharedTextureCache.AddImage(textureName);
			}
			if (!root.TryGetValue("frames", out XElement framesElement))
				return;
			foreach (var entry in ReadDict(framesElement))
			{
				var frame = ReadDict(entry.Value);
				XElement rect = frame.GetValueOrDefault("frame") ?? frame.GetValueOrDefault("textureRect");
				if (rect == null)
					continue;
				float[] n = rect.Value.Split(new[] { '{', '}', ',', ' ' }, StringSplitOptions.RemoveEmptyEntries)
					.Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
				lock (frames)
				{
					if (AllowFrameOverwrite || !frames.ContainsKey(entry.Key))
						frames[entry.Key] = new CCSpriteFrame(pobTexture, new CCRect(n[0], n[1], n[2], n[3]));
				}
			}
		}

		static Dictionary<string, XElement> ReadDict(XElement dict)
		{
			var result = new Dictionary<string, XElement>();
			string key = null;
			foreach (var e in dict.Elements())
			{
				if (e.Name == "key")
					key = e.Value;
				else if (key != null)
					result[key] = e;
			}
			return result;
		}
	}
}
