// Stand-in for Unity's RaycastHit: there is no physics here, so it holds nothing.
namespace UnityEngine
{
    public struct RaycastHit
    {
    }
}
