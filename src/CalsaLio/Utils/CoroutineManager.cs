/*
 * Static wrappers that start and stop coroutines on the shared singleton instance, so code without
 * its own MonoBehaviour can use coroutines; each casts to MonoBehaviour to reach the method it
 * hides.
 */
using System.Collections;
using UnityEngine;

namespace CalsaLio.Utils
{
    public class CoroutineManager : HSingleton<CoroutineManager>
    {

        public new static Coroutine StartCoroutine(IEnumerator routine)
        {
            return ((MonoBehaviour)Instance).StartCoroutine(routine);
        }
    
        public new static void StopCoroutine(Coroutine routine)
        {
            ((MonoBehaviour)Instance).StopCoroutine(routine);
        }
    
        public new static void StopAllCoroutines()
        {
            ((MonoBehaviour)Instance).StopAllCoroutines();
        }
    
        private void OnDestroy()
        {
            StopAllCoroutines();
        }
    }	
}
