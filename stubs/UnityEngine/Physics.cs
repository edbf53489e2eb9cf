// A stand-in for the Unity engine: 2D colliders, the point raycast and trigger messages. There is
// no gravity and no collision response: the host moves the player.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Collider2D : Behaviour
	{
		public bool isTrigger;

		internal Rigidbody2D attachedRigidbody
		{
			get
			{
				for (var t = transform; t != null; t = t.parent)
					if (t.GetComponent<Rigidbody2D>() != null)
						return t.GetComponent<Rigidbody2D>();
				return null;
			}
		}

		/// <summary>Half the width and height in the world, for the overlap test.</summary>
		internal virtual Vector2 half { get { return Vector2.zero; } }

		internal virtual bool Contains(Vector2 point)
		{
			var c = transform.position;
			return Math.Abs(point.x - c.x) <= half.x && Math.Abs(point.y - c.y) <= half.y;
		}

		internal bool Overlaps(Collider2D other)
		{
			Vector2 a = transform.position, b = other.transform.position;
			return Math.Abs(a.x - b.x) < half.x + other.half.x && Math.Abs(a.y - b.y) < half.y + other.half.y;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1f, 1f);

		internal override Vector2 half
		{
			get { var s = transform.lossyScale; return new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2); }
		}
	}

	public class CircleCollider2D : Collider2D
	{
		const float radius = 0.5f;

		float worldRadius { get { var s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); } }

		internal override Vector2 half { get { return new Vector2(worldRadius, worldRadius); } }

		internal override bool Contains(Vector2 point)
		{
			Vector2 c = transform.position;
			return (point.x - c.x) * (point.x - c.x) + (point.y - c.y) * (point.y - c.y) <= worldRadius * worldRadius;
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool isKinematic;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public static class Physics2D
	{
		static HashSet<Tuple<Collider2D, Collider2D>> touching = new HashSet<Tuple<Collider2D, Collider2D>>();

		static IEnumerable<Collider2D> colliders
		{
			get { return Engine.Live().SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled); }
		}

		/// <summary>With a zero direction: the enabled collider that holds the point.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			return new RaycastHit2D { collider = colliders.FirstOrDefault(c => c.Contains(origin)) };
		}

		/// <summary>
		/// Sends OnTriggerExit2D for pairs that stopped overlapping (colliders disabled or about to
		/// be destroyed included), then OnTriggerEnter2D for pairs that began, to both objects.
		/// </summary>
		internal static void Step(bool exitsOnly)
		{
			var all = colliders.Where(c => !c.gameObject.dying).ToList();
			var now = new HashSet<Tuple<Collider2D, Collider2D>>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if ((all[i].isTrigger || all[j].isTrigger) && (all[i].attachedRigidbody != null || all[j].attachedRigidbody != null) && all[i].Overlaps(all[j]))
						now.Add(Tuple.Create(all[i], all[j]));
			foreach (var pair in touching.Except(now).ToList())
				Tell(pair, "OnTriggerExit2D");
			if (exitsOnly)
				now.IntersectWith(touching);
			else
				foreach (var pair in now.Except(touching).ToList())
					Tell(pair, "OnTriggerEnter2D");
			touching = now;
		}

		static void Tell(Tuple<Collider2D, Collider2D> pair, string message)
		{
			foreach (var side in new[] { pair, Tuple.Create(pair.Item2, pair.Item1) })
				if (!side.Item1.destroyed && !side.Item1.gameObject.dying)
					Engine.Send(side.Item1.gameObject, message, side.Item2);
		}

		internal static void Forget()
		{
			touching.RemoveWhere(pair => pair.Item1.destroyed || pair.Item2.destroyed);
		}
	}
}
