namespace Survival.Interface.Game.Sales
{
	/// <summary>
	/// The sale state: ActiveSale is the running sale, null when none runs.
	/// </summary>
	public class CurrentSale
	{
		public SaleBase ActiveSale;
	}
}
