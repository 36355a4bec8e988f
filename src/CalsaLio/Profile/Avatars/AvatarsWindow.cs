using System.Collections;
using CalsaLio.Windows;
using UnityEngine;

namespace CalsaLio.Profile.Avatars
{
	public class AvatarsWindow : Window
	{
		public int AvatarsCount { get; set; }
		
		
		[SerializeField] private ChooseAvatarButton buttonPrefab;
		[SerializeField] private Transform buttonsContainer;


		protected override void OnShow()
		{
			// Stops any earlier run so a second show does not start another build loop.
			StopAllCoroutines();
			StartCoroutine(ProcessRefreshing());
		}

		private IEnumerator ProcessRefreshing()
		{
			// Starts after the buttons an earlier show made, so each avatar has one button.
			for (var i = buttonsContainer.childCount; i < AvatarsCount; ++i)
			{
				// One button is spawned per frame to spread the cost. Sibling order gives each
				// button its avatar ID.
				Instantiate(buttonPrefab, buttonsContainer);
				yield return null;
			}
		}
	}
}
