// Stand-in for the Zenject plug-in: a scene context that runs its installers into a container of bindings and fills
// the [Inject] fields of the objects in the loaded scenes from it (one context over the additive UI scenes).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Zenject
{
    public class DiContainer
    {
        readonly Dictionary<Type, object> bindings = new Dictionary<Type, object>();

        /// <summary>Binds the instance to its type (the type written at the call), replacing an earlier binding.</summary>
        public void BindInstance<T>(T instance) => bindings[typeof(T)] = instance;

        /// <summary>Sets the target's [Inject] fields whose type is bound.</summary>
        internal void Inject(object target)
        {
            for (var t = target.GetType(); t != null; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.IsDefined(typeof(InjectAttribute)) && bindings.TryGetValue(f.FieldType, out var value)) f.SetValue(target, value);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class InjectAttribute : Attribute { }

    public abstract class MonoInstaller : MonoBehaviour
    {
        protected DiContainer Container { get; private set; }

        public abstract void InstallBindings();

        internal void InstallInto(DiContainer container)
        {
            Container = container;
            InstallBindings();
        }
    }

    public abstract class MonoInstaller<TDerived> : MonoInstaller where TDerived : MonoInstaller<TDerived> { }

    /// <summary>The scene's context: Run creates its container, runs the installers the scene put in Installers and
    /// injects, once.</summary>
    public class SceneContext : MonoBehaviour
    {
        public List<MonoInstaller> Installers = new List<MonoInstaller>();

        DiContainer container;

        public void Run()
        {
            if (container != null) return;
            container = new DiContainer();
            foreach (MonoInstaller installer in Installers)
                installer.InstallInto(container);
            foreach (GameObject root in EngineHost.RootObjects())
                foreach (MonoBehaviour mb in root.GetComponentsInChildren<MonoBehaviour>(true))
                    container.Inject(mb);
        }
    }
}
