/*
 * Signal carrying collected bonus data, bound to open the bonus window.
 */
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;
using CalsaLio.Strange;

namespace CalsaLio.LetterCollection.API.Signals
{
    public class OnLettersBonusCollectedSignal : HSignal<IBonusData>
    {
    }
}
