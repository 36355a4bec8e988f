/*
 * Asset config for the letter quest's visuals. It holds the currency icon, UI letter and dot
 * templates, the in-game letter prefab, the button colour and the letter colour set.
 */
using CalsaLio.Config;
using CalsaLio.LetterCollection.API;
using CalsaLio.LetterCollection.Implementation.Game;
using CalsaLio.LetterCollection.Implementation.View;
using UnityEngine;

namespace CalsaLio.LetterCollection.Implementation.Config
{
    [CreateAssetMenu(
        fileName = "LetterQuestAssetsConfig",
        menuName = "CalsaLio/LetterQuest/LetterQuestAssetsConfig")]
    public class LetterQuestAssetsConfig : AbstractConfig
    {
        [SerializeField]
        private Sprite currencyIcon;
        [SerializeField]
        private UILetter uiLetter;
        [SerializeField]
        private GameObject uiDotTemplate;
        
        /// <summary>
        /// Typed as the abstract base, so any subclass prefab, such as the 2D letter, can be
        /// assigned.
        /// </summary>
        [SerializeField]
        private LetterGameBaseAsset letterGameAsset;

        [Header("Visualisation")]
        [SerializeField]
        private Color buttonColor;
        [SerializeField]
        private LetterVisualisation letterVisualisation;

        public Sprite CurrencyIcon => currencyIcon;
        public UILetter UiLetter => uiLetter;
        public GameObject UiDot => uiDotTemplate;
        
        public LetterGameBaseAsset LetterGameAsset => letterGameAsset;
        
        public Color ButtonColor => buttonColor;
        public LetterVisualisation LetterVisualisation => letterVisualisation;
    }
}
