// Stand-in for UnityEngine's 2D physics components: Collider2D, BoxCollider2D, CircleCollider2D and
// Rigidbody2D. Shapes follow the transform's position, rotation about Z, lossyScale and the offset;
// bodies are not simulated, they only decide which colliders report contacts (see Physics2D).
namespace UnityEngine
{
	public enum RigidbodyType2D
	{
		Dynamic,
		Kinematic,
		Static
	}

	public class Rigidbody2D : Component
	{
		public RigidbodyType2D bodyType;

		public bool isKinematic
		{
			get => bodyType == RigidbodyType2D.Kinematic;
			set => bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic;
		}
	}

	public abstract class Collider2D : Behaviour
	{
		private static int lastId;
		internal readonly int id = ++lastId;

		public bool isTrigger;
		public Vector2 offset;

		public Rigidbody2D attachedRigidbody => GetComponentInParent<Rigidbody2D>();

		public Bounds bounds
		{
			get
			{
				var s = Shape();
				return new Bounds(new Vector3(s.c.x, s.c.y, transform.position.z), s.Extents() * 2f);
			}
		}

		public bool IsTouching(Collider2D other)
			=> isActiveAndEnabled && other != null && other.isActiveAndEnabled && Shape2D.Overlap(Shape(), other.Shape(), null, out _, out _);

		internal abstract Shape2D Shape();

		// Centre and unit axes in world space; the caller fills in the size.
		internal Shape2D Frame()
		{
			var t = transform;
			var rot = t.rotation;
			return new Shape2D
			{
				c = t.position + rot * Vector3.Scale(offset, t.lossyScale),
				u = ((Vector2)(rot * Vector3.right)).normalized,
				v = ((Vector2)(rot * Vector3.up)).normalized
			};
		}

		internal override void OnEngineEnable() => Physics2D.Add(this);
		internal override void OnEngineDisable() => Physics2D.Remove(this);
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;

		internal override Shape2D Shape()
		{
			var s = Frame();
			var scale = transform.lossyScale;
			s.hx = Mathf.Abs(size.x * scale.x) / 2f;
			s.hy = Mathf.Abs(size.y * scale.y) / 2f;
			return s;
		}
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;

		internal override Shape2D Shape()
		{
			var s = Frame();
			var scale = transform.lossyScale;
			s.circle = true;
			s.r = radius * Mathf.Max(Mathf.Abs(scale.x), Mathf.Abs(scale.y));
			return s;
		}
	}
}
