/*
 * Lets a control point be dragged: each drag frame moves this object and hands its objectNumber,
 * the mouse position and itself to BackupDrawCurve.use.UpdateLine.
 */
using UnityEngine;
namespace Vectrosity.Demos.Scripts.Curve
{
    public class CurvePointControl : MonoBehaviour {


        public int objectNumber = 0;
        public GameObject controlObject;
        public GameObject controlObject2;


        void OnMouseDrag () {

            transform.position = BackupDrawCurve.cam.ScreenToViewportPoint(Input.mousePosition);
            BackupDrawCurve.use.UpdateLine(objectNumber, Input.mousePosition, gameObject);
        }
    }
}
