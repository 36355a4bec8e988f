/*
 * Base for per-strip UI hints. The hint fades in when the player touches an aircraft headed for
 * this indicator's parent LandingStrip. It fades out whenever any aircraft is released. Subclasses
 * add motion in ShowIndicator and undo it in ResetIndicator, which runs when the hide fade
 * completes. Game-input subscriptions last from OnEnable to OnDisable.
 */
using DG.Tweening;
using Planes.CoreModules;
using Planes.Game.Aircrafts;
using Planes.GameInput;
using Planes.Utilities;
using UnityEngine;
using UnityEngine.UI;

namespace Planes.Game.Landing.Indicator
{
    [RequireComponent(typeof(CanvasGroup))]
    public abstract class AirportIndicator : MonoBehaviour
    {
        private CanvasGroup canvas;

        private LandingStrip targetLandingStrip;

        /// <summary>
        /// Valid only after Awake has found a LandingStrip on a parent.
        /// </summary>
        protected LandStripType TargetStripType => targetLandingStrip.Type;

        protected virtual void Awake()
        {
            canvas = GetComponent<CanvasGroup>();

            targetLandingStrip = GetComponentInParent<LandingStrip>();
        }

        private void OnEnable()
        {
            Core.GameInput.OnAircraftTouched += TryToShowIndicator;
            Core.GameInput.OnAircraftUntouched += HideIndicator;
        }

        /// <summary>
        /// Starts hidden. The hide fade also runs ResetIndicator, so subclass graphics begin at
        /// their rest state.
        /// </summary>
        private void Start()
            => HideIndicator();

        private void TryToShowIndicator(Aircraft aircraft)
        {
            if (aircraft.TargetStripType.Equals(targetLandingStrip.Type))
                ShowIndicator();
        }

        /// <summary>
        /// A hide still fading is finished first, so its reset runs before this show, not after it.
        /// </summary>
        protected virtual void ShowIndicator()
        {
            canvas.DOKill(true);
            canvas.DOFade(1f, 0.2f);
        }

        /// <summary>
        /// Runs for every release, whatever the strip type. SetUpdate(true) puts the fade on
        /// unscaled time, so it finishes even when the time scale is zero.
        /// </summary>
        private void HideIndicator()
            => canvas
            .DOFade(0f, 0.2f)
            .OnComplete(ResetIndicator)
            .SetUpdate(true);

        private void OnDisable()
        {
            // Unsubscribes only while the Core singleton still exists.
            if(PlanesSingleton<Core>.Instance != null)
            {
                Core.GameInput.OnAircraftTouched -= TryToShowIndicator;
                Core.GameInput.OnAircraftUntouched -= HideIndicator;
            }
        }

        protected abstract void ResetIndicator();
    }
}
