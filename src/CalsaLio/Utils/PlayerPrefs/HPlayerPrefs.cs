/*
 * Passes Unity's PlayerPrefs calls straight through. It adds bool, stored as an int 0 or 1, and
 * long, stored as an invariant-culture decimal string because PlayerPrefs has no long type.
 */
using System.Globalization;

namespace CalsaLio.Utils.PlayerPrefs
{
	/// <summary>
	/// The framework's one way into Unity's PlayerPrefs, with the bool and long values it lacks.
	/// </summary>
	public static class HPlayerPrefs
	{
		public static bool HasKey(string key) => UnityEngine.PlayerPrefs.HasKey(key);

		public static string GetString(string key, string defaultValue = "") => UnityEngine.PlayerPrefs.GetString(key, defaultValue);

		public static void SetString(string key, string value) => UnityEngine.PlayerPrefs.SetString(key, value);

		public static int GetInt(string key, int defaultValue = 0) => UnityEngine.PlayerPrefs.GetInt(key, defaultValue);

		public static void SetInt(string key, int value) => UnityEngine.PlayerPrefs.SetInt(key, value);

		/// <summary>
		/// The default is passed through as 1 or 0, so an absent key gives it back, and any stored
		/// non-zero int reads as true.
		/// </summary>
		public static bool GetBool(string key, bool defaultValue) => GetInt(key, defaultValue ? 1 : 0) != 0;

		public static void SetBool(string key, bool value) => SetInt(key, value ? 1 : 0);

		public static long GetLong(string key, long defaultValue)
		{
			// Text that is absent or does not parse as an integer falls back to defaultValue.
			return long.TryParse(GetString(key, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out long value) ? value : defaultValue;
		}

		/// <summary>
		/// Invariant culture keeps the stored digits the same on every device locale, so GetLong
		/// can read them back.
		/// </summary>
		public static void SetLong(string key, long value) => SetString(key, value.ToString(CultureInfo.InvariantCulture));

		public static void DeleteAll() => UnityEngine.PlayerPrefs.DeleteAll();
	}
}
