/*
 * Records restorable product ids in one PlayerPrefs key as a newline-joined list through
 * StringArrayPP. SavePurchase skips ids already stored. AreAllRestorablesApplied tests every
 * restorable product in ProductsConfig against the stored list.
 */
using System.Linq;
using CalsaLio.Config;
using CalsaLio.Purchases.API;
using CalsaLio.Purchases.Implementation.Configs;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;

namespace CalsaLio.Purchases.Implementation.Models
{
    /// <summary>
    /// Remembers the restorable products bought or restored, by product id.
    /// </summary>
    [UsedImplicitly]
    public class RestorablePurchasesStateModel : IRestorablePurchasesStateModel
    {
        [Inject] private IConfigService config;

        private readonly StringArrayPP savedProducts = new StringArrayPP("CalsaLio.Purchases.Restorables", '\n');

        public void SavePurchase(ProductInfo productInfo)
        {
            if (!IsSaved(productInfo))
            {
                savedProducts.Add(productInfo.ProductId);
            }
        }

        public bool AreAllRestorablesApplied()
        {
            // All over an empty sequence is true, so a config with no restorable products counts
            // as fully applied.
            return config.GetConfig<ProductsConfig>().products.Where(p => p.IsRestorable()).All(IsSaved);
        }

        private bool IsSaved(ProductInfo productInfo)
        {
            var saved = savedProducts.Value;
            // A null list means the key was never written, so nothing counts as saved.
            return saved != null && saved.Contains(productInfo.ProductId);
        }
    }
}
