// Stand-in for the Unity engine's 2D physics and sprites (UnityEngine): the smallest physics that
// lets the game play. Boxes are axis-aligned unit squares scaled by the world scale.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;

		public Bounds bounds => Bounds.Of(transform);
	}

	public class BoxCollider2D : Component
	{
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	public class Collision2D
	{
		public GameObject gameObject { get; internal set; }
	}

	public static class Physics2D
	{
		const float gravity = 9.81f;
		// Boxes this close count as touching, so a body resting on a box keeps touching it.
		const float contact = 0.001f;
		static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();

		// A body falls, moves by its velocity, and is pushed out of each box it overlaps along the
		// axis of least overlap, its velocity on that axis set to 0.
		internal static void Step(float deltaTime)
		{
			List<BoxCollider2D> boxes = Object.FindObjectsOfType<BoxCollider2D>();
			HashSet<(GameObject, GameObject)> now = new HashSet<(GameObject, GameObject)>();
			foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
			{
				GameObject self = body.gameObject;
				Vector2 velocity = body.velocity;
				velocity.y -= gravity * deltaTime;
				body.transform.position += velocity * deltaTime;
				foreach (BoxCollider2D box in boxes)
				{
					Bounds a = Bounds.Of(body.transform), b = Bounds.Of(box.transform);
					float dx = a.center.x - b.center.x, dy = a.center.y - b.center.y;
					float overlapX = a.extents.x + b.extents.x - Mathf.Abs(dx), overlapY = a.extents.y + b.extents.y - Mathf.Abs(dy);
					if (box.gameObject == self || overlapX < -contact || overlapY < -contact)
					{
						continue;
					}
					now.Add(self.id < box.gameObject.id ? (self, box.gameObject) : (box.gameObject, self));
					if (overlapX <= 0 || overlapY <= 0)
					{
						continue;
					}
					if (overlapX < overlapY)
					{
						body.transform.position += new Vector2(dx < 0 ? -overlapX : overlapX, 0);
						velocity.x = 0;
					}
					else
					{
						body.transform.position += new Vector2(0, dy < 0 ? -overlapY : overlapY);
						velocity.y = 0;
					}
				}
				body.velocity = velocity;
			}
			foreach ((GameObject, GameObject) pair in now)
			{
				if (!touching.Contains(pair))
				{
					Touch(pair.Item1, pair.Item2);
					Touch(pair.Item2, pair.Item1);
				}
			}
			touching = now;
		}

		static void Touch(GameObject self, GameObject other)
		{
			foreach (Component component in self.components.ToArray())
			{
				Engine.Send(component, "OnCollisionEnter2D", new Collision2D { gameObject = other });
			}
		}

		/// <summary>True when the segment crosses the box of a BoxCollider2D on a layer in the mask.</summary>
		public static bool Linecast(Vector2 start, Vector2 end, LayerMask layerMask)
		{
			foreach (BoxCollider2D box in Object.FindObjectsOfType<BoxCollider2D>())
			{
				Bounds b = Bounds.Of(box.transform);
				float enter = 0, exit = 1;
				if ((layerMask.value & 1 << box.gameObject.layer) != 0
					&& Clip(start.x, end.x - start.x, b.center.x, b.extents.x, ref enter, ref exit)
					&& Clip(start.y, end.y - start.y, b.center.y, b.extents.y, ref enter, ref exit))
				{
					return true;
				}
			}
			return false;
		}

		// Narrows [enter, exit], the part of the segment inside the box's slab on one axis.
		static bool Clip(float from, float delta, float center, float extent, ref float enter, ref float exit)
		{
			float low = center - extent - contact - from, high = center + extent + contact - from;
			if (delta == 0)
			{
				return low <= 0 && high >= 0;
			}
			float a = low / delta, b = high / delta;
			enter = System.Math.Max(enter, System.Math.Min(a, b));
			exit = System.Math.Min(exit, System.Math.Max(a, b));
			return enter <= exit;
		}
	}
}
