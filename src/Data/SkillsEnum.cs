/// <summary>
/// Skills a player can learn, carried by EventNewSkill as skill.
/// </summary>
public enum SkillsEnum
{
	Fireboll,
	Heal,
	Speed
}
