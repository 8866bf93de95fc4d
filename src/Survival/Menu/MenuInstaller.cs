/*
 * Zenject installer for the menu, and it registers no bindings.
 */
using UnityEngine;
using Zenject;

namespace Survival.Menu
{
    public class MenuInstaller : MonoInstaller<MenuInstaller>
    {
        public override void InstallBindings()
        {
        }
    }
}
