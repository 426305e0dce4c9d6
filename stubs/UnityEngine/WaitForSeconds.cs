// Stand-in for Unity's WaitForSeconds: a coroutine yielding it resumes once the time has passed.
namespace UnityEngine
{
    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
