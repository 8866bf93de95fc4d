/*
 * Shows the name and localized description of one selected inventory item. The text clears when
 * that same item is cleared or when the panel is hidden.
 */
using Survival.Interface.Game.Element;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game.Inventory
{
    public class PanelInventoryInfo : MonoBehaviour
    {
        [SerializeField]
        public Text textName;
        [SerializeField]
        public Text textInfo;

        PlayerItemsTemplate selectItem;

        public void Show(PlayerItemsTemplate item)
        {
            // An item without itemInfo is ignored, and the previous selection and text stay shown.
            if (item.itemInfo == null)
                return;
            selectItem = item;

            textName.text = selectItem.itemInfo.GetNameLocalization();
            textInfo.text = selectItem.GetInfoLocalization();
        }

        public bool Clear(PlayerItemsTemplate item)
        {
            // Only the item currently shown can clear the panel. The return value tells the caller
            // whether it did.
            if (selectItem != null && selectItem.Equals(item))
            {
                Hide();
                return true;
            }
            return false;
        }

        public void Hide()
        {
            selectItem = null;
            textName.text = string.Empty;
            textInfo.text = string.Empty;
        }
    }
}
