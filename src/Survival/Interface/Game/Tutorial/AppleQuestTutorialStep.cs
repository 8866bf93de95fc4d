namespace Survival.Interface.Game.Tutorial
{
	/// <summary>
	/// Steps of the apple quest, the first quest of the tutorial.
	/// </summary>
	public enum AppleQuestTutorialStep
	{
		None,
		PressQuestMenu
	}
}
