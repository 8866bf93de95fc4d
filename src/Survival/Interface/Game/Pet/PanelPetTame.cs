/*
 * Shows one pet in a panel: its model, seen through PetUiCamera and turned by PetPanelTouch, its
 * name, HP and attack, its colour swatches, and the buttons to tame, resurrect, buy a colour, call
 * or dismiss it. Set(npc) is the entry point. It stores npc, picks the colour through SetColor,
 * which swaps the model and rebuilds the swatches, fills in the texts, applies the tutorial limits
 * on the buttons, and ends with UpdateBtn. UpdateBtn chooses between the buy row and the call
 * buttons. Every other method reads the npc and color fields, so Set must run first. Disabling the
 * panel destroys the loaded models.
 */
using System;
using System.Collections.Generic;
using Survival.Interface.Game;
using Survival.Interface.Game.Pet;
using Survival.Interface.Game.Tutorial;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Survival.Interface.Game.Pet
{
    public class PanelPetTame : MonoBehaviour
    {
        public Text txtName;

        public Transform NpcParent;

        /// <summary>
        /// The model now on show. SetColor compares its name with npc.name to decide whether to
        /// swap models.
        /// </summary>
        private GameObject CurrentNpc;

        /// <summary>
        /// GetNpcPrefab searches this list before loading and adds each model it creates. OnDisable
        /// destroys every entry and empties it.
        /// </summary>
        public List<GameObject> NpcPrefabs = new List<GameObject>();

        public Camera PetUiCamera;

        public Text txtHP;

        public Text txtDamage;

        public GameObject panelPetWindow;

        public PanelPet panelPet;

        public PanelPetTameBuy panelPetTameBuy;

        public PanelPetInfo panelPetInfo;

        public GameObject panelBuy;

        public GameObject btnSelectPet;

        public GameObject btnUnSelectPet;

        private NPCTemplate npc;

        /// <summary>
        /// The colour chosen in the panel. It can differ from the colour of the called pet, and
        /// UpdateSelectPet uses that difference to offer the call button.
        /// </summary>
        private NPCColorEnum color;

        public RectTransform panelContentRectTransform;

        public RectTransform panelTemplateRectTransform;

        /// <summary>
        /// Swatches cloned by GetChild. They are reused from pet to pet and hidden rather than
        /// destroyed.
        /// </summary>
        private List<PanelPetTameColor> childObject = new List<PanelPetTameColor>();

        public PanelPetResTimerPanel ResPanel;

        public PetPanelUITouch PetPanelTouch;

        public Button CallButton;

        public Button TameButton;

        public Button InfoButton;

        private void OnDisable()
        {
            PetUiCamera.enabled = false;
            foreach (var g in NpcPrefabs)
            {
                Destroy(g);
            }

            NpcPrefabs.Clear();
            // The cost icon and the swatch icons are released with the panel.
            panelPetTameBuy.Hide();
            this.HideColorImage();
        }

        private void OnEnable()
        {
            PetUiCamera.enabled = true;
        }

        public void Set(NPCTemplate npc)
        {
            this.panelPetWindow.SetActive(true);
            this.panelPetInfo.Hide();
            this.npc = npc;
            // The pet already out keeps its colour in the panel; any other pet opens on NORMAL.
            if (MyPlayer.instance.pet.id == npc.npc_id)
            {
                this.SetColor(MyPlayer.instance.pet.color);
            }
            else
            {
                this.SetColor(NPCColorEnum.NORMAL);
            }

            this.txtName.text = npc.GetNameLocalization();
            // A tamed pet shows current over maximum HP, for example "35/100". An untamed one
            // shows only the maximum.
            if (MyPlayer.instance.petCollection.isTame(npc.name))
            {
                int hp = (int) MyPlayer.instance.petCollection.GetHP(npc.name);
                this.txtHP.text = string.Format("{0}/{1}", hp, npc.stats.max_hp);
            }
            else
            {
                this.txtHP.text = string.Format("{0}", npc.stats.max_hp);
            }

            this.txtDamage.text = npc.stats.attack.ToString();

            // At the CallGalimim step only the tame button of "Galimim" works and info is off. At
            // CloseMenu both buttons keep their current state. Every other step enables both.
            if (MyPlayer.instance.tutorial.DinoQuestTutorialStep == DinoQuestTutorialStep.CallGalimim)
            {
                TameButton.enabled = npc.name == "Galimim";
                InfoButton.enabled = false;
            }
            else if (MyPlayer.instance.tutorial.DinoQuestTutorialStep != DinoQuestTutorialStep.CloseMenu)
            {
                InfoButton.enabled = true;
                TameButton.enabled = true;
            }

            // This runs after SetColor has built the swatches, so an untamed or dead pet has them
            // hidden again here.
            this.UpdateBtn();
        }

        private void UpdateBtn()
        {
            // A living tamed pet hides the buy row and the resurrection timer and gets the call
            // buttons.
            if (MyPlayer.instance.petCollection.isTame(npc.name) && MyPlayer.instance.petCollection.GetHP(npc.name) > 0f)
            {
                this.panelPetTameBuy.Hide();
                this.panelBuy.SetActive(false);
                ResPanel.Hide();
                this.UpdateSelectPet();
            }
            else
            {
                this.panelBuy.SetActive(true);
                // The buy row appears for an untamed pet and for a tamed pet with no HP left. Only
                // the dead pet also gets the resurrection timer.
                if (MyPlayer.instance.petCollection.isTame(npc.name) &&
                    !(MyPlayer.instance.petCollection.GetHP(npc.name) > 0f))
                {
                    ResPanel.Show(npc);
                }
                else
                {
                    ResPanel.Hide();
                }

                this.panelPetTameBuy.Set(npc);
                // Colours are not offered while the buy row is up.
                this.HideColorImage();
                this.UpdateSelectPet();
            }
        }

        private void UpdateSelectPet()
        {
            // No call buttons while the pet still has to be tamed or resurrected, or where the
            // current scene does not allow pets.
            if (this.panelBuy.activeSelf)
            {
                this.btnSelectPet.SetActive(false);
                this.btnUnSelectPet.SetActive(false);
            }
            else if (!SceneIsland.instance.CurrentScene.usePet)
            {
                this.btnSelectPet.SetActive(false);
                this.btnUnSelectPet.SetActive(false);
            }
            else if (MyPlayer.instance.pet.id != npc.npc_id ||
                     (MyPlayer.instance.pet.id == npc.npc_id && MyPlayer.instance.pet.color != this.color))
            {
                this.btnSelectPet.SetActive(true);
                this.btnUnSelectPet.SetActive(false);
            }
            else
            {
                this.btnSelectPet.SetActive(false);
                this.btnUnSelectPet.SetActive(true);
            }
        }

        /// <summary>
        /// Marks the chosen colour; the pet can be called only in a colour it owns, so an unbought
        /// colour offers its price instead of the call button.
        /// </summary>
        private void UpdateColor()
        {
            foreach (PanelPetTameColor swatch in this.childObject)
            {
                swatch.UpdateColor(this.color);
            }

            // The select button is set first and then hidden for an unbought colour, so the
            // ownership check wins.
            this.UpdateSelectPet();
            if (!MyPlayer.instance.petCollection.isBuyColor(npc.name, this.color))
            {
                this.btnSelectPet.SetActive(false);
            }
        }

        /// <summary>
        /// A swatch per colour of the pet, with the price of those not bought yet.
        /// </summary>
        private void UpdateColorBtn()
        {
            // A pet without tame data gets no colours, so every swatch is hidden.
            NPCTemplateTameColor[] colors = npc.tame != null ? npc.tame.colors : new NPCTemplateTameColor[0];
            // Runs to the larger of the two counts. With 5 swatches and 3 colours, swatches 0–2
            // are filled and 3–4 are hidden. With 1 swatch and 3 colours, GetChild clones the
            // missing two.
            for (int i = 0; i < this.childObject.Count || i < colors.Length; i++)
            {
                if (i < colors.Length)
                {
                    this.GetChild(i).Set(npc, i, this.color);
                }
                else
                {
                    this.childObject[i].Hide();
                }
            }

            this.UpdateColor();
        }

        private void HideColorImage()
        {
            int count = this.childObject.Count;
            // The count is taken once and every index is below it, so GetChild only returns
            // existing swatches here.
            for (int i = 0; i < count; i++)
            {
                this.GetChild(i).Hide();
            }
        }

        public void SetColor(NPCColorEnum color)
        {
            this.color = color;
            // A change of colour alone keeps the current model. Only a different pet name swaps
            // it. If no model is found, CurrentNpc becomes null and the old one is still hidden.
            if (this.CurrentNpc == null || npc.name != this.CurrentNpc.name)
            {
                GameObject npcPrefab = this.GetNpcPrefab(npc.name);
                if (npcPrefab)
                {
                    // The new model is shown before the old one is hidden. When the same object
                    // comes back, it stays active.
                    npcPrefab.SetActive(true);
                }

                if (this.CurrentNpc)
                {
                    this.CurrentNpc.SetActive(false);
                }

                this.CurrentNpc = npcPrefab;
            }

            this.UpdateColorBtn();
        }

        private GameObject GetNpcPrefab(string npc_name)
        {
            // Matches by substring of the object name, so a cached model is reused before loading
            // from Resources.
            GameObject go = this.NpcPrefabs.Find((GameObject x) => x.name.Contains(npc_name));
            if (go != null)
            {
                PetPanelTouch.CurrentPet = go.transform;
                // Each time a model is fetched, the touch rotator is pointed at it and its yaw is
                // reset to 135 degrees, even for a cached one.
                go.transform.rotation = Quaternion.Euler(0, 135, 0);
                return go;
            }

            // Loaded from Resources under prefab/NPC_UI/ plus the pet's name. If that path holds
            // nothing, null is returned and nothing is cached.
            GameObject prefab = Resources.Load("prefab/NPC_UI/" + npc_name) as GameObject;
            if (prefab != null)
            {
                go = Instantiate(prefab);
                go.transform.SetParent(NpcParent);
                // Renamed to the bare pet name, so the name check in SetColor matches the clone.
                go.name = npc_name;
                PetPanelTouch.CurrentPet = go.transform;
                go.transform.rotation = Quaternion.Euler(0, 135, 0);
                NpcPrefabs.Add(go);
            }

            return go;
        }

        public void ShowInfo()
        {
            this.panelPetWindow.SetActive(false);
            this.panelPetInfo.Show(npc);
        }

        public void BtnBuyClick()
        {
            bool isTame = MyPlayer.instance.petCollection.isTame(npc.name);
            // The cost is the tame count for a new pet and the resurrect count for a tamed one,
            // both paid in npc.tame.item.
            int needCount = (!isTame) ? npc.tame.count : npc.tame.resurrect;
            int itemCount = MyPlayer.instance.items.GetItemCountByTemplateId(npc.tame.item);
            // Short of items, for example 2 owned against a cost of 3: the player is sent to where
            // the item is obtained and nothing is spent.
            if (itemCount < needCount)
            {
                switch (npc.take)
                {
                    case NPCTakeEnum.crystal_gacha:
                        SceneRoulette.instance.panelRoulette.Show(1);
                        break;
                    case NPCTakeEnum.gold_gacha:
                        SceneRoulette.instance.panelRoulette.Show(0);
                        break;
                    case NPCTakeEnum.offers:
                        // The offers panel opens only when network time is available. Without it
                        // the click does nothing.
                        if (MyNetworkTime.Instance.isNetworkTime)
                        {
                            CanvasSwitcher.SwitchOnCanvas(
                                Survival.Interface.Game.Offer.SceneOffer.Instance.PanelOffer.transform.root
                                    .GetComponent<Canvas>(),
                                delegate
                                {
                                    Survival.Interface.Game.Offer.SceneOffer.Instance.PanelOffer.Show(string.Empty);
                                });
                        }

                        break;
                    // Any other source opens the roulette on page 1, as for crystal gacha.
                    default:
                        SceneRoulette.instance.panelRoulette.Show(1);
                        break;
                }

                return;
            }

            // Items are taken before the pet changes state. isTame is checked again after that to
            // choose between taming and resurrecting.
            MyPlayer.instance.DeleteItem(npc.tame.item, needCount);
            if (!MyPlayer.instance.petCollection.isTame(npc.name))
            {
                // A newly tamed pet always starts in NORMAL.
                MyPlayer.instance.petCollection.BuyPet(npc, NPCColorEnum.NORMAL);
                if (MyPlayer.instance.tutorial.DinoQuestTutorialStep == DinoQuestTutorialStep.TameGalimim &&
                    npc.name == "Dodo")
                {
                    SceneTutorial.instance.tutorialController.NextStepDino();
                }
            }
            else
            {
                // Resurrecting also stops and removes this pet's countdown.
                MyPlayer.instance.petCollection.Resurrect(npc);
                ResPanel.Hide();
                ResPanel.DeleteTimer();
                this.panelPet.UpdateChild();
            }

            this.panelPet.UpdateChild();
        }

        public void BtnBuyColor()
        {
            // Compared with the gold balance. A cost of 50 against 40 gold opens the shop on the
            // gold tab and keeps the gold.
            int colorCost = npc.GetColorCost(color);
            if (colorCost > Balance.golds)
            {
                SceneOption.instance.panelShop.SetSelectType(ShopItemType.GOLD);
                SceneOption.instance.panelOption.ShowGroup(OptionTabs.Shop);
                return;
            }

            // Gold is deducted before the colour is recorded as bought. The swatches are then
            // refreshed so the price disappears and the call button can show.
            Balance.golds -= colorCost;
            MyPlayer.instance.petCollection.BuyColor(this.npc.name, color);
            this.UpdateColor();
            this.UpdateColorBtn();
        }

        public void BtnSelectPet()
        {
            if (MyPlayer.instance.tutorial.DinoQuestTutorialStep == DinoQuestTutorialStep.CallGalimim &&
                npc.name == "Dodo")
            {
                SceneTutorial.instance.tutorialController.NextStepDino();
            }

            // Calls the pet in the colour chosen in the panel, which may be one just picked and
            // not the one it last wore.
            MyPlayer.instance.petCollection.CallPet(npc.name, this.color);
            this.panelPet.UpdateChild();
        }

        public void BtnDeselectPet()
        {
            // Dismisses the pet by calling PetDie on the player's current pet.
            MyPlayer.instance.pet.PetDie();
            this.panelPet.UpdateChild();
        }

        private PanelPetTameColor GetChild(int i)
        {
            // Clones the hidden template until index i exists, so a request beyond the end also
            // creates every swatch before it.
            while (i >= this.childObject.Count)
            {
                GameObject clone = Instantiate(this.panelTemplateRectTransform.gameObject);
                RectTransform cloneRectTransform = clone.GetComponent<RectTransform>();
                clone.SetActive(true);
                clone.name = "Item_" + i;
                cloneRectTransform.SetParent(this.panelContentRectTransform);
                // The scale is reset after reparenting to the content panel.
                clone.transform.localScale = Vector3.one;
                this.childObject.Add(clone.GetComponent<PanelPetTameColor>());
            }

            return this.childObject[i];
        }

        public Transform GetButtonTameTransform()
        {
            return TameButton.transform;
        }

        public Transform GetButtonCallTransform()
        {
            return CallButton.transform;
        }
    }
}
