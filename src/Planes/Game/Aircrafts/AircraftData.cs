/*
 * Serializable, inspector-set data for an aircraft: the landing strip type it needs, and pilot
 * data holding only a speed.
 */
using System;
using Planes.Game.Landing;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Planes.Game.Aircrafts
{
	[Serializable]
	public class AircraftData
	{
		[SerializeField]
		private LandStripType landingStripType;

		[SerializeField]
		private PilotData pilotData;

		public LandStripType LandingStripType => landingStripType;

		public PilotData PilotData => pilotData;
	}

	[Serializable]
	public class PilotData
	{
		[SerializeField]
		private float speed;

		public float Speed => speed;
	}
}
