// Stand-in for Unity's Texture: a blank placeholder for the art.
namespace UnityEngine
{
    public class Texture : Object
    {
    }
}
