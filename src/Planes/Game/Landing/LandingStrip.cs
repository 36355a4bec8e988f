using Planes.CoreModules;
using Planes.GameInput;
using UnityEngine;

namespace Planes.Game.Landing
{
	/// <summary>
	/// A strip at the root of its prefab: a drawn path snapped onto it lands an aircraft of its
	/// type and stops the drawing.
	/// </summary>
	public class LandingStrip : MonoBehaviour
	{
		[SerializeField] private LandStripType type;

		public LandStripType Type => type;

		private void Awake()
		{
			GetComponentInChildren<Snapper>().onSnap += OnSnap;
		}

		private void OnSnap(Finger finger)
		{
			if (!finger.HasAircraft() || finger.TouchedAircraft.TargetStripType != type)
				return;

			finger.TouchedAircraft.LandOn(this);
			Core.GameInput.StopDrawing();
		}
	}
}
