// Stand-in for Unity's SerializeField attribute: marks a field the editor sets, with no effect here.
namespace UnityEngine
{
    public class SerializeField : System.Attribute
    {
    }
}
