using Survival.Interface.Game.Tutorial;

/// <summary>
/// Tutorial progress of the current game. tutorialQuest true means the tutorial is done or
/// skipped; while it is false only the item with SelectItemId can be dragged in the inventory.
/// </summary>
public class Tutorial
{
	public bool tutorialQuest = true;
	public int TutorialStep = -1;
	public int SelectItemId;

	public AppleQuestTutorialStep AppleQuestTutorialStep = AppleQuestTutorialStep.None;
	public EnergyQuestTutorialStep EnergyQuestTutorialStep = EnergyQuestTutorialStep.None;
	public RopeQuestTutorialStep RopeQuestTutorialStep = RopeQuestTutorialStep.None;
	public BonfireQuestTutorialStep BonfireQuestTutorialStep = BonfireQuestTutorialStep.None;
	public HuntQuestTutorialStep HuntQuestTutorialStep = HuntQuestTutorialStep.None;
	public DinoQuestTutorialStep DinoQuestTutorialStep = DinoQuestTutorialStep.None;
}
