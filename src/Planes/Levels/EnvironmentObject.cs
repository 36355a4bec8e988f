/*
 * Pooled scenery piece that animates its scale when it appears and disappears, using DOTween
 * sequences tagged with a per-instance id.
 */
using System;
using DG.Tweening;
using Planes.ObjectPool;
using Planes.Utilities;
using UnityEngine;

namespace Planes.Levels
{
    public class EnvironmentObject : MonoBehaviour, IPoolObject
    {
        string guid;

        void Awake()
        {
            guid = Guid.NewGuid().ToString();
        }
        public void Destroy()
        {
            // Killing by id first stops a running sequence, so two sequences never compete over
            // the scale.
            DOTween.Kill(guid);
            var sequence = DOTween.Sequence();
            // Grows to 1.2 over 0.1 s, shrinks to 0 over 0.2 s, then returns the object to the
            // pool.
            sequence.Append(transform.DOScale(1.2f, 0.1f)).Append(transform.DOScale(0f, 0.2f)).OnComplete(Despawn).SetId(guid);
        }

        private void Despawn()
        {
            ObjectPool.ObjectPool.Instance.Despawn(gameObject);
        }

        public void Refresh()
        {
            transform.localScale = Vector3.zero;
            DOTween.Kill(guid);
            var sequence = DOTween.Sequence();
            sequence.Append(transform.DOScale(1.2f, 0.1f)).Append(transform.DOScale(1f, 0.2f)).SetId(guid);
        }
    }
}
