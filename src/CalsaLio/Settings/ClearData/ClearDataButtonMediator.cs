/*
 * Hides the clear-data button when ClearDataConfig reports the feature unavailable, both at
 * registration and whenever the config raises OnChanged. A click opens a new clear-data window.
 * Nothing here shows the button again if availability later returns.
 */
using CalsaLio.Config;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.Settings.ClearData
{
    public class ClearDataButtonMediator : HButtonMediator<ClearDataButton>
    {
        [Inject]
        private WindowFactory windowFactory;

        [Inject]
        private IConfigService configService;

        /// <summary>
        /// Asks the config service on every read, so OnRegister can call GetConfig up to three
        /// times.
        /// </summary>
        private ClearDataConfig Config
        {
            get
            {
                return configService.GetConfig<ClearDataConfig>();
            }
        }

        public override void OnRegister()
        {
            base.OnRegister();

            // A missing config skips both the subscription and the hide, so the button stays
            // visible.
            if (Config != null)
            {
                Config.OnChanged += OnConfigChanged;
                if (!Config.IsAvailable)
                {
                    View.Hide(false);
                }
            }
        }

        public override void OnRemove()
        {
            if (Config != null)
            {
                Config.OnChanged -= OnConfigChanged;
            }
        }

        private void OnConfigChanged(AbstractConfig abstractConfig)
        {
            // The cast assumes the changed config passed in is a ClearDataConfig.
            ClearDataConfig config = (ClearDataConfig) abstractConfig;
            if (!config.IsAvailable)
            {
                View.Hide(false);
            }
        }

        protected override void OnClick()
        {
            WindowFactoryData<ClearDataWindow> window = windowFactory.CreateWindow<ClearDataWindow>();
            window.Show();
        }
    }
}
