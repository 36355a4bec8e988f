/*
 * Keeps an aircraft's boundary collider non-solid until the aircraft first leaves a trigger, then
 * makes it solid so that touching a Bound tells the aircraft's autopilot to bounce. Refresh, from
 * the pool interface, puts the collider back into trigger mode and clears the inside flag.
 * OnTriggerExit2D and SetAsInsideObject set the flag and make the collider solid. Bounce requests
 * reach the autopilot only while the flag is set.
 */
using Planes.Game.Aircrafts;
using Planes.ObjectPool;
using Planes.Utilities;
using UnityEngine;

namespace Planes.Game.Bounduary
{
    [RequireComponent(typeof(Collider2D))]
    public class BounduaryBouncer : MonoBehaviour, IPoolObject
    {
        private Collider2D col;
        /// <summary>
        /// Found on a parent in Awake; Bounce reads its AutoPilot.
        /// </summary>
        private Aircraft targetAircraft;

        private bool isInsideGameplayArea;
        /// <summary>
        /// One timer shared by every collision this collider is in. It grows each stay frame, and
        /// any collision exit resets it to zero.
        /// </summary>
        private float boundStayTime;

        private void Awake()
        {
            col = GetComponent<Collider2D>();
            targetAircraft = GetComponentInParent<Aircraft>();
        }

        public void Refresh()
        {
            isInsideGameplayArea = false;
            SetTrigger(true);
        }

        private void OnTriggerExit2D(Collider2D other)
            => SetAsInsideObject();

        public void SetAsInsideObject()
        {
            isInsideGameplayArea = true;
            SetTrigger(false);
        }

        private void OnCollisionEnter2D(Collision2D other)
        {
            Bound bound = other.gameObject.GetComponent<Bound>();

            if (bound)
                Bounce(other);
        }

        private void OnCollisionStay2D(Collision2D other)
        {
            boundStayTime += Time.deltaTime;

            // Contact at a single point is ignored for the first 0.2 s. After that, or once there
            // are two or more contact points, a forced bounce is requested on every stay frame.
            if (other.contacts.Length == 1 && boundStayTime < 0.2f)
                return;

            Bound bound = other.gameObject.GetComponent<Bound>();

            if (bound)
                Bounce(other, true);
        }

        private void OnCollisionExit2D(Collision2D other)
        {
            boundStayTime = 0f;
        }

        private void Bounce(Collision2D other, bool force = false)
        {
            if (isInsideGameplayArea)
                targetAircraft.AutoPilot.Bounce(other.contacts, force);
        }

        private void SetTrigger(bool isTrigger)
            => col.isTrigger = isTrigger;

        private void OnDrawGizmos()
        {
            if (isInsideGameplayArea && !col.isTrigger)
                Gizmos.DrawWireSphere(transform.position, 2f);
        }
    }
}
