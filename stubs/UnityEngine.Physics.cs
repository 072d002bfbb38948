/*
 * Stand-in for the Unity engine's physics, plain: a non-kinematic Rigidbody moves each frame by its
 * velocity under gravity; a collider is the box of its object's position and scale; a moving body
 * that meets another enabled collider along the segment it moved in the step stops there, and
 * OnCollisionEnter reaches the scripts of both sides once, until they part. Raycast hits the
 * nearest box along a ray, leaving out the boxes that the ray starts in.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum RigidbodyConstraints { None }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public bool isKinematic;
		public RigidbodyConstraints constraints;

		public void AddRelativeForce (Vector3 force) => velocity += transform.rotation * force / mass * Engine.FrameStep;
	}

	public class Collider : Behaviour
	{
		internal Vector3 center => transform.position;
		internal Vector3 half => new Vector3 (Math.Abs (transform.localScale.x), Math.Abs (transform.localScale.y), Math.Abs (transform.localScale.z)) / 2;
		internal bool Live => enabled && !destroyed && gameObject.activeInHierarchy && gameObject.live;
		internal GameObject body => GetComponentInParent<Rigidbody> () is Rigidbody r ? r.gameObject : gameObject;
	}

	public class BoxCollider : Collider { }
	public class CapsuleCollider : Collider { }

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3 (0, -9.81f, 0);
		internal static List<Collider> colliders = new List<Collider> ();
		internal static List<Rigidbody> bodies = new List<Rigidbody> ();
		static HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)> ();
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)> ();

		public static void IgnoreCollision (Collider a, Collider b)
		{
			ignored.Add ((a, b));
			ignored.Add ((b, a));
		}

		// Where the segment from p along d first enters the box (0..1), or -1.
		static float Enter (Vector3 p, Vector3 d, Vector3 center, Vector3 half)
		{
			float t0 = 0, t1 = 1;
			for (int i = 0; i < 3; i++)
			{
				float lo = center [i] - half [i] - p [i], hi = center [i] + half [i] - p [i];
				if (Math.Abs (d [i]) < 1e-9f) { if (lo > 0 || hi < 0) return -1; continue; }
				float a = lo / d [i], b = hi / d [i];
				t0 = Math.Max (t0, Math.Min (a, b));
				t1 = Math.Min (t1, Math.Max (a, b));
			}
			return t0 <= t1 ? t0 : -1;
		}

		static bool Inside (Vector3 p, Collider c) => Enter (p, Vector3.zero, c.center, c.half) == 0;

		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			hit = default;
			var d = direction.normalized * maxDistance;
			float best = 2;
			foreach (var c in colliders.Where (c => c.Live && !Inside (origin, c)))
			{
				float t = Enter (origin, d, c.center, c.half);
				if (t >= 0 && t < best) { best = t; hit = new RaycastHit { collider = c }; }
			}
			return best <= 1;
		}

		internal static void Step (float dt)
		{
			colliders.RemoveAll (c => c.destroyed);
			bodies.RemoveAll (b => b.destroyed);
			contacts.RemoveWhere (p => !p.Item1.Live || !p.Item2.Live || Enter (p.Item1.center, Vector3.zero, p.Item2.center, p.Item2.half + p.Item1.half + new Vector3 (0.01f, 0.01f, 0.01f)) != 0);
			foreach (var body in bodies.Where (b => !b.isKinematic && b.gameObject.activeInHierarchy && b.gameObject.live).ToArray ())
			{
				body.velocity += gravity * dt;
				var move = body.velocity * dt;
				float best = 1;
				Collider mine = null, theirs = null;
				var own = body.gameObject.Hierarchy ().SelectMany (g => g.components.OfType<Collider> ()).Where (c => c.Live).ToArray ();
				foreach (var c in own)
					foreach (var o in colliders.Where (o => o.Live && !own.Contains (o) && !ignored.Contains ((c, o))))
					{
						float t = Enter (c.center, move, o.center, o.half + c.half);
						if (t >= 0 && t <= best && (theirs == null || t < best)) { best = t; mine = c; theirs = o; }
					}
				body.transform.position += move * best;
				if (theirs == null) continue;
				body.velocity = Vector3.zero;
				if (!contacts.Add ((mine, theirs))) continue;
				Enter (mine, theirs);
				Enter (theirs, mine);
			}
		}

		// Sends OnCollisionEnter to the scripts on the collider's object and on its body's object.
		static void Enter (Collider self, Collider other)
		{
			var collision = new Collision { gameObject = other.body };
			foreach (var go in new [] { self.gameObject, self.body }.Distinct ())
				foreach (var m in go.components.OfType<MonoBehaviour> ().ToArray ())
					Engine.Send (m, "OnCollisionEnter", collision);
		}
	}
}
