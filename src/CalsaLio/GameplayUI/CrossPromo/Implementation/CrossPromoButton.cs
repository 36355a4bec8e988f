using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.GameplayUI.CrossPromo.Implementation
{
    /// <summary>
    /// Button that promotes another game, named for analytics.
    /// </summary>
    public class CrossPromoButton : HButton
    {
        [SerializeField]
        private string promotedGameName;

        public string PromotedGameName => promotedGameName;
    }
}
