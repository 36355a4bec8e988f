using UnityEngine;

namespace Planes.Utilities.ScreenBounds
{
	/// <summary>
	/// World corners and size of the main camera's view, read on first use.
	/// </summary>
	public static class ScreenWorldPoints
	{
		private static ScreenBounds screenBounds;

		public static ScreenBounds ScreenBounds => screenBounds ?? (screenBounds = new ScreenBounds(Camera.main));

		public static Vector2 ScreenSize => ScreenBounds.RightUpper - ScreenBounds.LeftBottom;
	}

	public class ScreenBounds
	{
		public Vector2 LeftUpper { get; }
		public Vector2 RightUpper { get; }
		public Vector2 LeftBottom { get; }
		public Vector2 RightBottom { get; }

		public ScreenBounds(Camera cam)
		{
			LeftUpper = cam.ViewportToWorldPoint(new Vector3(0, 1));
			RightUpper = cam.ViewportToWorldPoint(new Vector3(1, 1));
			LeftBottom = cam.ViewportToWorldPoint(new Vector3(0, 0));
			RightBottom = cam.ViewportToWorldPoint(new Vector3(1, 0));
		}

		/// <summary>
		/// A random point at least offset inside the edges.
		/// </summary>
		public Vector2 GetPointInside(float offset)
		{
			return new Vector2(Random.Range(LeftBottom.x + offset, RightUpper.x - offset), Random.Range(LeftBottom.y + offset, RightUpper.y - offset));
		}
	}
}
