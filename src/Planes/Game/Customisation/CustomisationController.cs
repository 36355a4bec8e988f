/*
 * Holds the serialized list of aircraft prefabs. It picks one at random, or reads the sprite of
 * the first prefab whose target strip type matches.
 */
using System.Collections.Generic;
using System.Linq;
using Planes.Game.Aircrafts;
using Planes.Game.Landing;
using Planes.Utilities;
using UnityEngine;

namespace Planes.Game.Customisation
{
	/// <summary>
	/// The aircraft prefabs in play and the skins the strip indicators show.
	/// </summary>
	public class CustomisationController : PlanesSingleton<CustomisationController>
	{
		[SerializeField] private List<Aircraft> aircrafts = new List<Aircraft>();

		public Aircraft GetRandom()
		{
			return aircrafts.GetRandom();
		}

		public Sprite GetCurrentBigSprite() => GetSkin(LandStripType.PlaneBig);

		public Sprite GetCurrentSmallSprite() => GetSkin(LandStripType.PlaneSmall);

		private Sprite GetSkin(LandStripType type)
		{
			// First throws if no listed prefab targets that type; inactive children are searched
			// too.
			return aircrafts.First(x => x.TargetStripType == type).GetComponentInChildren<SpriteRenderer>(true).sprite;
		}
	}
}
