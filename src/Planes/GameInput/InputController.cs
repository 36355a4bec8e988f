/*
 * Turns single-touch drags into flight paths for aircraft. A touch down raycasts the "Touchable"
 * layer at the touch point and picks the nearest aircraft that is not landing. While the finger
 * stays down, each frame adds the touch point to that aircraft's path and moves Finger there, and
 * lifting the finger ends the path. Input starts locked and stays locked until UnlockInput is
 * called; pausing locks it again.
 */
using Planes.CoreModules;
using Planes.Game.Aircrafts;
using Planes.Utilities;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace Planes.GameInput
{
    public class InputController : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        public Aircraft TouchedAircraft { get; private set; }

        public UnityAction<Aircraft> OnAircraftTouched;
        public UnityAction OnAircraftUntouched;
        public UnityAction<Aircraft> OnAircraftOnTarget;
        private bool isPointerDown;
        /// <summary>
        /// Touches are ignored until UnlockInput clears this.
        /// </summary>
        private bool isLocked = true;

        private void Awake()
        {
            // With only one touch tracked, Input.touches[0] is the active finger.
            Input.multiTouchEnabled = false;
            var pauseListener = DevUtils.GetOrAddComponent<PauseListener>(gameObject);
            pauseListener.AddPauseAction(OnGamePaused);
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            if (isLocked || !Core.Instance.IsInGameplay) return;
            isPointerDown = true;
            Raycast();

            if (TouchedAircraft != null)
            {
                TouchedAircraft.AutoPilot.StartNewPath();
                TouchedAircraft.AutoPilot.TryAddPointToPath(CalculateMousePos());
                OnAircraftTouched(TouchedAircraft);
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            // Not gated by the lock, so a drag begun before a pause still ends its path on
            // release.
            isPointerDown = false;
            if (TouchedAircraft != null)
            {
                TouchedAircraft.AutoPilot.EndPath(CalculateMousePos());
                OnAircraftUntouched();
                TouchedAircraft = null;
            }
        }

        private void Update()
        {
            if (isLocked) return;
            if (isPointerDown)
            {
                // Input.touches[0] throws when no touch is active; any exception just skips this
                // frame's point.
                try
                {
                    var mousePos = CalculateMousePos();
                    if (TouchedAircraft != null)
                    {
                        TouchedAircraft.AutoPilot.TryAddPointToPath(mousePos);
                        Finger.Instance.SetPosition(mousePos);
                    }
                }


                catch (Exception)
                {
                }
            }

        }

        private void OnGamePaused(bool isGamePaused)
        {
            if (isGamePaused) LockInput();
            else UnlockInput();
        }

        /// <summary>
        /// Hands the aircraft to OnAircraftOnTarget, then clears it so Update and OnPointerUp stop
        /// extending or ending its path.
        /// </summary>
        public void StopDrawing()
        {
            OnAircraftOnTarget(TouchedAircraft);
            OnAircraftUntouched();
            TouchedAircraft = null;
        }

        private void Raycast()
        {
            var cursorPos = (Vector2)CalculateMousePos();

            // A zero direction makes this a point test that returns every touchable collider under
            // the cursor.
            var raycastResult = Physics2D.RaycastAll(cursorPos, Vector2.zero, float.PositiveInfinity, LayerMask.GetMask("Touchable"));
            if (raycastResult.Length > 0)
            {
                var aircraft = GetClosest(raycastResult, cursorPos).transform.gameObject.GetComponent<Aircraft>();
                // Landing aircraft cannot be grabbed, and a miss leaves TouchedAircraft as it was.
                if (aircraft && !aircraft.IsLanding) TouchedAircraft = aircraft;
            }
        }

        private static RaycastHit2D GetClosest(RaycastHit2D[] list, Vector2 pos)
        {
            // Sorts hits by the distance from each hit object's position to the cursor and takes
            // the nearest.
            return list.OrderBy(x => Math.Abs((x.transform.position - (Vector3)pos).magnitude)).First();
        }

        private static Vector3 CalculateMousePos()
        {
            var mousePos = GetInputPosition();
            // A depth equal to the camera's distance places the world point that far in front of
            // the camera, which is z = 0 for a camera at negative z facing +z.
            mousePos.z = Mathf.Abs(Camera.main.transform.position.z);
            return Camera.main.ScreenToWorldPoint(mousePos);
        }

        private static Vector3 GetInputPosition()
        {
            return Input.touches[0].position;
        }

        public void UnlockInput()
        {
            isLocked = false;
        }

        public void LockInput()
        {
            isLocked = true;
        }
    }
}
