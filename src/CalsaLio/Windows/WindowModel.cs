using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CalsaLio.Utils;
using JetBrains.Annotations;
using UnityEngine;
using Object = UnityEngine.Object;

namespace CalsaLio.Windows {
    /// <summary>
    /// Implementation of <see cref="IWindowModel"/>. Stores windows and manages visibility.
    /// </summary>
    [UsedImplicitly]
    public class WindowModel : IWindowModel {
        private WindowCanvas windowCanvas;
        private WindowFade windowFade;

        private readonly List<Window> windows = new List<Window>();

        #region IWindowModel

        Transform IWindowModel.WindowsParent {
            get { return windowCanvas.WindowParent; }
        }

        /// <summary>
        /// Must be called when scene change. Find all canvases in current scene.
        /// </summary>
        public void Init() {
            Debug.Log("[Window] Initializing...");
            windowCanvas = Object.FindObjectOfType<WindowCanvas>();
            windowFade = Object.FindObjectOfType<WindowFade>();
            // Subscribed on each Init, so several Init calls with the same backdrop add the
            // handler more than once.
            windowFade.OnClick += HideTopWindow;

            // Clears the windows still listed when the scene changes and resets the backdrop.
            Hide();
        }

        /// <summary>
        /// Get active window with the highest hierarchy priority.
        /// </summary>
        public Window GetTop() {
            if (windows.Count > 0) {
                // The last window added is the top one.
                return windows[windows.Count - 1];
            }

            return null;
        }

        /// <summary>
        /// Shows window
        /// </summary>
        public void Show(Window window, float delay = 0) {
            // Kept inactive during the delay so the window neither shows nor runs Start early.
            window.gameObject.SetActive(false);
            if (delay > 0) {
                CoroutineManager.StartCoroutine(ShowDelayed(window, delay));
            }
            else {
                ShowNow(window);
            }
        }

        IEnumerator ShowDelayed(Window window, float delay) {
            // Waits in real time, so a delay still runs while the game is paused.
            yield return new WaitForSecondsRealtime(delay);

            ShowNow(window);
        }

        void ShowNow(Window window) {
            // Guards against the window being destroyed while the delay ran.
            if (window == null) {
                return;
            }

            window.gameObject.SetActive(true);

            CanvasGroup canvasGroup = window.CanvasGroup;
            if (canvasGroup != null) {
                canvasGroup.interactable = true;
                canvasGroup.blocksRaycasts = true;
            }

            // Adding to the end makes this the new top, so the backdrop moves under it.
            windows.Add(window);
            // Parented again here, so windows made outside the factory end up under the window
            // canvas too.
            window.transform.SetParent(windowCanvas.WindowParent, false);

            window.AnimateShow();
            RefreshFade();
        }

        /// <summary>
        /// Hide to the background window with the highest hierarchy priority.
        /// </summary>
        public void HideTopWindow() {
            Window topWindow = GetTop();
            if (topWindow != null) {
                Hide(topWindow);
            }
        }

        /// <summary>
        /// Hide exact window.
        /// </summary>
        public void Hide(Window window) {
            // Remove is false when the window is not listed, for example when it is hidden twice;
            // then nothing happens, so no second animation or destroy.
            bool removed = windows.Remove(window);
            if (removed) {
                CanvasGroup canvasGroup = window.GetComponent<CanvasGroup>();
                if (canvasGroup != null) {
                    // Input is shut off at once so the window can't be clicked during its hide
                    // animation.
                    canvasGroup.interactable = false;
                    canvasGroup.blocksRaycasts = false;
                }
                
                // Destroy waits for the hide tween to finish.
                CoroutineManager.StartCoroutine(DestroyDelayed(window.gameObject, window.AnimateHide()));
                RefreshFade();
            }
        }

        IEnumerator DestroyDelayed(GameObject window, float delay) {
            yield return new WaitForSecondsRealtime(delay);
            Object.Destroy(window);
        }

        /// <summary>
        /// Hide all windows with type <see cref="Window"/> T.
        /// </summary>
        public void Hide<T>() where T : Window {
            // Copied to a list first, since Hide changes the list during the loop.
            List<T> windowsOfType = windows.OfType<T>().ToList();
            foreach (T window in windowsOfType) {
                Hide(window);
            }
        }

        /// <summary>
        /// Hide all windows.
        /// </summary>
        public void Hide() {
            // Skips the CanvasGroup lockout done by Hide(Window) and the windows already destroyed
            // with their scene; the list is cleared after the loop, not during it.
            foreach (Window window in windows) {
                if (window != null) {
                    CoroutineManager.StartCoroutine(DestroyDelayed(window.gameObject, window.AnimateHide()));
                }
            }

            windows.Clear();
            RefreshFade();
        }

        private void RefreshFade() {
            // The top is null when the list is empty, and the backdrop then fades out.
            windowFade.Refresh(windows.Count, GetTop());
        }

        #endregion
    }
}
