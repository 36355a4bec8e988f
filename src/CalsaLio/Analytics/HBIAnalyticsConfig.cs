namespace CalsaLio.Analytics
{
    /// <summary>
    /// Settings of the in-house HBI analytics backend: the key its events are sent under.
    /// </summary>
    [System.Serializable]
    public class HBIAnalyticsConfig
    {
        public string appKey = string.Empty;
    }
}
