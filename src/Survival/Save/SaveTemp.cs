/*
 * Persists temporary world and player state as an XML file under the persistent data folder: bed
 * and death positions, regions, weather and rain values, a cycle time and pet data.
 * LoadFromPersistentData makes sure the folder exists and asks LoadSaveHelper to resolve the file
 * for the "data/temp" key. If that check fails, it writes a default instance there, then loads the
 * file. SaveCurrentTemp writes back through the same key with a backup, and all three paths use
 * the root name "temp".
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;

namespace Survival.Save
{
    [Serializable]
    [XmlType("temp")]
    public class SaveTemp
    {
        [XmlElement("bed_position")]
        public SerializableVector3 bedPosition;
        [XmlElement("bed_region")]
        public string bedRegion;
        [XmlElement("player_region")]
        public string playerRegion;
        /// <summary>
        /// A fresh save starts at the origin with an empty death region.
        /// </summary>
        [XmlElement("die_position")]
        public SerializableVector3 diePosition = (SerializableVector3)Vector3.zero;
        [XmlElement("die_region")]
        public string dieRegion = string.Empty;
        [XmlAttribute("clouds")]
        public TOD_CloudType Clouds;
        [XmlAttribute("weather")]
        public TOD_WeatherType Weather;
        [XmlAttribute("is_rain")]
        public bool isRainNow;
        [XmlAttribute("change_weather")]
        public bool changeWeather;
        [XmlAttribute("count_weather")]
        public int countWeather;
        /// <summary>
        /// A fresh save starts this timer at 30.
        /// </summary>
        [XmlAttribute("timer")]
        public float timer = 30f;
        [XmlAttribute("rain_range_intensity")]
        public float rainRangeIntensity;
        [XmlAttribute("rain_intensity")]
        public float rainintensity;
        [XmlAttribute("fog_range")]
        public float rainFogRange;
        [XmlAttribute("cycle")]
        public DateTime Cycle;

        [XmlAttribute("fast_food")]
        public string fast_food;

        [XmlElement("player_pet")]
        public SavePlayerPet PlayerPet;
        /// <summary>
        /// The data folder; each load resolves its file into a local.
        /// </summary>
        private static string _path = Application.persistentDataPath + "/data/";

        public SaveTemp()
        {
        }

        /// <summary>
        /// Writes a default-valued SaveTemp to the given path.
        /// </summary>
        public static void WriteDefault(string path)
        {
            LoadSaveHelper.Save<SaveTemp>(path, new SaveTemp(), "temp");
        }

        public static SaveTemp LoadFromPersistentData()
        {
            // Built with the same "temp" root that WriteDefault and SaveWithBackup use.
            XmlSerializer serializer = new XmlSerializer(typeof(SaveTemp), new XmlRootAttribute("temp"));

            DirectoryInfo directoryInfo = new DirectoryInfo(_path);
            if (directoryInfo.Exists == false)
            {
                // Creating the folder first lets a default file be written on a first run.
                directoryInfo.Create();
            }

            if (LoadSaveHelper.CheckCurrentAndOld("data/temp", out string path, serializer) == false)
            {
                // When the check reports false, a default SaveTemp is written to the resolved
                // path, so the Load below reads a fresh default.
                WriteDefault(path);
            }

            return LoadSaveHelper.Load<SaveTemp>(path);
        }

        public static void SaveCurrentTemp(SaveTemp temp)
        {
            // Uses the same "data/temp" key as loading.
            LoadSaveHelper.SaveWithBackup("temp", temp, "data/temp");
        }

    }
}
