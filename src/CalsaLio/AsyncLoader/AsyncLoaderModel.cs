/*
 * Reference-counted loading overlay. Each TryShow adds one to a counter and each TryHide removes
 * one; the window is shown on the first show and hidden when the count returns to zero. Every
 * TryShow restarts a coroutine that, after a real-time timeout of 3 seconds by default, hides the
 * window and resets the count, so an unmatched show cannot leave the overlay up forever. Example:
 * two shows and one hide leave the count at 1, and the window stays visible until a second hide or
 * the timeout.
 */
using System.Collections;
using CalsaLio.Utils;
using CalsaLio.Windows;
using CalsaLio.Windows.Factory;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.AsyncLoader
{
    [UsedImplicitly]
    public class AsyncLoaderModel : IAsyncLoaderModel
    {
        private const float ASYNC_LOADER_DURATION = 3f;
        
        private readonly WindowFactory windowFactory;
        private readonly IWindowModel windowModel;

        private Coroutine hideCor;
        private int count;

        public AsyncLoaderModel(WindowFactory windowFactory, IWindowModel windowModel)
        {
            this.windowFactory = windowFactory;
            this.windowModel = windowModel;
        }

        public void TryShow(bool fullFade = false)
        {
            TryShow(fullFade, ASYNC_LOADER_DURATION);
        }

        public void TryShow(float customHideDuration)
        {
            TryShow(false, customHideDuration);
        }

        public void TryShow(bool fullFade, float customHideDuration)
        {
            Count++;
            
            // A full-fade request rebuilds the window even when it is already up, so it can switch
            // to the opaque backdrop.
            if (Count == 1 || fullFade)
                Show(fullFade);
            
            StartHideCor(customHideDuration);
        }

        public void TryHide()
        {
            Count--;

            if (Count == 0)
                Hide();
        }

        /// <summary>
        /// Uses real time, so the timeout still runs when Time.timeScale is 0.
        /// </summary>
        private IEnumerator HideCor(float duration)
        {
            yield return new WaitForSecondsRealtime(duration);
                        
            Hide();
        }

        private void Show(bool fullFade)
        {
            // Any loader window already open is hidden before a new one is created, so a rebuild
            // never stacks two.
            windowModel.Hide<AsyncLoaderWindow>();
            
            AsyncLoaderWindowConstructor constructor = new AsyncLoaderWindowConstructor(fullFade);
            windowFactory.CreateWindow<AsyncLoaderWindow, AsyncLoaderWindowConstructor>(constructor)
                .Show(0f);
        }

        private void Hide()
        {
            StopHideCor();
            
            // Forcing the count to zero lets a timeout clear shows that were never matched by
            // TryHide.
            Count = 0;
            windowModel.Hide<AsyncLoaderWindow>();
        }

        private void StartHideCor(float duration)
        {
            StopHideCor();
            
            hideCor = CoroutineManager.StartCoroutine(HideCor(duration));
        }

        private void StopHideCor()
        {
            if (hideCor != null)
            {
                CoroutineManager.StopCoroutine(hideCor);
                hideCor = null;
            }
        }

        private int Count
        {
            get => count;
            // Clamped at zero, so extra TryHide calls cannot go negative; a TryHide at zero still
            // calls Hide again.
            set => count = Mathf.Clamp(value, 0, int.MaxValue);
        }
    }
}
