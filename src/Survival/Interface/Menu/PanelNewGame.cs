/*
 * Runs the new-game flow. A slot click chooses the slot, and an occupied slot asks for
 * confirmation first. On Google builds with a signed-in account, cloud saving may be offered. The
 * tutorial prompt then starts the game through PanelMenu. Difficulty is kept here and copied to
 * the player when either tutorial answer is taken.
 */
using DG.Tweening;
using Survival.Audio;
using UnityEngine;

namespace Survival.Interface.Menu
{
    public class PanelNewGame : MonoBehaviour
    {
        public PanelMenu panelMenu;
        public GameObject panelCloudSave;
        public GameObject panelAccept;
        public GameObject TutorialWindow;

        public PanelMenuSlot[] slots;
        private Difficult difficult;

        public void Show() {
            gameObject.SetActive(true);
            // Opening the panel closes all three sub-dialogs, so the flow always begins at slot
            // selection.
            PanelAcceptHide();
            CloudSaveHide();
            TutorialHide();
        }
        public void Hide() {
            gameObject.SetActive(false);
            foreach (PanelMenuSlot slot in slots)
                slot.HideSlot();
        }

        public void TutorialShow() {
            TutorialWindow.SetActive(true);
        }

        public void TutorialHide() {
            TutorialWindow.SetActive(false);
        }

        public void CloudSaveShow() {
            panelCloudSave.SetActive(true);
        }

        public void CloudSaveHide() {
            panelCloudSave.SetActive(false);
        }

        public void PanelAcceptShow() {
            panelAccept.SetActive(true);
        }

        public void PanelAcceptHide() {
            panelAccept.SetActive(false);
        }
        

        public void NewGame(int id, bool isNew)
        {
            // CurrentSlot is set before either branch, so the later cloud-name and save calls all
            // use this slot.
            SaveController.CurrentSlot = id;
            if(isNew)
                CreateNewGame();
            else
                PanelAcceptShow();
        }

        public void CreateNewGame() {
            // The cloud dialog appears only on Google builds with a signed-in account. Otherwise
            // the flow goes straight to the tutorial prompt.
            if(GPGSLogin.authenticated && BuildSettings.Market == TargetMarket.GOOGLE)
                CloudSaveShow();
            else 
                TutorialShow();
        }

        public void UseCloud(bool use) {
            if(use)
                SaveController.SelectSlotToSave(CallbackFileName);
            else
                SaveController.SetCloudFileName(SaveController.CurrentSlot, string.Empty);
        }

        private void CallbackFileName(string fileName) {
            // A null or empty name from the picker is also stored as empty.
            if(fileName != null && fileName.Length > 0 ) {
                SaveController.SetCloudFileName(SaveController.CurrentSlot, fileName);
            } else
                SaveController.SetCloudFileName(SaveController.CurrentSlot, string.Empty);
        }

        public void SetDifficult() {
            // Toggles between EASY and HARD, and any value other than EASY becomes EASY. The field
            // starts at default(Difficult).
            if(difficult == Difficult.EASY)
                difficult = Difficult.HARD;
            else 
                difficult = Difficult.EASY;

            Analytics.SetDifficult(difficult);
        }

        public void YesTutorial() {
            panelMenu.NewGame();
            MyPlayer.instance.difficult.difficult = difficult;
            SceneTutorial.instance.tutorialController.ResetStep();
            // This is set after panelMenu.NewGame because on Island_1 that call runs StartGame,
            // which sets tutorialQuest to true.
            MyPlayer.instance.tutorial.tutorialQuest = false;
            MyPlayer.instance.AddStartItemsTutorial();
            TutorialHide();
            SceneIsland.instance.saveManager.SaveGame();
            MyPlayer.instance.tutorial.AppleQuestTutorialStep = Interface.Game.Tutorial.AppleQuestTutorialStep.PressQuestMenu;
            MyPlayer.instance.tutorial.DinoQuestTutorialStep = Interface.Game.Tutorial.DinoQuestTutorialStep.None;
        }

        public void NoTutorial() {
            Analytics.TutorialSkip();
            panelMenu.NewGame();
            // Difficulty reaches the player only here and in YesTutorial, after the new game has
            // been set up.
            MyPlayer.instance.difficult.difficult = difficult;
            MyPlayer.instance.AddStartItemsNoTutorial();
            MyPlayer.instance.tutorial.tutorialQuest = true;
            TutorialHide();
            MyPlayer.instance.tutorial.AppleQuestTutorialStep = Interface.Game.Tutorial.AppleQuestTutorialStep.PressQuestMenu;
            MyPlayer.instance.tutorial.DinoQuestTutorialStep = Interface.Game.Tutorial.DinoQuestTutorialStep.None;

            SceneIsland.instance.saveManager.SaveGame();
        }
    }
}
