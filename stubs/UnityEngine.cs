// Stand-in for the Unity engine's UnityEngine API: only the types and members the scripts call.
// No sound or picture is made: sources, renderers and lights keep what they are given.
// The frame loop that makes it run is the stand-in's own, in Loop.cs.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class GameObject : Object
    {
        public Transform transform = new Transform();
        internal List<Component> components = new List<Component>();
        internal bool destroyed;

        public GameObject(string name, params System.Type[] components)
        {
            this.name = name;
            Loop.objects.Add(this);
            foreach (System.Type type in components)
                AddComponent(type);
        }

        public static GameObject Find(string name)
        {
            return Loop.objects.Find(o => o.name == name);
        }

        /// <summary>
        /// Unlike Unity, which calls Awake as soon as a component is added, no message is sent
        /// here; Loop sends Start in the next frame and never sends Awake.
        /// </summary>
        public Component AddComponent(System.Type type)
        {
            Component component;
            Resources.constructing = true;
            try { component = (Component)System.Activator.CreateInstance(type); }
            finally { Resources.constructing = false; }
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)components.Find(c => c is T);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public Component GetComponent(string type)
        {
            return gameObject.components.Find(c => c.GetType().Name == type);
        }

        public void StartCoroutine(System.Collections.IEnumerator routine)
        {
            Loop.Resume(this, routine);
        }

        /// <summary>
        /// Takes only a GameObject, unlike Unity's Object.Destroy, which also takes a single
        /// component; as in Unity, the object stays in the scene, and findable, until its frame
        /// ends.
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            obj.destroyed = true;
        }
    }

    public enum Space { World, Self }

    public class Transform
    {
        public Vector3 position;
        public Quaternion rotation = new Quaternion(0, 0, 0, 1);

        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo = Space.Self)
        {
            Quaternion turn = Quaternion.Euler(xAngle, yAngle, zAngle);
            rotation = relativeTo == Space.World ? turn * rotation : rotation * turn;
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 right { get { return new Vector3(1, 0, 0); } }
        public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public static Vector3 back { get { return new Vector3(0, 0, -1); } }

        /// <summary>
        /// Any index other than 0 or 1 gives z here, whereas Unity throws IndexOutOfRangeException.
        /// </summary>
        public float this[int index] { get { return index == 0 ? x : index == 1 ? y : z; } }
        public float magnitude { get { return Mathf.Sqrt(Dot(this, this)); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return a + (b - a) * System.Math.Clamp(t, 0f, 1f);
        }

        // Turns a towards b by the share t of the angle between them, their lengths lerped.
        public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
        {
            t = System.Math.Clamp(t, 0f, 1f);
            float la = a.magnitude, lb = b.magnitude;
            if (la == 0 || lb == 0)
                return Lerp(a, b, t);
            float angle = (float)System.Math.Acos(System.Math.Clamp(Dot(a, b) / (la * lb), -1f, 1f));
            float sin = (float)System.Math.Sin(angle);
            if (sin < 1e-6f)
                return Lerp(a, b, t);
            Vector3 direction = a * ((float)System.Math.Sin((1 - t) * angle) / (sin * la)) + b * ((float)System.Math.Sin(t * angle) / (sin * lb));
            return direction * (la + (lb - la) * t);
        }
    }

    public struct Vector4
    {
        public float x, y, z, w;
        public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static bool operator ==(Vector4 a, Vector4 b)
        {
            float dx = a.x - b.x, dy = a.y - b.y, dz = a.z - b.z, dw = a.w - b.w;
            return dx * dx + dy * dy + dz * dz + dw * dw < 1e-10f;
        }
        public static bool operator !=(Vector4 a, Vector4 b) { return !(a == b); }
        public override bool Equals(object other) { return other is Vector4 && this == (Vector4)other; }
        public override int GetHashCode() { return (x, y, z, w).GetHashCode(); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        // Degrees about z, then x, then y, as Unity turns by Euler angles.
        public static Quaternion Euler(float x, float y, float z)
        {
            return About(0, 1, 0, y) * About(1, 0, 0, x) * About(0, 0, 1, z);
        }
        public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

        static Quaternion About(float x, float y, float z, float degrees)
        {
            double half = degrees * System.Math.PI / 360;
            float sin = (float)System.Math.Sin(half);
            return new Quaternion(x * sin, y * sin, z * sin, (float)System.Math.Cos(half));
        }
    }

    public static class Mathf
    {
        public static float Abs(float f) { return System.Math.Abs(f); }
        public static float Sqrt(float f) { return (float)System.Math.Sqrt(f); }
    }

    public static class Input
    {
        internal static string key;
        public static bool anyKeyDown { get { return key != null; } }
        /// <summary>
        /// An unknown key name just gives false here, where Unity throws an ArgumentException.
        /// </summary>
        public static bool GetKeyDown(string name) { return key == name; }
    }

    public static class Physics
    {
        // True when a solid (non-trigger) collider that does not hold the origin lies on the ray within maxDistance.
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance)
        {
            direction = direction * (1 / direction.magnitude);
            // Every collider is tested as a sphere of its radius, a capsule too, and triggers are
            // skipped, whereas Unity uses each collider's real shape and by default also hits
            // triggers.
            foreach (Collider collider in Loop.All<Collider>())
            {
                Vector3 toCentre = collider.transform.position - origin;
                float along = Vector3.Dot(toCentre, direction);
                float rr = collider.radius * collider.radius;
                float squared = Vector3.Dot(toCentre, toCentre);
                float offRay = squared - along * along;
                if (collider.isTrigger || squared <= rr || offRay > rr)
                    continue;
                float hit = along - Mathf.Sqrt(rr - offRay);
                if (hit >= 0 && hit <= maxDistance)
                    return true;
            }
            return false;
        }
    }

    public class AudioClip : Object { }
    public class Mesh : Object { }
    public class Material : Object { }

    public class AudioSource : Component
    {
        public float volume = 1;
        public List<AudioClip> played = new List<AudioClip>(); // the stand-in's own: what PlayOneShot was given
        public void PlayOneShot(AudioClip clip) { played.Add(clip); }
    }

    public class MeshFilter : Component { public Mesh mesh; }
    public class MeshRenderer : Component { public Material material; }
    public class Animator : Component { }

    public enum LightType { Spot, Directional, Point }

    public class Light : Component
    {
        public Vector4 color;
        public LightType type;
        public float intensity = 1;
        public float range = 10;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        /// <summary>
        /// Stored only: Loop moves bodies by their velocity alone, with no gravity, unlike Unity.
        /// </summary>
        public bool useGravity = true;
    }

    public class Collider : Component
    {
        public bool isTrigger;
        public float radius = 0.5f;
    }
    public class SphereCollider : Collider { }
    public class CapsuleCollider : Collider
    {
        public float height = 2;
        public int direction = 1;
    }
    public class Collision { }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Resources
    {
        static readonly Dictionary<string, System.Type> types = new Dictionary<string, System.Type>
        {
            { ".wav", typeof(AudioClip) }, { ".mat", typeof(Material) }, { ".obj", typeof(Mesh) },
        };

        // As in Unity, a component's constructor may not load: the error is logged and nothing is loaded.
        internal static bool constructing;

        // Finds the asset under Assets/Resources, copied beside the program, by its path without extension; the extension gives its type.
        public static Object Load(string path, System.Type type = null)
        {
            if (constructing)
            {
                System.Console.Error.WriteLine("Resources.Load(\"" + path + "\") refused in a component's constructor: load in Awake or Start");
                return null;
            }
            string file = System.IO.Path.Combine(System.AppContext.BaseDirectory, "Assets", "Resources", path);
            foreach (KeyValuePair<string, System.Type> kind in types)
                if (System.IO.File.Exists(file + kind.Key) && (type == null || type.IsAssignableFrom(kind.Value)))
                {
                    // Each call makes a new empty asset that holds only its name, whereas Unity
                    // gives back the one loaded asset with its data.
                    Object asset = (Object)System.Activator.CreateInstance(kind.Value);
                    asset.name = System.IO.Path.GetFileName(path);
                    return asset;
                }
            return null;
        }
    }
}
