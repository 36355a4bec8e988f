/*
 * Inverts its own game object's active flag on each call to ToggleActive.
 */
namespace CalsaLio.GameplayUI.TopBar
{
    public class TopBarView : strange.extensions.mediation.impl.View
    {
        public void ToggleActive()
        {
            gameObject.SetActive(!gameObject.activeSelf);
        }
    }
}
