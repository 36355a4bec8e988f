/*
 * Describes the spawn zone for one landing strip type as four boxes just outside the screen's
 * world rectangle, one per side. Recalculate rebuilds the boxes from ScreenWorldPoints.
 * GetRandomPointBySide picks a point inside one of them, so Recalculate must have run first.
 */
using System;
using System.Collections.Generic;
using Planes.Game.Landing;
using Planes.Utilities;
using Planes.Utilities.ScreenBounds;
using UnityEngine;

namespace Planes.Game.Aircrafts
{
    [Serializable]
    public class SpawnArea
    {
        public LandStripType LandstripType
        {
            get { return landstripType; }
        }

        [SerializeField]
        private LandStripType landstripType;
        
        [SerializeField]
        private float distanceFromScreen;

        [SerializeField]
        private float spawnSize;

        public Color Color;
        
        /// <summary>
        /// Unity does not serialize a Dictionary, so this stays empty after loading until
        /// Recalculate is called.
        /// </summary>
        [HideInInspector]
        public Dictionary<ScreenSide, Bounds> spawnBounds = new Dictionary<ScreenSide, Bounds>();
        
        public Vector2 GetRandomPointBySide(ScreenSide side)
        {
            // The indexer throws KeyNotFoundException for a side that was never added.
            return DevUtils.PointInside(spawnBounds[side]);
        }

        public void Recalculate()
        {
            // A fresh dictionary lets Recalculate run repeatedly, since Add throws on a key that
            // is already present.
            spawnBounds = new Dictionary<ScreenSide, Bounds>();
            CreateRightSpawn();
            CreateLeftSpawn();
            CreateLowerBound();
            CreateUpperBound();
        }

        private void CreateUpperBound()
        {
            // The centre of the top edge is pushed out by distanceFromScreen, and the box is as
            // wide as the screen and spawnSize tall. With top corners at (-5, 5) and (5, 5), a
            // distance of 1, a width of 10 and a size of 2, the box spans y 5 to 7 and x -5 to 5.
            var _midpoint = (ScreenWorldPoints.ScreenBounds.LeftUpper + ScreenWorldPoints.ScreenBounds.RightUpper) / 2;
            _midpoint.y += distanceFromScreen;
            var _size = new Vector3(ScreenWorldPoints.ScreenSize.x, spawnSize);
            var _bounds = new Bounds(_midpoint, _size);
            spawnBounds.Add(ScreenSide.Upper, _bounds);
        }

        private void CreateLowerBound()
        {
            var _midpoint = (ScreenWorldPoints.ScreenBounds.LeftBottom + ScreenWorldPoints.ScreenBounds.RightBottom) / 2;
            _midpoint.y -= distanceFromScreen;
            var _size = new Vector3(ScreenWorldPoints.ScreenSize.x, spawnSize);
            var _bounds = new Bounds(_midpoint, _size);
            spawnBounds.Add(ScreenSide.Bottom, _bounds);
        }

        private void CreateLeftSpawn()
        {
            var _midpoint = (ScreenWorldPoints.ScreenBounds.LeftUpper + ScreenWorldPoints.ScreenBounds.LeftBottom) / 2;
            _midpoint.x -= distanceFromScreen;
            var _size = new Vector3(spawnSize, ScreenWorldPoints.ScreenSize.y);
            var _bounds = new Bounds(_midpoint, _size);
            spawnBounds.Add(ScreenSide.Left, _bounds);
        }

        private void CreateRightSpawn()
        {
            var _midpoint = (ScreenWorldPoints.ScreenBounds.RightUpper + ScreenWorldPoints.ScreenBounds.RightBottom) / 2;
            _midpoint.x += distanceFromScreen;
            var _size = new Vector3(spawnSize, ScreenWorldPoints.ScreenSize.y);
            var _bounds = new Bounds(_midpoint, _size);
            spawnBounds.Add(ScreenSide.Right, _bounds);
        }
    }
}
