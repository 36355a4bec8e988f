/*
 * Runs the travel screen between levels: the map fades in and blocks input, a curved line is drawn
 * between two points, the scroll view snaps to the start, and a coroutine flies the airplane along
 * the curve while revealing the line behind it. After a wait the map fades out, and input is
 * released when that fade ends. Travel picks a random destination of the requested environment,
 * ShowFirstUserExperience flies from a fixed point to pin 0, and both return the destination pin's
 * index.
 */
using System;
using System.Collections;
using DG.Tweening;
using Planes.Levels;
using Planes.Save;
using Planes.Utilities;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Sirenix.OdinInspector;
using Vectrosity;

namespace Planes.Map
{
    [RequireComponent(typeof(CanvasGroup), typeof(GraphicRaycaster))]
    public class TravelMap : PlanesSingleton<TravelMap>
    {
        private CanvasGroup canvasGroup;
        private CanvasGroup CanvasGroup
        {
            get
            {
                return canvasGroup == null ? canvasGroup = GetComponent<CanvasGroup>() : canvasGroup;
            }
        }
        private GraphicRaycaster raycaster;
        private GraphicRaycaster Raycaster
        {
            get
            {
                return raycaster == null ? raycaster = GetComponent<GraphicRaycaster>() : raycaster;
            }
        }

        [SerializeField]
        private RectTransform airplane;

        [Serializable]
        private struct FadeScreenData
        {
            public float fadeInTime;
            public float fadeOutTime;
            public float dotStepTime;
        }

        [SerializeField]
        private FadeScreenData data;

        /// <summary>
        /// Kept from the last Travel call; ShowFirstUserExperience does not reset them, so it
        /// reuses whatever an earlier Travel stored.
        /// </summary>
        private UnityAction onLevelLoadStart;
        private UnityAction onLevelLoadComplete;
        [SerializeField]
        private VectorObject2D vectorObjectLine;
        private VectorLine line;
        [SerializeField]
        private MapPinsController pinsController;
        [SerializeField]
        private ScrollRect scrollRect;
        [SerializeField]
        private int originPoint;
        [SerializeField]
        private EnvironmentType dest;
        [SerializeField]
        private RectTransform firstUserExperiencePoint;
        public int segments = 50;
        [SerializeField]
        private float controlPointsOffset = 0.2f;
        [SerializeField]
        private AnimationCurve animationCurve;
        /// <summary>
        /// Fraction of the curve covered per second of scaled time, so at 0.1 the flight takes
        /// about 10 s.
        /// </summary>
        private float speed = 0.1f;
        [SerializeField]
        private float startWaitTime = 2f;
        [SerializeField]
        private float endWaitTime = 2f;

        private void Awake()
        {
            // Starts invisible; only ShowTravelScreen fades it in.
            CanvasGroup.alpha = 0f;
            line = vectorObjectLine.vectorLine;
        }

        [Button(ButtonSizes.Small)]
        public void Test()
        {
            Travel(originPoint, dest, null, null);
        }

        public int ShowFirstUserExperience()
        {
            StopAllCoroutines();
            ShowTravelScreen();
            PlaceLineObjOnBottomLeftAnchor();
            pinsController.SetPinsInactive();
            // Only the first-flight path runs the staggered pin pop-in.
            pinsController.ShowPinsRandomly();
            MapPin end = pinsController.GetPinByIdx(0);
            end.SetAsActivePin();
            DrawLineBetweenPoints(firstUserExperiencePoint.anchoredPosition, end.GetComponent<RectTransform>().anchoredPosition);
            SnapTo(firstUserExperiencePoint);
            airplane.anchoredPosition = firstUserExperiencePoint.anchoredPosition;
            StartCoroutine(MoveAirplane());
            return end.Idx;
        }

        public int Travel(int startPinIdx, EnvironmentType destType, UnityAction onStart = null, UnityAction onComplete = null)
        {
            MapPin startPin = pinsController.GetPinByIdx(startPinIdx);
            return Travel(startPin, destType, onStart, onComplete);
        }

        private int Travel(MapPin startPin, EnvironmentType destType, UnityAction onStart = null, UnityAction onComplete = null)
        {
            // Stopping the running flight first makes a new call restart the sequence rather than
            // run two coroutines on the same airplane and line.
            StopAllCoroutines();
            SetUpCallbacks(onStart, onComplete);
            ShowTravelScreen();
            PlaceLineObjOnBottomLeftAnchor();
            pinsController.SetPinsInactive();
            // Throws KeyNotFoundException when no pin has destType.
            MapPin end = pinsController.GetRandomPinByType(destType);
            end.SetAsActivePin();
            startPin.SetAsActivePin();
            DrawLineBetweenPoints(startPin.GetComponent<RectTransform>().anchoredPosition, end.GetComponent<RectTransform>().anchoredPosition);
            SnapTo(startPin.GetComponent<RectTransform>());
            airplane.anchoredPosition = startPin.GetComponent<RectTransform>().anchoredPosition;
            StartCoroutine(MoveAirplane());
            return end.Idx;
        }

        private void SetUpCallbacks(UnityAction onStart, UnityAction onComplete)
        {
            onLevelLoadStart = onStart;
            onLevelLoadComplete = onComplete;
        }

        private void ShowTravelScreen()
        {
            // A fade-out still running from the last flight would hide this one and unblock input.
            CanvasGroup.DOKill();
            SetRaycastBlocking(true);
            CanvasGroup.DOFade(1, data.fadeInTime).OnComplete(CallLoadingStartedCallback);
        }

        private void CallLoadingStartedCallback()
        {
            if (onLevelLoadStart != null)
            {
                onLevelLoadStart();
            }
        }

        private void PlaceLineObjOnBottomLeftAnchor()
        {
            vectorObjectLine.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        }

        private void SnapTo(RectTransform target)
        {
            Canvas.ForceUpdateCanvases();
            // Uses the same offset rule as MapAirplane: content x in the scroll rect's local space
            // minus the target's x there. A target 300 units right of the origin therefore moves
            // the content 300 units left; y is kept.
            scrollRect.content.anchoredPosition = new Vector2(scrollRect.transform.InverseTransformPoint(scrollRect.content.position).x - scrollRect.transform.InverseTransformPoint(target.position).x, scrollRect.content.anchoredPosition.y);
        }

        private void DrawLineBetweenPoints(Vector3 startPoint, Vector3 endPoint)
        {
            // Example for a horizontal flight from (0,0) to (100,0): the difference is (-100,0),
            // the perpendicular (0,1) and the sign -1, so c1 = (33,0) + 0.2·100·(0,1) = (33,20).
            // Flying back flips both the perpendicular and the sign, so the curve bows the same
            // way.
            var difference = startPoint - endPoint;
            var perpendicular = Vector3.Cross(difference, Vector3.forward).normalized;
            Vector3 c1 = Vector3.Lerp(startPoint, endPoint, 0.33f) - controlPointsOffset * perpendicular * Mathf.Sign(difference.x) * difference.magnitude;
            Vector3 c2 = Vector3.Lerp(startPoint, endPoint, 0.66f) - controlPointsOffset * perpendicular * Mathf.Sign(difference.x) * difference.magnitude;
            // Ordered anchor, control, anchor, control, the layout Vectrosity's MakeCurve reads,
            // so c2 comes after endPoint.
            Vector2[] points = new Vector2[] {
            startPoint,
            c1,
            endPoint,
            c2
        };
            line.Resize(segments + 1);
            line.MakeCurve(points, segments);
            line.Draw();
        }

        private IEnumerator MoveAirplane()
        {
            // The line starts fully transparent and is revealed segment by segment as the airplane
            // passes.
            line.SetColor(new Color(0, 0, 0, 0));
            // Distances must be computed before GetPoint01 can map a 0–1 fraction to a point on
            // the line.
            line.SetDistances();
            yield return new WaitForSecondsRealtime(startWaitTime);
            // Progress uses scaled Time.deltaTime, while both waits use real time.
            for (float dist = 0f; dist < 1f; dist += Time.deltaTime * speed)
            {
                var splinePoint = line.GetPoint01(dist, out int currentPointIndex);
                // The heading is taken from the airplane's old position to the new point, before
                // the move.
                float angle = DevUtils.GetAngleByVector(splinePoint - airplane.anchoredPosition);
                airplane.transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle));
                airplane.anchoredPosition = new Vector2(splinePoint.x, splinePoint.y);

                airplane.transform.localScale = Vector3.one * animationCurve.Evaluate(dist);
                // Colors segments up to one before the current point, clamped at 0 at the start.
                line.SetColor(new Color(1, 1, 1, 1), 0, Mathf.Max(0, currentPointIndex - 1));
                yield return null;
            }
            yield return new WaitForSecondsRealtime(endWaitTime);
            HideLoadingScreen();
        }

        private void HideLoadingScreen()
        {
            // Input stays blocked until the fade finishes, but onLevelLoadComplete runs as the
            // fade begins.
            CanvasGroup.DOFade(0, data.fadeOutTime).OnComplete(() =>
            {
                SetRaycastBlocking(false);
            });
            if (onLevelLoadComplete != null)
            {
                onLevelLoadComplete();
            }
        }

        private void SetRaycastBlocking(bool isActive)
        {
            Raycaster.enabled = isActive;
        }
    }
}
