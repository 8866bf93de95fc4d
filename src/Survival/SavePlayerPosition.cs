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

			/// <summary>
			/// Fresh data stores default position and rotation, so the loaded value has no real
			/// spawn point.
			/// </summary>
			public static void NewTestCollections(string path)
			{
				var testCol = new SavePlayerPosition ();
				var serializer = new XmlSerializer (typeof(SavePlayerPosition), new XmlRootAttribute("player_position"));
				LoadSaveHelper.Save<SavePlayerPosition> (path, testCol, "player_position");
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
				// Falls back to the Old backup before creating fresh data.
				if (!LoadSaveHelper.CheckCurrentAndOld ("data/player_position", out path, serializer)) 
				{
					NewTestCollections (path);
				}

				var testCol = LoadSaveHelper.Load<SavePlayerPosition> (path);
				return testCol;
			}

			public static void SaveCurrentPosition(SavePlayerPosition tutorial)
			{
				LoadSaveHelper.SaveWithBackup ("player_position", tutorial, "data/player_position");
			}
		}
	}
}
