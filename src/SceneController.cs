/*
 * Scene-wide holder of UI panel references, exposed through a static instance. Awake sets the
 * instance and initializes five panels. The EventUILoaded listener is added while the object is
 * enabled and removed when it is disabled.
 */
using Survival.Interface.Game.AfterResurrect;
using Survival.Interface.Game.Die;
using Survival.Interface.Game.PlayerChest;
using Survival.Interface.Game.Building;
using UnityEngine;

public class SceneController : MonoBehaviour
{
	public static SceneController instance;
	public PanelOnPointerEvent panelOnPointerEvent;
	public PanelController panelController;
	public PanelInteraction panelInteraction;
	public PanelInteractionTame panelInteractionTame;
	public PanelInteractionRide panelInteractionRide;
	public BuildScript buildScript;
	public PanelBuilding panelBuilding;
	public PanelAfterResurrect panelAfterResurrect;
	public PanelDie panelDie;
	public PanelPlayerChest panelPlayerChest;
	public PanelLoot panelLoot;
	public PanelSavePosition panelSavePosition;
	public PanelBigSystemMsg panelBigSystemMsg;
	public TargetUI targetUI;
	public PanelUnderwater UnderwaterPanel;

	public Transform CraftButtonTransform;
	public GameObject DinoButtonTransform;

	public GameObject caveEffect;

	public TutorialObjectStruct tutorialObject;

	private void GetRef(EventUILoaded arg)
	{
	}

	void Awake()
	{
		instance = this;

		panelDie.Init();
		panelPlayerChest.Init();
		panelLoot.Init();
		panelSavePosition.Init();
		panelBigSystemMsg.Init();
	}

	private void OnDisable()
	{
		Events.instance.RemoveListener<EventUILoaded>(GetRef);
	}

	private void OnEnable()
	{
		Events.instance.AddListener<EventUILoaded>(GetRef);
	}

	public void EnableDinoButtons(bool b)
	{
		// Showing the dino buttons is blocked while the joystick is in build mode, but hiding them
		// is always allowed.
		if (!panelInteraction.joystick.isBuild || b == false)
		{
			DinoButtonTransform.SetActive(b);
		}
	}
}
