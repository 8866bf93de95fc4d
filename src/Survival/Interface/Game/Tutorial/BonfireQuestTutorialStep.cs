namespace Survival.Interface.Game.Tutorial
{
	/// <summary>
	/// Steps of the bonfire quest: in Sequence01 the bonfire recipe is pointed out.
	/// </summary>
	public enum BonfireQuestTutorialStep
	{
		None,
		Sequence01
	}
}
