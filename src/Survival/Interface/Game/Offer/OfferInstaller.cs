using Zenject;

namespace Survival.Interface.Game.Offer
{
	/// <summary>
	/// Installer of the offer scene; it registers no bindings yet.
	/// </summary>
	public class OfferInstaller : MonoInstaller<OfferInstaller>
	{
		public override void InstallBindings()
		{
		}
	}
}
