/*
 * Pairs a texture with a line width, 20 by default; PathData keeps one for drawing paths and one
 * for finished paths.
 */
using UnityEngine;

namespace Planes.Trajectory {
	/*
	 * Data Obect to store Line Informations
	 */
	[System.Serializable]
	public class LineData {
		[SerializeField]
		private Texture lineTexture;
		[SerializeField]
		private float lineWidth = 20;

		public Texture LineTexture { get { return lineTexture; } }
		public float LineWidth { get { return lineWidth; } }
	}
}
