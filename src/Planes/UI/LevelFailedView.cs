using UnityEngine;

namespace Planes.UI
{
	/// <summary>
	/// Shown on a lost level: the landings out of the aircraft to land.
	/// </summary>
	public class LevelFailedView : View
	{
		[SerializeField] private TextAnimation levelScoreText = default;

		public void SetUp(int levelScore, int aircraftsToLand)
		{
			levelScoreText.SetUp($"{levelScore}/{aircraftsToLand}");
			levelScoreText.Play();
		}
	}
}
