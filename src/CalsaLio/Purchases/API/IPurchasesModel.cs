/*
 * Purchase front end. Each operation takes either a known ProductIdType or a raw product id
 * string. Prices come back localized, optionally in ISO format, and RestorePurchases requests a
 * restore.
 */
namespace CalsaLio.Purchases.API {
    public interface IPurchasesModel {
        void Init();
        void BuyProduct(ProductIdType productIdType);
        void BuyProduct(string productId);
        bool IsProductAvailable(ProductIdType productIdType);
        bool IsProductAvailable(string productId);
        string GetLocalizedPrice(ProductIdType productIdType, bool isoFormat);
        string GetLocalizedPrice(string productId, bool isoFormat);

        void RestorePurchases();
    }
}
