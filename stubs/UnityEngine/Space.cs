// Stand-in for Unity's Space: whether Translate moves along world or own axes.
namespace UnityEngine
{
    public enum Space { World, Self }
}
