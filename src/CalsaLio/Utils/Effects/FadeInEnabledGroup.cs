/*
 * Each time the object is enabled, sets the CanvasGroup alpha to 0 at once, then after delay fades
 * it to 1 over duration, in unscaled time.
 */
using DG.Tweening;
using UnityEngine;

namespace CalsaLio.Utils.Effects
{
    [RequireComponent(typeof(CanvasGroup))] 
    public class FadeInEnabledGroup : MonoBehaviour
    {
        [SerializeField] 
        private float delay;
        
        [SerializeField] 
        private float duration;

        private void OnEnable()
        {
            CanvasGroup group = GetComponent<CanvasGroup>();

            group.alpha = 0;

            group.DOFade(1f, duration).SetDelay(delay).SetUpdate(true);
        }
    }
}
