// Stand-in for Unity's GameObject: a named, tagged holder of components in the scene's hierarchy.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// GetComponentsInChildren and GetComponentInChildren here also return components of inactive
    /// children, where Unity skips those by default. Copy clones each component member by member,
    /// so its references to objects inside the original still point there, unlike Unity's
    /// Instantiate, which redirects them to the copy.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public string tag = "Untagged";

        public Transform transform { get; private set; }

        public GameObject(string name = "New Game Object") : this(name, new Transform()) { }

        GameObject(string name, Transform transform)
        {
            this.name = name;
            this.transform = transform;
            Attach(transform);
            PlayerLoop.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }

        internal bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
            PlayerLoop.Refresh(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            PlayerLoop.Refresh(this);
            return component;
        }

        void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

        public T GetComponentInChildren<T>() where T : Component { return GetComponentsInChildren<T>().FirstOrDefault(); }

        public T[] GetComponentsInChildren<T>() where T : Component
        {
            List<T> found = new List<T>(components.OfType<T>());
            foreach (Transform child in transform.children)
                found.AddRange(child.gameObject.GetComponentsInChildren<T>());
            return found.ToArray();
        }

        /// <summary>Calls the named method on every MonoBehaviour of this object that has it.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
                PlayerLoop.Call(b, methodName, value == null ? new object[0] : new[] { value });
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return PlayerLoop.objects.FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);
        }

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name, (Transform)transform.Clone());
            copy.tag = tag;
            copy.active = active;
            copy.transform.Attach(parent);
            foreach (Component c in components)
                if (c != transform)
                    copy.Attach(c.Clone());
            foreach (Transform child in transform.children)
                child.gameObject.Copy(copy.transform);
            return copy;
        }
    }
}
