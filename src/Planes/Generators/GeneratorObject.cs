/*
 * Spawn point that, on GeneratorAction, instantiates a randomly chosen prefab from target at its
 * own position and rotation. OnValidate logs an editor error when target is empty.
 */
using Planes.Utilities;
using System.Collections.Generic;
using UnityEngine;

namespace Planes.Generators
{
    [RequireComponent(typeof(Collider2D))]
    public class GeneratorObject : MonoBehaviour, IGeneratorObject
    {
        [SerializeField] private List<GameObject> target;

        public void GeneratorAction()
        {
            Spawn();
        }

        private GameObject GetRandomTarget()
        {
            return target.GetRandom();
        }

        private void SetTarget()
        {
            var go = GetRandomTarget();
            go.transform.SetPositionAndRotation(transform.position, transform.rotation);
        }

        private void Spawn()
        {
            // Makes a new instance on each call and leaves the prefab list untouched.
            Instantiate(GetRandomTarget(), transform.position, transform.rotation);
        }

        private void OnValidate()
        {
            if (target is null || target.Count == 0)
            {
                Debug.LogError("No targets in Generator");
            }
        }
    }
}
