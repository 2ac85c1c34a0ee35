// Stand-in for the Unity engine (not rebuilt): picking taps: Camera, Ray, Collider2D (a box), Physics2D.Raycast.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        // The enabled camera on the first active object tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (var go in Engine.objects)
                    if (go.tag == "MainCamera" && !go.destroyed && go.activeInHierarchy)
                    {
                        var cam = go.GetComponent<Camera>();
                        if (cam is object && cam.enabled)
                            return cam;
                    }
                return null;
            }
        }

        // One world unit per pixel.
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;

        public Ray ScreenPointToRay(Vector3 position) =>
            new Ray(new Vector3(position.x, position.y, transform.position.z), new Vector3(0f, 0f, 1f));
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    // A box of `size` centred on the object's position.
    public class Collider2D : Behaviour
    {
        public Vector2 size { get; set; } = new Vector2(1f, 1f);

        internal bool Contains(Vector2 point)
        {
            var p = transform.position;
            return Mathf.Abs(point.x - p.x) <= size.x / 2f && Mathf.Abs(point.y - p.y) <= size.y / 2f;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Transform transform;
        public Vector2 point;

        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        // The direction is not used: the hit is the collider holding the point, nearest (smallest z) first.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            Collider2D best = null;
            foreach (var go in Engine.objects)
            {
                if (go.destroyed || !go.activeInHierarchy)
                    continue;
                foreach (var c in go.components)
                    if (c is Collider2D col && col.enabled && !col.destroyed && col.Contains(origin)
                        && (best is null || col.transform.position.z < best.transform.position.z))
                        best = col;
            }
            return best is null ? default : new RaycastHit2D { collider = best, transform = best.transform, point = origin };
        }
    }
}
