/*
 * Reacts to OnProductProceedSignal. When the product's idType is RemoveAds, it switches ads off
 * through IAdsEnabledModel; every other product is ignored.
 */
using CalsaLio.Ads.API.Models;
using CalsaLio.Purchases.API;
using CalsaLio.Purchases.Implementation;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Purchases.Commands
{
    public class OnRemoveAdsPurchasedCommand : HCommand
    {
        [Inject] private ProductInfo productInfo;
        [Inject] private IAdsEnabledModel adsModel;

        public override void Execute()
        {
            if (productInfo.idType == ProductIdType.RemoveAds)
            {
                adsModel.EnableAds(false);
                Debug.Log("[OnRemoveAdsPurchasedCommand] RemoveAds Purchased");
            }
        }
    }
}
