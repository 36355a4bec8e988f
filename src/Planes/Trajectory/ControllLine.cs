/*
 * Holds the control points that AirPath turns into a spline and, only in debug mode, shows them as
 * red points through a separate VectorLine. Override lets LineSmoother swap in a thinned list,
 * while Array and GetRange hand out copies.
 */
using System.Collections.Generic;
using UnityEngine;
using Vectrosity;

namespace Planes.Trajectory {
	public class ControllLine {
		private List<Vector3> points;
		private readonly VectorLine controlLine;
		private readonly bool isDebug;

		public ControllLine(bool isDebug) {
			this.isDebug = isDebug;
			points = new List<Vector3>();
			if (isDebug) {
				controlLine = new VectorLine("Debug Control Line", new List<Vector3>(), 10, LineType.Points);
				controlLine.color = Color.red;
				Draw();
			}
		}

		public int Length { get { return points.Count; } }
		public Vector3[] Array { get { return points.ToArray(); } }

		public void Add(Vector3 point) {
			points.Add(point);
		}

		public void Draw() {
			if (isDebug) {
				// The debug line is given the same list object, so after Override it only follows
				// the new list once Draw runs again.
				controlLine.points3 = points;
				controlLine.Draw3D();
			}
		}

		public void Override(List<Vector3> newList) {
			points = newList;
		}

		public void Clear() {
			points.Clear();
			Draw();
		}


		public Vector3 this[int index] {
			get { return points[index]; }
			set { points[index] = value; }
		}

		public IEnumerable<Vector3> GetRange(int i, int count) {
			return points.GetRange(i, count);
		}
	}
}
