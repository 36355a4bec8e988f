namespace CalsaLio.GameplayUI.CrossPromo.API
{
    /// <summary>
    /// The promoted game an ICrossPromo source delivers.
    /// </summary>
    public class CrossPromoGame
    {
    }
}
