/// <summary>
/// Shop tab categories: five item categories and the two currency pack categories.
/// </summary>
public enum ShopCategory
{
	Resources,
	Instruments,
	Weapons,
	Clothes,
	Buildings,
	GOLD,
	SAPPHIRE
}
