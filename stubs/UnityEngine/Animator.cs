// Stand-in for Unity's Animator: nothing is animated; it records its parameters and the state
// last played.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        Dictionary<string, int> integers = new Dictionary<string, int>();

        public bool applyRootMotion;
        public string playedState;

        public void SetInteger(string name, int value) { integers[name] = value; }

        public int GetInteger(string name)
        {
            int value;
            return integers.TryGetValue(name, out value) ? value : 0;
        }

        /// <summary>
        /// Play only records the state name in this stub, unlike Unity's Animator, which starts
        /// playing that state.
        /// </summary>
        public void Play(string stateName) { playedState = stateName; }

        internal override Component Clone()
        {
            Animator copy = (Animator)base.Clone();
            copy.integers = new Dictionary<string, int>(integers);
            return copy;
        }
    }
}
