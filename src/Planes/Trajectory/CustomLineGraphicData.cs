using UnityEngine;

namespace Planes.Trajectory {
	/*
	 * Data Obect to store Line Informations
	 */
	[System.Serializable]
	public class CustomLineGraphicData {
		[SerializeField]
		private Texture lineTexture;

		/// <summary>
		/// The texture used while a path is being drawn.
		/// </summary>
		public Texture LineTexture { get { return lineTexture; } }
	}
}
