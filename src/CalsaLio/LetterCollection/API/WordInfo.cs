/*
 * Serializable word-timer settings, all read-only: first and next word delays, a skip percentage,
 * and a limit on timer boosts.
 */
using System;
using UnityEngine;

namespace CalsaLio.LetterCollection.API
{
    [Serializable]
    public struct WordInfo
    {
        [SerializeField]
        private int firstWordTime;
        [SerializeField]
        private int nextWordTime;
        [SerializeField]
        private int percentOfTimeToSkip;
        [SerializeField]
        private int wordTimerBoostCountLimit;

        public int FirstWordTime => firstWordTime;
        public int NextWordTime => nextWordTime;
        public int PercentOfTimeToSkip => percentOfTimeToSkip;
        public int WordTimerBoostCountLimit => wordTimerBoostCountLimit;
    }
}
