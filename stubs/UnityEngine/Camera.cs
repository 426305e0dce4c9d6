// Stand-in for Unity's Camera: nothing is rendered; it is only switched on and off.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
    }
}
