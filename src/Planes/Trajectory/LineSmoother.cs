/*
 * Thins a control line in steps, keeping every cutCount-th point from a start index that moves
 * forward by cutStep / cutCount after each step.
 */
using System.Linq;

namespace Planes.Trajectory {
	public class LineSmoother {
		private readonly int cutCount;
		private readonly int cutStep;
		private int smoothCount = 1;

		public LineSmoother(int cutCount, int cutStep) {
			this.cutCount = cutCount;
			this.cutStep = cutStep;
		}

		public LineSmoother(SmoothData dataSmoothing) {
			cutCount = dataSmoothing.CutCount;
			cutStep = dataSmoothing.CutStep;
		}

		public int SmoothStartIdx { get { return (cutStep / cutCount) * (smoothCount - 1); } }

		public void Smooth(ControllLine line) {
			// Example: cutCount 2 and cutStep 10 give a step of 5; the first pass needs over 10
			// points and keeps indices 0, 2, 4 and so on, so 11 points become 6.
			if (line.Length > (cutStep / cutCount) * smoothCount + (cutStep / cutCount)) {
				var smoothStartIdx = SmoothStartIdx;
				var leftPoints = line.GetRange(0, smoothStartIdx);
				line.Override(leftPoints.Concat(line.GetRange(smoothStartIdx, line.Length - smoothStartIdx)
						.Where((x, i) => i % cutCount == 0)).ToList());
				smoothCount++;
			}
		}

		public void Skip() {
			smoothCount++;
		}

		public void Reset() {
			smoothCount = 1;
		}
	}
}
