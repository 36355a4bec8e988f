/*
 * Shows a TimeSpan as hours:minutes:seconds; total hours are used, so 26 hours shows as 26:00:00.
 */
using System;
using CalsaLio.Strange;
using UnityEngine.UI;

namespace CalsaLio.Utils.UI {
    [UnityEngine.RequireComponent(typeof(Text))]
    public class TimerField : HText {
        public void SetTime(TimeSpan time) {
            string text = String.Format("{0:00}:{1:00}:{2:00}", (int)time.TotalHours, time.Minutes, time.Seconds);
            SetText(text);
        }
    }
}
