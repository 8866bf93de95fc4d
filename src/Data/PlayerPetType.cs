public enum PlayerPetType
{
	GUARD,
	FOLLOW
}
