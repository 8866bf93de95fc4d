using System;
using System.Xml.Serialization;
using Survival.Save;

/// <summary>
/// One save slot's snapshot of a game: the same Save* objects the working copy is made of, with
/// the region files (buildings, despawned objects) kept per region name.
/// </summary>
[Serializable]
[XmlType("save_load")]
public class SaveLoad
{
	[XmlElement("items")]
	public SaveItems items;

	[XmlElement("stats")]
	public SaveStats stats;

	[XmlElement("statistics")]
	public SavePlayerStatistic statistic;

	[XmlElement("tutorial")]
	public SaveTutorial tutorial;

	[XmlElement("temp")]
	public SaveTemp temp;

	[XmlElement("player_position")]
	public SavePlayerPosition position;

	[XmlElement("pets_data")]
	public PetsData pets;

	[XmlElement("chests")]
	public SaveChest chests;

	/// <summary>Buildings and boxes on the ground, by region name.</summary>
	[XmlElement("buildings")]
	public XmlSerializableDictionary<string, SaveBuildings> buildings = new XmlSerializableDictionary<string, SaveBuildings>();

	/// <summary>Despawned resources, animals and buildings, by region name.</summary>
	[XmlElement("despawned")]
	public XmlSerializableDictionary<string, SaveDespawnedResources> despawned = new XmlSerializableDictionary<string, SaveDespawnedResources>();

	/// <summary>
	/// Play time of the snapshot in seconds; 0 without statistics.
	/// </summary>
	public long GetStatisticTime()
	{
		return statistic != null ? statistic.time : 0;
	}
}
