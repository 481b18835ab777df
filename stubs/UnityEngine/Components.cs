// Stand-in for the Unity engine: a plain replacement that lets the game's scripts run; not Unity's code.
// Colliders with plain overlap tests, and the components the scripts call (shared/STANDIN.md).
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public Vector3 center { get; set; }

        internal Vector3 Middle { get { return Vector3.Sum(transform.position, center); } }
        internal virtual Vector3 Half { get { return new Vector3(0, 0, 0); } }
        internal virtual float Radius { get { return 0; } }
        internal float Front { get { return Middle.z - (this is SphereCollider ? Radius : Half.z); } }

        // The point of this collider nearest to p.
        internal Vector3 Nearest(Vector3 p)
        {
            Vector3 m = Middle, h = Half;
            if (this is SphereCollider)
            {
                Vector3 d = p - m;
                float length = d.magnitude;
                return length <= Radius ? p : Vector3.Sum(m, Vector3.Scale(d, Radius / length));
            }
            return new Vector3(Math.Clamp(p.x, m.x - h.x, m.x + h.x), Math.Clamp(p.y, m.y - h.y, m.y + h.y), Math.Clamp(p.z, m.z - h.z, m.z + h.z));
        }

        internal bool Holds(Vector3 p) { return (Nearest(p) - p).sqrMagnitude <= 1e-12f; }

        internal bool Overlaps(Collider other)
        {
            if (this is BoxCollider && other is BoxCollider)
            {
                // Boxes here ignore the object's rotation and scale, unlike Unity, whose box
                // colliders follow the transform.
                Vector3 d = Middle - other.Middle, h = Vector3.Sum(Half, other.Half);
                return Math.Abs(d.x) < h.x && Math.Abs(d.y) < h.y && Math.Abs(d.z) < h.z;
            }
            if (this is SphereCollider && other is SphereCollider)
                return (Middle - other.Middle).magnitude < Radius + other.Radius;
            Collider sphere = this is SphereCollider ? this : other, box = sphere == this ? other : this;
            return (box.Nearest(sphere.Middle) - sphere.Middle).magnitude < sphere.Radius;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = new Vector3(1, 1, 1);
        internal override Vector3 Half { get { return Vector3.Scale(size, 0.5f); } }
    }

    public class SphereCollider : Collider
    {
        public float radius { get; set; } = 0.5f;
        internal override float Radius { get { return radius; } }
    }

    public class Collision
    {
        internal Collision(Collider other) { collider = other; }
        public Collider collider { get; }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    public class Animator : Behaviour
    {
        /// <summary>The last state played (host-side).</summary>
        public string state { get; private set; }
        /// <summary>
        /// Play only records the state name here; Unity also moves the Animator into that state and
        /// plays its clip.
        /// </summary>
        public void Play(string stateName) { state = stateName; }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop or Pause, as there is no clip to reach its end, unlike
        /// Unity, where a non-looping clip stops by itself.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
    }

    public class SpriteRenderer : Component
    {
        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
    }

    public class Camera
    {
        public static Camera main { get; } = new Camera();

        Camera() { }

        // Screen units map to world units one to one: x and y kept, z as given.
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }
}
