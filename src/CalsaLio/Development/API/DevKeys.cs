/*
 * Keys for developer tool values; only the soft currency value is defined.
 */
namespace CalsaLio.Development.API {
    public enum DevKeys {
        SoftCurrencyValue
    }
}
