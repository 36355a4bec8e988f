/*
 * Gives each new aircraft an off-screen indicator. On Awake it subscribes to the new-aircraft
 * event of Core.Game.ATC; each new aircraft then gets a pooled indicator parented here, aimed at
 * it and styled with the set for its target landing strip type.
 */
using System.Collections.Generic;
using System.Linq;
using Planes.CoreModules;
using Planes.Game.Aircrafts;
using Planes.Game.Landing;
using Planes.ObjectPool;
using Planes.Utilities;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Planes.UI {
	public class IndicatorsController : SerializedMonoBehaviour {
		[SerializeField]
		private OffscreenIndicator indicatorPrefab;
		[SerializeField]
		private List<IndicatorSet> indicatorSetList = new List<IndicatorSet>();

		private void Awake() {
			Core.Game.ATC.OnNewAircraft += AddIndicatorToNewAircraft;
		}

		private void AddIndicatorToNewAircraft(Aircraft aircraft) {
			var indicator = PlanesSingleton<ObjectPool.ObjectPool>.Instance.Spawn<OffscreenIndicator>(indicatorPrefab.gameObject);
			indicator.transform.SetParent(transform);
			indicator.SetTarget(aircraft.gameObject);
			var set = GetSetByType(aircraft.TargetStripType);
			indicator.SetGraphics(set);
		}

		private IndicatorSet GetSetByType(LandStripType type) {
			// The first set with a matching strip type wins; with no match First throws
			// InvalidOperationException, so the list needs an entry for every strip type in use.
			return indicatorSetList.First(x => x.LandstripType.Equals(type));
		}
	}

	[System.Serializable]
	public struct IndicatorSet {
		[SerializeField]
		private LandStripType landstripType;
		[SerializeField]
		private Color backgroundColor;
		[SerializeField]
		private Sprite foreground;

		public LandStripType LandstripType { get { return landstripType; } }

		public Color BackgroundColor { get { return backgroundColor; } }

		public Sprite Foreground { get { return foreground; } }
	}
}
