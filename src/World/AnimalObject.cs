/// <summary>
/// A wild animal in the world; typeId is its npc id.
/// </summary>
public class AnimalObject : UniqueObject
{
}
