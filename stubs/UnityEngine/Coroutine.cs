// Stand-in for Unity's Coroutine: a running routine, its nested routines and what it waits for.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal string name;
        internal readonly Stack<IEnumerator> routines = new Stack<IEnumerator>();
        internal int frame;
        internal float until;
        internal bool endOfFrame;
    }
}
