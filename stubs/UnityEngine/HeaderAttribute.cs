// Stand-in for Unity's Header attribute: an editor label, with no effect here.
namespace UnityEngine
{
    public class HeaderAttribute : System.Attribute
    {
        public HeaderAttribute(string header) { }
    }
}
