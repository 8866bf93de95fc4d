/// <summary>
/// Kinds of world objects with a unique id; each spawn controller handles one kind.
/// </summary>
public enum UniqueObjectType
{
	Resource,
	Animal
}
