/*
 * Spawns, moves, recycles and removes ParticleView sprites of one configurable class inside its
 * own bounds. It also drives a looping background sound on the nearest ObjectView ancestor, with
 * the volume following the particle count. StartAtParticle stores the point, class, cap, rate and
 * sound, and Start schedules UpdateParticles every frame. Stop only halts spawning: existing
 * particles run out of bounds, and the update unschedules itself once none remain. Hold, Resume
 * and Freeze save and restore the running state through Resumestate, and changes are also passed
 * to MPCHandler.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Android.Media;
using CocosSharp;
using BriroVia;

namespace BriroVia;

[Obfuscation(Exclude = true, ApplyToMembers = true)]
public class ParticleEmitter : DHView
{
    protected int max_particles;
    public int Max_particles
    {
        get
        {
            return max_particles;
        }
        set
        {
            max_particles = value;
        }
    }
    /// <summary>
    /// Particles spawned per frame. Fractions carry over in rate_counter, so a rate of 0.5 spawns
    /// one particle every second frame.
    /// </summary>
    protected float rate;
    protected float rate_counter;
    /// <summary>
    /// Holds the particles to remove. They are collected during the child loop and removed after
    /// it, because children cannot be removed while they are being enumerated.
    /// </summary>
    protected List<ParticleView> particles;
    public readonly CCNode spriteBatchNode;
    protected bool stop;
    protected string Sound;
    protected Type ParticleClass;
    /// <summary>
    /// -1 when not held. Otherwise 1 or 0 records whether the emitter was running when Hold was
    /// called.
    /// </summary>
    protected int Resumestate;

    protected ObjectView parentObjectView;
    public ObjectView ParentObjectView
    {
        get
        {
            return parentObjectView;
        }

        set
        {
            parentObjectView = value;
        }
    }

    public CCPoint Point
    {
        get; private set;
    }

    public ParticleEmitter(CGRect frame) : base(frame)
    {
        ParentObjectView = null;
        Max_particles = 0;
        rate = 0f;
        rate_counter = 0f;
        stop = true;
        Resumestate = -1;
        spriteBatchNode = new CCNode();
        AddChild(spriteBatchNode);
        spriteBatchNode.Position = new CCPoint(-Bounds.Size.Width / 2, -Bounds.Size.Height / 2);
        spriteBatchNode.IsOpacityCascaded = true;
        IsOpacityCascaded = true;
        particles = new List<ParticleView>();
    }

    public void MPCinit()
    {
        MPCHandler.EmitterStartAtParticleWithRateSoundParent(this, Point, ParticleClass, max_particles, rate, Sound, parentObjectView);
        if (stop)
        {
            MPCHandler.EmitterStop(this);
        }
        else
        {
            MPCHandler.EmitterStart(this);
        }
    }

    public void StartAtParticle(CCPoint start, Type particle, int max, float maxrate, string soundfile = null)
    {
        StartAtParticle(start, particle, max, maxrate, soundfile, null);
    }

    /// <summary>
    /// Only stores the configuration and notifies MPCHandler; emission begins with Start. A null
    /// parent keeps the current parent, and a null soundfile keeps the earlier sound.
    /// </summary>
    public void StartAtParticle(CCPoint start, Type particle, int max, float maxrate, string soundfile, ObjectView parent)
    {
        if (parent != null && parent != parentObjectView)
        {
            parentObjectView = parent;
        }
        this.ParticleClass = particle;
        this.rate = maxrate;
        rate_counter = 0;
        Max_particles = max;
        this.Point = start;
        if (soundfile != null)
        {
            Sound = soundfile ?? "";
        }
        MPCHandler.EmitterStartAtParticleWithRateSoundParent(this, start, particle, max, maxrate, soundfile, parent);
        return;
    }

    public void Source(CCPoint newpoint)
    {
        if (Point.Equals(newpoint))
        {
            return;
        }
        Point = newpoint;
        MPCHandler.EmitterSource(this, newpoint);
    }

    public void Stop()
    {
        // UpdateParticles stays scheduled after Stop, so existing particles keep moving until they
        // leave the bounds.
        if (stop)
        {
            return;
        }
        stop = true;
        MPCHandler.EmitterStop(this);
    }

    public void Start()
    {
        // While held, Start only marks the emitter so that Resume will start it.
        if (Resumestate > -1)
        {
            Resumestate = 1;
            return;
        }
        if (!stop)
        {
            return;
        }
        stop = false;
        MPCHandler.EmitterStart(this);
        rate_counter = 0;
        Schedule(UpdateParticles);
    }

    public void Hold()
    {
        if (Resumestate == -1)
        {
            Resumestate = !stop ? 1 : 0;
        }
        Stop();
    }

    public void Resume()
    {
        if (Resumestate == 1)
        {
            // Resumestate is cleared before Start is called; otherwise Start would see the held
            // state and only mark it again.
            Resumestate = -1;
            Start();
        }
        Resumestate = -1;
    }

    public bool Stopped()
    {
        return stop;
    }

    public void JumpFrames(int frames)
    {
        // UpdateParticles does not read its timer argument, so each call advances exactly one
        // step.
        for (int i = 0; i < frames; i++)
        {
            UpdateParticles(0.1f);
        }
    }

    public void UpdateParticles(float timer)
    {
        if (parentObjectView == null && Superview is ObjectView)
        {
            parentObjectView = (ObjectView)Superview;
        }
        // Particles advance only when there is no parent ObjectView, or the parent's RoomView is
        // animating; otherwise the frame is skipped. The parent is dropped if it has no RoomView
        // or its room is not displayed, and the superview check above can adopt it again.
        if (parentObjectView != null && !(parentObjectView.RoomView?.Animating ?? false))
        {
            if (parentObjectView.RoomView == null || !DHHouse.Controller.IsDisplayingRoom(parentObjectView.RoomView.Room))
            {
                parentObjectView = null;
            }
            return;
        }
        if (spriteBatchNode.Children != null)
        {
            foreach (ParticleView v in spriteBatchNode.Children)
            {
                v.Update();
                if (!CGRect.ContainsPoint(Bounds, ((CCNode)v).Position))
                {
                    // A particle that left the bounds is recycled with Reset. It is removed
                    // instead when the emitter is over its cap, stopped, or the particle is not of
                    // ParticleClass, so this is how Stop or a class change drains old particles.
                    if (spriteBatchNode.Children.Count > max_particles || stop || ((CCNode)v).GetType() != ParticleClass)
                    {
                        particles.Add(v);
                    }
                    else
                    {
                        v.Reset();
                    }
                }
            }
        }
        foreach (ParticleView v in particles)
        {
            ((CCNode)v).RemoveFromParent(true);
        }
        particles.Clear();
        // Spawns one particle per whole unit in the counter. With rate 2.5 the counter runs 2.5,
        // 1.5, 0.5 (three spawns, ending at -0.5), then 2.0, 1.0 on the next frame (two spawns),
        // for 2.5 per frame on average. Units still count down when the cap or Stop blocks a
        // spawn.
        rate_counter += rate;
        while (rate_counter > 0)
        {
            if (spriteBatchNode.ChildrenCount < max_particles && !stop)
            {
                // ParticleClass needs a public constructor taking a CCPoint and a ParticleEmitter.
                ParticleView p = (ParticleView)Activator.CreateInstance(ParticleClass, Point, this);
                spriteBatchNode.AddChild((CCNode)p, 0);
                p.Reset();
            }
            rate_counter--;
        }

        DHView dh = this;
        // Walks up to the nearest ObjectView ancestor, which owns the background sound.
        while (dh != null && !(dh is ObjectView))
        {
            dh = dh.superview;
        }
        ObjectView ov = (ObjectView)dh;
        if (spriteBatchNode.ChildrenCount == 0)
        {
            Unschedule(UpdateParticles);
            if (ov != null && ov.BackgroundSound != null)
            {
                ov.StopBackgroundSound();
            }
        }
        else
        {
            if (ov != null && ov.BackgroundSound == null && Sound != null)
            {
                ov.PlayBackgroundSound(Sound);
            }
            if (ov != null && Sound != null)
            {
                ov.BackgroundSound.Play();
                // Volume follows how full the emitter is: 15 of 30 particles gives 0.5.
                float targetvolume = (float)spriteBatchNode.ChildrenCount / (float)max_particles;
                if (targetvolume != ov.BackgroundSound.Volume)
                {
                    ov.BackgroundSound.Volume = targetvolume;
                }
            }
        }
    }

    private void RemoveFromSuperview()
    {
        Unschedule(UpdateParticles);
        base.RemoveFromSuperview();
    }

    public RoomView RoomView()
    {
        for (DHView d = this; d != null; d = d.Superview)
        {
            if ((d as RoomView) != null)
            {
                return (RoomView)d;
            }
        }
        return null;
    }

    public void Freeze()
    {
        // Hold saves the running state and stops spawning. Unscheduling then also freezes the
        // existing particles in place until Start schedules the update again.
        Hold();
        Unschedule(UpdateParticles);
    }

    ~ParticleEmitter()
    {
        UnscheduleAll();
    }
}
