// Stand-in for the Unity engine (not Unity's code): Behaviour and MonoBehaviour, with coroutines and Invoke.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class Behaviour : Component
    {
        /// <summary>
        /// Setting it sends neither OnEnable nor OnDisable, unlike Unity; a disabled behaviour is
        /// left out of Start, FixedUpdate, Update and OnGUI.
        /// </summary>
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        // Runs synchronously up to the first yield.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartByName(methodName, Array.Empty<object>());
        }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            return StartByName(methodName, new[] { value });
        }

        // A wrong argument type throws to the caller, as reflection does.
        Coroutine StartByName(string methodName, object[] args)
        {
            MethodInfo m = Engine.FindMethod(GetType(), methodName);
            if (m == null)
            {
                Engine.ReportError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            var routine = (IEnumerator)m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
            return Engine.StartCoroutine(this, routine, methodName);
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Engine.CoroutineState s in Engine.coroutines)
            {
                if (ReferenceEquals(s.owner, this) && s.method == methodName)
                {
                    s.done = true;
                }
            }
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Engine.CoroutineState s in Engine.coroutines)
            {
                if (ReferenceEquals(s.owner, this) && ReferenceEquals(s.routine, routine))
                {
                    s.done = true;
                }
            }
        }

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.InvokeState { owner = this, method = methodName, due = Engine.time + time, rate = -1f });
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.InvokeState { owner = this, method = methodName, due = Engine.time + time, rate = repeatRate });
        }

        public void CancelInvoke(string methodName)
        {
            foreach (Engine.InvokeState s in Engine.invokes)
            {
                if (ReferenceEquals(s.owner, this) && s.method == methodName)
                {
                    s.cancelled = true;
                }
            }
        }
    }

    public sealed class Coroutine
    {
        internal Coroutine()
        {
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        /// <summary>
        /// The bounds are dropped, where Unity keeps them in its min and max fields.
        /// </summary>
        public RangeAttribute(float min, float max)
        {
        }
    }
}
