/*
 * Freezes and resumes the Animator by switching its enabled flag. A pause event turns it off and
 * an unpause turns it back on, while game over turns it off with no resume here.
 */
using Planes.Utilities;
using UnityEngine;

namespace Planes.Animations
{
	[RequireComponent(typeof(Animator))]
	public class AnimatorPauser : MonoBehaviour
	{
		private Animator animator;

		private void Awake()
		{
			animator = GetComponent<Animator>();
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
			animator.enabled = true;
		}

		private void PauseAnimation()
		{
			animator.enabled = false;
		}
	}
}
