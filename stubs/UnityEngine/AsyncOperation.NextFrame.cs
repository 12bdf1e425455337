// Plain stand-in for Unity's asynchronous operations (UnityEngine is not available here): an operation
// started in one frame finishes after that frame's LateUpdate, so whoever waits on it goes on next frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class AsyncOperation
    {
        static readonly List<KeyValuePair<AsyncOperation, Action>> due = new List<KeyValuePair<AsyncOperation, Action>>();

        static AsyncOperation() { Engine.AfterLateUpdate += FinishDue; }

        /// <summary>Runs finish (the operation's work) and completes the operation at the end of this frame.</summary>
        internal void CompleteNextFrame(Action finish)
        {
            due.Add(new KeyValuePair<AsyncOperation, Action>(this, finish));
        }

        static void FinishDue()
        {
            var now = due.ToArray();
            due.Clear();
            foreach (KeyValuePair<AsyncOperation, Action> op in now)
            {
                op.Value?.Invoke();
                op.Key.Complete();
            }
        }
    }
}
