/*
 * Fills the challenges window with one item button for each challenge id, spread over frames by a
 * coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CalsaLio.Challenges.API.Models;
using CalsaLio.Windows.Factory;
using CalsaLio.Utils;
using Object = UnityEngine.Object;

namespace CalsaLio.Challenges.Implementation.View
{
    public class ChallengesWindowConstructor : IWindowConstructor<ChallengesWindow>
    {
        [Inject] private IChallengesModel challengesModel; 
        
        public void Construct(ChallengesWindow window)
        {
            // The coroutine runs on its own, so items are still being added after Construct
            // returns.
            CoroutineManager.StartCoroutine(Build(window, challengesModel.GetChallengesIds()));
        }

        private IEnumerator Build(ChallengesWindow window, List<string> challenges)
        {
            for (var i = 0; i < challenges.Count; i++)
            {
                string challengeId = challenges[i];
                var item = Object.Instantiate(window.itemButtonPrefab, window.scrollContentTransform);
                // The label is one-based: the first id in the list, at i = 0, shows "1".
                item.Initialize(challengeId, i + 1);

                // Yielding after each item adds one item per frame, so ten challenges take ten
                // frames to appear.
                yield return null;
            }
        }
    }
}
