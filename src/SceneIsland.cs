/*
 * Sets up an island scene on awake. It publishes itself as the static instance, looks up the
 * SceneTemplate for Region, instantiates the player prefab and places the player. On Island_1 it
 * also swaps the terrain material for some Mali GPUs. The player goes to a named gate spawn point
 * when the loading mode is not SPAWNPOINT and one matches; otherwise it goes to the bed position
 * or the default SpawnPoint.
 */
using DG.Tweening;
using MSystem.Rendering;
using System.Collections.Generic;
using UnityEngine;

public class SceneIsland : MonoBehaviour
{
	public string Region;

	public static SceneIsland instance;
	public SceneTemplate CurrentScene;

	public GameObject PlayerPrefab;
	public Transform PlayerParent;
	public Transform Terrains;

	public Material BadGround;

	public Transform player;
	public ThirdPersonCharacter thirdPersonCharacter;
	public ThirdPersonCameraController cameraController;
	public PlayerAutoTarget playerAutoTarget;
	public TameManager tameManager;
	public SaveManager saveManager;
	public Camera CameraScreenShot;
	public AverageFPS averageFPS;

	public SpawnBuildingController spawnBuildingController;
	public SpawnResourceController spawnResourceController;
	public SpawnAnimalController spawnAnimalController;
	public FindStaticObjects StaticObjects;

	public Transform groundPlane;
	public Transform SpawnPoint;
	public List<Transform> GateSpawnPoints = new List<Transform>();

	[Header("panel Admin only")]
	public WeatherUpdateer weatherUpdater;
	public GameObject consoleObj;
	public GameObject fpsObj;

	void Awake()
	{
		Init();
	}

	public void Init()
	{
		instance = this;

		LoadSceneSetting();
		SpawnPlayer();

		if (Region == "Island_1")
		{
			CheckGraphicsCard();
		}
	}

	private void LoadSceneSetting()
	{
		SceneCollection scenes = ParseObjects.instance.scene;
		CurrentScene = scenes.GetScene(Region);

		if (Region == string.Empty)
		{
			Debug.LogError("Missing region name");
		}

	}

	public void SpawnPlayer()
	{
		GameObject playerObj = Instantiate(PlayerPrefab);
		// Init receives this SceneIsland. The positioning below moves the player field, not
		// playerObj.
		if (playerObj)
		{
			playerObj.GetComponent<UserControlPerson>().Init(this);
		}

		if (SceneLoading.instance.SpawnMode == SceneLoading.spawnMode.SPAWNPOINT)
		{
			GetSpawnPoint();
		}
		else
		{
			if (GateSpawnPoints.Count > 0)
			{
				// Gates are matched by name. For example, a player region of Island_2 selects the
				// point named Spawn_Point_Island_2; with no match, placement falls back to
				// GetSpawnPoint.
				Transform targetSpawn = GateSpawnPoints.Find(t => t.name == ("Spawn_Point_" + ParseObjects.instance.Temp.playerRegion));
				if (targetSpawn != null)
				{
					player.transform.position = targetSpawn.position;
					player.transform.rotation = targetSpawn.rotation;
				}
				else
					GetSpawnPoint();
			}
			else
				GetSpawnPoint();
		}

		player.SetParent(PlayerParent);
	}

	private void CheckGraphicsCard()
	{
		string graphicName = SystemInfo.graphicsDeviceName;

		if (BadGround != null && graphicName.Contains("Mali"))
		{
			// BadGround goes onto every terrain child only for Mali devices whose name also
			// contains 400, 450 or T628.
			if (graphicName.Contains("400") || graphicName.Contains("450") || graphicName.Contains("T628"))
			{
				for (int i = 0; i < Terrains.childCount; i++)
				{
					Transform child = Terrains.GetChild(i);
					if (child)
					{
						child.GetComponent<MeshRenderer>().material = BadGround;
					}
				}
			}
		}
	}

	private void GetSpawnPoint()
	{
		// A bed counts only when its position is not the zero vector and it lies in this region. A
		// bed respawn resets rotation to identity.
		if (MyPlayer.instance.bedPosition != Vector3.zero && MyPlayer.instance.bedRegion == Region)
		{
			player.transform.position = MyPlayer.instance.bedPosition;
			player.transform.rotation = Quaternion.Euler(Vector3.zero);
		}
		else
		{
			player.transform.position = SpawnPoint.position;
			player.transform.rotation = SpawnPoint.rotation;
		}
	}
}
