/*
 * Fades the indicator sprite in or out over 0.2 s and plays the alarm sound when it appears.
 * isShown turns each call into a no-op unless the state changes, so being called every frame still
 * starts only one tween and one sound per change.
 */
using DG.Tweening;
using Planes.Sound;
using Planes.Utilities;
using UnityEngine;

namespace Planes.Game.Aircrafts.Collisions
{
    /// <summary>
    /// Контроллер показа индикатора на самолете
    /// </summary>
    public class CollisionIndicatorGraphic : MonoBehaviour
    {
        private SpriteRenderer graphic;

        /// <summary>
        /// Starts true so that the first hide call really fades the sprite to zero.
        /// </summary>
        private bool isShown = true;
        
        private void Awake()
        {
            graphic = GetComponent<SpriteRenderer>();
        }

        public void SetActive(bool isActive)
        {
            if (isActive)
            {
                Show();
            }
            else
            {
                Hide();
            }
        }

        private void Show()
        {
            if (isShown)
            {
                return;
            }

            PlanesSingleton<SoundController>.Instance.PlaySound(SoundType.Alarm);
            isShown = true;
            graphic.DOFade(1, 0.2f);
        }

        private void Hide()
        {
            if (!isShown)
            {
                return;
            }

            isShown = false;
            graphic.DOFade(0, 0.2f);
        }
    }
}
