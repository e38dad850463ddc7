/*
 * Sprite particles for ParticleEmitter, each with a per-step velocity held in vector_x and
 * vector_y. Reset picks a new velocity and places the sprite at the emitter's current point or its
 * start point. Update applies one step of motion. The emitter calls Update every frame and calls
 * Reset to recycle a sprite that has left its bounds. Subclasses override these two methods to
 * give each effect its own image, size, speed range, acceleration and fade.
 */
namespace BriroVia;

using System;
using System.Reflection;
using CocosSharp;
using ExtensionMethods;

[Obfuscation(Exclude = true, ApplyToMembers = true)]
public class ParticleView : CCSprite3D
{
    protected float vector_x;
    public float Vector_x
    {
        get
        {
            return vector_x;
        }
        set
        {
            vector_x = value;
        }
    }
    protected float vector_y;
    public float Vector_y
    {
        get
        {
            return vector_y;
        }
        set
        {
            vector_y = value;
        }
    }
    /// <summary>
    /// The spawn point given to the constructor. Reset uses it when there is no emitter, and so do
    /// subclasses whose particles ignore later Source moves.
    /// </summary>
    protected CCPoint start;
    protected ParticleEmitter emitter;
    public ParticleEmitter Emitter
    {
        get
        {
            return emitter;
        }

        set
        {
            emitter = value;
        }
    }
    /// <summary>
    /// Maps 0–1 onto the byte Opacity and clamps values outside that range. The setter truncates,
    /// so small steps are quantized: subtracting 0.003 from opacity 255 gives 254.235, which is
    /// stored as 254, so each such step removes exactly one unit.
    /// </summary>
    public float Alpha
    {
        get
        {
            return Opacity / 255f;
        }
        set
        {
            if (value > 1)
            {
                value = 1f;
            }
            else if (value < 0)
            {
                value = 0f;
            }
            Opacity = (byte)(value * 255);
        }
    }
    public int ZPosition
    {
        get => ZOrder;
        set => ZOrder = value;
    }
    public CGRect Bounds
    {
        get { return new CGRect(0f, 0f, ContentSize.Width, this.ContentSize.Height); }
        // Only ContentSize changes; the getter always reports origin 0,0.
        set { this.ContentSize = new CCSize(value.Size.Width, value.Size.Height); }
    }
    public object Contents
    {
        get
        {
            return this;
        }
        set
        {
            // Only the sprite frame is copied, and the value must be a CCSprite.
            SpriteFrame = ((CCSprite)value).SpriteFrame;
        }
    }
    public CCNode Superlayer
    {
        get => Parent;
    }
    public ParticleView(CCPoint point, ParticleEmitter parent, string file) : base(file)
    {
        start = point;
        Emitter = parent;
        // For draws of 64 to 79 out of 80, the sum reaches at least 1, and the setter clamps it to
        // full opacity.
        Alpha = Utils.arc4random() % 80 / 80f + 0.2f;
        IsAntialiased = true;
        this.FlipY = true;
        this.IsOpacityCascaded = true;
        // Reset is virtual, so a subclass override runs here before the subclass constructor body
        // has set its image. start and Emitter are assigned first because several overrides read
        // them.
        Reset();
    }

    public ParticleView(CCPoint point, ParticleEmitter parent) : this(point, parent, "drop.png")
    {
    }

    public virtual void Reset()
    {
        // Uses integer division: a draw of 7 gives 7 % 30 / 2 + 10 = 13.
        Vector_x = Utils.arc4random() % 30 / 2 + 10;
        Vector_y = Utils.arc4random() % 4 + 4;
        if (DHHouse.DeviceType() > DeviceType.iPhone)
        {
            Bounds = new CGRect(0, 0, 15, 15);
        }
        if (emitter != null)
        {
            // A particle follows the emitter's current Point when it has one, so a Source move
            // shifts where recycled particles appear.
            this.Position = emitter.Point;
        }
        else
        {
            this.Position = start;
        }
        // Update is virtual, so the subclass's step runs here, and the base sizing applies only to
        // classes that keep the base Update.
        Update();
    }

    public virtual void Update()
    {
        // Horizontal speed decays by 10% each step (13, then 11.7, then 10.53). The sprite is
        // sized |vector_y| + 4 square, so it grows as vector_y grows.
        this.vector_x = 0.9f * this.vector_x;
        this.vector_y += 1 + Utils.arc4random() % 4 / 8;
        Bounds = new CGRect(0, 0, Math.Abs(vector_y) + 4, Math.Abs(vector_y) + 4);
        this.Position = new CCPoint(Position.X + this.vector_x, Position.Y + this.vector_y);
    }

    ~ParticleView()
    {
    }
}

public class FishfoodParticle : ParticleView
{
    public FishfoodParticle(CCPoint point, ParticleEmitter parent) : base(point, parent)
    {
        this.Contents = DHImage.ImageNamed("fishflake.png").CGImage;
    }

    public override void Update()
    {
        this.vector_x = 0.9f * this.vector_x;
        this.vector_y += 0.5f + Utils.arc4random() % 4 / 8;
        this.Position = new CCPoint(Position.X + this.vector_x, Position.Y + this.vector_y);
    }

    public override void Reset()
    {
        base.Reset();
        // Reverses and slows the inherited horizontal speed (13 becomes about -7.2) and starts
        // with no vertical speed.
        Vector_x = -Vector_x / 1.8f;
        Vector_y = 0;
        Bounds = new CGRect(0, 0, 5, 5);
    }
}

public class SnowBallHitParticle : ParticleView
{
    public SnowBallHitParticle(CCPoint point, ParticleEmitter parent) : base(point, parent)
    {
        this.Contents = DHImage.ImageNamed("snowball.png").CGImage;
        int scale = 5 + Utils.arc4random() % 10;
        Bounds = CGRect.Make(0, 0, scale, scale);
    }

    public override void Reset()
    {
        if (Opacity < 1)
        {
            Opacity = 0;
        }
        // Reads the velocity of the parent ObjectView's Object, so the emitter must have
        // ParentObjectView set. The spray moves at half the opposite velocity, plus a random
        // offset from -5 to 4 on each axis.
        Vector_x = -emitter.ParentObjectView.Object.Vector_x / 2 + Utils.arc4random() % 10 - 5;
        Vector_y = -emitter.ParentObjectView.Object.Vector_y / 2 + Utils.arc4random() % 10 - 5;
        if (emitter != null)
        {
            this.Position = emitter.Point;
        }
        else
        {
            this.Position = start;
        }
        Update();
    }

    public override void Update()
    {
        this.vector_x = 0.95f * this.vector_x;
        this.vector_y += 0.5f + Utils.arc4random() % 4 / 8;
        this.Position = new CCPoint(Position.X + this.vector_x, Position.Y + this.vector_y);
        if (Alpha > 0)
        {
            // Fades by 0.03 per step, and the Alpha setter stops the fade at 0.
            Alpha -= 0.03f;
        }
    }
}

public class WateringCanParticle : ParticleView
{
    public WateringCanParticle(CCPoint point, ParticleEmitter parent) : base(point, parent)
    {
    }

    public override void Reset()
    {
        base.Reset();
        Vector_x = -Vector_x / 1.8f;
        Vector_y = 0;
    }
}

public class HydrantParticle : ParticleView
{
    public HydrantParticle(CCPoint point, ParticleEmitter parent) : base(point, parent)
    {
    }

    public override void Reset()
    {
        base.Reset();
        // vector_x lies between -13 and about -28, and vector_y between -15 and about -20.3.
        Vector_x = -13.0f - Utils.arc4random() % 3000 / 200.0f;
        Vector_y = -15f - Utils.arc4random() % 80 / 15.0f;
    }

    public override void Update()
    {
        this.vector_x = 0.99f * this.vector_x;
        this.vector_y += 1 + Utils.arc4random() % 4 / 8;
        // The sprite is sized from twice |vector_x|, so a speed of -20 gives 40 by 40, and it
        // shrinks as the speed decays by 1% per step.
        Bounds = new CGRect(0f, 0f, Math.Abs(vector_x * 2), Math.Abs(vector_x * 2));
        this.Position = new CCPoint(Position.X + this.vector_x, Position.Y + this.vector_y);
    }
}

public class PopcornParticle : ParticleView
{
    public PopcornParticle(CCPoint point, ParticleEmitter parent) : base(point, parent)
    {
        this.Contents = DHImage.ImageNamed("popcorn-kernel.png").CGImage;
    }

    public override void Reset()
    {
        base.Reset();
        Bounds = new CGRect(0, 0, 8, 8);
        // A draw of 600 gives (3 - 1.5) / 3 = 0.5. When the draw modulo 10 is above 4, the
        // direction is mirrored and the start shifts 22 to the left; otherwise the start shifts 17
        // to the right.
        this.Vector_x = (3 - Utils.arc4random() % 1200 / 400.0f) / 3.0f;
        if (Utils.arc4random() % 10 > 4)
        {
            this.Vector_x = -this.Vector_x;
            this.Position = new CCPoint(Position.X - 22, Position.Y);
        }
        else
        {
            this.Position = new CCPoint(Position.X + 17, Position.Y);
        }
        this.Vector_y = -1f - Utils.arc4random() % 80 / 85f;
    }

    public override void Update()
    {
        this.vector_y += 0.3f + Utils.arc4random() % 4 / 8;
        this.Position = new CCPoint(Position.X + this.vector_x, Position.Y + this.vector_y);
    }
}

public class FountainParticle : ParticleView
{
    public FountainParticle(CCPoint point, ParticleEmitter parent) : base(point, parent)
    {
        this.Contents = DHImage.ImageNamed("fountain-particle.png").CGImage;
    }

    public override void Reset()
    {
        base.Reset();
        Bounds = new CGRect(0, 0, 8, 8);
        // vector_x ranges from 3 down to about -3, and vector_y from -13 to about -14.8. Update
        // has no horizontal decay, so each path is roughly a parabola.
        this.Vector_x = 3 - Utils.arc4random() % 1200 / 200.0f;
        this.Vector_y = -13f - Utils.arc4random() % 80 / 45.0f;
    }

    public override void Update()
    {
        this.vector_y += 0.7f + Utils.arc4random() % 4 / 8;
        this.Position = new CCPoint(Position.X + this.vector_x, Position.Y + this.vector_y);
    }
}

public class FountainParticle2 : FountainParticle
{
    public FountainParticle2(CCPoint point, ParticleEmitter parent) : base(point, parent)
    {
        this.Contents = DHImage.ImageNamed("fountain-particle2.png").CGImage;
    }
    public override void Reset()
    {
        base.Reset();
        // Moves like FountainParticle, but with a larger 25 by 25 sprite.
        Bounds = new CGRect(0, 0, 25, 25);
    }
}

public class AmbulanceParticle : ParticleView
{
    public AmbulanceParticle(CCPoint point, ParticleEmitter parent) : base(point, parent)
    {
        this.Contents = DHImage.ImageNamed("ambulance-flash.png").CGImage;
    }

    public override void Reset()
    {
        base.Reset();
        // Fixed size and zero velocity keep the flash at the emitter point, so it only blinks.
        Bounds = new CGRect(0, 0, 267, 258);
        Vector_x = 0;
        Vector_y = 0;
    }

    public override void Update()
    {
        // dec is the millisecond within the current second scaled to 0–19. At 600 ms it is 12, so
        // the flash is shown; at 550 ms it is 11 and hidden because it is odd; below 500 ms it is
        // always hidden.
        TimeSpan t = (DateTime.UtcNow - new DateTime(1970, 1, 1));
        int dec = (int)(t.Milliseconds / 1000.0f * 20);
        Visible = ((dec % 20 >= 10));
        if ((dec % 2 > 0))
        {
            Visible = false;
        }
    }
}

public class AmbulanceParticle2 : AmbulanceParticle
{
    public AmbulanceParticle2(CCPoint point, ParticleEmitter parent) : base(point, parent)
    {
    }

    public override void Update()
    {
        TimeSpan t = (DateTime.UtcNow - new DateTime(1970, 1, 1));
        int dec = (int)(t.Milliseconds / 1000.0f * 20);
        // Shows on even values from 0 through 10, so both variants are lit from 500 to 549 ms.
        Visible = (dec % 20 <= 10);
        if ((dec % 2 > 0))
        {
            Visible = false;
        }
    }
}

public class SnowParticle : ParticleView
{
    float rotation;
    float wavelength;
    float amplitude;
    float breezecount;
    float breeze;
    float waveoffset;

    public SnowParticle(CCPoint point, ParticleEmitter parent) : base(point, parent)
    {
        this.Contents = DHImage.ImageNamed("snow.png").CGImage;
    }

    public override void Reset()
    {
        base.Reset();
        // Spawns at a random x across the room width plus 400, at y 1. A draw of 12 gives scale
        // 1.5: a 15 by 15 flake with vector_x -0.75 and vector_y 6. The scale ranges from 0.5 to
        // about 2.08.
        this.Position = new CCPoint(Utils.arc4random() % ((int)emitter.RoomView().Room.Width + 400), 1);
        float scale = Utils.arc4random() % 20 / 12.0f;
        scale += 0.5f;
        Alpha = 1;
        Bounds = CGRect.Make(0f, 0f, 10 * scale, 10 * scale);
        vector_x = -scale / 2.0f;
        vector_y = 4.0f * scale;
        Rotation = Utils.arc4random() % 350;
        wavelength = 100;
        amplitude = Utils.arc4random() % 3 + 1;
        waveoffset = Utils.arc4random() % 350 / 180.0f;
        breeze = 0;
    }

    public override void Update()
    {
        bool rain = DHHouse.Rain;
        if (rain)
        {
            // Rain fades the flake by 5% per step, and the last step below also speeds it up. Slow
            // flakes past y 500 fade by a further 9% per step.
            Alpha *= 0.95f;
        }
        float localvector_y = vector_y;
        if (this.Position.Y > 500 && localvector_y < 4)
        {
            Alpha *= 0.91f;
        }
        // A parabolic approximation of cos(waveoffset), ranging from -1 to 1: waveoffset 0 gives
        // 1, π/2 gives 0 and π gives -1. waveoffset advances by 0.1 per step, so one full sway
        // takes about 63 steps.
        float wave = waveoffset;
        float conv = (float)(1 / (Math.PI * 2f));
        wave *= conv;
        wave -= (float)(0.25f + Math.Floor(wave + 0.25));
        wave *= 16 * (Math.Abs(wave) - 0.5f);
        // While breezecount is positive, breeze rises by 0.1 until it reaches about 2, as long as
        // the count is above 30, then falls by 0.05. The sideways push is proportional to the
        // flake's vertical speed.
        if (breezecount > 0)
        {
            breezecount--;
            if (breezecount > 30)
            {
                if (breeze < 2)
                {
                    breeze += 0.1f;
                }
            }
            else
            {
                if (breeze > 0)
                {
                    breeze -= 0.05f;
                }
            }
            this.Position = new CCPoint(Position.X + localvector_y * (breeze / 2.5f), Position.Y);
        }
        float amp = wave * amplitude;
        waveoffset += 0.1f;
        this.Position = new CCPoint(Position.X + amp + this.vector_x * (rain ? 5 : 1), Position.Y + localvector_y * (rain ? 2 : 1));
        // Flakes at x up to 100, or at the room width plus 100 or more, are hidden but keep
        // moving.
        Visible = (Position.X > 100 && PositionX - 100 < emitter.RoomView().Room.Width);
    }
}

public class SnowWindowParticle : SnowParticle
{
    public SnowWindowParticle(CCPoint point, ParticleEmitter parent) : base(point, parent)
    {
    }

    public override void Reset()
    {
        base.Reset();
        // Uses a narrower spawn span and half-size flakes; the Update override below forces
        // visibility on after every step.
        this.Position = new CCPoint(Utils.arc4random() % ((int)emitter.RoomView().Room.Width + 200), 1);
        Bounds = CGRect.Make(0f, 0f, Bounds.size.Width * 0.5f, Bounds.size.Height * 0.5f);
    }

    public override void Update()
    {
        base.Update();
        this.Visible = true;
    }
}

public class RainParticle : ParticleView
{
    public RainParticle(CCPoint point, ParticleEmitter parent) : base(point, parent)
    {
        this.Contents = DHImage.ImageNamed("rain.png").CGImage;
        // Emitters narrower than 1024 start every drop at 0.2 opacity.
        if (parent.Bounds.size.Width < 1024)
        {
            Alpha = 0.2f;
        }
    }

    public override void Reset()
    {
        base.Reset();
        this.Position = new CCPoint(Utils.arc4random() % ((int)emitter.RoomView().Room.Width + 200), 1);
        float scale;
        // Indoors the scale runs from 0.5 to about 0.98, outdoors from 0.5 to about 2.45. Scale 1
        // gives a 30 by 30 drop moving -10, 40 per step with no acceleration.
        if (!Emitter.RoomView().Room.Values["outside"].BoolValue())
        {
            scale = Utils.arc4random() % 20 / 40.0f;
        }
        else
        {
            scale = Utils.arc4random() % 40 / 20.0f;
        }
        scale += 0.5f;
        Bounds = new CGRect(0, 0, 30 * scale, 30 * scale);
        vector_x = -10 * scale;
        vector_y = 40 * scale;
    }

    public override void Update()
    {
        this.Position = new CCPoint(Position.X + vector_x, Position.Y + vector_y);
    }
}

public class WateringCanParticleRight : WateringCanParticle
{
    public WateringCanParticleRight(CCPoint point, ParticleEmitter parent) : base(point, parent)
    {
    }

    public override void Reset()
    {
        base.Reset();
        Vector_x = -Vector_x;
    }
}

public class SinkParticle : ParticleView
{
    public SinkParticle(CCPoint point, ParticleEmitter parent) : base(point, parent)
    {
    }

    public override void Reset()
    {
        // Skips base.Reset. Each drop starts at the fixed start point with up to 9 units of
        // jitter, no horizontal speed and a vertical speed of 1 to 4, so Source moves do not shift
        // it.
        Vector_x = 0;
        Vector_y = Utils.arc4random() % 4 + 1;
        Position = new CCPoint(start.X + Utils.arc4random() % 10, start.Y);
        if (DHHouse.DeviceType() > DeviceType.iPhone)
        {
            Bounds = new CGRect(0, 0, 14, Vector_y + 14);
        }
        Update();
    }

    public override void Update()
    {
        Vector_y += 1 + Utils.arc4random() % 4 / 4;
        Position = new CCPoint(this.Position.X + this.vector_x, Position.Y + this.vector_y);
        // Calls SetMaskDirty on the emitter after every step.
        emitter.SetMaskDirty();
    }
}

public class CoffeeParticle : SinkParticle
{
    public CoffeeParticle(CCPoint point, ParticleEmitter parent) : base(point, parent)
    {
        Contents = DHImage.ImageNamed("drop-coffee.png").CGImage;
        start = point;
        Emitter = parent;
        if (DHHouse.DeviceType() > DeviceType.iPhone)
        {
            Alpha = 0.6f;
        }
        else
        {
            Bounds = new CGRect(0, 0, 32, 32);
        }
        // Reset runs again so the drop starts at the size set above. On the smallest device type
        // the 32 by 32 size stays, because SinkParticle only resizes on larger device types.
        Reset();
    }
}

public class DrinkingFountainParticle : ParticleView
{
    public DrinkingFountainParticle(CCPoint point, ParticleEmitter parent) : base(point, parent)
    {
    }

    public override void Reset()
    {
        // Starts at the fixed start point with a horizontal speed of 5.25 to 6, which Update
        // decays by 3% per step.
        Vector_x = 6f - Utils.arc4random() % 4 / 4.0f;
        Vector_y = -(Utils.arc4random() % 4) / 4 - 11;
        Position = new CCPoint(start.X, start.Y);
        Update();
    }

    public override void Update()
    {
        Bounds = new CGRect(0, 0, 16f, 16f);
        Vector_y += 1 + Utils.arc4random() % 4 / 4.0f;
        Vector_x *= 0.97f;
        Position = new CCPoint(Position.X + Vector_x, Position.Y + Vector_y);
    }
}

public class SlurpeeParticle : ParticleView
{
    public SlurpeeParticle(CCPoint point, ParticleEmitter parent) : base(point, parent)
    {
        // Picks the drop image from the parent ObjectView's "slurpee" value, so ParentObjectView
        // must be set before this particle is created.
        this.Contents = DHImage.ImageNamed(String.Format("ic-drop-{0}.png", parent.ParentObjectView.Object.StringValue("slurpee"))).CGImage;
    }

    public override void Reset()
    {
        Vector_x = 0;
        Vector_y = 0;
        Position = new CCPoint(start.X + Utils.arc4random() % 5, start.Y);
        if (DHHouse.DeviceType() > DeviceType.iPhone)
        {
            Bounds = new CGRect(0, 0, 14, Vector_y + 14);
        }
        Update();
    }

    public override void Update()
    {
        // Gravity of 1 per step applies only once y is above 10; before that only the random 0 to
        // 0.75 is added.
        Vector_y += (this.Position.Y > 10 ? 1 : 0) + Utils.arc4random() % 4 / 4.0f;
        this.Position = new CCPoint(Position.X + this.vector_x, Position.Y + this.vector_y);
    }
}

public class SmokeParticle : ParticleView
{
    protected float rotation;
    protected float size;
    public SmokeParticle(CCPoint point, ParticleEmitter parent) : base(point, parent)
    {
        this.Contents = DHImage.ImageNamed("smoke.png").CGImage;
    }

    public override void Reset()
    {
        // Starts transparent at size 50 with a slow drift. Update fades it in by 0.025 per step
        // while growing it by 0.1 per step.
        Vector_x = 0.1f + Utils.arc4random() % 40 / 100f;
        Vector_y = -0.07f + Utils.arc4random() % 50 / 1000f;
        Bounds = new CGRect(0, 0, 66, 66);
        this.Position = start;
        Rotation = 0;
        size = 50;
        Alpha = 0;
        Update();
    }

    public override void Update()
    {
        // The fade-in lasts until the size reaches 90, which takes 400 steps. After that, opacity
        // falls by one unit per step, and at 0 the sprite moves to (50000, 50000), outside the
        // emitter bounds, so the emitter recycles or removes it that same frame.
        if (size < 90)
        {
            if (Alpha < 1)
            {
                Alpha += 0.025f;
            }
        }
        else
        {
            Alpha -= 0.003f;
            if (Alpha <= 0)
            {
                this.Position = new CCPoint(50000, 50000);
                return;
            }
        }
        size += 0.1f;
        rotation++;
        Bounds = new CGRect(0, 0, size, size);
        Rotation = rotation;
        this.Position = new CCPoint(Position.X + vector_x, Position.Y + vector_y);
    }
}

public class BeakerSmokeParticle : SmokeParticle
{
    public BeakerSmokeParticle(CCPoint point, ParticleEmitter parent) : base(point, parent)
    {
        this.Contents = DHImage.ImageNamed("smoke-green.png").CGImage;
    }

    public override void Reset()
    {
        Vector_x = Utils.arc4random() % 40 / 100f;
        // Starts at the emitter's current point rather than the fixed start, with a vertical speed
        // of -3 to -2.5.
        Vector_y = -3f + Utils.arc4random() % 50 / 100f;
        Bounds = new CGRect(0, 0, 66, 66);
        this.Position = emitter.Point;
        Rotation = 0;
        size = 50;
        Alpha = 0;
        Update();
    }

    public override void Update()
    {
        // Size grows by 2 per step, so the fade-in phase lasts 20 steps and tops out near 0.4.
        // Below 0.1, most of each fade step is added back, which slows the end of the fade.
        if (size < 90)
        {
            if (Alpha < 0.4)
            {
                Alpha += 0.05f;
            }
        }
        else
        {
            Alpha -= 0.005f;
            if (Alpha < 0.1)
            {
                Alpha += 0.0045f;
            }
            if (Alpha <= 0)
            {
                this.Position = new CCPoint(50000, 50000);
                return;
            }
        }
        size += 2;
        Rotation += 2;
        Bounds = new CGRect(0, 0, size, size);
        Rotation = rotation;
        this.Position = new CCPoint(Position.X + vector_x, Position.Y + vector_y);
    }
}

public class BeakerSmokeParticle2 : SmokeParticle
{
    private BeakerSmokeParticle2(CCPoint point, ParticleEmitter parent) : base(point, parent)
    {
    }

    public override void Reset()
    {
        // Uses a wider horizontal spread (-2 to 2) and a vertical speed of -5 to -4.5, which
        // Update raises by 0.3 per step.
        Vector_x = -2f + Utils.arc4random() % 200 / 50f;
        Vector_y = -5f + Utils.arc4random() % 50 / 100f;
        Bounds = new CGRect(0, 0, 66, 66);
        this.Position = emitter.Point;
        Rotation = 0;
        size = 50;
        Alpha = 0;
        Update();
    }

    public override void Update()
    {
        if (size < 90)
        {
            // Fades in only to about 0.1, then fades out and is moved to (50000, 50000) once
            // transparent, like SmokeParticle.
            if (Alpha < 0.1)
            {
                Alpha += 0.05f;
            }
        }
        else
        {
            Alpha -= 0.001f;
            if (Alpha <= 0)
            {
                this.Position = new CCPoint(50000, 50000);
                return;
            }
        }
        size += 2;
        Rotation += 2;
        Vector_y += 0.3f;
        Bounds = new CGRect(0, 0, size, size);
        Rotation = rotation;
        this.Position = new CCPoint(Position.X + vector_x, Position.Y + vector_y);
    }
}
