/*
 * Backdrop image behind the top window. WindowModel calls Refresh after each show or hide with the
 * open window count and top window; the image moves in sibling order, fades to the alpha for that
 * window's fade mode, and fades out and disables itself when no windows remain. Clicks raise
 * OnClick only when the top window allows hiding on fade click.
 */
using DG.Tweening;
using CalsaLio.Utils.Extensions;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace CalsaLio.Windows {
    /// <summary>
    /// It is responsible for the background of windows.
    /// </summary>
    [RequireComponent(typeof(Image))]
    public class WindowFade : MonoBehaviour, IPointerClickHandler {
        public event UnityAction OnClick;

        [SerializeField]
        private float fadeDuration = 0.15f;

        [SerializeField, Range(0, 1)]
        private float fadeAmount = 0.5f;

        private bool hideOnClick;
        private Image image;

        private Image Image {
            get { return image != null ? image : (image = GetComponent<Image>()); }
        }

        private void Awake() {
            Image.enabled = false;
        }

        public void Refresh(int windowsCount, Window topWindow) {
            // When the windows share this parent, index count-1 puts the fade just behind the
            // newest window: with three windows it takes index 2.
            transform.SetSiblingIndex(Mathf.Max(windowsCount - 1, 0));

            // Stops an earlier fade, including a fade-out whose completion would disable the
            // image.
            if (DOTween.IsTweening(Image)) {
                Image.DOKill();
            }

            if (windowsCount > 0) {
                Image.enabled = true;
                Image.DOFade(GetFadeAlpha(topWindow.fadeMode), fadeDuration).SetUpdate(true);
                // A non-blocking top window lets clicks pass through, so OnClick never fires.
                Image.raycastTarget = topWindow.blockInput;
                hideOnClick = topWindow.hideOnFadeClick;
            }
            else {
                Image.DOFade(0, fadeDuration).SetUpdate(true).OnComplete(() => Image.enabled = false);
                Image.raycastTarget = false;
            }
        }

        public void OnPointerClick(PointerEventData eventData) {
            if (hideOnClick) {
                OnClick.Dispatch();
            }
        }

        private float GetFadeAlpha(WindowFadeMode fadeMode) {
            switch (fadeMode) {
                case WindowFadeMode.None:
                    return 0;
                case WindowFadeMode.Fade:
                    return fadeAmount;
                case WindowFadeMode.Full:
                    return 1;
            }

            // Unlisted modes give no fade.
            return 0;
        }
    }
}
