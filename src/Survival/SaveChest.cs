/*
 * Stores chest contents as DropBox entries keyed by int in data/chests.xml, shared by all regions,
 * with chestsOld.xml as backup. Loading prefers the current file, falls back to the backup, and
 * writes an empty dictionary when neither checks out.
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
		[XmlType("chests")]
		public class SaveChest 
		{
			[XmlElement("boxes")]
			public XmlSerializableDictionary<int, DropBox> boxes = new XmlSerializableDictionary<int, DropBox> ();

			/// <summary>
			/// The data folder; each load resolves its file into a local.
			/// </summary>
			private static string _path = Application.persistentDataPath + "/data/";

			public static void WriteDefault(string path)
			{
				LoadSaveHelper.Save<SaveChest> (path, new SaveChest (), "chests");	
			}

			public static SaveChest LoadFromPersistentData()
			{
				XmlSerializer serializer = new XmlSerializer (typeof(SaveChest), new XmlRootAttribute("chests"));

				var dInfo = new DirectoryInfo (_path);
				if (!dInfo.Exists) 
				{
					dInfo.Create ();
				}
				// On false, path is the current file, so WriteDefault overwrites whatever
				// unreadable data is there.
				if (!LoadSaveHelper.CheckCurrentAndOld ("data/chests", out string path, serializer)) 
				{
					WriteDefault (path);
				}

				return LoadSaveHelper.Load<SaveChest> (path);
			}

			public static void SaveCurrentChest(SaveChest chest)
			{
				// The chest object is serialized later on a background thread, so this returns
				// before anything is written.
				LoadSaveHelper.SaveWithBackup ("chests", chest, "data/chests");
			}

			/// <summary>
			/// Deletes the chest files, current and backup.
			/// </summary>
			public static void DeleteChest ()
			{
				FileInfo fileInfo = new FileInfo (Application.persistentDataPath + "/data/chests.xml");
				if (fileInfo.Exists) 
				{
					fileInfo.Delete ();
				}
				fileInfo = new FileInfo (Application.persistentDataPath + "/data/chestsOld.xml");
				if (fileInfo.Exists) 
				{
					fileInfo.Delete ();
				}
			}
		}
	}
}
