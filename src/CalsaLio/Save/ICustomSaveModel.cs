/*
 * Stores and loads objects by type; GetCustom requires a type with a parameterless constructor.
 */
namespace CalsaLio.Save {
    public interface ICustomSaveModel {
        T GetCustom<T>() where T : new();
        void SetCustom<T>(T obj);
    }
}
