/*
 * Slides and scales a bottom-menu button in and out with DOTween sequences that run on unscaled
 * time, so they still play while the game's time scale is paused. Show and Hide each kill the
 * running sequence before building a new one, so only one animation drives the button at a time.
 * Visibility is applied to the parent object: it is activated when a show starts and deactivated
 * when a hide finishes.
 */
using DG.Tweening;
using CalsaLio.Strange;
using UnityEngine;
using DG.Tweening.Plugins.Options;

namespace CalsaLio.GameplayUI.BottomMenu
{
    public class BottomMenuButton : HButton
    {
        private Sequence animationSequence;
        private bool isButtonActive = true;

        public bool IsButtonActive
        {
            get { return isButtonActive; }
            set
            {
                // Only false acts at once, hiding the button instantly; true just stores the flag
                // and does not show it.
                isButtonActive = value;
                if (!isButtonActive)
                {
                    Hide(0, false);
                }
            }
        }

        public override float Show(float delay = 0)
        {
            ResetSequence();

            var rectTransform = GetComponent<RectTransform>();
            animationSequence = DOTween.Sequence();
            animationSequence.Append(rectTransform.DOAnchorPosY(0, fadeAnimationTime).SetEase(Ease.OutBack));
            animationSequence.Join(rectTransform.DOScale(Vector3.one, fadeAnimationTime).SetEase(Ease.OutBack));
            animationSequence
                .OnStart(() =>
                {
                    SetAnchorActive(true);
                })
                .OnComplete(OnShowCompletedHandler)
                .SetUpdate(true)
                .SetDelay(delay);
            // Duration(true) includes the delay, so callers can time the whole show.
            return animationSequence.Duration(true);
        }

        public override float Hide(float delay = 0, bool shouldAnimate = true)
        {
            ResetSequence();
            MyButton.interactable = false;

            var rectTransform = GetComponent<RectTransform>();
            animationSequence = DOTween.Sequence();
            animationSequence.Append(rectTransform.DOAnchorPosY(-rectTransform.rect.height, fadeAnimationTime).SetEase(Ease.InBack));
            animationSequence.Join(rectTransform.DOScale(Vector3.zero, fadeAnimationTime).SetEase(Ease.InBack));
            animationSequence.OnComplete(() => SetAnchorActive(false)).SetUpdate(true).SetDelay(delay);
            if (!shouldAnimate)
            {
                // Complete jumps the sequence to its end state at once; the anchor is also
                // switched off directly, and 0 is returned because nothing is left to wait for.
                animationSequence.Complete();
                SetAnchorActive(false);
                return 0;
            }
            return animationSequence.Duration(true);
        }

        private void ResetSequence()
        {
            if (animationSequence != null)
            {
                animationSequence.Kill();
            }
        }

        public void SetAnchorActive(bool isActive)
        {
            GameObject bottomAnchor = transform.parent.gameObject;
            bottomAnchor.SetActive(isActive);
        }
    }
}
