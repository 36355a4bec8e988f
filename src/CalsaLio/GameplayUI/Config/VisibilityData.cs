/*
 * Holds one visibility flag for each UI state: start, gameplay, pause, continue and result. The
 * fields are private and serialized, so only the inspector or the factory methods set them; a
 * plain new instance has every flag false.
 */
using System;
using UnityEngine;

namespace CalsaLio.GameplayUI.Config
{
    [Serializable]
    public class VisibilityData
    {
        [SerializeField] private bool isVisibleStart;
        [SerializeField] private bool isVisibleGameplay;
        [SerializeField] private bool isVisiblePause;
        [SerializeField] private bool isVisibleContinue;
        [SerializeField] private bool isVisibleResult;

        public static VisibilityData CreateDefaultForScore()
        {
            return new VisibilityData
            {
                isVisibleStart = true,
                isVisibleGameplay = true,
                isVisibleContinue = true,
                isVisiblePause = true,
                isVisibleResult = true
            };
        }
        
        /// <summary>
        /// Same as the score default except hidden during gameplay, so the best score shows only
        /// outside active play.
        /// </summary>
        public static VisibilityData CreateDefaultForBestScore()
        {
            return new VisibilityData
            {
                isVisibleStart = true,
                isVisibleGameplay = false,
                isVisibleContinue = true,
                isVisiblePause = true,
                isVisibleResult = true
            };
        }

        public bool IsVisibleStart => isVisibleStart;

        public bool IsVisibleGameplay => isVisibleGameplay;

        public bool IsVisiblePause => isVisiblePause;
        
        public bool IsVisibleContinue => isVisibleContinue;

        public bool IsVisibleResult => isVisibleResult;
    }
}
