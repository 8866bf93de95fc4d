using System.Collections.Generic;
using UnityEngine;

namespace Survival.Interface.Game.Inventory
{
	/// <summary>
	/// The inventory tab: a slot per bag place, filled from the player's stacks while shown; the
	/// selected stack's details show in panelInfo.
	/// </summary>
	public class PanelInventory : FillScrollBox
	{
		public PanelInventoryInfo panelInfo;

		/// <summary>True while a slot's item is being dragged.</summary>
		public bool IsDraggingItem;

		private PlayerItemsTemplate _selectItem;

		private void OnEnable()
		{
			Events.instance.AddListener<EventItemUpdateCount>(ItemUpdateCountListener);
			Events.instance.AddListener<EventItemDelete>(ItemDeleteListener);
			UpdateSlots();
		}

		private void OnDisable()
		{
			Events.instance.RemoveListener<EventItemUpdateCount>(ItemUpdateCountListener);
			Events.instance.RemoveListener<EventItemDelete>(ItemDeleteListener);
			_selectItem = null;
			IsDraggingItem = false;
			panelInfo.Hide();
		}

		private void ItemUpdateCountListener(EventItemUpdateCount arg)
		{
			UpdateSlots();
		}

		private void ItemDeleteListener(EventItemDelete arg)
		{
			if (panelInfo.Clear(arg.item))
			{
				_selectItem = null;
			}
			UpdateSlots();
		}

		/// <summary>
		/// Shows bag.size slots (more if the stacks overflow it): the stacks first, then empty
		/// ones; only the selected stack's toggle stays on.
		/// </summary>
		private void UpdateSlots()
		{
			List<PlayerItemsTemplate> items = MyPlayer.instance.items.Items;
			itemCountFill = items.Count;
			itemCountAll = Mathf.Max(MyPlayer.instance.bag.size, itemCountFill);
			FillItems(0);
			for (int i = 0; i < itemCountAll; i++)
			{
				PanelInventoySlotTemplate slot = childObject[i].GetComponent<PanelInventoySlotTemplate>();
				PlayerItemsTemplate item = i < itemCountFill ? items[i] : null;
				slot.SetTemplate(item);
				slot.SetToogleIsOn(item != null && item == _selectItem);
			}
		}

		public void SelectItem(PlayerItemsTemplate item)
		{
			_selectItem = item;
			panelInfo.Show(item);
		}

		public void UnSelectItem(PlayerItemsTemplate item)
		{
			if (_selectItem != item)
			{
				return;
			}
			_selectItem = null;
			panelInfo.Hide();
		}
	}
}
