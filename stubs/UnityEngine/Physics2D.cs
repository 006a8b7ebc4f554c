// Stand-in for the Unity engine (not Unity's code): 2D bodies and colliders as data, and queries over
// the scene's boxes. Nothing is simulated: a host moves bodies and delivers contacts by SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1, drag;
		public bool isKinematic;
		public void AddForce(Vector2 force) => velocity += force * Time.fixedDeltaTime;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Rigidbody2D attachedRigidbody => GetComponent<Rigidbody2D>();
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 offset;
		public Vector2 size = new Vector2(1, 1);

		// The lower (side -1) or upper (side 1) corner of the box in the world.
		internal Vector2 Corner(int side)
		{
			Vector3 p = transform.position, s = transform.localScale;
			return new Vector2(p.x + s.x * offset.x + side * Math.Abs(s.x) * size.x / 2, p.y + s.y * offset.y + side * Math.Abs(s.y) * size.y / 2);
		}
	}

	public class Collision2D
	{
		public Collision2D(GameObject other) => gameObject = other;
		public GameObject gameObject { get; }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Vector2 point;
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);

		static IEnumerable<BoxCollider2D> Boxes(int layerMask) =>
			Host.scene.Where(go => (layerMask & 1 << go.layer) != 0).SelectMany(go => go.components.OfType<BoxCollider2D>()).Where(b => b.enabled);

		// The nearest box the ray meets within distance; a ray that starts inside a box hits it at once.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			RaycastHit2D hit = new RaycastHit2D();
			Vector2 d = direction.normalized;
			foreach (BoxCollider2D box in Boxes(layerMask))
			{
				Vector2 min = box.Corner(-1), max = box.Corner(1);
				float enter = 0, exit = distance;
				if (Slab(origin.x, d.x, min.x, max.x, ref enter, ref exit) && Slab(origin.y, d.y, min.y, max.y, ref enter, ref exit))
				{
					distance = enter;
					hit.collider = box;
					hit.point = origin + d * enter;
				}
			}
			return hit;
		}

		// Narrows [enter, exit] to where the ray is between min and max on one axis.
		static bool Slab(float origin, float d, float min, float max, ref float enter, ref float exit)
		{
			if (d == 0)
				return origin >= min && origin <= max;
			float t1 = (min - origin) / d, t2 = (max - origin) / d;
			enter = Math.Max(enter, Math.Min(t1, t2));
			exit = Math.Min(exit, Math.Max(t1, t2));
			return enter <= exit;
		}

		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) =>
			Boxes(layerMask).FirstOrDefault(b =>
			{
				Vector2 min = b.Corner(-1), max = b.Corner(1);
				return Vector2.Distance(point, new Vector2(Mathf.Clamp(point.x, min.x, max.x), Mathf.Clamp(point.y, min.y, max.y))) <= radius;
			});
	}
}
