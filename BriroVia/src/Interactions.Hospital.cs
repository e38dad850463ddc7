/*
 * Static handlers that run when one object view is dropped on, held against or moved over another.
 * Most take the moving view first and the target second, and return whether the interaction
 * happened. Many end by attaching the mover to the target through Hold with a named slot. The
 * DHObject "_test" variants run the same acceptance checks on the models alone, and the
 * single-argument "_stop" variants undo what the matching handler set. Some handlers share flags
 * stored on the objects: "bedhover" must be set by a hover handler before a bed accepts a person,
 * and a peel's "behindglass" flag decides whether Pizza_tray takes a pizza from it.
 */
using System;
using System.Linq;
using System.Reflection;
using CocosSharp;
using Claunia.PropertyList;
using ExtensionMethods;

namespace BriroVia
{
	[Obfuscation( Exclude = true, ApplyToMembers = true)]
	public partial class Interactions
	{
	public static bool Hold_money( ObjectView Object, ObjectView subject)
	{
		// An ATM refuses money, and so does any holder that already has something in its "money"
		// slot, so a holder carries at most one item there.
		if (Object.Object.Position_state.IsEqualToString("atm"))
			return false;
		if (((NSArray)Object.Object.GetObjectsOn("money")).Count > 0)
			return false;
		Object.Hold(subject,"money");
		// Jitters the money around the holder's middle. For a remainder r of 0..5 the X offset
		// runs from +3 down to -2, so a holder 40 wide gives X from 18 to 23.
		subject.Object.Center = new CCPoint(subject.Object.Width/2+3-Utils.arc4random()%6, subject.Object.Height/2+3-Utils.arc4random()%6);
		subject.Center = subject.Object.Center;
		return true;
	}
	public static bool Hold_xray( ObjectView xray, ObjectView holder)
	{
		// Converts the xray's centre into the holder's coordinates. It is accepted only if that
		// point falls within the holder's horizontal span, from 0 to Width.
		CCPoint point = xray.Superview.ConvertPointToView(xray.Center, holder);
		if (point.X < 0)
			return false;
		if (point.X > holder.Object.Width)
			return false;
		holder.Hold(xray,"xrays");
		xray.RoomView.PlaySoundMustFinish("xray-put",false);
		xray.Object.BoolValue("sound-wait",false);
		// Clamps the xray so it stays inside the holder and fixes Y at half its height plus 1.
		// With a holder 200 wide and an xray 40 wide, a centre X of 190 gives 190+20+5 = 215 >
		// 200, so X becomes 200-20-5 = 175. A centre X of 10 is below 17, so it moves to 23.
		if (xray.Object.Center.X < xray.Object.Width/2-3)
			xray.Object.Center = new CCPoint(xray.Object.Width/2+3, xray.Object.Height/2+1);
		else if (xray.Object.Center.X + xray.Object.Width/2+5 > holder.Object.Width)
			xray.Object.Center = new CCPoint(holder.Object.Width - xray.Object.Width/2-5, xray.Object.Height/2+1);
		else
			xray.Object.Center = new CCPoint(xray.Object.Center.X, xray.Object.Height/2+1);
		xray.UpdatePosition();
		return true;
	}
	public static bool Return_phone(ObjectView phone, ObjectView view)
	{
		// Finds the holder by its name in the room rather than using the passed view, so the phone
		// always goes back to the "phone holder" object.
		ObjectView holder = view.RoomView.FindObjectViewWithName("phone holder");
		holder.Hold(phone, "phone_holder");
		view.RoomView.PlaySoundMustFinish("phone-hangup", false);
		phone.StopSound();
		// Stops both the phone's own sound and the room-level answer sound, so nothing keeps
		// ringing after the hang-up.
		view.RoomView.StopSound("phoneanswer");
		return true;
	}
	public static bool Return_payphone(ObjectView phone, ObjectView holder)
	{
		holder.Hold(phone, "payphone");
		phone.RoomView.PlaySoundMustFinish("phone-hangup2", false);
		phone.StopSound();
		phone.RoomView.StopSound("phoneanswer");
		return true;
	}
	public static bool Return_balloon(ObjectView balloon, ObjectView holder)
	{
		// Dragging the holder itself attaches it directly. Dragging a balloon attaches the view
		// named by the balloon's "rope_end" string instead, so the rope end carries the balloon.
		// Any other type is refused.
		if(balloon.Object.IsType("balloon holder"))
		{
			holder.Hold(balloon,"helium");
			return true;
		}
		if(balloon.Object.IsType ("balloon"))
		{
			holder.Hold(balloon.RoomView.FindObjectViewWithName(balloon.Object.String("rope_end")), "helium");
			return true;
		}
		return false;
	}
	public static bool Return_stethoscope(ObjectView phone, ObjectView holder)
	{
		holder.Hold(phone, "stethoscope_holder");
		return true;
	}
	public static bool Return_oxygen_mask(ObjectView phone, ObjectView holder)
	{
		holder.Hold(phone, "default");
		return true;
	}
	public static bool Replace_iv_bag(ObjectView bag, ObjectView holder)
	{
		// Takes the first subview as the bag currently hanging there. It is dropped before the new
		// bag is attached, then placed at the holder's centre and put down.
		ObjectView current = holder.Subviews[0] as ObjectView;
		if(current != null)
		{
			holder.Drop(current);
		}
		holder.Hold(bag, "default");

		if(current != null)
		{
			current.Center = holder.Center;
			// Copies the view centre into the model as well, so the view and the model agree where
			// the old bag was left.
			current.Object.Center = current.Center;
			current.PutDown();
		}

		return true;
	}

	public static bool Stethoscope(ObjectView person, ObjectView stethoscope)
	{
		if(stethoscope.Hidden)
			return false;
		// Tests the chest piece against a 40x40 box centred horizontally, spanning Y 90..130 in
		// person coordinates. For a person 100 wide that box covers X 30..70. A "mummy" whose
		// outfit has "pregnancy" set gets a second chance with the same box moved to Y 120..160.
		// Everyone else is refused outside the first box.
		CCPoint point = person.ConvertPointFromView(stethoscope.Center,stethoscope.Superview);
		CGRect rect = CGRect.Make(person.Object.Width/2 - 20, 90, 40,40);
		if(false == CGRect.ContainsPoint(rect, point))
		{
			if(person.Object.PersonType.IsEqualToString("mummy"))
			{
				if(((DHObject)person.Object.Wearing["outfit"]).BoolValue("pregnancy"))
				{
					rect = CGRect.Make(person.Object.Width/2 - 20, 120, 40,40);
					if(false == CGRect.ContainsPoint(rect, point))
					{
						return false;
					}
				}
				else
					return false;
			}
			else
				return false;
		}
		stethoscope.RoomView.PlaySoundMustFinish("heartbeat",true);
		return true;
	}
	public static void Stethoscope_stop(ObjectView stethoscope)
	{
		// Gets the same "heartbeat" sound the handler started and stops it.
		stethoscope.RoomView.PlaySoundMustFinish("heartbeat",true).Stop();
	}
		public static bool Return_syringe_test(DHObject Object, DHObject subject)
		{
			if(Object.IsType("syringe") == false)
				return false;
			return true;
		}
	public static bool Return_syringe(ObjectView syringe,ObjectView box)
	{
		if(syringe.Object.IsType("syringe") == false)
			return false;
		// Plays a short "put away" animation. The syringe is moved to the box centre offset by 10,
		// placed one Z step behind the box, and given a layer depth of Z*200. It is destroyed 0.25
		// s later.
		syringe.Object.Position_state = "moving";
		syringe.UpdateImage();
		syringe.Object.Center = new CCPoint(box.Center.X, box.Center.Y + 10);
		syringe.Object.Z = box.Object.Z-1;
		syringe.Layer.ZPosition = (int)syringe.Object.Z * 200;
		// Shrinks a wide syringe to 50 units and half opacity. A width of 80 gives a scale of
		// 50/80 = 0.625.
		if(syringe.Object.Width > 50)
		{
			float scale = 50/syringe.Object.Width;
			syringe.Scale = scale;
			syringe.Alpha = 0.5f;
		}
		box.PlaySound(-1);
		new TimerCall<ObjectView>(syringe.Destroy,0.25f);
		return true;
	}
	public static bool Hospital_bed_hover(ObjectView person, ObjectView bed)
	{
		// Held persons and pets are ignored. A person counts as hovering only while their centre
		// lies inside the bed's bounds.
		if(person.Object.Held == true)
			return false;
		if(person.Object.IsType("pet"))
			return false;
		CCPoint point = bed.ConvertPointFromView(person.Center,person.Superview);
		if(false == CGRect.ContainsPoint(bed.Bounds,point))
			return false;
		// Setting this flag is what lets Put_in_hospital_bed accept the person when they are
		// dropped.
		person.Object.BoolValue("bedhover",true);
		DHView.Animate(0.3, () =>
			{
				person.Scale = 0.85f;
			});
		return true;
	}
	public static void Hospital_bed_hover_stop(ObjectView person)
	{
		// Restores the enlarged dragging scale only if the person is still moving, and always
		// clears the hover flag, so a later drop is refused.
		if(person.Object.Moving == true)
			person.Scale = 1.1f;
		person.Object.BoolValue("bedhover",false);
	}

	/// <summary>
	/// Same as Hospital_bed_hover, except that pets are allowed and babies keep their scale instead
	/// of shrinking to 0.95.
	/// </summary>
	public static bool Hospital_room_bed_hover(ObjectView person, ObjectView bed)
	{
		if(person.Object.Held == true)
			return false;
		CCPoint point = bed.ConvertPointFromView(person.Center,person.Superview);
		if(false == CGRect.ContainsPoint(bed.Bounds,point))
			return false;
		person.Object.BoolValue("bedhover",true);
		if(person.Object.PersonType.IsEqualToString("baby") == false)
		{
			DHView.Animate(0.3, () =>
				{
					person.Scale = 0.95f;
				});
		}
		return true;
	}
	public static void Hospital_room_bed_hover_stop(ObjectView person)
	{
		if(person.Object.Moving == true)
			person.Scale = 1.1f;
		person.Object.BoolValue("bedhover",false);
	}

	public static bool Mask(ObjectView person, ObjectView mask)
	{
		if(person.Object.PersonType.IsEqualToString("baby"))
			return false;
		if(person.Object.IsType("pet"))
			return false;
		CCPoint point = person.ConvertPointFromView(mask.Center,mask.Superview);
		CGRect rect = person.Object.GetRectFor("mask").CGRectValue();
		// The mask must lie within 20 units vertically and 40 horizontally of the middle of the
		// person's "mask" rectangle. Babies and pets are refused.
		if(Math.Abs(CGRect.GetMidY(rect) - point.Y) > 20)
			return false;
		if(Math.Abs(CGRect.GetMidX(rect) - point.X) > 40)
			return false;
		// Position_state is assigned both before the image update and again after Hold, so it
		// reads "held_head" when UpdatePosition places the mask.
		mask.Object.Position_state = "held_head";
		mask.UpdateImage();
		person.Hold(mask,"mask");
		mask.Object.Position_state = "held_head";
		mask.UpdatePosition();
		return true;
	}
	public static bool Oxygen_mask(ObjectView person, ObjectView mask)
	{	
		CCPoint point = person.ConvertPointFromView(mask.Center,mask.Superview);
		// Accepts only a narrow window around the face. X must be within 10 of the person's
		// horizontal middle and Y between 20 and 90, so a person 100 wide allows X 40..60.
		if(point.X < person.Object.Width/2-10)
			return false;
		if(point.X > person.Object.Width/2 + 10)
			return false;
		if(point.Y > 90)
			return false;
		if(point.Y < 20)
			return false;
		person.Hold(mask,"mask");
		mask.Object.Position_state = "held_head";
		mask.UpdateImage();
		mask.UpdatePosition();
		return true;
	}
	public static bool Put_file_on_bed(ObjectView file, ObjectView bed)
	{
		bed.Hold(file, "fileonbed");
		file.PlayDropSound();
		return true;
	}
	public static bool Put_in_hospital_bed(ObjectView person, ObjectView bed)
	{
		// Requires the "bedhover" flag from a hover handler, so a person who was never hovered
		// over the bed is refused.
		if(person.Object.Bool("bedhover") == false)
			return false;
		// Any current occupant is dropped and shifted 50 units right, so the bed holds one person.
		DHObject current = ((NSArray)bed.Object.GetObjectsOn("hospitalbed")).FirstOrDefault() as DHObject;
		if(current != null)
		{
			ObjectView view = bed.FindObjectView(current);
			bed.Drop(view);
			view.Object.Center = new CCPoint(view.Object.Center.X + 50, view.Object.Center.Y);
		}
		bed.Hold(person, "hospitalbed");
		// Picks a new random beat interval. A remainder of 0..19 gives values from 45 to 64.
		bed.Object.ValueValue("beatinterval",(Utils.arc4random()%20) + 45);
		return true;
	}
	public static bool Put_in_hospital_room_bed(ObjectView person, ObjectView bed)
	{
		if(person.Object.Bool("bedhover") == false)
			return false;
		DHObject current = ((NSArray)bed.Object.GetObjectsOn("hospitalbed")).FirstOrDefault() as DHObject;
		if(current != null)
		{
			ObjectView view = bed.FindObjectView(current);
			bed.Drop(view);
			view.Object.Center = new CCPoint(view.Object.Center.X + 50, view.Object.Center.Y);
		}
		bed.Hold(person, "hospitalbed");
		bed.Object.ValueValue("beatinterval",(Utils.arc4random()%20) + 45);
		return true;
	}

	public static bool Hold_patient_file(ObjectView file, ObjectView holder)
	{
		// A holder takes only one file, and any further file is refused.
		if(holder.Object.GetObjectOn("fileholder") != null)
			return false;
		holder.Hold(file, "fileholder");
		file.PlayDropSound();
		return true;
	}
	public static bool Stamp_prescription(ObjectView paper, ObjectView stamp)
	{
		// Stamps only paper whose Position_state is empty, and only when the stamp's vertical
		// velocity component is at least 5.
		if (paper.Object.Position_state.IsEqualToString("") == false)
			return false;
		if (stamp.Object.Vector_y < 5)
			return false;
		stamp.RoomView.PlaySoundMustFinish("stamp", true);
		paper.Object.State = "stamp";
		paper.UpdateImage();
		return true;
	}

	public static bool Inject(ObjectView person, ObjectView syringe)
	{
		// Only a syringe with an empty State can inject, so an emptied syringe stops counting.
		if(syringe.Object.State.IsEqualToString("") == false)
			return false;
		// Takes the syringe tip at (0, Height) in the syringe's own coordinates and tests it
		// against the person's visible pixels.
		CCPoint syringe_head = person.ConvertPointFromView(new CCPoint(0, syringe.Object.Height),syringe);
		if(syringe.Object.MovingSpeed() < 100 && person.IsTransparentAtXAndY((int)syringe_head.X,(int)syringe_head.Y) == false)
		{
			// Meant to be called repeatedly. Each call with a slow syringe (speed under 100) over
			// an opaque pixel adds one to "framecount". On the 51st such call in a row the syringe
			// becomes "empty". Any failing call resets the count to 0 and returns false.
			int count = (int)syringe.Object.Value("framecount");
			count += 1;
			if(count > 50)
			{
				syringe.Object.State = "empty";
				syringe.UpdateImage();
			}
			else
			{
				syringe.Object.ValueValue("framecount",count);
			}
			return true;
		}
		else
		{
			syringe.Object.ValueValue("framecount",0);
		}
		return false;
	}

	public static bool Hold_balloon(ObjectView file, ObjectView bed)
	{
		bed.Hold(file,"balloons");
		// Vertically centres the balloon on the holder while keeping its X.
		file.Object.Center = new CCPoint(file.Object.Center.X,bed.Object.Height/2);
		return true;
	}
	public static bool Put_baby_in_crib(ObjectView person, ObjectView bed)
	{
		if(person.Object.PersonType.IsEqualToString("baby") == false)
			return false;
		// Converts the crib frame into room coordinates before testing the baby's centre against
		// it. Only babies are accepted.
		CGRect rect2 = bed.RoomView.ConvertRectFromView(bed.Frame,bed.Superview);
		if(CGRect.ContainsPoint(rect2, person.Center) == false)
			return false;
		// An existing occupant has its position state cleared, is dropped and is shifted 50 units
		// right before the new baby is laid in and set to "sleep".
		DHObject current = ((NSArray)bed.Object.GetObjectsOn("default")).FirstOrDefault() as DHObject;
		if(current != null)
		{
			ObjectView view = bed.FindObjectView(current);
			view.Object.Position_state = "";
			bed.Drop(view);
			view.Object.Center = new CCPoint(view.Object.Center.X + 50, view.Object.Center.Y);
		}
		bed.Hold(person, "default");
		person.Object.Position_state = "sleep";
		person.UpdateImage();
		return true;
	}
	public static bool Hang_on_hook(ObjectView Object, ObjectView hook)
	{
		// Only clothes and school bags can hang.
		if((Object.Object.IsType("clothes")!=true)
			&&(Object.Object.IsType("school bag")!=true))
			return false;
		// A hook keeps at most one item of each of the two kinds. Something already hanging of the
		// same kind is dropped and placed at minimum Z. The loop walks a copy, so it is unaffected
		// if Drop changes the hook's list.
		NSArray things = hook.Object.GetObjectsOn("hook") as NSArray;
		if((things != null)&&(things.Count > 0))
		foreach(NSObject thing in new NSArray(things.ToArray()))
		{
			if(thing is DHObject)
			{
				DHObject obj = thing as DHObject;
				if(((obj.IsType("school bag") == true)&&(Object.Object.IsType("school bag")))
					||((obj.IsType("clothes")==true)&&(Object.Object.IsType("clothes"))))
				{
					ObjectView existing = hook.FindObjectView(obj);
					hook.Drop(existing);
					existing.Object.PlaceAtMinz(existing.Center,0);
					existing.UpdatePosition();
				}
			}
		}
		hook.Hold(Object, "hook");
		hook.RoomView.PlaySoundMustFinish("hanger",false);
		return true;
	}
	public static bool Hospital_bed_tray_place_test(DHObject item, DHObject bag)
	{
		if (item.IsType("person"))
			return false;
		return true;
	}
	public static bool Hospital_bed_tray_place(ObjectView item, ObjectView bag)
	{
		// Zeroing the horizontal velocity keeps the item from sliding after it lands on the tray.
		item.Object.Vector_x = 0;
		bag.Hold(item,"bed_tray");
		item.Object.Position_state = "";
		item.UpdateImage();
		item.PlayDropSound();
		// Puts the item's Y at -Height/2 + 35 + "yoffset". A 40-high item with no offset gets 15.
		item.Object.Center = new CCPoint(item.Object.Center.X,-item.Object.Height / 2 + 35 + item.Object.Value("yoffset"));
		item.UpdatePosition();
		return true;
	}
	/// <summary>
	/// Only the fruit whose name equals the basket's "contents" string is accepted. The action
	/// handler repeats the check.
	/// </summary>
	public static bool Hospital_place_in_basket_test(DHObject fruit, DHObject basket)
	{
		if (fruit.Name.IsEqualToString(basket.String("contents")))
			return true;
		return false;
	}

	public static bool Hospital_place_in_basket(ObjectView fruit, ObjectView basket)
	{
		if (fruit.Object.Name.IsEqualToString(basket.Object.String("contents")) == false)
			return false;
		// Moves the fruit towards the basket top, puts it one Z behind the basket and shrinks it
		// to 0.85. It is destroyed 0.25 s later.
		fruit.Object.Center = new CCPoint(basket.Center.X,basket.Center.Y-basket.Object.Height/2);
		fruit.Object.Z = basket.Object.Z - 1;
		fruit.Scale = 0.85f;
		fruit.PlayDropSound();
		new TimerCall<ObjectView>(fruit.Destroy,0.25f);
		return true;
	}

	public static bool Hold_coffee_vend_cup(ObjectView cup, ObjectView vend)
	{
		// Only cups and saucers are accepted, and only when the machine's "defaultbase" slot is
		// empty.
		if ((cup.Object.IsType("coffee cup") == false) && (cup.Object.IsType("saucer") == false))
			return false;
		if (vend.Object.GetObjectOn("defaultbase") != null)
			return false;
		vend.Hold(cup, "defaultbase");
		if (cup.Object.IsType("saucer"))
		{
			// A saucer sits 4 units higher than a cup. The view centre is copied from the model so
			// both agree.
			cup.Object.Center = new CCPoint(cup.Object.Center.X, cup.Object.Center.Y + 4);
			cup.Center = cup.Object.Center;
		}
		cup.PlayDropSound();
		return true;
	}

	public static bool Return_tray(ObjectView tray, ObjectView holder)
	{
		if (tray.Object.IsType("tray") == false)
			return false;
		holder.Hold(tray, "traystack");
		tray.PlayDropSound();
		tray.Object.Center = tray.Center;
		return true;
	}

	public static bool Sit_in_ride_test(DHObject person, DHObject surface)
	{
		// The seat surface names its ride by UID in "ride". If the ride has a "seat_for"
		// dictionary, its boolean entry for the person's type decides. Without one, anyone may
		// sit.
		DHObject ride = DHHouse.GetObjectWithUID(surface.String("ride"));
		bool can_sit = true;
		NSDictionary seats;
		if ((seats = (NSDictionary)ride.ObjectValue("seat_for")) != null)
		{
			can_sit = seats.ObjectForKey(person.PersonType).BoolValue();
		}
		return can_sit;
	}

	public static bool Sit_in_ride(ObjectView person, ObjectView surface)
	{
		ObjectView ride = person.RoomView.FindObjectView(DHHouse.GetObjectWithUID(surface.Object.String("ride")));
		bool can_sit = true;
		NSDictionary seats;
		if ((seats = (NSDictionary)ride.Object.ObjectValue("seat_for")) != null)
		{
			can_sit = seats.ObjectForKey(person.Object.PersonType).BoolValue();
		}
		if (can_sit == false)
			return false;
		person.Sit(ride);
		return true;
	}

	public static bool Return_pump(ObjectView pump, ObjectView holder)
	{
		holder.Hold(pump,"pump_holder");
		// Places the pump at (0,0) in the holder and stamps the return time.
		pump.Object.Center = new CCPoint(0,0);
		pump.RoomView.PlaySoundMustFinish("pump-insert", false);
		pump.Object.ObjectValue("returned", DateTime.UtcNow);
		return true;
	}
	public static bool Insert_pump(ObjectView pump, ObjectView tank)
	{
		if(tank.Hidden)
			return false;
		// A tank that is hidden, or that already holds something in "fuel_tank", refuses the pump.
		if (((NSArray)tank.Object.GetObjectsOn("fuel_tank")).Count > 0)
			return false;
		// The nozzle point in pump coordinates is (83,30), or (83,6) while the pump is held. It
		// must fall within the tank bounds grown by 10 on each side and 5 above and below. A
		// 100x40 tank accepts X -10..110 and Y -5..45.
		CCPoint p = new CCPoint(83,30);
		if (pump.Object.Held)
			p = new CCPoint(83, 6);
		CGRect cap_test = CGRect.Make(-10, -5, tank.Bounds.size.Width + 20, tank.Bounds.size.Height + 10);
		if (CGRect.ContainsPoint(cap_test,tank.ConvertPointFromView(p,pump)) == false)
			return false;
		// The cap is found through the tank's parent object. If it is missing, the insert still
		// proceeds without opening anything.
		ObjectView cap = (ObjectView)((ObjectView)tank.Superview).Object.TempObject("cap");
		if (cap == null)
			Utils.Log("ERROR cap is null");

		if (cap != null && cap.Object.Open == false)
		{
			cap.Object.Open = true;
			DHView.Animate(0.5, 0, UIViewAnimationOption.AllowUserInteraction | UIViewAnimationOption.CurveEaseIn, () =>
				{
					cap.DoCocosDoorTransform();
				}, null);
		}

		pump.Object.State = "incar";
		pump.UpdateImage();
		pump.Object.BoolValue("incar",true);
		pump.Object.ObjectValue("inserttime", new NSDate(DateTime.UtcNow));
		// Fueling is set to end 10 to 19 seconds after insertion, for remainders 0..9.
		pump.Object.ObjectValue("insertend", new NSDate(DateTime.UtcNow.AddSeconds(10 + (Utils.arc4random() % 10))));
		tank.Hold(pump,"fuel_tank");
		return true;
	}
	public static bool Put_on_car_seat(ObjectView file, ObjectView bed)
	{
		bed.Hold(file,"carbags");
		return true;
	}
	public static bool Place_mop(ObjectView xobject, ObjectView subject)
	{
		xobject.PlayDropSound();
		// Non-mop items just play the drop sound and succeed. Only the mop switches to its "held"
		// image.
		if(xobject.Object.Name.IsEqualToString("mop") == false)
			return true;
		xobject.Object.Position_state = "held";
		xobject.UpdateImage();
		return true;
	}
	public static bool Drinking_fountain_z(ObjectView person, ObjectView fountain)
	{
		ParticleEmitter emitter = null;
		ObjectView water = fountain.RoomView.FindObjectViewWithName("fountain water");
		// Uses the last particle emitter found under the "fountain water" view. The person is
		// drawn just behind the fountain only while that emitter is running.
		foreach(DHView view in water.Subviews)
		{
			if (view is ParticleEmitter)
				emitter = (ParticleEmitter)view;
		}
		if(emitter == null || emitter.Stopped())
			return false;
		person.Layer.ZPosition = fountain.Layer.ZPosition - 1;
		return true;
	}
	public static bool Drinking_fountain_z_stop(ObjectView xobject)
	{
		// Returns the person to a fixed layer depth of 200000, rather than deriving it from Z.
		xobject.Layer.ZPosition = 200000;
		return true;
	}
	public static bool Hairdryer(ObjectView person, ObjectView dryer)
	{
		// Each call lowers "wet" and "soap" by 0.5 and snaps anything under 1 to 0. For example,
		// 1.4 becomes 0.9 and is then stored as 0.
		float wet = person.Object.Value("wet");
		wet-=0.5f;
		if(wet < 1)
			wet = 0;
		person.Object.ValueValue("wet",wet);
		float soap = person.Object.Value("soap");
		soap-=0.5f;
		if(soap < 1)
			soap = 0;
		person.Object.ValueValue("soap",soap);
		person.Object.BoolValue("drying",true);
		return true;
	}
	public static bool Hairdryer_stop(ObjectView Object)
	{
		// Clears "drying" on whatever the dryer is interacting with, not on the dryer.
		Object.InteractingWith.Object.BoolValue("drying",false);
		return true;
	}
	public static bool Snuff_candle(ObjectView candle, ObjectView dryer)
	{
		candle.Object.BoolValue("on",false);
		// Turns off both the candle and the flame object in its "flame" slot.
		candle.Object.GetObjectOn("flame").BoolValue("on",false);
		return true;
	}

	public static bool Trampoline_bounce(ObjectView Object, ObjectView trampoline)
	{
		foreach (ObjectView thing in Object.RoomView.Subviews)
		{
			// Every other movable thing that is vertically at rest, no higher than the trampoline
			// top (Z plus Height) and whose right edge is left of the trampoline's right edge gets
			// launched. Its velocity is the bouncer's Vector_y times 180/Height, scaled down by
			// horizontal distance so the factor reaches 0 at 600 units. Directly above, a bouncer
			// with Vector_y 10 launches a 60-high thing at 10*180/60 = 30.
			if (thing != Object && thing.Object.Movable && thing.Object.Z <= trampoline.Object.Z + trampoline.Object.Height && thing.Object.Vector_y == 0 && CGRect.GetMaxX(thing.Frame) < CGRect.GetMaxX(trampoline.Frame))
			{
				thing.Object.Vector_y = Object.Object.Vector_y * 180 / thing.Object.Height * (1 - (Math.Abs(thing.Object.Center.X - Object.Object.Center.X) / 600));
			}
		}
		return true;
	}

	/// <summary>
	/// These road handlers accept every car and change no state.
	/// </summary>
	public static bool Car_junction(ObjectView car,ObjectView road)
	{
		return true;
	}

	public static bool Car_junction_stop(ObjectView car)
	{
		return true;
	}

	public static bool Car_road(ObjectView car, ObjectView road)
	{
		return true;
	}

	public static bool Car_road_stop(ObjectView car)
	{
		return true;
	}

	/// <summary>
	/// Accepts only surgical masks.
	/// </summary>
	public static bool Return_mask_test(DHObject Object, DHObject subject)
	{
		if (Object.IsType("surgical mask") == false)
			return false;
		return true;
	}
	/// <summary>
	/// The same put-away animation as Return_syringe, but it is scheduled on the view, and the
	/// layer depth is Z*200 truncated after multiplying.
	/// </summary>
	public static bool Return_mask(ObjectView syringe, ObjectView box)
	{
		syringe.Object.Position_state = "moving";
		syringe.UpdateImage();
		syringe.Object.Center = new CCPoint(box.Center.X, box.Center.Y + 10);
		syringe.Object.Z = box.Object.Z - 1;
		syringe.Layer.ZPosition = (int)(syringe.Object.Z * 200);
		if (syringe.Object.Width > 50)
		{
			float scale = 50 / syringe.Object.Width;
			syringe.Scale = scale;
			syringe.Alpha = 0.5f;
		}
		box.PlaySound(-1);
		syringe.ScheduleOnce(syringe.Destroy,0.25f);
		return true;
	}

	public static bool Put_in_mall_lift(ObjectView thing, ObjectView box)
	{
		// The lift cabin's UID is the box's "for_lift" value plus " cabin". A thing in another
		// room, or any thing while the doors are closed, is set to Z 590 and refused.
		DHObject cabin = DHHouse.GetObjectWithUID(box.Object.String("for_lift") + " cabin");
		if ((thing.Object.Room != cabin.Room) || cabin.String("doors").IsEqualToString("closed"))
		{
			thing.Object.Z = 590;
			Utils.Log("get out of lift");
			return false;
		}
		// Tests the thing's bottom-centre point, its centre Y plus half its frame height, against
		// the box bounds.
		CCPoint p = box.ConvertPointFromView(new CCPoint(thing.Center.X, thing.Center.Y + thing.Frame.Size.Height / 2), thing.Superview);
		if (CGRect.ContainsPoint(box.Bounds, p) == false)
			return false;
		DHObject the_lift = DHHouse.GetObjectWithUID(box.Object.String("for_lift") + " floor");
		ObjectView view = box.RoomView.FindObjectView(the_lift);
		view.Hold(thing, "surface");
		// Sets the floor holder's "nextmove" 3 seconds ahead once something is placed on the lift
		// floor.
		the_lift.Held_by.ObjectValue("nextmove",new NSDate(DateTime.UtcNow.AddSeconds(3)));
		return true;
	}
	public static bool Spice_over_pizza(ObjectView pizza, ObjectView spice)
	{
		// Pizza in the "inpie" state takes no spice.
		if(pizza.Object.State.IsEqualToString("inpie"))
			return false;
		// The first call tips the shaker to -170 over 0.3 s. Later calls, while it is tilted, use
		// "down" as an edge detector: the sound plays once each time Vector_y turns positive and
		// is re-armed when it is zero or negative.
		if (spice.Rotation != 0)
		{
			bool down = spice.Object.Bool("down");
			if (spice.Object.Vector_y > 0)
			{
				if (down == false)
				{
					spice.PlaySound(-1);
					spice.Object.BoolValue("down", true);
				}
			}
			else
			{
				if (down == true)
					spice.Object.BoolValue("down", false);
			}
			return true;
		}
		DHView.Animate(0.3, () =>
			{
				spice.Rotation = -170;
			});
		return true;
	}
	public static bool Spice_over_pizza_stop(ObjectView spice)
	{
		DHView.Animate(0.3, () =>
			{
				spice.Rotation = 0;
			});
		return true;
	}
	public static bool Pizzapie_subview_check(ObjectView pizza, CCPoint pv)
	{
		// Answers true only for a pizza held by a "pizzatray" object.
		if (pizza.Object.held && pizza.Object.Held_by.IsType ("pizzatray"))
			return true;
		return false;
	}

	public static bool Null_subview_check(ObjectView obj, CCPoint pv)
	{
		return false;
	}
	public static bool Peel_test(ObjectView peel, ObjectView shelf)
	{
		if (peel.Object.Name.IsEqualToString("pizza peel"))
		{
			peel.PlayDropSound();
			return true;
		}
		return false;
	}
	public static bool Remove_pizza_from_oven(ObjectView pizza, ObjectView peel)
	{
		// A pizza already on this peel, a peel moving faster than 50, or a held pizza whose origin
		// sits more than 15 units left of the peel is refused.
		if (pizza.Superview == peel)
			return false;

		if(peel.Object.MovingSpeed() > 50)
			return false;
		CCPoint p = pizza.ConvertPointToView(new CCPoint(0,0),peel);
		if(pizza.Object.Held == true && p.X < -15)
			return false;

		// A loose pizza is always taken. A held one is taken only from the "pizza oven" and only
		// while its State is empty.
		if (pizza.Object.Held == false || (pizza.Object.State.IsEqualToString("") && pizza.Object.Held_by.Name.IsEqualToString ("pizza oven")))
		{
			// Records the pizza's on-screen position in peel coordinates before Hold, then jumps
			// the pizza back there and animates it to its new centre, so it slides onto the peel
			// rather than snapping.
			CCPoint p2 = pizza.Superview.ConvertPointToView(pizza.Center, peel);
			peel.Hold(pizza, "pizzapeel");
			CCPoint np = pizza.Center;
			pizza.Center = p2;
			DHView.Animate(0.5, () =>
				{
					pizza.Center = np;
					pizza.Scale = 1;
				});
			pizza.PlaySound(-1);
			return true;
		}
		return false;
	}
	public static bool Pizza_peel_behind_glass(ObjectView peel, ObjectView glass)
	{
		DHObject pizza = peel.Object.GetObjectOn("pizzapeel");

		// Once "behindglass" is set, later calls keep accepting without rechecking. To start, the
		// peel must carry a pizza that is not "raw", be at room X 1500 or more and have a positive
		// Vector_y.
		if (peel.Object.Bool("behindglass") == false)
		{
			if (pizza == null || pizza.State.IsEqualToString("raw"))
				return false;
			if (peel.ConvertPointToView(new CCPoint(0, 0), peel.RoomView).X < 1500)
				return false;
			if (peel.Object.Vector_y <= 0)
				return false;
		}
		peel.Object.BoolValue("behindglass", true);
		// Depth 97400 sits below the 97600 that Pizza_tray gives a filled tray.
		peel.Layer.ZPosition = 97400;
		return true;
	}
	public static bool Pizza_peel_behind_glass_stop(ObjectView peel)
	{
		peel.Layer.ZPosition = 200000;
		peel.Object.BoolValue("behindglass", false);
		ObjectView view = peel.RoomView.FindObjectViewWithName("pizza tray 1");
		// Resets each of the three named trays to a depth of Z*200, undoing the 97600 set by
		// Pizza_tray.
		view.Layer.ZPosition = (int)view.Object.Z * 200;
		view = peel.RoomView.FindObjectViewWithName("pizza tray 2");
		view.Layer.ZPosition = (int)view.Object.Z * 200;
		view = peel.RoomView.FindObjectViewWithName("pizza tray 3");
		view.Layer.ZPosition = (int)view.Object.Z * 200;
		return true;
	}
	public static bool Pizza_peel_in_oven(ObjectView peel, ObjectView oven)
	{
		// Rotation 10 marks a peel already tilted into the oven. It stays accepted while its
		// origin is not left of or below the oven's origin.
		if(peel.Rotation == 10)
		{
			if (peel.Frame.origin.X < oven.Frame.origin.X)
				return false;
			if (peel.Frame.origin.Y < oven.Frame.origin.Y)
				return false;
		}
		// A level peel enters only with its left edge within 24 units of the oven's right edge,
		// and its origin not left of the oven or less than 20 above its base.
		if (peel.Rotation == 0)
		{
			if (CGRect.GetMinX(peel.Frame) > (CGRect.GetMaxX(oven.Frame) - 24))
				return false;
			if (peel.Frame.origin.X < oven.Frame.origin.X)
				return false;
			if (peel.Frame.origin.Y < oven.Frame.origin.Y + 20)
				return false;
			// A peel carrying a pizza with empty State is refused, as is an oven already holding a
			// pizza whose State is not empty. At any rotation other than 0 or 10 the checks are
			// skipped and the call returns true.
			DHObject cont = peel.Object.GetObjectOn("pizzapeel");
			if (cont != null && cont.State.IsEqualToString(""))
				return false;
			DHObject ovenObj = DHHouse.GetObjectWithUID("pizza oven");
			cont = ovenObj.GetObjectOn("pizzaoven");
			if (cont != null && cont.State.IsEqualToString("") == false)
				return false;
			peel.Layer.ZPosition = oven.Layer.ZPosition - 100;
			DHView.Animate(0.3, () =>
				{
					peel.Rotation = 10;
					peel.Scale = 0.8f;
				});
		}
		return true;
	}
	public static bool Pizza_peel_in_oven_stop(ObjectView obj)
	{
		// Restores the peel to depth 400000 and animates it back to level, full size.
		obj.Layer.ZPosition = 400000;
		DHView.Animate(0.3, () =>
			{
				obj.Scale = 1;
				obj.Rotation = 0;
			});
		return true;
	}
	public static bool Pizza_tray(ObjectView pizza, ObjectView tray)
	{
		// A loose pizza still moving, a raw pizza, or a held pizza whose holder lacks
		// "behindglass" is refused.
		if (pizza.Object.Held == false && pizza.Object.Moving)
			return false;
		if (pizza.Object.State.IsEqualToString("raw"))
			return false;
		if (pizza.Object.Held && pizza.Object.Held_by.Bool ("behindglass") == false)
			return false;
		// Only the first subview is checked. If it has a positive "pizzacount", the tray refuses.
		// Otherwise it is destroyed to make room.
		if(tray.Subviews.Count > 0)
		{
			ObjectView p = tray.Subviews[0] as ObjectView;
			if (p.Object.Value("pizzacount") > 0)
				return false;
			p.Destroy();
		}
		// Takes the drop point before Hold and matches the peel's scale, then animates the pizza
		// to scale 1 at its tray position so it appears to slide off the peel.
		CCPoint pt = tray.ConvertPointFromView(pizza.Center,pizza.Superview);
		if (pizza.Object.Held)
		{
			pizza.Scale = ((ObjectView)pizza.Superview).Scale;
		}
		// Clears the overlay and re-enables content interaction once the pizza sits on a tray.
		pizza.Object.StringValue("overlay",null);
		pizza.Object.BoolValue("contents_dont_interact", false);
		tray.Hold(pizza, "pizzatray");
		pizza.PlaySound(-1);
		tray.Layer.ZPosition = 97600;
		CCPoint center = pizza.Center;
		pizza.Center = pt;
		DHView.Animate(0.5, () =>
			{
				pizza.Scale = 1;
				pizza.Center = center;
			});
		return true;
	}

	}
}
