/// <summary>
/// Two game difficulty levels: EASY, with value 0, then HARD.
/// </summary>
public enum Difficult
{
	EASY,
	HARD
}
