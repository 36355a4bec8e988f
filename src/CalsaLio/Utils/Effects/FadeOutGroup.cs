/*
 * Once at Start, fades the CanvasGroup from its current alpha to 0 after delay seconds, over
 * duration seconds of unscaled time.
 */
using DG.Tweening;
using UnityEngine;

namespace CalsaLio.Utils.Effects
{
    [RequireComponent(typeof(CanvasGroup))] 
    public class FadeOutGroup : MonoBehaviour
    {
        [SerializeField] 
        private float delay;
        
        [SerializeField] 
        private float duration;
        
        [SerializeField] 
        private bool shouldDestroy;

        private void Start()
        {
            CanvasGroup group = GetComponent<CanvasGroup>();

            var tween = group.DOFade(0f, duration).SetDelay(delay).SetUpdate(true);

            // With shouldDestroy set, the whole GameObject is destroyed when the fade completes,
            // not only this component.
            if (shouldDestroy)
            {
                tween.OnComplete(() =>
                {
                    Destroy(gameObject);
                });
            }
        }
    }
}
