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
            var _info = GetComponentInParent<Aircraft>();
            // Each landing lowers the sortingOrder by one, so landed planes draw under flying
            // ones.
            _info.OnLand += MoveOrderDown;
        }

        private void MoveOrderDown()
        {
            var _sprite = spriteRenderer;
            // Relative decrement: if OnLand fired twice without Refresh it would drop by two.
            _sprite.sortingOrder = _sprite.sortingOrder - 1;
        }

        public void Refresh()
        {
            spriteRenderer.sortingOrder = defaultOrder;
        }
        
        private void OnValidate()
        {
            // The default order is captured from the renderer in the editor, so change the
            // renderer's order rather than this field.
            defaultOrder = GetComponent<SpriteRenderer>().sortingOrder;
        }

    }
}
