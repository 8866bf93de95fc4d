/*
 * Header for the selected item: name, icon, held count, and either equipment stats with durability
 * or a description. It also shows a buy button when the shop sells the item. The selected item is
 * forwarded to PanelCraftInfo for the info or needed-place panels, and to the buy popup.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game.Craft
{
	public class PanelCraftRecipeInfo : MonoBehaviour
	{
		public PanelCraftBuyItem panelBuyItem;
		public PanelCraftInfo craftInfo;
		public Text textName;
		public Text textInfo;
		public Image imgIcon;
		public Text textCount;
		public Button BtnBuy;

		private ItemTemplate selectItem;

		public void OnDisable ()
		{
			imgIcon.sprite = null;
		}

		public void Show (RecipeTemplate recipe)
		{
			// The product item is looked up by the recipe's name.
			Show (ParseObjects.instance.items.GetTemplate(recipe.recipe_name));
		}

		public void Show (ItemTemplate item)
		{
			// The buy state is set before the null check, so a null item disables the button while
			// the rest of the display stays as it was.
			BtnBuy.interactable = (item != null && ParseObjects.instance.shop.HasItem(item.itemName));

			if (item == null)
			{
				return;
			}

			selectItem = item;
			textName.text = item.GetNameLocalization ();
			if (item.is_for_equip)
			{
				textInfo.text = item.GetStatsLocalization() + item.GetDurabilityLocalization();
			}
			else {
				textInfo.text = item.GetDescriptionLocalization();
			}
			imgIcon.sprite = item.GetIcon ();
			UpdateCount ();
		}

		public void UpdateCount ()
		{
			// Needs an earlier Show with a non-null item; a count of zero leaves the field empty.
			int count = MyPlayer.instance.items.GetItemCountByTemplateId (selectItem.itemName);

			if (count > 0)
			{
				textCount.text = count.ToString ();
			}
			else
			{
				textCount.text = string.Empty;
			}
		}

		public void ShowInfo ()
		{
			craftInfo.Show (selectItem);
		}

		public void ShowNeedType()
		{
			craftInfo.ShowNeedType(selectItem);
		}

		public void HideInfo ()
		{
			craftInfo.Hide ();
		}

		public void ClickBuyItem ()
		{
			// Opens the buy popup for one unit of the selected item.
			panelBuyItem.ClickItem (selectItem.itemName, 1);
		}
	}
}
