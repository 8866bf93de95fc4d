/*
 * Exercises the save layer in-process rather than through the host. DataFolder sets the engine's
 * data path once per test class, and each SaveTests instance wipes its data subfolder and
 * PlayerPrefs so every test starts on an empty disk. The tests write and read SaveItems directly,
 * load every save type twice, and poll SaveWithBackup's background write until the current file
 * holds the new bag size.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Survival;
using Survival.Save;
using UnityEngine;
using Xunit;

/// <summary>
/// One data folder for the run's data and save tests: the Save* classes keep the path they first see in static fields.
/// </summary>
public class DataFolder : IDisposable
{
	/// <summary>
	/// The process id keeps concurrent test runs on separate folders.
	/// </summary>
	public readonly string folder = Path.Combine(Path.GetTempPath(), "data-tests-" + Environment.ProcessId);

	public DataFolder()
	{
		EngineHost.SetDataPath(folder);
	}

	public void Dispose()
	{
		Directory.Delete(folder, true);
	}
}

public class SaveTests : IClassFixture<DataFolder>
{
	private static string Data(string file)
	{
		return Application.persistentDataPath + "/data/" + file;
	}

	/// <summary>
	/// xUnit makes a new instance for every test, so this runs before each one.
	/// </summary>
	public SaveTests()
	{
		if (Directory.Exists(Data(string.Empty)))
		{
			Directory.Delete(Data(string.Empty), true);
		}
		Directory.CreateDirectory(Data(string.Empty));
		PlayerPrefs.DeleteAll();
	}

	private static SaveItems Bag(int size)
	{
		// One Wood stack whose count equals the bag size; bagSize is what the tests use to tell
		// saves apart.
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
			// Any failure, such as a file the background save has not finished, reads as null and
			// so as not yet written.
			return null;
		}
	}

	/// <summary>SaveWithBackup writes on a thread of its own: waits until current holds bagSize.</summary>
	private static void WaitForCurrent(int bagSize)
	{
		Stopwatch watch = Stopwatch.StartNew();
		// A null read compares unequal, so the loop keeps polling every 10 ms, for at most 5 s.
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

		// The field name must not appear in the written file.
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
		// The constructor emptied the folder, so the loads above are what created this file.
		Assert.True(File.Exists(Data("items.xml")));
	}

	[Fact]
	public void SaveWithBackupRotatesAndLoadFallsBackToOld()
	{
		LoadSaveHelper.SaveWithBackup("items", Bag(1), "data/items");
		WaitForCurrent(1);
		LoadSaveHelper.SaveWithBackup("items", Bag(2), "data/items");
		WaitForCurrent(2);

		// The second save moves the first one's file to itemsOld and leaves no temp file behind.
		Assert.Equal(1, Read("itemsOld.xml").bagSize);
		Assert.False(File.Exists(Data("itemsTemp.xml")));
		Assert.Equal(2, SaveItems.LoadFromPersistentData().bagSize);
		File.WriteAllText(Data("items.xml"), "not a save");
		// With the current file unreadable, loading falls back to the old copy with bagSize 1.
		Assert.Equal(1, SaveItems.LoadFromPersistentData().bagSize);
	}
}
