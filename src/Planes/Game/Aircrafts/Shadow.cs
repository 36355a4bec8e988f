using UnityEngine;

namespace Planes.Game.Aircrafts
{
    /// <summary>
    /// Скрипт для теней
    /// </summary>
    [ExecuteInEditMode]
    public class Shadow : MonoBehaviour
    {
        [SerializeField]
        private Vector3 offset;

        [SerializeField]
        private Transform target;

        [SerializeField]
        private float zeroOffsetScale = 0.5f;

        private void LateUpdate()
        {
            // Placed in LateUpdate so the shadow follows the target after it has moved this frame;
            // ExecuteInEditMode keeps it placed in the editor too.
            transform.position = target.position + GetOffsetByScale();
        }

        private Vector3 GetOffsetByScale()
        {
            // Mathf.Lerp clamps the scale to 0..1; with the default 0.5 this maps scale 0 to -1.5
            // and scale 1 to 1, crossing 0 at scale 0.6.
            var _intensity = Mathf.Lerp(1 * (-1 - zeroOffsetScale), 1, target.localScale.x);
            // Vector3.Lerp clamps to 0..1, so the offset is zero at scale 0.6 or less and reaches
            // the full offset at scale 1.
            return Vector3.Lerp(Vector3.zero, offset, _intensity);
        }
        
        private void OnValidate()
        {
            if (target == null)
            {
                Debug.LogError("Target null");
            }
        }
    }
}
