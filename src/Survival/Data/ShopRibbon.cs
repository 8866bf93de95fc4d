namespace Survival.Data
{
	/// <summary>
	/// Ribbon drawn over a shop slot.
	/// </summary>
	public enum ShopRibbon
	{
		None,
		Hit,
		Best,
		Sale
	}
}
