// Stand-in for Unity's physics: box colliders, rigidbodies moved by velocity, raycasts and enter events (no gravity, no response).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		internal Vector3 min { get { return transform.position - extents; } }
		internal Vector3 max { get { return transform.position + extents; } }
		/// <summary>
		/// Every box stays axis-aligned at the transform's position, ignoring rotation, scale and
		/// BoxCollider.center, and any collider that is not a box counts as a unit cube. Unity uses
		/// the real oriented shape of each collider.
		/// </summary>
		Vector3 extents { get { return (this is BoxCollider ? ((BoxCollider)this).size : Vector3.one) / 2f; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool freezeRotation;

		/// <summary>
		/// Velocity grows by rotation × force × 0.02 as if the mass were 1, whereas Unity divides
		/// by the body's mass and uses the current fixed timestep.
		/// </summary>
		public void AddRelativeForce(Vector3 force) { velocity += transform.rotation * force * 0.02f; }
	}

	public class CharacterJoint : Component
	{
		public Rigidbody connectedBody;
	}

	public struct RaycastHit
	{
		public float distance;
		public Vector3 point, normal;
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		static List<Collider> Colliders()
		{
			return Engine.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity)
		{
			hitInfo = new RaycastHit { distance = maxDistance };
			bool found = false;
			foreach (Collider c in Colliders())
			{
				Vector3 lo = c.min, hi = c.max;
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				int axis = 0;
				bool inside = true;
				for (int i = 0; i < 3; i++)
				{
					inside &= ray.origin[i] > lo[i] && ray.origin[i] < hi[i];
					float a = (lo[i] - ray.origin[i]) / ray.direction[i], b = (hi[i] - ray.origin[i]) / ray.direction[i];
					if (float.IsNaN(a) || float.IsNaN(b)) { far = -1; break; }
					if (Math.Min(a, b) > near) { near = Math.Min(a, b); axis = i; }
					far = Math.Min(far, Math.Max(a, b));
				}
				if (inside || near > far || near < 0 || near > hitInfo.distance) continue;
				var normal = Vector3.zero;
				normal[axis] = -Math.Sign(ray.direction[axis]);
				hitInfo = new RaycastHit { distance = near, point = ray.origin + ray.direction * near, normal = normal, collider = c };
				found = true;
			}
			return found;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, maxDistance);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity)
		{
			RaycastHit hit;
			return Raycast(new Ray(origin, direction), out hit, maxDistance);
		}

		internal static void Simulate(float deltaTime)
		{
			foreach (Rigidbody body in Engine.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody>()).ToList())
				body.transform.position += body.velocity * deltaTime;
			List<Collider> all = Colliders();
			var now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (a.gameObject == b.gameObject || !(a.rigidbody || b.rigidbody) || !Overlap(a, b)) continue;
					var pair = Tuple.Create(a, b);
					now.Add(pair);
					if (touching.Contains(pair)) continue;
					// Only enter messages are sent here, with no Stay or Exit messages as Unity
					// sends.
					if (a.isTrigger || b.isTrigger)
					{
						Engine.SendToObject(a.gameObject, "OnTriggerEnter", b);
						Engine.SendToObject(b.gameObject, "OnTriggerEnter", a);
					}
					else
					{
						Engine.SendToObject(a.gameObject, "OnCollisionEnter", Contact(a, b));
						Engine.SendToObject(b.gameObject, "OnCollisionEnter", Contact(b, a));
					}
				}
			touching = now;
		}

		static bool Overlap(Collider a, Collider b)
		{
			for (int i = 0; i < 3; i++)
				if (a.max[i] <= b.min[i] || b.max[i] <= a.min[i]) return false;
			return true;
		}

		static Collision Contact(Collider self, Collider other)
		{
			Vector3 point = Vector3.zero, normal = Vector3.zero;
			float depth = float.PositiveInfinity;
			int axis = 0;
			for (int i = 0; i < 3; i++)
			{
				float lo = Math.Max(self.min[i], other.min[i]), hi = Math.Min(self.max[i], other.max[i]);
				point[i] = (lo + hi) / 2f;
				if (hi - lo < depth) { depth = hi - lo; axis = i; }
			}
			normal[axis] = self.transform.position[axis] < other.transform.position[axis] ? -1f : 1f;
			return new Collision { collider = other, contacts = new[] { new ContactPoint { point = point, normal = normal } } };
		}
	}
}
