// Stand-in for the Unity engine: coroutines, yield instructions, AsyncOperation and Invoke timers.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal int waitFrame;
        internal bool waitedAtEnd;
        internal float until;
        internal bool done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForSecondsRealtime : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float time) { seconds = time; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }

    internal static class Coroutines
    {
        static readonly List<Coroutine> running = new List<Coroutine>();
        static bool atEnd;

        internal static Coroutine Start(MonoBehaviour mb, IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!mb.go.activeInHierarchy || mb.go.isAsset)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = mb, root = routine };
            co.stack.Push(routine);
            running.Add(co);
            Advance(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            while (!co.done)
            {
                var top = co.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Finish(co); return; }
                if (co.done) return;
                if (!moved)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) { Complete(co); return; }
                    continue;
                }
                var y = top.Current;
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                co.wait = y;
                co.waitFrame = Time.frameCount;
                co.waitedAtEnd = atEnd;
                if (y is WaitForSeconds w) co.until = Time.time + w.seconds;
                else if (y is WaitForSecondsRealtime r) co.until = Time.realtimeSinceStartup + r.seconds;
                return;
            }
        }

        static bool Ready(Coroutine co, bool endOfFrame)
        {
            if (co.wait is WaitForEndOfFrame) return endOfFrame && (Time.frameCount > co.waitFrame || !co.waitedAtEnd);
            if (endOfFrame || Time.frameCount <= co.waitFrame) return false;
            return co.wait switch
            {
                WaitForSeconds _ => Time.time >= co.until,
                WaitForSecondsRealtime _ => Time.realtimeSinceStartup >= co.until,
                Coroutine c => c.done,
                AsyncOperation a => a.isDone,
                WWW w => w.isDone,
                _ => true,
            };
        }

        internal static void Resume(bool endOfFrame)
        {
            atEnd = endOfFrame;
            foreach (var co in running.ToArray())
            {
                if (co.done) continue;
                if (!co.owner || !co.owner.go.activeInHierarchy) { Finish(co); continue; }
                if (Ready(co, endOfFrame)) Advance(co);
            }
            atEnd = false;
        }

        // Like Unity, a coroutine waiting on another one goes on in the same frame in which that one ends.
        static void Complete(Coroutine co)
        {
            Finish(co);
            foreach (var w in running.ToArray())
                if (w.wait == co && !w.done && Time.frameCount > w.waitFrame) Advance(w);
        }

        static void Finish(Coroutine co)
        {
            co.done = true;
            running.Remove(co);
        }

        internal static void Stop(MonoBehaviour mb, Coroutine co)
        {
            if (co != null && co.owner == mb) Finish(co);
        }

        internal static void Stop(MonoBehaviour mb, IEnumerator routine)
        {
            foreach (var co in running.ToArray()) if (co.owner == mb && co.root == routine) Finish(co);
        }

        internal static void StopAll(MonoBehaviour mb)
        {
            foreach (var co in running.ToArray()) if (co.owner == mb) Finish(co);
        }
    }

    internal static class Invokes
    {
        sealed class Entry
        {
            public MonoBehaviour owner;
            public string method;
            public float due, rate;
        }

        static readonly List<Entry> entries = new List<Entry>();

        internal static void Add(MonoBehaviour mb, string method, float time, float rate) =>
            entries.Add(new Entry { owner = mb, method = method, due = Time.time + time, rate = rate });

        internal static void Cancel(MonoBehaviour mb, string method) =>
            entries.RemoveAll(e => e.owner == (object)mb && (method == null || e.method == method));

        internal static void Run()
        {
            foreach (var e in entries.ToArray())
            {
                for (int n = 0; n < 1000 && e.due <= Time.time && entries.Contains(e); n++)
                {
                    if (!e.owner) { entries.Remove(e); break; }
                    if (e.rate <= 0) entries.Remove(e);
                    else e.due += e.rate;
                    if (Engine.FindMethod(e.owner.GetType(), e.method) == null)
                        Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.method + " couldn't be called.");
                    else Engine.Send(e.owner, e.method);
                }
            }
        }
    }
}
