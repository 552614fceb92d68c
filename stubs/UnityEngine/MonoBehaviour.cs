// Stand-in for the Unity engine: MonoBehaviour, coroutines and their yield instructions, Invoke.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, onEnabled, started;

        public Coroutine StartCoroutine(IEnumerator routine) => World.StartRoutine(this, routine);
        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = World.Message(GetType(), methodName, 0);
            if (m != null && typeof(IEnumerator).IsAssignableFrom(m.ReturnType)) return StartCoroutine((IEnumerator)m.Invoke(this, null));
            // Unity logs this message as an error; here it only goes to Player.output, the same
            // way Debug.Log does.
            Player.output("Coroutine '" + methodName + "' couldn't be started!");
            return null;
        }

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0f);
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            World.invokes.Add(new Invocation { owner = this, method = methodName, due = World.time + time, rate = repeatRate });
        }
        public void CancelInvoke() => World.CancelInvokes(this, null);
        public void CancelInvoke(string methodName) => World.CancelInvokes(this, methodName);

        public static void print(object message) => Debug.Log(message);
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal int frame;
        internal double until;
        internal bool done;
        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }
    }
}
