/*
 * Holds the tuning numbers for store rating prompts as a config asset. For the rater button it
 * holds a games-played threshold. For the rating window it holds a first-show threshold, a gap
 * between shows and a minimum score share. RaterModel reads the button part through the config
 * service.
 */
using System;
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.GameplayUI.Rater.Implementation
{
    [CreateAssetMenu(fileName = "RaterConfig.asset", menuName = "CalsaLio/Redirect/RaterConfig")]
    public class RaterConfig : AbstractConfig
    {
        [SerializeField]
        private Button button;
        [SerializeField]
        private Window window;

        public Window WindowConfig => window;
        public Button ButtonConfig => button;

        [Serializable]
        public class Button
        {
            [SerializeField]
            private int gamesBeforeFirstShow = 1;
            
            public int GamesBeforeFirstShow => gamesBeforeFirstShow;
        }
        
        
        [Serializable]
        public class Window
        {
            [SerializeField]
            private int gamesBeforeFirstShow = 3;
            [SerializeField]
            private int gamesBetweenNextShow = 10;
            [SerializeField]
            private float minOwnScorePercentReachedForNextShow = 75;
            
            public int BeforeFirstShow => gamesBeforeFirstShow;
            public int GamesBetweenNextShow => gamesBetweenNextShow;
            /// <summary>
            /// Converts the percent set in the inspector to a fraction, so the default 75 becomes
            /// 0.75.
            /// </summary>
            public float MinScorePortionForNextShow => minOwnScorePercentReachedForNextShow / 100;
        }
    }
}
