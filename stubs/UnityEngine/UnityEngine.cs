// A stand-in for the Unity engine, not the engine itself: only the members that src/ calls, and
// Engine.Frame in place of the engine's player loop. No rendering, no collisions.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public enum KeyCode { W, A, S, D, Space }

    public struct Vector2 {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
        public static bool operator ==(Vector2 a, Vector2 b) => a.x == b.x && a.y == b.y;
        public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);
        public override bool Equals(object obj) => obj is Vector2 v && v == this;
        public override int GetHashCode() => (x, y).GetHashCode();
    }

    public struct Vector3 {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Color {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Mathf {
        public static float Floor(float f) => MathF.Floor(f);
    }

    public static class Random {
        /// <summary>max is excluded.</summary>
        public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
    }

    public static class Input {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = held;
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
    }

    public class Object {
        /// <summary>A copy of the object with copies of its components, its tag, position and active state.</summary>
        public static GameObject Instantiate(GameObject original) {
            GameObject copy = new GameObject(original.name) { tag = original.tag, active = original.active };
            copy.components.Clear();
            copy.components.AddRange(original.components.Select(c => c.CopyTo(copy)));
            return copy;
        }

        public static void Destroy(GameObject obj) {
            obj.destroyed = true;
            Engine.objects.Remove(obj);
        }
    }

    public class GameObject : Object {
        public string name, tag;
        internal bool active = true, destroyed;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name) {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform => GetComponent<Transform>();
        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component, new() {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>Active objects only, as in the engine.</summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.active && o.tag == tag).ToArray();
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal Component CopyTo(GameObject owner) {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            if (copy is MonoBehaviour behaviour) behaviour.update = null;
            return copy;
        }
    }

    public class Transform : Component { public Vector3 position; }
    public class Camera : Component { }
    public class Rigidbody2D : Component { public Vector2 velocity; }
    public class SpriteRenderer : Component {
        public Color color = new Color(1, 1, 1, 1);
        public bool flipX;
    }

    public class MonoBehaviour : Component {
        /// <summary>Set once Start has run.</summary>
        internal Action update;
    }

    /// <summary>The engine's part: the live objects and the frame that steps them.</summary>
    public static class Engine {
        public const float frameTime = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();

        public static void Clear() => objects.Clear();

        /// <summary>
        /// One frame with the given keys held: Start once on each behaviour of an active object,
        /// then Update on each, then each Rigidbody2D moves its transform by its velocity. A
        /// behaviour added during the frame starts in the next one.
        /// </summary>
        public static void Frame(params KeyCode[] keys) {
            Input.before = Input.held;
            Input.held = new HashSet<KeyCode>(keys);
            List<MonoBehaviour> live = objects.Where(o => o.active).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour behaviour in live.Where(b => b.update == null)) {
                Find(behaviour, "Start")();
                behaviour.update = Find(behaviour, "Update");
            }
            foreach (MonoBehaviour behaviour in live.Where(b => !b.gameObject.destroyed)) {
                behaviour.update();
            }
            foreach (Rigidbody2D body in objects.Where(o => o.active).SelectMany(o => o.components.OfType<Rigidbody2D>())) {
                body.transform.position.x += body.velocity.x * frameTime;
                body.transform.position.y += body.velocity.y * frameTime;
            }
        }

        static Action Find(MonoBehaviour behaviour, string name) {
            MethodInfo method = behaviour.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method == null ? () => { } : (Action)method.CreateDelegate(typeof(Action), behaviour);
        }
    }
}
