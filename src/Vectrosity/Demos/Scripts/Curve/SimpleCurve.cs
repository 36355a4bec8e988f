/*
 * Draws one curve from exactly four points at start with MakeCurve. Any other array length only
 * logs a message and draws nothing.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Vectrosity.Demos.Scripts.Curve
{
    public class SimpleCurve : MonoBehaviour {


        public Vector2[] curvePoints;



        public int segments = 50;


        void Start () {


            if (curvePoints.Length != 4) {


                Debug.Log("Curve points array must have 4 elements only");
                return;
            }

            // Capacity segments+1 fits the points of a curve with that many segments.
            List<Vector2> positions = new List<Vector2>(segments+1);

            VectorLine line = new VectorLine("Curve", positions, 2.0f, LineType.Continuous, Joins.Weld );
            line.MakeCurve (curvePoints, segments);

            line.Draw();
        }
    }
}
