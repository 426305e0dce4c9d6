// Stand-in for Unity's BoxCollider: held only, like Collider.
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
    }
}
