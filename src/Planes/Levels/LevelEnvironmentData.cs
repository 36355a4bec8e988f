using System;
using System.Collections.Generic;
using Planes.Game.Landing;
using UnityEngine;

namespace Planes.Levels
{
	/// <summary>
	/// One level layout: its strips, the tower and the trees.
	/// </summary>
	[Serializable]
	public class LevelEnvironmentData
	{
		public List<StripPlacement> strips = new List<StripPlacement>();
		public Vector3 towerPosition;
		public List<Vector3> treePositions = new List<Vector3>();
	}

	/// <summary>
	/// angle turns the strip's up axis, the direction of landing.
	/// </summary>
	[Serializable]
	public struct StripPlacement
	{
		public LandStripType type;
		public Vector3 position;
		public float angle;
	}
}
