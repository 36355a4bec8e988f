/*
 * Continue button whose image fill shows the remaining countdown; the Image is cached in Awake, so
 * SetProgress needs Awake to have run.
 */
using CalsaLio.Strange;
using UnityEngine.UI;

namespace CalsaLio.GameplayUI.Continue
{
	[UnityEngine.RequireComponent(typeof(Button), typeof(Image))]
	public class ContinueButton : HButton
	{
		private Image image;

		protected override void Awake()
		{
			base.Awake();
			image = GetComponent<Image>();
		}

		public void SetProgress(float fillPercent)
		{
			image.fillAmount = fillPercent;
		}
	}
}
