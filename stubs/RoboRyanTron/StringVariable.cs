// Stand-in for RoboRyanTron.Unite2017.Variables: a string kept in a ScriptableObject asset.
using UnityEngine;

namespace RoboRyanTron.Unite2017.Variables
{
	public class StringVariable : ScriptableObject
	{
		[SerializeField]
		private string value = string.Empty;

		public string Value => value;
	}
}
