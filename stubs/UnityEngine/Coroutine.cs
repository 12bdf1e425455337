// Plain stand-in for Unity's coroutines (UnityEngine is not available here): a coroutine runs at once to
// its first yield, then resumes after Update (null, WaitForSeconds, a nested IEnumerator or Coroutine,
// an AsyncOperation, a CustomYieldInstruction) or at the end of the frame (WaitForEndOfFrame).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public partial class AsyncOperation : YieldInstruction
    {
        public virtual bool isDone { get; protected internal set; }
        /// <summary>
        /// Only 0 or 1 here; Unity's progress also passes through the values in between while the
        /// operation runs.
        /// </summary>
        public virtual float progress { get { return isDone ? 1f : 0f; } }
        /// <summary>
        /// Stored but never read here, whereas Unity uses it to order pending asynchronous
        /// operations.
        /// </summary>
        public int priority { get; set; }
        public event Action<AsyncOperation> completed;
        protected internal void Complete() { isDone = true; completed?.Invoke(this); }
    }

    public sealed class Coroutine : YieldInstruction
    {
        static readonly List<Coroutine> running = new List<Coroutine>();
        readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal readonly string methodName;
        object waitFor;
        float resumeAt;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
            methodName = routine.GetType().Name.Split('>')[0].TrimStart('<');
            running.Add(this);
        }

        internal bool Runs(IEnumerator routine) { return stack.Contains(routine); }

        internal void Stop()
        {
            done = true;
            running.Remove(this);
            owner.coroutines.Remove(this);
        }

        internal static void StopAll() { foreach (Coroutine c in running.ToList()) c.Stop(); }

        bool Ready(bool endOfFrame)
        {
            if (waitFor is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame) return false;
            switch (waitFor)
            {
                case WaitForSeconds _: return Time.time >= resumeAt;
                case Coroutine c: return c.done;
                case AsyncOperation op: return op.isDone;
                default: return true;
            }
        }

        internal static void ResumeAll(bool endOfFrame)
        {
            foreach (Coroutine c in running.ToList())
                if (!c.done && c.Ready(endOfFrame)) c.Step();
        }

        /// <summary>Runs the routine on to its next wait.</summary>
        internal void Step()
        {
            while (!done && stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Stop(); return; }
                if (done) return;
                if (!more) { stack.Pop(); waitFor = null; continue; }
                object y = top.Current;
                if (y is IEnumerator nested) { stack.Push(nested); continue; }
                waitFor = y;
                if (y is WaitForSeconds w) resumeAt = Time.time + w.seconds;
                if (y is Coroutine c && c.done) continue;
                return;
            }
            if (!done) Stop();
        }
    }
}
