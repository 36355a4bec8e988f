/*
 * Serializable letter-spawn settings: first and next letter delays drawn from min–max ranges, a
 * per-gameplay cap, and an ad-related letter count.
 */
using System;
using CalsaLio.Utils.MinMaxRange;
using UnityEngine;

namespace CalsaLio.LetterCollection.API
{
    [Serializable]
    public struct LettersInfo
    {
        [SerializeField]
        private MinMaxInt firstLetterTime;
        [SerializeField]
        private MinMaxInt nextLetterTime;
        [SerializeField]
        private int maxLettersPerGameplay;
        [SerializeField]
        private int lettersCountFromAd;

        /// <summary>
        /// Each read draws a new random value; read once and keep the result if it must stay
        /// consistent.
        /// </summary>
        public int FirstLetterTime => firstLetterTime.GetRandomValue();
        public int NextLetterTime => nextLetterTime.GetRandomValue();
        public int MaxLettersPerGameplay => maxLettersPerGameplay;
        public int LettersCountFromAd => lettersCountFromAd;
    }
}
