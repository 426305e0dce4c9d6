// Stand-in for Unity's Rigidbody: there is no physics simulation; it holds its settings, and a
// force only adds to its velocity (unit mass, as one push).
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool isKinematic;
        public bool useGravity = true;
        public Vector3 velocity;

        public void AddForce(Vector3 force) { velocity += force; }
    }
}
