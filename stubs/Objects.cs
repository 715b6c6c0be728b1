// Stand-in for the engine's object model: objects with the engine's null check, game objects,
// components, behaviours, transforms and the inspector attributes.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
    public class Object {
        public string name;
        internal bool destroyed;

        /// <summary>A destroyed object compares equal to null, as in the engine.</summary>
        public static bool operator ==(Object a, Object b) {
            bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object x ? this == x : o == null && destroyed;
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

        /// <summary>Takes effect at the end of the current frame.</summary>
        public static void Destroy(Object obj) { if (obj != null) Engine.destroyQueue.Add(obj); }
        public static void DontDestroyOnLoad(Object obj) {
            var go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (go != null) Engine.kept.Add(go.transform.root.gameObject);
        }
        /// <summary>
        /// Only a GameObject can be cloned here, and a component passed as the original throws
        /// InvalidCastException. The engine clones that component's game object and returns the
        /// copy's component.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
            Engine.Clone((GameObject)original, position, rotation);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            (T)Instantiate((Object)original, position, rotation);
        internal object Copy() => MemberwiseClone();
    }

    public sealed class GameObject : Object {
        public string tag = "Untagged";
        public int layer;
        internal bool activeSelfValue = true, asset;
        internal readonly List<Component> components = new List<Component>();
        readonly Transform transformValue;
        public Transform transform => destroyed ? throw new MissingReferenceException(name) : transformValue;

        public GameObject(string name = "GameObject") {
            this.name = name;
            transformValue = new Transform { gameObject = this };
            components.Add(transformValue);
            Engine.objects.Add(this);
        }
        public GameObject gameObject => destroyed ? throw new MissingReferenceException(name) : this;
        public bool activeSelf => activeSelfValue;
        public bool activeInHierarchy => activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public bool active { get => activeInHierarchy; set => SetActive(value); }
        /// <summary>
        /// Only the flag changes here; the engine also calls OnEnable or OnDisable on the
        /// behaviours that this turns on or off.
        /// </summary>
        public void SetActive(bool value) => activeSelfValue = value;
        internal bool isAsset => transform.root.gameObject.asset;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type) {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            Engine.live.Add(c);
            return c;
        }
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type) {
            foreach (var c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public static GameObject FindGameObjectWithTag(string tag) {
            // A tag that is not defined gives null in this stub, while the engine throws a
            // UnityException.
            foreach (var g in Engine.objects) if (!g.destroyed && g.tag == tag && g.activeInHierarchy && !g.isAsset) return g;
            return null;
        }
    }

    public class Component : Object {
        internal bool awake, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        internal virtual void Wake() {}
        internal virtual void Tick(float dt) {}
    }

    public class Behaviour : Component {
        /// <summary>
        /// A plain flag here; the engine calls OnEnable or OnDisable when this changes on an active
        /// object.
        /// </summary>
        public bool enabled { get; set; } = true;
    }

    /// <summary>Thrown when a script uses a destroyed game object, as in the engine.</summary>
    public class MissingReferenceException : Exception {
        public MissingReferenceException(string name) : base($"The object {name} has been destroyed but is still used.") {}
    }

    public class YieldInstruction {}
    public class Coroutine : YieldInstruction {}
    public sealed class WaitForSeconds : YieldInstruction {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class MonoBehaviour : Behaviour {
        /// <summary>Runs the code before the first yield at once.</summary>
        public Coroutine StartCoroutine(IEnumerator routine) { Engine.Start(this, routine); return new Coroutine(); }
    }

    public class Transform : Component {
        Vector3 localPositionValue;
        Quaternion localRotationValue = Quaternion.identity;
        Transform parentValue;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get => localPositionValue; set => localPositionValue = value; }
        public Quaternion localRotation { get => localRotationValue; set => localRotationValue = value.normalized; }
        public Vector3 position {
            get => parentValue == null ? localPositionValue : parentValue.position + parentValue.rotation * localPositionValue;
            set => localPositionValue = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * (value - parentValue.position);
        }
        public Quaternion rotation {
            get => parentValue == null ? localRotationValue : parentValue.rotation * localRotationValue;
            set => localRotationValue = parentValue == null ? value.normalized : Quaternion.Inverse(parentValue.rotation) * value.normalized;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;
        public Transform root => parentValue == null ? this : parentValue.root;

        /// <summary>Setting the parent keeps the world pose.</summary>
        public Transform parent {
            get => parentValue;
            set {
                Vector3 p = position; Quaternion r = rotation;
                parentValue?.children.Remove(this);
                parentValue = value;
                value?.children.Add(this);
                position = p; rotation = r;
            }
        }
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
        public void LookAt(Vector3 point) { if (point != position) rotation = Quaternion.LookRotation(point - position); }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) {} }
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute {}
}
