// Stand-in for Unity's Transform: position and rotation in the hierarchy. Scale is held but not
// passed on to children.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;
        Quaternion localRotation = Quaternion.identity;

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        /// <summary>Reparenting keeps the world position and rotation, as in Unity.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                Attach(value);
                position = p;
                rotation = r;
            }
        }

        internal void Attach(Transform newParent)
        {
            if (parentTransform != null)
                parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent != null)
                newParent.children.Add(this);
        }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
            set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        /// <summary>
        /// Matches direct children by exact name only and gives null when none matches; Unity's
        /// Transform.Find also follows a slash-separated path.
        /// </summary>
        public Transform FindChild(string childName) { return children.Find(c => c.name == childName); }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            position += relativeTo == Space.World ? translation : rotation * translation;
        }

        internal override Component Clone()
        {
            Transform copy = (Transform)base.Clone();
            copy.children = new List<Transform>();
            copy.parentTransform = null;
            return copy;
        }
    }
}
