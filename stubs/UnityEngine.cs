// Stand-in for the Unity engine's core types (UnityEngine): only the members that the scripts in
// src/ call, plus the little that the start (example/) needs to play the host. It is not Unity.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Q = System.Numerics.Quaternion;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // False for null and for a removed object, as in the engine.
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object obj) => Engine.Destroy(obj);
        public static void DontDestroyOnLoad(Object target) =>
            ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.Active.SelectMany(g => g.components).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { name = name, gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (destroyed) throw new InvalidOperationException($"{name} has been removed");
            if (active == value) return;
            active = value;
            Engine.Print(name + (value ? " shown" : " hidden"));
            if (activeInHierarchy) Engine.Awaken();
        }

        public bool CompareTag(string tag) => this.tag == tag;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { name = name, gameObject = this };
            components.Add(component);
            if (!Engine.loading && activeInHierarchy) Engine.Awaken();
            return component;
        }

        /// <summary>
        /// A method that no behaviour has is skipped silently here, while Unity by default logs an
        /// error that the message had no receiver.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList()) Engine.Call(behaviour, methodName, value);
        }

        public static GameObject Find(string name) => Engine.Active.FirstOrDefault(g => g.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        bool on = true;
        public bool enabled
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                Engine.Print($"{name}: {GetType().Name} {(value ? "enabled" : "disabled")}");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
    }

    public class Transform : Component
    {
        const float Deg = MathF.PI / 180;
        Q rotation = Q.Identity;
        public Vector3 position;
        public Transform parent;

        // Angles in degrees, applied z, then x, then y, as the engine does.
        public Vector3 eulerAngles
        {
            get
            {
                Q q = rotation;
                float x = MathF.Asin(Math.Clamp(2 * (q.W * q.X - q.Y * q.Z), -1, 1));
                float y = MathF.Atan2(2 * (q.W * q.Y + q.X * q.Z), 1 - 2 * (q.X * q.X + q.Y * q.Y));
                float z = MathF.Atan2(2 * (q.W * q.Z + q.X * q.Y), 1 - 2 * (q.X * q.X + q.Z * q.Z));
                return new Vector3(Degrees(x), Degrees(y), Degrees(z));
            }
            set => rotation = Euler(value.x, value.y, value.z);
        }

        // Turns about the object's own axes.
        public void Rotate(float xAngle, float yAngle, float zAngle) =>
            rotation = Q.Normalize(rotation * Euler(xAngle, yAngle, zAngle));

        static Q Euler(float x, float y, float z) => Q.CreateFromYawPitchRoll(y * Deg, x * Deg, z * Deg);
        /// <summary>
        /// Rounds to three decimals, which Unity's eulerAngles does not.
        /// </summary>
        static float Degrees(float radians) => (MathF.Round(radians / Deg, 3) % 360 + 360) % 360;
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public override string ToString() => string.Create(CultureInfo.InvariantCulture, $"({x:0.##}, {y:0.##}, {z:0.##})");
    }

    public class Camera : Behaviour
    {
        public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.CompareTag("MainCamera"));
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> flags = new Dictionary<string, bool>();

        public bool GetBool(string name) => flags.TryGetValue(name, out bool value) && value;

        public void SetBool(string name, bool value)
        {
            if (GetBool(name) == value) return;
            flags[name] = value;
            Engine.Print($"{this.name}: {name} {(value ? "on" : "off")}");
        }
    }

    public class Rigidbody : Component { }
    public class Collider : Component { }
    public class Canvas : Behaviour { }
    public class Sprite : Object { }

    public static class Input
    {
        // Set by the host: the key held, the mouse's move each frame, a button let go in this frame.
        public static string key;
        public static float mouseX, mouseY;
        public static bool mouseUp;

        public static bool GetKey(string name) => key == name;
        public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
        /// <summary>
        /// An unknown axis name gives 0 here; Unity throws an ArgumentException for an axis that is
        /// not set up.
        /// </summary>
        public static float GetAxis(string axisName) => axisName == "Mouse X" ? mouseX : axisName == "Mouse Y" ? mouseY : 0;
    }

    public static class Time
    {
        /// <summary>
        /// Fixed here, so every frame lasts 0.02 seconds and time is the frame count times 0.02; in
        /// Unity both follow the real frame rate.
        /// </summary>
        public static float deltaTime => 0.02f;
        public static float time => Engine.frame * deltaTime;
    }

    public static class Application
    {
        public static void Quit()
        {
            Engine.quit = true;
            Engine.Print("quit");
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponentAttribute : Attribute
    {
        /// <summary>
        /// The type is ignored: unlike Unity, AddComponent here never adds the required component.
        /// </summary>
        public RequireComponentAttribute(Type type) { }
    }
}
