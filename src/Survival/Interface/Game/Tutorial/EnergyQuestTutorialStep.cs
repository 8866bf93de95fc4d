namespace Survival.Interface.Game.Tutorial
{
	/// <summary>
	/// Steps of the energy quest.
	/// </summary>
	public enum EnergyQuestTutorialStep
	{
		None
	}
}
