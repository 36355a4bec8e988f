/*
 * Config asset listing every redirect link; RedirectLinksMediator reads it once to build buttons,
 * skipping links unavailable on this platform.
 */
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.GameplayUI.RedirectLinks
{
    [CreateAssetMenu(fileName = "RedirectLinksConfig", menuName = "CalsaLio/Redirect/RedirectLinksConfig")]
    public class RedirectLinksConfig : AbstractConfig
    {
        [SerializeField]
        private RedirectLinkData[] links;

        public RedirectLinkData[] Links => links;
    }
}
