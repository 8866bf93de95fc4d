/*
 * Shows short pop-up notifications for item count changes, item deletions and currency balance
 * changes, listening for those events only while enabled. Each event takes an inactive slot from a
 * pool, or clones the template beside the others, and hands it the data. The slot then animates
 * itself and deactivates. showingItem counts the notifications in flight, and events that arrive
 * while three are showing are dropped.
 */
using DG.Tweening;
using Survival.Interface.Game.Element;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace Survival.Interface.Game.NewItem
{
    public class PanelNewItem : MonoBehaviour
    {
        /// <summary>
        /// Upper bound for showingItem. The slots raise and lower that counter themselves.
        /// </summary>
        private const byte MAX_ITEM = 3;
        public GameObject template;

        public const float END_POS = -28f;
        public const float CELL_HEIGHT = 30f;
        public const float CELL_WIDTH = 60f;

        public byte showingItem = 0;

        private List<PanelNewItemSlotTemplate> poolList = new List<PanelNewItemSlotTemplate>();

        private void OnEnable()
        {
            // Listeners added here are removed in OnDisable, so a disabled panel gets none of
            // these events.
            Events.instance.AddListener<EventUpdateBalance>(UpdateBalanceListener);
            Events.instance.AddListener<EventItemUpdateCount>(ActionItemUpdateCount);
            Events.instance.AddListener<EventItemDelete>(ActionItemDelete);

        }

        private void OnDisable()
        {
            Events.instance.RemoveListener<EventUpdateBalance>(UpdateBalanceListener);
            Events.instance.RemoveListener<EventItemUpdateCount>(ActionItemUpdateCount);
            Events.instance.RemoveListener<EventItemDelete>(ActionItemDelete);
        }

        private void ActionItemUpdateCount(EventItemUpdateCount arg)
        {
            if (showingItem >= MAX_ITEM)
                return;
            GetTemplate().SetUpdateCount(arg.item, arg.delta);
        }

        private void ActionItemDelete(EventItemDelete arg)
        {
            if (showingItem >= MAX_ITEM)
                return;
            GetTemplate().SetDelete(arg.item);
        }

        private void UpdateBalanceListener(EventUpdateBalance arg)
        {
            // The purchase sound plays on every balance change, even when the notification itself
            // is dropped.
            PlayerSound.BuyItem();
            if (showingItem >= MAX_ITEM)
                return;
            GetTemplate().SetCurrency(arg.currency, arg.delta);
        }

        /// <summary>
        /// Returns the first inactive pooled slot. Only when every pooled slot is active is the
        /// template cloned under the same parent and scale and added to the pool, so the pool grows
        /// only as far as needed.
        /// </summary>
        private PanelNewItemSlotTemplate GetTemplate()
        {
            foreach (var item in poolList)
            {
                if (!item.gameObject.activeSelf)
                {
                    return item;
                }
            }
            GameObject obj = Instantiate(template.gameObject);
            obj.transform.SetParent(template.transform.parent);
            obj.transform.localScale = template.transform.localScale;
            PanelNewItemSlotTemplate slot = obj.GetComponent<PanelNewItemSlotTemplate>();
            poolList.Add(slot);
            return slot;
        }
    }
}
