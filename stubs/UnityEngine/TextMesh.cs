// Stand-in for Unity's TextMesh: nothing is drawn; it holds its text.
namespace UnityEngine
{
    public class TextMesh : Component
    {
        public string text = "";
    }
}
