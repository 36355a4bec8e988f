/*
 * Draws several ellipses at random screen positions, each with random radii, into a single line
 * once at start.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Vectrosity.Demos.Scripts.Ellipse
{

	public class Ellipse2 : MonoBehaviour {
	
		public int segments = 60;
		public int numberOfEllipses = 10;

		public Texture lineTexture;

		void Start () {

            List<Vector2> lineList = new List<Vector2>(segments * 2 * numberOfEllipses);
			VectorLine line = new VectorLine ("Line", lineList, lineTexture, 3.0f);
			for (int i = 0; i < numberOfEllipses; i++) {
				Vector2 center = new Vector2(Random.Range(0, Screen.width), Random.Range(0, Screen.height));
				// Each ellipse gets its own block of segments*2 points starting at i*(segments*2).
				// With segments 60, ellipse 3 starts at index 360.
				line.MakeEllipse (center, Random.Range(10, Screen.width/2), Random.Range(10, Screen.height/2), segments, i*(segments*2));
				}
			line.Draw();
			}
		}
}
