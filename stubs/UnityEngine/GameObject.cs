// Part of a stand-in for the Unity engine: GameObject, Component and Transform.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        // A prefab or loaded asset: kept out of the scene, as Unity keeps assets.
        internal bool asset;

        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
            Attach(new Transform());
        }

        internal static List<GameObject> Live()
        {
            return all.FindAll(go => go && go.activeInHierarchy);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get
            {
                Transform parent = transform.parent;
                return active && (parent == null ? !asset : parent.gameObject.activeInHierarchy);
            }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy) Activate(!was);
        }

        internal void SetActiveQuietly(bool value) { active = value; }

        // Wakes (Awake, OnEnable) or puts to sleep (OnDisable, coroutines stopped) this object and its active children.
        internal void Activate(bool on)
        {
            foreach (Component c in components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (!mb) continue;
                if (on) mb.Wake();
                else mb.Sleep();
            }
            foreach (Transform child in transform.children.ToArray())
                if (child.gameObject.activeSelf) child.gameObject.Activate(on);
        }

        internal void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(required.m_Type0) == null) AddComponent(required.m_Type0);
            Component c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb && !Host.loading && activeInHierarchy) mb.Wake();
            return c;
        }

        public T GetComponent<T>() where T : Component { return GetComponent(typeof(T)) as T; }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c) && c) return c;
            return null;
        }

        public Component GetComponentInChildren(Type type)
        {
            foreach (Component c in GetComponentsInChildren(type, false))
                return c;
            return null;
        }

        public T[] GetComponentsInChildren<T>() where T : Component { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
        {
            return GetComponentsInChildren(typeof(T), includeInactive).ConvertAll(c => (T)c).ToArray();
        }

        List<Component> GetComponentsInChildren(Type type, bool includeInactive)
        {
            List<Component> found = new List<Component>();
            if (!includeInactive && !activeInHierarchy) return found;
            foreach (Component c in components)
                if (type.IsInstanceOfType(c) && c) found.Add(c);
            foreach (Transform child in transform.children)
                found.AddRange(child.gameObject.GetComponentsInChildren(type, includeInactive));
            return found;
        }

        public void SendMessage(string methodName)
        {
            foreach (Component c in components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb) mb.Call(methodName);
            }
        }

        public static GameObject Find(string name)
        {
            return Live().Find(go => go.name == name);
        }

        public static GameObject FindWithTag(string tag)
        {
            return Live().Find(go => go.tag == tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Live().FindAll(go => go.tag == tag).ToArray();
        }

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            GameObject go = new GameObject(type.ToString());
            // Every primitive type gets a MeshCollider in this stub. In Unity, a Cube gets a
            // BoxCollider, a Sphere a SphereCollider, and a Capsule or Cylinder a CapsuleCollider.
            go.AddComponent<Renderer>().sharedMaterial = new Material("Default-Diffuse");
            go.AddComponent<MeshCollider>();
            return go;
        }

        internal override void DestroyNow()
        {
            if (destroyed) return;
            bool wasActive = activeInHierarchy;
            foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyNow();
            if (wasActive) Activate(false);
            foreach (Component c in components.ToArray()) c.destroyed = true;
            transform.parent = null;
            all.Remove(this);
            destroyed = true;
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject go;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public Renderer renderer { get { return go.renderer; } }
        public Animation animation { get { return go.animation; } }

        public override string name { get { return go.name; } set { go.name = value; } }

        public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
        public Component GetComponent(Type type) { return go.GetComponent(type); }
        public Component GetComponentInChildren(Type type) { return go.GetComponentInChildren(type); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component { return go.GetComponentsInChildren<T>(includeInactive); }
        public void SendMessage(string methodName) { go.SendMessage(methodName); }

        // After Instantiate has copied the fields: engine components copy what they hold by reference.
        internal virtual void Cloned() { }

        internal virtual void EngineUpdate(float deltaTime) { }

        internal override void DestroyNow()
        {
            if (destroyed || this is Transform) return;
            MonoBehaviour mb = this as MonoBehaviour;
            if (mb && go.activeInHierarchy) mb.Sleep();
            go.components.Remove(this);
            destroyed = true;
        }
    }

    public class Transform : Component
    {
        [NonSerialized] Transform parentTransform;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                // Unity keeps the world position when the parent changes.
                Vector3 world = position;
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
                // Only the world position is kept here. Unity also keeps the world rotation and
                // scale.
                position = world;
            }
        }

        internal void CopyLocal(Transform source, Transform parent)
        {
            parentTransform = parent;
            if (parent != null) parent.children.Add(this);
            localPosition = source.localPosition;
            localRotation = source.localRotation;
            localScale = source.localScale;
        }

        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

        public Vector3 position
        {
            // The world position here is the parent's position plus localPosition, ignoring the
            // parent's rotation and scale, unlike Unity, which applies both.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

        public void Rotate(Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler(eulerAngles); }

        /// <summary>
        /// Only direct children whose name matches exactly are found. Unity's Transform.Find also
        /// accepts a path such as "a/b".
        /// </summary>
        public Transform Find(string name) { return children.Find(t => t.name == name); }
        public Transform FindChild(string name) { return Find(name); }
    }
}
