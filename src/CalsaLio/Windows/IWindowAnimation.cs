/*
 * Window show and hide animation calls, each returning a float to the caller.
 */
namespace CalsaLio.Windows {
    public interface IWindowAnimation {
        float Show();
        float Hide();
    }
}
