/// <summary>
/// Pet skin colours; NORMAL is the colour every tamed pet owns.
/// </summary>
public enum NPCColorEnum
{
	NORMAL,
	RED,
	GREEN,
	BLUE
}
