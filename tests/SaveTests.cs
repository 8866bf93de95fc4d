using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Survival;
using Survival.Save;
using UnityEngine;
using Xunit;

/// <summary>
/// One data folder for the run: the Save* classes keep the path they first see in static fields.
/// </summary>
public class SaveFixture : IDisposable
{
	public readonly string folder = Path.Combine(Path.GetTempPath(), "save-tests-" + Environment.ProcessId);

	public SaveFixture()
	{
		EngineHost.SetDataPath(folder);
	}

	public void Dispose()
	{
		Directory.Delete(folder, true);
	}
}

public class SaveTests : IClassFixture<SaveFixture>
{
	private static string Data(string file)
	{
		return Application.persistentDataPath + "/data/" + file;
	}

	private readonly SaveFixture _fixture;

	public SaveTests(SaveFixture fixture)
	{
		_fixture = fixture;
		foreach (string dir in new[] { "data", "slots", "../cloud" })
		{
			string path = Path.Combine(Application.persistentDataPath, dir);
			if (Directory.Exists(path))
			{
				Directory.Delete(path, true);
			}
		}
		Directory.CreateDirectory(Data(string.Empty));
		PlayerPrefs.DeleteAll();
	}

	private static SaveItems Bag(int size)
	{
		return new SaveItems { bagSize = size, Items = { PlayerItemsColection.ItemFoSave("Wood", size) } };
	}

	private static SaveItems Read(string file)
	{
		try
		{
			return LoadSaveHelper.Load<SaveItems>(Data(file));
		}
		catch (Exception)
		{
			return null;
		}
	}

	/// <summary>SaveWithBackup writes on a thread of its own: waits until current holds bagSize.</summary>
	private static void WaitForCurrent(int bagSize)
	{
		Stopwatch watch = Stopwatch.StartNew();
		while (Read("items.xml")?.bagSize != bagSize)
		{
			Assert.True(watch.ElapsedMilliseconds < 5000, "the background save did not finish");
			Thread.Sleep(10);
		}
	}

	[Fact]
	public void EncryptedSaveReadsBack()
	{
		LoadSaveHelper.Save<SaveItems>(Data("items.xml"), Bag(7), "items");

		Assert.DoesNotContain("bag_size", File.ReadAllText(Data("items.xml")));
		SaveItems back = LoadSaveHelper.Load<SaveItems>(Data("items.xml"));
		Assert.Equal(7, back.bagSize);
		Assert.Equal("Wood", back.Items[0].itemName);
	}

	[Fact]
	public void EverySaveFileLoadsTwiceInOneRun()
	{
		for (int i = 0; i < 2; i++)
		{
			Assert.NotNull(SaveTemp.LoadFromPersistentData());
			Assert.NotNull(SaveTutorial.LoadFromPersistentData());
			Assert.NotNull(PetsData.LoadFromPersistentData());
			Assert.NotNull(SaveChest.LoadFromPersistentData());
			Assert.NotNull(SaveItems.LoadFromPersistentData());
			Assert.NotNull(SaveStats.LoadFromPersistentData());
			SavePlayerStatistic.LoadFromPersistentData();
		}
		Assert.True(File.Exists(Data("items.xml")));
	}

	[Fact]
	public void SaveWithBackupRotatesTempCurrentOld()
	{
		LoadSaveHelper.SaveWithBackup("items", Bag(1), "data/items");
		WaitForCurrent(1);
		LoadSaveHelper.SaveWithBackup("items", Bag(2), "data/items");
		WaitForCurrent(2);

		Assert.Equal(1, Read("itemsOld.xml").bagSize);
		Assert.False(File.Exists(Data("itemsTemp.xml")));
		Assert.Equal(2, SaveItems.LoadFromPersistentData().bagSize);
	}

	[Fact]
	public void UnreadableCurrentFallsBackToOld()
	{
		LoadSaveHelper.Save<SaveItems>(Data("itemsOld.xml"), Bag(3), "items");
		File.WriteAllText(Data("items.xml"), "not a save");

		Assert.Equal(3, SaveItems.LoadFromPersistentData().bagSize);
	}

	[Fact]
	public void SlotSnapshotRoundTripsInTheCurrentSlot()
	{
		Assert.Equal(-1, SaveController.CurrentSlot);
		SaveController.CurrentSlot = 1;
		SaveLoad first = new SaveLoad { items = Bag(4), statistic = new SavePlayerStatistic { time = 3725 } };
		first.despawned["Island_2"] = new SaveDespawnedResources { despawnAnimals = { new ResourceDespawed(9, 100) } };
		SaveController.SaveToDisk(SaveController.CurrentSlot, first);
		SaveController.SaveToDisk(SaveController.CurrentSlot, new SaveLoad { items = Bag(5) });

		EngineHost.SetDataPath(_fixture.folder);
		Assert.Equal(1, SaveController.CurrentSlot);
		SaveController.LoadFromDisk(SaveController.CurrentSlot, out SaveLoad data);
		Assert.Equal(5, data.items.bagSize);
		File.WriteAllText(Application.persistentDataPath + "/slots/slot1.xml", "broken");
		SaveController.LoadFromDisk(1, out data);
		Assert.Equal(3725, data.GetStatisticTime());
		Assert.Equal(9, data.despawned["Island_2"].despawnAnimals[0].id);
		SaveController.LoadFromDisk(2, out data);
		Assert.Null(data);
	}

	[Fact]
	public void CloudSavesNeedSignInAndRestoreASlot()
	{
		string picked = "unset";
		SignIn.StaySignedOut = true;
		GPGSLogin.Init();
		SaveController.SelectSlotToSave(name => picked = name);
		Assert.Null(picked);

		SignIn.StaySignedOut = false;
		GPGSLogin.Init();
		try
		{
			SaveController.SelectSlotToSave(name => picked = name);
			SaveController.SetCloudFileName(0, picked);
			SaveController.SaveToDisk(0, new SaveLoad { items = Bag(6) });
			SaveController.SelectSlotToLoad(name => picked = name);
			Assert.Equal(SaveController.GetCloudFileName(0), picked);

			SaveController.SetCloudFileName(2, picked);
			SaveLoad loaded = null;
			SaveController.LoadFromCloud(2, data => loaded = data, url => Assert.Null(url));
			Assert.Equal(6, loaded.items.bagSize);
			SaveController.LoadFromDisk(2, out SaveLoad local);
			Assert.Equal(6, local.items.bagSize);
		}
		finally
		{
			GPGSLogin.authenticated = false;
		}
	}
}
