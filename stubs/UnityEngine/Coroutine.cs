// Plain stand-in of the Unity engine (see README): coroutines and what they wait on.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool done;

        public bool isDone
        {
            get { return done; }
        }

        /// <summary>
        /// Only 0 or 1 in this stub; Unity's load progress passes through values in between.
        /// </summary>
        public float progress
        {
            get { return done ? 1f : 0f; }
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        private readonly MonoBehaviour host;
        internal readonly string methodName;
        internal bool finished;
        private object waitingOn;
        private float waitUntil;

        internal Coroutine(IEnumerator routine, MonoBehaviour host)
        {
            this.host = host;
            stack.Push(routine);
            string typeName = routine.GetType().Name;
            int open = typeName.IndexOf('<');
            int close = typeName.IndexOf('>');
            methodName = open >= 0 && close > open ? typeName.Substring(open + 1, close - open - 1) : typeName;
        }

        private bool Waiting()
        {
            switch (waitingOn)
            {
                case WaitForSeconds _:
                    return Time.time < waitUntil;
                case WWW www:
                    return !www.isDone;
                case Coroutine c:
                    return !c.finished;
                case AsyncOperation op:
                    return !op.isDone;
                default:
                    return false;
            }
        }

        // Runs the routine up to its next yield, unless what it waits on is not ready.
        internal void Step()
        {
            if (finished || host == null || Waiting())
            {
                return;
            }
            waitingOn = null;
            while (stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                if (!top.MoveNext())
                {
                    stack.Pop();
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested)
                {
                    stack.Push(nested);
                    continue;
                }
                waitingOn = current;
                if (current is WaitForSeconds w)
                {
                    waitUntil = Time.time + w.seconds;
                }
                return;
            }
            finished = true;
        }
    }
}
