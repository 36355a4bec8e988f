using UnityEngine;

namespace Planes.Trajectory {
	[CreateAssetMenu(menuName = "Planes/PathData", fileName = "PathData.asset")]
	public class PathData : ScriptableObject {
		/// <summary>
		/// Tuning for path drawing and smoothing.
		/// </summary>
		[SerializeField]
		private LineData drawingLineData;
		[SerializeField]
		private LineData finishedLineData;
		/// <summary>
		/// This is never serialized; the squared value is derived from minPixelMove.
		/// </summary>
		private float sqrMinPixelMove;
		[SerializeField]
		private int pointsToUpdate = 0;
		[SerializeField]
		private SmoothData smoothing;

		public LineData DrawingLineData { get { return drawingLineData; } }
		public LineData FinishedLineData { get { return finishedLineData; } }
		[SerializeField]
		private int segments = 60; // number of points on the spline for each point on the controll line
		public int Segments { get { return segments; } }
		[SerializeField]
		private int maxPoints = 5000; // only important when looping and holding the line drawing down for too long
		public int MaxPoints { get { return maxPoints; } }
		[SerializeField]
		private float minPixelMove = .35f; // the minimum movement di the controll points. prevents to many points.
		/// <summary>
		/// Returned squared so it can be compared with sqrMagnitude without a square root. The
		/// default of .35 gives 0.1225.
		/// </summary>
		public float SqrMinPixelMove { get { return minPixelMove * minPixelMove; } }
		public int PointsToUpdate { get { return pointsToUpdate; } }
		public SmoothData Smoothing { get { return smoothing; } }
	}

	[System.Serializable]
	public struct SmoothData {
		[SerializeField]
		private int cutCount;
		[SerializeField]
		private int cutStep;

		public int CutCount { get { return cutCount; } }
		public int CutStep { get { return cutStep; } }
	}
}
