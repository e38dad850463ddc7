// Stand-in for Box2D (the C# port shipped with CocosSharp): world, bodies, fixtures and contacts.
// A plain sequential-impulse integrator: gravity and forces move awake dynamic bodies, touching shapes get
// contact impulses (friction, restitution) and position correction, joints are solved alongside, resting groups
// fall asleep, and every solved contact is reported to the listener (PostSolve with its normal impulses).
// Fast motion is cut into sub-steps so thin walls are not tunnelled through.
using System;
using System.Collections.Generic;
using System.Numerics;
using Box2D.Collision;
using Box2D.Collision.Shapes;
using Box2D.Common;
using Box2D.Dynamics.Contacts;
using Box2D.Dynamics.Joints;

namespace Box2D.Dynamics
{
	public enum b2BodyType
	{
		b2_staticBody,
		b2_dynamicBody,
	}

	public struct b2Filter
	{
		public ushort categoryBits;
		public ushort maskBits;
	}

	public struct b2ContactImpulse
	{
		public float[] normalImpulses;
	}

	public abstract class b2ContactListener
	{
		public virtual void BeginContact(b2Contact contact)
		{
		}

		public virtual void EndContact(b2Contact contact)
		{
		}

		public abstract void PreSolve(b2Contact contact, b2Manifold oldManifold);

		public abstract void PostSolve(b2Contact contact, ref b2ContactImpulse impulse);
	}

	public class b2BodyDef
	{
		public b2Vec2 position;
		public float angle;
		public b2BodyType type;
		public object userData;
	}

	public class b2FixtureDef
	{
		public b2Shape shape;
		public float density;
		public float friction = 0.2f;
		public float restitution;
	}

	public class b2Fixture
	{
		public float Density;
		public float Friction;
		public float Restitution;
		internal b2Shape Shape;
		internal b2Filter Filter = new b2Filter { categoryBits = 1, maskBits = 0xFFFF };
		bool sensor;

		public b2Body Body { get; internal set; }

		public b2Fixture Next { get; internal set; }

		public bool IsSensor
		{
			get { return sensor; }
			set
			{
				if (value != sensor)
				{
					sensor = value;
					Body.SetAwake(true);
				}
			}
		}

		public virtual void SetFilterData(b2Filter filter) => Filter = filter;

		internal b2Placed Place() => new b2Placed(Shape, Body.Origin, Body.a);
	}

	public class b2Body
	{
		public object UserData;
		public float LinearDamping;

		internal b2BodyType type;
		internal Vector2 c, v, force, localCenter;
		internal float a, w, torque, invMass, I, invI, sleepTime, halfExtent;
		internal bool awake = true, fixedRotation, sleepingAllowed = true;

		internal b2Body(b2World world, b2BodyDef def)
		{
			World = world;
			type = def.type;
			UserData = def.userData;
			a = def.angle;
			c = def.position.V;
			ResetMassData();
		}

		public b2World World { get; }

		public b2Body Next { get; internal set; }

		public b2Fixture FixtureList { get; private set; }

		public b2JointEdge JointList { get; internal set; }

		public float Mass { get; private set; }

		public b2Vec2 Position => b2Vec2.Of(Origin);

		public float Angle => a;

		public b2Vec2 WorldCenter => b2Vec2.Of(c);

		public float AngularVelocity
		{
			get { return w; }
			set
			{
				if (type == b2BodyType.b2_staticBody)
				{
					return;
				}
				if (value != 0)
				{
					SetAwake(true);
				}
				w = value;
			}
		}

		internal Vector2 Origin => c - b2Math.Rot(a, localCenter);

		internal bool Dynamic => type == b2BodyType.b2_dynamicBody;

		public virtual b2Fixture CreateFixture(b2FixtureDef def)
		{
			var f = new b2Fixture { Body = this, Shape = def.shape.Clone(), Density = def.density, Friction = def.friction, Restitution = def.restitution, Next = FixtureList };
			FixtureList = f;
			ResetMassData();
			return f;
		}

		public virtual b2Fixture CreateFixture(b2Shape shape, float density) => CreateFixture(new b2FixtureDef { shape = shape, density = density });

		// mass, centre of mass and rotational inertia from the fixtures; the origin stays where it is
		public virtual void ResetMassData()
		{
			Vector2 origin = Origin;
			float mass = 0, inertia = 0;
			Vector2 center = Vector2.Zero;
			halfExtent = float.MaxValue;
			for (b2Fixture f = FixtureList; f != null; f = f.Next)
			{
				halfExtent = Math.Min(halfExtent, f.Shape.HalfExtent);
				if (f.Density <= 0)
				{
					continue;
				}
				f.Shape.Mass(f.Density, out float m, out Vector2 fc, out float fi);
				mass += m;
				center += m * fc;
				inertia += fi;
			}
			localCenter = Vector2.Zero;
			invMass = I = invI = 0;
			Mass = 0;
			if (Dynamic)
			{
				if (mass > 0)
				{
					localCenter = center / mass;
				}
				else
				{
					mass = 1;
				}
				Mass = mass;
				invMass = 1 / mass;
				if (inertia > 0 && !fixedRotation)
				{
					I = inertia - mass * localCenter.LengthSquared();
					invI = I > 0 ? 1 / I : 0;
				}
			}
			Vector2 oldC = c;
			c = origin + b2Math.Rot(a, localCenter);
			v += b2Math.Cross(w, c - oldC);
		}

		public virtual void SetAwake(bool flag)
		{
			if (flag)
			{
				if (!awake)
				{
					sleepTime = 0;
				}
				awake = true;
			}
			else
			{
				awake = false;
				sleepTime = 0;
				v = force = Vector2.Zero;
				w = torque = 0;
			}
		}

		public virtual void SetFixedRotation(bool flag)
		{
			if (flag == fixedRotation)
			{
				return;
			}
			fixedRotation = flag;
			w = 0;
			ResetMassData();
		}

		public virtual void SetSleepingAllowed(bool flag)
		{
			sleepingAllowed = flag;
			if (!flag)
			{
				SetAwake(true);
			}
		}

		public virtual void SetTransform(b2Vec2 position, float angle)
		{
			a = angle;
			c = position.V + b2Math.Rot(a, localCenter);
			SetAwake(true);
		}

		public virtual void SetType(b2BodyType type)
		{
			if (type == this.type)
			{
				return;
			}
			this.type = type;
			ResetMassData();
			if (!Dynamic)
			{
				v = Vector2.Zero;
				w = 0;
			}
			force = Vector2.Zero;
			torque = 0;
			SetAwake(true);
		}

		public virtual void ApplyForce(b2Vec2 force, b2Vec2 point)
		{
			if (!Dynamic)
			{
				return;
			}
			SetAwake(true);
			this.force += force.V;
			torque += b2Math.Cross(point.V - c, force.V);
		}

		internal bool JoinedWithoutCollision(b2Body other)
		{
			for (b2JointEdge e = JointList; e != null; e = e.Next)
			{
				if (e.Other == other && !e.Joint.CollideConnected)
				{
					return true;
				}
			}
			return false;
		}
	}

	public class b2World
	{
		const float LinearSlop = 0.005f, Baumgarte = 0.2f, MaxCorrection = 0.2f, VelocityThreshold = 1;
		const float MaxTranslation = 2, TimeToSleep = 0.5f, LinearSleep = 0.01f, AngularSleep = 2 * MathF.PI / 180;

		readonly Vector2 gravity;
		b2ContactListener listener;
		bool continuous;
		readonly List<b2Joint> joints = new List<b2Joint>();
		readonly Dictionary<(b2Fixture, b2Fixture), b2Contact> contacts = new Dictionary<(b2Fixture, b2Fixture), b2Contact>();

		public b2World(b2Vec2 gravity)
		{
			this.gravity = gravity.V;
		}

		public b2Body BodyList { get; private set; }

		public void SetContactListener(b2ContactListener listener) => this.listener = listener;

		public void SetContinuousPhysics(bool flag) => continuous = flag;

		public b2Body CreateBody(b2BodyDef def)
		{
			var b = new b2Body(this, def) { Next = BodyList };
			BodyList = b;
			return b;
		}

		public void DestroyBody(b2Body b)
		{
			while (b.JointList != null)
			{
				DestroyJoint(b.JointList.Joint);
			}
			foreach (var pair in new List<(b2Fixture, b2Fixture)>(contacts.Keys))
			{
				if (pair.Item1.Body == b || pair.Item2.Body == b)
				{
					listener?.EndContact(contacts[pair]);
					contacts.Remove(pair);
				}
			}
			if (BodyList == b)
			{
				BodyList = b.Next;
				return;
			}
			for (b2Body p = BodyList; p != null; p = p.Next)
			{
				if (p.Next == b)
				{
					p.Next = b.Next;
					return;
				}
			}
		}

		public b2Joint CreateJoint(b2JointDef def)
		{
			b2Joint j = def.Create();
			joints.Add(j);
			j.BodyA.JointList = new b2JointEdge { Joint = j, Other = j.BodyB, Next = j.BodyA.JointList };
			j.BodyB.JointList = new b2JointEdge { Joint = j, Other = j.BodyA, Next = j.BodyB.JointList };
			return j;
		}

		public void DestroyJoint(b2Joint j)
		{
			if (!joints.Remove(j))
			{
				return;
			}
			foreach (b2Body b in new[] { j.BodyA, j.BodyB })
			{
				if (b.JointList?.Joint == j)
				{
					b.JointList = b.JointList.Next;
				}
				for (b2JointEdge e = b.JointList; e != null; e = e.Next)
				{
					if (e.Next?.Joint == j)
					{
						e.Next = e.Next.Next;
					}
				}
				b.SetAwake(true);
			}
		}

		public void Step(float dt, int velocityIterations, int positionIterations)
		{
			if (dt <= 0)
			{
				return;
			}
			// with continuous physics, no body moves more than half its smallest half-extent per sub-step
			int steps = 1;
			if (continuous)
			{
				for (b2Body b = BodyList; b != null; b = b.Next)
				{
					if (b.Dynamic && b.awake && b.halfExtent > 0 && b.halfExtent < float.MaxValue)
					{
						float travel = (b.v + dt * gravity).Length() * dt;
						steps = Math.Max(steps, (int)MathF.Ceiling(travel / (0.5f * b.halfExtent)));
					}
				}
				steps = Math.Min(steps, 32);
			}
			foreach (b2Joint j in joints)
			{
				j.stepImpulse = Vector2.Zero;
			}
			for (int i = 0; i < steps; i++)
			{
				SubStep(dt / steps, velocityIterations, positionIterations);
			}
		}

		void SubStep(float h, int velocityIterations, int positionIterations)
		{
			List<b2Contact> touching = UpdateContacts();
			List<b2Body> awake = WakeAndGroup(touching, out Dictionary<b2Body, b2Body> groups);

			foreach (b2Body b in awake)
			{
				b.v += h * (gravity + b.invMass * b.force);
				b.w += h * b.invI * b.torque;
				b.v *= 1 / (1 + h * b.LinearDamping);
				b.force = Vector2.Zero;
				b.torque = 0;
			}
			var active = joints.FindAll(j => (j.BodyA.Dynamic && j.BodyA.awake) || (j.BodyB.Dynamic && j.BodyB.awake));
			foreach (b2Contact ct in touching)
			{
				ct.InitVelocity(VelocityThreshold);
			}
			foreach (b2Joint j in active)
			{
				j.InitVelocity(h);
			}
			for (int i = 0; i < velocityIterations; i++)
			{
				foreach (b2Joint j in active)
				{
					j.SolveVelocity(h);
				}
				foreach (b2Contact ct in touching)
				{
					ct.SolveVelocity();
				}
			}

			foreach (b2Body b in awake)
			{
				Vector2 move = h * b.v;
				if (move.LengthSquared() > MaxTranslation * MaxTranslation)
				{
					b.v *= MaxTranslation / move.Length();
				}
				float turn = h * b.w;
				if (turn * turn > MathF.PI * MathF.PI / 4)
				{
					b.w *= MathF.PI / 2 / Math.Abs(turn);
				}
				b.c += h * b.v;
				b.a += h * b.w;
			}

			for (int i = 0; i < positionIterations; i++)
			{
				float minSeparation = 0;
				foreach (b2Contact ct in touching)
				{
					minSeparation = Math.Min(minSeparation, ct.SolvePosition(LinearSlop, Baumgarte, MaxCorrection));
				}
				bool jointsOk = true;
				foreach (b2Joint j in active)
				{
					jointsOk &= j.SolvePosition();
				}
				if (minSeparation >= -3 * LinearSlop && jointsOk)
				{
					break;
				}
			}

			foreach (b2Joint j in active)
			{
				j.stepImpulse += j.impulse;
			}
			foreach (b2Contact ct in touching)
			{
				var impulse = new b2ContactImpulse { normalImpulses = (float[])ct.normalImpulse.Clone() };
				listener?.PostSolve(ct, ref impulse);
			}

			// a group of touching or joined bodies sleeps when all of it has rested long enough
			var rest = new Dictionary<b2Body, float>();
			foreach (b2Body b in awake)
			{
				bool still = b.sleepingAllowed && b.v.LengthSquared() <= LinearSleep * LinearSleep && b.w * b.w <= AngularSleep * AngularSleep;
				b.sleepTime = still ? b.sleepTime + h : 0;
				b2Body root = Find(groups, b);
				rest[root] = Math.Min(rest.TryGetValue(root, out float t) ? t : float.MaxValue, b.sleepTime);
			}
			foreach (b2Body b in awake)
			{
				if (rest[Find(groups, b)] >= TimeToSleep)
				{
					b.SetAwake(false);
				}
			}
		}

		// finds the touching fixture pairs that involve an awake dynamic body; begins and ends contacts
		List<b2Contact> UpdateContacts()
		{
			var fixtures = new List<b2Fixture>();
			var placed = new Dictionary<b2Fixture, b2Placed>();
			for (b2Body b = BodyList; b != null; b = b.Next)
			{
				for (b2Fixture f = b.FixtureList; f != null; f = f.Next)
				{
					if (!f.IsSensor)
					{
						fixtures.Add(f);
						placed[f] = f.Place();
					}
				}
			}
			var touching = new List<b2Contact>();
			var seen = new HashSet<(b2Fixture, b2Fixture)>();
			for (int i = 0; i < fixtures.Count; i++)
			{
				for (int k = i + 1; k < fixtures.Count; k++)
				{
					b2Fixture fa = fixtures[i], fb = fixtures[k];
					b2Body ba = fa.Body, bb = fb.Body;
					if (ba == bb || !((ba.Dynamic && ba.awake) || (bb.Dynamic && bb.awake)))
					{
						continue;
					}
					if ((fa.Filter.maskBits & fb.Filter.categoryBits) == 0 || (fa.Filter.categoryBits & fb.Filter.maskBits) == 0 || ba.JoinedWithoutCollision(bb))
					{
						continue;
					}
					if (fb.Shape.Rank > fa.Shape.Rank)
					{
						(fa, fb) = (fb, fa);
					}
					var key = (fa, fb);
					contacts.TryGetValue(key, out b2Contact ct);
					var m = new b2Manifold();
					b2Collide.Collide(placed[fa], placed[fb], m);
					if (m.pointCount == 0)
					{
						continue;
					}
					seen.Add(key);
					b2Manifold old = ct?.manifold ?? new b2Manifold();
					if (ct == null)
					{
						ct = new b2Contact(fa, fb);
						contacts[key] = ct;
						listener?.BeginContact(ct);
					}
					ct.manifold = m;
					listener?.PreSolve(ct, old);
					touching.Add(ct);
				}
			}
			// contacts of two resting bodies stay; the others that no longer touch end
			foreach (var pair in new List<(b2Fixture, b2Fixture)>(contacts.Keys))
			{
				b2Body ba = pair.Item1.Body, bb = pair.Item2.Body;
				bool resting = !(ba.Dynamic && ba.awake) && !(bb.Dynamic && bb.awake) && (ba.Dynamic || bb.Dynamic);
				if (!seen.Contains(pair) && !resting)
				{
					listener?.EndContact(contacts[pair]);
					contacts.Remove(pair);
				}
			}
			return touching;
		}

		// unites dynamic bodies that touch or are joined; wakes whole groups that hold an awake body
		List<b2Body> WakeAndGroup(List<b2Contact> touching, out Dictionary<b2Body, b2Body> groups)
		{
			groups = new Dictionary<b2Body, b2Body>();
			var links = new List<(b2Body, b2Body)>();
			foreach (b2Contact ct in touching)
			{
				links.Add((ct.GetFixtureA().Body, ct.GetFixtureB().Body));
			}
			foreach (b2Joint j in joints)
			{
				links.Add((j.BodyA, j.BodyB));
			}
			foreach (var (x, y) in links)
			{
				if (x.Dynamic && y.Dynamic)
				{
					groups[Find(groups, x)] = Find(groups, y);
				}
			}
			var awakeRoots = new HashSet<b2Body>();
			for (b2Body b = BodyList; b != null; b = b.Next)
			{
				if (b.Dynamic && b.awake)
				{
					awakeRoots.Add(Find(groups, b));
				}
			}
			var awake = new List<b2Body>();
			for (b2Body b = BodyList; b != null; b = b.Next)
			{
				if (b.Dynamic && awakeRoots.Contains(Find(groups, b)))
				{
					b.SetAwake(true);
					awake.Add(b);
				}
			}
			return awake;
		}

		static b2Body Find(Dictionary<b2Body, b2Body> groups, b2Body b)
		{
			while (groups.TryGetValue(b, out b2Body up) && up != b)
			{
				b = up;
			}
			return b;
		}
	}
}

namespace Box2D.Dynamics.Contacts
{
	public class b2Contact
	{
		readonly b2Fixture fixtureA, fixtureB;
		internal b2Manifold manifold;
		internal float[] normalImpulse = new float[2];
		float[] tangentImpulse = new float[2], normalMass = new float[2], tangentMass = new float[2], bias = new float[2];
		Vector2[] rA = new Vector2[2], rB = new Vector2[2];
		float friction, restitution;

		internal b2Contact(b2Fixture a, b2Fixture b)
		{
			fixtureA = a;
			fixtureB = b;
		}

		public virtual b2Fixture GetFixtureA() => fixtureA;

		public virtual b2Fixture GetFixtureB() => fixtureB;

		public virtual b2Manifold GetManifold() => manifold;

		internal void InitVelocity(float velocityThreshold)
		{
			b2Body a = fixtureA.Body, b = fixtureB.Body;
			friction = MathF.Sqrt(fixtureA.Friction * fixtureB.Friction);
			restitution = Math.Max(fixtureA.Restitution, fixtureB.Restitution);
			Vector2 n = manifold.normal, t = new Vector2(n.Y, -n.X);
			Array.Clear(normalImpulse);
			Array.Clear(tangentImpulse);
			for (int i = 0; i < manifold.pointCount; i++)
			{
				rA[i] = manifold.points[i] - a.c;
				rB[i] = manifold.points[i] - b.c;
				normalMass[i] = InverseMass(a, b, rA[i], rB[i], n);
				tangentMass[i] = InverseMass(a, b, rA[i], rB[i], t);
				float vn = Vector2.Dot(n, Relative(i));
				bias[i] = vn < -velocityThreshold ? -restitution * vn : 0;
			}
		}

		static float InverseMass(b2Body a, b2Body b, Vector2 ra, Vector2 rb, Vector2 dir)
		{
			float ca = b2Math.Cross(ra, dir), cb = b2Math.Cross(rb, dir);
			float k = a.invMass + b.invMass + a.invI * ca * ca + b.invI * cb * cb;
			return k > 0 ? 1 / k : 0;
		}

		Vector2 Relative(int i)
		{
			b2Body a = fixtureA.Body, b = fixtureB.Body;
			return b.v + b2Math.Cross(b.w, rB[i]) - a.v - b2Math.Cross(a.w, rA[i]);
		}

		void Apply(int i, Vector2 p)
		{
			b2Body a = fixtureA.Body, b = fixtureB.Body;
			a.v -= a.invMass * p;
			a.w -= a.invI * b2Math.Cross(rA[i], p);
			b.v += b.invMass * p;
			b.w += b.invI * b2Math.Cross(rB[i], p);
		}

		internal void SolveVelocity()
		{
			Vector2 n = manifold.normal, t = new Vector2(n.Y, -n.X);
			for (int i = 0; i < manifold.pointCount; i++)
			{
				float max = friction * normalImpulse[i];
				float old = tangentImpulse[i];
				tangentImpulse[i] = Math.Clamp(old - tangentMass[i] * Vector2.Dot(Relative(i), t), -max, max);
				Apply(i, (tangentImpulse[i] - old) * t);

				old = normalImpulse[i];
				normalImpulse[i] = Math.Max(old - normalMass[i] * (Vector2.Dot(Relative(i), n) - bias[i]), 0);
				Apply(i, (normalImpulse[i] - old) * n);
			}
		}

		// pushes the shapes apart where they overlap more than the slop; returns the deepest separation
		internal float SolvePosition(float slop, float baumgarte, float maxCorrection)
		{
			b2Body a = fixtureA.Body, b = fixtureB.Body;
			var m = new b2Manifold();
			b2Collide.Collide(fixtureA.Place(), fixtureB.Place(), m);
			float min = 0;
			for (int i = 0; i < m.pointCount; i++)
			{
				Vector2 n = m.normal, ra = m.points[i] - a.c, rb = m.points[i] - b.c;
				min = Math.Min(min, m.separations[i]);
				float C = Math.Clamp(baumgarte * (m.separations[i] + slop), -maxCorrection, 0);
				Vector2 p = -C * InverseMass(a, b, ra, rb, n) * n;
				a.c -= a.invMass * p;
				a.a -= a.invI * b2Math.Cross(ra, p);
				b.c += b.invMass * p;
				b.a += b.invI * b2Math.Cross(rb, p);
			}
			return min;
		}
	}
}
