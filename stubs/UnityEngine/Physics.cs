// Stand-in for the game engine's physics, small and plain: gravity, rigid bodies, box and sphere
// colliders, triggers, solid contacts and raycasts.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode
	{
		Acceleration
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		/// <summary>
		/// The physics step here never reads this, so bodies do not turn, while Unity applies the
		/// spin each step.
		/// </summary>
		public Vector3 angularVelocity;
		public bool useGravity = true;
		internal Vector3 acceleration;
		internal HashSet<Collider> touching = new HashSet<Collider>();
		bool kinematic;

		public bool isKinematic
		{
			get { return kinematic; }
			set
			{
				kinematic = value;
				touching.Clear();
			}
		}

		public void AddForce(Vector3 force, ForceMode mode)
		{
			acceleration = acceleration + force;
		}
	}

	public abstract class Collider : Component
	{
		public bool isTrigger;

		public abstract Bounds bounds { get; }

		// The point of the collider nearest to p, and whether p lies inside it.
		internal abstract Vector3 Closest(Vector3 p, out bool inside);

		internal abstract bool Intersect(Ray ray, out float distance);
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = new Vector3(1f, 1f, 1f);

		Vector3 WorldCenter { get { return transform.position + transform.rotation * center; } }

		public override Bounds bounds
		{
			get
			{
				Quaternion r = transform.rotation;
				Vector3 e = size / 2f;
				Vector3 ax = r * Vector3.right, ay = r * Vector3.up, az = r * Vector3.forward;
				Vector3 extents = new Vector3(
					Math.Abs(ax.x) * e.x + Math.Abs(ay.x) * e.y + Math.Abs(az.x) * e.z,
					Math.Abs(ax.y) * e.x + Math.Abs(ay.y) * e.y + Math.Abs(az.y) * e.z,
					Math.Abs(ax.z) * e.x + Math.Abs(ay.z) * e.y + Math.Abs(az.z) * e.z);
				return new Bounds(WorldCenter, extents * 2f);
			}
		}

		internal override Vector3 Closest(Vector3 p, out bool inside)
		{
			Quaternion r = transform.rotation;
			Vector3 local = Quaternion.Inverse(r) * (p - WorldCenter);
			Vector3 e = size / 2f;
			inside = Math.Abs(local.x) < e.x && Math.Abs(local.y) < e.y && Math.Abs(local.z) < e.z;
			Vector3 q = new Vector3(Mathf.Clamp(local.x, -e.x, e.x), Mathf.Clamp(local.y, -e.y, e.y), Mathf.Clamp(local.z, -e.z, e.z));
			if (inside)
			{
				// The nearest face.
				float dx = e.x - Math.Abs(local.x), dy = e.y - Math.Abs(local.y), dz = e.z - Math.Abs(local.z);
				if (dx <= dy && dx <= dz) q.x = Math.Sign(local.x) * e.x;
				else if (dy <= dz) q.y = Math.Sign(local.y) * e.y;
				else q.z = Math.Sign(local.z) * e.z;
			}
			return WorldCenter + r * q;
		}

		internal override bool Intersect(Ray ray, out float distance)
		{
			Quaternion inverse = Quaternion.Inverse(transform.rotation);
			Vector3 o = inverse * (ray.origin - WorldCenter);
			Vector3 d = inverse * ray.direction;
			Vector3 e = size / 2f;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, es = { e.x, e.y, e.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(ds[i]) < 1e-8f)
				{
					if (Math.Abs(os[i]) > es[i]) { distance = 0f; return false; }
					continue;
				}
				float t1 = (-es[i] - os[i]) / ds[i], t2 = (es[i] - os[i]) / ds[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			distance = near;
			return near <= far && near >= 0f;
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;

		Vector3 WorldCenter { get { return transform.position + transform.rotation * center; } }

		public override Bounds bounds { get { return new Bounds(WorldCenter, new Vector3(radius, radius, radius) * 2f); } }

		internal override Vector3 Closest(Vector3 p, out bool inside)
		{
			Vector3 d = p - WorldCenter;
			inside = d.magnitude < radius;
			return WorldCenter + (d.magnitude > 1e-6f ? d.normalized : Vector3.up) * radius;
		}

		internal override bool Intersect(Ray ray, out float distance)
		{
			Vector3 oc = ray.origin - WorldCenter;
			float b = Vector3.Dot(oc, ray.direction);
			float c = Vector3.Dot(oc, oc) - radius * radius;
			float h = b * b - c;
			distance = -b - (float)Math.Sqrt(Math.Max(h, 0f));
			return h >= 0f && distance >= 0f;
		}
	}

	public class Collision
	{
		public Collider collider;

		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;

		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
		const float Contact = 0.01f;

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
		{
			return Raycast(new Ray(origin, direction), out hit);
		}

		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			hit.distance = float.PositiveInfinity;
			foreach (Collider collider in Colliders())
			{
				bool inside;
				float distance;
				collider.Closest(ray.origin, out inside);
				if (!inside && collider.Intersect(ray, out distance) && distance < hit.distance)
				{
					hit.distance = distance;
					hit.collider = collider;
					hit.point = ray.origin + ray.direction * distance;
				}
			}
			return hit.collider != null;
		}

		static List<Collider> Colliders()
		{
			List<Collider> colliders = new List<Collider>();
			foreach (GameObject obj in Engine.objects)
			{
				if (obj.active)
				{
					foreach (Component component in obj.components)
					{
						if (component is Collider)
						{
							colliders.Add((Collider)component);
						}
					}
				}
			}
			return colliders;
		}

		// Moves every non-kinematic sphere body in short sub-steps, so no thin collider is skipped.
		internal static void Step(float dt)
		{
			// Only bodies that carry a SphereCollider move: a Rigidbody with just a box collider
			// stays put, while Unity moves it.
			foreach (GameObject obj in Engine.objects.ToArray())
			{
				Rigidbody body = obj.rigidbody;
				SphereCollider sphere = obj.GetComponent<SphereCollider>();
				if (!obj.active || body == null || body.isKinematic || sphere == null)
				{
					continue;
				}
				body.velocity = body.velocity + (body.useGravity ? gravity : Vector3.zero) * dt + body.acceleration * dt;
				body.acceleration = Vector3.zero;
				int steps = Math.Max(1, (int)Math.Ceiling(body.velocity.magnitude * dt / (sphere.radius * 0.5f)));
				for (int i = 0; i < steps && !body.isKinematic && obj.inScene; i++)
				{
					obj.transform.position = obj.transform.position + body.velocity * (dt / steps);
					Collide(body, sphere);
				}
			}
		}

		static void Collide(Rigidbody body, SphereCollider sphere)
		{
			foreach (Collider other in Colliders())
			{
				if (other.gameObject == body.gameObject || body.isKinematic)
				{
					continue;
				}
				Vector3 center = sphere.transform.position + sphere.transform.rotation * sphere.center;
				bool inside;
				Vector3 closest = other.Closest(center, out inside);
				Vector3 offset = center - closest;
				float distance = offset.magnitude;
				bool overlaps = inside || distance < sphere.radius;
				if (other.isTrigger || sphere.isTrigger)
				{
					if (!overlaps)
					{
						// Leaving a trigger only forgets it, so OnTriggerExit is never sent,
						// unlike Unity.
						body.touching.Remove(other);
					}
					else if (body.touching.Add(other))
					{
						Engine.Send(other.gameObject, "OnTriggerEnter", sphere);
						Engine.Send(body.gameObject, "OnTriggerEnter", other);
					}
					continue;
				}
				if (overlaps)
				{
					Vector3 normal = inside ? -offset.normalized : offset.normalized;
					float depth = inside ? sphere.radius + distance : sphere.radius - distance;
					body.transform.position = body.transform.position + normal * depth;
					float into = Vector3.Dot(body.velocity, normal);
					if (into < 0f)
					{
						// The part of the velocity going into the surface is dropped, so nothing
						// bounces; there is no friction either.
						body.velocity = body.velocity - normal * into;
					}
				}
				if (!overlaps && distance > sphere.radius + Contact)
				{
					// Losing contact sends no OnCollisionExit, which Unity would send.
					body.touching.Remove(other);
				}
				else if (overlaps && body.touching.Add(other))
				{
					Collision hitOther = new Collision();
					hitOther.collider = sphere;
					Collision hitBody = new Collision();
					hitBody.collider = other;
					Engine.Send(other.gameObject, "OnCollisionEnter", hitOther);
					Engine.Send(body.gameObject, "OnCollisionEnter", hitBody);
				}
			}
		}
	}
}
