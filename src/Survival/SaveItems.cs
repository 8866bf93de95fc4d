/*
 * Stores the player's item list and bag size in data/items.xml, with itemsOld.xml as backup, using
 * LoadSaveHelper. The default file holds an empty list and a bagSize of 0, and it is written when
 * neither file passes the decrypt-and-deserialize check.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace Survival
{
	namespace Save
	{
		[Serializable]
		[XmlType("items")]
		public class SaveItems
		{
			[XmlElement("items")]
			public List<PlayerItemsTemplate> Items = new List<PlayerItemsTemplate>();

			/// <summary>
			/// Stored as an XML attribute; a default file or a missing attribute reads back as 0.
			/// </summary>
			[XmlAttribute("bag_size")]
			public int bagSize;

			/// <summary>
			/// The data folder; each load resolves its file into a local.
			/// </summary>
			private static string _path = Application.persistentDataPath + "/data/";

			public static void WriteDefault(string path)
			{
				LoadSaveHelper.Save<SaveItems> (path, new SaveItems (), "items");	
			}

			public static SaveItems LoadFromPersistentData()
			{
				XmlSerializer serializer = new XmlSerializer (typeof(SaveItems), new XmlRootAttribute("items"));

				var dInfo = new DirectoryInfo (_path);
				if (!dInfo.Exists) 
				{
					dInfo.Create ();
				}
				// On false, path names items.xml, where the default is written and then read.
				if (!LoadSaveHelper.CheckCurrentAndOld ("data/items", out string path, serializer)) 
				{
					WriteDefault (path);
				}

				return LoadSaveHelper.Load<SaveItems> (path);
			}

			public static void SaveCurrentItems(SaveItems items)
			{
				LoadSaveHelper.SaveWithBackup ("items", items, "data/items");
			}

			/// <summary>
			/// Deletes the item files, both current and backup.
			/// </summary>
			public static void DeleteItems ()
			{
				// Only the current and backup files are removed, not the Temp file.
				FileInfo fileInfo = new FileInfo (Application.persistentDataPath + "/data/items.xml");
				if (fileInfo.Exists) 
				{
					fileInfo.Delete ();
				}
				fileInfo = new FileInfo (Application.persistentDataPath + "/data/itemsOld.xml");
				if (fileInfo.Exists) 
				{
					fileInfo.Delete ();
				}
			}
		}
	}
}
