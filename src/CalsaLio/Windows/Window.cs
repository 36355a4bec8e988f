/*
 * Base component for windows. WindowModel calls AnimateShow and AnimateHide, which create the
 * animation on first use, start it, run the OnShow or OnHide hook, raise the matching event and
 * return the tween length. Public fields tell WindowFade how the backdrop behaves while this
 * window is on top. OnWindowStart is raised from Unity's Start.
 */
using DG.Tweening;
using CalsaLio.Utils.Extensions;
using JetBrains.Annotations;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.Windows {
    /// <summary>
    /// Works with all animations and events that occur during one window life cycle.
    /// </summary>
    [RequireComponent(typeof(CanvasGroup))]
    public class Window : View {
        public event UnityAction OnWindowShow;
        public event UnityAction OnWindowStart;
        public event UnityAction OnWindowHide;

        public bool hideOnFadeClick;
        public bool blockInput = true;
        public WindowFadeMode fadeMode = WindowFadeMode.Fade;

        private IWindowAnimation animation;
        private CanvasGroup canvasGroup;

        private bool initialized;

        public CanvasGroup CanvasGroup {
            get { return canvasGroup != null ? canvasGroup : (canvasGroup = GetComponent<CanvasGroup>()); }
        }

        protected override void Start() {
            base.Start();
            OnWindowStart.Dispatch();
        }

        /// <summary>
        /// The hook and event run right after the tween starts, not when it ends.
        /// </summary>
        internal float AnimateShow() {
            TryInitialize();

            float duration = animation.Show();
            OnShow();
            OnWindowShow.Dispatch();
            return duration;
        }

        internal float AnimateHide() {
            TryInitialize();

            // WindowModel waits this many realtime seconds before destroying the object.
            float duration = animation.Hide();
            OnHide();
            OnWindowHide.Dispatch();
            return duration;
        }

        /// <summary>
        /// Subclasses override this to use another animation, such as EmptyWindowAnimation.
        /// </summary>
        protected virtual IWindowAnimation GetAnimation() {
            return new DefaultWindowAnimation(GetComponent<RectTransform>(), CanvasGroup);
        }

        protected virtual void OnShow() {
        }

        protected virtual void OnHide() {
        }

        /// <summary>
        /// Builds the animation at most once, on the first show or hide call.
        /// </summary>
        private void TryInitialize() {
            if (!initialized) {
                animation = GetAnimation();
                initialized = true;
            }
        }
    }
}
