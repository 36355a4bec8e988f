/*
 * Fades an overlay Image between a configured alpha and full transparency. It shows at startup,
 * when a level finishes, when gameplay is lost and while paused. It hides when a level starts,
 * when gameplay continues and when the pause ends.
 */
using Planes.CoreModules;
using Planes.Utilities;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using CalsaLio.API;

namespace Planes.UI
{
	public class Overlay : MonoBehaviour
	{
		private Image image;
		[SerializeField]
		private float alpha = default;
		[SerializeField]
		private float fadeTime = default;

		private Image Image
		{
			get
			{
				return image != null ? image : image = GetComponent<Image>();
			}
		}

		private void OnEnable()
		{
			Core.Game.onLevelStarted += Hide;
			Core.Game.onLevelFinished += Show;
			Core.OnGameplayLost += Show;
			HApi.Gameplay.OnGameContinue += Hide;
		}

		private void OnDisable()
		{
			// The Core.Game events are unsubscribed only while the Core singleton still exists.
			// The static events are unsubscribed in every case.
			if (PlanesSingleton<Core>.Instance != null)
			{
				Core.Game.onLevelStarted -= Hide;
				Core.Game.onLevelFinished -= Show;
			}

			Core.OnGameplayLost -= Show;
			HApi.Gameplay.OnGameContinue -= Hide;
		}

		private void Awake()
		{
			DevUtils.GetOrAddComponent<PauseListener>(gameObject).AddPauseAction(OnPause);
		}

		private void Start()
		{
			Show();
		}

		private void OnPause(bool isPaused)
		{
			if (isPaused)
			{
				Show();
			}
			else
			{
				Hide();
			}
		}

		private void Hide()
		{
			// Killing any running fade first keeps a Show and a Hide from running at once on the
			// same Image.
			Image.DOKill();
			Image.DOFade(0f, fadeTime);
		}

		private void Show()
		{
			Image.DOKill();
			Image.DOFade(alpha, fadeTime);
		}
	}
}
