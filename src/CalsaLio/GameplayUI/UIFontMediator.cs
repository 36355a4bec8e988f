/*
 * Applies the config's default font to the view once, at registration.
 */
using CalsaLio.Config;
using CalsaLio.GameplayUI.Config;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.GameplayUI
{
    public class UIFontMediator : HMediator<UIFont>
    {
        [Inject]
        private IConfigService configService;
        
        public override void OnRegister()
        {
            GameplayUIViewConfig config = configService.GetConfig<GameplayUIViewConfig>();
            
            Font font = config.defaultFont;

            // When no default font is set, the Text keeps the font it already has.
            if (font != null)
            {
                View.SetFont(font);
            }
        }
    }
}
