/*
 * Loops a SpriteRenderer's alpha from max down to min and back, each half taking duration/2. The
 * sequence is built paused in Start. Each enable resumes it after delay seconds of scaled time,
 * and disabling pauses it in place.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

namespace CalsaLio.Utils.Effects
{
    public class SpriteAlphaFadeLoop : MonoBehaviour
    {
        [SerializeField, Range (0f, 1f)] 
        private float min;
        
        [SerializeField, Range (0f, 1f)] 
        private float max;
        
        [SerializeField] 
        private float duration;
        
        [SerializeField] 
        private float delay;
        
        private SpriteRenderer spriteRenderer;
        
        private Sequence sequence;

        private void Start()
        {
            spriteRenderer = GetComponent<SpriteRenderer>();

            spriteRenderer.color = new Color(spriteRenderer.color.r, spriteRenderer.color.g, spriteRenderer.color.b, max);

            sequence = DOTween.Sequence();
            sequence.Append(spriteRenderer.DOFade(min, duration / 2f));
            sequence.Append(spriteRenderer.DOFade(max, duration / 2f));
            sequence.SetLoops(int.MaxValue);
            sequence.Pause();
        }

        private IEnumerator StartSeq()
        {
            // On first activation OnEnable runs before Start, but this wait lasts at least one
            // frame, so the sequence exists before Play.
            yield return new WaitForSeconds(delay);
            
            sequence.Play();   
        }
        
        private void OnEnable()
        {
            // Clears a delayed start left over from an earlier enable, so only one is pending.
            StopAllCoroutines();
            
            StartCoroutine(StartSeq());
        }
        
        private void OnDisable()
        {
            sequence.Pause();
        }
    }
}
