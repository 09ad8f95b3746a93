// Stand-in for Unity's 2D physics and camera (UnityEngine): plain motion under gravity and forces,
// trigger overlaps of circles and no collision response; an orthographic camera on a fixed screen of
// 600 x 1000 pixels. Engine.cs runs the physics step after each FixedUpdate.
using System.Collections.Generic;

namespace UnityEngine {

	public static class Physics2D {
		private static readonly Vector2 standardGravity = new Vector2(0, -9.81f);
		public static Vector2 gravity = standardGravity;
		private static HashSet<(Rigidbody2D, Collider2D)> overlaps = new HashSet<(Rigidbody2D, Collider2D)>();

		// the engine's default gravity and no overlaps, for a new start
		internal static void Reset() {
			gravity = standardGravity;
			overlaps.Clear();
		}

		internal static void Step(float step) {
			foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>()) {
				body.velocity += (gravity * body.gravityScale + body.force * (1 / body.mass)) * step;
				body.transform.position += (Vector3)(body.velocity * step);
				body.force = new Vector2(0, 0);
				CircleCollider2D mine = body.GetComponent<CircleCollider2D>();
				foreach (CircleCollider2D other in Object.FindObjectsOfType<CircleCollider2D>()) {
					if (mine == null || !other.isTrigger || other == mine)
						continue;
					Vector3 d = other.transform.position - body.transform.position;
					float reach = mine.radius + other.radius;
					if (d.x * d.x + d.y * d.y >= reach * reach)
						overlaps.Remove((body, other));
					else if (overlaps.Add((body, other)))
						foreach (Component c in body.gameObject.components.ToArray())
							Engine.Send(c, "OnTriggerEnter2D", other);
				}
			}
		}
	}

	public class Rigidbody2D : Component {
		public float mass = 1.0f;
		public float gravityScale = 1.0f;
		public Vector2 velocity;
		internal Vector2 force;

		public void AddForce(Vector2 force) {
			this.force += force;
		}
	}

	public class Collider2D : Component {
		public bool isTrigger;
	}

	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;
	}

	public class Camera : Component {
		public float orthographicSize = 5.0f;

		public static Camera main {
			get { return Object.FindObjectOfType<Camera>(); }
		}

		public Vector3 ScreenToWorldPoint(Vector3 position) {
			Vector3 c = transform.position;
			return new Vector3(c.x + (position.x / 600 - 0.5f) * 2 * orthographicSize * 0.6f, c.y + (position.y / 1000 - 0.5f) * 2 * orthographicSize, position.z);
		}
	}

	public class ParticleSystem : Component { }
}
