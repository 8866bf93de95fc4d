/*
 * A save slot in the load menu. Clicking it loads that slot through PanelMenu. On Google builds
 * with a signed-in Play Games account, it can also pull a save from the cloud. The cloud path is a
 * chain of callbacks: pick a file, store its name for this slot, then receive the save data and an
 * image URL.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Menu
{
    public class PanelLoadSlot : PanelMenuSlot
    {
        public PanelMenu panelMenu;
        public GameObject btnCloudLoad;
        public Text SlotNumber;
        void Start() {
            // Slot numbers are shown one-based, so id 0 appears as 1.
            SlotNumber.text = Localization.GetText("#SlotNumber") + " " + (id+1);
        }
        public override void UpdateSlot() {
            base.UpdateSlot();
            if(BuildSettings.Market == TargetMarket.GOOGLE)
                btnCloudLoad.SetActive(GPGSLogin.authenticated);
            else
                btnCloudLoad.SetActive(false);
        }
        public override void HideSlot() {
            base.HideSlot();
            // Empty load slots are made non-clickable, since they hold nothing to load.
            SetBtn(false);
        }

        public override void ClickSlot() {
            panelMenu.Load(id, ref data);
        }

        public void LoadFromCloud() {
            SaveController.SelectSlotToLoad(SelectSlotToLoadCallBack);
        }

        private void SelectSlotToLoadCallBack(string fileName) {
            // A null or empty file name ends the cloud flow without touching the slot.
            if (fileName != null && fileName.Length > 0) {
                Debug.Log("SelectSlotToLoadCallBack " + fileName); 
                SaveController.SetCloudFileName(id, fileName);
                SaveController.LoadFromCloud(id, LoadFromCloudDataCallBack, LoadFromCloudDataURLCallBack);
            }
        }
        private void LoadFromCloudDataCallBack(SaveLoad loadData) {
            if (loadData == null) return;
            // The cloud save replaces this slot's data, and UpdateSlot redraws the slot from it.
            data = loadData;
            UpdateSlot();
        }

        private void LoadFromCloudDataURLCallBack(string loadDataURL) {
            if (loadDataURL == null || loadDataURL == string.Empty) return;
            StartCoroutine(LoadIcon(loadDataURL));
        }

        IEnumerator LoadIcon(string url) {
            using WWW www = new WWW(url);
            // Yields until the request finishes.
            while (!www.isDone) {
                yield return www;
            }
            // A download error ends the coroutine before any sprite is built.
            if (!string.IsNullOrEmpty(www.error))
                yield break;

            Sprite icon = Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height),
                            new Vector2(0.5f, 0.5f));
            yield return null;
        }
    }
}
