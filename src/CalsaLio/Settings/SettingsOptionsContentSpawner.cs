/*
 * Builds the settings content on Start: three ToggleOption rows for sound, music and ad
 * personalisation, with a separator between each pair. Each copy is parented to this transform, so
 * the call order is the sibling order on screen. Each Init call attaches the matching toggle
 * component and sets the row's icon and label.
 */
using UnityEngine;

namespace CalsaLio.Settings
{
    /// <summary>
    /// Instantiates <see cref="ToggleOption"/>'s and separators on content
    /// </summary>
    public class SettingsOptionsContentSpawner : MonoBehaviour
    {
        [SerializeField]
        private ToggleOption toggleOptionPrefab;
        
        [SerializeField]
        private SettingOptionBase separator;

        [SerializeField]
        private Sprite soundSprite;
        
        [SerializeField]
        private Sprite musicSprite;
        
        [SerializeField]
        private Sprite adsConsentSprite;

        private void Start()
        {
            Instantiate(toggleOptionPrefab, transform).Init<SfxToggle>(soundSprite,"SOUND");
            Instantiate(separator, transform);
            
            Instantiate(toggleOptionPrefab, transform).Init<MusicToggle>(musicSprite,"MUSIC");
            Instantiate(separator, transform);
            
            Instantiate(toggleOptionPrefab, transform).Init<AdsConsentToggle>(adsConsentSprite, "Personalize Ads");
        }
    }
}
