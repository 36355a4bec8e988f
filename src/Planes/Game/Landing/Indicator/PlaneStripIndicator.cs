/*
 * Plane-strip hint that, when shown, bobs an arrow graphic downward in a loop. It also fills the
 * inner image with the player's current plane sprite, big or small according to the strip type. On
 * reset, the bob is killed and the arrow returns to its parent's origin.
 */
using DG.Tweening;
using Planes.Game.Customisation;
using Planes.Utilities;
using UnityEngine;
using UnityEngine.UI;

using static Planes.Game.Landing.LandStripType;

namespace Planes.Game.Landing.Indicator
{
    public class PlaneStripIndicator : AirportIndicator
    {
        [SerializeField] private Image indicatorGraphic;
        [SerializeField] private Image insideGraphic;

        protected override void ShowIndicator()
        {
            base.ShowIndicator();
            Animate();
            SetCurrentItem();
        }

        private void SetCurrentItem()
        {
            // Every strip type other than PlaneBig gets the small sprite.
            if (TargetStripType == PlaneBig)
                insideGraphic.sprite = PlanesSingleton<CustomisationController>.Instance.GetCurrentBigSprite();
            else
                insideGraphic.sprite = PlanesSingleton<CustomisationController>.Instance.GetCurrentSmallSprite();
        }

        private void Animate()
        {
            // Each half-second cycle moves from the current local Y down by 0.35, then restarts.
            // It runs forever on unscaled time until ResetIndicator kills it.
            indicatorGraphic.transform
                .DOLocalMoveY(indicatorGraphic.transform.localPosition.y - 0.35f, 0.5f)
                .SetLoops(-1, LoopType.Restart)
                .SetUpdate(true);
        }

        protected override void ResetIndicator()
        {
            indicatorGraphic.transform.DOKill();
            ResetAnimation();
        }

        /// <summary>
        /// Resets to zero and not to a saved position, so the arrow must rest at its parent's
        /// origin.
        /// </summary>
        private void ResetAnimation()
            => indicatorGraphic.transform.localPosition = Vector3.zero;

        private void OnValidate()
        {
            // In the editor, fills an empty reference with the first Image found on this object or
            // its children.
            if (indicatorGraphic == null)
                indicatorGraphic = GetComponentInChildren<Image>();
        }
    }
}
