/// <summary>
/// Where a player short of the tame item is sent: a gacha roulette or the offers.
/// </summary>
public enum NPCTakeEnum
{
	none,
	crystal_gacha,
	gold_gacha,
	offers
}
