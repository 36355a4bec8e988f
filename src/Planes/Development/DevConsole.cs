/*
 * Declares an empty MonoBehaviour with no fields or behaviour of its own.
 */
using Sirenix.OdinInspector;
using UnityEngine;
using Planes.CoreModules;
using Planes.Game.Landing;

namespace Planes.Development
{
	public class DevConsole : MonoBehaviour
	{
	}
}
