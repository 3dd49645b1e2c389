// Stand-in for Unity's physics: rays test enabled colliders' world bounds, and triggers report
// when their bounds start or stop overlapping another collider's. A Rigidbody only stores what is set.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

	public class Collider : Component
	{
		internal bool m_enabled = true;
		public bool enabled { get { return m_enabled; } set { m_enabled = value; } }
		public bool isTrigger { get; set; }
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
		internal virtual Bounds LocalBounds { get { return new Bounds(Vector3.zero, Vector3.one); } }
		public virtual Bounds bounds
		{
			get
			{
				Bounds local = LocalBounds;
				Vector3 e = local.extents;
				var world = new Bounds(transform.TransformPoint(local.center), Vector3.zero);
				for (int i = 0; i < 8; i++)
					world.Encapsulate(transform.TransformPoint(local.center + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z)));
				return world;
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		internal override Bounds LocalBounds { get { return new Bounds(center, size); } }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		internal override Bounds LocalBounds { get { return new Bounds(center, Vector3.one * (2f * radius)); } }
		// a sphere's bounds stay the same as it turns
		public override Bounds bounds
		{
			get { Vector3 s = transform.lossyScale; return new Bounds(transform.TransformPoint(center), Vector3.one * (2f * radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)))); }
		}
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
		internal override Bounds LocalBounds { get { return new Bounds(center, new Vector3(2f * radius, Mathf.Max(height, 2f * radius), 2f * radius)); } }
	}

	public class CharacterJoint : Component
	{
		public Rigidbody connectedBody { get; set; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
		public Vector3 centerOfMass { get; set; }
		public bool isKinematic { get; set; }
		public float drag { get; set; }
		public float mass { get; set; } = 1f;
		/// <summary>
		/// Forces do nothing in this stub and velocity is never integrated; in Unity they change
		/// the body's velocity on the next physics step.
		/// </summary>
		public void AddForce(Vector3 force) { }
		public void AddForce(Vector3 force, ForceMode mode) { }
		public void AddForceAtPosition(Vector3 force, Vector3 position) { }
		public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode) { }
		public void Sleep() { velocity = Vector3.zero; angularVelocity = Vector3.zero; }
		public void WakeUp() { }
	}

	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public Collider collider { get; set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
	}

	public struct LayerMask
	{
		public int value { get; set; }
		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~4;
		static readonly HashSet<(Collider, Collider)> s_touching = new HashSet<(Collider, Collider)>();

		static IEnumerable<Collider> Colliders()
		{
			foreach (GameObject go in Engine.s_objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.m_components.ToArray())
						if (c is Collider col && col.m_enabled && !col.m_destroyed) yield return col;
		}

		public static RaycastHit[] RaycastAll(Ray ray) { return RaycastAll(ray, Mathf.Infinity, DefaultRaycastLayers); }
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance) { return RaycastAll(ray, maxDistance, DefaultRaycastLayers); }
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask)
		{
			var hits = new List<RaycastHit>();
			foreach (Collider c in Colliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				if (c.bounds.IntersectRay(ray, out float distance) && distance >= 0f && distance <= maxDistance)
				{
					Vector3 point = ray.GetPoint(distance);
					// The hit is on the collider's world bounding box, and the normal is always
					// the reversed ray direction; Unity hits the real shape and gives its surface
					// normal.
					hits.Add(new RaycastHit { point = point, distance = distance, collider = c, normal = -ray.direction });
				}
			}
			return hits.OrderBy(h => h.distance).ToArray();
		}
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance) { return RaycastAll(new Ray(origin, direction), maxDistance); }

		public static bool Raycast(Ray ray) { return RaycastAll(ray).Length > 0; }
		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) { return Raycast(ray, out hit, maxDistance, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
		{
			RaycastHit[] hits = RaycastAll(ray, maxDistance, layerMask);
			hit = hits.FirstOrDefault();
			return hits.Length > 0;
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) { return Raycast(new Ray(origin, direction), out hit, maxDistance); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask) { return Raycast(new Ray(origin, direction), out hit, maxDistance, layerMask); }
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) { return RaycastAll(new Ray(origin, direction), maxDistance).Length > 0; }
		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask)
		{
			var ray = new Ray(origin, direction);
			hit = new RaycastHit();
			float best = float.MaxValue;
			foreach (Collider c in Colliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				Bounds b = c.bounds;
				b.Expand(radius * 2f);
				if (b.IntersectRay(ray, out float distance) && distance >= 0f && distance <= maxDistance && distance < best)
				{
					best = distance;
					hit = new RaycastHit { point = ray.GetPoint(distance), distance = distance, collider = c, normal = -ray.direction };
				}
			}
			return best < float.MaxValue;
		}

		internal static void UpdateTriggers()
		{
			List<Collider> all = Colliders().ToList();
			// each collider's world bounds once a frame
			var bounds = new Dictionary<Collider, Bounds>();
			foreach (Collider c in all) bounds[c] = c.bounds;
			var now = new HashSet<(Collider, Collider)>();
			// No Rigidbody is needed here for a trigger to fire; Unity sends trigger messages only
			// when at least one of the two colliders has a Rigidbody.
			foreach (Collider trigger in all.Where(c => c.isTrigger))
				foreach (Collider other in all)
					if (other != trigger && other.gameObject != trigger.gameObject && bounds[trigger].Intersects(bounds[other])) now.Add((trigger, other));
			// Only enter and exit are sent here; Unity also sends OnTriggerStay on every physics
			// step while a pair overlaps.
			foreach (var pair in now.Where(p => !s_touching.Contains(p)).ToList()) Send(pair, "OnTriggerEnter");
			foreach (var pair in s_touching.Where(p => !now.Contains(p)).ToList()) Send(pair, "OnTriggerExit");
			s_touching.Clear();
			s_touching.UnionWith(now);
		}

		static void Send((Collider trigger, Collider other) pair, string message)
		{
			if (pair.trigger) pair.trigger.gameObject.SendMessage(message, pair.other, SendMessageOptions.DontRequireReceiver);
			if (pair.other && !pair.other.isTrigger) pair.other.gameObject.SendMessage(message, pair.trigger, SendMessageOptions.DontRequireReceiver);
		}

		internal static void Reset() { s_touching.Clear(); }
	}
}
