using System;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Economy.Bonuses.RetentionBonus
{
    /// <summary>
    /// The time left until the retention bonus; empty once it can be collected.
    /// </summary>
    [RequireComponent(typeof(Text))]
    public class RetentionBonusTimerView : View
    {
        public static string Format(int seconds)
        {
            return seconds > 0 ? TimeSpan.FromSeconds(seconds).ToString(@"hh\:mm\:ss") : string.Empty;
        }

        public void SetSecondsLeft(int seconds)
        {
            GetComponent<Text>().text = Format(seconds);
        }
    }
}
