// Stand-in for Unity's Component: a part of a GameObject, with the lookups Unity gives it.
namespace UnityEngine
{
    /// <summary>
    /// GetComponentInParent here also climbs through inactive objects, while Unity by default
    /// returns only components on active GameObjects.
    /// </summary>
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

        public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }

        public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.GetComponentsInChildren<T>(); }

        public T GetComponentInParent<T>() where T : Component
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.GetComponent<T>();
                if (found != null)
                    return found;
            }
            return null;
        }

        public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }

        internal virtual Component Clone() { return (Component)MemberwiseClone(); }
    }
}
