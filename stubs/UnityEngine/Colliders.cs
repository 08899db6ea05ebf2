// Stand-in for UnityEngine's colliders, CharacterController and Rigidbody (the engine is not here): axis-aligned bounds from position, size and lossyScale (rotation ignored);
// EngineHost turns overlaps with a trigger into OnTriggerEnter/OnTriggerExit.
using System;

namespace UnityEngine
{
	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }

		internal static Vector3 Abs(Vector3 v) { return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z)); }
		internal Vector3 WorldCenter(Vector3 center) { return transform.position + transform.rotation * Vector3.Scale(transform.lossyScale, center); }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
		public override Bounds bounds { get { return new Bounds(WorldCenter(center), Abs(Vector3.Scale(size, transform.lossyScale))); } }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
		public override Bounds bounds
		{
			get
			{
				Vector3 s = Abs(transform.lossyScale);
				float r = radius * Math.Max(s.x, Math.Max(s.y, s.z)) * 2f;
				return new Bounds(WorldCenter(center), new Vector3(r, r, r));
			}
		}
	}

	// Counts as a non-trigger collider (a vertical capsule). The ground is the plane y = GroundY (default 0), which the caller sets:
	// Move never takes the transform below it, and isGrounded is true when the transform's y is at most GroundY + 0.001.
	public class CharacterController : Collider
	{
		public float GroundY;
		public Vector3 center = Vector3.zero;
		public float height = 2f, radius = 0.5f, slopeLimit = 45f, stepOffset = 0.3f, skinWidth = 0.08f;
		public Vector3 velocity { get; private set; }
		public bool isGrounded { get { return transform.position.y <= GroundY + 0.001f; } }
		public override Bounds bounds
		{
			get
			{
				Vector3 s = Abs(transform.lossyScale);
				float r = radius * Math.Max(s.x, s.z);
				return new Bounds(WorldCenter(center), new Vector3(2f * r, Math.Max(height * s.y, 2f * r), 2f * r));
			}
		}
		public CollisionFlags Move(Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			bool below = p.y <= GroundY;
			if (below)
				p.y = GroundY;
			if (Time.deltaTime > 0)
				velocity = (p - transform.position) / Time.deltaTime;
			transform.position = p;
			return below ? CollisionFlags.Below : CollisionFlags.None;
		}
	}

	// No physics runs: the body only holds its settings.
	public class Rigidbody : Component
	{
		public bool isKinematic, useGravity = true;
		public float mass = 1f, drag, angularDrag = 0.05f;
		public Vector3 velocity, angularVelocity;
	}
}
