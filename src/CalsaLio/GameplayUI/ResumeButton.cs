/*
 * Button type that ResumeButtonMediator drives; it adds nothing to HButton.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI
{
    public class ResumeButton : HButton
    {
    }
}
