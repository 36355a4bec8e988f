/*
 * Three signal types, each carrying a CustomizationID: one for a customization being unlocked, one
 * for it being activated, and one for an unlock failing.
 */
using CalsaLio.API;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Customization
{
    public class OnCustomizationUnlockedSignal : HSignal<CustomizationID>
    {
    }

    public class OnCustomizationActivatedSignal : HSignal<CustomizationID>
    {
    }

    public class OnCustomizationUnlockFailedSignal : HSignal<CustomizationID>
    {
    }
}
