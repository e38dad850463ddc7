/*
 * Runs collision interactions after Box2D solves a contact. When the largest normal impulse across
 * the manifold points reaches a small threshold, each body's ObjectView runs its collision-flagged
 * interactions. Each interaction is run by looking up the Interactions method named by its action
 * string with the first letter capitalized.
 */
using System;
using System.Reflection;
using Box2D.Dynamics;
using Box2D.Dynamics.Contacts;

namespace BriroVia
{
	public class Box2DContactListener : b2ContactListener
	{
		public override void BeginContact(b2Contact contact)
		{
		}

    	public override void EndContact (b2Contact contact)
    	{
    	}

    	public override void PreSolve (b2Contact contact, Box2D.Collision.b2Manifold oldManifold)
    	{
    	}

    	public override void PostSolve (b2Contact contact, ref b2ContactImpulse impulse)
		{
			// Only the first pointCount entries of normalImpulses belong to this contact.
			int count = contact.GetManifold().pointCount;
			
			float maxImpulse = 0.0f;
			for (int i = 0; i < count; ++i)
			{
				maxImpulse = Math.Max(maxImpulse, impulse.normalImpulses[i]);
			}
			
			// Resting or grazing contacts, with a peak below 0.001, trigger nothing.
			if (maxImpulse < 0.001)
			{
				return;	
			}
			
			// UserData must be an ObjectView or null; any other type makes this cast throw.
			var objA = (ObjectView)(contact.GetFixtureA().Body.UserData);
			var objB = (ObjectView)(contact.GetFixtureB().Body.UserData);

			if(objA != null)
			{
				foreach(DHInteraction dhi in objA.Object.Interactions)
				{
					if(dhi.Collision == true)
					{
						// For example, action "explode" finds "Explode", which is invoked with a
						// null target; an empty action throws here, and an unmatched name is
						// skipped.
						var method2 = typeof(Interactions).GetMethod(dhi.Action[0].ToString().ToUpper() + dhi.Action.Substring(1));
						method2?.Invoke(null, new object[]
									   		{
												objA, 
												contact, 
												maxImpulse,
											});
					}
				}
			}
			if(objB != null)
			{
					foreach(DHInteraction dhi2 in objB.Object.Interactions)
					{
						if(dhi2.Collision == true)
						{
							var method2 = typeof(Interactions).GetMethod(dhi2.Action[0].ToString().ToUpper() + dhi2.Action.Substring(1));
							method2?.Invoke(null, new object[]
							{
								objB, 
								contact, 
								maxImpulse,
							});
						}
					}
			}
		}
	}
}
