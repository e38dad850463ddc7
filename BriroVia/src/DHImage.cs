/*
 * Loads images by name as CocosSharp sprites, preferring a "hires-" asset whose size is halved and
 * falling back to the plain name, with misses remembered in HiResNotFound so later loads skip the
 * probe. ImageNamed serves DHImage objects from a static LRU cache keyed by name, with "@2x" in
 * front for hi-res images; names requested with purge false go into a shared pinned set whose
 * textures the cache never disposes. TrimCache evicts the least recently used entries. Sprite
 * sheets can be registered against tiny placeholder textures and loaded for real only when
 * FetchSpriteFrame first meets one of their frames.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using System.IO;
using CocosSharp;
using Android.Graphics;
using Microsoft.Xna.Framework;
using Amib.Threading;

namespace BriroVia
{
    public class DHImage
    {
        private static SmartThreadPool threadpool = null;
        public CCSize Size { get; private set; }
        public bool Lazy { get; private set; }
        public bool Loaded { get; private set; }
        public bool HiRes { get; private set; }
        private HashSet<Action<DHImage>> LoadedCallback = new HashSet<Action<DHImage>>();

        public CCSprite CGImage
        {
            get
            {
                // Each call with a loaded texture wraps that same texture in a new CCSprite3D, so
                // callers get separate nodes sharing one texture; otherwise the hi-res asset is
                // fetched, and a zero width means it is absent, so the plain name is used.
                if (this._cgimage != null && this._cgimage.Texture.PixelsWide > 0)
                {
                    return new CCSprite3D(this._cgimage.Texture);
                }
                
                this._cgimage = DHImage.FetchSprite("hires-" + this.Name);
                if (this._cgimage.ContentSize.Width == 0)
                {
                    this._cgimage = DHImage.FetchSprite(this.Name);
                }
                else
                {
                    this.HiRes = true;
                }
                return this._cgimage;
            }
            private set => _cgimage = value;
        }
        private CCSprite _cgimage;

        public int TextureBytes
        {
            get
            {
                if (this._cgimage == null)
                {
                    return 0;
                }
                // For example, 512×256 at 32 bits per pixel gives 131072 × 32 / 8 = 524288 bytes;
                // with no sprite the result is 0.
                int pixcount = this._cgimage.Texture.PixelsWide * this._cgimage.Texture.PixelsHigh;
                int bytes = (int)(pixcount * this._cgimage.Texture.BitsPerPixelForFormat / 8);
               
                return bytes;
            }
        }

        public static CCTexture2D LoadWebPAsTexture2D(string filePath)
        {
            using (Stream fileStream = Utils.getAsset("Content/webp/" + filePath))
            {
                if (fileStream == null) { return null; }
                // Android decodes the WebP, the bitmap is re-encoded as PNG at quality 100 into
                // memory so Texture2D.FromStream receives PNG data, and the bitmap is recycled
                // once the texture exists.
                global::Android.Graphics.Bitmap bitmap = global::Android.Graphics.BitmapFactory.DecodeStream(fileStream);
                byte[] bitmapData;
                using (var stream = new MemoryStream())
                {
                    bitmap.Compress(Android.Graphics.Bitmap.CompressFormat.Png, 100, stream);
                    bitmapData = stream.ToArray();
                }
                MemoryStream memoryStream = new MemoryStream(bitmapData);
                Texture2D monogame_texture = Texture2D.FromStream(CCApplication.XnaDeviceManager.GraphicsDevice, memoryStream);                
                bitmap.Recycle();
                return new CCTexture2D(monogame_texture, CCSurfaceFormat.Color, false, false);
            }
        }

        public static int CacheMemory
        {
            get
            {
                // Sums TextureBytes over the LRU list only; pinned images never added to the list
                // are not counted.
                return cache.CacheMemory();
            }
        }

        /// <summary>
        /// The most recently used entry sits at the head of the linked list, and map finds a node
        /// by key so hits and moves need no list search.
        /// </summary>
        public class LRUCache
        {
            public LRUCache(int capacity)
            {
                this.capacity = capacity;
                cache = new LinkedList<DHImage>();
                map = new Dictionary<string, LinkedListNode<DHImage>>();
            }

            public int CacheMemory()
            {
                LinkedListNode<DHImage> node = cache.First;
                int sum = 0;
                while (node!=null)
                {
                    sum += node.Value.TextureBytes;
                    node = node.Next;
                }
                return sum;
            }

            public void Add(DHImage item)
            {
                String prefix = item.HiRes ? "@2x" : "";
                // A pinned key is never added, and a known key only moves to the front, so each
                // key appears in the list at most once.
                if ((nopurge.Contains(prefix+item.Name)))
                {
                    return;
                }
                if (map.ContainsKey(prefix+item.Name))
                {
                    MoveToFront(prefix+item.Name);
                    return;
                }

                LinkedListNode<DHImage> node = new LinkedListNode<DHImage>(item);
                cache.AddFirst(node);
                map[prefix+item.Name] = node;
            }

            public bool TryGetValue(string name, out DHImage value)
            {
                if (map.TryGetValue(name, out LinkedListNode<DHImage> node))
                {
                    value = node.Value;
                    MoveToFront(name);
                    return true;
                }
                else
                {
                    value = null;
                    return false;
                }
            }

            public void TrimCache()
            {
                
                // Pinned names do not count against capacity: with capacity 200 and 10 pinned
                // names, trimming starts only above 210 entries.
                while (cache.Count>capacity+nopurge.Count)
                {
                    Utils.Log("Trim Cache :"+cache.Count.ToString());
                    RemoveLeastRecentlyUsed();
                }
            }

            private void MoveToFront(string name)
            {
                LinkedListNode<DHImage> node = this.map[name];
                cache.Remove(node);
                cache.AddFirst(node);
            }

            private void RemoveLeastRecentlyUsed()
            {
                // Both branches drop the tail entry from list and map; only an unpinned entry also
                // has its texture removed from the shared texture cache and disposed.
                LinkedListNode<DHImage> node = cache.Last;
                if (node != null)
                {
                    String prefix = node.Value.HiRes ? "@2x" : "";
                    if (!nopurge.Contains(prefix+node.Value.Name))
                    {
                        //purge memory image                        
                        CCTextureCache.SharedTextureCache.RemoveTexture(node.Value.CGImage.Texture);
                        node.Value.CGImage.Texture.Dispose();
                        
                        map.Remove(prefix+node.Value.Name);
                        cache.RemoveLast();                        
                        
                    }
                    else
                    {
                        map.Remove(prefix+node.Value.Name);
                        cache.RemoveLast();
                    }
                }
                
                // Runs on every call, even when the list was empty.
                CCContentManager.SharedContentManager.Unload();
            }
            private readonly int capacity;
            private readonly LinkedList<DHImage> cache;
            private readonly Dictionary<string, LinkedListNode<DHImage>> map;
            /// <summary>
            /// Static and private, so one pinned set serves every LRUCache instance; keys are only
            /// ever added.
            /// </summary>
            private static HashSet<string> nopurge = new HashSet<string>();

            internal void DontPurge(string name)
            {
                nopurge.Add(name);
            }
        }

        /// <summary>
        /// Add never evicts, so the list can grow past 200 purgeable images until TrimCache is
        /// called.
        /// </summary>
        private static LRUCache cache = new LRUCache(200);

        public static void TrimCache()
        {
            cache.TrimCache();
        }

        private static List<String> SpriteFrames;

        public String Name { get; private set; }

        public static Dictionary<String, bool> HiResNotFound = new Dictionary<string, bool>();
        public void SetLoadedCallback(Action<DHImage> loadcallback)
        {
            // Runs the callback at once when loaded, otherwise queues it for asyncloaded; the
            // queue is a set, so one delegate queued twice runs once.
            if (this.Loaded)
            {
                loadcallback(this);
            }
            else
            {
                this.LoadedCallback.Add(loadcallback);
            }
        }

        private void asyncloaded(CCTexture2D tex)
        {
            // A zero-width texture means the load failed: for a hi-res request the miss is
            // recorded and the plain name is requested with this same method as callback, leaving
            // queued callbacks waiting; a failed plain load stays unloaded with its callbacks
            // kept.
            if (tex.PixelsWide > 0)
            {
                this.CGImage = new CCSprite3D(tex);                
                this.Loaded = true;
                Utils.Log("Loaded " + this.Name + " in background");
            } else if (this.HiRes)
            {
                HiResNotFound[this.Name] = true;
                this.HiRes = false;
                CCTextureCache.SharedTextureCache.AddImageAsync(this.Name, asyncloaded);
            }

            if (this.Loaded)
            {
                // Hi-res pixels are halved, so a 400×300 hires texture gives Size 200×150;
                // callbacks then run once and the queue is cleared.
                if (this.HiRes)
                {
                    this.Size = new CCSize(tex.ContentSizeInPixels.Width / 2, tex.ContentSizeInPixels.Height / 2);
                }
                else
                {
                    this.Size = tex.ContentSizeInPixels;
                }
                foreach (Action<DHImage> callback in this.LoadedCallback)
                {
                    callback(this);
                }
                LoadedCallback.Clear();
            }

        }

        public static DHImage ImageNamed(String name, Boolean lazy = false, bool purge=false, bool forcelores=false)
        {
            // lazy is overwritten here, so every call takes the synchronous load path below.
            lazy = false;
            if (name == null)
            {
                return null;
            }

            DHImage img;
            // Without forcelores only the "@2x" key is looked up, with it only the plain key; a
            // hit with purge false pins that key, and a hit is returned only when loaded,
            // otherwise a new image is built.
            if (!forcelores && cache.TryGetValue("@2x"+name, out img))
            {
                if (!purge)
                {
                    cache.DontPurge("@2x"+name);
                }
                if ((lazy && img.Lazy) || img.Loaded)
                {
                    return img;
                }
            }

            if (forcelores && cache.TryGetValue(name, out img))
            {
                if (!purge)
                {
                    cache.DontPurge(name);
                }
                if ((lazy && img.Lazy) || img.Loaded)
                {
                    return img;
                }
            }


            DHImage dhimg = new DHImage();
            if (lazy)
            {
                dhimg.Loaded = false;
                dhimg.Lazy = true;
                dhimg.Size = DHHouse.imageSize(name);
                dhimg.Name = name;
                bool found = false;
                if (!forcelores)
                {
                    if (!(HiResNotFound.TryGetValue(name, out found) && found))
                    {
                        name = "hires-" + name;
                        dhimg.HiRes = true;
                    }
                }
                CCTextureCache.SharedTextureCache.AddImageAsync(name, dhimg.asyncloaded);
            }
            else
            {
                dhimg.Loaded = false;
                dhimg.Lazy = false;
                dhimg._loadImage(name, forcelores);
                dhimg.Loaded = true;
            }

            // Purgeable images go into the LRU cache under their prefixed key; with purge false
            // the key is only pinned and the image is not stored, so a later call for the same
            // name builds it again.
            String prefix = dhimg.HiRes ? "@2x" : "";
            if (purge)
            { 
                cache.Add(dhimg);
            }
            else
            {
                cache.DontPurge(prefix+dhimg.Name);
            }
            return dhimg;
        }

        static public void LazyLoadSpriteFrame(String plistFileName)
        {
            if (SpriteFrames == null)
            {
                SpriteFrames = new List<string>();
            }

            // The placeholder is 1 pixel wide and as tall as the sheet's position plus one: the
            // third sheet registered gets height 3, which FetchSpriteFrame maps back to
            // SpriteFrames[2].
            CCTexture2D tex = new CCTexture2D(1, SpriteFrames.Count + 1, CCSurfaceFormat.Color, true, false);
            CCSpriteFrameCache.SharedSpriteFrameCache.AddSpriteFrames(plistFileName, tex);

            SpriteFrames.Add(plistFileName);

        }
        static public CCSprite FetchSprite(String name)
        {
            CCSprite spriteFrame = new CCSprite(name);
            return spriteFrame;
        }

        static public CCSpriteFrame FetchSpriteFrame(String name)
        {
            CCSpriteFrame spriteFrame = CCSpriteFrameCache.SharedSpriteFrameCache[name];
            if (spriteFrame == null)
            {
                return null;
            }
            else if (spriteFrame.Texture.PixelsWide > 1)
            {
                return spriteFrame;
            }

            //placeholder texture: its height tells which sheet to load for real
            string plistfile = SpriteFrames[spriteFrame.Texture.PixelsHigh - 1];
            Utils.Log("Loading real texture " + plistfile + " in order to find " + name);
            // Overwriting is allowed so the sheet's real frames replace the placeholder-backed
            // frames of the same names.
            CCSpriteFrameCache.SharedSpriteFrameCache.AllowFrameOverwrite = true;
            CCTexture2D.OptimizeForPremultipliedAlpha = false;
            CCSpriteFrameCache.SharedSpriteFrameCache.AddSpriteFrames(plistfile);

            //the caller has to fetch again to get the newly loaded frame
            return null;
        }

        public void LoadSprite(CCSprite3D tex)
        {
            Name = "__sprite";
            _cgimage = tex;
            Size = _cgimage.ContentSize;
            Loaded = true;
        }

        private void _loadImage(String filename, bool forcelores)
        {
            if (filename == null || filename.Equals(""))
            {
                this._cgimage = null;
                return;
            }
            
            Name = filename;

            bool found = false;
            if (!forcelores)
            {
                // The hi-res asset is probed only when no miss is recorded; a zero-width result
                // falls back to the plain asset and stores the miss so later loads go straight to
                // the plain name.
                if (!(HiResNotFound.TryGetValue(filename, out found) && found))
                {
                    _cgimage = DHImage.FetchSprite("hires-" + filename);
                    if (_cgimage.ContentSize.Width == 0)
                    {
                        _cgimage = DHImage.FetchSprite(filename);
                        HiResNotFound[filename] = true;
                    }
                    else
                    {
                        HiRes=true;
                    }
                }
                else
                {                    
                    _cgimage = new CCSprite(filename);
                }
            }
            else
            {
                _cgimage = new CCSprite(filename);
            }


            if (HiRes)
            {
                // Hi-res content size is halved, e.g. 2048×1536 gives 1024×768.
                Size = new CCSize(_cgimage.ContentSize.Width / 2, _cgimage.ContentSize.Height / 2);
            }
            else
            {
                Size = _cgimage.ContentSize;
            }
        }

    }
}
