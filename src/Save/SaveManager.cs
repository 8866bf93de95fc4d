using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Saving and loading of the running game, on the region scene (SceneIsland.saveManager).
/// </summary>
public class SaveManager : MonoBehaviour
{
	/// <summary>
	/// Resets the player to the starting state of a new game.
	/// </summary>
	public void NewGame()
	{
		// FILL: reset MyPlayer (items, stats from DefaultCollection, statistic, tutorial, pets,
		// despawned lists, bed), clear the working copy under persistentDataPath/data and place
		// the player on the spawn point.
	}

	/// <summary>
	/// Writes the game: the Save* objects built from MyPlayer go to the working copy and to the
	/// current slot's snapshot.
	/// </summary>
	public void SaveGame()
	{
		// FILL: build SaveItems, SaveStats, SavePlayerStatistic, SaveTutorial, SaveTemp,
		// SavePlayerPosition, PetsData, SaveChest and the region's SaveBuildings and
		// SaveDespawnedResources from MyPlayer, write them with their SaveCurrent* methods, and
		// SaveController.SaveToDisk(SaveController.CurrentSlot, snapshot).
	}

	/// <summary>
	/// regionChange false: restores the current slot's snapshot into the working copy and
	/// MyPlayer. True: after a region change, loads the new region's files and places the player.
	/// </summary>
	public void LoadGame(bool regionChange)
	{
		// FILL: as described above; also refresh ParseObjects.instance.Temp/PlayerStatistic and
		// let the spawn controllers hide despawned objects (Load).
	}

	/// <summary>
	/// Saves the game and calls done once it is written.
	/// </summary>
	public void SaveData(Action done)
	{
		SaveGame();
		// FILL: call done only after the background writes have finished.
		if (done != null)
		{
			done();
		}
	}

	/// <summary>
	/// Puts the player on the bed, or on the region's spawn point without a bed here.
	/// </summary>
	public void SetPlayerOnBedPosition()
	{
		// FILL: move UserControlPerson to MyPlayer.instance.bedPosition when bedRegion is this
		// region, else to SceneIsland.instance.SpawnPoint.
	}

	/// <summary>
	/// Switches the camera and character to the third-person view used in the menu.
	/// </summary>
	public void SetThirdPerson()
	{
		// FILL: reset the camera controller (offset, rotation space) to third person.
	}

	/// <summary>
	/// Takes a screenshot at the end of the frame and hands it to callback (null on failure);
	/// scale divides the screen size.
	/// </summary>
	public IEnumerator TakeScreanShot(Action<Texture2D> callback, int scale)
	{
		yield return new WaitForEndOfFrame();
		// FILL: capture the screen (CameraScreenShot) into a Texture2D of Screen size / scale.
		if (callback != null)
		{
			callback(null);
		}
	}
}
