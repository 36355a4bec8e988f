using DG.Tweening;
using UnityEngine;

namespace CalsaLio.Utils.Effects
{
    /// <summary>
    /// Loops CanvasGroup alpha max, then min, then max, with one cycle per duration.
    /// </summary>
    public class UIAlphaFadeLoop : MonoBehaviour
    {
        [SerializeField, Range (0f, 1f)] 
        private float min;
        
        [SerializeField, Range (0f, 1f)] 
        private float max;

        [SerializeField] 
        private float duration;

        private CanvasGroup canvasGroup;
        
        private Sequence sequence;

        /// <summary>
        /// The sequence is built only here, and once only.
        /// </summary>
        private void Start()
        {
            canvasGroup = GetComponent<CanvasGroup>();

            sequence = DOTween.Sequence();

            canvasGroup.alpha = max;
            
            sequence.Append(canvasGroup.DOFade(min, duration / 2));
            sequence.Append(canvasGroup.DOFade(max, duration / 2));
            sequence.SetLoops(int.MaxValue);
        }

        /// <summary>
        /// In Unity, OnEnable comes before Start, so on first activation there is no sequence yet
        /// and Start's new one plays by itself.
        /// </summary>
        private void OnEnable()
        {
            sequence?.Play();
        }

        private void OnDisable()
        {
            // Paused, not killed, so a later re-enable resumes the loop.
            sequence?.Pause();
        }
    }
}
