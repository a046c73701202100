// Stand-in for the Unity engine: colliders, rays, overlaps, the character controller and
// rigidbodies.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	[Flags]
	public enum CollisionFlags { None = 0, Sides = 1, Below = 4 }

	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
		public float distance;
		public Collider collider;
		public Transform transform => collider.transform;
	}

	public class Collision
	{
		public Collider collider;
		public Transform transform => collider.transform;
	}

	public abstract class Collider : Component
	{
		public bool enabled = true;
		public Vector3 center;

		internal Vector3 worldCenter => transform.position + transform.rotation * center;
		internal bool Solid => enabled && !destroyed && gameObject.activeInHierarchy;

		internal abstract Vector3 ClosestPoint(Vector3 p);

		// The segment and radius of a sphere or capsule; a box has none.
		internal virtual (Vector3 a, Vector3 b, float r)? Core => null;

		// Distance along the ray where it enters this collider; null when it starts inside or misses.
		internal abstract float? Enter(Vector3 origin, Vector3 direction, out Vector3 normal);

		// The radius of a sphere around worldCenter holding the whole collider.
		internal abstract float Bound { get; }

		internal bool Overlaps(Collider other)
		{
			if (Vector3.Distance(worldCenter, other.worldCenter) > Bound + other.Bound) return false;
			var core = Core;
			if (core == null && other.Core == null) return Boxes(this, other);
			if (core == null) return other.Overlaps(this);
			(Vector3 a, Vector3 b, float r) = core.Value;
			for (int i = 0; i <= 8; i++)
			{
				Vector3 p = a + (b - a) * (i / 8f);
				if (Vector3.Distance(p, other.ClosestPoint(p)) < r - 0.001f) return true;
			}
			return false;
		}

		/// <summary>
		/// Both boxes are taken as axis-aligned and sized by size alone, ignoring rotation and
		/// scale, unlike Unity, where a box collider turns and scales with its transform.
		/// </summary>
		static bool Boxes(Collider a, Collider b)
		{
			Vector3 ha = ((BoxCollider)a).size / 2, hb = ((BoxCollider)b).size / 2, d = a.worldCenter - b.worldCenter;
			return Math.Abs(d.x) < ha.x + hb.x && Math.Abs(d.y) < ha.y + hb.y && Math.Abs(d.z) < ha.z + hb.z;
		}

		internal static float? Sphere(Vector3 c, float r, Vector3 o, Vector3 d, out Vector3 normal)
		{
			normal = Vector3.up;
			Vector3 m = o - c;
			float b = Vector3.Dot(m, d), k = Vector3.Dot(m, m) - r * r;
			if (k <= 0) return null;
			float disc = b * b - k;
			if (b > 0 || disc < 0) return null;
			float t = -b - (float)Math.Sqrt(disc);
			normal = (o + d * t - c).normalized;
			return t;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal override float Bound => size.magnitude / 2;

		internal override Vector3 ClosestPoint(Vector3 p)
		{
			Vector3 c = worldCenter, h = size / 2;
			return new Vector3(Math.Clamp(p.x, c.x - h.x, c.x + h.x), Math.Clamp(p.y, c.y - h.y, c.y + h.y), Math.Clamp(p.z, c.z - h.z, c.z + h.z));
		}

		internal override float? Enter(Vector3 o, Vector3 d, out Vector3 normal)
		{
			normal = Vector3.up;
			Vector3 c = worldCenter, h = size / 2;
			float[] oc = { o.x - c.x, o.y - c.y, o.z - c.z }, dc = { d.x, d.y, d.z }, hc = { h.x, h.y, h.z };
			if (Math.Abs(oc[0]) < hc[0] && Math.Abs(oc[1]) < hc[1] && Math.Abs(oc[2]) < hc[2]) return null;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			int axis = 0;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(dc[i]) < 1e-8f) { if (Math.Abs(oc[i]) > hc[i]) return null; continue; }
				float t1 = (-hc[i] - oc[i]) / dc[i], t2 = (hc[i] - oc[i]) / dc[i];
				if (t1 > t2) (t1, t2) = (t2, t1);
				if (t1 > near) { near = t1; axis = i; }
				far = Math.Min(far, t2);
			}
			if (near > far || near < 0) return null;
			float[] n = new float[3];
			n[axis] = -Math.Sign(dc[axis]);
			normal = new Vector3(n[0], n[1], n[2]);
			return near;
		}
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		/// <summary>
		/// The radius ignores the transform's scale, unlike Unity, which scales it.
		/// </summary>
		internal override float Bound => radius;
		internal override (Vector3 a, Vector3 b, float r)? Core => (worldCenter, worldCenter, radius);
		internal override Vector3 ClosestPoint(Vector3 p) => Vector3.Distance(p, worldCenter) <= radius ? p : worldCenter + (p - worldCenter).normalized * radius;
		internal override float? Enter(Vector3 o, Vector3 d, out Vector3 normal) => Sphere(worldCenter, radius, o, d, out normal);
	}

	/// <summary>An upright capsule.</summary>
	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f;
		public float height = 2;
		internal override float Bound => Math.Max(radius, height / 2);

		internal override (Vector3 a, Vector3 b, float r)? Core
		{
			get
			{
				float half = Math.Max(0, height / 2 - radius);
				return (worldCenter - Vector3.up * half, worldCenter + Vector3.up * half, radius);
			}
		}

		Vector3 Nearest(Vector3 p)
		{
			(Vector3 a, Vector3 b, float r) = Core.Value;
			return new Vector3(a.x, Math.Clamp(p.y, a.y, b.y), a.z);
		}

		internal override Vector3 ClosestPoint(Vector3 p)
		{
			Vector3 n = Nearest(p);
			return Vector3.Distance(p, n) <= radius ? p : n + (p - n).normalized * radius;
		}

		internal override float? Enter(Vector3 o, Vector3 d, out Vector3 normal)
		{
			(Vector3 a, Vector3 b, float r) = Core.Value;
			normal = Vector3.up;
			if (Vector3.Distance(o, Nearest(o)) < r) return null;
			float? best = null;
			// The side: a vertical cylinder between the two end spheres.
			float dx = d.x, dz = d.z, ox = o.x - a.x, oz = o.z - a.z;
			float qa = dx * dx + dz * dz, qb = ox * dx + oz * dz, qc = ox * ox + oz * oz - r * r;
			if (qa > 1e-8f && qb * qb - qa * qc >= 0)
			{
				float t = (-qb - (float)Math.Sqrt(qb * qb - qa * qc)) / qa;
				float y = o.y + d.y * t;
				if (t >= 0 && y >= a.y && y <= b.y) { best = t; normal = new Vector3(ox + dx * t, 0, oz + dz * t).normalized; }
			}
			foreach (Vector3 end in new[] { a, b })
			{
				float? t = Sphere(end, r, o, d, out Vector3 n);
				if (t != null && (best == null || t < best)) { best = t; normal = n; }
			}
			return best;
		}
	}

	/// <summary>A capsule that moves by Move: it lands on colliders below, is lifted out of those it sinks into and is stopped by those beside it.</summary>
	public class CharacterController : CapsuleCollider
	{
		/// <summary>
		/// slopeLimit is never read in this stub, unlike Unity, where it limits the slopes the
		/// controller can climb.
		/// </summary>
		public float slopeLimit = 45;
		public float stepOffset = 0.3f;
		public bool isGrounded { get; private set; }
		public CollisionFlags collisionFlags { get; private set; }

		public CharacterController() { radius = 0.4f; }

		/// <summary>
		/// Upward motion never meets a ceiling and CollisionFlags.Above does not exist here, unlike
		/// Unity's Move, which reports hits from above.
		/// </summary>
		public CollisionFlags Move(Vector3 motion)
		{
			CollisionFlags flags = CollisionFlags.None;
			Vector3 start = transform.position;
			Vector3 x = new Vector3(motion.x, 0, 0), z = new Vector3(0, 0, motion.z);
			Vector3 pos = start;
			foreach (Vector3 step in new[] { x + z, x, z })
			{
				if (step.magnitude == 0) continue;
				if (!Blocked(start, start + step)) { pos = start + step; break; }
				flags |= CollisionFlags.Sides;
			}
			float bottom = pos.y + center.y - height / 2;
			float? floor = null;
			// From the middle of the capsule, so that one sunk into a collider lands on top of it.
			Vector3 from = new Vector3(pos.x, pos.y + center.y, pos.z);
			foreach (Collider c in Others())
			{
				float? t = c.Enter(from, new Vector3(0, -1, 0), out _);
				if (t != null && (floor == null || from.y - t > floor)) floor = from.y - t;
			}
			if (motion.y <= 0 && floor != null && bottom + motion.y <= floor)
			{
				pos.y += floor.Value - bottom;
				flags |= CollisionFlags.Below;
			}
			else pos.y += motion.y;
			transform.position = pos;
			collisionFlags = flags;
			isGrounded = (flags & CollisionFlags.Below) != 0;
			return flags;
		}

		IEnumerable<Collider> Others() => Engine.Components<Collider>().Where(c => c.Solid && !c.transform.IsInside(transform));

		// Blocked when the capsule, above its step, would enter a collider it is not already in.
		bool Blocked(Vector3 from, Vector3 to)
		{
			float saved = height;
			Vector3 savedCenter = center;
			height -= stepOffset;
			center = center + Vector3.up * (stepOffset / 2);
			HashSet<Collider> before = Touching(from);
			bool blocked = Touching(to).Any(c => !before.Contains(c));
			height = saved;
			center = savedCenter;
			return blocked;
		}

		HashSet<Collider> Touching(Vector3 at)
		{
			Vector3 saved = transform.position;
			transform.position = at;
			HashSet<Collider> touching = new HashSet<Collider>(Others().Where(Overlaps));
			transform.position = saved;
			return touching;
		}
	}

	/// <summary>Moves by its velocity under gravity and reports OnCollisionEnter once per contact.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public bool useGravity = true;
		/// <summary>
		/// freezeRotation is never read, and this stub never rotates a body at all.
		/// </summary>
		public bool freezeRotation;
		[NonSerialized] HashSet<Collider> contacts = new HashSet<Collider>();

		public void AddForce(Vector3 force) => velocity += force * Engine.FrameTime / mass;

		internal void Step(float dt)
		{
			if (destroyed || !gameObject.activeInHierarchy) return;
			if (useGravity) velocity.y -= 9.81f * dt;
			Vector3 move = velocity * dt;
			int steps = Math.Max(1, (int)Math.Ceiling(move.magnitude / 0.25f));
			Collider[] own = Engine.Components<Collider>().Where(c => c.Solid && c.transform.IsInside(transform)).ToArray();
			Collider[] others = Engine.Components<Collider>().Where(c => c.Solid && !c.transform.IsInside(transform)).ToArray();
			for (int i = 0; i < steps; i++)
			{
				transform.position = transform.position + move / steps;
				HashSet<Collider> now = new HashSet<Collider>(others.Where(o => own.Any(c => c.Overlaps(o))));
				if (now.Count == 0) { contacts.Clear(); continue; }
				transform.position = transform.position - move / steps;
				// A contact stops the body dead, with no bounce or sliding, unlike Unity's
				// collision response.
				velocity = Vector3.zero;
				foreach (Collider c in now.Where(c => !contacts.Contains(c)).ToList())
					gameObject.SendMessage("OnCollisionEnter", new Collision { collider = c }, SendMessageOptions.DontRequireReceiver);
				contacts = now;
				break;
			}
		}
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = default;
			Vector3 d = direction.normalized;
			foreach (Collider c in Engine.Components<Collider>().Where(c => c.Solid))
			{
				float? t = c.Enter(origin, d, out Vector3 normal);
				if (t != null && t <= distance && (hitInfo.collider == null || t < hitInfo.distance))
					hitInfo = new RaycastHit { point = origin + d * t.Value, normal = normal, distance = t.Value, collider = c };
			}
			return hitInfo.collider != null;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius) =>
			Engine.Components<Collider>().Where(c => c.Solid && Vector3.Distance(c.ClosestPoint(position), position) <= radius).ToArray();
	}
}
