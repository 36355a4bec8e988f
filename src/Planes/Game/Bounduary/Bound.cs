/*
 * Moves this object onto one edge of the screen's world rectangle in Awake, with the edge chosen
 * by the serialized boundType.
 */
using Planes.Utilities.ScreenBounds;
using UnityEngine;

namespace Planes.Game.Bounduary
{
    public class Bound : MonoBehaviour
    {
        [SerializeField]
        private BoundType boundType;

        private void Awake()
        {
            SetBoundsCollider(ScreenWorldPoints.ScreenBounds);
        }

        private void SetBoundsCollider(ScreenBounds bounds)
        {
            // Only the coordinate across the edge comes from the screen bounds; the other is 0,
            // and assigning a Vector2 sets z to 0.
            switch (boundType)
            {
                case BoundType.Right:
                    transform.position = new Vector2(bounds.RightBottom.x, 0);
                    break;
                case BoundType.Left:
                    transform.position = new Vector2(bounds.LeftBottom.x, 0);
                    break;
                case BoundType.Top:
                    transform.position = new Vector2(0, bounds.LeftUpper.y);
                    break;
                case BoundType.Bottom:
                    transform.position = new Vector2(0, bounds.LeftBottom.y);
                    break;
                default:
                    // Reached only by a boundType value outside the four named ones.
                    throw new System.ArgumentOutOfRangeException();
            }
        }

        private enum BoundType
        {
            Right,
            Left,
            Top,
            Bottom
        }
    }
}
