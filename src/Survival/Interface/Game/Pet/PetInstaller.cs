/*
 * Registers the PetTimerChecker set in the inspector with the Zenject container, so other classes
 * can have that instance injected.
 */
using Survival.Interface.Game.Pet;
using UnityEngine;
using Zenject;

namespace Survival.Interface.Game.Pet
{
    public class PetInstaller : MonoInstaller<PetInstaller>
    {
        [SerializeField] private PetTimerChecker _petTimerChecker;

        public override void InstallBindings()
        {
            Container.BindInstance(_petTimerChecker);
        }
    }
}
