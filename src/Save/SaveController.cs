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

		string path;
		if (!LoadSaveHelper.CheckCurrentAndOld(GetSlotPath(slot), out path, Serializer()))
		{
			return;
		}
		data = LoadSaveHelper.Load<SaveLoad>(path);
	}

	/// <summary>
	/// Writes a slot's snapshot, keeping the previous one as its backup (Temp -> current -> Old),
	/// and the same snapshot to the slot's cloud file when one is linked. The write is done when
	/// this returns.
	/// </summary>
	public static void SaveToDisk(int slot, SaveLoad data)
	{
		if (slot < 0 || slot >= SLOT_COUNT || data == null)
		{
			return;
		}

		string path = Application.persistentDataPath + "/" + GetSlotPath(slot);
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		LoadSaveHelper.Save<SaveLoad>(path + "Temp.xml", data, "save_load");
		if (File.Exists(path + ".xml"))
		{
			File.Replace(path + "Temp.xml", path + ".xml", path + "Old.xml");
		}
		else
		{
			File.Move(path + "Temp.xml", path + ".xml");
		}

		if (GPGSLogin.authenticated && GetCloudFileName(slot) != string.Empty)
		{
			MemoryStream stream = new MemoryStream();
			Serializer().Serialize(stream, data);
			CloudSaves.Write(GetCloudFileName(slot), stream.ToArray());
		}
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
	/// the file name, or null when nothing was picked (always without sign-in).
	/// </summary>
	public static void SelectSlotToSave(Action<string> callback)
	{
		callback(GPGSLogin.authenticated ? CloudSaves.PickNew() : null);
	}

	/// <summary>
	/// Lets the player pick a cloud file to load; the callback gets its name, or null.
	/// </summary>
	public static void SelectSlotToLoad(Action<string> callback)
	{
		callback(GPGSLogin.authenticated ? CloudSaves.PickNewest() : null);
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
	/// Reads the slot's linked cloud file into the local slot: onData gets the snapshot (null on
	/// failure) and onImage the URL of the save's cover image (null: the stand-in's saved games
	/// have none).
	/// </summary>
	public static void LoadFromCloud(int slot, Action<SaveLoad> onData, Action<string> onImage)
	{
		byte[] bytes = GPGSLogin.authenticated ? CloudSaves.Read(GetCloudFileName(slot)) : null;
		SaveLoad data = null;
		if (bytes != null)
		{
			try
			{
				data = Serializer().Deserialize(new MemoryStream(bytes)) as SaveLoad;
			}
			catch (InvalidOperationException)
			{
			}
		}
		SaveToDisk(slot, data);
		onData(data);
		onImage(null);
	}

	/// <summary>
	/// The snapshot's serializer. Cloud files are its plain XML: the local files' key belongs to
	/// the device.
	/// </summary>
	private static XmlSerializer Serializer()
	{
		return new XmlSerializer(typeof(SaveLoad), new XmlRootAttribute("save_load"));
	}

	private static string GetSlotPath(int slot)
	{
		return SLOTS_FOLDER + "/slot" + slot;
	}
}
