// Stand-in for UnityEngine.Physics2D and its query/contact types (Collision2D, ContactPoint2D,
// RaycastHit2D, LayerMask). No dynamics: each step finds the overlapping collider pairs and sends
// OnTrigger/OnCollision Enter, Stay and Exit 2D messages as Unity does.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Physics2D
	{
		public const int DefaultRaycastLayers = ~(1 << 2);

		private static readonly List<Collider2D> colliders = new List<Collider2D>();
		private static Dictionary<(int, int), Contact> contacts = new Dictionary<(int, int), Contact>();

		private sealed class Contact
		{
			public Collider2D a, b;
			public bool trigger;
			public Vector2 normal;
			public float depth;
			public List<Vector2> points;
			public (int, int) Key => (a.id, b.id);
		}

		internal static void Add(Collider2D collider)
		{
			if (!colliders.Contains(collider))
				colliders.Add(collider);
		}

		// Unity sends the Exit messages at once when a collider is disabled or destroyed.
		internal static void Remove(Collider2D collider)
		{
			if (!colliders.Remove(collider))
				return;
			foreach (var c in contacts.Values.Where(c => c.a == collider || c.b == collider).ToArray())
			{
				contacts.Remove(c.Key);
				Send(c, "Exit");
			}
		}

		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
			=> RaycastAll(origin, direction, distance, layerMask).FirstOrDefault();

		/// <summary>Hits sorted by distance; a zero direction finds the colliders containing the origin.</summary>
		public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			var dir = direction.normalized;
			var hits = new List<RaycastHit2D>();
			foreach (var collider in colliders)
			{
				if ((layerMask & (1 << collider.gameObject.layer)) == 0 || !collider.Shape().Raycast(origin, dir, out var d, out var n) || d > distance)
					continue;
				hits.Add(new RaycastHit2D { collider = collider, point = origin + dir * d, normal = n, distance = d });
			}
			return hits.OrderBy(h => h.distance).ToArray();
		}

		/// <summary>One physics step: called by the frame loop after FixedUpdate.</summary>
		internal static void Simulate()
		{
			var list = colliders.ToArray();
			var shapes = list.Select(c => c.Shape()).ToArray();
			var bodies = list.Select(c => c.attachedRigidbody).ToArray();
			var now = new Dictionary<(int, int), Contact>();
			for (var i = 0; i < list.Length; i++)
			{
				for (var j = i + 1; j < list.Length; j++)
				{
					if (!Interacts(list[i], bodies[i], list[j], bodies[j], out var trigger))
						continue;
					Vector2 gap = shapes[i].c - shapes[j].c, reach = shapes[i].Extents() + shapes[j].Extents();
					if (Mathf.Abs(gap.x) > reach.x || Mathf.Abs(gap.y) > reach.y)
						continue;
					bool swap = list[i].id > list[j].id;
					int ia = swap ? j : i, ib = swap ? i : j;
					var c = new Contact { a = list[ia], b = list[ib], trigger = trigger, points = new List<Vector2>() };
					if (Shape2D.Overlap(shapes[ia], shapes[ib], c.points, out c.normal, out c.depth))
						now[c.Key] = c;
				}
			}

			var events = new List<(Contact, string)>();
			foreach (var c in now.Values)
			{
				if (contacts.TryGetValue(c.Key, out var old) && old.trigger == c.trigger)
				{
					events.Add((c, "Stay"));
					continue;
				}
				// A pair whose trigger flag changed ends its old contact and begins a new one.
				if (old != null)
					events.Add((old, "Exit"));
				events.Add((c, "Enter"));
			}
			events.AddRange(contacts.Values.Where(c => !now.ContainsKey(c.Key)).Select(c => (c, "Exit")));
			contacts = now;

			foreach (var (c, phase) in events)
			{
				// Skip a contact that an earlier message ended (by disabling or destroying a collider).
				if (phase == "Exit" || contacts.TryGetValue(c.Key, out var current) && current == c)
					Send(c, phase);
			}
		}

		// Unity reports a pair only if a non-static body is involved, not both colliders on one
		// body, and (for solid contacts) a Dynamic body.
		private static bool Interacts(Collider2D a, Rigidbody2D ra, Collider2D b, Rigidbody2D rb, out bool trigger)
		{
			trigger = a.isTrigger || b.isTrigger;
			if (ra != null && ReferenceEquals(ra, rb))
				return false;
			bool staticA = ra == null || ra.bodyType == RigidbodyType2D.Static;
			bool staticB = rb == null || rb.bodyType == RigidbodyType2D.Static;
			if (staticA && staticB)
				return false;
			return trigger || ra != null && ra.bodyType == RigidbodyType2D.Dynamic || rb != null && rb.bodyType == RigidbodyType2D.Dynamic;
		}

		// Each side gets the message on its collider's object and, if elsewhere, on its body's object.
		private static void Send(Contact c, string phase)
		{
			var name = (c.trigger ? "OnTrigger" : "OnCollision") + phase + "2D";
			SendTo(c.a, c.b, name, c.trigger ? c.b : new Collision2D(c.a, c.b, c.normal, c.depth, c.points));
			SendTo(c.b, c.a, name, c.trigger ? c.a : new Collision2D(c.b, c.a, -c.normal, c.depth, c.points));
		}

		private static void SendTo(Collider2D self, Collider2D other, string name, object argument)
		{
			if (self == null)
				return;
			self.gameObject.SendMessage(name, argument, SendMessageOptions.DontRequireReceiver);
			var body = self.attachedRigidbody;
			if (body != null && body.gameObject != self.gameObject)
				body.gameObject.SendMessage(name, argument, SendMessageOptions.DontRequireReceiver);
		}
	}

	public struct ContactPoint2D
	{
		public Vector2 point;
		public Vector2 normal;
		public float separation;
	}

	/// <summary>A contact seen from otherCollider; normals point from collider towards it.</summary>
	public class Collision2D
	{
		internal Collision2D(Collider2D self, Collider2D other, Vector2 normal, float depth, List<Vector2> points)
		{
			otherCollider = self;
			collider = other;
			contacts = points.Select(p => new ContactPoint2D { point = p, normal = normal, separation = -depth }).ToArray();
		}

		public Collider2D collider { get; }
		public Collider2D otherCollider { get; }
		public ContactPoint2D[] contacts { get; }
		public Rigidbody2D rigidbody => collider.attachedRigidbody;
		public Rigidbody2D otherRigidbody => otherCollider.attachedRigidbody;
		public GameObject gameObject => rigidbody != null ? rigidbody.gameObject : collider.gameObject;
		public Transform transform => gameObject.transform;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Vector2 point;
		public Vector2 normal;
		public float distance;

		public Transform transform => collider != null ? collider.transform : null;
		public Rigidbody2D rigidbody => collider != null ? collider.attachedRigidbody : null;

		public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
	}

	public struct LayerMask
	{
		private static readonly string[] layers = new[] { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI" }.Concat(new string[26]).ToArray();

		[SerializeField]
		private int m_Mask;

		public int value
		{
			get => m_Mask;
			set => m_Mask = value;
		}

		public static implicit operator int(LayerMask mask) => mask.m_Mask;
		public static implicit operator LayerMask(int value) => new LayerMask { m_Mask = value };

		/// <summary>Host-facing: names a user layer (8..31), as the project's tag manager would.</summary>
		public static void SetLayerName(int layer, string name) => layers[layer] = name;

		public static int NameToLayer(string layerName) => string.IsNullOrEmpty(layerName) ? -1 : System.Array.IndexOf(layers, layerName);
		public static string LayerToName(int layer) => layer >= 0 && layer < 32 ? layers[layer] ?? "" : "";

		public static int GetMask(params string[] layerNames)
			=> layerNames.Select(NameToLayer).Where(l => l >= 0).Aggregate(0, (mask, l) => mask | 1 << l);
	}
}
