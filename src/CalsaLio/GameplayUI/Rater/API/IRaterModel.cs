/*
 * Rating prompt: a rated flag, a check for whether to show the button, and opening the rating
 * page.
 */
namespace CalsaLio.GameplayUI.Rater.API {
    public interface IRaterModel {
        bool IsRated { get; set; }

        bool CanShowRaterButton();
        void OpenRatingPage();
    }
}
