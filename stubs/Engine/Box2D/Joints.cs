// Stand-in for Box2D (the C# port shipped with CocosSharp): mouse, revolute and weld joints, solved with the
// contacts by sequential impulses. A mouse joint pulls its body's grabbed point toward the target as a soft
// spring limited by maxForce; revolute joints hold their anchors together (with optional limit and motor
// friction) and report the anchor impulse as reaction force; weld joints also hold the relative angle.
using System;
using System.Numerics;
using Box2D.Common;

namespace Box2D.Dynamics.Joints
{
	public abstract class b2JointDef
	{
		public b2Body BodyA;
		public b2Body BodyB;
		public bool CollideConnected;

		internal abstract b2Joint Create();
	}

	public class b2MouseJointDef : b2JointDef
	{
		public b2Vec2 target;
		public float maxForce;
		public float frequencyHz = 5;

		internal override b2Joint Create() => new b2MouseJoint(this);
	}

	public class b2RevoluteJointDef : b2JointDef
	{
		public b2Vec2 localAnchorA;
		public b2Vec2 localAnchorB;
		public bool enableLimit;
		public float lowerAngle;
		public float upperAngle;
		public bool enableMotor;
		public float maxMotorTorque;

		internal override b2Joint Create() => new b2RevoluteJoint(this);
	}

	public class b2WeldJointDef : b2JointDef
	{
		public b2Vec2 localAnchorA;
		public b2Vec2 localAnchorB;

		internal override b2Joint Create() => new b2WeldJoint(this);
	}

	public class b2JointEdge
	{
		public b2Joint Joint;
		public b2JointEdge Next;
		internal b2Body Other;
	}

	public abstract class b2Joint
	{
		internal const float LinearSlop = 0.005f, AngularSlop = 2 * MathF.PI / 180, MaxAngularCorrection = 8 * MathF.PI / 180;

		internal readonly b2Body BodyA, BodyB;
		internal readonly bool CollideConnected;
		internal Vector2 localA, localB, impulse, stepImpulse, rA, rB;
		internal float axialMass;
		float k11, k12, k22, lastH;

		internal b2Joint(b2JointDef def)
		{
			BodyA = def.BodyA;
			BodyB = def.BodyB;
			CollideConnected = def.CollideConnected;
		}

		public virtual b2Body GetBodyA() => BodyA;

		public virtual b2Body GetBodyB() => BodyB;

		internal abstract void InitVelocity(float h);

		internal abstract void SolveVelocity(float h);

		internal abstract bool SolvePosition();

		// scales the impulses kept from the last step to this step's length (warm start)
		internal float WarmRatio(float h)
		{
			float ratio = lastH > 0 ? h / lastH : 1;
			lastH = h;
			impulse *= ratio;
			return ratio;
		}

		internal void Turn(float angularImpulse)
		{
			BodyA.w -= BodyA.invI * angularImpulse;
			BodyB.w += BodyB.invI * angularImpulse;
		}

		void Push(Vector2 p)
		{
			BodyA.v -= BodyA.invMass * p;
			BodyA.w -= BodyA.invI * b2Math.Cross(rA, p);
			BodyB.v += BodyB.invMass * p;
			BodyB.w += BodyB.invI * b2Math.Cross(rB, p);
		}

		void Matrix(Vector2 ra, Vector2 rb)
		{
			b2Body a = BodyA, b = BodyB;
			k11 = a.invMass + b.invMass + a.invI * ra.Y * ra.Y + b.invI * rb.Y * rb.Y;
			k12 = -a.invI * ra.X * ra.Y - b.invI * rb.X * rb.Y;
			k22 = a.invMass + b.invMass + a.invI * ra.X * ra.X + b.invI * rb.X * rb.X;
		}

		// the anchor-on-anchor constraint of revolute and weld joints
		internal void InitAnchor()
		{
			rA = b2Math.Rot(BodyA.a, localA - BodyA.localCenter);
			rB = b2Math.Rot(BodyB.a, localB - BodyB.localCenter);
			Matrix(rA, rB);
			float i = BodyA.invI + BodyB.invI;
			axialMass = i > 0 ? 1 / i : 0;
			Push(impulse);
		}

		internal void SolveAnchor()
		{
			Vector2 cdot = BodyB.v + b2Math.Cross(BodyB.w, rB) - BodyA.v - b2Math.Cross(BodyA.w, rA);
			Vector2 p = b2Math.Solve(k11, k12, k22, -cdot);
			impulse += p;
			Push(p);
		}

		internal bool SolveAnchorPosition()
		{
			b2Body a = BodyA, b = BodyB;
			Vector2 ra = b2Math.Rot(a.a, localA - a.localCenter), rb = b2Math.Rot(b.a, localB - b.localCenter);
			Vector2 C = b.c + rb - a.c - ra;
			Matrix(ra, rb);
			Vector2 p = -b2Math.Solve(k11, k12, k22, C);
			a.c -= a.invMass * p;
			a.a -= a.invI * b2Math.Cross(ra, p);
			b.c += b.invMass * p;
			b.a += b.invI * b2Math.Cross(rb, p);
			return C.Length() <= LinearSlop;
		}
	}

	public class b2MouseJoint : b2Joint
	{
		const float DampingRatio = 0.7f;
		Vector2 target, C;
		float maxForce, frequencyHz, gamma, k11, k12, k22;

		internal b2MouseJoint(b2MouseJointDef def) : base(def)
		{
			target = def.target.V;
			maxForce = def.maxForce;
			frequencyHz = def.frequencyHz;
			localB = b2Math.Rot(-BodyB.a, target - BodyB.Origin);
		}

		public virtual void SetTarget(b2Vec2 target)
		{
			BodyB.SetAwake(true);
			this.target = target.V;
		}

		public virtual float GetMaxForce() => maxForce;

		public virtual void SetMaxForce(float force) => maxForce = force;

		internal override void InitVelocity(float h)
		{
			b2Body b = BodyB;
			float omega = 2 * MathF.PI * frequencyHz;
			float d = 2 * b.Mass * DampingRatio * omega, k = b.Mass * omega * omega;
			gamma = h * (d + h * k);
			gamma = gamma != 0 ? 1 / gamma : 0;
			rB = b2Math.Rot(b.a, localB - b.localCenter);
			k11 = b.invMass + b.invI * rB.Y * rB.Y + gamma;
			k12 = -b.invI * rB.X * rB.Y;
			k22 = b.invMass + b.invI * rB.X * rB.X + gamma;
			C = h * k * gamma * (b.c + rB - target);
			b.w *= 0.98f;
			WarmRatio(h);
			b.v += b.invMass * impulse;
			b.w += b.invI * b2Math.Cross(rB, impulse);
		}

		internal override void SolveVelocity(float h)
		{
			b2Body b = BodyB;
			Vector2 cdot = b.v + b2Math.Cross(b.w, rB);
			Vector2 old = impulse;
			impulse += b2Math.Solve(k11, k12, k22, -(cdot + C + gamma * impulse));
			float max = h * maxForce;
			if (impulse.LengthSquared() > max * max)
			{
				impulse *= max / impulse.Length();
			}
			Vector2 p = impulse - old;
			b.v += b.invMass * p;
			b.w += b.invI * b2Math.Cross(rB, p);
		}

		internal override bool SolvePosition() => true;
	}

	public class b2RevoluteJoint : b2Joint
	{
		readonly bool enableLimit, enableMotor;
		readonly float lower, upper, maxMotorTorque;
		float motorImpulse, lowerImpulse, upperImpulse, angle;

		internal b2RevoluteJoint(b2RevoluteJointDef def) : base(def)
		{
			localA = def.localAnchorA.V;
			localB = def.localAnchorB.V;
			enableLimit = def.enableLimit;
			lower = def.lowerAngle;
			upper = def.upperAngle;
			enableMotor = def.enableMotor;
			maxMotorTorque = def.maxMotorTorque;
		}

		// the force that held the anchors together over the last step, times inv_dt
		public virtual b2Vec2 GetReactionForce(float inv_dt) => b2Vec2.Of(inv_dt * stepImpulse);

		internal override void InitVelocity(float h)
		{
			float ratio = WarmRatio(h);
			InitAnchor();
			angle = BodyB.a - BodyA.a;
			motorImpulse = enableMotor ? motorImpulse * ratio : 0;
			lowerImpulse = enableLimit ? lowerImpulse * ratio : 0;
			upperImpulse = enableLimit ? upperImpulse * ratio : 0;
			Turn(motorImpulse + lowerImpulse - upperImpulse);
		}

		internal override void SolveVelocity(float h)
		{
			b2Body a = BodyA, b = BodyB;
			if (enableMotor)
			{
				// no motor speed is set: the motor brakes the rotation with at most maxMotorTorque
				float old = motorImpulse, max = h * maxMotorTorque;
				motorImpulse = Math.Clamp(old - axialMass * (b.w - a.w), -max, max);
				Turn(motorImpulse - old);
			}
			if (enableLimit)
			{
				float old = lowerImpulse;
				lowerImpulse = Math.Max(old - axialMass * (b.w - a.w + Math.Max(angle - lower, 0) / h), 0);
				Turn(lowerImpulse - old);
				old = upperImpulse;
				upperImpulse = Math.Max(old - axialMass * (a.w - b.w + Math.Max(upper - angle, 0) / h), 0);
				Turn(old - upperImpulse);
			}
			SolveAnchor();
		}

		internal override bool SolvePosition()
		{
			float C = 0;
			if (enableLimit)
			{
				float current = BodyB.a - BodyA.a;
				if (current < lower)
				{
					C = Math.Clamp(current - lower + AngularSlop, -MaxAngularCorrection, 0);
				}
				else if (current > upper)
				{
					C = Math.Clamp(current - upper - AngularSlop, 0, MaxAngularCorrection);
				}
				BodyA.a += BodyA.invI * axialMass * C;
				BodyB.a -= BodyB.invI * axialMass * C;
			}
			return SolveAnchorPosition() && Math.Abs(C) <= AngularSlop;
		}
	}

	public class b2WeldJoint : b2Joint
	{
		float angularImpulse;

		internal b2WeldJoint(b2WeldJointDef def) : base(def)
		{
			localA = def.localAnchorA.V;
			localB = def.localAnchorB.V;
		}

		internal override void InitVelocity(float h)
		{
			angularImpulse *= WarmRatio(h);
			InitAnchor();
			Turn(angularImpulse);
		}

		internal override void SolveVelocity(float h)
		{
			float p = -axialMass * (BodyB.w - BodyA.w);
			angularImpulse += p;
			Turn(p);
			SolveAnchor();
		}

		internal override bool SolvePosition()
		{
			float C = BodyB.a - BodyA.a;
			BodyA.a += BodyA.invI * axialMass * C;
			BodyB.a -= BodyB.invI * axialMass * C;
			return SolveAnchorPosition() && Math.Abs(C) <= AngularSlop;
		}
	}
}
