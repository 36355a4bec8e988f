/*
 * Fades the loader's CanvasGroup to fully visible on show and to transparent on hide, and returns
 * the 0.2 second duration so the caller knows how long the animation runs. SetUpdate(true) runs
 * the tweens on unscaled time, so they still play while the game is paused.
 */
using DG.Tweening;
using CalsaLio.Windows;
using UnityEngine;

namespace CalsaLio.AsyncLoader
{
    public class AsyncLoaderWindowAnimation : IWindowAnimation
    {
        private const float FADE_DURATION = 0.2f;

        private readonly CanvasGroup canvasGroup;

        public AsyncLoaderWindowAnimation(CanvasGroup canvasGroup)
        {
            this.canvasGroup = canvasGroup;
        }

        public float Show()
        {
            canvasGroup.DOFade(1f, FADE_DURATION)
                .SetUpdate(true);
            
            return FADE_DURATION;
        }

        public float Hide()
        {
            canvasGroup.DOFade(0f, FADE_DURATION)
                .SetUpdate(true);
            
            return FADE_DURATION;
        }
    }
}
