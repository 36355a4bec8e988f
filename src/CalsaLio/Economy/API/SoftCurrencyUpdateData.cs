/*
 * Carries a soft currency amount and a delta as two public ints.
 */
namespace CalsaLio.Economy.API {
    public struct SoftCurrencyUpdateData {
        public int amount, delta;
    }
}
