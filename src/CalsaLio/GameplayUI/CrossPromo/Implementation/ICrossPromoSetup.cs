/*
 * Applies a cross-promotion config to the promo implementation.
 */
using CalsaLio.GameplayUI.CrossPromo.API;

namespace CalsaLio.GameplayUI.CrossPromo.Implementation {
    public interface ICrossPromoSetup {
        void Setup(CrossPromoConfig config);
    }
}
