/*
 * Helipad hint that, when shown, fades in each listed image and loops it toward the indicator's
 * centre, and on reset puts every image back at its starting spot. Awake records each image's
 * starting local position for that reset.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Planes.Game.Landing.Indicator
{
    public class HelipadIndicator : AirportIndicator
    {
        [SerializeField] private List<Image> indicatorGraphics;

        /// <summary>
        /// Parallel to indicatorGraphics by index. It is filled once in Awake, so the list must
        /// keep its size and order afterwards.
        /// </summary>
        private Vector3[] savedPositions;

        protected override void Awake()
        {
            base.Awake();

            savedPositions = new Vector3[indicatorGraphics.Count];

            for (int i = 0; i < indicatorGraphics.Count; i++)
                savedPositions[i] = indicatorGraphics[i].transform.localPosition;
        }

        protected override void ShowIndicator()
        {
            base.ShowIndicator();

            for (int i = 0; i < indicatorGraphics.Count; i++)
                ShowAndAnimate(indicatorGraphics[i]);
        }

        private void ShowAndAnimate(Image indicatorGraphic)
        {
            indicatorGraphic
                .DOFade(1f, 0.2f)
                .SetUpdate(true);

            Vector3 direction = GetDirection(indicatorGraphic);

            // Moves 0.35 units against the outward direction, back toward the centre. The Restart
            // loop jumps back to the start each half second, forever, on unscaled time, until
            // ResetIndicator kills it.
            indicatorGraphic.transform
                .DOLocalMove(indicatorGraphic.transform.localPosition - direction * 0.35f, 0.5f)
                .SetLoops(-1, LoopType.Restart)
                .SetUpdate(true);
        }

        private Vector3 GetDirection(Image indicatorGraphic)
        {
            Vector3 dirWithMagnitude = indicatorGraphic.transform.position - transform.position;
            // Unit vector from the centre to the graphic. For example, an offset of (3, 4, 0)
            // gives (0.6, 0.8, 0).
            return dirWithMagnitude / dirWithMagnitude.magnitude;
        }

        protected override void ResetIndicator()
        {
            for (int i = 0; i < indicatorGraphics.Count; i++)
            {
                // Kills only tweens targeting the transform, which is the move loop. The fade
                // tween targets the Image and is left running.
                indicatorGraphics[i].transform.DOKill();
                indicatorGraphics[i].transform.localPosition = savedPositions[i];
            }
        }
    }
}
