// Stand-in of the Unity engine (UnityEngine): the engine's own components (every object carries
// them, made at first ask), the camera's projection and the plain physics: Rigidbody motion,
// sphere overlaps sending OnCollisionEnter / OnTriggerEnter, and Physics.Raycast.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class TextMesh : Component
    {
        public string text = string.Empty;
        public int fontSize;
        public float characterSize = 1;
    }

    public class Material
    {
        public Color color = Color.white;
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public void SetColor(string name, Color value) => colors[name] = value;
        public Color GetColor(string name) => colors.TryGetValue(name, out var c) ? c : color;
        internal Material Copy() { var m = new Material { color = color }; foreach (var kv in colors) m.colors[kv.Key] = kv.Value; return m; }
    }

    public class Renderer : Component
    {
        public Material[] materials = { new Material() };
        internal override Component Copy()
        {
            var r = (Renderer)base.Copy();
            r.materials = materials.Select(m => m.Copy()).ToArray();
            return r;
        }
    }

    public class MeshRenderer : Renderer { }
    public class Halo : Behaviour { }
    public class AudioClip : Object { }
    public class Font : Object { }
    public class GUIStyle { }

    public class AudioSource : Component
    {
        // pas de haut-parleur ici : le son n'est pas joué
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }

    public class ConstantForce : Component
    {
        public Vector3 torque;
        public Vector3 relativeTorque;
    }

    public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public float mass = 1;
        public RigidbodyConstraints constraints;
        internal float angularDrag = 0.05f, maxAngularVelocity = 7;

        // l'inertie que Unity tire du collider : une sphère de rayon r, 2/5·m·r²
        internal float Inertia { get { float r = gameObject.TryGetComponent<SphereCollider>(out var c) ? c.WorldRadius : 1; return 0.4f * mass * r * r; } }

        public void AddRelativeForce(float x, float y, float z) => AddRelativeForce(new Vector3(x, y, z));
        public void AddRelativeForce(Vector3 force) => velocity += transform.rotation * force / mass * Time.deltaTime;
        public void AddRelativeTorque(float x, float y, float z) => angularVelocity += transform.rotation * new Vector3(x, y, z) / Inertia * Time.deltaTime;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal float WorldRadius { get { var s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); } }
    }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
        public Vector3 GetPoint(float distance) => origin + direction * distance;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
        public Transform transform => collider.transform;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public int pixelWidth => Screen.width;
        public int pixelHeight => Screen.height;
        float Aspect => (float)pixelWidth / pixelHeight;
        float TanHalf => MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2);

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            var l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            return new Vector3(0.5f + l.x / (l.z * TanHalf * Aspect) / 2, 0.5f + l.y / (l.z * TanHalf) / 2, l.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var v = WorldToViewportPoint(p);
            return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z);
        }

        public Ray ScreenPointToRay(Vector3 s)
        {
            var d = new Vector3((s.x / pixelWidth * 2 - 1) * TanHalf * Aspect, (s.y / pixelHeight * 2 - 1) * TanHalf, 1);
            return new Ray(transform.position, transform.rotation * d);
        }
    }

    public static class Physics
    {
        static HashSet<(SphereCollider, SphereCollider)> touching = new HashSet<(SphereCollider, SphereCollider)>();

        internal static void Reset() => touching.Clear();

        /// <summary>
        /// Only the first live SphereCollider of each object takes part; any other collider type is
        /// invisible to raycasts and contacts here.
        /// </summary>
        static List<SphereCollider> Colliders() => Engine.Live().Select(g => g.components.OfType<SphereCollider>().FirstOrDefault(c => !c.destroyed)).Where(c => c != null).ToList();

        static Rigidbody Body(GameObject g) => g.components.OfType<Rigidbody>().FirstOrDefault(r => !r.destroyed);

        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = default;
            float best = float.MaxValue;
            foreach (var c in Colliders())
            {
                var oc = ray.origin - c.transform.position;
                float b = Vector3.Dot(oc, ray.direction), r = c.WorldRadius;
                float disc = b * b - (oc.sqrMagnitude - r * r);
                if (disc < 0) continue;
                float t = -b - MathF.Sqrt(disc);
                // When the origin is inside a sphere, this stub hits at the exit point. Unity's
                // Raycast does not detect colliders that contain its origin.
                if (t < 0) t = -b + MathF.Sqrt(disc);
                if (t < 0 || t >= best) continue;
                best = t;
                hit = new RaycastHit { collider = c, distance = t, point = ray.GetPoint(t) };
            }
            return best < float.MaxValue;
        }

        // un pas de physique : mouvement des corps, puis les contacts qui commencent
        internal static void Step()
        {
            float dt = Time.deltaTime;
            foreach (var g in Engine.Live().ToList())
            {
                var rb = Body(g);
                if (rb == null) continue;
                if (rb.constraints == RigidbodyConstraints.FreezeAll) { rb.velocity = Vector3.zero; rb.angularVelocity = Vector3.zero; continue; }
                var cf = g.components.OfType<ConstantForce>().FirstOrDefault();
                if (cf != null) rb.angularVelocity += (cf.torque + g.transform.rotation * cf.relativeTorque) / rb.Inertia * dt;
                // la rotation freinée par angularDrag, bornée à maxAngularVelocity
                rb.angularVelocity *= Math.Max(0, 1 - rb.angularDrag * dt);
                if (rb.angularVelocity.magnitude > rb.maxAngularVelocity) rb.angularVelocity = rb.angularVelocity.normalized * rb.maxAngularVelocity;
                // There is no gravity and no collision response here. Bodies keep their velocity
                // through contacts, unlike Unity, where useGravity defaults to true and solid
                // colliders push apart.
                g.transform.position += rb.velocity * dt;
                var w = rb.angularVelocity * dt;
                if (w.sqrMagnitude > 0) g.transform.rotation = Quaternion.AngleAxis(w.magnitude * Mathf.Rad2Deg, w) * g.transform.rotation;
            }

            var all = Colliders();
            var pos = all.Select(c => c.transform.position).ToArray();
            var rad = all.Select(c => c.WorldRadius).ToArray();
            var body = all.Select(c => Body(c.gameObject) != null).ToArray();
            var now = new HashSet<(SphereCollider, SphereCollider)>();
            var began = new List<(SphereCollider, SphereCollider)>();
            for (int i = 0; i < all.Count; i++)
            {
                if (!body[i]) continue;
                for (int j = 0; j < all.Count; j++)
                {
                    if (j == i || (body[j] && j < i)) continue;
                    float r = rad[i] + rad[j];
                    if ((pos[i] - pos[j]).sqrMagnitude >= r * r) continue;
                    var key = all[i].id < all[j].id ? (all[i], all[j]) : (all[j], all[i]);
                    now.Add(key);
                    if (!touching.Contains(key)) began.Add(key);
                }
            }
            touching = now;
            foreach (var (a, b) in began)
            {
                if (a.isTrigger || b.isTrigger)
                {
                    Engine.Send(a.gameObject, "OnTriggerEnter", b);
                    Engine.Send(b.gameObject, "OnTriggerEnter", a);
                }
                else
                {
                    Engine.Send(a.gameObject, "OnCollisionEnter", new Collision { collider = b });
                    Engine.Send(b.gameObject, "OnCollisionEnter", new Collision { collider = a });
                }
            }
        }
    }
}
