/*
 * Switches the particles' start colour to the serialized gray gradient when the autopilot raises
 * OnFlyingToStrip. It switches back to the colour set on the prefab on OnFlyingOffStrip or on
 * Refresh.
 */
using Planes.ObjectPool;
using UnityEngine;

namespace Planes.Game.Aircrafts
{
    /// <summary>
    /// Скрипт для сброса цвета партиклов по состоянию полета
    /// </summary>
    public class ParticlesColorChanger : MonoBehaviour, IPoolObject
    {
        [SerializeField]
        private ParticleSystem.MinMaxGradient grayColor;

        private ParticleSystem.MinMaxGradient defaultColor;

        /// <summary>
        /// MainModule is a struct that forwards to the particle system, so assigning startColor on
        /// this stored copy still changes the system.
        /// </summary>
        private ParticleSystem.MainModule particles;
        
        private void Awake()
        {
            particles = GetComponent<ParticleSystem>().main;
            defaultColor = particles.startColor;
            var _aircraft = GetComponentInParent<Aircraft>();

            var _autoPilot = _aircraft.AutoPilot;
            _autoPilot.OnFlyingToStrip += SetDirectSkin;
            _autoPilot.OnFlyingOffStrip += SetIndirectSkin;
        }

        private void SetDirectSkin()
        {
            particles.startColor = grayColor;
        }

        private void SetIndirectSkin()
        {
            particles.startColor = defaultColor;
        }

        public void Refresh()
        {
            SetIndirectSkin();
        }
    }
}
