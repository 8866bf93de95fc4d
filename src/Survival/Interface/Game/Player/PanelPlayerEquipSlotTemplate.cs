/*
 * One equipment slot on the character panel. SetTemplate shows the item's icon with either the
 * total count held in the inventory or its durability, depending on showCount. An empty slot or an
 * item without info hides the icon. The slot's toggle selects it in panelPlayer or clears the
 * selection, which brings back the stats panel.
 */
using Survival.Interface.Game.Player;
using UnityEngine;

namespace Survival.Interface.Game.Player
{
    public class PanelPlayerEquipSlotTemplate : SlotTemplate
    {
        public GameObject backImage;

        public PanelPlayer panelPlayer;

        public EquipedSlot slotName;

        public bool showCount;

        private PlayerItemsTemplate myItem;

        public void SetTemplate(PlayerItemsTemplate val)
        {
            // An empty slot or an item without info is shown as empty.
            if (val == null || val.itemInfo == null)
            {
                this.HideIcon();
                return;
            }

            this.myItem = val;
            this.backImage.SetActive(true);
            base.SetSprite(this.myItem.itemInfo.GetIcon());
            // Stackable slots show how many of that item the inventory holds in total, not the
            // count of the equipped stack.
            if (this.showCount)
            {
                base.SetCount(MyPlayer.instance.items.GetItemCountByTemplateId(this.myItem.itemInfo.itemName));
            }
            else
            {
                base.SetDurability(this.myItem.itemDurability, this.myItem.itemInfo.durability);
            }
        }

        public void BtnClick()
        {
            // Turning the toggle on opens this slot's item list. Turning it off clears the
            // selection, which brings the stats panel back.
            if (base._thisToogle.isOn && this.panelPlayer != null)
            {
                this.panelPlayer.SelectSlot(this);
            }
            else
            {
                this.panelPlayer.SelectSlot(null);
            }
        }

        public override void HideIcon()
        {
            base.HideIcon();
            this.backImage.SetActive(false);
            this.myItem = null;
        }
    }
}
