/*
 * Loads, saves and deletes the player's pet collection as data/pets_data.xml, with
 * pets_dataOld.xml as backup, through LoadSaveHelper. When neither file passes the check, a
 * default holding a new empty SavePlayerPetCollection is written first and then loaded.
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
		[System.Serializable]
		[XmlType("pets_data")]
		public class PetsData
		{
			[XmlElement("playet_pets_collection")]
			public SavePlayerPetCollection PetCollection;

			/// <summary>
			/// The data folder; each load resolves its file into a local.
			/// </summary>
			private static string _path = Application.persistentDataPath + "/data/";

			public static void WriteDefault(string path)
			{
				var petsData = new PetsData ();
				petsData.PetCollection = new SavePlayerPetCollection ();
				LoadSaveHelper.Save<PetsData> (path, petsData, "pets_data");	
			}

			public static PetsData LoadFromPersistentData()
			{
				XmlSerializer serializer = new XmlSerializer (typeof(PetsData), new XmlRootAttribute("pets_data"));

				var dInfo = new DirectoryInfo (_path);
				if (!dInfo.Exists) 
				{
					dInfo.Create ();
				}
				// When this returns false, path is the current file, so the default lands there
				// and is read back straight away.
				if (!LoadSaveHelper.CheckCurrentAndOld ("data/pets_data", out string path, serializer)) 
				{
					WriteDefault (path);
				}
				

				return LoadSaveHelper.Load<PetsData> (path);
			}

			public static void SaveCurrentPets(PetsData petsData)
			{
				LoadSaveHelper.SaveWithBackup ("pets_data", petsData, "data/pets_data");
			}

			public static void DeletePetsData ()
			{
				// Removes the current and backup files; a leftover Temp file is kept.
				FileInfo fileInfo = new FileInfo (Application.persistentDataPath + "/data/pets_data.xml");
				if (fileInfo.Exists) 
				{
					fileInfo.Delete ();
				}
				fileInfo = new FileInfo (Application.persistentDataPath + "/data/pets_dataOld.xml");
				if (fileInfo.Exists) 
				{
					fileInfo.Delete ();
				}
			}
		}
	}
}
