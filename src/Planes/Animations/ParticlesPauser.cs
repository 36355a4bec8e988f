/*
 * Pauses and resumes the ParticleSystem on pause events, and pauses it on game over.
 */
using Planes.Utilities;
using UnityEngine;

namespace Planes.Animations
{
	[RequireComponent(typeof(ParticleSystem))]
	public class ParticlesPauser : MonoBehaviour
	{
		private ParticleSystem particles;

		/// <summary>
		/// The ParticleSystem is fetched on first use and again whenever the cached reference reads
		/// as false. Unity treats destroyed objects as false, so a stale reference is replaced.
		/// </summary>
		private ParticleSystem Particles => particles ? particles : particles = GetComponent<ParticleSystem>();

		private void Awake()
		{
			gameObject.GetOrAddComponent<PauseListener>().AddPauseAction(OnPause);
			gameObject.GetOrAddComponent<GameOverListener>().AddGameOverAction(PauseEmmiter);
		}

		private void OnPause(bool isGameplayPaused)
		{
			if (isGameplayPaused)
			{
				PauseEmmiter();
			}
			else
			{
				PlayEmmiter();
			}
		}

		private void PlayEmmiter()
		{
			Particles.Play();
		}

		private void PauseEmmiter()
		{
			Particles.Pause();
		}
	}
}
