/*
 * Holds the buildings and drop boxes placed in a region, keyed by int, and stores them as
 * data/objects_ground plus the region value, so each region keeps its own current and Old files.
 * Loading falls back to the Old file and, when neither passes the check, writes and loads empty
 * dictionaries.
 */
using UnityEngine;
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Survival.Building;

namespace Survival
{
	namespace Save
	{
		[Serializable]
		[XmlType("objects_ground")]
		public class SaveBuildings 
		{
			[XmlElement("buildings")]
			public XmlSerializableDictionary<int, BuildingTemplate> buildings = new XmlSerializableDictionary<int, BuildingTemplate> ();

			[XmlElement("boxes")]
			public XmlSerializableDictionary<int, DropBox> boxes = new XmlSerializableDictionary<int, DropBox> ();

			public static void WriteDefault(string path)
			{
				LoadSaveHelper.Save<SaveBuildings> (path, new SaveBuildings (), "objects_ground");	
			}

			public static SaveBuildings LoadFromPersistentData()
			{
				XmlSerializer serializer = new XmlSerializer (typeof(SaveBuildings), new XmlRootAttribute("objects_ground"));
				
				string path = Application.persistentDataPath + "/data/";
				var dInfo = new DirectoryInfo (path);
				if (!dInfo.Exists) 
				{
					dInfo.Create ();
				}
				// path is reused: it first names the folder to create, then receives the resolved
				// file.
				if (!LoadSaveHelper.CheckCurrentAndOld ("data/objects_ground" + SceneIsland.instance.Region, out path, serializer)) 
				{
					WriteDefault (path);
				}

				return LoadSaveHelper.Load<SaveBuildings> (path);
			}

			public static void SaveCurrentBuildings(SaveBuildings buildings)
			{
				LoadSaveHelper.SaveWithBackup ("objects_ground", buildings, "data/objects_ground" + SceneIsland.instance.Region);
			}
		}
	}
}
