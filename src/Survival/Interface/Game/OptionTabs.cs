namespace Survival.Interface.Game
{
	/// <summary>
	/// Tabs of the options screen, in toggle order.
	/// </summary>
	public enum OptionTabs
	{
		Inventory,
		Player,
		Craft,
		Pet,
		Shop,
		Settings
	}
}
