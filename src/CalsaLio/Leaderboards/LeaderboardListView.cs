/*
 * Grows or shrinks the list's child rows to a requested count. Missing rows are created one per
 * frame in a coroutine, then the surplus is destroyed. A new request cancels any refresh still
 * running.
 */
using System.Collections;
using CalsaLio.Utils;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace CalsaLio.Leaderboards
{
    public class LeaderboardListView : View
    {
        [SerializeField]
        private LeaderboardNodeView nodePrefab;

        private Coroutine refreshingCoroutine;

        public void RefreshList(int nodesCount)
        {
            // Stopping the previous run keeps two coroutines from adding rows against the same
            // child count.
            if (refreshingCoroutine != null)
            {
                CoroutineManager.StopCoroutine(refreshingCoroutine);
            }

            refreshingCoroutine = CoroutineManager.StartCoroutine(ProcessRefreshing(nodesCount));
        }

        private IEnumerator ProcessRefreshing(int nodesCount)
        {
            // Starting at the current child count adds only the missing rows; for example, 3
            // children and 5 requested instantiates two rows over two frames.
            for (int i = transform.childCount; i < nodesCount; i++)
            {
                Instantiate(nodePrefab, transform);
                
                yield return null;
            }

            // Destroy is deferred to the frame's end, so childCount does not drop inside this loop
            // and every index from nodesCount upward is reached.
            for (int i = nodesCount; i < transform.childCount; i++)
            {
                GameObject node = transform.GetChild(i).gameObject;
                Destroy(node);
            }
        }

        protected override void OnDestroy()
        {
            // The coroutine was started through CoroutineManager rather than this behaviour, so it
            // is stopped here explicitly.
            if (refreshingCoroutine != null)
            {
                CoroutineManager.StopCoroutine(refreshingCoroutine);
            }
            
            base.OnDestroy();
        }
    }
}
