using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.GameplayUI.CrossPromo.Implementation
{
    /// <summary>
    /// The cross-promotion settings an ICrossPromoSetup applies.
    /// </summary>
    [CreateAssetMenu(fileName = "CrossPromoConfig.asset", menuName = "CalsaLio/Redirect/CrossPromoConfig")]
    public class CrossPromoConfig : AbstractConfig
    {
    }
}
