/*
 * Loading overlay contract: three TryShow overloads combine a full fade flag and a custom hide
 * duration, and TryHide removes the overlay.
 */
namespace CalsaLio.AsyncLoader {
    public interface IAsyncLoaderModel {
        void TryShow(bool fullFade, float customHideDuration);
        void TryShow(bool fullFade = false);
        void TryShow(float customHideDuration);
        void TryHide();
    }
}
