/*
 * Plain serializable record of player progress: level index, overall score, tutorial and
 * first-start flags, and the current map pin index, each exposed through a pass-through property.
 */
using UnityEngine;

namespace Planes.Save
{
    [System.Serializable]
    public class PlanesSave
    {
        /// <summary>
        /// Unity's serializer stores these private fields under their own names rather than the
        /// properties, so renaming a field loses its saved value when old data is read.
        /// </summary>
        [SerializeField]
        private int currentLevelIndex;
        public int CurrentLevelIndex
        {
            get
            {
                return currentLevelIndex;
            }
            set
            {
                currentLevelIndex = value;
            }
        }

        [SerializeField]
        private int overallScore;
        public int OverallScore
        {
            get
            {
                return overallScore;
            }
            set
            {
                overallScore = value;
            }
        }

        [SerializeField]
        private bool isTutorialCompleted;
        public bool IsTutorialCompleted
        {
            get
            {
                return isTutorialCompleted;
            }
            set
            {
                isTutorialCompleted = value;
            }
        }

        [SerializeField]
        private int currentMapPinIndex;
        public int CurrentMapPinIndex
        {
            get
            {
                return currentMapPinIndex;
            }
            set
            {
                currentMapPinIndex = value;
            }
        }

        [SerializeField]
        private bool isFirstGameStart = true;
        public bool IsFirstGameStart
        {
            get
            {
                return isFirstGameStart;
            }
            set
            {
                isFirstGameStart = value;
            }
        }
    }
}
