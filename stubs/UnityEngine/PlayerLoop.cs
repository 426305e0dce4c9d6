// The host's part of the engine stand-in, and the one class here that is not Unity API: it plays
// the scene's behaviours frame by frame as Unity's player loop would (Awake and OnEnable on adding
// and activation, then each frame Start once, Update, coroutines and due Invokes).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour owner, string name, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        static int frameCount;

        /// <summary>The scene the scripts last asked SceneManager to load, for the host to build.</summary>
        public static string SceneToLoad;

        /// <summary>
        /// Unlike Unity, whose Time.time follows the real clock, each frame here adds exactly dt,
        /// 0.02 s by default, however long the frame took.
        /// </summary>
        public static void Frame(float dt = 0.02f)
        {
            frameCount++;
            Time.deltaTime = dt;
            Time.time += dt;
            foreach (Behaviour b in Behaviours())
            {
                if (b.started || !b.isActiveAndEnabled)
                    continue;
                b.started = true;
                IEnumerator routine = Call(b, "Start") as IEnumerator;
                if (routine != null)
                    ((MonoBehaviour)b).StartCoroutine(routine);
            }
            foreach (Behaviour b in Behaviours())
                if (b.started && b.isActiveAndEnabled)
                    Call(b, "Update");
            Step(false);
            foreach (var invoke in invokes.ToArray())
            {
                if (invoke.due > Time.time)
                    continue;
                invokes.Remove(invoke);
                if (invoke.owner)
                    Call(invoke.owner, invoke.name);
            }
            Step(true);
        }

        public static void Run(float seconds, float dt = 0.02f)
        {
            // Rounds seconds / dt to whole frames, so at the default step Run(1) plays 50 frames
            // and Run(0.9f) plays 45.
            for (int i = (int)Math.Round(seconds / dt); i > 0; i--)
                Frame(dt);
        }

        /// <summary>Destroys every object, as unloading the scene does.</summary>
        public static void Clear()
        {
            foreach (GameObject go in objects.ToArray())
                if (go)
                    Object.Destroy(go);
            objects.Clear();
            coroutines.Clear();
            invokes.Clear();
            Time.time = 0;
            SceneToLoad = null;
        }

        static List<Behaviour> Behaviours() { return objects.SelectMany(go => go.components.OfType<Behaviour>()).ToList(); }

        /// <summary>Calls Awake, OnEnable and OnDisable where a behaviour's state has changed.</summary>
        internal static void Refresh(GameObject go)
        {
            if (go == null)
                return;
            foreach (Behaviour b in go.GetComponentsInChildren<Behaviour>())
            {
                bool active = b.gameObject.activeInHierarchy;
                if (active && !b.awoken)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
                if (active && b.enabled != b.isOn || !active && b.isOn)
                {
                    b.isOn = !b.isOn;
                    Call(b, b.isOn ? "OnEnable" : "OnDisable");
                }
            }
        }

        /// <summary>Calls a method by name, private or inherited; an exception is logged, as Unity does.</summary>
        internal static object Call(object target, string name, params object[] args)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == args.Length)
                    {
                        try
                        {
                            return m.Invoke(target, args);
                        }
                        catch (TargetInvocationException e)
                        {
                            Debug.Log(e.InnerException);
                            return null;
                        }
                    }
            return null;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, string name, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, name = name };
            c.routines.Push(routine);
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutine(MonoBehaviour owner, string name)
        {
            coroutines.RemoveAll(c => c.owner == owner && c.name == name);
        }

        internal static void Invoke(MonoBehaviour owner, string name, float time)
        {
            invokes.Add((owner, name, Time.time + time));
        }

        static void Step(bool endOfFrame)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (!c.owner || !c.owner.gameObject.activeInHierarchy)
                    coroutines.Remove(c);
                else if (c.endOfFrame == endOfFrame && (endOfFrame || c.frame < frameCount && c.until <= Time.time))
                    Advance(c);
            }
        }

        /// <summary>Runs a coroutine to its next yield; a yielded IEnumerator runs nested in it.</summary>
        static void Advance(Coroutine c)
        {
            try
            {
                while (c.routines.Count > 0)
                {
                    IEnumerator routine = c.routines.Peek();
                    if (!routine.MoveNext())
                    {
                        c.routines.Pop();
                        continue;
                    }
                    if (routine.Current is IEnumerator)
                    {
                        c.routines.Push((IEnumerator)routine.Current);
                        continue;
                    }
                    WaitForSeconds wait = routine.Current as WaitForSeconds;
                    c.frame = frameCount;
                    c.until = Time.time + (wait != null ? wait.seconds : 0);
                    c.endOfFrame = routine.Current is WaitForEndOfFrame;
                    return;
                }
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            coroutines.Remove(c);
        }
    }
}
