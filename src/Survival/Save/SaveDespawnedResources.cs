/*
 * Records which resources, animals and buildings are despawned, with one file per region. The
 * value of SceneIsland.instance.Region is appended to the file name, so SceneIsland.instance must
 * be set before loading or saving. A missing or unreadable save is replaced by one with three
 * empty lists.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;


namespace Survival.Save
{
	[Serializable]
	[XmlType("despawned_resources")]
	public class SaveDespawnedResources 
	{
		[XmlElement("resources")]
		public List<ResourceDespawed> despawnResource = new List<ResourceDespawed>();

		[XmlElement("animals")]
		public List<ResourceDespawed> despawnAnimals = new List<ResourceDespawed>();

		[XmlElement("buildings")]
		public List<ResourceDespawed> despawnBuilding = new List<ResourceDespawed>();

		public static void WriteDefault(string path)
		{
            Debug.Log("NewTestCollection!");
			LoadSaveHelper.Save<SaveDespawnedResources> (path, new SaveDespawnedResources (), "despawned_resources");	
		}

		public static SaveDespawnedResources LoadFromPersistentData()
		{
			XmlSerializer serializer = new XmlSerializer (typeof(SaveDespawnedResources), new XmlRootAttribute("despawned_resources"));

			string path = Application.persistentDataPath + "/data/";
			var dInfo = new DirectoryInfo (path);
			if (!dInfo.Exists) 
			{
				dInfo.Create ();
			}
			// Example: if Region prints as 3, this checks despawned_resources3.xml and then
			// despawned_resources3Old.xml.
			if (!LoadSaveHelper.CheckCurrentAndOld ("data/despawned_resources" + SceneIsland.instance.Region, out path, serializer)) 
			{
				WriteDefault (path);
			}

			return LoadSaveHelper.Load<SaveDespawnedResources> (path);
		}

		public static void SaveCurrentDespawnedResources(SaveDespawnedResources resources)
		{
			// The region must match the one used at load, or the data goes to another region's
			// files.
			LoadSaveHelper.SaveWithBackup ("despawned_resources", resources, "data/despawned_resources" + SceneIsland.instance.Region);
		}
	}
}
