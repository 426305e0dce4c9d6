// Stand-in for Unity's Collider: there is no physics; the host sends OnTriggerEnter itself.
namespace UnityEngine
{
    public class Collider : Component
    {
    }
}
