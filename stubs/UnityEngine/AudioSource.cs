// Stand-in for Unity's AudioSource: no sound is made; it records whether it is playing.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }

        public void Stop() { isPlaying = false; }
    }
}
