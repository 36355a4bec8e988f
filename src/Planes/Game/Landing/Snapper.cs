/*
 * Raises onSnap when a Finger enters this trigger from within maxSnapAngle of the object's up
 * direction.
 */
using Planes.GameInput;
using System;
using UnityEngine;
using UnityEngine.Events;

namespace Planes.Game.Landing
{
    [RequireComponent(typeof(Collider2D))]
    public class Snapper : MonoBehaviour
    {
        public UnityAction<Finger> onSnap;

        [SerializeField, Range(0f, 180f)] private float maxSnapAngle;

        private void OnTriggerEnter2D(Collider2D other)
        {
            var finger = other.GetComponent<Finger>();

            // onSnap is invoked without a null check, so a listener must be attached.
            if (finger != null && CanSnap(finger))
                onSnap.Invoke(finger);
        }

        private bool CanSnap(Finger finger)
        {
            Vector3 dirWithMagnitude = finger.transform.position - transform.position;
            // Angle from 0 to 180 degrees between up and the direction to the finger. A finger
            // straight above gives 0. A limit of 90 accepts only the half facing up, and 180
            // accepts any side.
            float angle = Vector3.Angle(dirWithMagnitude, transform.up);

            return angle <= maxSnapAngle;
        }
    }
}
