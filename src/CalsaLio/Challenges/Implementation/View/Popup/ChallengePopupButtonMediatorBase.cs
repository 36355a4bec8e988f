/*
 * Shared click handling for popup buttons: it hides the top window, and each subclass calls this
 * base first, before dispatching its own signals.
 */
using CalsaLio.Strange;
using CalsaLio.Windows;

namespace CalsaLio.Challenges.Implementation.View.Popup
{
    public abstract class ChallengePopupButtonMediatorBase<T> : HButtonMediator<T> where T: ChallengePopupButtonBase
    {
        [Inject] protected IWindowModel windowModel;
        protected string ChallengeId => View.ChallengeId;
        
        protected override void OnClick()
        {
            windowModel.HideTopWindow();
        }
    }
}
