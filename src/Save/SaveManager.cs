using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Survival;
using Survival.Building;
using Survival.Save;
using UnityEngine;

/// <summary>
/// Saving and loading of the running game, on the region scene (SceneIsland.saveManager). The
/// working copy under persistentDataPath/data is written on LoadSaveHelper's background threads;
/// the current slot's snapshot is on disk when SaveGame returns.
/// </summary>
public class SaveManager : MonoBehaviour
{
	/// <summary>File names of a game's working copy (balance and caches are not the game's).</summary>
	private static readonly string[] GAME_FILES = { "items", "stats", "statistics", "tutorial", "temp", "player_position", "pets_data", "chests", "objects_ground", "despawned_resources" };

	/// <summary>This region's buildings and boxes, as loaded.</summary>
	private SaveBuildings _buildings = new SaveBuildings();
	private SaveChest _chests;

	/// <summary>How near the player must stand to open a box.</summary>
	private const float BOX_REACH = 3f;

	/// <summary>
	/// Resets the player to the starting state of a new game.
	/// </summary>
	public void NewGame()
	{
		MyPlayer player = MyPlayer.instance;
		ClearWorld();
		ApplyRegion(new SaveBuildings(), new SaveDespawnedResources());
		player.DeleteItems();
		player.bag = new PlayerBag();
		player.stats = new PlayerStats();
		player.SetDefaultStats();
		player.statistic = new PlayerStatistic();
		player.tutorial = new Tutorial();
		player.difficult = new GameDifficult();
		player.pet.PetDie();
		player.petCollection = new PlayerPetCollection();
		player.DeleteBedPosition();
		_chests = new SaveChest();

		// A new game starts on Island_1 (PanelMenu.NewGame, SceneLoading.LoadSceneNewGame).
		ParseObjects.instance.Temp = new SaveTemp { playerRegion = "Island_1" };
		ParseObjects.instance.PlayerStatistic = new SavePlayerStatistic();
		foreach (string file in Directory.GetFiles(Directory.CreateDirectory(Application.persistentDataPath + "/data").FullName))
		{
			if (Array.Exists(GAME_FILES, name => Path.GetFileName(file).StartsWith(name)))
			{
				File.Delete(file);
			}
		}
		SetPlayerOnBedPosition();
	}

	/// <summary>
	/// Writes the game: the Save* objects built from MyPlayer go to the current slot's snapshot
	/// and to the working copy.
	/// </summary>
	public void SaveGame()
	{
		MyPlayer player = MyPlayer.instance;
		Tutorial t = player.tutorial;
		SaveTemp temp = ParseObjects.instance.Temp;
		temp.bedPosition = player.bedPosition;
		temp.bedRegion = player.bedRegion;
		temp.PlayerPet = new SavePlayerPet(player.pet);
		temp.fast_food = PanelFood.instance.GetCurrentFoodName();

		SaveLoad data = new SaveLoad
		{
			items = new SaveItems { Items = player.items.Items, bagSize = player.bag.size },
			stats = new SaveStats { playerStats = player.stats.values },
			statistic = new SavePlayerStatistic(player.statistic, player.difficult),
			tutorial = new SaveTutorial
			{
				TutorialQuest = t.tutorialQuest,
				TutorialStep = t.TutorialStep,
				AppleQuestTutorialStep = t.AppleQuestTutorialStep,
				EnergyQuestTutorialStep = t.EnergyQuestTutorialStep,
				RopeQuestTutorialStep = t.RopeQuestTutorialStep,
				BonfireQuestTutorialStep = t.BonfireQuestTutorialStep,
				HuntQuestTutorialStep = t.HuntQuestTutorialStep,
				DinoQuestTutorialStep = t.DinoQuestTutorialStep
			},
			temp = temp,
			// No position while the game's region is still loading (a new game started elsewhere).
			position = temp.playerRegion == SceneIsland.instance.Region
				? new SavePlayerPosition { playerPosition = SceneIsland.instance.player.position, playerRotation = SceneIsland.instance.player.rotation }
				: new SavePlayerPosition(),
			pets = new PetsData { PetCollection = new SavePlayerPetCollection(player.petCollection) },
			chests = _chests ?? (_chests = SaveChest.LoadFromPersistentData())
		};
		// The other regions as the working copy keeps them, this one as it is now.
		foreach (SceneTemplate scene in ParseObjects.instance.scene.Scenes)
		{
			data.buildings[scene.name] = LoadRegion<SaveBuildings>("objects_ground", scene.name);
			data.despawned[scene.name] = LoadRegion<SaveDespawnedResources>("despawned_resources", scene.name);
		}
		data.buildings[SceneIsland.instance.Region] = _buildings;
		data.despawned[SceneIsland.instance.Region] = Despawned();

		SaveController.SaveToDisk(SaveController.CurrentSlot, data);
		// The background writers get a copy the game does not change under them.
		data = Clone(data);
		ParseObjects.instance.PlayerStatistic = data.statistic;
		WriteWorkingCopy(data);
		ParseObjects.instance.SaveUserIncendents();
	}

	/// <summary>
	/// regionChange false: restores the current slot's snapshot into the working copy and
	/// MyPlayer. True: after a region change (the player already placed by SceneIsland), loads the
	/// new region's files.
	/// </summary>
	public void LoadGame(bool regionChange)
	{
		SaveTemp temp = ParseObjects.instance.Temp;
		if (regionChange)
		{
			// The lists still hold the region left behind (temp.playerRegion).
			LoadSaveHelper.SaveWithBackup("despawned_resources", Despawned(), "data/despawned_resources" + temp.playerRegion);
			ApplyRegion(SaveBuildings.LoadFromPersistentData(), SaveDespawnedResources.LoadFromPersistentData());
			temp.playerRegion = SceneIsland.instance.Region;
			SaveTemp.SaveCurrentTemp(temp);
			return;
		}

		SaveLoad data;
		SaveController.LoadFromDisk(SaveController.CurrentSlot, out data);
		if (data == null)
		{
			return;
		}

		MyPlayer player = MyPlayer.instance;
		string region = SceneIsland.instance.Region;
		SaveBuildings buildings;
		SaveDespawnedResources despawned;
		ClearWorld();
		ApplyRegion(data.buildings.TryGetValue(region, out buildings) ? buildings : new SaveBuildings(),
			data.despawned.TryGetValue(region, out despawned) ? despawned : new SaveDespawnedResources());

		player.DeleteItems();
		player.items.Items = data.items.Items;
		player.bag.size = data.items.bagSize;
		player.stats.values = data.stats.playerStats;
		ParseObjects.instance.PlayerStatistic = data.statistic;
		player.statistic = data.statistic.GetStatistic();
		player.difficult = data.statistic.Difficult ?? new GameDifficult();

		Tutorial t = player.tutorial;
		t.tutorialQuest = data.tutorial.TutorialQuest;
		t.TutorialStep = data.tutorial.TutorialStep;
		t.AppleQuestTutorialStep = data.tutorial.AppleQuestTutorialStep;
		t.EnergyQuestTutorialStep = data.tutorial.EnergyQuestTutorialStep;
		t.RopeQuestTutorialStep = data.tutorial.RopeQuestTutorialStep;
		t.BonfireQuestTutorialStep = data.tutorial.BonfireQuestTutorialStep;
		t.HuntQuestTutorialStep = data.tutorial.HuntQuestTutorialStep;
		t.DinoQuestTutorialStep = data.tutorial.DinoQuestTutorialStep;

		player.petCollection = data.pets.PetCollection.GetCollection();
		_chests = data.chests;
		ParseObjects.instance.Temp = temp = data.temp;
		player.bedPosition = player.bedRegisterPosition = temp.bedPosition;
		player.bedRegion = temp.bedRegion;
		PanelFood.instance.SetCurrentFoodByName(temp.fast_food);

		Vector3 position = data.position.playerPosition;
		if (temp.playerRegion == region && position != Vector3.zero)
		{
			SceneIsland.instance.player.position = position;
			SceneIsland.instance.player.rotation = data.position.playerRotation;
		}
		else
		{
			SetPlayerOnBedPosition();
		}
		temp.playerRegion = region;

		player.pet.PetDie();
		NPCTemplate pet = temp.PlayerPet != null && temp.PlayerPet.id != 0 ? ParseObjects.instance.npcs.GetTemplateById(temp.PlayerPet.id) : null;
		if (pet != null)
		{
			player.petCollection.CallPet(pet.name, temp.PlayerPet.color);
		}
		foreach (PlayerItemsTemplate item in player.items.Items)
		{
			if (item.isEquipped)
			{
				Events.instance.Raise(new EventItemEqipNoAniamtion { item = item });
			}
		}
		WriteWorkingCopy(Clone(data));
	}

	/// <summary>
	/// Saves the game and calls done once the current slot is written.
	/// </summary>
	public void SaveData(Action done)
	{
		SaveGame();
		done();
	}

	/// <summary>
	/// Puts the item's building up at position in this region, saved with its buildings, counted,
	/// and due to fall apart when its lifetime is over.
	/// </summary>
	public BuildBlock AddBuilding(ItemTemplate item, Vector3 position)
	{
		int id = 1;
		foreach (int key in _buildings.buildings.Keys)
		{
			id = Mathf.Max(id, key + 1);
		}
		BuildingTemplate building = new BuildingTemplate { uniqueId = id, name = item.itemName, buildType = item.itemId, position = position, rotation = Quaternion.identity };
		_buildings.buildings[id] = building;
		MyPlayer player = MyPlayer.instance;
		player.statistic.Builds++;
		if (item.lifetime > 0f)
		{
			player.buildings.despawned.Add(new ResourceDespawed(id, player.statistic.time + (long)item.lifetime));
		}
		Events.instance.Raise(new EventBuildingSpawn { building = building });
		return SceneIsland.instance.spawnBuildingController.GetBuildBlock(id);
	}

	/// <summary>A building that fell apart is no longer saved.</summary>
	private void Awake()
	{
		Events.instance.AddListener<EventBuildingDespawn>(BuildingDespawnListener);
	}

	private void OnDestroy()
	{
		Events.instance.RemoveListener<EventBuildingDespawn>(BuildingDespawnListener);
	}

	private void BuildingDespawnListener(EventBuildingDespawn arg)
	{
		_buildings.buildings.Remove(arg.id);
	}

	/// <summary>Leaves a box with the stacks on the ground of this region, saved with its buildings.</summary>
	public void AddBox(List<PlayerItemsTemplate> items, Vector3 position)
	{
		int id = 1;
		foreach (int key in _buildings.boxes.Keys)
		{
			id = Mathf.Max(id, key + 1);
		}
		_buildings.boxes[id] = new DropBox { id = id, position = position, items = items };
	}

	/// <summary>The box of this region within reach of position (the nearest), or null.</summary>
	public DropBox GetBox(Vector3 position)
	{
		DropBox nearest = null;
		float best = BOX_REACH;
		foreach (DropBox box in _buildings.boxes.Values)
		{
			float distance = Vector3.Distance(box.position, position);
			if (distance <= best)
			{
				best = distance;
				nearest = box;
			}
		}
		return nearest;
	}

	/// <summary>
	/// Puts the player on the bed, or on the region's spawn point without a bed here.
	/// </summary>
	public void SetPlayerOnBedPosition()
	{
		SceneIsland island = SceneIsland.instance;
		MyPlayer player = MyPlayer.instance;
		bool bed = player.bedPosition != Vector3.zero && player.bedRegion == island.Region;
		island.player.position = bed ? player.bedPosition : island.SpawnPoint.position;
		island.player.rotation = bed ? Quaternion.identity : island.SpawnPoint.rotation;
	}

	/// <summary>
	/// Puts the camera back to the third-person view used in the menu: default offset, turning
	/// around the character.
	/// </summary>
	public void SetThirdPerson()
	{
		SceneIsland.instance.cameraController.ResetCameraOffset();
		SceneIsland.instance.cameraController.ResetRotationSpace();
	}

	/// <summary>
	/// Takes a screenshot at the end of the frame and hands it to callback; scale divides the
	/// screen size. The engine stand-in draws nothing, so the shot is a blank frame.
	/// </summary>
	public IEnumerator TakeScreanShot(Action<Texture2D> callback, int scale)
	{
		yield return new WaitForEndOfFrame();
		callback(new Texture2D(Screen.width / scale, Screen.height / scale));
	}

	/// <summary>
	/// Brings back what the loaded game had despawned and takes its buildings away.
	/// </summary>
	private void ClearWorld()
	{
		SceneIsland.instance.spawnResourceController.ShowDespawed();
		SceneIsland.instance.spawnAnimalController.ShowDespawed();
		SpawnBuildingController buildings = SceneIsland.instance.spawnBuildingController;
		foreach (BuildBlock block in buildings.buildings.ToArray())
		{
			buildings.BuildingDespawn(block.uniqueId);
		}
	}

	/// <summary>
	/// Puts this region's saved state into MyPlayer and the world.
	/// </summary>
	private void ApplyRegion(SaveBuildings buildings, SaveDespawnedResources despawned)
	{
		MyPlayer player = MyPlayer.instance;
		player.resources.despawned = despawned.despawnResource;
		player.animals.despawned = despawned.despawnAnimals;
		player.buildings.despawned = despawned.despawnBuilding;
		_buildings = buildings;
		foreach (BuildingTemplate building in buildings.buildings.Values)
		{
			Events.instance.Raise(new EventBuildingSpawn { building = building });
		}
		SceneIsland.instance.spawnResourceController.Load();
		SceneIsland.instance.spawnAnimalController.Load();
	}

	private static SaveDespawnedResources Despawned()
	{
		MyPlayer player = MyPlayer.instance;
		return new SaveDespawnedResources
		{
			despawnResource = new List<ResourceDespawed>(player.resources.despawned),
			despawnAnimals = new List<ResourceDespawed>(player.animals.despawned),
			despawnBuilding = new List<ResourceDespawed>(player.buildings.despawned)
		};
	}

	/// <summary>A region file of the working copy, or an empty one.</summary>
	private static T LoadRegion<T>(string root, string region) where T : class, new()
	{
		string path;
		XmlSerializer serializer = new XmlSerializer(typeof(T), new XmlRootAttribute(root));
		return LoadSaveHelper.CheckCurrentAndOld("data/" + root + region, out path, serializer) ? LoadSaveHelper.Load<T>(path) : new T();
	}

	private static SaveLoad Clone(SaveLoad data)
	{
		XmlSerializer serializer = new XmlSerializer(typeof(SaveLoad), new XmlRootAttribute("save_load"));
		MemoryStream stream = new MemoryStream();
		serializer.Serialize(stream, data);
		stream.Position = 0;
		return (SaveLoad)serializer.Deserialize(stream);
	}

	private static void WriteWorkingCopy(SaveLoad data)
	{
		SaveItems.SaveCurrentItems(data.items);
		SaveStats.SaveCurrentStats(data.stats);
		SavePlayerStatistic.SaveCurrentStatistic(data.statistic);
		SaveTutorial.SaveCurrentTutorial(data.tutorial);
		SaveTemp.SaveCurrentTemp(data.temp);
		SavePlayerPosition.SaveCurrentPosition(data.position);
		PetsData.SaveCurrentPets(data.pets);
		SaveChest.SaveCurrentChest(data.chests);
		foreach (KeyValuePair<string, SaveBuildings> region in data.buildings)
		{
			LoadSaveHelper.SaveWithBackup("objects_ground", region.Value, "data/objects_ground" + region.Key);
		}
		foreach (KeyValuePair<string, SaveDespawnedResources> region in data.despawned)
		{
			LoadSaveHelper.SaveWithBackup("despawned_resources", region.Value, "data/despawned_resources" + region.Key);
		}
	}
}
