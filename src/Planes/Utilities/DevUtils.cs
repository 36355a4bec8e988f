/*
 * Extension and static helpers: component lookup, vector and colour edits, random picks, shuffles
 * and points, travel time, and a heading angle for Z rotation.
 */
using System.Collections.Generic;
using CalsaLio.Utils.Extensions;
using UnityEngine;

namespace Planes.Utilities
{
	public static class DevUtils
	{
		public static T GetOrAddComponent<T>(this GameObject go) where T : Component
		{
			var component = go.GetComponent<T>();
			return component != null ? component : go.AddComponent<T>();
		}

		public static Color SetAlpha(this Color color, float alpha) => color.FromAlpha(alpha);

		public static Vector3 SetX(this Vector3 v, float x) => v.Modify(x: x);

		public static Vector3 SetY(this Vector3 v, float y) => v.Modify(y: y);

		public static Vector3 SetZ(this Vector3 v, float z) => v.Modify(z: z);

		public static Vector3 Clamp(this Vector3 v, Vector3 min, Vector3 max)
		{
			return new Vector3(Mathf.Clamp(v.x, min.x, max.x), Mathf.Clamp(v.y, min.y, max.y), Mathf.Clamp(v.z, min.z, max.z));
		}

		public static T GetRandom<T>(this List<T> list)
		{
			// Integer Random.Range excludes its max, so any index from 0 to Count-1 can come up;
			// an empty list gives index 0 and throws.
			return list[Random.Range(0, list.Count)];
		}

		/// <summary>
		/// Fisher-Yates, in place.
		/// </summary>
		public static void Shuffle<T>(this List<T> list)
		{
			for (int i = list.Count - 1; i > 0; i--)
			{
				// j covers 0..i inclusive, which keeps every permutation equally likely.
				int j = Random.Range(0, i + 1);
				T tmp = list[i];
				list[i] = list[j];
				list[j] = tmp;
			}
		}

		/// <summary>
		/// A random point inside the bounds.
		/// </summary>
		public static Vector3 PointInside(Bounds bounds)
		{
			return new Vector3(
				Random.Range(bounds.min.x, bounds.max.x),
				Random.Range(bounds.min.y, bounds.max.y),
				Random.Range(bounds.min.z, bounds.max.z));
		}

		public static float GetTime(float velocity, float distance)
		{
			// 10 units at 4 per second gives 2.5; zero velocity gives infinity, or NaN when
			// distance is also zero.
			return distance / velocity;
		}

		/// <summary>
		/// Z rotation in degrees that turns the up axis toward the vector.
		/// </summary>
		public static float GetAngleByVector(Vector2 vector)
		{
			// Atan2 measures from the X axis, so 90 is subtracted to measure from up: (0,1) gives
			// 0, (1,0) gives -90, (-1,0) gives 90.
			return Mathf.Atan2(vector.y, vector.x) * Mathf.Rad2Deg - 90f;
		}

		public static void Activate(GameObject go) => go.SetActive(true);

		public static void Deactivate(GameObject go) => go.SetActive(false);

		public static void Activate(Component component) => component.gameObject.SetActive(true);

		public static void Deactivate(Component component) => component.gameObject.SetActive(false);
	}
}
