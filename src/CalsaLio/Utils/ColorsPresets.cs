/*
 * Named opaque colors, each with alpha 1; every read builds a new Color value from fixed RGB
 * components.
 */
using UnityEngine;

namespace CalsaLio.Utils
{
    public static class ColorsPresets
    {
        public static Color DorraniaRed => new Color(0.945f, 0f, 0.059f, 1f);
        
        public static Color LightRed => new Color(0.921f, 0.4f, 0.317f, 1f);

        public static Color LightGreen => new Color(0.19f, 0.86f, 0.06f, 1f);
        
        public static Color DarkGreen => new Color(0.15f, 0.69f, 0.05f, 1f);
        
        public static Color Disabled => new Color(0.69f, 0.69f, 0.69f, 1f);
    }
}
