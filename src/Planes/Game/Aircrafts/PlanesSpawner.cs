/*
 * Spawns aircraft from the object pool at random points around the screen. Prefabs are drawn again
 * until their strip type exists on the level. The side must then differ from the last one, and the
 * point comes from the SpawnArea for that strip type. The SpawnArea boxes are rebuilt in Awake or
 * from an inspector button.
 */
using System.Collections.Generic;
using System.Linq;
using Planes.CoreModules;
using Planes.Game.Customisation;
using Planes.Game.Landing;
using Planes.ObjectPool;
using Planes.Utilities;
using UnityEngine;

namespace Planes.Game.Aircrafts
{
    /// <summary>
    /// Контроллер спавна самолетов
    /// </summary>
    public class PlanesSpawner : MonoBehaviour
    {
        [SerializeField]
        private List<SpawnArea> spawnAreas = new List<SpawnArea>();
        
        /// <summary>
        /// Starts at 0, so the first spawn never lands on side 0.
        /// </summary>
        private int currentSpawnSide;
        
        private void Awake()
        {
            RefreshSpawns();
        }
        
        public void SpawnOnRandomPosition()
        {
            var _prefab = PlanesSingleton<CustomisationController>.Instance.GetRandom();

            if (!Core.LevelSpawner.HasStripOnLevel(_prefab.TargetStripType))
            {
                // Each miss draws again, so spawning needs at least one prefab whose strip is on
                // the level.
                SpawnOnRandomPosition();
                return;
            }

            // The side is picked only for the spawn that happens, so a retry cannot bring back the
            // previous side.
            currentSpawnSide = RandomizeNexSpawn();
            var _position = GetRandomPoint(_prefab.TargetStripType);

            SpawnOnPosition(_position, _prefab);
        }

        public Aircraft SpawnOnPosition(Vector3 position, Aircraft prefab)
        {
            return Spawn(prefab, position);
        }

        private static Aircraft Spawn(Aircraft aircraft, Vector3 position)
        {
            var _aircraft = PlanesSingleton<ObjectPool.ObjectPool>.Instance.Spawn<Aircraft>(aircraft.gameObject);
            _aircraft.transform.position = position;
            return _aircraft;
        }

        private int RandomizeNexSpawn()
        {
            // Ranges 0..3, as the int overload excludes the upper limit. A repeat of the last side
            // moves on by one: with last side 0, rolls 0 and 1 both give 1, so side 1 gets half
            // the chances.
            var _Index = Random.Range(0, 4);
            if (_Index == currentSpawnSide)
            {
                _Index = (_Index + 1)%4;
            }

            return _Index;
        }

        private Vector3 GetRandomPoint(LandStripType type)
        {
            // First throws when no area matches the strip type.
            return spawnAreas.First(x => x.LandstripType.Equals(type)).GetRandomPointBySide((ScreenSide) currentSpawnSide);
        }
        
        [Sirenix.OdinInspector.Button]
        private void RefreshSpawns()
        {
            foreach (var _area in spawnAreas)
            {
                _area.Recalculate();   
            }
        }

        private void OnDrawGizmosSelected()
        {
            foreach (var _area in spawnAreas)
            {
                Gizmos.color = _area.Color;
                foreach (var _bound in _area.spawnBounds)
                {
                    Gizmos.DrawCube(_bound.Value.center, _bound.Value.size);   
                }
            }
        }
    }
}
