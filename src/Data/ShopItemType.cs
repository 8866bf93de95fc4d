/// <summary>
/// What a shop template sells: items for gold, or gold or sapphire packs for real money.
/// </summary>
public enum ShopItemType
{
	ITEM,
	GOLD,
	SAPPHIRE
}
