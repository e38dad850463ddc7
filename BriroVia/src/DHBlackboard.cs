/*
 * Keeps a drawable board whose strokes are queued in a CCDrawNode and flattened on demand into a
 * render texture twice the board's width and height. The drawing methods double their coordinates
 * and mark the board Dirty. When a multiplayer session is connected and not applying an update,
 * they also append a tagged operation to a change list, tell MPCHandler, and let it drain the list
 * through GetAndClearMPCChanges. CGImageRef is where pending work lands: it either loads image
 * bytes restored from a property list or composites the queued strokes, then clears Dirty. Plist
 * and InitWithPlist, or the dictionary constructor, round-trip size, flags, uuid and pixel data.
 * _completeInit must run before any drawing, because it creates the draw node and change list and
 * registers the board with DHHouse.
 */
using System.Text;
using Claunia.PropertyList;
using ExtensionMethods;
using System;
using System.IO;
using CocosSharp;

namespace BriroVia;

/*
    This class represents a blackboard
    */
public class DHBlackboard : NSObject
{
    protected char board;
    protected object image;
    protected CCColor4F color;
    /// <summary>
    /// Pending multiplayer operations, each a two-element array of a tag ("d", "ds", "e" or "er")
    /// and the call's arguments in board units.
    /// </summary>
    protected NSArray _MPCchanges;
    /// <summary>
    /// When true, CGImageRef copies the rendered pixels into texdata so Plist can save them.
    /// </summary>
    protected bool Persistent;
    public CCDrawNode drawNode;
    public string uuid { get; private set; }
    public bool NoMPC { get; set; }
    public bool Dirty { get; private set; }
    public int W { get; private set; }
    public int H { get; private set; }

    /// <summary>
    /// Scratch target holding a copy of the current image, so that image can be drawn back into
    /// renderTexture with antialiasing off.
    /// </summary>
    private CCRenderTexture renderTexture2;
    private CCRenderTexture renderTexture;
    private CCSprite last;
    /// <summary>
    /// Image bytes restored from a property list, waiting for the next CGImageRef; cleared once
    /// loaded.
    /// </summary>
    private NSData rawdata;
    /// <summary>
    /// Last pixel snapshot (4 bytes per pixel of the doubled texture), written by CGImageRef and
    /// saved by Plist.
    /// </summary>
    private byte[] texdata;
    private byte[] cleardata;

    /// <summary>
    /// Leaves drawNode, color and the change list null, so InitWithPlist must be called before
    /// drawing.
    /// </summary>
    public DHBlackboard()
    {
    }

    public DHBlackboard(int width, int height) : this(width, height, true)
    {
    }

    public DHBlackboard(int width, int height, bool persist)
    {
        W = width;
        H = height;
        Persistent = persist;
        // Sets W and H first because _completeInit and the later Clear depend on them.
        _completeInit();
    }

    /*
    stores the drawing to the texture and begins the render
    */
    public CCTexture2D CGImageRef()
    {
        // The first call creates both render textures and, when no image is pending, queues a full
        // black EraseRect; that keeps Dirty true, so the first call always renders.
        if (renderTexture == null)
        {
            Clear();
        }
        
        // With no pending strokes or data, the existing texture is returned without any rendering.
        if (!Dirty)
        {
            return renderTexture?.Texture;
        }

        var isPng = false;
        CCSprite draw, empty;
        try
        {
            if (rawdata != null && rawdata.Bytes != null)
            {
                byte[] buffer = rawdata.Bytes;
                // Checks the first four bytes of the PNG signature; any other data is treated as
                // raw pixels already sized for the texture.
                if (buffer[0] == 137 && buffer[1] == 80 && buffer[2] == 78 && buffer[3] == 71)
                {
                    Utils.Log("Loading PNG into blackboard");
                    using (MemoryStream stream = new MemoryStream(buffer))
                    {
                        Microsoft.Xna.Framework.Graphics.Texture2D tex = Microsoft.Xna.Framework.Graphics.Texture2D.FromStream(CCApplication.XnaDeviceManager.GraphicsDevice, stream);
                        byte[] loaded = new byte[tex.Height * tex.Width * 4];
                        tex.GetData<byte>(loaded);
                        var mybytes = loaded;

                        int rowbytes = renderTexture.Texture.PixelsWide * 4;
                        int rowbytes1 = renderTexture.Texture.PixelsWide * 8;
                        int rowbytes2 = tex.Width * 4;

                        byte[] arr = new byte[renderTexture.Texture.PixelsHigh * renderTexture.Texture.PixelsWide * 4];
                        // Each PNG pixel is premultiplied by its alpha, made opaque and written as
                        // a 2×2 block. For example, with a PNG 100 wide and a texture 200 wide,
                        // pixel (row 1, column 2) reads from offset 408 and writes at 1616 and
                        // 2416, which is rows 2–3 and columns 4–5 of the texture.
                        for (int n = 0; n < tex.Height; n++)
                        {
                            for (int m = 0; m < tex.Width; m++)
                            {
                                int pos = n * rowbytes2 + m * 4;
                                int posbyte = n * rowbytes1 + m * 8;
                                float a = mybytes[pos + 3] / 255.0f;
                                byte r = (byte) (mybytes[pos] * a);
                                byte g = (byte) (mybytes[pos + 1] * a);
                                byte b = (byte) (mybytes[pos + 2] * a);
                                byte alpha = 255;
                                arr[posbyte] = r;
                                arr[posbyte + 1] = g;
                                arr[posbyte + 2] = b;
                                arr[posbyte + 3] = alpha;
                                arr[posbyte + 4] = r;
                                arr[posbyte + 5] = g;
                                arr[posbyte + 6] = b;
                                arr[posbyte + 7] = alpha;
                                arr[posbyte + rowbytes] = r;
                                arr[posbyte + 1 + rowbytes] = g;
                                arr[posbyte + 2 + rowbytes] = b;
                                arr[posbyte + 3 + rowbytes] = alpha;
                                arr[posbyte + 4 + rowbytes] = r;
                                arr[posbyte + 5 + rowbytes] = g;
                                arr[posbyte + 6 + rowbytes] = b;
                                arr[posbyte + 7 + rowbytes] = alpha;
                            }
                        }
                        renderTexture.Texture.XNATexture.SetData<byte>(arr);
                        isPng = true;
                    }
                }
                else
                {
                    Utils.Log("loading raw texture to blackboard");
                    renderTexture.Texture.XNATexture.SetData<byte>(buffer);
                    texdata = buffer;
                }
                // Returns right after loading, so strokes already queued in drawNode stay there
                // until the next dirty call.
                rawdata = null;
                Dirty = false;
                return renderTexture.Texture;
            }
        }
        catch (Exception e)
        {
            Utils.Log("Can't read blackboard texture");
            Utils.Log(e.Message);
        }

        // The current texture is drawn as a sprite offset by half its size, minus
        // DHHouse.PixelOffset horizontally and plus it vertically, so it lands on the target's
        // origin.
        draw = new CCSprite(renderTexture.Texture, null, false);
        draw.Position = new CCPoint(draw.ContentSize.Width / 2 - DHHouse.PixelOffset(),
            draw.ContentSize.Height / 2 + DHHouse.PixelOffset());

        // it seems that you can only turn of antialias for the render target
        // not on the texture. So we must draw a sprite to a render target 

        renderTexture2.Begin();
        {
            draw.Visit();
        }
        renderTexture2.End();
        renderTexture2.ForceRender();

        renderTexture.Texture.IsAntialiased = false;
        empty = new CCSprite(renderTexture2.Texture, null, false)
        {
            Position = new CCPoint(draw.ContentSize.Width / 2 - DHHouse.PixelOffset(),
                draw.ContentSize.Height / 2 + DHHouse.PixelOffset())
        };


        // Composites the old image first and the queued strokes on top, so strokes overwrite
        // existing pixels; drawNode is cleared afterwards so the same strokes are not drawn twice.
        renderTexture.Begin();
        {
            empty.Visit();
            drawNode.Visit();
        }
        renderTexture.End();
        renderTexture.ForceRender();

        drawNode.Clear();
        renderTexture.Texture.IsAntialiased = true;
        Dirty = false;

        try
        {
            // A failed pixel readback is reported to DHHouse.TrackError but still returns the
            // rendered texture.
            if (Persistent)
            {
                if (texdata == null)
                {
                    texdata = new byte[renderTexture.Texture.PixelsHigh*renderTexture.Texture.PixelsWide*4];
                }
                renderTexture.Texture.XNATexture.GetData<byte>(texdata);
            }

        }
        catch (Exception e)
        {
            DHHouse.TrackError(e);
        }
        return renderTexture.Texture;
    }


    /// <summary>
    /// Creates the textures lazily at twice W and H. The full-board erase is skipped when an image
    /// is pending, so it does not paint over data that CGImageRef is about to load.
    /// </summary>
    public void Clear()
    {
        if (renderTexture == null)
        {
            renderTexture = new CCRenderTexture(new CCSize(W*2, H*2), new CCSize(W*2, H*2));
            renderTexture2 = new CCRenderTexture(new CCSize(W*2, H*2), new CCSize(W*2, H*2));
        }
        if (rawdata == null)
        {
            EraseRect(0, 0, W, H);
        }
    }

    public void Draw(float sx, float sy, float dx, float dy)
    {
        // Sets the shared colour's alpha permanently, so later DrawSimple calls also use 0.7
        // alpha.
        color.A = 0.7f;
        drawNode.BlendFunc = CCBlendFunc.NonPremultiplied;
        // Coordinates are doubled to match the texture scale, and the stroke uses a radius of 3
        // with round caps.
        drawNode.DrawSegment(new CCPoint(sx*2, sy*2), new CCPoint(dx*2, dy*2), 3, color, CCLineCap.Round);

        Dirty = true;
        var h = MPCHandler.Singleton();
        // Only drawing done outside a remote update is recorded, so applying received operations
        // does not echo them back.
        if (!NoMPC && h != null && h.Connected && !h.ProcessingUpdate)
        {
            _MPCchanges.Add(new NSArray(new NSObject[]
            {
                "d",
                new NSArray(new NSObject[]
                {
                    sx,
                    sy,
                    dx,
                    dy
                })
            }));
            MPCHandler.BoardChanged(this, false);
        }
    }


    public void DrawSimple(float sx, float sy, float dx, float dy)
    {
        // Uses a default width of 6.
        DrawSimple(sx, sy, dx, dy, 6);
    }

    public void DrawSimple(float sx, float sy, float dx, float dy, float width)
    {
        drawNode.DrawLine(new CCPoint(sx*2, sy*2), new CCPoint(dx*2, dy*2), width, (CCColor4B)color, CCLineCap.Butt);

        Dirty = true;
        var h = MPCHandler.Singleton();
        if (!NoMPC && h != null && h.Connected && !h.ProcessingUpdate)
        {
            _MPCchanges.Add(new NSArray(new NSObject[]
            {
                "ds",
                new NSArray(new NSObject[]
                {
                    sx,
                    sy,
                    dx,
                    dy,
                    width
                })
            }));
            MPCHandler.BoardChanged(this, false);
        }
    }

    public void Erase(float sx, float sy, float dx, float dy)
    {
        drawNode.BlendFunc = CCBlendFunc.NonPremultiplied;
        // Erasing paints 0.6-alpha black with radius 18 instead of removing pixels, so one pass
        // darkens rather than fully clears.
        drawNode.DrawSegment(new CCPoint(sx*2, sy*2), new CCPoint(dx*2, dy*2), 18, new CCColor4F(0, 0, 0, 0.6f), CCLineCap.Round);

        Dirty = true;
        var h = MPCHandler.Singleton();
        if (!NoMPC && h != null && h.Connected && !h.ProcessingUpdate)
        {
            _MPCchanges.Add(new NSArray(new NSObject[]
            {
                "e",
                new NSArray(new NSObject[]
                {
                    sx,
                    sy,
                    dx,
                    dy
                })
            }));
            MPCHandler.BoardChanged(this, false);
        }
    }

    /// <summary>
    /// CCRect takes an origin and a size, so dx and dy act as width and height; Clear passes (0, 0,
    /// W, H) to cover the whole board.
    /// </summary>
    public void EraseRect(int sx, int sy, int dx, int dy)
    {
        drawNode.BlendFunc = CCBlendFunc.NonPremultiplied;
        drawNode.DrawRect(new CCRect(sx*2, sy*2, dx*2, dy*2), (CCColor4B)new CCColor4F(0, 0, 0, 1));


        Dirty = true;
        var h = MPCHandler.Singleton();
        if (!NoMPC && h != null && h.Connected && !h.ProcessingUpdate)
        {
            _MPCchanges.Add(new NSArray(new NSObject[]
            {
                "er",
                new NSArray(new NSObject[]
                {
                    sx,
                    sy,
                    dx,
                    dy
                })
            }));
            MPCHandler.BoardChanged(this, false);
        }
    }


    public void SetColour(CCColor4F colour)
    {
        color = colour;
    }

    public void SetColour(CCColor4B colour)
    {
        // Converts 0–255 byte channels to 0–1 floats; for example, 128 becomes about 0.502.
        color = new CCColor4F(colour.R/255f, colour.G/255f, colour.B/255f, colour.A/255f);
    }

    public NSDictionary Plist()
    {
        var p = new NSDictionary();
        p["uuid"] = Wrap(uuid);
        p["w"] = Wrap(W);
        p["h"] = Wrap(H);
        p["m"] = Wrap(NoMPC);
        p["p"] = Wrap(Persistent);
        // Pending rawdata wins over texdata, so a board that has not rendered since loading saves
        // its original bytes; itype records whether they are PNG or raw RGBA.
        if (Persistent)
        {
            p["itype"] = "rgba";
            if (rawdata != null)
            {
                p["i"] = rawdata;
                var buffer = rawdata.Bytes;
                if (buffer[0] == 137 && buffer[1] == 80 && buffer[2] == 78 && buffer[3] == 71)
                {
                    p["itype"] = "png";
                }
            }
            else if (texdata != null)
            {
                p["i"] = Wrap(texdata);
            }
        }
        return p;
    }

    public void InitWithPlist(NSDictionary p)
    {
        // Expects the keys "uuid", "w", "h", "m" and "p"; "i" is optional.
        uuid = p["uuid"].ToString();
        W = p["w"].IntValue();
        H = p["h"].IntValue();
        NoMPC = p["m"].BoolValue();
        Persistent = p["p"].BoolValue();
        rawdata = p["i"] as NSData;
        if (rawdata != null)
        {
            // Any stored image forces Persistent, so the board keeps saving its pixels after they
            // are loaded.
            Persistent = true;
        }

        _completeInit();
        // Marks the board Dirty so the next CGImageRef loads rawdata.
        Dirty = true;
    }

    /*
    init objects appropriately
    */
    public void _completeInit()
    {
        last = new CCSprite();
        drawNode = new CCDrawNode();
        color = new CCColor4F(1, 1, 1, 1);
        _MPCchanges = new NSArray();

        DHHouse house = DHHouse.SharedDHHouse();
        // Generates a new id when none is set or the id is one character long. The loop keeps
        // advancing the DHHouse counter until DHHouse.GetObject finds no object with that id.
        if (uuid == null || uuid.Length == 1)
        {
            do
            {
                if (uuid != null)
                {
                    Utils.Log("uuid " + uuid + " clashes");
                }
                uuid = "BRD" + house.Uid + house.DHOUUID++;
            } while (DHHouse.GetObject(uuid,true) != null);
            Utils.Log("uuid created");
        }
        Utils.Log("registering board " + uuid);
        if (uuid == "1")
        {
            // badness.
            var e = new Exception("uuid is non unique");
            Utils.Log("StackTrace: " + Environment.StackTrace);
            DHHouse.TrackError(e);
            
        }
        DHHouse.RegisterObject(this);
    }


    public DHBlackboard(NSDictionary p)
    {
        Utils.Log("init blackboard");
        uuid = p["uuid"].ToString();
        // Reads the size as floats and truncates it to ints, unlike InitWithPlist.
        W = (int) p["w"].FloatValue();
        H = (int) p["h"].FloatValue();
        NoMPC = p["m"].BoolValue();
        Persistent = p["p"].BoolValue();
        _completeInit();
        // rawdata is read after _completeInit here, while InitWithPlist reads it before.
        rawdata = p["i"] as NSData;
        Dirty = true;
    }

    public object Copy()
    {
        // Returns the same instance, so copies share all drawing state.
        return this;
    }

    /// <summary>
    /// Returns [uuid, changes] as a new array and empties the pending list, so each operation is
    /// handed out once.
    /// </summary>
    public NSArray GetAndClearMPCChanges()
    {
        var res = new NSArray();
        res.AddAll(_MPCchanges);
        var upd = new NSArray(uuid, res);
        _MPCchanges.Clear();
        return upd;
    }

    ~DHBlackboard()
    {
        Utils.Log("dealloc blackboard");
        renderTexture?.Texture.Dispose();
        renderTexture2?.Texture.Dispose();
    }

    internal override void ToXml(StringBuilder xml, int level)
    {
        
    }

    internal override void ToBinary(BinaryPropertyListWriter outPlist)
    {
        
    }

    internal override void ToASCII(StringBuilder ascii, int level)
    {
        
    }

    internal override void ToASCIIGnuStep(StringBuilder ascii, int level)
    {
        
    }

    public override bool Equals(NSObject obj)
    {
        // Equality is by reference identity only.
        return this == (object) obj;
    }
}
