/*
 * Fills one ingredient row with the item's localized name, icon and amount, and can hide the row.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game.Shop
{
    public class PanelShopItemIngredientTemplate : MonoBehaviour
    {
        public Image imgIcon;
        public Text textName;
        public Text textCount;

        public void SetIngredient(ShopTemplateActionsItems ingredient)
        {
            gameObject.SetActive(true);

            ItemTemplate item = ParseObjects.instance.items.GetTemplate(ingredient.name);
            // For an unknown item name, the row's previous name and icon stay in place while the
            // count still updates.
            if (item != null)
            {
                textName.text = item.GetNameLocalization();
                imgIcon.sprite = item.GetIcon();
            }

            textCount.text = ingredient.amount.ToString();
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
