/*
 * MonoBehaviour with no members, so it only marks the object it sits on.
 */
using Planes.Utilities;
using UnityEngine;

namespace Planes.Generators
{
    public class LevelGenerator : MonoBehaviour
    {

    }
}
