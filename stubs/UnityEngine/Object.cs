// Stand-in for Unity's Object: the base of everything in a scene. A destroyed object counts as false.
using System;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }

        /// <summary>Copies a GameObject with its children and components.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = ((GameObject)original).Copy(null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            PlayerLoop.Refresh(copy);
            return copy;
        }

        /// <summary>Destroys a GameObject with its children, turning its behaviours off first.</summary>
        public static void Destroy(Object obj)
        {
            GameObject go = (GameObject)obj;
            go.transform.Attach(null);
            foreach (Component c in go.GetComponentsInChildren<Component>())
            {
                Behaviour b = c as Behaviour;
                if (b != null && b.isOn)
                {
                    b.isOn = false;
                    PlayerLoop.Call(b, "OnDisable");
                }
                c.destroyed = c.gameObject.destroyed = true;
                PlayerLoop.objects.Remove(c.gameObject);
            }
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in PlayerLoop.objects)
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (type.IsInstanceOfType(c))
                            return c;
            return null;
        }
    }
}
