// Stand-in for Unity's MonoBehaviour: the enabled flag, the Awake, Start, Update, OnEnable and
// OnDisable messages, and coroutines that wait on null or on WaitForSeconds in scaled time.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        class Routine
        {
            public string name;
            public IEnumerator body;
            public float wait;
        }

        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        readonly List<Routine> routines = new List<Routine>();
        bool isEnabled = true;
        bool started;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (value == isEnabled)
                    return;
                isEnabled = value;
                if (gameObject.activeInHierarchy)
                    Send(value ? "OnEnable" : "OnDisable");
            }
        }

        internal void Added()
        {
            if (!gameObject.activeInHierarchy)
                return;
            Send("Awake");
            Send("OnEnable");
        }

        // Deactivating the GameObject stops its coroutines, as in Unity.
        internal void ActiveChanged(bool on)
        {
            if (!isEnabled)
                return;
            if (!on)
                routines.Clear();
            Send(on ? "OnEnable" : "OnDisable");
        }

        object Send(string message)
        {
            return GetType().GetMethod(message, Flags)?.Invoke(this, null);
        }

        public void StartCoroutine(IEnumerator routine)
        {
            Run(new Routine { body = routine });
        }

        public void StartCoroutine(string methodName)
        {
            Run(new Routine { name = methodName, body = (IEnumerator)Send(methodName) });
        }

        public void StopCoroutine(string methodName)
        {
            routines.RemoveAll(r => r.name == methodName);
        }

        void Run(Routine routine)
        {
            routines.Add(routine);
            Step(routine);
        }

        /// <summary>
        /// Any yield other than WaitForSeconds, a nested IEnumerator included, waits one frame
        /// here; Unity runs a nested routine to its end first.
        /// </summary>
        void Step(Routine routine)
        {
            if (!routine.body.MoveNext())
                routines.Remove(routine);
            else
                routine.wait = routine.body.Current is WaitForSeconds w ? w.seconds : 0;
        }

        /// <summary>
        /// The loop calls this only while the behaviour is enabled, so its coroutines pause when it
        /// is disabled; in Unity they keep running.
        /// </summary>
        internal void Frame()
        {
            if (!started)
            {
                started = true;
                Send("Start");
            }
            Send("Update");
            foreach (Routine routine in routines.ToArray())
            {
                routine.wait -= Time.deltaTime;
                // The margin absorbs float rounding of the summed frame steps.
                if (routine.wait <= 0.0001f && routines.Contains(routine))
                    Step(routine);
            }
        }
    }
}
