// Stand-in for the Unity engine (UnityEngine), which these machines lack: the members the game scripts
// call, with no renderer. Transforms form a hierarchy and turn about z only; Host runs the frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
        public static Vector3 operator *(float f, Vector3 a) => a * f;

        public static float Magnitude(Vector3 a) => (float)Math.Sqrt(a.x * a.x + a.y * a.y + a.z * a.z);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }
    }

    public static class Mathf
    {
        public const float Rad2Deg = (float)(180 / Math.PI);

        public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);

        public static float Sin(float f) => (float)Math.Sin(f);
    }

    public static class Time
    {
        // The length of the frame being run, set by Host.Frame.
        public static float deltaTime;
    }

    public static class Input
    {
        internal static HashSet<string> down = new HashSet<string>(), up = new HashSet<string>();

        public static bool GetKeyDown(string key) => down.Contains(key);

        public static bool GetKeyUp(string key) => up.Contains(key);
    }

    public enum PrimitiveType { Quad }

    public class Object
    {
    }

    public class GameObject : Object
    {
        public string name = "New Game Object";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool activeSelf = true;

        public GameObject() { transform = (Transform)AddComponent(typeof(Transform)); }

        // Finds the type by its name among the loaded assemblies: game scripts have no namespace, engine types have this one.
        public Component AddComponent(string className) =>
            AddComponent(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className) ?? a.GetType("UnityEngine." + className)).First(t => t != null));

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            Host.components.Add(component);
            return component;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        /// <summary>
        /// Inactive children are searched too, unlike Unity, which by default returns a component
        /// only from an active object.
        /// </summary>
        public Component GetComponentInChildren(Type type) =>
            GetComponent(type) ?? transform.children.Select(t => t.gameObject.GetComponentInChildren(type)).FirstOrDefault(c => c != null);

        public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));

        public Collider collider => (Collider)GetComponent(typeof(Collider));

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only the flag changes here; Unity also calls OnEnable or OnDisable on the object's
        /// enabled behaviours.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        // A quad: a renderer with its own material and a collider one unit square.
        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            GameObject go = new GameObject();
            go.name = type.ToString();
            go.AddComponent(typeof(Renderer));
            go.AddComponent(typeof(Collider));
            return go;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public string name { get => gameObject.name; set => gameObject.name = value; }

        public Renderer renderer => gameObject.renderer;

        public Component GetComponent(Type type) => gameObject.GetComponent(type);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>
        /// Writes to standard output, where Unity sends the message to its log.
        /// </summary>
        public static void print(object message) { Console.WriteLine(message); }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal float localAngle;
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        float angle => localAngle + (parentTransform == null ? 0 : parentTransform.angle);

        static Vector3 Turn(Vector3 v, float degrees)
        {
            double radians = degrees * Math.PI / 180;
            float cos = (float)Math.Cos(radians), sin = (float)Math.Sin(radians);
            return new Vector3(v.x * cos - v.y * sin, v.x * sin + v.y * cos, v.z);
        }

        /// <summary>
        /// World position ignores every parent's localScale, unlike Unity, where a parent's scale
        /// also stretches its children's offsets.
        /// </summary>
        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + Turn(localPosition, parentTransform.angle);
            set => localPosition = parentTransform == null ? value : Turn(value - parentTransform.position, -parentTransform.angle);
        }

        // z reads back in [0, 360), as the engine gives it.
        public Vector3 eulerAngles
        {
            get => new Vector3(0, 0, (angle % 360 + 360) % 360);
            // Only z is kept; Unity sets the angles about all three axes.
            set => localAngle = value.z - (parentTransform == null ? 0 : parentTransform.angle);
        }

        // Keeps the world position and rotation, as the engine does.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position, e = eulerAngles;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                eulerAngles = e;
            }
        }

        public Vector3 up => Turn(Vector3.up, angle);

        public Vector3 right => Turn(Vector3.right, angle);

        public void Translate(Vector3 v) { position = position + Turn(v, angle); }

        /// <summary>
        /// Only v.z is used, as a turn about z; Unity also turns about x and y.
        /// </summary>
        public void Rotate(Vector3 v) { localAngle += v.z; }
    }

    public class Material
    {
        public Color color = new Color(1, 1, 1);
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    // As it stands this is the quad's own collider, one unit square about its object.
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        internal virtual Vector3 Centre => transform.position;

        internal virtual Vector3 Extents => new Vector3(0.5f, 0.5f, 0);
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        internal override Vector3 Centre => transform.position + center;

        internal override Vector3 Extents => size * 0.5f;
    }

    /// <summary>
    /// Nothing moves a Rigidbody in this stub; in Unity a body that is not kinematic falls under
    /// gravity and is pushed by contacts.
    /// </summary>
    public class Rigidbody : Component
    {
        public bool isKinematic;
    }
}
