/*
 * Builds the customization window's list from the economy config. For each category it
 * instantiates a category view under the list transform and constructs it with that category's
 * data, in config order.
 */
using CalsaLio.Config;
using CalsaLio.Windows.Factory;

namespace CalsaLio.Economy.Customization
{
    /// <summary>
    /// Fills the window with a category view per EconomyConfig category, separated by lines.
    /// </summary>
    public class CustomizationWindowConstructor : IWindowConstructor<CustomizationWindow>
    {
        [Inject] private IConfigService config;

        public void Construct(CustomizationWindow window)
        {
            var categories = config.GetConfig<EconomyConfig>().itemCategories;
            for (var i = 0; i < categories.Count; ++i)
            {
                // Lines go before every category but the first, so n categories get n-1
                // separators; three categories produce view, line, view, line, view.
                if (i > 0)
                {
                    UnityEngine.Object.Instantiate(window.breakingLinePrefab, window.listTransform);
                }

                UnityEngine.Object.Instantiate(window.itemsCategoryPrefab, window.listTransform).Construct(categories[i]);
            }
        }
    }
}
