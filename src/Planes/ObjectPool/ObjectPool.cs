/*
 * Pools GameObjects by name. Spawn reuses a queued instance of the prefab or instantiates a new
 * one under the pool, then activates it and calls Refresh on its IPoolObject components. Despawn
 * queues and deactivates an instance.
 */
using System.Collections.Generic;
using Planes.Utilities;
using UnityEngine;

namespace Planes.ObjectPool
{
	public class ObjectPool : PlanesSingleton<ObjectPool>
	{
		private const string PREFABS_NAME_PATTERN = "{0}(Clone)";

		private readonly Dictionary<string, Queue<GameObject>> despawnedObjects = new Dictionary<string, Queue<GameObject>>();

		public T Spawn<T>(GameObject prefab) where T : Object
		{
			GameObject newObject;
			// Unity names instantiated copies "<prefab>(Clone)" and Despawn keys by the instance's
			// name, so the two match only while a spawned object keeps that name.
			string prefabKey = GetPrefabKey(prefab);
			if (despawnedObjects.ContainsKey(prefabKey) && despawnedObjects[prefabKey].Count > 0)
			{
				newObject = despawnedObjects[prefabKey].Dequeue();
			}
			else
			{
				newObject = Instantiate(prefab, transform);
			}
			newObject.SetActive(true);
			IPoolObject[] poolObjects = newObject.GetComponentsInChildren<IPoolObject>();
			foreach (IPoolObject obj in poolObjects)
			{
				obj.Refresh();
			}
			if (typeof(T) == typeof(GameObject))
			{
				return newObject as T;
			}
			T component = newObject.GetComponent<T>();
			if (component == null)
			{
				Debug.LogError("Can't find component in target object!");
			}
			return component;
		}

		public void Despawn(GameObject target)
		{
			var key = target.name;
			if (!despawnedObjects.ContainsKey(key))
			{
				despawnedObjects.Add(key, new Queue<GameObject>());
			}
			// Despawning the same object twice queues it twice, so later Spawn calls can hand it
			// out twice.
			despawnedObjects[key].Enqueue(target);
			target.SetActive(false);
		}

		private string GetPrefabKey(GameObject prefab)
		{
			return string.Format(PREFABS_NAME_PATTERN, prefab.name);
		}
	}
}
