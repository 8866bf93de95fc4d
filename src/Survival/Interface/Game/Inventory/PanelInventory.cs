using UnityEngine;

namespace Survival.Interface.Game.Inventory
{
	/// <summary>
	/// The inventory tab: a slot per stack; the selected stack's details show in panelInfo.
	/// </summary>
	public class PanelInventory : MonoBehaviour
	{
		public PanelInventoryInfo panelInfo;

		/// <summary>True while a slot's item is being dragged.</summary>
		public bool IsDraggingItem;

		private PlayerItemsTemplate _selectItem;

		// FILL: fill the slots (PanelInventoySlotTemplate.SetTemplate) from
		// MyPlayer.instance.items when shown and on item events; use, drop and equip buttons act
		// on the selected stack; a drag ending over the player or a slot moves or equips it.

		public void SelectItem(PlayerItemsTemplate item)
		{
			_selectItem = item;
			if (panelInfo != null)
			{
				panelInfo.Show(item);
			}
		}

		public void UnSelectItem(PlayerItemsTemplate item)
		{
			if (_selectItem != item)
			{
				return;
			}
			_selectItem = null;
			if (panelInfo != null)
			{
				panelInfo.Hide();
			}
		}
	}
}
