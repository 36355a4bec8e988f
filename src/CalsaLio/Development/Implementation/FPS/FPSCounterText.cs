/*
 * View that shows the FPS value in a UI text whose visibility is kept in a PlayerPrefs-backed
 * bool. Awake restores the saved state.
 */
using CalsaLio.Strange;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Development.Implementation.FPS
{
	public class FPSCounterText : View
	{
		private readonly CalsaLio.Utils.PlayerPrefs.BoolPP isActive = new CalsaLio.Utils.PlayerPrefs.BoolPP("CalsaLio.Development.FPS.Text");
	
		[SerializeField]
		private Text uiText;
		
		protected override void Awake()
		{
			base.Awake();

			SetActive(isActive);
		}

		public void UpdateFPSText(float fps)
		{
			uiText.text = $"FPS: {fps:f2}";
		}
		
		public void ToggleActive()
		{
			// The toggle reads the text's actual active state, and SetActive then stores the new
			// value, so the saved flag follows what is shown.
			SetActive(!uiText.gameObject.activeInHierarchy);
		}

		private void SetActive(bool active)
		{
			uiText.gameObject.SetActive(active);
			isActive.Value = active;
		}
	}
}
