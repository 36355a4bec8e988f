/*
 * While enabled, repeatedly shakes the object's scale by value, with vibrato 10, randomness 90 and
 * fade-out, running the shake counts times per pass, until OnDisable kills the sequence.
 */
using DG.Tweening;
using UnityEngine;

namespace CalsaLio.Utils.Effects
{
    public class ScaleShake : MonoBehaviour
    {
        [SerializeField] 
        private Vector3 value;
    
        [SerializeField] 
        private int counts = 1;

        [SerializeField] 
        private float duration;

        [SerializeField]
        private float delay;
    
        private Sequence sequence;
        
        private void OnEnable ()
        {
            // A counts of zero or less skips the shake entirely.
            if (counts > 0)
                PlayShake();
        }

        private void PlayShake()
        {
            sequence = DOTween.Sequence();
            sequence.Append(transform.DOShakeScale(duration, value, 10, 90, true).SetDelay(delay).SetLoops(counts));
            // int.MaxValue loops keep the pass repeating for as long as the object stays enabled.
            sequence.SetLoops (int.MaxValue);
            sequence.Play();
        }

        private void OnDisable()
        {
            if(sequence != null)
            {
                sequence.Kill(false);
                sequence = null;
            }
        }
    }
}
