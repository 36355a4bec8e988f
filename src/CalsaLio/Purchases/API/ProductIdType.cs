/*
 * Known product ids: Custom is the zero default, and RemoveAds is the only named product.
 */
namespace CalsaLio.Purchases.API {
    public enum ProductIdType {
        Custom,
        RemoveAds
    }
}
