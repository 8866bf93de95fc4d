/*
 * Chains additive scene loads while the player is in the menu. Each sceneLoaded callback starts
 * the next scene in SceneList and removes it from the list; once that list is empty, it steps
 * through UiSceneList in order. When a scene named UI_RewardedChest loads, it marks the UI as
 * loaded, raises WorldEvents.UIIsLoaded, loads the saved game and sets the cave effect from the
 * scene's weather flag.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneLoadManager : MonoBehaviour
{
	public List<string> SceneList;
	public List<string> UiSceneList;

	private bool _uiisLoaded = false;

	private string _lastLoadedUi;

	private void Start()
	{
		if (MyPlayer.instance.inMenu == true)
		{
			SceneManager.sceneLoaded += sceneLoaded;
			LoadSceneList();
		}
	}

	private void OnDestroy()
	{
		SceneManager.sceneLoaded -= sceneLoaded;
	}

	private void sceneLoaded(Scene scene, LoadSceneMode mode)
	{
		LoadSceneList(scene.name);
	}

	private void LoadSceneList(string name = "Island_1")
	{
		if (SceneList.Count > 0)
		{
			SceneManager.LoadSceneAsync(SceneList[0], LoadSceneMode.Additive);
			SceneList.RemoveAt(0);
		}
		else if (!_uiisLoaded)
		{
			// IndexOf returns -1 before any UI scene has loaded, so the next index is 0 and the
			// chain starts at the first entry.
			int indUiSceneList = UiSceneList.IndexOf(_lastLoadedUi);
			if (name == "UI_RewardedChest")
			{
				Debug.Log("UiLoaded");
				_uiisLoaded = true;
				WorldEvents.UIIsLoaded();
				SceneIsland.instance.saveManager.LoadGame(false);
				if (SceneIsland.instance.CurrentScene.useWeather)
				{
					SceneController.instance.caveEffect.SetActive(false);
				}
				else
				{
					SceneController.instance.caveEffect.SetActive(true);
				}
			}
			else if (indUiSceneList + 1 < 0 || indUiSceneList + 1 < UiSceneList.Count)
			{
				_lastLoadedUi = UiSceneList[indUiSceneList + 1];
				SceneManager.LoadSceneAsync(UiSceneList[indUiSceneList + 1], LoadSceneMode.Additive);
			}
		}
	}
}
