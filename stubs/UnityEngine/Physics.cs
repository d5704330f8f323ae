// Stand-in for the game engine's 2D physics (no real physics here): box colliders, point tests
// and the overlaps that the frame loop turns into trigger messages.
namespace UnityEngine
{
    /// <summary>
    /// A box of size world units, centred on its transform and scaled by it.
    /// </summary>
    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1f, 1f);

        Bounds Box
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                Vector3 centre = transform.position;
                centre.z = 0f;
                return new Bounds(centre, new Vector3(size.x * System.Math.Abs(scale.x), size.y * System.Math.Abs(scale.y), 0f));
            }
        }

        internal bool Contains(Vector2 point)
        {
            return Box.Contains(point);
        }

        internal bool Overlaps(Collider2D other)
        {
            Bounds a = Box;
            Bounds b = other.Box;
            return a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.y <= b.max.y && b.min.y <= a.max.y;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;

        public static implicit operator bool(RaycastHit2D hit)
        {
            return hit.collider != null;
        }
    }

    public static class Physics2D
    {
        /// <summary>
        /// Only the zero direction is met here: a point test against the active colliders, the
        /// first in scene order.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            foreach (Collider2D collider in Object.FindObjectsOfType<Collider2D>(false))
            {
                if (collider.Contains(origin))
                {
                    return new RaycastHit2D { collider = collider };
                }
            }
            return new RaycastHit2D();
        }
    }
}
