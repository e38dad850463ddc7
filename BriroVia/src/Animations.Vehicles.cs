/*
 * Per-frame animation and setup for vehicles in a room: a school bus and an ambulance each have a
 * step method that jiggles the body and keeps a short history of recent X positions. From that
 * history each step picks the facing and the engine or siren pitch, mirrors the body, wheels and
 * seats, drives looping sounds, and applies friction and edge rules when the car is not being
 * moved. Both step methods read part views cached under keys through TempObject. They call their
 * init method again whenever the facing flag differs from the stored lastleft flag. Ambulance_init
 * places the named parts at fixed offsets and caches them, while Ambulance also blinks flares
 * while the siren flag is set. Smaller helpers toggle the siren through the holding object, fade a
 * siren sound, place a car next to a view, and look up a fixed list of vehicle UIDs.
 */
using Claunia.PropertyList;

using System;
using System.Collections.Generic;
using System.Linq;

using CocosSharp;

using ExtensionMethods;

namespace BriroVia
{

  partial class Animations
  {

    // Schoolbus

    public static void Schoolbus(ObjectView car)
    {
      // Parts are found through the TempObject cache. A missing wheel1 means the cache is not
      // filled yet, so the whole frame is skipped.
      var wheel1 = (ObjectView)car.Object.TempObject("wheel1");
      if (wheel1 == null) return;
      var wheel2 = (ObjectView)car.Object.TempObject("wheel2");
      var seat1 = (ObjectView)car.Object.TempObject("seat1");
      var seat2 = (ObjectView)car.Object.TempObject("seat2");
      var seat3 = (ObjectView)car.Object.TempObject("seat3");
      var seat4 = (ObjectView)car.Object.TempObject("seat4");
      var seat5 = (ObjectView)car.Object.TempObject("seat5");
      var seat6 = (ObjectView)car.Object.TempObject("seat6");

      var speed = Math.Abs(car.Object.Vector_x);
      var on = true;
      if (!on)
      {
        car.Object.BoolValue("on", true);
        car.RoomView.PlaySoundMustFinish("car-ignition", true);
      }
      // The % and / operators bind left to right, so this is (random % 2) / 2.5, which is either 0
      // or 0.4. The body moves up by r and the wheels down by r, which gives a one-pixel-scale
      // jiggle each frame.
      var r = Utils.arc4random() % 2 / 2.5f;
      car.Center = new CCPoint(car.Center.X, car.Object.Center.Y + r);
      wheel1.Center = new CCPoint(wheel1.Center.X, wheel1.Object.Center.Y - r);
      wheel2.Center = new CCPoint(wheel2.Center.X, wheel2.Object.Center.Y - r);
      // xpos holds recent view X positions, newest first. Inserting at index 0 and dropping the
      // last entry once the count passes 30 keeps a window of 30 samples.
      var xpos = car.Object.ObjectValue("xpos");
      NSArray array = null;
      if (xpos is NSArray)
      {
        array = (NSArray)xpos;
        array.Insert(0, NSNumber.Wrap((int)car.Center.X));
        if (array.Count > 30)
        {
          array.RemoveAt(array.Count - 1);
          // x is the distance travelled across the whole window. For example, a current X of 700
          // against an oldest sample of 450 gives 250, which is above 200, so the car turns to
          // face right.
          var x = (int)car.Center.X - ((NSArray)xpos)[array.Count - 1].IntValue();
          // Facing changes only while Object.Moving is set. Small moves of 200 px or less keep the
          // current facing.
          if (car.Object.Moving)
          {
            if (x > 200) car.Object.BoolValue("left", false);
            else if (x < -200) car.Object.BoolValue("left", true);
          }
        }
      }
      var left = car.Object.Bool("left");
      if (left)
      {
        // Facing left makes ScaleX negative to mirror the body. ScaleY takes the positive
        // magnitude, so ScaleY stays the unsigned scale in both branches.
        car.ScaleX = -Math.Abs(car.ScaleX);
        car.ScaleY = -car.ScaleX;
        // Wheel angle comes from the body's X position divided by its scale, wrapped to 360, so
        // the wheels turn in step with travel. The sign is negated when the body is mirrored.
        wheel1.Rotation = wheel2.Rotation = -(int)(car.Center.X / car.ScaleY) % 360;
      }
      else
      {
        car.ScaleX = Math.Abs(car.ScaleX);
        // This angle uses ScaleY as it was before the next line updates it.
        wheel1.Rotation = wheel2.Rotation = (int)(car.Center.X / car.ScaleY) % 360;
        car.ScaleY = car.ScaleX;
      }

      var seat = "right";
      var pos = "sitting-right";
      if (left)
      {
        seat = "left";
        pos = "sitting-left";
      }
      // Each seat records which way it faces and is mirrored like the body. A rider, taken as the
      // seat's first subview, gets the matching sitting pose and redraws.
      List<ObjectView> seats = new List<ObjectView> { seat1, seat2, seat3, seat4, seat5, seat6 };
      foreach (ObjectView the_seat in seats)
      {
        the_seat.Object.StringValue("seat", seat);
        the_seat.ScaleX = left ? -Math.Abs(the_seat.ScaleX) : Math.Abs(the_seat.ScaleX);
        the_seat.ScaleY = Math.Abs(the_seat.ScaleX);
        if (the_seat.Subviews.Count > 0)
        {
          var manView = (ObjectView)the_seat.Subviews[0];
          manView.Object.Position_state = pos;
          manView.UpdateImage();
        }
      }

      // The parts are laid out again only when the facing flips, which the lastleft flag detects.
      // This keeps the init call out of every frame.
      if (car.Object.Bool("lastleft") != left)
      {
        car.Object.BoolValue("lastleft", left);
        Schoolbus_init(car);
      }

      // A wheelchair carried as the first child of any subview gets a small velocity in the facing
      // direction. It is re-centred on its model, with a 44 px shift when the car faces left.
      foreach (DHView view in car.AllSubViews)
      {
        if (view.Subviews.Count > 0 && view.Subviews[0] is ObjectView)
        {
          var objview = (ObjectView)view.Subviews[0];
          if (objview.Object.IsType("wheelchair"))
          {
            objview.Object.Vector_x = left ? -0.1f : 0.1f;
            objview.Center = objview.Object.Center;
            if (left)
            {
              objview.Center = new CCPoint(objview.Object.Center.X + 44, objview.Object.Center.Y);
            }
          }
        }
      }
      // The sum of neighbouring differences telescopes to array[0] - array[4], which is how far
      // the car moved over the last four frames. For example, samples 100, 96, 92, 88, 84 give 16.
      float x_speed = 0;
      if (array != null && array.Count > 5)
      {
        for (var i = 1; i < 5; i++)
        {
          x_speed += array[i-1].IntValue() - array[i].IntValue();
        }
      }
      var car_sound = car.RoomView.PlaySoundMustFinish("car", true);
      var pitch = car.Object.Value("pitch");
      car_sound.Loop = true;
      // The target pitch grows with speed. A speed of 16 gives 16/50 + 1 = 1.32. Pitch then steps
      // 0.01 toward it and stays still inside a ±0.01 band, so it never jumps.
      var target_pitch = (Math.Abs(x_speed) / 50) + 1;
      if (pitch < target_pitch - 0.01f)
      {
        pitch += 0.01f;
      }
      else if (pitch > target_pitch + 0.01f)
      {
        pitch -= 0.01f;
      }
      car.Object.ValueValue("pitch", pitch);
      // The first read of Gain is overwritten right away. Gain follows pitch minus 0.5 but can
      // rise by at most 0.05 per frame, then is clamped to 0..1. For example, pitch 1.0 with a
      // current gain of 0.2 gives 0.25.
      var gain = car_sound.Gain;
      gain = pitch - 0.5f;
      if (gain > car_sound.Gain)
      {
        gain = car_sound.Gain + 0.05f;
      }
      gain = Math.Min(gain, 1f);
      gain = Math.Max(gain, 0f);
      car_sound.Gain = gain;
      car_sound.Pitch = pitch;
      // While the car is being moved, the physics below is skipped, and so are its depth and
      // position updates.
      if (car.Object.Moving) return;
      // Z is the bottom edge of the scaled body, so cars lower on screen sort in front. ZPosition
      // multiplies it by 200.
      car.Object.Z = car.Object.Center.Y + car.Object.Height * car.ScaleY / 2;
      car.Layer.ZPosition = 200 * (int)car.Object.Z;
      var allow_looping_around = false;
      // frame_modifier scales friction to a 0.02 s frame. With a 0.04 s interval, friction 0.95
      // becomes 0.95² ≈ 0.9025 per call, so the slowdown does not depend on frame rate.
      var frame_modifier = Animator.Interval() / 0.02;
      var friction = 0.95f;
      var allow_friction_when_exiting = false;

      // Past the left edge, a neighbouring room to the left counts only when ScaleY is above 0.99.
      if (car.Object.Center.X < 0f)
      {
        if (car.ScaleY > 0.99 && DHHouse.SharedDHHouse().GetRoomAlongRightUp(car.Object.Room, -1) != null)
        {
          // With looping on, the model moves to the neighbouring room at its far edge. The view
          // then slides 15 × velocity, fades over 0.5 s and removes itself.
          if (allow_looping_around)
          {
            car.Object.Room.MoveObjectToRoom(car.Object, DHHouse.SharedDHHouse().GetRoomAlongRightUp(car.Object.Room, -1));
            car.Object.Center = new CCPoint(car.Object.Room.Width, car.Object.Center.Y);
            car.UserInteractionEnabled = false;
            Animator.SharedAnimator.StopAnimatingRecursive(car);
            DHView.Animate(0.5, 0, UIViewAnimationOption.CurveEaseInOut, () =>
            {
                car.Center = new CCPoint(car.Center.X + 15 * car.Object.Vector_x, car.Center.Y);
              car.Alpha = 0f;
            }, (bool f) =>
            {
              car.RemoveFromSuperview();
            });
            return;
          }
          // A car driving left faster than 1 that has gone more than 500 px past the edge is
          // stopped.
          if (car.Object.Vector_x < -1 && car.Center.X < -500f)
          {
            car.Object.Vector_x = 0f;
          }
        }
        else
        {
          // With no room to go to, a car still heading out gets the stronger 0.8 friction. A
          // stopped or returning car is pushed back in at 6 px per frame.
          if (car.Object.Vector_x < 0)
          {
            allow_friction_when_exiting = true;
          }
          if (car.Object.Vector_x >= 0)
          {
            car.Object.Vector_x = 6f;
          }
        }
      }
      // This mirrors the left-edge handling. The stop threshold is 1524 on the view X, and the
      // push back in is -6.
      if (car.Object.Center.X > car.Object.Room.Width)
      {
        if (DHHouse.SharedDHHouse().GetRoomAlongRightUp(car.Object.Room, 1) != null)
        {
          if (allow_looping_around)
          {
            car.Object.Room.MoveObjectToRoom(car.Object, DHHouse.SharedDHHouse().GetRoomAlongRightUp(car.Object.Room, 1));
            car.Object.Center = new CCPoint(0, car.Object.Center.Y);
            car.UserInteractionEnabled = false;
            Animator.SharedAnimator.StopAnimatingRecursive(car);
            DHView.Animate(0.5, 0, UIViewAnimationOption.CurveEaseInOut, () =>
            {
              car.Center = new CCPoint(car.Center.X + 15 * car.Object.Vector_x, car.Center.Y);
              car.Alpha = 0f;
            }, (bool f) =>
            {
              car.RemoveFromSuperview();
            });
            return;
          }
          if (car.Object.Vector_x > 1 && car.Center.X > 1524f)
          {
            car.Object.Vector_x = 0f;
          }
        }
        else
        {
          if (car.Object.Vector_x > 0)
          {
            allow_friction_when_exiting = true;
          }
          if (car.Object.Vector_x <= 0)
          {
            car.Object.Vector_x = -6f;
          }
        }
      }
      if (allow_friction_when_exiting)
      {
        friction = 0.8f;
      }
      // Velocity decays by friction^frame_modifier. Anything under 0.01 is snapped to zero so the
      // car comes to a full stop and does not creep.
      car.Object.Vector_x = car.Object.Vector_x * (float) Math.Pow(friction, frame_modifier);
      if (Math.Abs(car.Object.Vector_x) < 0.01)
      {
        car.Object.Vector_x = 0f;
      }
      // The model moves first and the view copies only its X. The view's Y keeps the jiggle offset
      // set above.
      car.Object.Center = new CCPoint(car.Object.Center.X + car.Object.Vector_x, car.Object.Center.Y);
      car.Center = new CCPoint(car.Object.Center.X, car.Center.Y);
    }

    // others

    public static void Ambulance_init(ObjectView car)
    {
      // Unless the hashed key matches the fixed value, the ambulance is kept only while the
      // MPCHandler singleton reports Connected. Otherwise the view is removed and setup stops.
      if (DHHouse.SHA("hospital") != 2024242177u)
      { var mc = MPCHandler.Singleton();
        if (!mc.Connected)
        {
          car.RemoveFromSuperview();
          return;
        }
      }

      // A seat1 missing from the cache marks the first setup. On that pass the position history is
      // created (capacity 51) if it is NSNull, or emptied otherwise, so old samples cannot decide
      // the facing.
      if ((ObjectView)car.Object.TempObject("seat1") == null)
      {
        var xpos = car.Object.ObjectValue("xpos");
        if (xpos is NSNull)
        {
          xpos = new NSArray(51);
          car.Object.ObjectValue("xpos", xpos);
        }
        else
        {
          ((NSArray)xpos).Clear();
        }
      }

      // The looping siren is started muted. The step methods then fade its gain in or out.
      FISound siren_sound = car.RoomView.PlaySoundMustFinish("siren", true);
      siren_sound.Gain = 0;

      ObjectView hover = null;
      // The direct child named "ambulance view" becomes the clipping container. It is centred
      // horizontally with its top at the car's top.
      foreach (ObjectView view in car.Subviews)
      {
        if (view == null)
        {
          continue;
        }
        if (view.Object.Name.IsEqualToString("ambulance view"))
        {
          view.Object.Center = new CCPoint(car.Object.Width / 2f, view.Object.Height / 2f);
          hover = view;
          view.Center = view.Object.Center;
          view.ClipsToBounds = true;
        }
      }
      // The loop walks a copy of AllSubViews because seats are moved into the container during the
      // loop. Each named part gets a fixed local centre, an optional scale and a ZPosition, and
      // most are cached under a TempObject key for the step methods.
      foreach (DHView view in new List<DHView>(car.AllSubViews))
      {
        if (!(view is ObjectView))
        {
          continue;
        }
        var objv = (ObjectView)view;

        if (objv.Object.Name.IsEqualToString("ambulance seat 1"))
        {
          objv.Object.Center = new CCPoint(360f, 260f);
          objv.Center = objv.Object.Center;
          car.Object.TempObject("seat1", objv);
          objv.Scale = 0.9f;
          objv.Layer.ZPosition = 190;
          // Seats are moved into the clipping container, so their riders are clipped to the cabin.
          hover.AddSubview(objv);
          continue;
        }
        if (objv.Object.Name.IsEqualToString("ambulance seat 3"))
        {
          objv.Object.Center = new CCPoint(405f, 215f);
          objv.Center = objv.Object.Center;
          car.Object.TempObject("seat3", objv);
          objv.Scale = 0.8f;
          objv.Layer.ZPosition = 170;
          hover.AddSubview(objv);
          continue;
        }
        if (objv.Object.Name.IsEqualToString("ambulance sleep hover"))
        {
          objv.Object.Center = new CCPoint(205 + 5f, 167);
          objv.Center = objv.Object.Center;
          car.Object.TempObject("bed", objv);
          objv.ScaleY = 0.7f;
          // The stretcher is mirrored horizontally with a negative ScaleX.
          objv.ScaleX = -0.7f;
          objv.Layer.ZPosition = 170;
          continue;
        }
        if (objv.Object.Name.IsEqualToString("ambulance blanket"))
        {
          objv.Object.Center = new CCPoint(222f, 160);
          objv.Center = objv.Object.Center;
          car.Object.TempObject("blanket", objv);
          objv.Layer.ZPosition = 180;
          continue;
        }
        if (objv.Object.Name.IsEqualToString("ambulance bags"))
        {
          objv.Object.Center = new CCPoint(170f, 100f);
          objv.Center = objv.Object.Center;
          car.Object.TempObject("carbags", objv);
          objv.Scale = 0.85f;
          objv.Layer.ZPosition = 181;
          continue;
        }
        if (objv.Object.Name.IsEqualToString("ambulance wheel 1"))
        {
          objv.Object.Center = new CCPoint(98f, 301f);
          objv.Center = objv.Object.Center;
          car.Object.TempObject("wheel1", objv);
          // Wheels, tank, brake light, flares and switches get ZPositions of 800000 and above,
          // which places them in front of the seats and blanket (170–190).
          objv.Layer.ZPosition = 800000;
          continue;
        }
        if (objv.Object.Name.IsEqualToString("ambulance wheel 2"))
        {
          objv.Object.Center = new CCPoint(440f, 305f);
          objv.Center = objv.Object.Center;
          car.Object.TempObject("wheel2", objv);
          objv.Layer.ZPosition = 800000;
          continue;
        }
        if (objv.Object.Name.IsEqualToString("fuel tank"))
        {
          objv.Object.Center = new CCPoint(65, 127);
          objv.Center = objv.Object.Center;
          objv.Layer.ZPosition = 800000;
          car.Object.TempObject("tank", objv);
          continue;
        }
        if (objv.Object.Name.IsEqualToString("car horn"))
        {
          objv.Object.Center = new CCPoint(375f, 120f);
          objv.Center = objv.Object.Center;
          continue;
        }
        if (objv.Object.Name.IsEqualToString("brake light"))
        {
          objv.Object.Center = new CCPoint(34, 110);
          objv.Center = objv.Object.Center;
          objv.Layer.ZPosition = 800000;
          car.Object.TempObject("brakelight", objv);
          continue;
        }
        if (objv.Object.Name.IsEqualToString("flare1"))
        {
          objv.Object.Center = new CCPoint(375f, 41f);
          objv.Center = objv.Object.Center;
          objv.Layer.ZPosition = 800200;
          car.Object.TempObject("flare1", objv);
          objv.Scale = 1.5f;
          continue;
        }
        if (objv.Object.Name.IsEqualToString("flare2"))
        {
          objv.Object.Center = new CCPoint(406f, 21f);
          objv.Center = objv.Object.Center;
          objv.Layer.ZPosition = 800000;
          car.Object.TempObject("flare2", objv);
          objv.Scale = 1.5f;
          continue;
        }
        if (objv.Object.Name.IsEqualToString("flare3"))
        {
          objv.Object.Center = new CCPoint(128f, 41f);
          objv.Center = objv.Object.Center;
          objv.Layer.ZPosition = 800000;
          car.Object.TempObject("flare3", objv);
          continue;
        }
        if (objv.Object.Name.IsEqualToString("flare4"))
        {
          objv.Object.Center = new CCPoint(315f, 39f);
          objv.Center = objv.Object.Center;
          objv.Layer.ZPosition = 800000;
          car.Object.TempObject("flare4", objv);
          continue;
        }
        if (objv.Object.Name.IsEqualToString("flare5"))
        {
          objv.Object.Center = new CCPoint(410, 60);
          objv.Center = objv.Object.Center;
          objv.Layer.ZPosition = 800400;
          car.Object.TempObject("flare5", objv);
          objv.Scale = 0.8f;
          continue;
        }
        if (objv.Object.Name.IsEqualToString("flare6"))
        {
          objv.Object.Center = new CCPoint(426, 46);
          objv.Center = objv.Object.Center;
          objv.Layer.ZPosition = 800200;
          car.Object.TempObject("flare6", objv);
          objv.Scale = 0.8f;
          continue;
        }
        if (objv.Object.Name.IsEqualToString("flare7"))
        {
          objv.Object.Center = new CCPoint(156f, 38f);
          objv.Center = objv.Object.Center;
          objv.Layer.ZPosition = 800200;
          car.Object.TempObject("flare7", objv);
          continue;
        }
        if (objv.Object.Name.IsEqualToString("flare8"))
        {
          objv.Object.Center = new CCPoint(294f, 40f);
          objv.Center = objv.Object.Center;
          objv.Layer.ZPosition = 800200;
          car.Object.TempObject("flare8", objv);
          continue;
        }
        if (objv.Object.Name.IsEqualToString("siren switch front"))
        {
          objv.Object.Center = new CCPoint(345, 40);
          objv.Center = objv.Object.Center;
          objv.Layer.ZPosition = 800800;
          continue;
        }
        if (objv.Object.Name.IsEqualToString("siren switch back"))
        {
          objv.Object.Center = new CCPoint(140, 40);
          objv.Center = objv.Object.Center;
          objv.Layer.ZPosition = 800800;
          continue;
        }
      }

      // When the car faces left, seat1 and seat3 swap centre, scale and depth.
      if (car.Object.Bool("left"))
      {
        var seat1 = (ObjectView)car.Object.TempObject("seat1");
        var seat3 = (ObjectView)car.Object.TempObject("seat3");

        var tempz = seat1.Layer.ZPosition;
        var tempc = seat1.Center;
        var temps = seat1.Scale;

        seat1.Center = seat3.Center;
        seat1.Scale = seat3.Scale;
        seat1.Layer.ZPosition = seat3.Layer.ZPosition;

        seat3.Center = tempc;
        seat3.Layer.ZPosition = tempz;
        seat3.Scale = temps;
      }
    }
    public static void Toggle_siren(ObjectView siren)
    {
      // The siren flag lives on the object holding the switch, which is held_by. Each call inverts
      // that flag.
      var car = siren.Object.held_by;
      car.BoolValue("siren", !car.Bool("siren"));
    }

    public static void MPC_ambulanceXXX(ObjectView car)
    {
      // Pitch comes from the car's stored pitch value. With the siren on, gain rises toward pitch
      // − 0.5 by at most 0.05 per call. With it off, gain drops 0.01 per call and pitch is tied to
      // gain + 0.5, so the tone slides down as it fades. Gain is clamped to 0..1.
      FISound siren_sound = car.RoomView.PlaySoundMustFinish("siren", true);
      siren_sound.Pitch = car.Object.Value("pitch");
      siren_sound.Loop = true;
      var gain = siren_sound.Gain;
      if (car.Object.Bool("siren"))
      {
        gain = siren_sound.Pitch - 0.5f;
        if (gain > siren_sound.Gain)
        {
          gain = siren_sound.Gain + 0.05f;
        }
      }
      else
      {
        gain -= 0.01f;
        siren_sound.Pitch = gain + 0.5f;
      }
      gain = Math.Min(gain, 1f);
      gain = Math.Max(gain, 0f);
      siren_sound.Gain = gain;
    }

    public static void Ambulance(ObjectView car)
    {
      var blanket = (ObjectView)car.Object.TempObject("blanket");
      var bed = (ObjectView)car.Object.TempObject("bed");
      // The bed is cached by Ambulance_init, so a null bed means setup has not run.
      if (bed == null) return; // hasn't been initialized yet
      var p = bed?.Object.GetObjectOn("ambulance");
      // The blanket shows only when someone other than a baby lies on the bed.
      blanket.Hidden = p == null || p.PersonType.IsEqualToString("baby");
      var f1 = (ObjectView)car.Object.TempObject("flare1");
      var f2 = (ObjectView)car.Object.TempObject("flare2");
      var f3 = (ObjectView)car.Object.TempObject("flare3");
      var f4 = (ObjectView)car.Object.TempObject("flare4");
      var f5 = (ObjectView)car.Object.TempObject("flare5");
      var f6 = (ObjectView)car.Object.TempObject("flare6");
      var f7 = (ObjectView)car.Object.TempObject("flare7");
      var f8 = (ObjectView)car.Object.TempObject("flare8");

      if (car.Object.Bool("siren"))
      {
        // UTC ticks are 100 ns each, so dividing by 10^7 gives seconds.
        var seconds = DateTime.UtcNow.Ticks / 10000000.0;
        // t counts 20 steps per second, so t % 20 repeats every second. f1 can show in the first
        // half-second and f2 in the second, and both only on even steps, which makes them flicker.
        // For example, t = 2006 gives 6 and even, so f1 shows and f2 is hidden.
        var t = (ulong)(seconds * 20);
        f1.Hidden = t % 20 > 10 || t % 2 != 0;
        f2.Hidden = t % 20 < 10 || t % 2 != 0;
        // The other pairs use 16 and 25 steps per second, so they drift in and out of phase with
        // f1 and f2.
        t = (ulong)(seconds * 16);
        f3.Hidden = f4.Hidden = t % 20 > 10 || t % 2 != 0;
        f7.Hidden = f8.Hidden = t % 20 < 10 || t % 2 != 0;
        t = (ulong)(seconds * 25);
        f5.Hidden = t % 20 > 10 || t % 2 != 0;
        f6.Hidden = t % 20 < 10 || t % 2 != 0;
        Bother_dog(car);
      }
      else {
        f1.Hidden = true;
        f2.Hidden = true;
        f3.Hidden = true;
        f4.Hidden = true;
        f5.Hidden = true;
        f6.Hidden = true;
        f7.Hidden = true;
        f8.Hidden = true;
      }

      var wheel1 = (ObjectView)car.Object.TempObject("wheel1");
      var wheel2 = (ObjectView)car.Object.TempObject("wheel2");
      var seat1 = (ObjectView)car.Object.TempObject("seat1");
      var seat3 = (ObjectView)car.Object.TempObject("seat3");

      var speed = Math.Abs(car.Object.Vector_x);
      var on = car.Object.Bool("on");
      // An occupied front or back seat starts the engine. The first such frame sets the on and
      // siren flags and plays the ignition once. When both seats are empty, both flags are
      // cleared.
      if (seat1.Object.GetObjectOn("seat") != null || seat3.Object.GetObjectOn("seat") != null) {
        if (!on)
        {
          car.Object.BoolValue("on", true);
          car.Object.BoolValue("siren", true);
          car.RoomView.PlaySoundMustFinish("car-ignition", true);
        }
        var r = Utils.arc4random() % 2 / 2.5f;
        car.Center = new CCPoint(car.Center.X, car.Object.Center.Y + r);
        wheel1.Center = new CCPoint(wheel1.Center.X, wheel1.Object.Center.Y - r);
        wheel2.Center = new CCPoint(wheel2.Center.X, wheel2.Object.Center.Y - r);
      }
      else if (on)
      {
        car.Object.BoolValue("on", false);
        car.Object.BoolValue("siren", false);
      }
      var xpos = car.Object.ObjectValue("xpos");
      NSArray array = null;
      if (xpos is NSArray)
      {
        array = (NSArray)xpos;
      }
      // The history works the same way as the bus: newest sample first, a cap of 30, and a facing
      // change once travel over the window passes ±200 px while Object.Moving is set.
      array.Insert(0, NSNumber.Wrap((int)car.Center.X));
      if (array.Count > 30)
      {
        array.RemoveAt(array.Count - 1);
        var x = (int)car.Center.X - ((NSArray)xpos)[array.Count - 1].IntValue();
        if (car.Object.Moving)
        {
          if (x > 200) car.Object.BoolValue("left", false);
          else if (x < -200) car.Object.BoolValue("left", true);
        }
      }
      var left = car.Object.Bool("left");
      if (left)
      {
        car.ScaleX = -Math.Abs(car.ScaleX);
        car.ScaleY = -car.ScaleX;
        // The extra division by 1.2 makes the ambulance wheels turn less per pixel than the bus
        // wheels.
        wheel1.Rotation = wheel2.Rotation = -(int)(car.Center.X / 1.2 / car.ScaleY) % 360;
      }
      else
      {
        car.ScaleX = Math.Abs(car.ScaleX);
        car.ScaleY = car.ScaleX;
        wheel1.Rotation = wheel2.Rotation = (int)(car.Center.X / 1.2 / car.ScaleY) % 360;
      }

      var seat = "right";
      var pos = "sitting-right";
      if (left)
      {
        seat = "left";
        pos = "sitting-left";
      }
      // Only the two cached seats are updated. Their riders get the sitting pose that matches the
      // facing.
      List<ObjectView> seats = new List<ObjectView> { seat1, seat3 };
      foreach (ObjectView the_seat in seats)
      {
        the_seat.Object.StringValue("seat", seat);
        the_seat.ScaleX = left ? -Math.Abs(the_seat.ScaleX) : Math.Abs(the_seat.ScaleX);
        the_seat.ScaleY = Math.Abs(the_seat.ScaleX);
        if (the_seat.Subviews.Count > 0)
        {
          var manView = (ObjectView)the_seat.Subviews[0];
          manView.Object.Position_state = pos;
          manView.UpdateImage();
        }
      }

      // A facing change runs Ambulance_init again, which re-places the parts and swaps the seats
      // for the new direction.
      if (car.Object.Bool("lastleft") != left)
      {
        car.Object.BoolValue("lastleft", left);
        Ambulance_init(car);
      }

      float x_speed = 0;
      if (array != null && array.Count > 5)
      {
        for (var i = 1; i < 5; i++)
        {
          x_speed += array[i - 1].IntValue() - array[i].IntValue();
        }
      }
      FISound siren_sound2 = car.RoomView.PlaySoundMustFinish("siren", true);
      var pitch = car.Object.Value("pitch");
      siren_sound2.Loop = true;
      // The siren target pitch is 1 + |speed| / 500, so speed 50 gives 1.1. Math.Min stops the
      // rise from overshooting the target.
      var target_pitch = (Math.Abs(x_speed) / 500) + 1;
      if (pitch < target_pitch)
      {
        pitch = Math.Min(target_pitch, pitch + 0.01f);
      }
      else if (pitch > target_pitch)
      {
        pitch -= 0.01f;
      }
      var gain2 = siren_sound2.Gain;
      // The gain rules match MPC_ambulanceXXX. When the siren is off, the pitch follows the fading
      // gain as well, and that pitch is stored for the next frame.
      if (car.Object.Bool("siren"))
      {
        gain2 = pitch - 0.5f;
        if (gain2 > siren_sound2.Gain)
        {
          gain2 = siren_sound2.Gain + 0.05f;
        }
      }
      else
      {
        gain2 -= 0.01f;
        pitch = gain2 + 0.5f;
      }
      gain2 = Math.Min(gain2, 1f);
      gain2 = Math.Max(gain2, 0f);
      siren_sound2.Gain = gain2;
      siren_sound2.Pitch = pitch;
      car.Object.ValueValue("pitch", pitch);
      // Depth, friction and edge handling from here on match Schoolbus. The difference is that a
      // looping exit stops the siren before the view is removed.
      if (car.Object.Moving) return;
      car.Object.Z = car.Object.Center.Y + car.Object.Height * car.ScaleY / 2;
      car.Layer.ZPosition = 200 * (int)car.Object.Z;
      var allow_looping_around = false;
      var frame_modifier = Animator.Interval() / 0.02;
      var friction = 0.95f;
      var allow_friction_when_exiting = false;

      if (car.Object.Center.X < 0f)
      {
        if (car.ScaleY > 0.99 && DHHouse.SharedDHHouse().GetRoomAlongRightUp(car.Object.Room, -1) != null)
        {
          if (allow_looping_around)
          {
            car.Object.Room.MoveObjectToRoom(car.Object, DHHouse.SharedDHHouse().GetRoomAlongRightUp(car.Object.Room, -1));
            car.Object.Center = new CCPoint(car.Object.Room.Width, car.Object.Center.Y);
            car.UserInteractionEnabled = false;
            Animator.SharedAnimator.StopAnimatingRecursive(car);
            DHView.Animate(0.5, 0, UIViewAnimationOption.CurveEaseInOut, () =>
            {
              car.Center = new CCPoint(car.Center.X + 15 * car.Object.Vector_x, car.Center.Y);
              car.Alpha = 0f;
            }, (bool f) =>
            {
              car.RoomView.StopSound("siren");
              car.RemoveFromSuperview();
            });
            return;
          }
          if (car.Object.Vector_x < -1f && car.Center.X < -500f)
          {
            car.Object.Vector_x = 0;
          }
        }
        else
        {
          if (car.Object.Vector_x < 0)
          {
            allow_friction_when_exiting = true;
          }
          if (car.Object.Vector_x >= 0)
          {
            car.Object.Vector_x = 6f;
          }
        }
      }
      if (car.Object.Center.X > car.Object.Room.Width)
      {
        if (DHHouse.SharedDHHouse().GetRoomAlongRightUp(car.Object.Room, 1) != null)
        {
          if (allow_looping_around)
          {
            car.Object.Room.MoveObjectToRoom(car.Object, DHHouse.SharedDHHouse().GetRoomAlongRightUp(car.Object.Room, 1));
            car.Object.Center = new CCPoint(0, car.Object.Center.Y);
            car.UserInteractionEnabled = false;
            Animator.SharedAnimator.StopAnimatingRecursive(car);
            DHView.Animate(0.5, 0, UIViewAnimationOption.CurveEaseInOut, () =>
            {
              car.Center = new CCPoint(car.Center.X + 15 * car.Object.Vector_x, car.Center.Y);
              car.Alpha = 0f;
            }, (bool f) =>
            {
              car.RoomView.StopSound("siren");
              car.RemoveFromSuperview();
            });
            return;
          }
          if (car.Object.Vector_x > 1 && car.Center.X > 1524f)
          {
            car.Object.Vector_x = 0;
          }
        }
        else
        {
          if (car.Object.Vector_x > 0)
          {
            allow_friction_when_exiting = true;
          }
          if (car.Object.Vector_x <= 0)
          {
            car.Object.Vector_x = -6f;
          }
        }
      }
      if (allow_friction_when_exiting)
      {
        friction = 0.8f;
      }
      car.Object.Vector_x = car.Object.Vector_x * (float)Math.Pow(friction, frame_modifier);
      if (Math.Abs(car.Object.Vector_x) < 0.01)
      {
        car.Object.Vector_x = 0;
      }
      car.Object.Center = new CCPoint(car.Object.Center.X + car.Object.Vector_x, car.Object.Center.Y);
      car.Center = new CCPoint(car.Object.Center.X, car.Center.Y);
    }

    public static void Fetch_car(ObjectView view)
    {
      // The car to bring is found by the UID in this view's "car" string.
      DHObject car = DHHouse.GetObjectWithUID(view.Object.String("car"));
      // Nothing happens once the car has left its original room, so a car that was already fetched
      // is not moved again.
      if (car.Room != car.GetOriginalRoom()) return;
      view.RoomView.Room.AddObject(car);
      car.Center = view.Center;
      // The car takes the view's position and facing, then the room view is marked for redraw.
      car.BoolValue("left", view.Object.Bool("left"));
      view.RoomView.SetNeedsDisplay();
    }

    public static void Exhaust_init(ObjectView view)
    {
      // Each of these seven UIDs is looked up and passed with this view to _find_vehicleView.
      List<string> objects = new List<string>();
      objects.Add("car");
      objects.Add("car2");
      objects.Add("ambulance");
      objects.Add("schoolbus");
      objects.Add("convertible");
      objects.Add("suv");
      objects.Add("pickup");
      foreach (var carname in objects)
      {
        DHObject car = DHHouse.GetObjectWithUID(carname);
        _find_vehicleView(car, view);
      }
    }

  }
}
