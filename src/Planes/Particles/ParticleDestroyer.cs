/*
 * Returns a particle effect to the ObjectPool once it and its child systems have finished, polling
 * every half second from each enable. Deactivation by the pool stops the coroutine, and the next
 * spawn restarts it.
 */
using System.Collections;
using UnityEngine;
using Planes.Utilities;
using Planes.ObjectPool;

namespace Planes.Particles
{
    [RequireComponent(typeof(ParticleSystem))]
    public class ParticleDestroyer : MonoBehaviour
    {
        private void OnEnable()
        {
            StartCoroutine("CheckIfAlive");
        }

        private IEnumerator CheckIfAlive()
        {
            while (true)
            {
                yield return new WaitForSeconds(0.5f);
                if (!GetComponent<ParticleSystem>().IsAlive(true))
                {
                    PlanesSingleton<ObjectPool.ObjectPool>.Instance.Despawn(gameObject);
                    break;
                }
            }
        }
    }
}
