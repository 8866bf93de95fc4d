/// <summary>
/// Player stats; starting values come from DefaultCollection (Data/default).
/// </summary>
public enum StatEnum
{
	HP,
	MAX_HP,
	FOOD,
	MAX_FOOD,
	OXYGEN,
	MAX_OXYGEN,
	ATTACK,
	ATTACK_SPEED,
	ATTACK_RANGE,
	DEFENSE
}
