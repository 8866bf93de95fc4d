/*
 * An inventory grid slot that shows one PlayerItemsTemplate and lets the player select it by
 * toggle or by drag. SetTemplate fills or empties the slot. BtnClick passes the toggle state to
 * panelInventory as a select or an unselect. A drag shows a copy of the icon (fakeItem) that
 * follows the pointer, marks panelInventory as dragging, selects the item and fades the slot's own
 * icon. Ending the drag or disabling the slot undoes those visual changes.
 */
using Survival.Interface.Game.Element;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

namespace Survival.Interface.Game.Inventory
{
    public class PanelInventoySlotTemplate : SlotTemplate, IBeginDragHandler , IDragHandler, IEndDragHandler
    {
        [SerializeField]
        public PanelInventory panelInventory;

        [SerializeField]
        public int itemObjectId;

        [SerializeField]
        public PlayerItemsTemplate myItem;
        
        [SerializeField]
        public RectTransform fakeItem;
        
        public void SetTemplate(PlayerItemsTemplate val)
        {
            // A null item empties the slot through HideIcon, which also clears myItem and
            // itemObjectId.
            if (val == null)
            {
                HideIcon();
                return;
            }
            
            myItem = val;
            itemObjectId = myItem.itemObjectId;
            
            SetToogleInteractable(true);
            SetSprite(myItem.itemInfo.GetIcon());
            // Single-stack equippable items show current durability against itemInfo.durability.
            // All other items show the stack count.
            if (myItem.itemInfo.is_for_equip && myItem.itemInfo.max_stack == 1)
                SetDurability(myItem.itemDurability, myItem.itemInfo.durability);
            else
            SetCount(myItem.itemCount);
            SetIsEqiped(myItem.isEquipped);
        }

        public void BtnClick()
        {
            if (panelInventory != null && myItem != null)
            {
                if (_thisToogle.isOn)
                    panelInventory.SelectItem(myItem);
                else
                    panelInventory.UnSelectItem(myItem);
            }
        }

        public PlayerItemsTemplate GetItem()
        {
            return myItem;
        }

        public override void HideIcon()
        {
            itemObjectId = 0;
            base.HideIcon();
            SetToogleInteractable(false);
            myItem = null;
        }

        public void OnDrag(PointerEventData eventData)
        {
            if(panelInventory != null && myItem != null)
            {
                fakeItem.position = eventData.position;
            }
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            if (panelInventory != null && myItem != null)
            {
                // When tutorialQuest is false, only the item whose id equals the tutorial's
                // SelectItemId can start a drag. Any other item returns before anything changes.
                if(!MyPlayer.instance.tutorial.tutorialQuest)
                    if(myItem.itemInfo.itemId != MyPlayer.instance.tutorial.SelectItemId)
                        return;

                GetComponent<Toggle>().isOn = true;
                panelInventory.IsDraggingItem=true;
                panelInventory.SelectItem(myItem);
                fakeItem.gameObject.SetActive(true);
                // As the last sibling, fakeItem is drawn above the other slots.
                fakeItem.SetAsLastSibling();
                fakeItem.GetComponent<Image>().sprite = myItem.itemInfo.GetIcon();
                imgIcon.color = Color.white;
                // The icon fades to half alpha over one second. SetUpdate(true) runs the tween on
                // unscaled time, so it still plays when timeScale is zero.
                imgIcon.DOFade(0.5f,1f).SetEase(Ease.OutExpo).SetUpdate(true).Play();
            }
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            if (panelInventory != null && myItem != null)
            {
                panelInventory.IsDraggingItem = false;
                fakeItem.gameObject.SetActive(false);
                imgIcon.DOKill();
                imgIcon.color = Color.white;
            }
            // These resets run whatever the guard above decided, so every drag end hides the fake
            // icon and restores the icon colour.
            fakeItem.gameObject.SetActive(false);
            imgIcon.color = Color.white;
        }

        void OnDisable()
        {
            // The fade is killed before the colour is reset, so a tween cut off by disabling
            // mid-drag cannot change the icon afterwards.
            imgIcon.DOKill();
            imgIcon.color = Color.white;
            fakeItem.gameObject.SetActive(false);
        }
    }
}
