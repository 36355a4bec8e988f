/*
 * Links a DoTweenAnimation to pause and game-over events. Pausing pauses its tween, and game over
 * pauses it for good. Unpausing calls Play, which rebuilds the tween, so the animation restarts
 * and waits out its delay again.
 */
using UnityEngine;
using Planes.Utilities;

namespace Planes.Animations
{
	[RequireComponent(typeof(DoTweenAnimation))]
	public class DoTweenPauser : MonoBehaviour
	{
		private DoTweenAnimation doTweenAnimation;

		private void Awake()
		{
			doTweenAnimation = GetComponent<DoTweenAnimation>();
			gameObject.GetOrAddComponent<PauseListener>().AddPauseAction(OnPause);
			gameObject.GetOrAddComponent<GameOverListener>().AddGameOverAction(PauseAnimation);
		}

		private void OnPause(bool isGameplayPaused)
		{
			if (isGameplayPaused)
			{
				PauseAnimation();
			}
			else
			{
				PlayAnimation();
			}
		}

		private void PlayAnimation()
		{
			doTweenAnimation.Play();
		}

		private void PauseAnimation()
		{
			doTweenAnimation.Pause();
		}
	}
}
