/*
 * Pairs TopBarView with TopBarMediator so the top bar reacts to the toggle signal.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.TopBar
{
    public class BindTopBarCommand : HBindCommand
    {
        public override void Execute()
        {
            mediationBinder.BindView<TopBarView>().ToMediator<TopBarMediator>();
        }
    }
}
