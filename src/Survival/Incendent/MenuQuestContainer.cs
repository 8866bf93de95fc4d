namespace Survival.Incendent
{
	/// <summary>
	/// The quests the main menu shows.
	/// </summary>
	public class MenuQuestContainer
	{
	}
}
