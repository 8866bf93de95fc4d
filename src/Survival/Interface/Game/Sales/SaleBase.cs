namespace Survival.Interface.Game.Sales
{
	/// <summary>
	/// Base of the sale kinds that can be running.
	/// </summary>
	public abstract class SaleBase
	{
	}
}
