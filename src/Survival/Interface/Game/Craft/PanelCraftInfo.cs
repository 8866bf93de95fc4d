/*
 * Side panel that shows either an item's localized info text or, through ShowNeedType, the craft
 * place an item needs, with that place's icon and message.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game.Craft
{
	public class PanelCraftInfo : MonoBehaviour
	{
		public Text textInfo;
		public Image CraftPlaceImage;
		public GameObject NeedPanel;
		public Text NeedText;

		/// <summary>
		/// Item last shown; Show uses it to detect a repeat click, and Hide clears it.
		/// </summary>
		private ItemTemplate selectItem = null;

		public void Show (ItemTemplate item)
		{
			NeedPanel.SetActive(false);
			if (item == null)
			{
				return;
			}
			//	повторный клик - скрытие панели
			if (selectItem != null && item.itemId == selectItem.itemId && gameObject.activeSelf)
			{
				// A repeat click closes the panel only for items that have a recipe; for other
				// items the panel stays open.
				RecipeTemplate recipe = ParseObjects.instance.recipes.GetRecipe(item.itemName);
				if (recipe != null)
				{
					Hide();
				}
			}
			else
			{
				selectItem = item;

				textInfo.gameObject.SetActive (true);
				textInfo.text = selectItem.GetInfoLocalization();

				gameObject.SetActive (true);
			}
		}

		public void ShowNeedType(ItemTemplate item)
		{
			if (item == null)
			{
				return;
			}

			selectItem = item;

			RecipeTemplate recipe = ParseObjects.instance.recipes.GetRecipe(item.itemName);

			NeedPanel.SetActive(true);
			// Both the localization key and the icon path are built by appending the recipe's
			// craft place.
			string text = Localization.GetText("#ForCraftingNeeds" + recipe.craft_place);

			CraftPlaceImage.sprite = Resources.Load<Sprite>("icon/" + recipe.craft_place);
			textInfo.gameObject.SetActive(false);
			NeedText.text = text;
			gameObject.SetActive(true);

		}

		public void Hide ()
		{
			// Clearing selectItem makes the next Show on the same item display the panel again
			// instead of closing it.
			selectItem = null;
			textInfo.text = string.Empty;
			gameObject.SetActive (false);
		}
	}
}
