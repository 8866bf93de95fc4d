namespace Survival.Interface.Game.Tutorial
{
	/// <summary>
	/// Steps of the rope quest: in Progress the rope recipe and its leaves are pointed out.
	/// </summary>
	public enum RopeQuestTutorialStep
	{
		None,
		Progress
	}
}
