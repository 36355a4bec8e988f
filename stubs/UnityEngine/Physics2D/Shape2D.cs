// Stand-in for UnityEngine's 2D physics internals: oriented boxes and circles in world space, their
// overlap with a contact manifold, point tests and ray casts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	internal struct Shape2D
	{
		private const float Slop = 1e-4f;

		public Vector2 c, u, v;
		public float hx, hy, r;
		public bool circle;

		public Vector2 Extents()
			=> circle ? new Vector2(r, r) : new Vector2(hx * Math.Abs(u.x) + hy * Math.Abs(v.x), hx * Math.Abs(u.y) + hy * Math.Abs(v.y));

		public bool Contains(Vector2 p)
		{
			var d = p - c;
			return circle ? d.sqrMagnitude <= r * r : Math.Abs(Vector2.Dot(d, u)) <= hx + Slop && Math.Abs(Vector2.Dot(d, v)) <= hy + Slop;
		}

		private IEnumerable<Vector2> Corners()
		{
			foreach (var sx in new[] { -1f, 1f })
				foreach (var sy in new[] { -1f, 1f })
					yield return c + sx * hx * u + sy * hy * v;
		}

		/// <summary>Whether the shapes touch; normal points from b to a, depth is the penetration,
		/// points (if given) receive the contact points.</summary>
		public static bool Overlap(Shape2D a, Shape2D b, List<Vector2> points, out Vector2 normal, out float depth)
		{
			if (a.circle && b.circle)
			{
				var d = a.c - b.c;
				var dist = d.magnitude;
				normal = dist > 1e-6f ? d / dist : Vector2.up;
				depth = a.r + b.r - dist;
				if (depth < 0f)
					return false;
				points?.Add(b.c + normal * (b.r - depth / 2f));
				return true;
			}
			if (a.circle || b.circle)
			{
				var hit = a.circle ? CircleBox(a, b, points, out normal, out depth) : CircleBox(b, a, points, out normal, out depth);
				if (!a.circle)
					normal = -normal;
				return hit;
			}
			return BoxBox(a, b, points, out normal, out depth);
		}

		// Normal points from the box to the circle.
		private static bool CircleBox(Shape2D circle, Shape2D box, List<Vector2> points, out Vector2 normal, out float depth)
		{
			var d = circle.c - box.c;
			float px = Vector2.Dot(d, box.u), py = Vector2.Dot(d, box.v);
			float qx = Mathf.Clamp(px, -box.hx, box.hx), qy = Mathf.Clamp(py, -box.hy, box.hy);
			if (qx == px && qy == py)
			{
				// The centre is inside: push out through the nearest side.
				float dx = box.hx - Math.Abs(px), dy = box.hy - Math.Abs(py);
				if (dx < dy)
				{
					qx = Mathf.Sign(px) * box.hx;
					normal = box.u * Mathf.Sign(px);
					depth = dx + circle.r;
				}
				else
				{
					qy = Mathf.Sign(py) * box.hy;
					normal = box.v * Mathf.Sign(py);
					depth = dy + circle.r;
				}
			}
			else
			{
				var diff = (px - qx) * box.u + (py - qy) * box.v;
				var dist = diff.magnitude;
				normal = diff / dist;
				depth = circle.r - dist;
				if (depth < 0f)
					return false;
			}
			points?.Add(box.c + qx * box.u + qy * box.v);
			return true;
		}

		// Separating axes; contacts are the corners of each box inside the other, reduced to the two
		// extreme ones along the contact face.
		private static bool BoxBox(Shape2D a, Shape2D b, List<Vector2> points, out Vector2 normal, out float depth)
		{
			normal = Vector2.up;
			depth = float.MaxValue;
			var d = a.c - b.c;
			foreach (var axis in new[] { a.u, a.v, b.u, b.v })
			{
				var ra = a.hx * Math.Abs(Vector2.Dot(a.u, axis)) + a.hy * Math.Abs(Vector2.Dot(a.v, axis));
				var rb = b.hx * Math.Abs(Vector2.Dot(b.u, axis)) + b.hy * Math.Abs(Vector2.Dot(b.v, axis));
				var dist = Vector2.Dot(d, axis);
				var o = ra + rb - Math.Abs(dist);
				if (o < 0f)
					return false;
				if (o < depth)
				{
					depth = o;
					normal = dist < 0f ? -axis : axis;
				}
			}
			if (points == null)
				return true;
			var inside = a.Corners().Where(b.Contains).Concat(b.Corners().Where(a.Contains)).ToList();
			if (inside.Count == 0)
				inside.Add((a.c + b.c) / 2f);
			var tangent = Vector2.Perpendicular(normal);
			var along = inside.OrderBy(p => Vector2.Dot(p, tangent)).ToList();
			var lo = along[0];
			var hi = along[along.Count - 1];
			points.Add(lo);
			if ((hi - lo).sqrMagnitude > Slop * Slop)
				points.Add(hi);
			return true;
		}

		/// <summary>Distance along a unit (or zero) direction to where the ray enters the shape, and
		/// the surface normal there; a ray starting inside hits at distance 0.</summary>
		public bool Raycast(Vector2 origin, Vector2 dir, out float distance, out Vector2 normal)
		{
			distance = 0f;
			normal = -dir;
			if (Contains(origin))
				return true;
			var d = origin - c;
			if (circle)
			{
				var b = Vector2.Dot(d, dir);
				var disc = b * b - (d.sqrMagnitude - r * r);
				distance = -b - (float)Math.Sqrt(Math.Max(disc, 0f));
				normal = (origin + dir * distance - c).normalized;
				return disc >= 0f && distance >= 0f;
			}
			float[] o = { Vector2.Dot(d, u), Vector2.Dot(d, v) }, k = { Vector2.Dot(dir, u), Vector2.Dot(dir, v) }, h = { hx, hy };
			Vector2[] axes = { u, v };
			float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
			for (var i = 0; i < 2; i++)
			{
				if (Math.Abs(k[i]) < 1e-9f)
				{
					if (Math.Abs(o[i]) > h[i])
						return false;
					continue;
				}
				float t1 = (-h[i] - o[i]) / k[i], t2 = (h[i] - o[i]) / k[i];
				if (Math.Min(t1, t2) > enter)
				{
					enter = Math.Min(t1, t2);
					normal = axes[i] * -Math.Sign(k[i]);
				}
				exit = Math.Min(exit, Math.Max(t1, t2));
			}
			distance = enter;
			return enter <= exit && enter >= 0f;
		}
	}
}
