using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Context
{
    /// <summary>
    /// Scene component that creates and starts GameplayUIContext for the GameplayUI scene.
    /// </summary>
    public class GameplayUIContextView : HContextView<GameplayUIContext>
    {
    }
}
