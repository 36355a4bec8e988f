/*
 * Half-fades the aircraft's sprite when the parent Aircraft raises OnLand and restores full alpha
 * on Refresh.
 */
using DG.Tweening;
using Planes.ObjectPool;
using UnityEngine;

namespace Planes.Game.Aircrafts
{
    /// <summary>
    /// Скрипт для изменения альфы скина
    /// </summary>
    [RequireComponent(typeof(SpriteRenderer))]
    public class OnLandAlphaFade : MonoBehaviour, IPoolObject
    {
        private SpriteRenderer spriteRenderer;

        private void Awake()
        {
            spriteRenderer = GetComponent<SpriteRenderer>();
            var _aircraft = GetComponentInParent<Aircraft>();
            // Subscribed once in Awake, so the handler stays attached for the life of this
            // component.
            _aircraft.OnLand += FadeAlpha;
        }

        private void FadeAlpha()
        {
            spriteRenderer.DOFade(0.5f, 0.5f);
        }

        public void Refresh()
        {
            // A zero duration sets alpha to 1 at once instead of tweening it.
            spriteRenderer.DOFade(1, 0);
        }
    }
}
