// Stand-in for the Zenject plug-in: a scene context that runs its installers into a container of bindings.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Zenject
{
    public class DiContainer
    {
        readonly Dictionary<Type, object> bindings = new Dictionary<Type, object>();

        /// <summary>Binds the instance to its type (the type written at the call), replacing an earlier binding.</summary>
        public void BindInstance<T>(T instance) => bindings[typeof(T)] = instance;
    }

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

    /// <summary>The scene's context: Run creates its container and runs the installers the scene put in Installers, once.</summary>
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
        }
    }
}
