/*
 * Converts the game's PlayerStatistic into an XML-serializable record tagged with a difficulty,
 * and stores, loads and deletes it as data/statistics.xml under Unity's persistent data folder.
 * Saving goes through LoadSaveHelper.SaveWithBackup, which writes encrypted XML on a background
 * thread and keeps the previous file as statisticsOld.xml. Loading picks whichever of the two
 * passes the decrypt-and-deserialize check, preferring the current one, and GetStatistic turns the
 * record back into a PlayerStatistic.
 */
using UnityEngine;
using System;
using System.IO;
using System.Xml.Serialization;
using Survival;


/// <summary>
/// The XML names on these fields are the stored format; changing one makes values already saved
/// under the old name load as their defaults.
/// </summary>
[Serializable]
[XmlType("statistics")]
public class SavePlayerStatistic
{
	/// <summary>
	/// The data folder; each load resolves its file into a local.
	/// </summary>
	private static string _path = Application.persistentDataPath + "/data/";

    [XmlAttribute("time")]
    public long time;

    [XmlAttribute("days_count")]
    public int daysCount;

    [XmlAttribute("deads")]
    public int Deads;

    [XmlAttribute("kills")]
    public int Kills;

    [XmlAttribute("builds")]
    public int Builds;

    [XmlAttribute("craft_item")]
    public int CraftItem;

    [XmlAttribute("get_damage")]
    public float GetDamage;

    [XmlAttribute("shoot_count")]
    public int ShootCount;

    [XmlElement("difficult")]
    public GameDifficult Difficult;

    [XmlElement("kills_dict")]
    public XmlSerializableDictionary<int, int> KillsDict = new XmlSerializableDictionary<int, int>();

    [XmlElement("create_dict")]
    public XmlSerializableDictionary<string, int> CreateDict = new XmlSerializableDictionary<string, int>();

    [XmlElement("resources_dict")]
    public XmlSerializableDictionary<int, int> ResourcesDict = new XmlSerializableDictionary<int, int>();

    /// <summary>
    /// XmlSerializer needs a public parameterless constructor to create instances when loading.
    /// </summary>
    public SavePlayerStatistic() { }

    public SavePlayerStatistic(PlayerStatistic statistic, GameDifficult difficult)
    {
        time = statistic.time;
        daysCount = statistic.daysCount;
        Deads = statistic.Deads;
        Kills = statistic.Kills;
        Builds = statistic.Builds;
        CraftItem = statistic.CraftItem;
        GetDamage = statistic.GetDamage;
        ShootCount = statistic.ShootCount;
        KillsDict = statistic.KillsDict;
        CreateDict = statistic.CreateDict;
        ResourcesDict = statistic.ResourcesDict;
        Difficult = difficult;
    }

    /// <summary>
    /// Copies the fields of this object and leaves Difficult out.
    /// </summary>
    public PlayerStatistic GetStatistic()
    {
        return new PlayerStatistic()
        {
            time = this.time,
            daysCount = this.daysCount,
            Deads = this.Deads,
            Kills = this.Kills,
            Builds = this.Builds,
            CraftItem = this.CraftItem,
            GetDamage = this.GetDamage,
            ShootCount = this.ShootCount,
            KillsDict = this.KillsDict,
            CreateDict = this.CreateDict,
            ResourcesDict = this.ResourcesDict
        };
    }

    public static SavePlayerStatistic LoadFromPersistentData()
    {
        XmlSerializer serializer = new XmlSerializer(typeof(SavePlayerStatistic), new XmlRootAttribute("statistics"));

        var dInfo = new DirectoryInfo(_path);
        if (!dInfo.Exists)
        {
            dInfo.Create();
        }
        // The returned flag is ignored: when neither statistics.xml nor statisticsOld.xml checks
        // out, path stays on statistics.xml, and Load returns null with a warning if that file
        // does not exist.
        LoadSaveHelper.CheckCurrentAndOld("data/statistics", out string path, serializer);


        return LoadSaveHelper.Load<SavePlayerStatistic>(path);
    }

    public static void SaveCurrentStatistic(SavePlayerStatistic statistic)
    {
        // Returns before the file is written; the record is serialized later on a background
        // thread, so changes made to it after this call may end up in the file.
        LoadSaveHelper.SaveWithBackup<SavePlayerStatistic>("statistics", statistic, "data/statistics");
    }

    public static void DeleteStatistic()
    {
        // Only the current and backup files are removed; a leftover statisticsTemp.xml stays.
        FileInfo fileInfo = new FileInfo(Application.persistentDataPath + "/data/statistics.xml");
        if (fileInfo.Exists)
        {
            fileInfo.Delete();
        }
        fileInfo = new FileInfo(Application.persistentDataPath + "/data/statisticsOld.xml");
        if (fileInfo.Exists)
        {
            fileInfo.Delete();
        }
    }
}
