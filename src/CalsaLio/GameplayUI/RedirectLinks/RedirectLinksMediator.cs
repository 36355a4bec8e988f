/*
 * Shows the redirect links panel when a game ends and hides it on restart. When registered, it
 * builds one button for each available configured link.
 */
using CalsaLio.Config;
using CalsaLio.Core.Signals;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.RedirectLinks
{
    public class RedirectLinksMediator : HMediator<RedirectLinksView>
    {
        [Inject]
        private GameRestartSignal gameRestart;
        [Inject]
        private GameEndSignal gameEnd;
        [Inject]
        private IConfigService configService;
        
        public override void OnRegister()
        {
            gameEnd.AddListener(View.Show);
            gameRestart.AddListener(View.Hide);
            
            // Buttons are created once per registration; Show and Hide later only toggle them.
            PrepareButtons();
            
            // Starts hidden, so the panel first appears at the first game end.
            View.Hide();
        }

        private void PrepareButtons()
        {
            var config = configService.GetConfig<RedirectLinksConfig>();
            
            foreach (var data in config.Links)
            {
                if (data.IsAvailable)
                {
                    View.AddButton(data);
                }
            }
        }

        public override void OnRemove()
        {
            gameEnd.RemoveListener(View.Show);
            gameRestart.RemoveListener(View.Hide);
        }
    }
}
