/*
 * Saves and loads the player's position and rotation as data/player_position.xml with a backup.
 * When no readable save exists, it writes a freshly constructed record. One file serves all
 * regions.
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
		[XmlType("player_position")]
		public class SavePlayerPosition
		{
			[XmlElement("player_position")]
			public SerializableVector3 playerPosition;

			[XmlElement("player_rotation")]
			public SerializableQuaternion playerRotation;

			public static void WriteDefault(string path)
			{
				LoadSaveHelper.Save<SavePlayerPosition> (path, new SavePlayerPosition (), "player_position");
			}

			public static SavePlayerPosition LoadFromPersistentData()
			{
				XmlSerializer serializer = new XmlSerializer (typeof(SavePlayerPosition), new XmlRootAttribute("player_position"));

				string path = Application.persistentDataPath + "/data/";
				var dInfo = new DirectoryInfo (path);
				if (!dInfo.Exists) 
				{
					dInfo.Create ();
				}
				// path first names the data folder, then receives the resolved file.
				if (!LoadSaveHelper.CheckCurrentAndOld ("data/player_position", out path, serializer)) 
				{
					WriteDefault (path);
				}

				return LoadSaveHelper.Load<SavePlayerPosition> (path);
			}

			public static void SaveCurrentPosition(SavePlayerPosition position)
			{
				LoadSaveHelper.SaveWithBackup ("player_position", position, "data/player_position");
			}
		}
	}
}
