/*
 * Writes the level number, score and bonus into three animated texts, then plays all three;
 * SetUp(3, 12, 5) shows "Level 3", "12" and "+5".
 */
using UnityEngine;

namespace Planes.UI
{
	/// <summary>
	/// Shown on a finished level: its number, landings and bonus.
	/// </summary>
	public class LevelFinishedView : View
	{
		[SerializeField] private TextAnimation levelNumberText = default;
		[SerializeField] private TextAnimation levelScoreText = default;
		[SerializeField] private TextAnimation levelBonusText = default;

		public void SetUp(int levelNumber, int levelScore, int levelBonus)
		{
			levelNumberText.SetUp($"Level {levelNumber}");
			levelScoreText.SetUp($"{levelScore}");
			levelBonusText.SetUp($"+{levelBonus}");
			levelNumberText.Play();
			levelScoreText.Play();
			levelBonusText.Play();
		}
	}
}
