// Stand-in for the Unity engine: Object, GameObject, Component, Behaviour, MonoBehaviour and the inspector attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string _name = "";

        public string name
        {
            get => this is Component c && c.go != null ? c.go.name : _name;
            set { if (this is Component c && c.go != null) c.go.name = value; else _name = value; }
        }

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;
        public static bool operator ==(Object a, Object b)
        {
            bool an = !a, bn = !b;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object other ? this == other : o == null && destroyed;
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        public override string ToString() => destroyed ? "null" : name + " (" + GetType().FullName + ")";

        internal Object ShallowCopy() => (Object)MemberwiseClone();

        public static void Destroy(Object obj, float t = 0f) => Engine.QueueDestroy(obj, t);
        public static void DestroyImmediate(Object obj) => Engine.DestroyNow(obj);
        public static void DontDestroyOnLoad(Object target) => Engine.DontDestroyOnLoad(target);

        public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Instantiate(original);

        public static T FindObjectOfType<T>() where T : Object => Engine.FindComponents(typeof(T)).OfType<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => Engine.FindComponents(typeof(T)).OfType<T>().ToArray();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Transform tr;
        internal SceneData sceneData;
        internal bool isAsset;
        internal bool activeSelfField = true;

        /// <summary>
        /// Any string is accepted as a tag here; Unity throws when a tag that is not defined in the
        /// project is assigned.
        /// </summary>
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            AddComponentRaw(typeof(Transform));
            Engine.Register(this);
            foreach (var t in components) AddComponent(t);
        }

        public Transform transform => tr;
        public GameObject gameObject => this;
        public bool activeSelf => activeSelfField;
        public bool activeInHierarchy => activeSelfField && (tr.parentTr == null || tr.parentTr.go.activeInHierarchy);
        public Scene scene => new Scene(tr.root.go.sceneData);

        public void SetActive(bool value)
        {
            if (activeSelfField == value) return;
            bool was = activeInHierarchy;
            activeSelfField = value;
            if (was != activeInHierarchy) Engine.ActiveChanged(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            var c = AddComponentRaw(type);
            Engine.ComponentAdded(c);
            return c;
        }

        internal Component AddComponentRaw(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (tr != null && tr.GetType() == type) return tr;
                var nt = (Transform)Activator.CreateInstance(type, true);
                nt.go = this;
                if (tr != null)
                {
                    nt.TakeOver(tr);
                    components[components.IndexOf(tr)] = nt;
                    tr.destroyed = true;
                }
                else components.Add(nt);
                tr = nt;
                return nt;
            }
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            var a = GetComponentsInChildren<T>(includeInactive);
            return a.Length > 0 ? a[0] : default;
        }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(this, includeInactive, list);
            return list.ToArray();
        }
        static void Collect<T>(GameObject g, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !g.activeInHierarchy) return;
            foreach (var c in g.components) if (c is T t) list.Add(t);
            foreach (var ch in g.tr.children) Collect(ch.go, includeInactive, list);
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go?.tr;
        public string tag { get => go.tag; set => go.tag = value; }
        /// <summary>
        /// An undefined tag simply compares unequal here, while Unity reports it as an error.
        /// </summary>
        public bool CompareTag(string t) => go.tag == t;
        public T GetComponent<T>() => go.GetComponent<T>();
        public Component GetComponent(Type type) => go.GetComponent(type);
        public T GetComponentInChildren<T>(bool includeInactive = false) => go.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
    }

    public class Behaviour : Component
    {
        internal bool enabledField = true;
        public bool enabled
        {
            get => enabledField;
            set { if (enabledField == value) return; enabledField = value; Engine.EnabledChanged(this); }
        }
        public bool isActiveAndEnabled => enabledField && go != null && go.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, onEnabled, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Coroutines.Start(this, routine);
        public void StopCoroutine(Coroutine routine) => Coroutines.Stop(this, routine);
        public void StopCoroutine(IEnumerator routine) => Coroutines.Stop(this, routine);
        public void StopAllCoroutines() => Coroutines.StopAll(this);

        public void Invoke(string methodName, float time) => Invokes.Add(this, methodName, time, -1);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Invokes.Add(this, methodName, time, repeatRate);
        public void CancelInvoke() => Invokes.Cancel(this, null);
        public void CancelInvoke(string methodName) => Invokes.Cancel(this, methodName);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class HeaderAttribute : Attribute
    {
        /// <summary>
        /// The header text is dropped in this stub, unlike Unity, which keeps it in a public header
        /// field.
        /// </summary>
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class ContextMenu : Attribute
    {
        public readonly string menuItem;
        public ContextMenu(string itemName) { menuItem = itemName; }
    }
}
