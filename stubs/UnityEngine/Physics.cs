// Stand-in for Unity's physics, plain: bodies fall and move by their velocity, colliders are spheres,
// overlaps along the path a body moved call OnCollisionEnter, and rays find the nearest collider.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Impulse }

	public class Rigidbody : Component
	{
		public float mass = 1;
		public bool useGravity = true;
		public bool isKinematic;
		public Vector3 velocity;

		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }

		public void AddForce(Vector3 force, ForceMode mode)
		{
			velocity += mode == ForceMode.Impulse ? force / mass : force * Time.deltaTime / mass;
		}

		public void AddForceAtPosition(Vector3 force, Vector3 position) { AddForce(force); }

		// Spin is not simulated.
		public void AddTorque(Vector3 torque) { }

		public void Sleep() { velocity = Vector3.zero; }
	}

	/// <summary>Counts as a sphere around its object, radius half its largest scaled size.</summary>
	public class Collider : Component
	{
		internal virtual Vector3 Extent { get { return Vector3.one; } }

		internal float radius
		{
			get {
				Vector3 s = Vector3.Scale(Extent, transform.lossyScale);
				return 0.5f * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal override Vector3 Extent { get { return size; } }
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;
		public Transform transform { get { return collider.transform; } }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		const float Gravity = -9.81f;
		internal static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();

		internal static void Step()
		{
			float dt = Time.deltaTime;
			List<Collider> colliders = World.Active<Collider>().ToList();
			var now = new HashSet<KeyValuePair<Collider, Collider>>();
			var hits = new List<KeyValuePair<Collider, Collision>>();
			foreach (Rigidbody body in World.Active<Rigidbody>().ToList()) {
				if (body.isKinematic) continue;
				if (body.useGravity) body.velocity.y += Gravity * dt;
				Vector3 from = body.transform.position, to = from + body.velocity * dt;
				body.transform.position = to;
				foreach (Collider own in colliders.Where(c => c.gameObject == body.gameObject))
					foreach (Collider other in colliders) {
						if (other.transform.root == body.transform.root) continue;
						float t = Entry(from, to - from, other.transform.position, own.radius + other.radius);
						if (t < 0 || t > 1) continue;
						var pair = new KeyValuePair<Collider, Collider>(own, other);
						now.Add(pair);
						if (touching.Contains(pair)) continue;
						Vector3 normal = (from + (to - from) * t - other.transform.position).normalized;
						Vector3 point = other.transform.position + normal * other.radius;
						hits.Add(new KeyValuePair<Collider, Collision>(own, Contact(other, point, normal)));
						hits.Add(new KeyValuePair<Collider, Collision>(other, Contact(own, point, -normal)));
					}
			}
			touching = now;
			foreach (KeyValuePair<Collider, Collision> hit in hits)
				foreach (Component c in hit.Key.gameObject.components.ToArray()) {
					var script = c as MonoBehaviour;
					if (script != null && !script.IsDestroyed) World.Call(script, "OnCollisionEnter", hit.Value);
				}
		}

		static Collision Contact(Collider other, Vector3 point, Vector3 normal)
		{
			return new Collision { collider = other, contacts = new[] { new ContactPoint { point = point, normal = normal } } };
		}

		/// <summary>How far along d, in lengths of d, a point moving from o first comes within r of c:
		/// 0 when it starts within, negative when it never does.</summary>
		static float Entry(Vector3 o, Vector3 d, Vector3 c, float r)
		{
			Vector3 m = o - c;
			float cc = Vector3.Dot(m, m) - r * r;
			if (cc <= 0) return 0;
			float aa = Vector3.Dot(d, d), bb = Vector3.Dot(m, d), disc = bb * bb - aa * cc;
			if (aa < 1e-12f || disc < 0) return -1;
			return (-bb - (float)Math.Sqrt(disc)) / aa;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance)
		{
			RaycastHit hit;
			return Raycast(origin, direction, out hit, maxDistance);
		}

		/// <summary>The nearest collider on the ray, skipping any that holds the origin.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default(RaycastHit);
			Vector3 dir = direction.normalized;
			bool found = false;
			foreach (Collider c in World.Active<Collider>()) {
				// A collider that holds the origin gives 0 and is skipped.
				float t = Entry(origin, dir, c.transform.position, c.radius);
				if (t <= 0 || t > maxDistance) continue;
				maxDistance = t;
				hitInfo = new RaycastHit { collider = c, point = origin + dir * t, distance = t };
				found = true;
			}
			return found;
		}
	}
}
