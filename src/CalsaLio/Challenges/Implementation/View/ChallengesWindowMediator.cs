/*
 * Keeps the challenges window's done-count current and closes the window when a challenge starts.
 * The counter is read from the model each time the window's show event fires, so reopening the
 * window shows fresh totals. A start signal for any challenge asks the window model to hide this
 * view. Handlers are removed before the base class unregisters.
 */
using CalsaLio.Challenges.API.Models;
using CalsaLio.Challenges.API.Signals;
using CalsaLio.Strange;
using CalsaLio.Windows;

namespace CalsaLio.Challenges.Implementation.View
{
    public class ChallengesWindowMediator : HMediator<ChallengesWindow>
    {
        [Inject] private IWindowModel windowModel;
        [Inject] private IChallengesModel challengesModel;
        [Inject] private ChallengeStartSignal challengeStartSignal;

        public override void OnRegister()
        {
            base.OnRegister();
            View.OnWindowShow += OnWindowShowHandler;
            challengeStartSignal.AddListener(OnChallengeStart);
        }

        public override void OnRemove()
        {
            View.OnWindowShow -= OnWindowShowHandler;
            challengeStartSignal.RemoveListener(OnChallengeStart);
            base.OnRemove();
        }

        private void OnWindowShowHandler()
        {
            UpdateCounter();
        }

        private void OnChallengeStart(string challengeId)
        {
            // The id is ignored: starting any challenge closes the list.
            Hide();
        }

        private void UpdateCounter()
        {
            View.UpdateCounter(challengesModel.CompletedChallengesCount, challengesModel.AllChallengesCount);
        }

        private void Hide()
        {
            windowModel.Hide(View);
        }
    }
}
