/*
 * Binds the settings panel's sliders and toggles to values stored in MyGameManager and applies
 * them to audio, fog, camera, quality and language. Most settings have two methods. A UI handler
 * writes the control's value into MyGameManager. A matching ...Update method pushes the stored
 * value back onto the control and applies it. UpdateAll runs the ...Update methods on Init and
 * every time the panel is enabled, so the controls always start from stored state. The quality
 * label is re-localized whenever EventSetLang fires. Other handlers link or unlink a cloud save
 * file, flip difficulty, and save before returning to the menu.
 */
using Survival;
using Survival.Interface.Game.Settings;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game.Settings
{
    public class PanelSettings : MonoBehaviour
    {
        private SceneCollection _scenes;

        public Slider sliderSound;
        public Slider sliderMusic;
        public Slider sliderSensitivity;

        public Toggle toggleFog;
        public Toggle toggleAutoTarget;
        public Toggle toggleHardcore;
        public GameObject panelCloud;
        public Image fillAutoDistance;
        public Slider sliderAutoDistance;
        public Text QualityText;
        public Slider QualitySlider;
        public Image imglang;
        public Sprite[] langLocaliz;

        /// <summary>
        /// While true, ToggleCloud ignores the call.
        /// </summary>
        private bool toggleNotClick;
        #region Init
        /// <summary>
        /// Reads the quality slider as a level index. The setter ignores values at or above the
        /// slider's maxValue; for a maxValue of 5, only 0 to 4 are applied. After a change it
        /// refreshes the label.
        /// </summary>
        private int ActiveQualityToggle
        {
            get { return (int)QualitySlider.value; }
            set
            {
                if (value >= QualitySlider.maxValue)
                    return;
                QualitySlider.value = value;

                QualityUpdateLang();
            }
        }

        public void Init()
        {
            UpdateAll();
        }

        void OnEnable()
        {
            UpdateAll();
        }

        void OnDisable()
        {
            Resources.UnloadUnusedAssets();
        }
        #endregion
        #region Start/OnDestroy Lang
        private void Start()
        {
            Events.instance.AddListener<EventSetLang>(UpdateLang);
            QualityUpdateLang();
        }

        private void OnDestroy()
        {
            Events.instance.RemoveListener<EventSetLang>(UpdateLang);
        }
        #endregion
        private void UpdateLang(EventSetLang res)
        {
            QualityUpdateLang();
        }

        private void QualityUpdateLang()
        {
            Debug.Log("UPD " + MyGameManager.language);
            string[] names = QualitySettings.names;
            // The slider value indexes QualitySettings.names. With three named levels, a value of
            // 3 or more leaves the label unchanged.
            int index = (int)QualitySlider.value;
            if (index >= names.Length)
                return;

            // The key is built from the level's name; for example, a level named Low looks up
            // "#QualityLow".
            QualityText.text = Localization.GetText("#Quality" + names[index]);
            Debug.Log(QualityText.text);
        }

        public void UpdateAll()
        {
            SliderMusicUpdate();
            SliderSoundUpdate();
            ToggleHardcoreUpdate();
            ToggleFogUpdae();
            ToggleAutoTargetUpdate();
            SliderAutoDistanceUpdate();

            SliderSensitivityUpdate();

            QualityUpdate();
            SwitchLangUpdate();
        }
        #region Music Volume
        public void SliderMusic()
        {
            MyGameManager.musicVolume = sliderMusic.value;
            SliderMusicUpdate();
        }

        public void SliderMusicUpdate()
        {
            // Assigns only when the values differ, but always applies the stored volume to
            // MyMusic.
            if (sliderMusic.value != MyGameManager.musicVolume)
            {
                sliderMusic.value = MyGameManager.musicVolume;
            }

            MyMusic.volume = MyGameManager.musicVolume;
        }
        #endregion

        #region Sound Volume
        public void SliderSound()
        {
            MyGameManager.soundVolume = sliderSound.value;
            SliderSoundUpdate();
        }

        public void SliderSoundUpdate()
        {
            // Same pattern as music: sync the slider if it differs, then always apply the stored
            // volume.
            if (sliderSound.value != MyGameManager.soundVolume)
            {
                sliderSound.value = MyGameManager.soundVolume;
            }

            MySound.volume = MyGameManager.soundVolume;
        }
        #endregion

        public void SliderSensitivity()
        {
            // Maps the slider's fraction linearly onto the Min to Max range and truncates to int.
            // For Min 1, Max 11 and slider 0.57: (int)(10 * 0.57) = 5, plus 1 gives 6.
            int sesitivity = (int)((MyGameManager.MaxCameraSesitivity - MyGameManager.MinCameraSesitivity) * sliderSensitivity.value);
            sesitivity += MyGameManager.MinCameraSesitivity;

            MyGameManager.cameraSesitivity = sesitivity;
            WorldEvents.SetCameraSesitivity(MyGameManager.cameraSesitivity);
        }

        public void SliderSensitivityUpdate()
        {
            // Inverse of SliderSensitivity: the stored value's fraction of the range. With Min 1
            // and Max 11, a value of 6 gives 5 / 10 = 0.5. The division is in float, so equal Min
            // and Max give NaN or infinity rather than an exception.
            float delta = MyGameManager.cameraSesitivity - MyGameManager.MinCameraSesitivity;
            delta /= MyGameManager.MaxCameraSesitivity - MyGameManager.MinCameraSesitivity;

            if (sliderSensitivity.value != delta)
                sliderSensitivity.value = delta;

            // Re-applies the stored sensitivity even when the slider already matched.
            WorldEvents.SetCameraSesitivity(MyGameManager.cameraSesitivity);
        }

        #region Fog
        public void ToggleFog()
        {
            MyGameManager.fog = toggleFog.isOn;
            ToggleFogUpdae();
        }

        public void ToggleFogUpdae()
        {
            if (toggleFog.isOn != MyGameManager.fog)
            {
                toggleFog.isOn = MyGameManager.fog;
            }

            // Applies the stored flag to the global render fog, whether or not the toggle changed.
            RenderSettings.fog = MyGameManager.fog;
        }
        #endregion

        #region Cloud
        public void ToggleCloud()
        {
            if (toggleNotClick)
                return;
            string fileName = SaveController.GetCloudFileName(SaveController.CurrentSlot);
            // An empty file name means the current slot has no cloud file. In that case the user
            // picks one, with SelectSlotToLoad as the callback; otherwise the link is cleared.
            // Each call therefore flips between linked and unlinked.
            if (fileName == string.Empty)
                SaveController.SelectSlotToSave(SelectSlotToLoad);
            else
                SaveController.SetCloudFileName(SaveController.CurrentSlot, string.Empty);
        }

        void ToggleHardcoreUpdate()
        {
            // The toggle shows as on for any difficulty other than EASY.
            if (MyPlayer.instance.difficult.difficult == Difficult.EASY)
            {
                toggleHardcore.isOn = false;
            }
            else
            {
                toggleHardcore.isOn = true;
            }
        }

        void SelectSlotToLoad(string fileName)
        {
            // A null pick is stored as empty, which ToggleCloud treats as unlinked.
            if (fileName == null) fileName = "";
            SaveController.SetCloudFileName(SaveController.CurrentSlot, fileName);
        }
        #endregion

        #region AutoTarget
        public void ToggleAutoTarget()
        {
            // Only stores the flag. ToggleAutoTargetUpdate syncs the toggle back but applies
            // nothing further.
            MyGameManager.autoTarget = toggleAutoTarget.isOn;
        }

        public void ToggleAutoTargetUpdate()
        {
            if (toggleAutoTarget.isOn != MyGameManager.autoTarget)
            {
                toggleAutoTarget.isOn = MyGameManager.autoTarget;
            }
        }

        public void SliderAutoDistance()
        {
            // Same linear mapping as sensitivity. The result goes to averageFPS.SetCameraDistance;
            // this method does not write MyGameManager.cameraDistance, which
            // SliderAutoDistanceUpdate reads back.
            int value = (int)((MyGameManager.MaxCameraDistance - MyGameManager.MinCameraDistance) * sliderAutoDistance.value);
            value += MyGameManager.MinCameraDistance;

            SceneIsland.instance.averageFPS.SetCameraDistance(value);
        }

        public void SliderAutoDistanceUpdate()
        {
            float delta = MyGameManager.cameraDistance - MyGameManager.MinCameraDistance;
            delta /= MyGameManager.MaxCameraDistance - MyGameManager.MinCameraDistance;

            if (sliderAutoDistance.value != delta)
            {
                sliderAutoDistance.value = delta;
            }
        }
        #endregion

        #region Qualitity
        public void ChangeQualityLevel()
        {
            // Stores the slider's level. QualityUpdate then applies it only if Unity's current
            // level is different.
            MyGameManager.qualityLevel = (int)QualitySlider.value;
            QualityUpdate();
        }

        public void QualityUpdate()
        {
            int currentQualityLevel = QualitySettings.GetQualityLevel();
            if (currentQualityLevel != MyGameManager.qualityLevel)
            {
                SetQuality();
            }
        }

        /// <summary>
        /// Applies the stored level to Unity, moves the slider to match, reloads the additive scene
        /// through SceneLoading, and refreshes the label.
        /// </summary>
        private void SetQuality()
        {
            QualitySettings.SetQualityLevel(MyGameManager.qualityLevel);
            QualitySlider.value = MyGameManager.qualityLevel;
            SceneLoading.instance.LoadAdditiveScene();
            QualityUpdateLang();
        }

        #endregion

        #region Lang
        public void SwitchLang()
        {
            int index = FindLangWithName(imglang.sprite.name);
            // Moves to the next flag sprite, wrapping at the end; with 3 sprites, index 2 goes to
            // 0. If the current sprite is not found, -1 becomes 0, so the first language is
            // chosen.
            index = ++index % langLocaliz.Length;

            // Both caches are cleared before the new language is set.
            NewsLocalization.Clear();
            DinoBase.Clear();
            Localization.instance.SetLanguage(langLocaliz[index].name, true);
            
            SwitchLangUpdate();
        }

        public void SwitchLangUpdate()
        {
            // Sprite names must match Lang.ToString() exactly. With no match, the icon is left as
            // it is.
            int index = FindLangWithName(Localization.instance.Lang.ToString());
            if (index >= 0)
                imglang.sprite = langLocaliz[index];
        }

        int FindLangWithName(string langName)
        {
            for (int i = 0; i < langLocaliz.Length; ++i)
            {
                // string.CompareTo uses a culture-sensitive comparison; 0 means the names are
                // equal.
                if (langLocaliz[i].name.CompareTo(langName) == 0)
                    return i;
            }
            return -1;
        }

        #endregion

        #region Difficult

        public void SetDifficult()
        {
            // Flips between EASY and HARD. Any other value becomes EASY.
            if (MyPlayer.instance.difficult.difficult == Difficult.EASY)
            {
                MyPlayer.instance.difficult.difficult = Difficult.HARD;
            }
            else
            {
                MyPlayer.instance.difficult.difficult = Difficult.EASY;
            }
            Analytics.SetDifficult(MyPlayer.instance.difficult.difficult);
        }

        #endregion

        #region Social

        public void FollowVK()
        {
            MyOpenURL.OpenUrlVKontakte();
        }

        public void FollowFB()
        {
            MyOpenURL.OpenUrlFacebook();
        }

        public void FollowYoutube()
        {
            MyOpenURL.OpenUrlYoutube();
        }
        #endregion
        #region Other
        public void MoveToBed()
        {
            SceneIsland.instance.saveManager.SetPlayerOnBedPosition();
        }

        public void SaveAndExit()
        {
            MyAppodeal.showInterstitial("Save_And_Exit");
            // AfterSave runs only once the save finishes. The tutorial object is hidden right
            // away, without waiting for the save.
            SceneIsland.instance.saveManager.SaveData(AfterSave);
            SceneTutorial.instance.tutorialController.gameObject.SetActive(false);
        }

        void AfterSave()
        {
            SceneOption.instance.panelOption.Close();
            SceneMenu.instance.panelMenu.Show();
        }
        #endregion
    }
}
