/*
 * Window view for the challenge list. It exposes the item prefab and the scroll parent that the
 * constructor fills. It writes the done-count as completed/total, so 3 of 10 shows "3/10".
 */
using TMPro;
using UnityEngine;
using CalsaLio.Utils;
using CalsaLio.Windows;

namespace CalsaLio.Challenges.Implementation.View
{
    public class ChallengesWindow : Window
    {
        [SerializeField] private TMP_Text counter;
        
        public ChallengeItemButton itemButtonPrefab;
        public Transform scrollContentTransform;
        
        public void UpdateCounter(int completedChallenges, int allChallenges)
        {
            counter.text = $"{completedChallenges}/{allChallenges}";
        }
    }
}
