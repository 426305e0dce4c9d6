// Stand-in for Unity's WaitForEndOfFrame: a coroutine yielding it resumes at the end of the frame.
namespace UnityEngine
{
    public class WaitForEndOfFrame
    {
    }
}
