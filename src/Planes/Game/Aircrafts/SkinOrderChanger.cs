/*
 * Lowers the aircraft sprite's sorting order by one on each OnLand from the parent Aircraft and
 * restores the stored default on Refresh: order 5 becomes 4 on landing and 5 again on Refresh.
 */
using Planes.ObjectPool;
using UnityEngine;

namespace Planes.Game.Aircrafts
{
    /// <summary>
    /// Скрипт для изменения порядка отрисовки самолета
    /// </summary>
    public class SkinOrderChanger : MonoBehaviour, IPoolObject
    {
        [SerializeField]
        private int defaultOrder;
        
        private SpriteRenderer spriteRenderer;
        
        private void Awake()
        {
            spriteRenderer = GetComponent<SpriteRenderer>();
            var _aircraft = GetComponentInParent<Aircraft>();
            _aircraft.OnLand += MoveOrderDown;
        }

        private void MoveOrderDown()
        {
            spriteRenderer.sortingOrder--;
        }

        public void Refresh()
        {
            spriteRenderer.sortingOrder = defaultOrder;
        }
        
        private void OnValidate()
        {
            // Runs in the editor and copies the renderer's current order into the default.
            defaultOrder = GetComponent<SpriteRenderer>().sortingOrder;
        }

    }
}
