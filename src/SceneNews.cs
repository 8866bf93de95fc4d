/*
 * News scene root with a static instance. While enabled, it listens for EventUILoaded to
 * initialize the news panel and refresh its indicator; SaveNews passes through to the panel.
 */
using UnityEngine;

public class SceneNews : MonoBehaviour
{
	public static SceneNews instance;

	public PanelNews NewsPanel;

	private void GetRef(EventUILoaded arg)
	{
		NewsPanel.Initialize();
		NewsPanel.UpdateNotLoockedIndicator();
	}

	void Awake()
	{
		instance = this;
	}

	public void SaveNews()
	{
		NewsPanel.SaveNews();
	}

	private void OnDisable()
	{
		Events.instance.RemoveListener<EventUILoaded>(GetRef);
	}

	private void OnEnable()
	{
		Events.instance.AddListener<EventUILoaded>(GetRef);
	}
}
