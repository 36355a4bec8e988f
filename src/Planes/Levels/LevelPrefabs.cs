/*
 * Serializable set of environment prefabs for one EnvironmentType: landing areas, helipad, tower,
 * background and a list of tree variants.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Planes.Levels
{
    [System.Serializable]
    public class LevelPrefabs
    {
        public EnvironmentType environmentType;
        public EnvironmentObject bigLanding;
        public EnvironmentObject smallLanding;
        public EnvironmentObject heliPad;
        public EnvironmentObject tower;
        public EnvironmentObject background;
        public List<EnvironmentObject> trees;
    }
}
