/// <summary>
/// A gatherable resource in the world; typeId is its resource template id.
/// </summary>
public class ResourceObject : UniqueObject
{
}
