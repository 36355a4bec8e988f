/*
 * Stops the aircraft's particle system when the parent Aircraft raises OnLand and restarts it on
 * Refresh, so a reused aircraft emits again.
 */
using Planes.ObjectPool;
using UnityEngine;

namespace Planes.Game.Aircrafts
{
    /// <summary>
    /// Скрипт для убийства частиц при завершении полета
    /// </summary>
    [RequireComponent(typeof(ParticleSystem))]
    public class OnLandParticlesKill : MonoBehaviour, IPoolObject
    {
        private ParticleSystem particles;
        
        private void Awake()
        {
            particles = GetComponent<ParticleSystem>();
            var _aircraft = GetComponentInParent<Aircraft>();
            _aircraft.OnLand += StopParticles;
        }

        private void StopParticles()
        {
            // Stop with no arguments only halts emission and lets particles already emitted
            // finish, rather than clearing them.
            particles.Stop();
        }

        public void Refresh()
        {
            particles.Play();
        }
    }
}
