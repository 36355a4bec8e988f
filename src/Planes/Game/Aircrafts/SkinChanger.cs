/*
 * Swaps the aircraft sprite to directPathSkin when the autopilot raises OnFlyingToStrip and to
 * indirectPathSkin on OnFlyingOffStrip. Refresh resets it to indirectPathSkin, so each flight
 * starts with that sprite whatever the last flight ended with.
 */
using Planes.ObjectPool;
using UnityEngine;

namespace Planes.Game.Aircrafts
{
    /// <summary>
    /// Скрипт изменения скинов самолета по пути приземления
    /// </summary>
    public class SkinChanger : MonoBehaviour, IPoolObject
    {
        [SerializeField]
        private Sprite directPathSkin;
        
        [SerializeField]
        private Sprite indirectPathSkin;
        
        private SpriteRenderer spriteRenderer;
        
        private void Awake()
        {
            spriteRenderer = GetComponent<SpriteRenderer>();
            var _aircraft = GetComponentInParent<Aircraft>();

            var _autoPilot = _aircraft.AutoPilot;
            // Both handlers are attached once, in Awake, and stay attached for the component's
            // lifetime.
            _autoPilot.OnFlyingToStrip += SetDirectSkin;
            _autoPilot.OnFlyingOffStrip += SetIndirectSkin;
        }

        private void SetDirectSkin()
        {
            spriteRenderer.sprite = directPathSkin;
        }

        private void SetIndirectSkin()
        {
            spriteRenderer.sprite = indirectPathSkin;
        }

        public void Refresh()
        {
            SetIndirectSkin();
        }
    }
}
