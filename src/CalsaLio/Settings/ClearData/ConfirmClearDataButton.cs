using CalsaLio.Strange;

namespace CalsaLio.Settings.ClearData
{
    /// <summary>
    /// Button to confirm ClearData
    /// </summary>
    public class ConfirmClearDataButton : HButton
    {
    }
}
