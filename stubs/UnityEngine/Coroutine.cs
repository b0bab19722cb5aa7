// Stand-in for Unity's Coroutine, YieldInstruction, WaitForSeconds and AsyncOperation (UnityEngine): coroutines stepped by Host's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool done;
        public bool isDone { get { return done; } }
        /// <summary>
        /// The value is only ever 0 or 1 here, while Unity also reports the values in between as
        /// the operation runs.
        /// </summary>
        public float progress { get { return done ? 1f : 0f; } }
        public int priority { get; set; }
        public bool allowSceneActivation { get; set; } = true;
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal static readonly List<Coroutine> running = new List<Coroutine>();

        readonly MonoBehaviour owner;
        readonly string methodName;
        readonly IEnumerator first;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object waitFor;
        int yieldFrame;
        double resumeTime;
        internal bool done;

        Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner; this.methodName = methodName; first = routine;
            stack.Push(routine);
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (owner.gameObject != null && !owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine(owner, routine, methodName);
            running.Add(c);
            c.Step();   // runs at once up to its first yield, as Unity does
            return c;
        }

        internal static void Stop(MonoBehaviour owner, string methodName)
        {
            foreach (var c in running.ToList())
                if (ReferenceEquals(c.owner, owner) && (methodName == null || c.methodName == methodName)) c.Finish();
        }
        internal static void Stop(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (var c in running.ToList())
                if (ReferenceEquals(c.owner, owner) && ReferenceEquals(c.first, routine)) c.Finish();
        }

        internal void Finish() { done = true; running.Remove(this); }

        bool Ready()
        {
            switch (waitFor)
            {
                case WaitForSeconds _: return Time.preciseTime >= resumeTime - 1e-6;
                case WWW w: return w.isDone;
                case AsyncOperation a: return a.isDone;
                case Coroutine c: return c.done;
                default: return Time.frameCount > yieldFrame;
            }
        }

        void Step()
        {
            while (!done)
            {
                var top = stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Finish(); return; }
                if (done) return;
                if (!moved)
                {
                    stack.Pop();
                    if (stack.Count == 0) { Finish(); return; }
                    continue;
                }
                var y = top.Current;
                if (y is IEnumerator nested) { stack.Push(nested); continue; }
                waitFor = y;
                yieldFrame = Time.frameCount;
                if (y is WaitForSeconds w) resumeTime = Time.preciseTime + w.seconds;
                return;
            }
        }

        // one pass of the frame loop: resumes every coroutine whose wait is over
        internal static void RunAll()
        {
            foreach (var c in running.ToList())
            {
                if (c.done) continue;
                if (c.owner.destroyed || (c.owner.gameObject != null && !c.owner.gameObject.activeInHierarchy)) { c.Finish(); continue; }
                if (c.Ready()) c.Step();
            }
        }
    }
}
