/*
 * Fades a set of tutorial graphics in whenever the object is enabled, then plays its Animation
 * clip on unscaled time; Hide fades them out and disables the object. Each Fade call ends the
 * previous fade sequence first, and the fades run on unscaled time, so the tutorial works while
 * time scale is 0.
 */
using System.Collections.Generic;
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Planes.Tutorial {
	[RequireComponent( typeof( Animation ) )]
	public class TutorialBehaviour : MonoBehaviour {
		[SerializeField]
		private List<MaskableGraphic> tutorialComponents;
		[SerializeField]
		private float fadeTime = 0.5f;
		private bool isActive;
		private new Animation animation;
		private Sequence fadeSequence;

		private void Awake() {
			animation = GetComponent<Animation>();
			// Without an Animation component the tutorial turns itself off.
			if (animation == null)
				gameObject.SetActive( false );
		}

		private void OnEnable() {
			ResetGraphicAlpha();
			Show();
		}

		private void ResetGraphicAlpha() {
			// Adds 1 to each graphic's alpha (not clamped; above 1 draws as 1), which restores full
			// opacity after an earlier fade out.
			foreach (var component in tutorialComponents)
				component.color += new Color( 0, 0, 0, 1 );
		}

		private void Show() {
			isActive = true;
			FadeIn();
		}

		public void Hide() {
			isActive = false;
			FadeOut();
		}

		private void FadeIn() {
			Fade( true, Play );
		}

		private void FadeOut() {
			Fade( false, Deactivate );
		}

		private void Fade( bool fadeIn, TweenCallback onComplete = null ) {
			// Completes the previous fade sequence before it is replaced.
			fadeSequence.Kill( true );
			fadeSequence = DOTween.Sequence();

			fadeSequence.SetUpdate( true );

			foreach (var component in tutorialComponents) {
				if (fadeIn)
					fadeSequence.Join( component.DOFade( 0, fadeTime ).From() );
				else
					fadeSequence.Join( component.DOFade( 0, fadeTime ) );
			}

			fadeSequence.OnComplete( onComplete );
			fadeSequence.Play();
		}

		private void Deactivate() {
			gameObject.SetActive( false );
		}

		private void Play() {
			StartCoroutine( PlayAnimationUnscaled() );
		}

		private IEnumerator PlayAnimationUnscaled() {
			animation.Play();
			var currentTime = 0f;
			var clipLength = animation.clip.length;

			var animationState = animation[ animation.clip.name ];

			// The clip is advanced by hand with unscaled delta time so it moves even when time
			// scale is 0; Hide ends this loop through isActive.
			while (animation.isPlaying && isActive) {
				currentTime = Mathf.Min( clipLength, currentTime + Time.unscaledDeltaTime );
				animationState.normalizedTime = currentTime / clipLength;
				// Example: a 2 s looping clip reaches 2 s, shows its last frame, then restarts
				// from 0 on the next frame.
				if (currentTime >= clipLength && animationState.wrapMode == WrapMode.Loop) {
					currentTime = 0f;
				}

				yield return new WaitForEndOfFrame();
			}

			animation.Stop();
		}
	}
}
