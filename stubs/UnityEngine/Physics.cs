// Stand-in for the engine's 2D physics, plain: bodies move by their velocity under gravity and rest, by the lowest
// of their solid colliders, on the top of solid colliders below them, where friction slows them to a stop;
// OverlapCircle finds colliders by layer and distance. Contacts and triggers are reported by the host, which sends OnTriggerEnter2D itself.
using System;
using System.Linq;

namespace UnityEngine
{
	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask m) { return m.value; }
		public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float drag, mass = 1, gravityScale = 1;
		Vector2 force;
		Collider2D restingOn;

		public void AddForce(Vector2 f) { force = force + f; }

		internal void Simulate(float dt)
		{
			velocity = velocity + force * (dt / mass) + new Vector2(0, -9.81f * gravityScale * dt);
			force = Vector2.zero;
			velocity = velocity * (1 / (1 + drag * dt));
			if (restingOn != null) {
				// ground friction (a coefficient of 0.5) against the sideways speed
				float slow = 0.5f * 9.81f * gravityScale * dt;
				velocity.x = Math.Abs(velocity.x) <= slow ? 0 : velocity.x - Math.Sign(velocity.x) * slow;
			}
			Vector3 from = transform.position, to = from + (Vector3)(velocity * dt);
			Collider2D[] own = GetComponentsInChildren<Collider2D>().Where(c => c.enabled && !c.isTrigger).ToArray();
			Collider2D ground = null;
			if (own.Length > 0 && velocity.y < 0) {
				float half = from.y - own.Min(c => c.Min.y);
				foreach (GameObject go in EngineHost.SceneObjects()) {
					if (go == gameObject || !go.activeInHierarchy || go.transform.IsChildOf(transform)) continue;
					foreach (Collider2D c in go.GetComponents<Collider2D>()) {
						if (!c.enabled || c.isTrigger) continue;
						Vector2 min = c.Min, max = c.Max;
						if (to.x < min.x || to.x > max.x || from.y - half < max.y - 0.01f || to.y - half > max.y) continue;
						to.y = max.y + half;
						velocity.y = 0;
						ground = c;
					}
				}
			}
			transform.position = to;
			if (ground != null) {
				// Resting on a collider: both sides hear of the contact, as the engine reports it each step.
				string message = ground == restingOn ? "OnCollisionStay2D" : "OnCollisionEnter2D";
				ContactPoint2D[] contact = { new ContactPoint2D { point = new Vector2(to.x, ground.Max.y) } };
				ground.gameObject.SendMessage(message, new Collision2D { collider = own[0], contacts = contact });
				gameObject.SendMessage(message, new Collision2D { collider = ground, contacts = contact });
			}
			restingOn = ground;
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		/// <summary>The collider's box; a circle's is its diameter square.</summary>
		public Vector2 size = new Vector2(1, 1);
		internal Vector2 Min { get { return (Vector2)transform.position - size * 0.5f; } }
		internal Vector2 Max { get { return (Vector2)transform.position + size * 0.5f; } }
	}
	public class BoxCollider2D : Collider2D { }
	public class CircleCollider2D : Collider2D { }
	public class EdgeCollider2D : Collider2D { }

	public class SpringJoint2D : Behaviour
	{
		public Rigidbody2D connectedBody;
	}

	public struct ContactPoint2D
	{
		public Vector2 point;
	}

	public class Collision2D
	{
		public Collider2D collider;
		public ContactPoint2D[] contacts = new ContactPoint2D[0];
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics2D
	{
		/// <summary>The first enabled collider on a layer of the mask whose box lies within the radius of the point.</summary>
		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
		{
			foreach (GameObject go in EngineHost.SceneObjects()) {
				if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
				foreach (Collider2D c in go.GetComponents<Collider2D>()) {
					if (!c.enabled) continue;
					Vector2 min = c.Min, max = c.Max;
					float dx = Math.Max(0, Math.Max(min.x - point.x, point.x - max.x)), dy = Math.Max(0, Math.Max(min.y - point.y, point.y - max.y));
					if (dx * dx + dy * dy <= radius * radius) return c;
				}
			}
			return null;
		}
	}
}
