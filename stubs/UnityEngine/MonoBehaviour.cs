// Stand-in for Unity's MonoBehaviour: a script, with coroutines and delayed calls run by the player loop.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(string methodName)
        {
            return PlayerLoop.StartCoroutine(this, methodName, (IEnumerator)PlayerLoop.Call(this, methodName));
        }

        public Coroutine StartCoroutine(IEnumerator routine) { return PlayerLoop.StartCoroutine(this, null, routine); }

        public void StopCoroutine(string methodName) { PlayerLoop.StopCoroutine(this, methodName); }

        public void Invoke(string methodName, float time) { PlayerLoop.Invoke(this, methodName, time); }
    }
}
