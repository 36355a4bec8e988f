/*
 * Decides whether the rater button may appear, remembers whether the player has rated, and opens
 * the platform's store page. The button check compares lifetime games played with RaterConfig. The
 * link is built per platform: Android uses the app's bundle identifier and iOS uses the app id
 * from AppIdentificationConfig.
 */
using CalsaLio.GameplayUI.Rater.API;
using CalsaLio.Utils;
using CalsaLio.Utils.PlayerPrefs;
using UnityEngine;
using CalsaLio.Config;
using CalsaLio.Statistics.API;
using JetBrains.Annotations;

namespace CalsaLio.GameplayUI.Rater.Implementation
{
    [UsedImplicitly]
    public class RaterModel : IRaterModel
    {
        private const string ANDROID_LINK_TEMPLATE = "https://play.google.com/store/apps/details?id={0}";
        private const string IOS_LINK_TEMPLATE = "https://itunes.apple.com/us/app/id{0}";

        [Inject]
        private ILifetimeStatistics lifetimeStatistics;
        [Inject]
        private IConfigService configService;

        /// <summary>
        /// The rated flag is kept in player prefs under this key, so it survives restarts.
        /// </summary>
        private readonly BoolPP isRated = new BoolPP("CalsaLio.GameplayUI.Rater.isRated");

        public bool IsRated
        {
            get => isRated;
            set => isRated.Value = value;
        }

        public bool CanShowRaterButton()
        {
            var config = configService.GetConfig<RaterConfig>();
            // With the default threshold of 1, the button is allowed once one game has been
            // played; at 0 games it stays hidden.
            return lifetimeStatistics.GamesPlayed >= config.ButtonConfig.GamesBeforeFirstShow;
        }

        public void OpenRatingPage()
        {
            string link = BuildLink();
            // BuildLink returns an empty string on any platform besides Android and iOS, so there
            // the call only logs an error and opens nothing.
            if (string.IsNullOrEmpty(link))
            {
                Debug.LogErrorFormat("[RaterModel] Link is null or empty! Please check Templates or AppIndentificationConfig");
                return;
            }
            Application.OpenURL(link);
        }

        private string BuildLink()
        {
            if (ApplicationUtil.Platform == RuntimePlatform.Android)
            {
                return string.Format(ANDROID_LINK_TEMPLATE, Application.identifier);
            }

            if (ApplicationUtil.Platform == RuntimePlatform.IPhonePlayer)
            {
                return string.Format(IOS_LINK_TEMPLATE, configService.GetConfig<AppIdentificationConfig>().IOSAppId);
            }
            
            return string.Empty;
        }
    }
}
