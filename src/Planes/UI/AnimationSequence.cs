/*
 * Starts a list of text animations with delays that add up, so each one waits for the delays of
 * all entries before it.
 */
using System.Collections.Generic;
using Planes.CoreModules;
using Planes.Utilities;
using UnityEngine;

namespace Planes.UI {
	[System.Serializable]
	public class AnimationSequence {
		public List<Animation> animations;

		public void Play() {
			var buffer = 0f;
			for (var i = 0; i < animations.Count; i++) {
				// Example: delays 0.2 and 0.3 start the two animations at 0.2 and 0.5.
				buffer += animations[ i ].delay;
				animations[ i ].animation.Play( buffer );
			}
		}

		[System.Serializable]
		public struct Animation {
			public float delay;
			public TextAnimation animation;

			public Animation(float delay, TextAnimation animation) {
				this.delay = delay;
				this.animation = animation;
			}
		}
	}
}
