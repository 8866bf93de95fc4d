namespace Survival.Interface.Game.Tutorial
{
	/// <summary>
	/// Steps of the hunt quest.
	/// </summary>
	public enum HuntQuestTutorialStep
	{
		None
	}
}
