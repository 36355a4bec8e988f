// Stand-in for Firebase Analytics (Firebase.Analytics): each event is written to the log instead of being sent.
using System.Collections.Generic;
using System.Globalization;

namespace Firebase.Analytics
{
	public class Parameter
	{
		private readonly string name;
		private readonly object value;

		public Parameter(string parameterName, string parameterValue)
		{
			name = parameterName;
			value = parameterValue;
		}

		public Parameter(string parameterName, long parameterValue)
		{
			name = parameterName;
			value = parameterValue;
		}

		public Parameter(string parameterName, double parameterValue)
		{
			name = parameterName;
			value = parameterValue;
		}

		public override string ToString()
		{
			return name + "=" + string.Format(CultureInfo.InvariantCulture, "{0}", value);
		}
	}

	public static class FirebaseAnalytics
	{
		/// <summary>
		/// Any name is logged as given, while the SDK drops events whose names break its length or
		/// character rules.
		/// </summary>
		public static void LogEvent(string name, params Parameter[] parameters)
		{
			var list = new List<string>();
			foreach (var parameter in parameters ?? new Parameter[0])
			{
				if (parameter != null)
				{
					list.Add(parameter.ToString());
				}
			}
			UnityEngine.Debug.Log("[FirebaseAnalytics] " + name + (list.Count > 0 ? " " + string.Join(", ", list) : string.Empty));
		}
	}
}
