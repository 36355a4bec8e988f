/*
 * At registration, looks up the colour for the view's role in GameplayUIViewConfig and applies it
 * once; it does not subscribe to later config changes.
 */
using CalsaLio.Config;
using CalsaLio.GameplayUI.Config;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.GameplayUI
{
    public class UIColorMediator : HMediator<UIColor>
    {
        [Inject]
        private IConfigService configService;
        
        public override void OnRegister()
        {
            var config = configService.GetConfig<GameplayUIViewConfig>();

            Color color = config.GetColor(View.Type);

            View.SetColor(color);
        }
    }
}
