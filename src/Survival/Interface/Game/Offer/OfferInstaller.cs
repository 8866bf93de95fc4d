using Zenject;

namespace Survival.Interface.Game.Offer
{
	/// <summary>
	/// Installer of the offer scene; nothing there is injected, so it binds nothing.
	/// </summary>
	public class OfferInstaller : MonoInstaller<OfferInstaller>
	{
		public override void InstallBindings()
		{
		}
	}
}
