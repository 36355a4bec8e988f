/*
 * Flips the top bar's visibility each time the toggle signal is dispatched, listening only between
 * registration and removal.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.TopBar
{
    public class TopBarMediator : HMediator<TopBarView>
    {
        [Inject]
        private ToggleTopBarVisibilitySignal toggleTopBarVisibilitySignal;
        
        public override void OnRegister()
        {
            base.OnRegister();
            
            toggleTopBarVisibilitySignal.AddListener(ToggleViewVisibility);
        }

        /// <summary>
        /// Nothing is stored here; the view's own active flag decides the next state, so two
        /// dispatches bring it back to where it was.
        /// </summary>
        private void ToggleViewVisibility()
        {
            View.ToggleActive();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            
            toggleTopBarVisibilitySignal.RemoveListener(ToggleViewVisibility);
        }
    }
}
