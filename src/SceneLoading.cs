/*
 * Persistent scene switcher with a static instance that is found lazily. LoadScene clears the pet
 * and music, unloads the current region and its extra scenes, shows the overlay and loads the
 * target additively. Its one-shot SceneLoaded handler then makes the new scene active, sets the
 * cave effect, loads the extra scenes that match the quality level and restores the save.
 * LoadSceneNewGame takes the same path into Island_1, but it starts a fresh save, places the
 * player on the bed and runs the camera start rotation before showing the game UI.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UniRx;

public class SceneLoading : MonoBehaviour
{
	public enum spawnMode
	{
		SPAWNPOINT,
		GATE
	}

	public GameObject sceneLoading;
	public Transform loader;

	/// <summary>
	/// SceneIsland reads this when spawning the player, to choose between gate and default spawn
	/// points.
	/// </summary>
	public spawnMode SpawnMode;

	private static SceneLoading _instance;

	public static SceneLoading instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = GameObject.FindObjectOfType<SceneLoading>();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Stops LoadScene from starting a second load until SceneLoaded clears the flag;
	/// LoadSceneNewGame neither checks nor sets it.
	/// </summary>
	private bool IsLoading = false;

	public float SPEED = 10;

	private CompositeDisposable _disposable = new CompositeDisposable();

	private void Awake()
	{
		// Kept across scene changes, which lets the loaded-scene handlers run after the old region
		// is unloaded.
		DontDestroyOnLoad(transform);
		Events.instance.AddListener<EventUILoaded>(UILoadedListener);

		Observable
		.EveryUpdate()
		.Subscribe(x =>
		{
			loader.transform.Rotate(0, 0, SPEED);
		})
		.AddTo(_disposable);

		sceneLoading.SetActive(false);
		_instance = this;
	}

	private void UILoadedListener(EventUILoaded arg)
	{
		sceneLoading.SetActive(false);
	}

	public void LoadScene(string SceneName, spawnMode _spawnMode)
	{
		if (IsLoading == false)
		{
			IsLoading = true;
			SpawnMode = _spawnMode;
			Purification();
			UnloadSceneWithAdditive();
			sceneLoading.SetActive(true);
			// Subscribed before the load starts and removed inside the handler, so it reacts only
			// to the next scene that loads.
			SceneManager.sceneLoaded += SceneLoaded;
			SceneManager.LoadSceneAsync(SceneName, LoadSceneMode.Additive);
		}
	}

	public void LoadAdditiveScene()
	{
		SceneTemplate scene = SceneIsland.instance.CurrentScene;
		if (scene.additional_scene != null)
		{
			for (int i = 0; i < scene.additional_scene.Length; i++)
			{
				// An extra scene is loaded if its quality levels include the current one and it is
				// not yet loaded. It is unloaded if they exclude the current level and it is
				// loaded.
				if (scene.additional_scene[i].ContainQualityLevel(MyGameManager.qualityLevel))
				{
					if (SceneManager.GetSceneByName(scene.additional_scene[i].name).IsValid() == false)
					{
						SceneManager.LoadSceneAsync(scene.additional_scene[i].name, LoadSceneMode.Additive);
					}
				}
				if (!scene.additional_scene[i].ContainQualityLevel(MyGameManager.qualityLevel))
				{
					if (SceneManager.GetSceneByName(scene.additional_scene[i].name).IsValid() == true)
					{
						SceneManager.UnloadSceneAsync(scene.additional_scene[i].name);
					}
				}
			}
		}
	}

	private void UnloadSceneWithAdditive()
	{
		// Uses SceneIsland.instance, which still points at the region being left; the new region's
		// SceneIsland replaces it in its own Awake.
		SceneManager.UnloadSceneAsync(SceneIsland.instance.Region);

		SceneTemplate scene = SceneIsland.instance.CurrentScene;
		if (scene.additional_scene != null)
		{
			for (int i = 0; i < scene.additional_scene.Length; i++)
			{
				if (SceneManager.GetSceneByName(scene.additional_scene[i].name).IsValid() == true)
				{
					SceneManager.UnloadSceneAsync(scene.additional_scene[i].name);
				}
			}
		}
	}

	private void Purification()
	{
		MyMusic.instance.Purification();
		MyPlayer.instance.pet.PetDie();
	}

	private void SceneLoaded(Scene scene, LoadSceneMode mode)
	{
		SceneManager.SetActiveScene(scene);
		SceneManager.sceneLoaded -= SceneLoaded;

		// The new region's SceneIsland has already awoken by now, so CurrentScene describes the
		// scene just loaded.
		if (SceneIsland.instance.CurrentScene.useWeather)
		{
			SceneController.instance.caveEffect.SetActive(false);
		}
		else
		{
			SceneController.instance.caveEffect.SetActive(true);
		}

		LoadAdditiveScene();

		SceneIsland.instance.saveManager.LoadGame(true);
		sceneLoading.SetActive(false);

		IsLoading = false;
	}

	public void LoadSceneNewGame()
	{
		Purification();
		UnloadSceneWithAdditive();
		SceneIsland.instance.saveManager.NewGame();
		sceneLoading.SetActive(true);
		SceneManager.sceneLoaded += SceneLoadedNewGame;
		SceneManager.LoadSceneAsync("Island_1", LoadSceneMode.Additive);
	}

	private void SceneLoadedNewGame(Scene scene, LoadSceneMode mode)
	{
		MyPlayer.instance.inMenu = false;
		SceneManager.SetActiveScene(scene);
		SceneManager.sceneLoaded -= SceneLoadedNewGame;

		SceneController.instance.caveEffect.SetActive(false);

		LoadAdditiveScene();

		SceneIsland.instance.saveManager.SetPlayerOnBedPosition();
		SceneIsland.instance.cameraController.settings.StartRotation(StartGameComplete);
		sceneLoading.SetActive(false);
	}

	private void StartGameComplete()
	{
		SceneController.instance.panelController.Show();
		SceneTutorial.instance.tutorialController.gameObject.SetActive(true);
	}
}
