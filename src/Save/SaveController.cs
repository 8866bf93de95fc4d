using System;
using System.IO;
using System.Xml.Serialization;
using Survival;
using UnityEngine;

/// <summary>
/// Save slots: three local slots (0..2) kept as encrypted files under persistentDataPath/slots,
/// the current slot (-1 for none) in PlayerPrefs, and each slot's link to a cloud save file.
/// </summary>
public static class SaveController
{
	private const int SLOT_COUNT = 3;

	private const string CURRENT_SLOT_KEY = "CurrentSlot";
	private const string CLOUD_FILE_KEY = "CloudFileName";
	private const string SLOTS_FOLDER = "slots";

	public static int CurrentSlot
	{
		get { return PlayerPrefs.GetInt(CURRENT_SLOT_KEY, -1); }
		set { PlayerPrefs.SetInt(CURRENT_SLOT_KEY, value); }
	}

	/// <summary>
	/// Reads a slot's snapshot; data is null when the slot is empty or cannot be read.
	/// </summary>
	public static void LoadFromDisk(int slot, out SaveLoad data)
	{
		data = null;
		if (slot < 0 || slot >= SLOT_COUNT)
		{
			return;
		}

		XmlSerializer serializer = new XmlSerializer(typeof(SaveLoad), new XmlRootAttribute("save_load"));
		string path;
		if (!LoadSaveHelper.CheckCurrentAndOld(GetSlotPath(slot), out path, serializer))
		{
			return;
		}
		data = LoadSaveHelper.Load<SaveLoad>(path);
	}

	/// <summary>
	/// Writes a slot's snapshot, keeping the previous one as its backup.
	/// </summary>
	public static void SaveToDisk(int slot, SaveLoad data)
	{
		if (slot < 0 || slot >= SLOT_COUNT || data == null)
		{
			return;
		}

		DirectoryInfo dirInfo = new DirectoryInfo(Application.persistentDataPath + "/" + SLOTS_FOLDER);
		if (!dirInfo.Exists)
		{
			dirInfo.Create();
		}
		// FILL: SaveWithBackup writes on a background thread; callers that must wait for the
		// file (SaveManager.SaveData) need a completion signal.
		LoadSaveHelper.SaveWithBackup("save_load", data, GetSlotPath(slot));
	}

	/// <summary>Plain file bytes, or null when the file does not exist.</summary>
	public static byte[] LoadByte(string path)
	{
		if (!File.Exists(path))
		{
			return null;
		}
		return File.ReadAllBytes(path);
	}

	/// <summary>Writes plain file bytes; null bytes write nothing.</summary>
	public static void SaveByte(byte[] bytes, string path)
	{
		if (bytes == null)
		{
			return;
		}
		File.WriteAllBytes(path, bytes);
	}

	/// <summary>
	/// Lets the player pick (or name) a cloud file to save the current game to; the callback gets
	/// the file name, or null/empty when nothing was picked.
	/// </summary>
	public static void SelectSlotToSave(Action<string> callback)
	{
		// FILL: open the cloud saved-games picker (stand-in) when signed in, and hand its answer
		// to callback; without sign-in nothing is picked.
		if (callback != null)
		{
			callback(null);
		}
	}

	/// <summary>
	/// Lets the player pick a cloud file to load; the callback gets its name, or null/empty.
	/// </summary>
	public static void SelectSlotToLoad(Action<string> callback)
	{
		// FILL: open the cloud saved-games picker (stand-in) for loading.
		if (callback != null)
		{
			callback(null);
		}
	}

	/// <summary>Links a slot to a cloud file; an empty name unlinks it.</summary>
	public static void SetCloudFileName(int slot, string fileName)
	{
		PlayerPrefs.SetString(CLOUD_FILE_KEY + slot, fileName ?? string.Empty);
	}

	/// <summary>The slot's cloud file, empty when not linked.</summary>
	public static string GetCloudFileName(int slot)
	{
		return PlayerPrefs.GetString(CLOUD_FILE_KEY + slot, string.Empty);
	}

	/// <summary>
	/// Reads the slot's linked cloud file: onData gets the snapshot (null on failure) and onImage
	/// the URL of the save's cover image (null/empty when it has none).
	/// </summary>
	public static void LoadFromCloud(int slot, Action<SaveLoad> onData, Action<string> onImage)
	{
		// FILL: read GetCloudFileName(slot) from the cloud saved-games stand-in, store the
		// snapshot into the local slot (SaveToDisk) and report it.
		if (onData != null)
		{
			onData(null);
		}
		if (onImage != null)
		{
			onImage(null);
		}
	}

	private static string GetSlotPath(int slot)
	{
		return SLOTS_FOLDER + "/slot" + slot;
	}
}
