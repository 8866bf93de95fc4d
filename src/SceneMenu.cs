/*
 * Menu scene root with a static instance. It initializes the menu panel on awake, runs the Zenject
 * SceneContext when EventUILoaded is raised, and unsubscribes when destroyed.
 */
using Survival.Interface.Menu;
using Zenject;
using UnityEngine;

public class SceneMenu : MonoBehaviour
{
	public static SceneMenu instance;

	public PanelMenu panelMenu;

	public SceneContext Context;

	private void Awake()
	{
		instance = this;
		panelMenu.Init();
		Events.instance.AddListener<EventUILoaded>(UILoadedListener);
	}

	private void UILoadedListener(EventUILoaded arg)
	{
		Context.Run();
	}

	private void OnDestroy()
	{
		Events.instance.RemoveListener<EventUILoaded>(UILoadedListener);
	}
}
