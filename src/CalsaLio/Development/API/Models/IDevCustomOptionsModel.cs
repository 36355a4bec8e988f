/*
 * Adds whole objects to the developer tools as option containers, or removes them.
 */
namespace CalsaLio.Development.API.Models {
    public interface IDevCustomOptionsModel {
        void AddOptionsContainer(object container);
        void RemoveOptionsContainer(object container);
    }
}
