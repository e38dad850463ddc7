// Stand-in for Box2D (the C# port shipped with CocosSharp): vectors, shapes and the collision tests.
// Shapes are boxes/polygons, circles and two-sided edges; Collide builds a contact manifold (normal from A to B,
// up to two points with their separations) from shapes placed at their bodies' transforms.
using System;
using System.Numerics;
using Box2D.Collision.Shapes;

namespace Box2D.Common
{
	public struct b2Vec2
	{
		public float x;
		public float y;

		public b2Vec2(float x_, float y_)
		{
			x = x_;
			y = y_;
		}

		public void Set(float x_, float y_)
		{
			x = x_;
			y = y_;
		}

		public float LengthSquared => x * x + y * y;

		internal Vector2 V => new Vector2(x, y);

		internal static b2Vec2 Of(Vector2 v) => new b2Vec2(v.X, v.Y);
	}

	internal static class b2Math
	{
		public static float Cross(Vector2 a, Vector2 b) => a.X * b.Y - a.Y * b.X;

		// w x r for an angular velocity w
		public static Vector2 Cross(float w, Vector2 r) => new Vector2(-w * r.Y, w * r.X);

		public static Vector2 Rot(float angle, Vector2 v)
		{
			float c = MathF.Cos(angle), s = MathF.Sin(angle);
			return new Vector2(c * v.X - s * v.Y, s * v.X + c * v.Y);
		}

		// solves the symmetric 2x2 system [k11 k12; k12 k22] x = b
		public static Vector2 Solve(float k11, float k12, float k22, Vector2 b)
		{
			float det = k11 * k22 - k12 * k12;
			if (det != 0)
			{
				det = 1 / det;
			}
			return new Vector2(det * (k22 * b.X - k12 * b.Y), det * (k11 * b.Y - k12 * b.X));
		}
	}
}

namespace Box2D.Collision
{
	public class b2Manifold
	{
		public int pointCount;
		internal Vector2 normal;
		internal Vector2[] points = new Vector2[2];
		internal float[] separations = new float[2];
	}

	// A shape placed in the world: a circle, or a convex polygon (an edge is a polygon of two vertices
	// with two opposite faces).
	internal sealed class b2Placed
	{
		public bool circle;
		public Vector2 center;
		public float radius;
		public Vector2[] v;
		public Vector2[] n;
		public Vector2 boundCenter;
		public float boundRadius;

		public b2Placed(b2Shape shape, Vector2 origin, float angle)
		{
			if (shape is b2CircleShape)
			{
				circle = true;
				center = boundCenter = origin;
				radius = boundRadius = shape.Radius;
				return;
			}
			Vector2[] local = shape.Vertices;
			v = new Vector2[local.Length];
			n = new Vector2[local.Length];
			for (int i = 0; i < v.Length; i++)
			{
				v[i] = origin + Common.b2Math.Rot(angle, local[i]);
				boundCenter += v[i] / v.Length;
			}
			for (int i = 0; i < v.Length; i++)
			{
				Vector2 e = v[(i + 1) % v.Length] - v[i];
				n[i] = Vector2.Normalize(new Vector2(e.Y, -e.X));
				boundRadius = Math.Max(boundRadius, Vector2.Distance(boundCenter, v[i]));
			}
		}
	}

	internal static class b2Collide
	{
		const float Tolerance = 0.0005f;

		// a is a polygon/edge or a circle; when one is a circle it is b (the contact orders them so).
		public static void Collide(b2Placed a, b2Placed b, b2Manifold m)
		{
			m.pointCount = 0;
			if (Vector2.Distance(a.boundCenter, b.boundCenter) > a.boundRadius + b.boundRadius)
			{
				return;
			}
			if (a.circle)
			{
				Vector2 d = b.center - a.center;
				float dist = d.Length();
				if (dist > a.radius + b.radius)
				{
					return;
				}
				m.normal = dist > 1e-6f ? d / dist : Vector2.UnitY;
				Add(m, a.center + m.normal * a.radius, b.center - m.normal * b.radius);
			}
			else if (b.circle)
			{
				PolygonCircle(a, b, m);
			}
			else
			{
				Polygons(a, b, m);
			}
		}

		// records a point from the surface point of A and that of B
		static void Add(b2Manifold m, Vector2 pa, Vector2 pb)
		{
			m.points[m.pointCount] = (pa + pb) * 0.5f;
			m.separations[m.pointCount] = Vector2.Dot(pb - pa, m.normal);
			m.pointCount++;
		}

		static void PolygonCircle(b2Placed p, b2Placed c, b2Manifold m)
		{
			int face = 0;
			float sep = float.MinValue;
			for (int i = 0; i < p.v.Length; i++)
			{
				float s = Vector2.Dot(p.n[i], c.center - p.v[i]);
				if (s > c.radius)
				{
					return;
				}
				if (s > sep)
				{
					sep = s;
					face = i;
				}
			}
			Vector2 v1 = p.v[face], v2 = p.v[(face + 1) % p.v.Length];
			Vector2 q;
			if (sep < Tolerance)
			{
				m.normal = p.n[face];
				q = c.center - m.normal * sep;
			}
			else if (Vector2.Dot(c.center - v1, v2 - v1) <= 0 || Vector2.Dot(c.center - v2, v1 - v2) <= 0)
			{
				q = Vector2.Dot(c.center - v1, v2 - v1) <= 0 ? v1 : v2;
				if (Vector2.Distance(c.center, q) > c.radius)
				{
					return;
				}
				m.normal = Vector2.Normalize(c.center - q);
			}
			else
			{
				m.normal = p.n[face];
				q = c.center - m.normal * sep;
			}
			Add(m, q, c.center - m.normal * c.radius);
		}

		static float MaxSeparation(b2Placed a, b2Placed b, out int face)
		{
			face = 0;
			float best = float.MinValue;
			for (int i = 0; i < a.n.Length; i++)
			{
				float s = float.MaxValue;
				foreach (Vector2 w in b.v)
				{
					s = Math.Min(s, Vector2.Dot(a.n[i], w - a.v[i]));
				}
				if (s > best)
				{
					best = s;
					face = i;
				}
			}
			return best;
		}

		// separating axes over both shapes' faces; the incident face is clipped to the reference face
		static void Polygons(b2Placed a, b2Placed b, b2Manifold m)
		{
			float sepA = MaxSeparation(a, b, out int faceA);
			if (sepA > 0)
			{
				return;
			}
			float sepB = MaxSeparation(b, a, out int faceB);
			if (sepB > 0)
			{
				return;
			}
			bool flip = sepB > sepA + Tolerance;
			b2Placed r = flip ? b : a, inc = flip ? a : b;
			int face = flip ? faceB : faceA;
			Vector2 normal = r.n[face];
			Vector2 v1 = r.v[face], v2 = r.v[(face + 1) % r.v.Length];

			int ie = 0;
			float least = float.MaxValue;
			for (int i = 0; i < inc.n.Length; i++)
			{
				float d = Vector2.Dot(normal, inc.n[i]);
				if (d < least)
				{
					least = d;
					ie = i;
				}
			}
			Vector2 p1 = inc.v[ie], p2 = inc.v[(ie + 1) % inc.v.Length];

			// clip the incident segment to the reference face's extent
			Vector2 t = Vector2.Normalize(v2 - v1);
			float lo = Vector2.Dot(t, v1), hi = Vector2.Dot(t, v2);
			float t1 = Vector2.Dot(t, p1), t2 = Vector2.Dot(t, p2);
			if (Math.Max(t1, t2) < lo || Math.Min(t1, t2) > hi)
			{
				return;
			}
			Vector2 c1 = Clip(p1, p2, t1, t2, lo, hi), c2 = Clip(p2, p1, t2, t1, lo, hi);

			m.normal = flip ? -normal : normal;
			foreach (Vector2 p in new[] { c1, c2 })
			{
				float s = Vector2.Dot(normal, p - v1);
				if (s <= 0 && m.pointCount < 2)
				{
					Vector2 onRef = p - normal * s;
					if (flip)
					{
						Add(m, p, onRef);
					}
					else
					{
						Add(m, onRef, p);
					}
				}
			}
		}

		// moves p (at tangent coordinate tp) toward q until it lies within [lo, hi]
		static Vector2 Clip(Vector2 p, Vector2 q, float tp, float tq, float lo, float hi)
		{
			float target = tp < lo ? lo : tp > hi ? hi : tp;
			if (target == tp || tq == tp)
			{
				return p;
			}
			return p + (q - p) * ((target - tp) / (tq - tp));
		}
	}
}

namespace Box2D.Collision.Shapes
{
	public abstract class b2Shape
	{
		public float Radius;

		// polygon and edge outline in body coordinates (counter-clockwise)
		internal Vector2[] Vertices = new Vector2[0];

		internal abstract b2Shape Clone();

		// mass, centroid and rotational inertia about the body origin
		internal abstract void Mass(float density, out float mass, out Vector2 center, out float inertia);

		// half of the smallest extent, for the step's sub-division of fast motion
		internal abstract float HalfExtent { get; }

		// rank deciding which fixture is a contact's A: edges, then polygons, then circles
		internal abstract int Rank { get; }
	}

	public class b2CircleShape : b2Shape
	{
		internal override b2Shape Clone() => new b2CircleShape { Radius = Radius };

		internal override void Mass(float density, out float mass, out Vector2 center, out float inertia)
		{
			mass = density * MathF.PI * Radius * Radius;
			center = Vector2.Zero;
			inertia = 0.5f * mass * Radius * Radius;
		}

		internal override float HalfExtent => Radius;

		internal override int Rank => 0;
	}

	public class b2PolygonShape : b2Shape
	{
		float hx, hy;
		Vector2 centroid;

		public void SetAsBox(float hx, float hy) => SetAsBox(hx, hy, new Common.b2Vec2(0, 0), 0);

		public void SetAsBox(float hx, float hy, Common.b2Vec2 center, float angle)
		{
			// a flat box (an object without size) keeps a sliver of thickness so its faces have normals
			this.hx = hx = Math.Max(hx, 0.005f);
			this.hy = hy = Math.Max(hy, 0.005f);
			centroid = center.V;
			Vertices = new Vector2[4];
			Vector2[] corners = { new Vector2(-hx, -hy), new Vector2(hx, -hy), new Vector2(hx, hy), new Vector2(-hx, hy) };
			for (int i = 0; i < 4; i++)
			{
				Vertices[i] = centroid + Common.b2Math.Rot(angle, corners[i]);
			}
		}

		internal override b2Shape Clone() => new b2PolygonShape { Radius = Radius, hx = hx, hy = hy, centroid = centroid, Vertices = (Vector2[])Vertices.Clone() };

		internal override void Mass(float density, out float mass, out Vector2 center, out float inertia)
		{
			mass = density * 4 * hx * hy;
			center = centroid;
			inertia = mass * (hx * hx + hy * hy) / 3 + mass * centroid.LengthSquared();
		}

		internal override float HalfExtent => Math.Min(hx, hy);

		internal override int Rank => 1;
	}

	public class b2EdgeShape : b2Shape
	{
		public virtual void Set(Common.b2Vec2 v1, Common.b2Vec2 v2)
		{
			Vertices = new[] { v1.V, v2.V };
		}

		internal override b2Shape Clone() => new b2EdgeShape { Radius = Radius, Vertices = (Vector2[])Vertices.Clone() };

		internal override void Mass(float density, out float mass, out Vector2 center, out float inertia)
		{
			mass = 0;
			inertia = 0;
			center = Vector2.Zero;
		}

		internal override float HalfExtent => 0;

		internal override int Rank => 2;
	}
}
