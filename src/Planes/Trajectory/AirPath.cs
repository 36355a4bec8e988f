/*
 * Turns a dragged input trail into a drawn spline path and reports where a follower is along it.
 * UpdatePath filters and thins incoming points into a control line, which AddPoint expands into a
 * Vectrosity spline with Segments spline points per control point. EndPath or the MaxPoints limit
 * finishes the path and restyles it. Each frame the caller adds travelled distance with
 * IncrementDistance, then UpdatePosition reads CurrentPosition and the spline index, and
 * UpdateLine hides the part already passed. Redraws are batched into one Draw3D in LateUpdate
 * through the refreshLine flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Planes.CoreModules;
using Planes.Utilities;
using UnityEngine;
using Vectrosity;
using DG.Tweening;
using Planes.UI;

namespace Planes.Trajectory {
	public class AirPath : MonoBehaviour {
		[SerializeField]
		private CustomLineGraphicData customLineGraphicData;

		private VectorLine line;
		private ControllLine controlLine;
		private LineSmoother lineSmoother;
		private Vector3 previousPosition;
		private bool canDraw;
		private bool isDebug;

		public Vector2 CurrentPosition { get; private set; }

		private static PathData Data => Core.PathData;
		private float currentDistanceOnPath;
		private int currentPathPos;
		private System.Guid guid;
		private bool refreshLine = false;

		/// <summary>
		/// True while the spline has points and the follower's spline index is still before the
		/// last point.
		/// </summary>
		public bool Exists { get { return line.points3.Count > 0 && currentPathPos < line.points3.Count - 1; } }
		public float DistanceToEnd {
			get {
				if (!Exists)
					return 0;
				else
					return line.GetLength() - currentDistanceOnPath;
			}
		}

		private void Start() {
			lineSmoother = new LineSmoother(Data.Smoothing);
			controlLine = new ControllLine(isDebug);
			line = new VectorLine("Curve", new List<Vector3>(), customLineGraphicData.LineTexture, Data.DrawingLineData.LineWidth, LineType.Continuous, Joins.Weld);
			line.textureScale = 1;
			line.endPointsUpdate = Data.PointsToUpdate;
			line.Draw3D();
			line.rectTransform.gameObject.GetComponent<MeshRenderer>().sortingLayerID = SortingLayer.NameToID("Path");
			// The id tags the finish tween so ResetLine can kill it by id.
			guid = System.Guid.NewGuid();
		}

		public void IncrementDistance(float dist) {
			currentDistanceOnPath += dist;
		}

		public void UpdateLine() {
			// Makes every spline segment up to one before the follower's index fully transparent,
			// so only the path still ahead shows.
			line.SetColor(new Color(0, 0, 0, 0), 0, Mathf.Max(0, currentPathPos - 1));
		}

		public void UpdatePosition() {
			// A single point has no length, so the position is taken from it directly.
			if (line.points3.Count == 1) {
				CurrentPosition = line.GetPoint3D01(0, out currentPathPos);
			} else if (currentDistanceOnPath >= line.GetLength()) {
				CurrentPosition = line.GetPoint3D01(1, out currentPathPos);
				// A finished path is cleared once its end is reached; canDraw is then cleared in
				// every case, so a path still being drawn stops taking points.
				if (!canDraw) {
					ResetLine();
				}

				canDraw = false;
			} else {
				CurrentPosition = line.GetPoint3D(currentDistanceOnPath, out currentPathPos);
			}
		}

		public void StartNewPath() {
			ResetLine();
			SetDrawingState();
			currentDistanceOnPath = 0;
			currentPathPos = 0;
			// Infinity lets the first point pass the distance check, since its squared distance is
			// infinite.
			previousPosition = Vector3.positiveInfinity;
			canDraw = true;
		}

		public void UpdatePath(Vector3 newPoint) {
			// With one control point the next one must move ten times the minimum squared
			// distance, and this branch does not check canDraw.
			if (controlLine.Length == 1) {
				if ((newPoint - previousPosition).sqrMagnitude <= Data.SqrMinPixelMove * 10)
					return;
			} else {
				if (!CanAddPoint(newPoint))
					return;
			}

			previousPosition = newPoint;

			// Smoothing runs before the new point is added, so it only thins points already in the
			// control line.
			Smooth();
			AddPoint(newPoint);

			// Example: with Segments 60 and a limit of 5000, 83 control points give 4981 spline
			// points and 84 give 5041, so the limit hits at 84 if none were thinned.
			if (line.points3.Count >= Data.MaxPoints) {
				canDraw = false;
				SetFinished();
			}
		}

		private bool CanAddPoint(Vector3 newPoint) {
			return (newPoint - previousPosition).sqrMagnitude > Data.SqrMinPixelMove && canDraw;
		}

		public void EndPath(Vector3[] newPoint) {
			if (canDraw) {
				for(var i=0;i<newPoint.Length;++i)
					AddPoint(newPoint[i]);
				SetFinished();
			}
			canDraw = false;
		}

		internal void ResetLine(bool forceRefresh = false) {
			// Stops a running finish tween so it cannot restyle the emptied line.
			DOTween.Kill(guid);
			lineSmoother.Reset();
			controlLine.Clear();
			line.points3.Clear();
			// Without forceRefresh the empty line is drawn at the next LateUpdate.
			if (forceRefresh) {
				line.Draw3D();
			} else {
				refreshLine = true;
			}
		}

		private void SetFinished() {
			// Fades the line out in 0.1 s, swaps to the finished texture and width while it is
			// invisible, then fades back to 0.7 alpha; it runs on unscaled time, so it also plays
			// when time scale is 0.
			var seq = DOTween.Sequence();
			seq.Append(
					// to alpha 0
					DOTween
							.ToAlpha(
								() => line.color,
								x => line.color = x,
								0,
								0.1f
							)
							.OnComplete(() => {
								line.texture = Data.FinishedLineData.LineTexture;
								line.lineWidth = Data.FinishedLineData.LineWidth;
								line.endPointsUpdate = 0;
								refreshLine = true;
							}))
					// to alpha 0.7
					.Append(DOTween
							.ToAlpha(
								() => line.color,
								x => line.color = x,
								.7f,
								0.1f
							))
					.OnComplete(() => { line.endPointsUpdate = 5; })
					.SetUpdate(isIndependentUpdate: true)
					.SetId(guid);
		}

		private void SetDrawingState() {
			// A failure assigning the drawing texture is only logged, and the rest of the drawing
			// state is still restored.
			try {
				line.texture = customLineGraphicData.LineTexture;
			} catch(Exception e) {
				Console.WriteLine(e);
			}
			line.lineWidth = Data.DrawingLineData.LineWidth;
			line.color = DevUtils.SetAlpha(line.color, 1);
			line.endPointsUpdate = Data.PointsToUpdate;
			refreshLine = true;
		}

		private void AddPoint(Vector3 newPoint) {
			// hack to set the start of the spline to the current planes position
			controlLine.Add(newPoint);
			// When the second control point arrives, the first one is moved to the touched
			// aircraft's position so the spline starts at the aircraft.
			if (controlLine.Length == 2) {
				controlLine[0] = Core.GameInput.TouchedAircraft.transform.position;
			}

			if (controlLine.Length >= 2) {
				controlLine.Draw();
				// Example: 3 control points with Segments 60 give a 181-point line made of 180
				// spline segments.
				line.Resize(controlLine.Length * Data.Segments + 1);
				line.MakeSpline(controlLine.Array, controlLine.Length * Data.Segments);
				refreshLine = true;
			} else {
				line.Resize(1);
				line.points3[0] = controlLine[0];
			}
		}

		private void Smooth() {
			// Near the follower the smoother's step advances without thinning, so the control
			// points around the aircraft's current place stay unchanged.
			if (IsToCloseToPlane(lineSmoother.SmoothStartIdx)) {
				lineSmoother.Skip();
			} else {
				lineSmoother.Smooth(controlLine);
			}
		}

		private bool IsToCloseToPlane(int baseCount) {
			// Dividing the spline index by Segments gives a control index. Example: Segments 60
			// and spline index 150 give 2; a smoothing start of 4 differs by 2, which is under 3,
			// so it counts as too close.
			return Mathf.Abs(baseCount - currentPathPos/Data.Segments) < 3;
		}

		private void LateUpdate() {
			// All changes made in a frame share this one redraw.
			if (refreshLine) {
				line.Draw3D();
				refreshLine = false;
			}
		}
	}
}
