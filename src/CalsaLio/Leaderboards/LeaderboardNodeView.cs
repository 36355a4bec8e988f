/*
 * Displays one leaderboard row. The place comes from the row's position among its siblings, while
 * nickname, avatar, score and the current-player marker come from Refresh.
 */
using CalsaLio.Utils;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Leaderboards
{
    public class LeaderboardNodeView : View
    {
        [SerializeField]
        private GameObject trophy;
        [SerializeField]
        private GameObject currentPlayerSign;
        
        [SerializeField]
        private Image avatarImage;
        
        [SerializeField]
        private Text placeField;
        [SerializeField]
        private Text nicknameField;
        [SerializeField]
        private Text scoreField;

        /// <summary>
        /// Zero-based sibling position, used by the mediator to pick the entry; Place adds one, so
        /// the first child shows place 1.
        /// </summary>
        public int Index => transform.GetSiblingIndex();
        private int Place => Index + 1;

        protected override void Awake()
        {
            base.Awake();
            
            // Place is set once here, so it reflects the sibling index at creation; rows appended
            // by the list view get consecutive places.
            SetPlace(Place);
        }

        public void Refresh(LeaderboardNodeData data, Sprite avatarSprite)
        {
            SetNickname(data.Nickname);
            SetAvatar(avatarSprite);
            SetScore(data.Score);
            SetMyNode(data.IsMyNode);
        }

        private void SetPlace(int place)
        {
            // Only the row in first place shows the trophy.
            trophy.SetActive(place == 1);
            
            placeField.text = place.AddOrdinal();
        }

        private void SetNickname(string nickname)
        {
            nicknameField.text = nickname;
        }

        private void SetAvatar(Sprite sprite)
        {
            avatarImage.sprite = sprite;
        }

        private void SetScore(long score)
        {
            // Format "0" prints the whole number without group separators, for example 12345 as
            // 12345.
            scoreField.text = score.ToString("0");
        }
        
        private void SetMyNode(bool isMyNode)
        {
            currentPlayerSign.SetActive(isMyNode);
        }
    }
}
