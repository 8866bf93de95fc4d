/*
 * Persists tutorial progress as XML under the persistent data folder: an overall flag, a step
 * index and one step value per quest. Loading makes sure the folder exists, resolves the file for
 * the "data/tutorial" key through LoadSaveHelper, writes defaults if that check fails, and then
 * reads the file. Saving goes through SaveWithBackup with the same key and the "tutorial" root.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Survival.Interface.Game.Tutorial;
using UnityEngine;

namespace Survival.Save
{
    [Serializable]
    [XmlType("tutorial")]
    public class SaveTutorial
    {
        [XmlAttribute("tutorial_quest")]
        public bool TutorialQuest = true;
        /// <summary>
        /// A fresh save starts with TutorialQuest true, the step at -1 and every quest step at
        /// None.
        /// </summary>
        [XmlAttribute("step")]
        public int TutorialStep = -1;
        [XmlAttribute("apple")]
        public AppleQuestTutorialStep AppleQuestTutorialStep = AppleQuestTutorialStep.None;
        [XmlAttribute("energy")]
        public EnergyQuestTutorialStep EnergyQuestTutorialStep = EnergyQuestTutorialStep.None;
        [XmlAttribute("rope")]
        public RopeQuestTutorialStep RopeQuestTutorialStep = RopeQuestTutorialStep.None;
        [XmlAttribute("bonfire")]
        public BonfireQuestTutorialStep BonfireQuestTutorialStep = BonfireQuestTutorialStep.None;
        [XmlAttribute("hunt")]
        public HuntQuestTutorialStep HuntQuestTutorialStep = HuntQuestTutorialStep.None;
        [XmlAttribute("dino")]
        public DinoQuestTutorialStep DinoQuestTutorialStep = DinoQuestTutorialStep.None;
        /// <summary>
        /// The data folder; each load resolves its file into a local.
        /// </summary>
        private static string _path = Application.persistentDataPath + "/data/";

        public SaveTutorial()
        {
        }

        public static void WriteDefault(string path)
        {
            LoadSaveHelper.Save<SaveTutorial>(path, new SaveTutorial(), "tutorial");
        }

        public static SaveTutorial LoadFromPersistentData()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(SaveTutorial), new XmlRootAttribute("tutorial"));

            DirectoryInfo directoryInfo = new DirectoryInfo(_path);
            if (directoryInfo.Exists == false)
            {
                directoryInfo.Create();
            }

            // When the check reports false, a default SaveTutorial is written at the resolved
            // path, so the Load below reads those defaults.
            if (LoadSaveHelper.CheckCurrentAndOld("data/tutorial", out string path, serializer) == false)
            {
                WriteDefault(path);
            }

            return LoadSaveHelper.Load<SaveTutorial>(path);
        }
        

        public static void SaveCurrentTutorial(SaveTutorial tutorial)
        {
            // Uses the same "data/tutorial" key and "tutorial" root as loading.
            LoadSaveHelper.SaveWithBackup("tutorial", tutorial, "data/tutorial");
        }
    }
}
