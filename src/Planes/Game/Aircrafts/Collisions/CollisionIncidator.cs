/*
 * Shows the parent aircraft's warning indicator while this trigger collider overlaps another
 * collider. Physics callbacks only set a flag, and Update passes it to CollisionIndicatorGraphic
 * every frame, which ignores repeats. Once the aircraft is landing, Update switches the collider
 * off; Refresh clears the flag and switches the collider back on.
 */
using Planes.Sound;
using Planes.Utilities;
using UnityEngine;

namespace Planes.Game.Aircrafts.Collisions
{
    /// <summary>
    /// Главный компонент вызывающий предупреждение на самолете при приближении к другому самолету
    /// </summary>
    [RequireComponent(typeof(Collider2D))]
    public class CollisionIncidator : MonoBehaviour, ObjectPool.IPoolObject
    {
        [SerializeField]
        private CollisionIndicatorGraphic indicator;

        private bool isInCollisionRange;
        private Aircraft targetAircraft;
        private Collider2D col;

        private void Awake()
        {
            targetAircraft = GetComponentInParent<Aircraft>();
            col = GetComponent<Collider2D>();
        }

        private void Start()
        {
            // The graphic starts with isShown true, so this call really fades it out and lets the
            // next Show run.
            indicator.SetActive(false);
        }

        public void Refresh()
        {
            isInCollisionRange = false;
            col.enabled = true;
        }

        private void OnTriggerStay2D(Collider2D other)
        {
            isInCollisionRange = true;
        }

        private void OnTriggerExit2D(Collider2D other)
        {
            isInCollisionRange = false;
        }

        private void Update()
        {
            if (targetAircraft.IsLanding)
            {
                col.enabled = false;
            }

            indicator.SetActive(isInCollisionRange);
        }
    }
}
