// Stand-in for the Unity engine: UnityEvent, UnityEvent<T>, UnityAction.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    [Serializable]
    public abstract class UnityEventBase
    {
        internal List<Delegate> listeners = new List<Delegate>();

        // Like a scene file's persistent listeners: a component's named method is kept (re-pointed at the copy
        // when its target is inside the cloned hierarchy); runtime closures are not copied.
        internal UnityEventBase CloneFor(Dictionary<object, object> map)
        {
            var copy = (UnityEventBase)MemberwiseClone();
            copy.listeners = new List<Delegate>();
            foreach (var d in listeners)
            {
                if (d.Target is not Object target || d.Method.Name.StartsWith("<")) continue;
                var t = map.TryGetValue(target, out var m) ? m : target;
                copy.listeners.Add(Delegate.CreateDelegate(d.GetType(), t, d.Method));
            }
            return copy;
        }

        protected void Call(params object[] args)
        {
            foreach (var d in listeners.ToArray())
            {
                try { d.DynamicInvoke(d.Method.GetParameters().Length == 0 ? null : args); }
                catch (System.Reflection.TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            }
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke() => Call();
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => listeners.Add(call);
        // A scene file may wire a method without arguments to an event with one (a persistent call).
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void RemoveListener(UnityAction<T0> call) => listeners.Remove(call);
        public void Invoke(T0 arg0) => Call(arg0);
    }
}
