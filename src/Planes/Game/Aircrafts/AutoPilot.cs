using System;
using Planes.CoreModules;
using Planes.Game.Landing;
using Planes.ObjectPool;
using Planes.Trajectory;
using Planes.Utilities;
using UnityEngine;

namespace Planes.Game.Aircrafts
{
	/// <summary>
	/// Flies the aircraft along its drawn path, then straight on, at the speed of its type and
	/// level.
	/// </summary>
	[RequireComponent(typeof(AirPath))]
	public class AutoPilot : MonoBehaviour, IPoolObject
	{
		[SerializeField] private float stripLength = 1.5f;

		private Aircraft aircraft;
		private AirPath path;
		private Vector2 heading = Vector2.up;
		private float speed;
		private bool isMoving;
		private bool isHeadingSet;
		private bool isPathReady;
		private bool isPaused;

		public event Action OnFlyingToStrip;
		public event Action OnFlyingOffStrip;

		private void Awake()
		{
			aircraft = GetComponent<Aircraft>();
			path = GetComponent<AirPath>();
			gameObject.GetOrAddComponent<PauseListener>().AddPauseAction(paused => isPaused = paused);
		}

		private void Start()
		{
			isPathReady = true;
		}

		/// <summary>
		/// Speed = the type's pilot speed × the level's flight factor × a random speed tier. A
		/// reused aircraft drops its old path.
		/// </summary>
		public void Refresh()
		{
			if (isPathReady)
				path.ResetLine(true);

			speed = Core.CustomConfig.GetAircraftByType(aircraft.TargetStripType).PilotData.Speed
				* Core.Game.LevelController.LvlData.FlightSpeedFactor
				* Core.CustomConfig.SpeedTiers.GetRandom();
			isMoving = true;
			isHeadingSet = false;
		}

		private void Update()
		{
			if (!isMoving || isPaused)
				return;

			// The spawner places the aircraft after Refresh, so the heading toward the screen
			// centre is set on its first frame.
			if (!isHeadingSet)
			{
				SetHeading(-(Vector2)transform.position);
				isHeadingSet = true;
			}

			float step = speed * Time.deltaTime;

			if (path.Exists)
			{
				path.IncrementDistance(step);
				path.UpdatePosition();
				var position = path.CurrentPosition;
				var delta = position - (Vector2)transform.position;
				if (delta.sqrMagnitude > 0f)
					SetHeading(delta);
				transform.position = position;
				path.UpdateLine();
			}
			else if (aircraft.IsLanding)
			{
				isMoving = false;
				aircraft.Land();
			}
			else
			{
				transform.position += (Vector3)(heading * step);
			}
		}

		private void SetHeading(Vector2 direction)
		{
			heading = direction.normalized;
			transform.rotation = Quaternion.Euler(0f, 0f, DevUtils.GetAngleByVector(heading));
		}

		public void StopMovement()
		{
			isMoving = false;
		}

		public void ResumeMovement()
		{
			isMoving = true;
		}

		public void StartNewPath()
		{
			path.StartNewPath();
			OnFlyingOffStrip?.Invoke();
		}

		public void TryAddPointToPath(Vector3 point)
		{
			path.UpdatePath(point);
		}

		public void EndPath(Vector3 point)
		{
			path.EndPath(new[] { point });
		}

		/// <summary>
		/// The path is closed at the strip's start and runs along its up axis to its end.
		/// </summary>
		public void FlyToStrip(LandingStrip strip)
		{
			var start = strip.transform.position;
			path.EndPath(new[] { start, start + strip.transform.up * stripLength });
			OnFlyingToStrip?.Invoke();
		}

		/// <summary>
		/// Turns away from the border when flying into it; a forced bounce also drops the path
		/// that keeps pushing the aircraft there.
		/// </summary>
		public void Bounce(ContactPoint2D[] contacts, bool force)
		{
			var normal = contacts[0].normal;
			bool isFlyingIn = Vector2.Dot(heading, normal) < 0f;
			if (!isFlyingIn && !force)
				return;

			path.ResetLine();
			if (isFlyingIn)
				SetHeading(Vector2.Reflect(heading, normal));
		}
	}
}
