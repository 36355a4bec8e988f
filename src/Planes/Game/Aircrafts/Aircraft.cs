using System;
using System.Collections;
using Planes.CoreModules;
using Planes.Game.Landing;
using Planes.ObjectPool;
using Planes.Utilities;
using UnityEngine;

namespace Planes.Game.Aircrafts
{
	/// <summary>
	/// Root of the pooled aircraft prefab: registers with the air traffic control while it flies,
	/// lands on its strip and crashes into other aircraft.
	/// </summary>
	public class Aircraft : MonoBehaviour, IPoolObject
	{
		[SerializeField] private LandStripType targetStripType;
		[SerializeField] private float despawnDelay = 1f;

		private AutoPilot autoPilot;

		public event Action OnLand;

		public AutoPilot AutoPilot => autoPilot != null ? autoPilot : autoPilot = GetComponent<AutoPilot>();
		public bool IsLanding { get; private set; }
		public LandStripType TargetStripType => targetStripType;

		public void Refresh()
		{
			IsLanding = false;
			Core.Game.ATC.RegisterAircraft(this);
		}

		/// <summary>
		/// The aircraft is sent along the strip and can no longer be touched or warned.
		/// </summary>
		public void LandOn(LandingStrip strip)
		{
			IsLanding = true;
			AutoPilot.FlyToStrip(strip);
		}

		/// <summary>
		/// Called by the autopilot at the end of the strip.
		/// </summary>
		public void Land()
		{
			Core.Game.ATC.UnregisterAircraft(this);
			OnLand?.Invoke();
			Core.Game.AircraftLanded();
			StartCoroutine(DespawnLater());
		}

		private IEnumerator DespawnLater()
		{
			yield return new WaitForSeconds(despawnDelay);
			Despawn();
		}

		public void Despawn()
		{
			Core.Game.ATC.UnregisterAircraft(this);
			PlanesSingleton<ObjectPool.ObjectPool>.Instance.Despawn(gameObject);
		}

		private void OnCollisionEnter2D(Collision2D collision)
		{
			var other = collision.gameObject.GetComponent<Aircraft>();
			if (other == null || IsLanding || other.IsLanding || Core.Game.isGodMode)
				return;

			Core.Game.Collision(collision);
		}
	}
}
