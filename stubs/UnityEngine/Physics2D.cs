// Stand-in for the Unity engine (not Unity itself): plain 2D physics. Bodies move by velocity and
// gravity; a dynamic body stands on solid colliders; trigger enter/stay/exit between boxes and
// circles; overlap queries by layer. No rotation physics, no joints.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	[Flags]
	public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezeRotation = 4, FreezePosition = 3, FreezeAll = 7 }

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float gravityScale = 1;
		public bool isKinematic;
		public float mass = 1;
		public RigidbodyConstraints2D constraints;
		/// <summary>Changes the velocity by force / mass over one physics step.</summary>
		public void AddForce(Vector2 force) { velocity = velocity + force / mass * Physics2D.fixedStep; }
	}

	public class Collider2D : Behaviour {
		public bool isTrigger;
		public Vector2 offset;
		/// <summary>The body this collider moves with: the nearest Rigidbody2D on it or above it.</summary>
		public Rigidbody2D attachedRigidbody {
			get {
				for (Transform t = transform; t != null; t = t.parent) {
					Rigidbody2D b = t.gameObject.GetComponent<Rigidbody2D>();
					if (b != null) return b;
				}
				return null;
			}
		}
		internal Vector2 center {
			get {
				Vector3 s = transform.lossyScale;
				return (Vector2)transform.position + new Vector2(offset.x * s.x, offset.y * s.y);
			}
		}
		/// <summary>Half the size of the box that bounds the shape, in the world.</summary>
		internal virtual Vector2 half { get { return Vector2.zero; } }
		internal bool Running { get { return enabled && gameObject.activeInHierarchy && gameObject.inScene; } }
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);
		/// <summary>
		/// The box ignores the object's rotation, which Unity applies to a BoxCollider2D.
		/// </summary>
		internal override Vector2 half {
			get {
				Vector3 s = transform.lossyScale;
				return new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2);
			}
		}
	}

	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;
		internal float worldRadius {
			get {
				Vector3 s = transform.lossyScale;
				return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
			}
		}
		internal override Vector2 half { get { return new Vector2(worldRadius, worldRadius); } }
	}

	public static class Physics2D {
		internal const float fixedStep = 0.02f;
		/// <summary>
		/// A fixed downward magnitude here; Unity's Physics2D.gravity is a settable Vector2.
		/// </summary>
		public const float gravity = 9.81f;
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		internal static void Reset() { touching.Clear(); }

		static List<Collider2D> Colliders() {
			var list = new List<Collider2D>();
			foreach (GameObject go in Engine.SceneObjects()) {
				if (!go.activeInHierarchy) continue;
				foreach (Collider2D c in go.GetComponents<Collider2D>()) if (c.enabled) list.Add(c);
			}
			return list;
		}

		static bool Overlap(Collider2D a, Collider2D b) {
			if (a is CircleCollider2D ca && b is CircleCollider2D cb) return Overlap(ca.center, ca.worldRadius, cb.center, cb.worldRadius);
			if (a is CircleCollider2D c1) return Overlap(b.center, b.half, c1.center, c1.worldRadius);
			if (b is CircleCollider2D c2) return Overlap(a.center, a.half, c2.center, c2.worldRadius);
			return Overlap(a.center, a.half, b.center, b.half);
		}
		static bool Overlap(Vector2 p, Vector2 h, Vector2 q, Vector2 k) {
			return Math.Abs(p.x - q.x) <= h.x + k.x && Math.Abs(p.y - q.y) <= h.y + k.y;
		}
		static bool Overlap(Vector2 p, float r, Vector2 q, float s) {
			float dx = p.x - q.x, dy = p.y - q.y;
			return dx * dx + dy * dy <= (r + s) * (r + s);
		}
		static bool Overlap(Vector2 boxCenter, Vector2 half, Vector2 circle, float r) {
			float dx = Math.Max(Math.Abs(circle.x - boxCenter.x) - half.x, 0), dy = Math.Max(Math.Abs(circle.y - boxCenter.y) - half.y, 0);
			return dx * dx + dy * dy <= r * r;
		}

		static bool Dynamic(Rigidbody2D b) { return b != null && !b.isKinematic; }

		/// <summary>Moves the bodies, stands them on the ground, then sends the trigger messages.</summary>
		internal static void Step(float dt) {
			var bodies = new List<Rigidbody2D>();
			foreach (GameObject go in Engine.SceneObjects()) {
				Rigidbody2D b = go.GetComponent<Rigidbody2D>();
				if (b != null && go.activeInHierarchy) bodies.Add(b);
			}
			List<Collider2D> colliders = Colliders();
			foreach (Rigidbody2D b in bodies) {
				if (!b.isKinematic) b.velocity = b.velocity + Vector2.down * gravity * b.gravityScale * dt;
				if ((b.constraints & RigidbodyConstraints2D.FreezePositionX) != 0) b.velocity.x = 0;
				if ((b.constraints & RigidbodyConstraints2D.FreezePositionY) != 0) b.velocity.y = 0;
				b.transform.position = b.transform.position + (Vector3)(b.velocity * dt);
				if (!b.isKinematic) StandOnGround(b, colliders);
			}
			SendTriggers(colliders);
		}

		/// <summary>Pushes a dynamic body's solid colliders out of the solid colliders that no dynamic body carries.</summary>
		static void StandOnGround(Rigidbody2D body, List<Collider2D> colliders) {
			foreach (Collider2D mine in colliders) {
				if (mine.isTrigger || mine.attachedRigidbody != body) continue;
				foreach (Collider2D ground in colliders) {
					// Dynamic bodies pass through one another here and no OnCollision messages are
					// sent, unlike Unity, which resolves and reports collisions between them.
					if (ground.isTrigger || Dynamic(ground.attachedRigidbody) || !Overlap(mine, ground)) continue;
					Vector2 d = mine.center - ground.center, h = mine.half, k = ground.half;
					float px = h.x + k.x - Math.Abs(d.x), py = h.y + k.y - Math.Abs(d.y);
					if (py <= px) {
						body.transform.position = body.transform.position + new Vector3(0, d.y >= 0 ? py : -py, 0);
						if (d.y >= 0 ? body.velocity.y < 0 : body.velocity.y > 0) body.velocity.y = 0;
					} else {
						body.transform.position = body.transform.position + new Vector3(d.x >= 0 ? px : -px, 0, 0);
						body.velocity.x = 0;
					}
				}
			}
		}

		static void SendTriggers(List<Collider2D> colliders) {
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders[i], b = colliders[j];
					// Any pair with a trigger counts, even when neither collider has a
					// Rigidbody2D; Unity sends trigger messages only when at least one side has a
					// body.
					if (!a.isTrigger && !b.isTrigger) continue;
					if (a.gameObject == b.gameObject || !Overlap(a, b)) continue;
					now.Add((a, b));
				}
			}
			foreach ((Collider2D a, Collider2D b) in now) {
				string message = touching.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
				Send(a, b, message);
			}
			foreach ((Collider2D a, Collider2D b) in touching) {
				if (!now.Contains((a, b)) && a.Running && b.Running) Send(a, b, "OnTriggerExit2D");
			}
			touching = now;
		}

		/// <summary>Each side hears of the other: the scripts on the collider's object and on its body's object, while active.</summary>
		static void Send(Collider2D a, Collider2D b, string message) {
			Tell(a, b, message);
			Tell(b, a, message);
		}
		static void Tell(Collider2D to, Collider2D other, string message) {
			if (!to.gameObject || !other.gameObject) return;
			var receivers = new List<GameObject> { to.gameObject };
			Rigidbody2D body = to.attachedRigidbody;
			if (body != null && body.gameObject != to.gameObject) receivers.Add(body.gameObject);
			foreach (GameObject go in receivers) {
				foreach (MonoBehaviour m in go.GetComponents<MonoBehaviour>()) {
					if (!m.destroyed && go.activeInHierarchy) m.Call(message, other, false);
				}
			}
		}

		/// <summary>The first collider on a layer of the mask inside the box between the two corners.</summary>
		public static Collider2D OverlapArea(Vector2 pointA, Vector2 pointB, int layerMask = -1) {
			// A layerMask of -1, the default here and in OverlapCircle, takes every layer; Unity's
			// default, DefaultRaycastLayers, leaves out the Ignore Raycast layer.
			Vector2 center = (pointA + pointB) / 2, half = new Vector2(Math.Abs(pointA.x - pointB.x) / 2, Math.Abs(pointA.y - pointB.y) / 2);
			return First(layerMask, c => c is CircleCollider2D cc ? Overlap(center, half, cc.center, cc.worldRadius) : Overlap(center, half, c.center, c.half));
		}
		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask = -1) {
			return First(layerMask, c => c is CircleCollider2D cc ? Overlap(point, radius, cc.center, cc.worldRadius) : Overlap(c.center, c.half, point, radius));
		}
		static Collider2D First(int layerMask, Func<Collider2D, bool> inside) {
			foreach (Collider2D c in Colliders()) {
				if ((layerMask & (1 << c.gameObject.layer)) != 0 && inside(c)) return c;
			}
			return null;
		}
	}
}
