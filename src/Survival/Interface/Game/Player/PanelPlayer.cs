/*
 * The character screen. A row of equipment slots sits beside either the stats panel or a list of
 * items that fit the selected slot. OnEnable clears the selection, which shows the stats, and
 * redraws the slot icons. SelectSlot switches between stats and list. ShowItems gathers the items,
 * lets the FillScrollBox base create the rows, and SetValueInItems fills each row and sets its
 * toggle. isFilling is raised during that fill so the row toggles do not equip anything.
 * SelectItem equips or unequips, then redraws the slots while keeping their toggles.
 */
using System;
using System.Collections.Generic;
using Survival.Interface.Game;
using Survival.Interface.Game.Player;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game.Player
{
    public class PanelPlayer : FillScrollBox
    {
        public GameObject panelList;

        public GameObject panelInfo;

        public Text[] textInfoName;

        public Text[] textInfoCount;

        public PanelPlayerSlotTemplate emptySlot;

        public PanelPlayerEquipSlotTemplate[] EquipSlot;

        private PanelPlayerEquipSlotTemplate selectSlot;

        /// <summary>
        /// True while SetValueInItems sets the row toggles. PanelPlayerSlotTemplate ignores clicks
        /// while it is set.
        /// </summary>
        public bool isFilling;

        private List<PlayerItemsTemplate> itemsSelect = new List<PlayerItemsTemplate>();

        /// <summary>
        /// Row components cached by row index so GetComponent runs once per row.
        /// </summary>
        private Dictionary<int, PanelPlayerSlotTemplate> childDict = new Dictionary<int, PanelPlayerSlotTemplate>();

        public void OnEnable()
        {
            this.SelectSlot(null);
            this.UpdateSlotValue(true);
        }

        public void OnDisable()
        {
            this.selectSlot = null;
            this.itemsSelect = new List<PlayerItemsTemplate>();
            this.HideChild();
            // Called after the row icons are released, so their sprites can be unloaded.
            Resources.UnloadUnusedAssets();
        }

        private void HideChild()
        {
            // Reads the keys 0 to Count-1. This holds because GetChildObject is only reached for
            // indexes counting up from 0.
            for (int i = 0; i < this.childDict.Keys.Count; i++)
            {
                this.childDict[i].HideIcon();
            }
        }

        private void UpdateSlotValue(bool UpdateIsOn = true)
        {
            for (int i = 0; i < this.EquipSlot.Length; i++)
            {
                PanelPlayerEquipSlotTemplate slot = this.EquipSlot[i];
                // SelectItem passes false so the selected slot keeps its toggle on after
                // equipping.
                if (UpdateIsOn)
                {
                    slot._thisToogle.isOn = false;
                }

                PlayerItemsTemplate item = MyPlayer.instance.items.GetItemInSlot(slot.slotName);
                if (item == null)
                {
                    // An empty arm slot shows the two-handed item, so one two-handed weapon
                    // appears in both arm slots.
                    if (slot.slotName == EquipedSlot.RightArm ||
                        slot.slotName == EquipedSlot.LeftArm)
                    {
                        item = MyPlayer.instance.items.GetItemInSlot(EquipedSlot.BothArm);
                    }
                }

                slot.SetTemplate(item);
            }
        }

        public void SelectSlot(PanelPlayerEquipSlotTemplate slot)
        {
            this.selectSlot = slot;
            if (this.selectSlot != null)
            {
                this.panelList.SetActive(true);
                this.panelInfo.SetActive(false);
                this.ShowItems();
            }
            else
            {
                this.panelList.SetActive(false);
                this.panelInfo.SetActive(true);
                this.SetInfo();
            }
        }

        private void ShowItems()
        {
            this.itemsSelect = MyPlayer.instance.items.GetItemsForSlot(this.selectSlot.slotName);
            // Arm slots also list two-handed items after the one-handed ones.
            if (this.selectSlot.slotName == EquipedSlot.RightArm || this.selectSlot.slotName == EquipedSlot.LeftArm)
            {
                this.itemsSelect.AddRange(MyPlayer.instance.items.GetItemsForSlot(EquipedSlot.BothArm));
            }

            // Both counts are the item count, so every row gets an item and the hide branch below
            // is not reached from here.
            this.itemCountAll = (this.itemCountFill = this.itemsSelect.Count);
            this.FillItems(0);
            this.SetValueInItems();
        }

        private void SetValueInItems()
        {
            this.isFilling = true;
            bool noneEquipped = true;
            for (int i = 0; i < this.itemCountAll; i++)
            {
                PanelPlayerSlotTemplate childObject = this.GetChildObject(i);
                if (childObject)
                {
                    if (i < this.itemCountFill)
                    {
                        childObject.SetTemplate(this.itemsSelect[i]);
                    }
                    else
                    {
                        childObject.HideIcon();
                    }

                    // The empty slot is switched on when no listed item is equipped, marking
                    // "nothing" as the current choice. It is never switched off here.
                    if (noneEquipped && this.itemsSelect[i].isEquipped)
                    {
                        noneEquipped = false;
                    }
                }
            }

            if (noneEquipped)
            {
                this.emptySlot._thisToogle.isOn = noneEquipped;
            }

            this.isFilling = false;
        }

        private void SetInfo()
        {
            // Seven fixed rows, indexes 0 to 6, so both arrays need at least seven entries. Empty
            // entries are skipped.
            if (this.textInfoName[0] != null)
            {
                this.textInfoName[0].text = Localization.GetText("#Stat_HP");
            }

            if (this.textInfoCount[0] != null)
            {
                // HP is cut to whole numbers, so 45.7 of 100 reads " 45 / 100".
                this.textInfoCount[0].text = string.Concat(new object[]
                {
                    " ",
                    (int) MyPlayer.instance.stats.GetStatValue(StatEnum.HP),
                    " / ",
                    (int) MyPlayer.instance.stats.GetStatValue(StatEnum.MAX_HP)
                });
            }

            if (this.textInfoName[1] != null)
            {
                this.textInfoName[1].text = Localization.GetText("#Stat_DEFENSE");
            }

            if (this.textInfoCount[1] != null)
            {
                this.textInfoCount[1].text = " " + MyPlayer.instance.stats.GetStatValue(StatEnum.DEFENSE);
            }

            if (this.textInfoName[2] != null)
            {
                this.textInfoName[2].text = Localization.GetText("#Stat_ATTACK");
            }

            if (this.textInfoCount[2] != null)
            {
                this.textInfoCount[2].text = " " + MyPlayer.instance.stats.GetStatValue(StatEnum.ATTACK);
            }

            if (this.textInfoName[3] != null)
            {
                this.textInfoName[3].text = Localization.GetText("#DaysOnTheIsland");
            }

            if (this.textInfoCount[3] != null)
            {
                this.textInfoCount[3].text = " " + MyPlayer.instance.statistic.daysCount;
            }

            if (this.textInfoName[4] != null)
            {
                this.textInfoName[4].text = Localization.GetText("#Kills");
            }

            if (this.textInfoCount[4] != null)
            {
                this.textInfoCount[4].text = " " + MyPlayer.instance.statistic.Kills;
            }

            if (this.textInfoName[5] != null)
            {
                this.textInfoName[5].text = Localization.GetText("#Dies");
            }

            if (this.textInfoCount[5] != null)
            {
                this.textInfoCount[5].text = " " + MyPlayer.instance.statistic.Deads;
            }

            if (this.textInfoName[6] != null)
            {
                this.textInfoName[6].text = Localization.GetText("#CreateBuildings");
            }

            if (this.textInfoCount[6] != null)
            {
                this.textInfoCount[6].text = " " + MyPlayer.instance.statistic.Builds;
            }
        }

        public void SelectItem(PlayerItemsTemplate clickItem)
        {
            // A null item unequips the selected slot. Either way a slot must be selected first.
            if (clickItem != null)
            {
                this.selectSlot.SetTemplate(clickItem);
                MyPlayer.instance.EquipItem(clickItem, true);
            }
            else
            {
                this.selectSlot.HideIcon();
                MyPlayer.instance.UnEquipItem(this.selectSlot.slotName, true);
            }

            this.UpdateSlotValue(false);
        }

        private PanelPlayerSlotTemplate GetChildObject(int i)
        {
            // childObject comes from FillScrollBox, and i must lie within it.
            if (!this.childDict.ContainsKey(i))
            {
                this.childDict.Add(i, this.childObject[i].GetComponent<PanelPlayerSlotTemplate>());
            }

            return this.childDict[i];
        }
    }
}
