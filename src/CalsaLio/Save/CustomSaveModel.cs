/*
 * Saves and loads one object per type as JSON in player prefs, under a key built from the type's
 * short name. Loading returns a fresh new T when no key exists yet, and saving overwrites any
 * earlier value.
 */
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Save
{
    [UsedImplicitly]
    public class CustomSaveModel : ICustomSaveModel
    {
        private const string PATH_PATTERN = "CalsaLio.CustomSave.{0}";

        public T GetCustom<T>() where T : new()
        {
            string path = GetSavePath<T>();
            if (HPlayerPrefs.HasKey(path))
            {
                string json = HPlayerPrefs.GetString(path, string.Empty);

                return JsonUtility.FromJson<T>(json);
            }

            return new T();
        }

        public void SetCustom<T>(T obj)
        {
            string json = JsonUtility.ToJson(obj);
            string path = GetSavePath<T>();
            HPlayerPrefs.SetString(path, json);
        }

        private string GetSavePath<T>()
        {
            // Only the type's Name is used, so a type named Foo is stored under
            // CalsaLio.CustomSave.Foo whatever its namespace.
            return string.Format(PATH_PATTERN, typeof(T).Name);
        }
    }
}
