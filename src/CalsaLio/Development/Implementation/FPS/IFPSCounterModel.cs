/*
 * Exposes the current frames-per-second reading as a float.
 */
namespace CalsaLio.Development.Implementation.FPS {
    public interface IFPSCounterModel {
        float FPS { get; }
    }
}
