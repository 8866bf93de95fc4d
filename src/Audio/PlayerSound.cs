/// <summary>
/// Sounds of the player's actions.
/// </summary>
public static class PlayerSound
{
	public static void BuyItem()
	{
		MySound.Play("BuyItem");
	}

	public static void CraftItem()
	{
		MySound.Play("CraftItem");
	}

	/// <summary>The sound of putting on an item of that kind.</summary>
	public static void EquipItem(WeaponType type)
	{
		MySound.Play("Equip" + type);
	}

	public static void PlayerAttackBow()
	{
		MySound.Play("AttackBow");
	}
}
