/*
 * Spins the object about its local z axis by a negative angle each frame, at speed degrees per
 * second of unscaled time; with randomize set, speed is picked once at Start between min and max.
 */
using UnityEngine;

namespace CalsaLio.Utils.Effects
{
    public class Rotation : MonoBehaviour
    {
        [SerializeField, Header("Randomize speed")] 
        private bool randomize;

        [SerializeField] 
        private float min;

        [SerializeField] 
        private float speed  = 400f;

        [SerializeField] 
        private float max  = 400f;

        private void Start()
        {
            if (randomize)
            {
                speed = Random.Range(min, max);
            }
        }
        
        private void Update()
        {
            GetComponent<Transform>().Rotate(Vector3.forward, -Time.unscaledDeltaTime * speed);
        }
    }
}
