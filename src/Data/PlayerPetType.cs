/// <summary>
/// A pet's role; GUARD is its only value.
/// </summary>
public enum PlayerPetType
{
	GUARD
}
