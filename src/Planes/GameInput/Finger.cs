/*
 * Singleton object that is moved to the drag point while an aircraft is being steered; its
 * aircraft is whatever the input controller holds.
 */
using Planes.Utilities;
using Planes.Game.Aircrafts;
using UnityEngine;
using Planes.CoreModules;

namespace Planes.GameInput
{
    public class Finger : PlanesSingleton<Finger>
    {
        public Aircraft TouchedAircraft => Core.GameInput.TouchedAircraft;
        public void SetPosition(Vector3 pos)
        {
            transform.position = pos;
        }

        public bool HasAircraft()
        {
            return TouchedAircraft != null;
        }
    }
}
