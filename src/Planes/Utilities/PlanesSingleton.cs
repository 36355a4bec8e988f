using UnityEngine;

namespace Planes.Utilities
{
	/// <summary>
	/// Scene singleton found on first use; null when no such object is loaded.
	/// </summary>
	public abstract class PlanesSingleton<T> : MonoBehaviour where T : MonoBehaviour
	{
		private static T instance;

		public static T Instance => instance != null ? instance : instance = FindObjectOfType<T>();
	}
}
