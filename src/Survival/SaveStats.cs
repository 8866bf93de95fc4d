/*
 * Stores the player's stat values as a float for each StatEnum in data/stats.xml, with
 * statsOld.xml as backup. Loading writes an empty dictionary when neither file decrypts and
 * deserializes, and saving runs on a background thread through LoadSaveHelper.SaveWithBackup.
 */
using UnityEngine;
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Survival
{
	namespace Save
	{
		[Serializable]
		[XmlType("stats")]
		public class SaveStats
		{
			[XmlElement("list")]
			public XmlSerializableDictionary<StatEnum, float> playerStats = new XmlSerializableDictionary<StatEnum, float> ();

			/// <summary>
			/// The data folder; each load resolves its file into a local.
			/// </summary>
			private static string _path = Application.persistentDataPath + "/data/";

			public static void WriteDefault(string path)
			{
				LoadSaveHelper.Save<SaveStats> (path, new SaveStats (), "stats");	
			}

			public static SaveStats LoadFromPersistentData()
			{
				XmlSerializer serializer = new XmlSerializer (typeof(SaveStats), new XmlRootAttribute("stats"));

				var dInfo = new DirectoryInfo (_path);
				if (!dInfo.Exists) 
				{
					dInfo.Create ();
				}
				if (!LoadSaveHelper.CheckCurrentAndOld ("data/stats", out string path, serializer)) 
				{
					WriteDefault (path);
				}

				return LoadSaveHelper.Load<SaveStats> (path);
			}

			public static void SaveCurrentStats(SaveStats stats)
			{
				// Returns before writing, so a load right after may still read the previous file.
				LoadSaveHelper.SaveWithBackup ("stats", stats, "data/stats");
			}
		}
	}
}
