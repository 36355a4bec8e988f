// Stand-in for Vectrosity: VectorLine keeps its points and per-segment colours and does the geometry
// src reads back (spline, Bezier curve, ellipse, lengths, point at a distance); Draw/Draw3D render nothing.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Vectrosity
{
	public enum LineType { Continuous, Discrete, Points }

	public enum Joins { Fill, Weld, None }

	public class VectorLine
	{
		private readonly string name;
		private readonly LineType lineType;
		private List<Vector2> list2;
		private List<Vector3> list3;
		private float[] distances = new float[0];
		private Color32[] colors = new Color32[0];
		private Color lineColor = new Color(1, 1, 1, 1);
		internal GameObject go;

		public Texture texture;
		public float lineWidth;
		public float textureScale;
		public int endPointsUpdate;

		public VectorLine(string name, List<Vector3> points, float width, LineType lineType = LineType.Discrete, Joins joins = Joins.None)
			: this(name, points, null, width, lineType, joins)
		{
		}

		/// <summary>
		/// joins is accepted but dropped in this stub; in Vectrosity it sets how segments meet when
		/// drawn.
		/// </summary>
		public VectorLine(string name, List<Vector3> points, Texture texture, float width, LineType lineType = LineType.Discrete, Joins joins = Joins.None)
			: this(name, texture, width, lineType)
		{
			list3 = points;
		}

		public VectorLine(string name, List<Vector2> points, float width, LineType lineType = LineType.Discrete, Joins joins = Joins.None)
			: this(name, points, null, width, lineType, joins)
		{
		}

		public VectorLine(string name, List<Vector2> points, Texture texture, float width, LineType lineType = LineType.Discrete, Joins joins = Joins.None)
			: this(name, texture, width, lineType)
		{
			list2 = points;
		}

		private VectorLine(string name, Texture texture, float width, LineType lineType)
		{
			this.name = name;
			this.texture = texture;
			lineWidth = width;
			this.lineType = lineType;
		}

		public List<Vector2> points2 => list2;

		public List<Vector3> points3
		{
			get => list3;
			set => list3 = value;
		}

		// Setting the colour recolours every segment.
		public Color color
		{
			get => lineColor;
			set
			{
				lineColor = value;
				SetColor(value);
			}
		}

		// The line's object, made on first use, named after the line and holding it.
		public RectTransform rectTransform => Owner.GetComponent<RectTransform>();

		private GameObject Owner
		{
			get
			{
				if (go == null)
				{
					go = new GameObject(name, typeof(RectTransform), typeof(VectorObject2D));
					go.GetComponent<VectorObject2D>().vectorLine = this;
				}
				return go;
			}
		}

		private int Count => list3 != null ? list3.Count : list2.Count;

		private int Segments => lineType == LineType.Continuous ? Math.Max(Count - 1, 0) : lineType == LineType.Discrete ? Count / 2 : Count;

		private Vector3 Get(int i) => list3 != null ? list3[i] : (Vector3)list2[i];

		private void Put(int i, Vector3 v)
		{
			if (list3 != null)
			{
				list3[i] = v;
			}
			else
			{
				list2[i] = v;
			}
		}

		public void Draw()
		{
			// Builds no mesh and draws nothing in this stub, and only makes the line's object;
			// Vectrosity's Draw renders the line.
			_ = Owner;
		}

		public void Draw3D()
		{
			// Only adds a MeshRenderer in this stub; Vectrosity's Draw3D also builds and draws the
			// line in world space.
			if (Owner.GetComponent<MeshRenderer>() == null)
			{
				go.AddComponent<MeshRenderer>();
			}
		}

		public void Resize(int newCount)
		{
			if (list3 != null)
			{
				Fit(list3, newCount);
			}
			else
			{
				Fit(list2, newCount);
			}
		}

		private static void Fit<T>(List<T> list, int count)
		{
			if (list.Count > count)
			{
				list.RemoveRange(count, list.Count - count);
			}
			while (list.Count < count)
			{
				list.Add(default);
			}
		}

		// Catmull-Rom through the points (ends clamped), spread evenly over the segments from index 0.
		public void MakeSpline(Vector3[] splinePoints, int segments)
		{
			int n = splinePoints.Length;
			Write(segments, 0, f =>
			{
				float x = f * (n - 1);
				int i = Math.Min((int)x, n - 2);
				float u = x - i;
				Vector3 p0 = splinePoints[Math.Max(i - 1, 0)], p1 = splinePoints[i], p2 = splinePoints[i + 1], p3 = splinePoints[Math.Min(i + 2, n - 1)];
				return 0.5f * (2 * p1 + (p2 - p0) * u + (2 * p0 - 5 * p1 + 4 * p2 - p3) * (u * u) + (3 * p1 - p0 - 3 * p2 + p3) * (u * u * u));
			});
		}

		// Cubic Bezier; the points come as anchor, control, anchor, control.
		public void MakeCurve(Vector2[] curvePoints, int segments)
		{
			Vector3 a0 = curvePoints[0], c0 = curvePoints[1], a1 = curvePoints[2], c1 = curvePoints[3];
			Write(segments, 0, t =>
			{
				float s = 1 - t;
				return s * s * s * a0 + 3 * s * s * t * c0 + 3 * s * t * t * c1 + t * t * t * a1;
			});
		}

		public void MakeEllipse(Vector2 origin, float xRadius, float yRadius, int segments, int index)
		{
			Write(segments, index, t => new Vector3(origin.x + xRadius * (float)Math.Sin(t * 2 * Math.PI), origin.y + yRadius * (float)Math.Cos(t * 2 * Math.PI), 0));
		}

		// Writes segments+1 points (continuous, points) or segments pairs (discrete) from index, growing the list if short.
		private void Write(int segments, int index, Func<float, Vector3> at)
		{
			bool pairs = lineType == LineType.Discrete;
			int needed = index + (pairs ? segments * 2 : segments + 1);
			if (Count < needed)
			{
				Resize(needed);
			}
			for (int i = 0; i <= segments; i++)
			{
				Vector3 v = at(segments > 0 ? (float)i / segments : 0);
				if (!pairs)
				{
					Put(index + i, v);
					continue;
				}
				if (i > 0)
				{
					Put(index + i * 2 - 1, v);
				}
				if (i < segments)
				{
					Put(index + i * 2, v);
				}
			}
		}

		public void SetColor(Color32 color) => SetColor(color, 0, Segments - 1);

		// Colours segments startIndex..endIndex inclusive.
		public void SetColor(Color32 color, int startIndex, int endIndex)
		{
			int n = Segments, old = colors.Length;
			if (old != n)
			{
				Array.Resize(ref colors, n);
				Array.Fill(colors, lineColor, Math.Min(old, n), n - Math.Min(old, n));
			}
			for (int i = Math.Max(startIndex, 0); i <= Math.Min(endIndex, n - 1); i++)
			{
				colors[i] = color;
			}
		}

		// Cumulative length at each point (discrete lines count only their pairs).
		public void SetDistances()
		{
			int n = Count;
			if (distances.Length != n)
			{
				distances = new float[n];
			}
			float sum = 0;
			for (int i = 1; i < n; i++)
			{
				if (lineType != LineType.Discrete || (i & 1) == 1)
				{
					sum += Vector3.Distance(Get(i - 1), Get(i));
				}
				distances[i] = sum;
			}
		}

		public float GetLength()
		{
			SetDistances();
			return Count > 0 ? distances[Count - 1] : 0;
		}

		public Vector2 GetPoint01(float distance, out int index) => PointAt(distance, true, out index);

		public Vector3 GetPoint3D01(float distance, out int index) => PointAt(distance, true, out index);

		public Vector3 GetPoint3D(float distance, out int index) => PointAt(distance, false, out index);

		// index is the point ending the segment that holds the distance (the last point at the end).
		private Vector3 PointAt(float distance, bool normalized, out int index)
		{
			float length = GetLength();
			int n = Count;
			if (n < 2)
			{
				index = 0;
				return n == 1 ? Get(0) : Vector3.zero;
			}
			float d = normalized ? distance * length : distance;
			int i = 1;
			while (i < n - 1 && distances[i] < d)
			{
				i++;
			}
			index = i;
			float span = distances[i] - distances[i - 1];
			return Vector3.Lerp(Get(i - 1), Get(i), span > 0 ? (d - distances[i - 1]) / span : 1);
		}
	}

	public class VectorObject2D : MonoBehaviour
	{
		private VectorLine line;

		// A continuous 2D line on this object, made on first use unless one was assigned.
		public VectorLine vectorLine
		{
			get
			{
				if (line == null)
				{
					line = new VectorLine(name, new List<Vector2>(), 2f, LineType.Continuous) { go = gameObject };
				}
				return line;
			}
			set => line = value;
		}
	}
}
