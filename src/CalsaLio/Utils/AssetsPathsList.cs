/*
 * Asset, creatable from the editor's Create menu, holding an inspector-edited list of strings;
 * Paths returns that same list instance.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CalsaLio.Utils
{
    [CreateAssetMenu(fileName = "AssetsPathsList.asset", menuName = "CalsaLio/Utils/AssetsPathsList")]
    public class AssetsPathsList : ScriptableObject
    {
        [SerializeField] 
        private List<string> paths;
        
        public List<string> Paths => paths;
    }
}
