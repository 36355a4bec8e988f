/*
 * States of a purchasable product, from available to purchased or not enabled.
 */
namespace CalsaLio.Purchases.API {
    public enum PurchaseState {
        AvailableToPurchase,
        NotAvailableToPurchase,
        NotEnabled,
        Purchased
    }
}
