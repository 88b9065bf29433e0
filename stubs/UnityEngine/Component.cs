// Stand-in for the Unity engine (not Unity's code): components, behaviours and coroutines.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal int born;
        internal List<Coroutine> routines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            routines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Host.Call(this, methodName));

        public void StopCoroutine(IEnumerator routine) => routines.RemoveAll(c => c.routine == routine);

        public static void print(object message) => Debug.Log(message);
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        object wait;
        int frame;

        internal bool Ready => wait is WaitForSeconds delay ? Host.time >= delay.until - 1e-6
            : wait is AsyncOperation operation ? operation.isDone
            : wait is WWW www ? www.isDone : frame < Host.frame;

        internal void Step()
        {
            frame = Host.frame;
            bool running = false;
            try
            {
                running = routine.MoveNext();
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            if (running)
                wait = routine.Current;
            else
                owner.routines.Remove(this);
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly double until;

        public WaitForSeconds(float seconds)
        {
            until = Host.time + seconds;
        }
    }
}
