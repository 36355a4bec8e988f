/*
 * Draws a curve from four points (anchor, control, anchor, control); CurvePointControl drags them
 * and hands each move to UpdateLine, which redraws the curve.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Vectrosity.Demos.Scripts.Curve
{
    public class BackupDrawCurve : MonoBehaviour {

        public static Camera cam;
        public static BackupDrawCurve use;

        public Vector2[] curvePoints = new Vector2[4];
        public int segments = 60;

        private VectorLine line;

        void Awake () {
            use = this;
            cam = Camera.main;
        }

        void Start () {
            line = new VectorLine("Curve", new List<Vector2>(segments+1), 2.0f, LineType.Continuous, Joins.Weld);
            DrawLine();
        }

        public void UpdateLine (int objectNumber, Vector2 mousePos, GameObject go) {
            curvePoints[objectNumber] = mousePos;
            DrawLine();
        }

        void DrawLine () {
            line.MakeCurve(curvePoints, segments);
            line.Draw();
        }
    }
}
