/// <summary>
/// Kind of an item (ItemTemplate.type); it picks the equip sound and the quick-food lookup.
/// </summary>
public enum WeaponType
{
	None,
	Resource,
	Food,
	Axe,
	Spear,
	Bow,
	Arrow,
	Shield,
	Armor,
	Building
}
