/*
 * Slides a window down from above its parent to the centre while fading it in, and on hide slides
 * it below the parent while fading out. Each call returns the tween length, which callers use as a
 * wait time, and both sequences run on unscaled time.
 */
using DG.Tweening;
using UnityEngine;

namespace CalsaLio.Windows {
    public class DefaultWindowAnimation : IWindowAnimation {
        private const float DURATION = 0.3f;

        private readonly RectTransform rectTransform;
        private readonly RectTransform parentRectTransform;
        private readonly CanvasGroup canvasGroup;

        public DefaultWindowAnimation(RectTransform rectTransform, CanvasGroup canvasGroup) {
            this.rectTransform = rectTransform;
            parentRectTransform = rectTransform.parent as RectTransform;
            this.canvasGroup = canvasGroup;
        }

        public float Show() {
            // Show always starts from above and fully transparent, wherever the window was.
            rectTransform.localPosition = new Vector3(0, OffscreenPosition, 0);
            canvasGroup.alpha = 0;

            return DOTween.Sequence()
                .Join(rectTransform.DOLocalMoveY(0, DURATION).SetEase(Ease.OutBack, 1f))
                .Join(canvasGroup.DOFade(1, DURATION).SetEase(Ease.OutBack, 1f))
                .SetUpdate(true)
                .Duration();
        }

        public float Hide() {
            return DOTween.Sequence()
                .Join(rectTransform.DOLocalMoveY(-OffscreenPosition, DURATION).SetEase(Ease.InBack, 1f))
                .Join(canvasGroup.DOFade(0, DURATION).SetEase(Ease.InBack, 1f))
                .SetUpdate(true)
                .Duration();
        }

        private float OffscreenPosition {
            // Half the parent height plus half the window height places it just outside: a
            // 1920-high parent and 600-high window give 1260.
            get { return (parentRectTransform.sizeDelta.y + rectTransform.sizeDelta.y) / 2; }
        }
    }
}
