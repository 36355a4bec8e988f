using CalsaLio.Core.Signals;
using CalsaLio.GameplayUI.Rater.API;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Rater.Implementation
{
    /// <summary>
    /// Lets the bottom menu show the rater button once enough games were played and until the
    /// player rates; a click rates and opens the store page.
    /// </summary>
    public class RaterButtonMediator : HButtonMediator<RaterButton>
    {
        [Inject] private IRaterModel raterModel { get; set; }
        [Inject] private GameEndSignal gameEnd { get; set; }

        public override void OnRegister()
        {
            base.OnRegister();
            gameEnd.AddListener(Refresh);
            Refresh();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            gameEnd.RemoveListener(Refresh);
        }

        private void Refresh()
        {
            View.IsButtonActive = raterModel.CanShowRaterButton() && !raterModel.IsRated;
        }

        protected override void OnClick()
        {
            raterModel.IsRated = true;
            raterModel.OpenRatingPage();
            Refresh();
        }
    }
}
