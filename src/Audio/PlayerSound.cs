/// <summary>
/// Sounds of the player's actions.
/// </summary>
public static class PlayerSound
{
	// FILL: each call plays its clip at MySound.volume once the engine stand-in has audio.

	public static void BuyItem()
	{
	}

	public static void CraftItem()
	{
	}

	/// <summary>The sound of putting on an item of that kind.</summary>
	public static void EquipItem(WeaponType type)
	{
	}

	public static void PlayerAttackBow()
	{
	}
}
