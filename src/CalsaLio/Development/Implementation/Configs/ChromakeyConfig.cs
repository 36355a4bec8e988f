/*
 * Config asset that holds the chromakey colour, which is green unless changed in the inspector.
 */
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.Development.Implementation.Configs
{
	[CreateAssetMenu(fileName = "ChromakeyConfig.asset", menuName = "CalsaLio/Development/ChromakeyConfig")]
	public class ChromakeyConfig : AbstractConfig
	{
		public Color Color => color;

		[SerializeField]
		private Color color = Color.green;
	}
}
