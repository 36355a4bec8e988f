/*
 * Tracks the aircraft currently in the air. OnNewAircraft is raised after each registration, and
 * unregistering raises no event.
 */
using System.Collections.Generic;
using UnityEngine.Events;

namespace Planes.Game.Aircrafts
{
	public class AirTrafficControll
	{
		public UnityAction<Aircraft> OnNewAircraft;
		private readonly List<Aircraft> aircraftsInAir = new List<Aircraft>();

		public List<Aircraft> AircraftsInAir => aircraftsInAir;

		public int AircraftsInAirCount => aircraftsInAir.Count;

		public void RegisterAircraft(Aircraft aircraft)
		{
			// No duplicate check is made, and Remove drops only the first matching entry.
			aircraftsInAir.Add(aircraft);

			if (OnNewAircraft != null)
			{
				OnNewAircraft(aircraft);
			}
		}

		public void UnregisterAircraft(Aircraft aircraft)
		{
			aircraftsInAir.Remove(aircraft);
		}
	}
}
