namespace Survival.Interface.Game.Tutorial
{
	/// <summary>
	/// Steps of the pet quest, in order: select the pet, tame it, call it, close the menu.
	/// </summary>
	public enum DinoQuestTutorialStep
	{
		None,
		SelectGalimim,
		TameGalimim,
		CallGalimim,
		CloseMenu
	}
}
