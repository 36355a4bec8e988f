/*
 * Serializable totals of soft currency added and spent.
 */
namespace CalsaLio.Statistics.Structs {
    [System.Serializable]
    public struct SoftCurrencyBalance {
        public int added;
        public int spent;
    }
}
