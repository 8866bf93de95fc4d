/*
 * Turns equip events into visible changes on the character. Arm weapons go through a two-step
 * switch: hide or draw first, then show. Quiver, head, torso and leg items are applied to the
 * controller at once, with an equip sound when the item is marked equipped. For arm slots,
 * SetItemForEqip or QuickSetItemForEqip stores the item as pending, raises the character's
 * switching flag and asks the character to hide or take it. HideWeaponEvent and TakeWeaponEvent
 * then apply the pending item to its hand, and SwitchWeaponEnd clears the flag and one pending
 * item. An empty item name clears a slot.
 */
using UnityEngine;

public class EquipmentManager : MonoBehaviour 
{
    public EquipmentController controller;
    public ThirdPersonCharacter character;

    /// <summary>
    /// Item waiting to be drawn (isEquipped true); the next field is the item waiting to be put
    /// away. Both are null when no arm switch is pending, and SwitchWeaponEnd clears at most one of
    /// them per call.
    /// </summary>
    PlayerItemsTemplate equipedItem;
    PlayerItemsTemplate unequipedItem;

    /// <summary>
    /// Each listener added here has a matching removal in OnDestroy, so the handlers are detached
    /// when the component is destroyed.
    /// </summary>
    void Awake()
    {
        Events.instance.AddListener<EventItemEqip>(ActionEqipItem);
        Events.instance.AddListener<EventQuickItemEqip>(ActionQuickEqipItem);
        Events.instance.AddListener<EventItemEqipNoAniamtion>(ActionEqipItemNoAnimation);
    }

    void OnDestroy() 
    {
        Events.instance.RemoveListener<EventItemEqip>(ActionEqipItem);
        Events.instance.RemoveListener<EventQuickItemEqip>(ActionQuickEqipItem);
        Events.instance.RemoveListener<EventItemEqipNoAniamtion>(ActionEqipItemNoAnimation);
    }

    void ActionEqipItem(EventItemEqip obj)
    {
        EqipItem(obj.item);
    }

    void ActionQuickEqipItem(EventQuickItemEqip obj)
    {
        QuickEqipItem(obj.item);
    }

    void ActionEqipItemNoAnimation(EventItemEqipNoAniamtion obj)
    {
        EquipWeaponNoAnimation(obj.item);
    }

    /// <summary>
    /// Does nothing unless a put-away is pending. Otherwise it clears the hand that matches the
    /// pending item's slot.
    /// </summary>
    public void HideWeaponEvent()
    {
        if(unequipedItem == null)
            return;

        SwitchWeaponEqipItem(string.Empty, unequipedItem.itemInfo.slot);

        if (unequipedItem.isEquipped)
            PlayerSound.EquipItem(unequipedItem.itemInfo.type);
    }

    /// <summary>
    /// Shows the pending drawn item in its hand. If the item is no longer marked equipped, the name
    /// is empty and the hand is cleared instead.
    /// </summary>
    public void TakeWeaponEvent()
    {
        if(equipedItem == null)
            return;

        string itemName = equipedItem.isEquipped ? equipedItem.itemInfo.itemName : string.Empty;

        SwitchWeaponEqipItem(itemName, equipedItem.itemInfo.slot);

        if (equipedItem.isEquipped)
            PlayerSound.EquipItem(equipedItem.itemInfo.type);
    }

    /// <summary>
    /// Only the three arm slots change a hand model, and any other slot leaves the models as they
    /// are. SwitchMovementType runs after every call, whatever the slot.
    /// </summary>
    public void SwitchWeaponEqipItem(string itemName, EquipedSlot slot)
    {
        switch (slot)
        {
            case EquipedSlot.RightArm:
                controller.SetRightHand(itemName);
                break;
            case EquipedSlot.LeftArm:
                controller.SetLeftHand(itemName);
                break;
            case EquipedSlot.BothArm:
                controller.SetBothHand(itemName);
                break;
        }

        UserControlPerson.instance.m_Character.SwitchMovementType();
    }

    /// <summary>
    /// Sets the arm slot directly through SetSlot. It skips the pending fields, the switching flag
    /// and the hide or take calls.
    /// </summary>
    public void EquipWeaponNoAnimation(PlayerItemsTemplate curItem)
    {
        string itemName = curItem.isEquipped ? curItem.itemInfo.itemName : string.Empty;

        switch (curItem.itemInfo.slot)
        {
            case EquipedSlot.RightArm:
                controller.SetSlot(controller.RightArm, itemName);
                break;
            case EquipedSlot.LeftArm:
                controller.SetSlot(controller.LeftArm, itemName);
                break;
            case EquipedSlot.BothArm:
                controller.SetSlot(controller.BothArm, itemName);
                break;
        }
    }

    /// <summary>
    /// When both a put-away and a draw are pending, only unequipedItem is cleared here, so
    /// equipedItem stays pending for a later call.
    /// </summary>
    public void SwitchWeaponEnd()
    {
        character.isSwitchingWeapon = false;

        if (unequipedItem != null)
            unequipedItem = null;
        else if (equipedItem != null)
            equipedItem = null;
    }

    /// <summary>
    /// Each helper returns true only when the item's slot matches its own, so the &amp;&amp; chain
    /// stops at the first match and at most one helper acts.
    /// </summary>
    private void EqipItem(PlayerItemsTemplate item)
    {
        if (!EqipRightArm(item) &&
            !EqipLeftArm(item) &&
            !EqipBothArm(item) &&
            !EqipQuiver(item) &&
            !EqipHead(item) &&
            !EqipHead2(item) &&
            !EqipBody(item) &&
            !EqipHightLeg(item) &&
            !EqipBottomLeg(item)
            )
        {
            // Reached for MapItem, which has no helper here.
            Debug.Log("Not eqip " + item.itemInfo.itemName + " to " + item.itemInfo.slot);
        }
    }

    private bool EqipRightArm(PlayerItemsTemplate item)
    {
        if (item == null || item.itemInfo.slot != EquipedSlot.RightArm)
            return false;

        SetItemForEqip(item);

        return true;
    }

    private bool EqipLeftArm(PlayerItemsTemplate item)
    {
        if (item == null || item.itemInfo.slot != EquipedSlot.LeftArm)
            return false;

        SetItemForEqip(item);

        return true;
    }

    /// <summary>
    /// Same as the one-hand cases, but it also refreshes the aim circle after the switch is
    /// started.
    /// </summary>
    private bool EqipBothArm(PlayerItemsTemplate item)
    {
        if (item == null || item.itemInfo.slot != EquipedSlot.BothArm)
            return false;

        SetItemForEqip(item);

        WorldEvents.UpdateAimCircle();

        return true;
    }

    /// <summary>
    /// Example: a put-away request comes in with nothing pending and no switch running, so the item
    /// is stored, the flag is set and Hide is called. A second put-away before SwitchWeaponEnd
    /// finds unequipedItem set, drops the flag, replaces the item and calls Hide again. A draw
    /// request during that hide only stores equipedItem, because the flag is still set.
    /// </summary>
    private void SetItemForEqip(PlayerItemsTemplate item)
    {
        if(!item.isEquipped)
        {
            // A pending item in the same direction means the new request replaces it. Dropping the
            // flag here lets the hide start again for the new item.
            if (unequipedItem != null)
                character.isSwitchingWeapon = false;

            unequipedItem = item;
            
            if(!character.isSwitchingWeapon)
            {                
                character.isSwitchingWeapon = true;
                UserControlPerson.instance.m_Character.Hide(item);
            }
        }
        else
        {
            if (equipedItem != null)
                character.isSwitchingWeapon = false;

            equipedItem = item;
            
            if (!character.isSwitchingWeapon)
            {                
                character.isSwitchingWeapon = true;
                UserControlPerson.instance.m_Character.SetToTake(item);
            }
        }
    }

    /// <summary>
    /// Only the arm slots have a quick path. Items for any other slot are logged and not applied.
    /// </summary>
    private void QuickEqipItem(PlayerItemsTemplate item)
    {
        if (!QuickEqipRightArm(item) &&
            !QuickEqipLeftArm(item) &&
            !QuickEqipBothArm(item)
            )
        {
            Debug.Log("Not eqip " + item.itemInfo.itemName + " to " + item.itemInfo.slot);
        }
    }

    private bool QuickEqipRightArm(PlayerItemsTemplate item)
    {
        if (item == null || item.itemInfo.slot != EquipedSlot.RightArm)
            return false;

        QuickSetItemForEqip(item);

        return true;
    }

    private bool QuickEqipLeftArm(PlayerItemsTemplate item)
    {
        if (item == null || item.itemInfo.slot != EquipedSlot.LeftArm)
            return false;

        QuickSetItemForEqip(item);

        return true;
    }

    private bool QuickEqipBothArm(PlayerItemsTemplate item)
    {
        if (item == null || item.itemInfo.slot != EquipedSlot.BothArm)
            return false;

        QuickSetItemForEqip(item);

        WorldEvents.UpdateAimCircle();

        return true;
    }

    /// <summary>
    /// Keeps the same pending and flag rules as SetItemForEqip, but calls QuickHide and QuickTake
    /// instead.
    /// </summary>
    private void QuickSetItemForEqip(PlayerItemsTemplate item)
    {
        if (!item.isEquipped)
        {
            if (unequipedItem != null)
                character.isSwitchingWeapon = false;

            unequipedItem = item;

            if (!character.isSwitchingWeapon)
            {
                character.isSwitchingWeapon = true;
                UserControlPerson.instance.m_Character.QuickHide(item);
            }
        }
        else
        {
            if (equipedItem != null)
                character.isSwitchingWeapon = false;

            equipedItem = item;

            if (!character.isSwitchingWeapon)
            {
                character.isSwitchingWeapon = true;
                UserControlPerson.instance.m_Character.QuickTake(item);
            }
        }
    }

    /// <summary>
    /// Applied at once with no switch step, and the aim circle is refreshed whether the quiver was
    /// put on or taken off.
    /// </summary>
    private bool EqipQuiver(PlayerItemsTemplate item)
    {
        if (item == null || item.itemInfo.slot != EquipedSlot.Quiver)
            return false;

        string slotName = item.isEquipped ? item.itemInfo.itemName : string.Empty;

        controller.SetQuiver(slotName);

        if (item.isEquipped)
            PlayerSound.EquipItem(item.itemInfo.type);

        WorldEvents.UpdateAimCircle();

        return true;
    }

    /// <summary>
    /// The Head2 item covers the head. The head model changes only while the Head2 slot is empty,
    /// but the sound plays either way.
    /// </summary>
    private bool EqipHead(PlayerItemsTemplate item)
    {
        if (item == null || item.itemInfo.slot != EquipedSlot.Head)
            return false;

        PlayerItemsTemplate head2 = MyPlayer.instance.items.GetItemInSlot(EquipedSlot.Head2);

        if(head2 == null)
        {
            string slotName = item.isEquipped ? item.itemInfo.itemName : string.Empty;

            controller.SetHead(slotName);
        }

        if (item.isEquipped)
            PlayerSound.EquipItem(item.itemInfo.type);

        return true;
    }

    /// <summary>
    /// Putting on Head2 shows its model. Taking it off restores the model of the item in the Head
    /// slot, or clears the head when that slot is empty.
    /// </summary>
    private bool EqipHead2(PlayerItemsTemplate item)
    {
        if (item == null || item.itemInfo.slot != EquipedSlot.Head2)
            return false;
                
        if(item.isEquipped)
        {
            controller.SetHead2(item.itemInfo.itemName);
        }
        else
        {
            PlayerItemsTemplate head = MyPlayer.instance.items.GetItemInSlot(EquipedSlot.Head);

            string slotName = (head != null) ? head.itemInfo.itemName : string.Empty;

            controller.SetHead(slotName);
        }

        if (item.isEquipped)
            PlayerSound.EquipItem(item.itemInfo.type);

        return true;
    }

    /// <summary>
    /// Same immediate pattern as the quiver, here for the torso.
    /// </summary>
    private bool EqipBody(PlayerItemsTemplate item)
    {
        if (item == null || item.itemInfo.slot != EquipedSlot.Body)
            return false;

        string slotName = item.isEquipped ? item.itemInfo.itemName : string.Empty;

        controller.SetTorso(slotName);

        if (item.isEquipped)
            PlayerSound.EquipItem(item.itemInfo.type);

        return true;
    }

    private bool EqipHightLeg(PlayerItemsTemplate item)
    {
        if (item == null || item.itemInfo.slot != EquipedSlot.HightLeg)
            return false;

        string slotName = item.isEquipped ? item.itemInfo.itemName : string.Empty;

        controller.SetLegs(slotName);

        if (item.isEquipped)
            PlayerSound.EquipItem(item.itemInfo.type);

        return true;
    }

    /// <summary>
    /// Same immediate pattern again, here for the BottomLeg slot through SetFoots.
    /// </summary>
    private bool EqipBottomLeg(PlayerItemsTemplate item)
    {
        if (item == null || item.itemInfo.slot != EquipedSlot.BottomLeg)
            return false;

        string slotName = item.isEquipped ? item.itemInfo.itemName : string.Empty;

        controller.SetFoots(slotName);

        if (item.isEquipped)
            PlayerSound.EquipItem(item.itemInfo.type);

        return true;
    }
}
