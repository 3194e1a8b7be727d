// Stand-in for the Unity engine's physics: rigidbodies moved in fixed steps (gravity, forces,
// constant force, constraints), box and sphere colliders, raycasts, and trigger messages
// (OnTriggerEnter, then OnTriggerStay) when a rigidbody's collider comes into a trigger.
// No collision response.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
		FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public class Rigidbody : Component
	{
		internal Vector3 pendingForce;
		internal Vector3 pendingTorque;
		internal HashSet<Collider> touching = new HashSet<Collider>();

		public float mass = 1;
		public bool useGravity = true;
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public RigidbodyConstraints constraints;

		/// <summary>A force, applied over the next fixed step.</summary>
		public void AddForce(Vector3 force) { pendingForce += force; }
		public void AddTorque(Vector3 torque) { pendingTorque += torque; }

		internal override Component CopyFor()
		{
			Rigidbody copy = (Rigidbody)MemberwiseClone();
			copy.touching = new HashSet<Collider>();
			return copy;
		}
	}

	public class ConstantForce : Component
	{
		public Vector3 force;
	}

	public abstract class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;

		internal abstract bool Raycast(Ray ray, out float distance);
		internal abstract Vector3 ClosestPoint(Vector3 point);
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override bool Raycast(Ray ray, out float distance)
		{
			// In the box's own space the ray stays a line with the same parameter.
			Vector3 o = transform.InverseTransformPoint(ray.origin) - center;
			Vector3 d = transform.InverseTransformPoint(ray.origin + ray.direction) - center - o;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, hs = { size.x / 2, size.y / 2, size.z / 2 };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(ds[i]) < 1e-9f)
				{
					if (Math.Abs(os[i]) > hs[i])
					{
						distance = 0;
						return false;
					}
					continue;
				}
				float t1 = (-hs[i] - os[i]) / ds[i], t2 = (hs[i] - os[i]) / ds[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			distance = Math.Max(near, 0);
			return near <= far && far >= 0;
		}

		internal override Vector3 ClosestPoint(Vector3 point)
		{
			Vector3 p = transform.InverseTransformPoint(point) - center;
			p = new Vector3(Clamp(p.x, size.x / 2), Clamp(p.y, size.y / 2), Clamp(p.z, size.z / 2));
			return transform.TransformPoint(p + center);
		}

		static float Clamp(float v, float half) { return Math.Max(-half, Math.Min(half, v)); }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;

		internal Vector3 WorldCenter { get { return transform.TransformPoint(center); } }
		internal float WorldRadius
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
			}
		}

		internal override bool Raycast(Ray ray, out float distance)
		{
			Vector3 oc = ray.origin - WorldCenter;
			float b = Vector3.Dot(oc, ray.direction);
			float c = Vector3.Dot(oc, oc) - WorldRadius * WorldRadius;
			float disc = b * b - c;
			distance = 0;
			if (disc < 0)
			{
				return false;
			}
			float root = (float)Math.Sqrt(disc);
			distance = -b - root >= 0 ? -b - root : -b + root;
			return distance >= 0;
		}

		internal override Vector3 ClosestPoint(Vector3 point)
		{
			Vector3 d = point - WorldCenter;
			return d.magnitude <= WorldRadius ? point : WorldCenter + d.normalized * WorldRadius;
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		static IEnumerable<Collider> Colliders()
		{
			foreach (GameObject go in Engine.objects.ToArray())
			{
				if (go.active && go.inScene && !go.destroyed)
				{
					foreach (Component c in go.components)
					{
						if (c is Collider col && col.enabled && !col.destroyed)
						{
							yield return col;
						}
					}
				}
			}
		}

		public static RaycastHit[] RaycastAll(Ray ray)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Collider c in Colliders())
			{
				float distance;
				if (c.Raycast(ray, out distance))
				{
					hits.Add(new RaycastHit { collider = c, distance = distance, point = ray.GetPoint(distance) });
				}
			}
			return hits.ToArray();
		}

		public static bool Raycast(Ray ray) { return RaycastAll(ray).Length > 0; }

		internal static void Step(float dt)
		{
			List<Collider> triggers = new List<Collider>();
			foreach (Collider c in Colliders())
			{
				if (c.isTrigger)
				{
					triggers.Add(c);
				}
			}
			foreach (GameObject go in Engine.objects.ToArray())
			{
				Rigidbody rb = go.active && go.inScene && !go.destroyed ? go.rigidbody : null;
				if (rb == null)
				{
					continue;
				}
				Move(rb, dt);
				// Only a sphere collider on the rigidbody's own object is tested against triggers.
				// In Unity any collider type can set one off.
				SphereCollider ball = go.GetComponent<SphereCollider>();
				if (ball != null && ball.enabled)
				{
					Touch(rb, ball, triggers);
				}
			}
		}

		static void Move(Rigidbody rb, float dt)
		{
			Vector3 force = rb.pendingForce;
			ConstantForce cf = rb.constantForce;
			if (cf != null)
			{
				force += cf.force;
			}
			rb.velocity += force * (dt / rb.mass) + (rb.useGravity ? gravity * dt : Vector3.zero);
			// Torque is divided by mass rather than by an inertia tensor. The angular velocity
			// never turns the transform, and the FreezeRotation flags are not read, unlike Unity's
			// rigidbody.
			rb.angularVelocity += rb.pendingTorque * (dt / rb.mass);
			rb.pendingForce = rb.pendingTorque = Vector3.zero;
			RigidbodyConstraints k = rb.constraints;
			Vector3 v = rb.velocity;
			if ((k & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0;
			if ((k & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0;
			if ((k & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0;
			rb.velocity = v;
			rb.transform.position += v * dt;
		}

		static void Touch(Rigidbody rb, SphereCollider ball, List<Collider> triggers)
		{
			foreach (Collider trigger in triggers)
			{
				if (trigger.gameObject == rb.gameObject)
				{
					continue;
				}
				bool inside = Vector3.Distance(trigger.ClosestPoint(ball.WorldCenter), ball.WorldCenter) <= ball.WorldRadius;
				if (!inside)
				{
					// Leaving only forgets the trigger. No OnTriggerExit is sent, while Unity
					// sends one.
					rb.touching.Remove(trigger);
				}
				else if (rb.touching.Add(trigger))
				{
					// Only the trigger's object gets the message. Unity also sends it to the
					// object of the other collider.
					trigger.gameObject.SendMessage("OnTriggerEnter", ball, SendMessageOptions.DontRequireReceiver);
				}
				else
				{
					trigger.gameObject.SendMessage("OnTriggerStay", ball, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}
}
