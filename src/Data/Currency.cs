/// <summary>
/// Money kinds: in-game gold, sapphires (crystal eggs) and real money for store packs.
/// </summary>
public enum Currency
{
	GOLD,
	SAPPHIRE,
	REAL
}
