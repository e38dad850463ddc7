/*
 * Static handlers on the partial Animations class that drive interactive props: a toaster, bread,
 * a microwave, a waterfall, a barbecue, pencil and syringe boxes, cone, cup, straw, tray, saucer,
 * plate and fork stacks, a stage backdrop lever, a light switch, a piano, auditorium music, a
 * school bell, a photocopier and a clock. Each handler takes the ObjectView it acts on and keeps
 * state on that view's DHObject under keys such as "toasting", "cooked", "on", "backdrop" and
 * "last_time", so the state carries over between calls. The stack and box init handlers treat the
 * first object in a holder slot as a hidden prototype and add copies of it. They do nothing when
 * the MPCHandler singleton exists and reports IsRoomClient. Multi-step motions are chained through
 * DHView.Animate completion callbacks, so each step starts only after the previous one ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Claunia.PropertyList;
using CocosSharp;
using ExtensionMethods;

namespace BriroVia;

internal partial class Animations
{
	/// <summary>
	/// Pops the slices out of a toaster. It returns early when neither "toaster" nor "toaster2"
	/// holds anything, or when no "toasting" start time is stored. After 2.5 seconds of toasting,
	/// each slice is replaced by a copy of the "prototoast" object. The replacements, or the plain
	/// slices if toasting was shorter, then jump out, tilt and settle while the handle drops.
	/// </summary>
	public static void Poptoaster(ObjectView toaster)
	{
		DHObject toast = toaster.Object.GetObjectOn("toaster");
		DHObject toast2 = toaster.Object.GetObjectOn("toaster2");
		if (toast == null && toast2 == null)
		{
			return;
		}
		if (toaster.Object.ObjectValue("toasting").ToObject() == null)
		{
			return;
		}
		ObjectView bread = toaster.FindObjectView(toast);
		ObjectView bread2 = toaster.FindObjectView(toast2);
		DHObject handleObj = toaster.Object.GetObjectOn("toasterhandle");
		ObjectView handle = toaster.FindObjectView(handleObj);
		DateTime? toastingSince = toaster.Object.ObjectValue("toasting").ToObject() as DateTime?;
		// Example: toasting that began 3 seconds ago gives 3 > 2.5, so the slices turn into toast.
		// At 2 seconds they pop up still as plain bread.
		if (DateTime.UtcNow.Subtract(toastingSince.Value).TotalSeconds > 2.5)
		{
			if (bread != null)
			{
				// The object on the "prototoast" slot is only a template; the copy becomes the
				// toast and the template stays on its slot for later rounds.
				DHObject newToast = toaster.Object.GetObjectOn("prototoast");
				newToast = newToast.Copy();
				newToast.Position_state = bread.Object.Position_state;
				newToast.State = bread.Object.State;
				// The copy takes the slot the bread held. Reassigning bread after Destroy lets the
				// animation code below move the new toast rather than the destroyed view.
				toaster.Object.HoldOn(newToast, "toaster");
				newToast.Center = bread.Object.Center;
				ObjectView newToastView = new ObjectView(newToast);
				newToastView.Center = newToastView.Object.Center;
				toaster.AddSubview(newToastView);
				// Matching the old slice's z position keeps the toast in the same drawing order
				// relative to the toaster.
				newToastView.Layer.ZPosition = bread.Layer.ZPosition;
				bread.Destroy();
				bread = newToastView;
			}
			if (bread2 != null)
			{
				DHObject newToast2 = toaster.Object.GetObjectOn("prototoast");
				newToast2 = newToast2.Copy();
				newToast2.Position_state = bread2.Object.Position_state;
				newToast2.State = bread2.Object.State;
				toaster.Object.HoldOn(newToast2, "toaster2");
				newToast2.Center = bread2.Object.Center;
				ObjectView newToastView2 = new ObjectView(newToast2);
				newToastView2.Center = newToastView2.Object.Center;
				toaster.AddSubview(newToastView2);
				newToastView2.Layer.ZPosition = bread2.Layer.ZPosition;
				bread2.Destroy();
				bread2 = newToastView2;
			}
			// Two puffs are created, and each one's vertical velocity is halved right after
			// creation.
			CreateSmokePuff(toaster).Vector_y /= 2f;
			CreateSmokePuff(toaster).Vector_y /= 2f;
		}
		// The model centers set here are the resting points, (26, 7) for the first slot and (32,
		// 5) for the second; the second animation stage moves the views back onto them.
		if (bread != null)
		{
			bread.Object.Center = new CCPoint(26f, 7f);
		}
		if (bread2 != null)
		{
			bread2.Object.Center = new CCPoint(32f, 5f);
		}
		// The handle's model center moves down by 13, and the first animation stage carries the
		// handle view to it.
		handleObj.Center = new CCPoint(handleObj.Center.X, handleObj.Center.Y - 13f);
		// Stage one (0.12 s) throws the slice views up to y −5 with a 5 degree tilt. Stage two
		// (0.1 s) drops them back onto their model centers. Stage three (0.05 s) straightens them.
		DHView.Animate(0.12, 0.0, UIViewAnimationOption.CurveEaseInOut, delegate
		{
			if (bread != null)
			{
				bread.Center = new CCPoint(26f, -5f);
				bread.Rotation = 5f;
			}
			handle.Center = handleObj.Center;
			if (bread2 != null)
			{
				bread2.Center = new CCPoint(34f, -5f);
				bread2.Rotation = 5f;
			}
		}, delegate
		{
			DHView.Animate(0.1, 0.0, UIViewAnimationOption.CurveEaseInOut, delegate
			{
				if (bread != null)
				{
					bread.Center = bread.Object.Center;
				}
				if (bread2 != null)
				{
					bread2.Center = bread2.Object.Center;
				}
			}, delegate
			{
				DHView.Animate(0.05, 0.0, UIViewAnimationOption.CurveEaseInOut, delegate
				{
					if (bread != null)
					{
						bread.Rotation = 0f;
					}
					if (bread2 != null)
					{
						bread2.Rotation = 0f;
					}
				}, delegate
				{
				});
			});
		});
		// Clearing "toasting" makes any later call return at the second early check until toasting
		// is started again.
		toaster.Object.ObjectValue("toasting", null);
		if (bread != null)
		{
			// The popped slices accept touches again, so they can be picked up.
			bread.UserInteractionEnabled = true;
		}
		if (bread2 != null)
		{
			bread2.UserInteractionEnabled = true;
		}
		toaster.Object.State = "";
		toaster.UpdateImage();
		toaster.RoomView.PlaySoundMustFinish("toaster-up", finish: false);
		Bother_dog(toaster);
	}

	/// <summary>
	/// Puts the packet in its "shelf" position state when the room image is "supermarket.jpg" or
	/// when its holder is of type "bag". Otherwise the position state is left as it was, and the
	/// image is redrawn in both cases.
	/// </summary>
	public static void Bread_packet(ObjectView packet)
	{
		if (packet.RoomView.Room.Image.IsEqualToString("supermarket.jpg"))
		{
			packet.Object.Position_state = "shelf";
		}
		// With no holder, the ?. gives null and ?? false treats the packet as not being in a bag.
		if (packet.Object.Held_by?.IsType("bag") ?? false)
		{
			packet.Object.Position_state = "shelf";
		}
		packet.UpdateImage();
	}

	/// <summary>
	/// Runs Cook, then acts on the "cooked" value. From 50 up, the browned overlay is shown and
	/// fades in by 2 opacity per call. The first such call also makes the bread edible, resets the
	/// overlay's opacity and switches its sound to "omnom". Below 50, the overlay stays hidden and
	/// "cooked" rises by 1 only when "heat" is exactly 300.
	/// </summary>
	public static void Toast(ObjectView bread)
	{
		Cook(bread);
		float cooked = bread.Object.Value("cooked");
		CCSprite overlaysprite = bread.Overlaysprite;
		if (cooked >= 50f)
		{
			bool justCooked = !overlaysprite.Visible;
			overlaysprite.Visible = true;
			if (justCooked)
			{
				bread.Object.BoolValue("dont_eat", val: false);
				overlaysprite.Opacity = 0;
				bread.ChangeSound("omnom");
			}
			// Example: starting from 0, opacity rises 2 per call and stops at 254, which takes 127
			// calls, because the check is < 254.
			if (overlaysprite.Opacity < 254)
			{
				overlaysprite.Opacity += 2;
			}
			return;
		}
		overlaysprite.Visible = false;
		float heat = bread.Object.Value("heat");
		// Example: at a steady heat of exactly 300, and with nothing else changing "cooked", a
		// slice at 0 reaches the 50 threshold after 50 calls.
		if (heat == 300f)
		{
			cooked += 1f;
			bread.Object.ValueValue("cooked", cooked);
		}
	}

	/// <summary>
	/// Shows the same overlay fade as Toast, driven only by the stored "cooked" value. It does not
	/// call Cook, never changes "cooked" or "dont_eat", and plays no sound.
	/// </summary>
	public static void MPC_toast(ObjectView bread)
	{
		float cooked = bread.Object.Value("cooked");
		CCSprite overlaysprite = bread.Overlaysprite;
		if (cooked >= 50f)
		{
			bool justCooked = !overlaysprite.Visible;
			overlaysprite.Visible = true;
			if (justCooked)
			{
				overlaysprite.Opacity = 0;
			}
			if (overlaysprite.Opacity < 254)
			{
				overlaysprite.Opacity += 2;
			}
		}
		else
		{
			overlaysprite.Visible = false;
		}
	}

	/// <summary>
	/// Ignored while the microwave's sound is still playing. It starts only when the "microwave
	/// door" object is closed, and then sets the door's state to "on" and redraws it.
	/// </summary>
	public static void Microwave(ObjectView view)
	{
		if (view.SoundPlaying)
		{
			return;
		}
		ObjectView door = view.RoomView.FindObjectViewWithName("microwave door");
		if (!door.Object.Open)
		{
			view.PlaySound(-1f);
			door.Object.State = "on";
			door.UpdateImage();
		}
	}

	/// <summary>
	/// Skipped entirely on the iPhone device type. "frameselapsed" counts down, and when it falls
	/// below 1 a new random frame from 0 to 3 is picked, always different from the last one. The
	/// state is set to the frame number as text, so UpdateImage shows that frame.
	/// </summary>
	public static void Waterfall(ObjectView fire)
	{
		if (DHHouse.DeviceType() == DeviceType.iPhone)
		{
			return;
		}
		if (fire.Object.Value("frameselapsed") < 1f)
		{
			int lastFrame = (int)fire.Object.Value("frame");
			// With only four choices, a stored frame outside 0 to 3 lets the loop end at once.
			// Otherwise each retry has a 3 in 4 chance of ending it.
			int frame = Utils.arc4random() % 4;
			while (frame == lastFrame)
			{
				frame = Utils.arc4random() % 4;
			}
			fire.Object.ValueValue("frame", frame);
			// Example: the countdown is reset to 5 and then goes 5→4→3→2→1→0 on the following
			// calls, so the frame changes on every sixth call.
			fire.Object.ValueValue("frameselapsed", 5);
			fire.Object.State = frame.ToString();
			fire.UpdateImage();
		}
		else
		{
			fire.Object.ValueValue("frameselapsed", fire.Object.Value("frameselapsed") - 1f);
		}
	}

	/// <summary>
	/// Adds a large emitter, 2048 by 1768 starting at (−1024, −768), so that smoke can drift well
	/// outside the view. Particles start from (1024, 768) in the emitter's coordinates.
	/// </summary>
	public static void Bbq_smoke_init(ObjectView view)
	{
		ParticleEmitter particleEmitter = new ParticleEmitter(CGRect.Make(-1024f, -768f, 2048f, 1768f));
		view.AddSubview(particleEmitter);
		// Device types ordered after iPhoneRetina get 25 smoke particles and the rest get 15.
		if (DHHouse.DeviceType() > DeviceType.iPhoneRetina)
		{
			particleEmitter.StartAtParticle(new CCPoint(1024f, 768f), typeof(BBQSmokeParticle), 25, 0.01f);
		}
		else
		{
			particleEmitter.StartAtParticle(new CCPoint(1024f, 768f), typeof(BBQSmokeParticle), 15, 0.01f);
		}
		DHObject flames = view.RoomView.Room.FindObjectWithName("bbq flames");
		// Start is called only when the room's "bbq flames" object is on, so the smoke matches the
		// fire state when the room loads.
		if (flames.Bool("on"))
		{
			particleEmitter.Start();
		}
	}

	/// <summary>
	/// Reuses the last ParticleEmitter found among the subviews, so running init again never adds a
	/// second one. Otherwise it creates an emitter the size of the object, with 12 flame particles
	/// rising from its horizontal center at y 40 and the "fireplace.m4a" sound. It then starts or
	/// stops the emitter to match "on".
	/// </summary>
	public static void Bbqinit(ObjectView view)
	{
		ParticleEmitter particleEmitter = null;
		foreach (DHView subview in view.Subviews)
		{
			if (subview is ParticleEmitter)
			{
				particleEmitter = (ParticleEmitter)subview;
			}
		}
		if (particleEmitter == null)
		{
			particleEmitter = new ParticleEmitter(CGRect.Make(0f, 0f, view.Object.Width, view.Object.Height));
			view.AddSubview(particleEmitter);
			particleEmitter.StartAtParticle(new CCPoint(view.Object.Width / 2f, 40f), typeof(BBQ), 12, 12f, "fireplace.m4a");
		}
		if (view.Object.Bool("on"))
		{
			particleEmitter.Start();
		}
		else
		{
			particleEmitter.Stop();
		}
	}

	/// <summary>
	/// Toggles the barbecue using the fire emitter's Stopped state: a running fire is stopped
	/// together with its smoke, and a stopped fire is started. It depends on Bbqinit and
	/// Bbq_smoke_init having added the emitters inside the barbecue view and the "bbqsmoke" view.
	/// </summary>
	public static void Bbq(ObjectView bbq)
	{
		ParticleEmitter particleEmitter = null;
		ParticleEmitter smokeEmitter = null;
		ObjectView smoke = bbq.RoomView.FindObjectViewWithName("bbqsmoke");
		foreach (DHView subview in smoke.Subviews)
		{
			if (subview is ParticleEmitter)
			{
				smokeEmitter = (ParticleEmitter)subview;
			}
		}
		foreach (DHView subview2 in bbq.Subviews)
		{
			if (subview2 is ParticleEmitter)
			{
				particleEmitter = (ParticleEmitter)subview2;
			}
		}
		if (!particleEmitter.Stopped())
		{
			particleEmitter.Stop();
			smokeEmitter.Stop();
			// Keeping "on" in step with the emitters lets Bbqinit and Bbq_smoke_init restore the
			// same state later.
			bbq.Object.BoolValue("on", val: false);
		}
		else
		{
			bbq.Object.BoolValue("on", val: true);
			particleEmitter.Start();
			smokeEmitter.Start();
		}
	}

	/// <summary>
	/// Runs only for a held pencil whose superview is the "pencil box". It marks the pencil as
	/// moving, stamps "last_time" with the current time, refills the box, then removes the oldest
	/// same-named objects until at most 10 remain in the room.
	/// </summary>
	public static void Take_pencil(ObjectView pencil)
	{
		if (!pencil.Object.Held)
		{
			return;
		}
		ObjectView box = (ObjectView)pencil.Superview;
		if (box == null)
		{
			return;
		}
		if (box.Object.Name.IsEqualToString("pencil box"))
		{
			pencil.Object.StartMoving();
			pencil.Object.ObjectValue("last_time", DateTime.UtcNow);
			Init_pencil_box((ObjectView)pencil.Superview);
			// Every object the room finds under the pencil's name counts toward the limit. They
			// are sorted oldest first by their "last_time" value.
			List<DHObject> pencils = (from a in pencil.RoomView.Room.FindObjectsWithName(pencil.Object.Name)
				orderby a.ObjectValue("last_time").ToObject()
				select a).ToList();
			// Example: 13 matches leads to 3 removals. Objects with a view fade out over 0.5 s and
			// are then destroyed, and objects without a view are destroyed directly.
			while (pencils.Count > 10)
			{
				DHObject oldest = pencils[0];
				ObjectView deadcarrotview = pencil.RoomView.FindObjectView(oldest);
				if (deadcarrotview != null)
				{
					DHView.Animate(0.5, delegate
					{
						deadcarrotview.Alpha = 0f;
						// Marking the object destroyed at the start of the fade, rather than
						// waiting for the completion callback, shows it as gone straight away.
						deadcarrotview.Object.Destroyed = true;
					}, delegate
					{
						deadcarrotview.Destroy();
					});
				}
				else
				{
					oldest.Destroy();
				}
				pencils.RemoveAt(0);
			}
		}
	}

	/// <summary>
	/// Works like Take_pencil for the "syringe box", with a limit of 7. It does not stamp
	/// "last_time" on the syringe it takes.
	/// </summary>
	public static void Take_syringe(ObjectView pencil)
	{
		if (!pencil.Object.Held)
		{
			return;
		}
		ObjectView box = (ObjectView)pencil.Superview;
		if (box == null)
		{
			return;
		}
		if (box.Object.Name.IsEqualToString("syringe box"))
		{
			pencil.Object.StartMoving();
			// The refill goes through Init_pencil_box, so it reads and fills the box's "pencils"
			// slot.
			Init_pencil_box((ObjectView)pencil.Superview);
			List<DHObject> syringes = (from a in pencil.RoomView.Room.FindObjectsWithName(pencil.Object.Name)
				orderby a.ObjectValue("last_time").ToObject()
				select a).ToList();
			while (syringes.Count > 7)
			{
				DHObject oldest = syringes[0];
				ObjectView deadcarrotview = pencil.RoomView.FindObjectView(oldest);
				if (deadcarrotview != null)
				{
					DHView.Animate(0.5, delegate
					{
						deadcarrotview.Alpha = 0f;
						deadcarrotview.Object.Destroyed = true;
					}, delegate
					{
						deadcarrotview.Destroy();
					});
				}
				else
				{
					oldest.Destroy();
				}
				syringes.RemoveAt(0);
			}
		}
	}

	/// <summary>
	/// Hides the first object in "coneholder" and uses it as the prototype, then adds copies until
	/// the slot holds 5 items, the prototype included. Example: 2 items present gives copies for i
	/// = 2, 3 and 4.
	/// </summary>
	public static void Ic_init_cone_stack(ObjectView view)
	{
		MPCHandler handler = MPCHandler.Singleton();
		if (handler != null && handler.IsRoomClient)
		{
			return;
		}
		NSArray items = view.Object.GetObjectsOn("coneholder") as NSArray;
		DHObject prototype = items[0] as DHObject;
		ObjectView prototypeView = view.FindObjectView(prototype);
		prototypeView.Hidden = true;
		prototypeView.UserInteractionEnabled = false;
		for (int i = items.Count; i < 5; i++)
		{
			DHObject copy = prototype.Copy();
			ObjectView copyView = new ObjectView(copy);
			view.Hold(copyView, "coneholder");
		}
	}

	/// <summary>
	/// Counts only the cups in "cupholder" that are not moving, the prototype included if it is
	/// still, and adds copies until that count reaches 10. Each copy is stamped with "last_time".
	/// Example: 4 items with 1 moving gives a count of 3 and 7 new copies.
	/// </summary>
	public static void Ic_init_cup_stack(ObjectView view)
	{
		MPCHandler handler = MPCHandler.Singleton();
		if (handler != null && handler.IsRoomClient)
		{
			return;
		}
		NSArray items = view.Object.GetObjectsOn("cupholder") as NSArray;
		DHObject prototype = items[0] as DHObject;
		ObjectView prototypeView = view.FindObjectView(prototype);
		prototypeView.Hidden = true;
		prototypeView.UserInteractionEnabled = false;
		int count = 0;
		using (IEnumerator<NSObject> enumerator = items.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				if (!((DHObject)enumerator.Current).Moving)
				{
					count++;
				}
			}
		}
		for (int i = count; i < 10; i++)
		{
			DHObject copy = prototype.Copy();
			copy.ObjectValue("last_time", DateTime.UtcNow);
			ObjectView copyView = new ObjectView(copy);
			view.Hold(copyView, "cupholder");
		}
	}

	/// <summary>
	/// Tops "straws" up to 10 items. Each new straw is centered in the holder and given the
	/// "invisible" position state before being redrawn.
	/// </summary>
	public static void Ic_init_straws(ObjectView view)
	{
		MPCHandler handler = MPCHandler.Singleton();
		if (handler != null && handler.IsRoomClient)
		{
			return;
		}
		NSArray items = view.Object.GetObjectsOn("straws") as NSArray;
		DHObject prototype = items[0] as DHObject;
		ObjectView prototypeView = view.FindObjectView(prototype);
		prototypeView.Hidden = true;
		prototypeView.UserInteractionEnabled = false;
		for (int i = items.Count; i < 10; i++)
		{
			DHObject copy = prototype.Copy();
			ObjectView copyView = new ObjectView(copy);
			view.Hold(copyView, "straws");
			copyView.Center = new CCPoint(view.Object.Width / 2f, view.Object.Height / 2f);
			copy.Position_state = "invisible";
			copyView.UpdateImage();
		}
	}

	/// <summary>
	/// Tops the "pencils" slot up to 20 items. Each copy gets the current "last_time", which the
	/// trimming in Take_pencil sorts by. The copy is centered in the box both in its model and on
	/// screen, then hidden through the "invisible" position state.
	/// </summary>
	public static void Init_pencil_box(ObjectView view)
	{
		MPCHandler handler = MPCHandler.Singleton();
		if (handler != null && handler.IsRoomClient)
		{
			return;
		}
		NSArray items = view.Object.GetObjectsOn("pencils") as NSArray;
		DHObject prototype = items[0] as DHObject;
		ObjectView prototypeView = view.FindObjectView(prototype);
		prototypeView.Hidden = true;
		prototypeView.UserInteractionEnabled = false;
		for (int i = items.Count; i < 20; i++)
		{
			DHObject copy = prototype.Copy();
			ObjectView copyView = new ObjectView(copy);
			view.Hold(copyView, "pencils");
			copyView.Object.ObjectValue("last_time", DateTime.UtcNow);
			copyView.Object.Center = new CCPoint(view.Object.Width / 2f, view.Object.Height / 2f);
			copyView.Center = copyView.Object.Center;
			copy.Position_state = "invisible";
			copyView.UpdateImage();
		}
	}

	/// <summary>
	/// Moves backdrop1 to backdrop4 into this view in order and turns on clipping. Each one is
	/// parked at y −100, right-aligned with the view. The backdrop whose number matches "backdrop"
	/// is lowered so its edge lines up with the view's maximum Y.
	/// </summary>
	public static void Init_stage_backdrop(ObjectView view)
	{
		ObjectView backdrop = view.RoomView.FindObjectViewWithName("backdrop1");
		// A missing backdrop1, 2 or 3 stops the method, and the later ones are not placed.
		// backdrop4 is optional.
		if (backdrop == null)
		{
			return;
		}
		view.AddSubview(backdrop);
		view.ClipsToBounds = true;
		backdrop.Center = new CCPoint(view.Bounds.Size.Width - backdrop.Frame.Size.Width / 2f, -100f);
		// A "backdrop" value of 0 matches none of the four checks, so every backdrop stays parked.
		if (view.Object.Value("backdrop") == 1f)
		{
			backdrop.Center = new CCPoint(backdrop.Center.X, CGRect.GetMaxY(view.Bounds) - backdrop.Object.Height / 2f);
		}
		backdrop = view.RoomView.FindObjectViewWithName("backdrop2");
		if (backdrop == null)
		{
			return;
		}
		view.AddSubview(backdrop);
		backdrop.Center = new CCPoint(view.Bounds.Size.Width - backdrop.Frame.Size.Width / 2f, -100f);
		if (view.Object.Value("backdrop") == 2f)
		{
			backdrop.Center = new CCPoint(backdrop.Center.X, CGRect.GetMaxY(view.Bounds) - backdrop.Object.Height / 2f);
		}
		backdrop = view.RoomView.FindObjectViewWithName("backdrop3");
		if (backdrop == null)
		{
			return;
		}
		view.AddSubview(backdrop);
		backdrop.Center = new CCPoint(view.Bounds.Size.Width - backdrop.Frame.Size.Width / 2f, -100f);
		if (view.Object.Value("backdrop") == 3f)
		{
			backdrop.Center = new CCPoint(backdrop.Center.X, CGRect.GetMaxY(view.Bounds) - backdrop.Object.Height / 2f);
		}
		backdrop = view.RoomView.FindObjectViewWithName("backdrop4");
		if (backdrop != null)
		{
			view.AddSubview(backdrop);
			backdrop.Center = new CCPoint(view.Bounds.Size.Width - backdrop.Frame.Size.Width / 2f, -100f);
			if (view.Object.Value("backdrop") == 4f)
			{
				backdrop.Center = new CCPoint(backdrop.Center.X, CGRect.GetMaxY(view.Bounds) - backdrop.Object.Height / 2f);
			}
		}
	}

	/// <summary>
	/// Ignores pulls that come within 2 seconds of the last one recorded in "switchtime". Otherwise
	/// it swings the lever, plays both sounds and moves to the next backdrop.
	/// </summary>
	public static void Change_backdrop(ObjectView lever)
	{
		ObjectView bgView = lever.RoomView.FindObjectViewWithName("backdrop");
		DateTime utcNow = DateTime.UtcNow;
		if (lever.Object.ObjectValue("switchtime").ToObject() is DateTime)
		{
			DateTime switchTime = (DateTime)lever.Object.ObjectValue("switchtime").ToObject();
			if (utcNow.Subtract(switchTime).TotalSeconds < 2.0)
			{
				return;
			}
		}
		lever.Object.ObjectValue("switchtime", utcNow);
		// Anchoring at (0, 1) and shifting the center by half the width and half the height keeps
		// the lever in place while it pivots around that corner. It turns to 70 degrees over 0.5
		// s, then back over 0.5 s.
		lever.Layer.AnchorPoint = new CCPoint(0f, 1f);
		lever.Center = new CCPoint(lever.Object.Center.X - lever.Object.Width / 2f, lever.Object.Center.Y + lever.Object.Height / 2f);
		DHView.Animate(0.5, 0.0, UIViewAnimationOption.CurveEaseInOut, delegate
		{
			lever.Rotation = 70f;
		}, delegate
		{
			DHView.Animate(0.5, delegate
			{
				lever.Rotation = 0f;
			});
		});
		lever.PlaySound(-1f);
		bgView.PlaySound(-1f);
		int bgNo = (int)bgView.Object.Value("backdrop");
		int lastBgNo = bgNo;
		// The number cycles 0→1→2→3→4→0, and 0 means no backdrop is lowered. Example: from 4, (4 +
		// 1) % 5 = 0, so backdrop4 is raised and nothing comes down.
		bgNo = (bgNo + 1) % 5;
		bgView.Object.ValueValue("backdrop", bgNo);
		ObjectView bg1 = bgView.RoomView.FindObjectViewWithName("backdrop1");
		ObjectView bg2 = bgView.RoomView.FindObjectViewWithName("backdrop2");
		ObjectView bg3 = bgView.RoomView.FindObjectViewWithName("backdrop3");
		ObjectView bg4 = bgView.RoomView.FindObjectViewWithName("backdrop4");
		// Over 1.9 s the old backdrop moves up to y −100 and the new one drops onto the view's
		// maximum Y. A null view for either is skipped.
		DHView.Animate(1.9, delegate
		{
			ObjectView oldBackdrop = null;
			ObjectView newBackdrop = null;
			if (lastBgNo == 1)
			{
				oldBackdrop = bg1;
			}
			if (lastBgNo == 2)
			{
				oldBackdrop = bg2;
			}
			if (lastBgNo == 3)
			{
				oldBackdrop = bg3;
			}
			if (lastBgNo == 4)
			{
				oldBackdrop = bg4;
			}
			if (bgNo == 1)
			{
				newBackdrop = bg1;
			}
			if (bgNo == 2)
			{
				newBackdrop = bg2;
			}
			if (bgNo == 3)
			{
				newBackdrop = bg3;
			}
			if (bgNo == 4)
			{
				newBackdrop = bg4;
			}
			if (oldBackdrop != null)
			{
				oldBackdrop.Center = new CCPoint(oldBackdrop.Center.X, -100f);
			}
			if (newBackdrop != null)
			{
				newBackdrop.Center = new CCPoint(newBackdrop.Center.X, CGRect.GetMaxY(bgView.Bounds) - newBackdrop.Object.Height / 2f);
			}
		});
	}

	/// <summary>
	/// Sets the "darkness" overlay fully opaque, or clear when this switch's "on" is true. Nothing
	/// happens when the room has no darkness view.
	/// </summary>
	public static void Lightswitch_init(ObjectView objectView)
	{
		ObjectView darkness = objectView.RoomView.FindObjectViewWithName("darkness");
		if (darkness != null)
		{
			darkness.Alpha = 1f;
			if (objectView.Object.Bool("on"))
			{
				darkness.Alpha = 0f;
			}
		}
	}

	/// <summary>
	/// Flips "on" on the room's "switch" object, whichever view was tapped, then shows or hides the
	/// darkness to match.
	/// </summary>
	public static void Lightswitch(ObjectView objectView)
	{
		ObjectView lightSwitch = objectView.RoomView.FindObjectViewWithName("switch");
		lightSwitch.Object.BoolValue("on", !lightSwitch.Object.Bool("on"));
		ObjectView darkness = objectView.RoomView.FindObjectViewWithName("darkness");
		if (darkness != null)
		{
			darkness.Alpha = 1f;
			if (lightSwitch.Object.Bool("on"))
			{
				darkness.Alpha = 0f;
			}
		}
	}

	public static void Play_piano(ObjectView piano)
	{
		List<string> notes = new List<string> { "PianoNoteA3", "PianoNoteE3", "PianoNoteG3", "PianoNoteC3", "PianoNoteD3" };
		// Picks one of the five notes at random and plays it at gain 0.35.
		piano.RoomView.PlaySoundMustFinish(notes[Utils.arc4random() % notes.Count], false).Gain = 0.35f;
	}

	/// <summary>
	/// Toggles the "roomsound" of the "auditorium_music" object between "silence.wav" and
	/// "Bach_Prelude.mp3". Roomsound is then run on its view so the room sound follows the new
	/// value.
	/// </summary>
	public static void Auditorium_togglemusic(ObjectView v)
	{
		DHObject music = DHHouse.GetObjectWithUID("auditorium_music");
		if (music.String("roomsound").IsEqualToString("silence.wav"))
		{
			// When switching on, the stage also plays the prelude from the beginning as background
			// sound, since resume is false.
			music.StringValue("roomsound", "Bach_Prelude.mp3");
			((StageView)v.RoomView.Superview).PlayBackgroundSound("Bach_Prelude.mp3", resume: false);
		}
		else
		{
			music.StringValue("roomsound", "silence.wav");
		}
		Roomsound(v.RoomView.FindObjectView(music));
	}

	/// <summary>
	/// Moves the clapper inside the bell, anchored at its (0, 0) corner and placed at (42, 8), so
	/// it swings about that point. The bell's anchor at (0.5, 0.05) makes the bell rock around a
	/// point near one edge.
	/// </summary>
	public static void School_bell_init(ObjectView bell)
	{
		ObjectView clapper = bell.RoomView.FindObjectViewWithName("bell clapper");
		bell.AddSubview(clapper);
		clapper.Layer.AnchorPoint = new CCPoint(0f, 0f);
		clapper.Center = new CCPoint(42f, 8f);
		bell.Layer.AnchorPoint = new CCPoint(0.5f, 0.05f);
	}

	/// <summary>
	/// Ignored while the bell is still ringing. The first animation repeats a 0.04 s swing, clapper
	/// to 18 degrees and bell to 2 degrees, with a repeat count of 53, which comes to about 2.1 s.
	/// After a 0.1 s delay both are returned to 0 over 0.04 s. AllowUserInteraction keeps touches
	/// working during the swing.
	/// </summary>
	public static void School_bell(ObjectView bell)
	{
		if (bell.SoundPlaying)
		{
			return;
		}
		bell.PlaySound(-1f);
		Bother_dog(bell);
		ObjectView clapper = bell.RoomView.FindObjectViewWithName("bell clapper");
		DHView.Animate(0.04, 0.0, UIViewAnimationOption.CurveEaseIn | UIViewAnimationOption.Repeat | UIViewAnimationOption.AllowUserInteraction, delegate
		{
			DHView.SetAnimationRepeatCount(53u);
			clapper.Rotation = 18f;
			bell.Rotation = 2f;
		}, delegate
		{
			DHView.Animate(0.04, 0.1, UIViewAnimationOption.CurveEaseOut | UIViewAnimationOption.AllowUserInteraction, delegate
			{
				clapper.Rotation = 0f;
				bell.Rotation = 0f;
			}, delegate
			{
			});
		});
	}

	/// <summary>
	/// Hides the scan light. It also hides the prototype copy in "protocopy" and parks its model at
	/// (−1000, −1000), off screen. It returns when the slot is empty and logs when the prototype
	/// has no view.
	/// </summary>
	public static void Photocopier_init(ObjectView view)
	{
		ObjectView light = view.RoomView.FindObjectViewWithName("photocopier light");
		light.Hidden = true;
		NSArray prototypes = view.Object.GetObjectsOn("protocopy") as NSArray;
		if (prototypes == null || prototypes.Count == 0)
		{
			return;
		}
		ObjectView prototypeView = view.FindObjectView((DHObject)prototypes[0]);
		if (prototypeView == null)
		{
			Utils.Log("ERRORRRRR!!!! Photocopy not found");
		}
		else
		{
			prototypeView.Hidden = true;
			prototypeView.Object.Center = new CCPoint(-1000f, -1000f);
		}
	}

	/// <summary>
	/// Ignored while the copier's sound plays. The light, placed at (765, 350), fades in over 0.2 s
	/// and slides 70 to the right over 2.7 s, both after a 0.3 s delay. A new copy is prepared
	/// hidden in the "copies" slot during the scan.
	/// </summary>
	public static void Photocopier(ObjectView view)
	{
		ObjectView light = view.RoomView.FindObjectViewWithName("photocopier light");
		if (view.SoundPlaying)
		{
			return;
		}
		view.PlaySound(-1f);
		light.Center = new CCPoint(765f, 350f);
		light.Hidden = false;
		light.Alpha = 0f;
		NSArray prototypes = view.Object.GetObjectsOn("protocopy") as NSArray;
		DHObject prototype = (DHObject)prototypes[0];
		DHObject photocopy = prototype.Copy();
		ObjectView photocopyView = new ObjectView(photocopy);
		photocopyView.Hidden = true;
		view.Hold(photocopyView, "copies");
		// The view is placed at (70, 30) first, and then the model center is moved to (124, 18).
		// The later animation therefore slides the view out to (124, 18).
		photocopy.Center = new CCPoint(70f, 30f);
		photocopyView.Center = photocopy.Center;
		photocopy.Position_state = "hanging";
		photocopyView.UpdateImage();
		photocopy.Center = new CCPoint(124f, 18f);
		photocopyView.UserInteractionEnabled = false;
		photocopyView.Scale = 0.88f;
		DHView.Animate(0.2, 0.3, UIViewAnimationOption.CurveLinear, delegate
		{
			light.Alpha = 1f;
		}, delegate
		{
		});
		DHView.Animate(2.7, 0.3, UIViewAnimationOption.CurveLinear, delegate
		{
			light.Center = new CCPoint(light.Center.X + 70f, light.Center.Y);
		}, delegate
		{
			// Once the scan ends, the copy appears and moves out over 2.0 s after a 0.8 s delay,
			// growing from 0.88 to 0.9 scale and tilting 4 degrees. It can be touched only after
			// that, then settles at (125, 19) with no tilt while the light fades out and is
			// hidden.
			photocopyView.Hidden = false;
			DHView.Animate(2.0, 0.8, UIViewAnimationOption.CurveLinear, delegate
			{
				photocopyView.Center = photocopy.Center;
				photocopyView.Scale = 0.9f;
				photocopyView.Rotation = 4f;
			}, delegate
			{
				photocopyView.UserInteractionEnabled = true;
				DHView.Animate(0.1, 0.0, UIViewAnimationOption.CurveEaseIn, delegate
				{
					photocopy.Center = new CCPoint(125f, 19f);
					photocopyView.Center = photocopy.Center;
					photocopyView.Rotation = 0f;
				});
			});
			DHView.Animate(0.3, 0.0, UIViewAnimationOption.CurveLinear, delegate
			{
				light.Alpha = 0f;
			}, delegate
			{
				light.Hidden = true;
			});
		});
	}

	/// <summary>
	/// Anchors each hand at (0.5, 0.9) and centers it in the clock face, so rotation turns the hand
	/// around a point near its end.
	/// </summary>
	public static void Clock_init(ObjectView clock)
	{
		foreach (DHView subview in clock.Subviews)
		{
			subview.Layer.AnchorPoint = new CCPoint(0.5f, 0.9f);
			subview.Center = new CCPoint(0f, 0f);
			subview.Center = new CCPoint(subview.Superview.Bounds.Size.Width / 2f, subview.Superview.Bounds.Size.Height / 2f);
		}
	}

	public static void Hour_hand(ObjectView hand)
	{
		// 30 degrees per hour plus the minute fraction, in local time. Example: 15:30 gives 15 %
		// 12 = 3, so 30 × 3.5 = 105 degrees.
		hand.Rotation = 30f * ((DateTime.UtcNow.ToLocalTime().Hour % 12) + DateTime.UtcNow.ToLocalTime().Minute / 60f);
	}

	public static void Minute_hand(ObjectView hand)
	{
		// 6 degrees per whole minute, with seconds ignored. Example: minute 45 gives 270 degrees.
		hand.Rotation = 6f * DateTime.UtcNow.ToLocalTime().Minute;
	}

	public static void Second_hand(ObjectView hand)
	{
		// Re-anchors at (0.5, 0.7) on every call, overriding the 0.9 set by Clock_init, and
		// re-centers the hand before rotating it 6 degrees per second.
		hand.Layer.AnchorPoint = new CCPoint(0.5f, 0.7f);
		hand.Center = new CCPoint(hand.Superview.Bounds.Size.Width / 2f, hand.Superview.Bounds.Size.Height / 2f);
		hand.Rotation = 6f * DateTime.UtcNow.ToLocalTime().Second;
	}

	/// <summary>
	/// Fills "traystack" from its hidden prototype. A "start with" of 0 means 10.
	/// </summary>
	public static void Init_tray_stack(ObjectView view)
	{
		MPCHandler handler = MPCHandler.Singleton();
		if (handler != null && handler.IsRoomClient)
		{
			return;
		}
		NSArray items = view.Object.GetObjectsOn("traystack") as NSArray;
		DHObject prototype = (DHObject)items[0];
		ObjectView prototypeView = view.FindObjectView(prototype);
		prototypeView.Hidden = true;
		prototypeView.UserInteractionEnabled = false;
		int startWith = (int)view.Object.Value("start with");
		if (startWith == 0)
		{
			startWith = 10;
		}
		// The loop uses <=, so the stack ends with startWith + 1 items, the prototype included.
		// Example: 1 item and startWith 10 gives copies for i = 1 to 10, 11 items in all.
		for (int i = items.Count; i <= startWith; i++)
		{
			DHObject copy = prototype.Copy();
			ObjectView copyView = new ObjectView(copy);
			view.Hold(copyView, "traystack");
		}
	}

	/// <summary>
	/// Same as Init_tray_stack for "saucerstack", except that a "start with" of 0 defaults to 20,
	/// giving 21 items.
	/// </summary>
	public static void Init_saucer_stack(ObjectView view)
	{
		MPCHandler handler = MPCHandler.Singleton();
		if (handler != null && handler.IsRoomClient)
		{
			return;
		}
		NSArray items = view.Object.GetObjectsOn("saucerstack") as NSArray;
		DHObject prototype = (DHObject)items[0];
		ObjectView prototypeView = view.FindObjectView(prototype);
		prototypeView.Hidden = true;
		prototypeView.UserInteractionEnabled = false;
		int startWith = (int)view.Object.Value("start with");
		if (startWith == 0)
		{
			startWith = 20;
		}
		for (int i = items.Count; i <= startWith; i++)
		{
			DHObject copy = prototype.Copy();
			ObjectView copyView = new ObjectView(copy);
			view.Hold(copyView, "saucerstack");
		}
	}

	/// <summary>
	/// Same as Init_tray_stack for "platestack", with a default of 10 when "start with" is 0.
	/// </summary>
	public static void Init_plate_stack(ObjectView view)
	{
		MPCHandler handler = MPCHandler.Singleton();
		if (handler != null && handler.IsRoomClient)
		{
			return;
		}
		NSArray items = view.Object.GetObjectsOn("platestack") as NSArray;
		DHObject prototype = (DHObject)items[0];
		ObjectView prototypeView = view.FindObjectView(prototype);
		prototypeView.Hidden = true;
		prototypeView.UserInteractionEnabled = false;
		int startWith = (int)view.Object.Value("start with");
		if (startWith == 0)
		{
			startWith = 10;
		}
		for (int i = items.Count; i <= startWith; i++)
		{
			DHObject copy = prototype.Copy();
			ObjectView copyView = new ObjectView(copy);
			view.Hold(copyView, "platestack");
		}
	}

	/// <summary>
	/// Tops "cupstack" up to 20 items and redraws each copy in the "stacked" position state.
	/// </summary>
	public static void Init_cup_stack(ObjectView view)
	{
		MPCHandler handler = MPCHandler.Singleton();
		if (handler != null && handler.IsRoomClient)
		{
			return;
		}
		NSArray items = view.Object.GetObjectsOn("cupstack") as NSArray;
		DHObject prototype = (DHObject)items[0];
		ObjectView prototypeView = view.FindObjectView(prototype);
		prototypeView.Hidden = true;
		prototypeView.UserInteractionEnabled = false;
		for (int i = items.Count; i < 20; i++)
		{
			DHObject copy = prototype.Copy();
			ObjectView copyView = new ObjectView(copy);
			view.Hold(copyView, "cupstack");
			copyView.Object.Position_state = "stacked";
			copyView.UpdateImage();
		}
	}

	/// <summary>
	/// Tops "forkstack" up to 10 items, the hidden prototype included.
	/// </summary>
	public static void Init_fork_stack(ObjectView view)
	{
		MPCHandler handler = MPCHandler.Singleton();
		if (handler != null && handler.IsRoomClient)
		{
			return;
		}
		NSArray items = view.Object.GetObjectsOn("forkstack") as NSArray;
		DHObject prototype = (DHObject)items[0];
		ObjectView prototypeView = view.FindObjectView(prototype);
		prototypeView.Hidden = true;
		prototypeView.UserInteractionEnabled = false;
		for (int i = items.Count; i < 10; i++)
		{
			DHObject copy = prototype.Copy();
			ObjectView copyView = new ObjectView(copy);
			view.Hold(copyView, "forkstack");
		}
	}
}
