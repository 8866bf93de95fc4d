/*
 * Drives the main menu. Showing it puts the player in menu mode and sets the camera to its start
 * pose. Starting a game hides the menu, rotates the camera and only then hands control to the game
 * and tutorial UI. A new game passes through slot choice, an optional overwrite confirmation and a
 * tutorial choice; both tutorial answers start the game and save it. Show runs on EventUILoaded,
 * which is heard only after Init registers the listener.
 */
using DG.Tweening;
using Survival.Timer;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Menu
{
    public class PanelMenu : MonoBehaviour
    {
        public GameObject btnContinue;
        public Button btnLoad;
        public Button btnOtherApp;

        public GameObject panelAccept;
        public GameObject TutorialWindow;

        private TimerChecker _timerChecker;
        private Incendent.MenuQuestContainer _menuQuestContainer;

        private void Start()
        {
            Analytics.LaunchApp();
            Analytics.FirstLaunchBegin();
        }
        
        public void Init()
        {
            // The listener is removed only in OnDestroy, so it stays registered while the menu is
            // hidden.
            Events.instance.AddListener<EventUILoaded>(UILoadedListener);
        }

        private void OnDestroy()
        {
            Events.instance.RemoveListener<EventUILoaded>(UILoadedListener);
        }

        private void UILoadedListener(EventUILoaded arg)
        {
            Show();
        }

        public void Show() {
            gameObject.SetActive(true);
            TutorialHide();
            PanelAcceptHide();
            // A CurrentSlot of -1 means no slot is chosen. Continue is then hidden, and Load stays
            // enabled only on Google builds, matching where PanelLoadSlot can offer cloud loading.
            if (SaveController.CurrentSlot != -1) {
                btnLoad.interactable = true;
                btnContinue.SetActive(true);
            }  else {
                btnLoad.interactable = BuildSettings.Market == TargetMarket.GOOGLE ;
                btnContinue.SetActive(false);
            }

            btnOtherApp.interactable = OtherAppManager.instance.enable;
            
            MyPlayer.instance.inMenu = true;
            SceneIsland.instance.saveManager.SetThirdPerson();

            SceneIsland.instance.cameraController.settings.SetStartPos();
            SceneController.instance.panelController.Hide();
            
            if(QuariTo.ShowBanner())
                Debug.Log("BannerShow");
            else
                Debug.Log("BannerNotShowed");
        }

        public void Hide() {
            QuariTo.HideBanner();
            gameObject.SetActive(false);
        }
        
        public void StartGame()
        {
            Hide();
            MyPlayer.instance.tutorial.tutorialQuest = true;
            // StartGameComplete is the callback for the finished camera rotation, so the player
            // stays in menu mode until the rotation ends.
            SceneIsland.instance.cameraController.settings.StartRotation(StartGameComplete);
        }

        void StartGameComplete()
        {
            MyPlayer.instance.inMenu = false;
            SceneController.instance.panelController.Show();
            SceneTutorial.instance.tutorialController.gameObject.SetActive(true);
        }
        
        public void NewGame() {
            // Outside Island_1, a new game reloads through the loading scene. On Island_1, the
            // save manager resets in place and StartGame runs directly.
            if(SceneIsland.instance.Region != "Island_1") {
                Hide();
                SceneLoading.instance.LoadSceneNewGame();
            } else {
                SceneIsland.instance.saveManager.NewGame();
                StartGame();
            }
        }

        public void Load(int i, ref SaveLoad data) {
            // CurrentSlot is set before LoadGame because LoadGame is called without a slot
            // argument.
            SaveController.CurrentSlot = i;
            SceneIsland.instance.saveManager.LoadGame(false);
            StartGame();
        }
        
         public void BthRateAppClick()
        {
            SceneOther.instance.panelRateUs.ShowPanel();
        }
         
        public void PanelAcceptShow() {
            panelAccept.SetActive(true);
        }
        public void PanelAcceptHide() {
            panelAccept.SetActive(false);
        }

        /// <summary>
        /// An empty slot goes straight to the tutorial choice. An occupied slot first asks for
        /// confirmation before it is overwritten.
        /// </summary>
        public void NewGame(int id, bool isNew)
        {
            SaveController.CurrentSlot = id;
            if(isNew)
                TutorialShow();
            else
                PanelAcceptShow();
        }

        public void CreateNewGame() {
            // With no slot chosen, the tutorial prompt is skipped and a no-tutorial game starts.
            // Otherwise the overwrite confirmation is shown.
            if(SaveController.CurrentSlot == -1)
                NoTutorial();
            else
                PanelAcceptShow();
        }

        public void TutorialShow() {
            TutorialWindow.SetActive(true);

        }
        public void TutorialHide() {
            TutorialWindow.SetActive(false);
        }

        public void YesTutorial() {
            NewGame();
            SceneTutorial.instance.tutorialController.ResetStep();
            // This runs after NewGame, which on Island_1 has already set tutorialQuest to true
            // through StartGame, so the false set here is the value that remains.
            MyPlayer.instance.tutorial.tutorialQuest = false;
            MyPlayer.instance.AddStartItemsTutorial();
            TutorialHide();
            // Unlike NoTutorial, this save comes before the two quest steps below are set.
            SceneIsland.instance.saveManager.SaveGame();
            MyPlayer.instance.tutorial.AppleQuestTutorialStep = Interface.Game.Tutorial.AppleQuestTutorialStep.PressQuestMenu;
            MyPlayer.instance.tutorial.DinoQuestTutorialStep = Interface.Game.Tutorial.DinoQuestTutorialStep.None;
        }

        public void NoTutorial() {
            Analytics.TutorialSkip();
            NewGame();
            MyPlayer.instance.AddStartItemsNoTutorial();
            MyPlayer.instance.tutorial.tutorialQuest = true;
            TutorialHide();
            MyPlayer.instance.tutorial.AppleQuestTutorialStep = Interface.Game.Tutorial.AppleQuestTutorialStep.PressQuestMenu;
            MyPlayer.instance.tutorial.DinoQuestTutorialStep = Interface.Game.Tutorial.DinoQuestTutorialStep.None;

            SceneIsland.instance.saveManager.SaveGame();
        }
    }
}
