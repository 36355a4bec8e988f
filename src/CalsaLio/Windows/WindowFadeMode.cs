namespace CalsaLio.Windows {
    /// <summary>
    /// How dark the backdrop is under a window: none, half (Fade) or opaque (Full).
    /// </summary>
    public enum WindowFadeMode {
        None,
        Fade,
        Full
    }
}
