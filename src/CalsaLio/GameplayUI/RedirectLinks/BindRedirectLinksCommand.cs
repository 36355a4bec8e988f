/*
 * Registers RedirectLinksMediator as the mediator created for each RedirectLinksView, so the links
 * panel is driven by it.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.RedirectLinks
{
    public class BindRedirectLinksCommand : HBindCommand
    {
        public override void Execute()
        {
            mediationBinder.BindView<RedirectLinksView>().ToMediator<RedirectLinksMediator>();
        }
    }
}
