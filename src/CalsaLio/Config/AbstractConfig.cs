using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.Config
{
    /// <summary>
    /// Base of every config asset in Resources. ConfigID is the key of its remote values; only
    /// configs marked remote take them.
    /// </summary>
    public abstract class AbstractConfig : ScriptableObject
    {
        [SerializeField, ConfigID]
        private string configID;

        [SerializeField]
        private bool isRemote;

        public UnityAction<AbstractConfig> OnChanged;

        public string ConfigID => configID;

        public bool IsRemote => isRemote;

        /// <summary>
        /// Overwrites the serialized fields named in the JSON, then tells the listeners; a malformed
        /// JSON throws an ArgumentException and changes nothing.
        /// </summary>
        public void ApplyJson(string json)
        {
            JsonUtility.FromJsonOverwrite(json, this);
            OnChanged?.Invoke(this);
        }

        public virtual void ValidateConfig()
        {
        }

        public void ResetOnChanged()
        {
            OnChanged = null;
        }
    }
}
