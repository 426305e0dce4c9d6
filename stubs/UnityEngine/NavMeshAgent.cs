// Stand-in for Unity's NavMeshAgent: with no navigation mesh, it moves its object straight toward
// the destination at its speed each frame.
namespace UnityEngine
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float baseOffset;
        Vector3? destination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        void Update()
        {
            if (destination == null)
                return;
            Vector3 toTarget = destination.Value - transform.position;
            float step = speed * Time.deltaTime;
            transform.position = toTarget.magnitude <= step ? destination.Value : transform.position + toTarget / toTarget.magnitude * step;
        }
    }
}
