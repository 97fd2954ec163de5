// Stand-in for the Unity engine: 2D bodies and boxes, the overlap queries, the camera's view, and
// look and sound kept as plain state. No physics engine, renderer or sound device is rebuilt.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's 2D physics, camera, rendering, sound and UI on plain state. Each step moves
    /// bodies axis by axis against solid boxes that are not dynamic, then sends enter and exit
    /// messages based on box overlaps. Visibility is a box test against the camera's orthographic
    /// view.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;
        public bool isKinematic;
        public bool simulated = true;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public virtual Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }

        internal Rigidbody2D attachedBody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody2D>() is Rigidbody2D body) return body;
                return null;
            }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        public override Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                Vector3 center = transform.position + new Vector3(offset.x * s.x, offset.y * s.y);
                return new Bounds(center, new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), 1));
            }
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public static class LayerMask
    {
        /// <summary>
        /// Layer names and indices are fixed in this stub, whereas Unity reads them from the
        /// project's layer settings.
        /// </summary>
        static readonly string[] layers = { "Default", "Ground", "Zombie", "Mep", "caulua", "cauluaok" };
        public static int NameToLayer(string layerName) { return Array.IndexOf(layers, layerName); }
        public static int GetMask(params string[] layerNames)
        {
            return layerNames.Select(NameToLayer).Where(i => i >= 0).Aggregate(0, (mask, i) => mask | 1 << i);
        }
    }

    public static class Physics2D
    {
        const float Gravity = 9.81f, Touch = 0.02f, Skin = 1e-4f;
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        static List<Collider2D> Colliders()
        {
            return Host.objects.Where(g => g.activeInHierarchy && !Host.activating.Contains(g)).SelectMany(g => g.components.OfType<Collider2D>())
                .Where(c => c.enabled && (c.attachedBody == null || c.attachedBody.simulated)).ToList();
        }

        static bool Dynamic(Rigidbody2D body) { return body != null && !body.isKinematic; }

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
        {
            return Colliders().FirstOrDefault(c => (layerMask & 1 << c.gameObject.layer) != 0 && Distance(c.bounds, point) <= radius);
        }

        static float Distance(Bounds b, Vector2 p)
        {
            float dx = Math.Max(Math.Max(b.min.x - p.x, p.x - b.max.x), 0);
            float dy = Math.Max(Math.Max(b.min.y - p.y, p.y - b.max.y), 0);
            return (float)Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>True when the segment crosses a collider on the mask.</summary>
        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
        {
            // This gives the first matching collider in list order, not the nearest one along the
            // segment as Unity does, and it sets no point or distance.
            foreach (Collider2D c in Colliders().Where(c => (layerMask & 1 << c.gameObject.layer) != 0))
            {
                Bounds b = c.bounds;
                float t0 = 0, t1 = 1;
                if (Clip(start.x, end.x - start.x, b.min.x, b.max.x, ref t0, ref t1) && Clip(start.y, end.y - start.y, b.min.y, b.max.y, ref t0, ref t1))
                    return new RaycastHit2D { collider = c };
            }
            return new RaycastHit2D();
        }

        static bool Clip(float from, float delta, float min, float max, ref float t0, ref float t1)
        {
            if (Math.Abs(delta) < 1e-6f) return from >= min && from <= max;
            float a = (min - from) / delta, b = (max - from) / delta;
            t0 = Math.Max(t0, Math.Min(a, b));
            t1 = Math.Min(t1, Math.Max(a, b));
            return t0 <= t1;
        }

        /// <summary>Moves bodies, pushes dynamic ones out of solid boxes, then sends the messages.</summary>
        internal static void Step(float dt)
        {
            List<Collider2D> all = Colliders();
            var walls = all.Where(c => !c.isTrigger && !Dynamic(c.attachedBody)).ToList();
            foreach (Rigidbody2D body in Host.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Rigidbody2D>()).Where(b => b != null && b.simulated).ToList())
            {
                if (!body.isKinematic) body.velocity.y -= Gravity * body.gravityScale * dt;
                Move(body, new Vector3(body.velocity.x * dt, 0), true, all, walls);
                Move(body, new Vector3(0, body.velocity.y * dt), false, all, walls);
            }
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider2D a = all[i], b = all[j];
                    if (a.gameObject == b.gameObject || a.attachedBody == b.attachedBody) continue;
                    if (Overlap(a.bounds, b.bounds, a.isTrigger || b.isTrigger ? 0 : -Touch)) now.Add((a, b));
                }
            var entered = now.Where(p => !touching.Contains(p)).ToList();
            var left = touching.Where(p => !now.Contains(p)).ToList();
            touching = now;
            foreach (var pair in entered)
                Tell(pair, pair.Item1.isTrigger || pair.Item2.isTrigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D");
            // Unlike Unity, no stay messages are ever sent, and solid contacts never send
            // OnCollisionExit2D.
            foreach (var pair in left)
                if (pair.Item1.isTrigger || pair.Item2.isTrigger) Tell(pair, "OnTriggerExit2D");
        }

        /// <summary>Moves along one axis; a dynamic body is pushed back to the face of each solid box
        /// it entered and loses that part of its velocity; a body that does not move on the axis stays.</summary>
        static void Move(Rigidbody2D body, Vector3 step, bool horizontal, List<Collider2D> all, List<Collider2D> walls)
        {
            body.transform.position += step;
            if (body.isKinematic || (horizontal ? step.x : step.y) == 0) return;
            foreach (Collider2D mover in all.Where(c => !c.isTrigger && c.attachedBody == body))
                foreach (Collider2D wall in walls)
                {
                    Bounds a = mover.bounds, b = wall.bounds;
                    float dx = Math.Min(a.max.x, b.max.x) - Math.Max(a.min.x, b.min.x);
                    float dy = Math.Min(a.max.y, b.max.y) - Math.Max(a.min.y, b.min.y);
                    if (dx <= Skin || dy <= Skin) continue;
                    if (horizontal)
                    {
                        bool right = step.x > 0;
                        body.transform.position += new Vector3(right ? b.min.x - a.max.x : b.max.x - a.min.x, 0);
                        body.velocity.x = 0;
                    }
                    else
                    {
                        bool up = step.y > 0;
                        body.transform.position += new Vector3(0, up ? b.min.y - a.max.y : b.max.y - a.min.y);
                        body.velocity.y = 0;
                    }
                }
        }

        /// <summary>A deactivated object leaves its contacts at once; the other side is told.</summary>
        internal static void Forget(GameObject go)
        {
            foreach (var pair in touching.Where(p => p.Item1.gameObject == go || p.Item2.gameObject == go).ToList())
            {
                touching.Remove(pair);
                if (pair.Item1.isTrigger || pair.Item2.isTrigger) Tell(pair, "OnTriggerExit2D");
            }
        }

        static bool Overlap(Bounds a, Bounds b, float margin)
        {
            return a.min.x < b.max.x - margin && b.min.x < a.max.x - margin && a.min.y < b.max.y - margin && b.min.y < a.max.y - margin;
        }

        static void Tell((Collider2D a, Collider2D b) pair, string message)
        {
            bool collision = message == "OnCollisionEnter2D";
            foreach (var (self, other) in new[] { (pair.a, pair.b), (pair.b, pair.a) })
                if (self.gameObject.activeInHierarchy)
                    foreach (MonoBehaviour m in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                        Host.Send(m, message, collision ? null : other);
        }

    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public int cullingMask = -1;

        public static Camera main
        {
            get { return Host.objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float halfHeight = orthographicSize, halfWidth = orthographicSize * Screen.width / Screen.height;
            Vector3 p = transform.position;
            return new Vector3(p.x + (position.x / Screen.width * 2 - 1) * halfWidth, p.y + (position.y / Screen.height * 2 - 1) * halfHeight, p.z + position.z);
        }
    }

    public static class GeometryUtility
    {
        /// <summary>The four sides of the orthographic view, normals pointing inwards.</summary>
        public static Plane[] CalculateFrustumPlanes(Camera camera)
        {
            Vector3 min = camera.ScreenToWorldPoint(new Vector3(0, 0)), max = camera.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height));
            // Only four planes are returned, while Unity also returns the near and far planes, six
            // in all.
            return new[]
            {
                new Plane(new Vector3(1, 0, 0), -min.x), new Plane(new Vector3(-1, 0, 0), max.x),
                new Plane(new Vector3(0, 1, 0), -min.y), new Plane(new Vector3(0, -1, 0), max.y),
            };
        }

        /// <summary>True when the box is at least partly inside every plane.</summary>
        public static bool TestPlanesAABB(Plane[] planes, Bounds bounds)
        {
            foreach (Plane plane in planes)
            {
                Vector3 n = plane.normal, e = bounds.extents;
                Vector3 far = bounds.center + new Vector3(Math.Sign(n.x) * e.x, Math.Sign(n.y) * e.y, Math.Sign(n.z) * e.z);
                if (plane.GetDistanceToPoint(far) < 0) return false;
            }
            return true;
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public void SetTextureOffset(string name, Vector2 value) { offsets[name] = value; }
        public Vector2 GetTextureOffset(string name) { return offsets.TryGetValue(name, out Vector2 v) ? v : new Vector2(); }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial = new Material();

        /// <summary>Whether its bounds are in the main camera's view.</summary>
        public bool isVisible
        {
            get
            {
                Camera cam = Camera.main;
                // This tests only the main camera and uses the transform's scale as the box, while
                // Unity reports whether any camera drew the renderer.
                return enabled && gameObject.activeInHierarchy && cam != null
                    && GeometryUtility.TestPlanesAABB(GeometryUtility.CalculateFrustumPlanes(cam), new Bounds(transform.position, transform.lossyScale));
            }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    /// <summary>A blank placeholder with a name.</summary>
    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Once set, isPlaying stays true because nothing ends the clip, and PlayOneShot changes no
        /// state at all.
        /// </summary>
        public void Play() { isPlaying = clip != null; }
        public void PlayOneShot(AudioClip clip) { }
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        /// <summary>
        /// The stored name is compared exactly, and the layer index passed to
        /// GetCurrentAnimatorStateInfo is ignored.
        /// </summary>
        public bool IsName(string name) { return state == name; }
    }

    public class Animator : Behaviour
    {
        string state;
        public void Play(string stateName) { state = stateName; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { state = state }; }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public float fillAmount = 1f;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public Image image { get { return GetComponent<Image>(); } }
    }
}
