/*
 * One row in the character panel's item list. SetTemplate shows the item's icon and turns the
 * toggle on when the item is equipped. An equippable item that cannot stack shows durability, and
 * any other item shows its stack count. Clicking hands the item to panelPlayer.SelectItem, but
 * only while the toggle is on and the panel is not filling rows.
 */
using Survival.Interface.Game.Player;
using UnityEngine;

namespace Survival.Interface.Game.Player
{
    public class PanelPlayerSlotTemplate : SlotTemplate
    {
        public PanelPlayer panelPlayer;

        private PlayerItemsTemplate myItem;

        public void SetTemplate(PlayerItemsTemplate val)
        {
            if (val == null || val.itemInfo == null)
            {
                this.HideIcon();
                return;
            }

            this.myItem = val;
            base.SetToogleInteractable(true);
            // Setting isOn here can fire the toggle's click, which BtnClick ignores while
            // panelPlayer.isFilling is true.
            base._thisToogle.isOn = this.myItem.isEquipped;
            base.SetSprite(this.myItem.itemInfo.GetIcon());
            if (this.myItem.itemInfo.is_for_equip && this.myItem.itemInfo.max_stack == 1)
            {
                base.SetDurability(this.myItem.itemDurability, this.myItem.itemInfo.durability);
            }
            else
            {
                base.SetCount(this.myItem.itemCount);
            }
        }

        public void BtnClick()
        {
            // Clicks that turn the toggle off do nothing, and neither do toggle changes made while
            // the list is being filled.
            if (base._thisToogle.isOn && this.panelPlayer != null && !this.panelPlayer.isFilling)
            {
                this.panelPlayer.SelectItem(this.myItem);
            }
        }

        public PlayerItemsTemplate GetItem()
        {
            return this.myItem;
        }

        public override void HideIcon()
        {
            base.HideIcon();
            // An empty row cannot be toggled, so it can never be chosen.
            base.SetToogleInteractable(false);
            base._thisToogle.isOn = false;
            this.myItem = null;
        }
    }
}
