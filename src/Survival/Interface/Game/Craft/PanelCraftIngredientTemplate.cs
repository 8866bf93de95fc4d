/*
 * One ingredient row. It shows the item's name and icon and the held versus needed count, and
 * enables buying when the shop stocks the item. Clicking the row moves the craft panel to that
 * ingredient's own recipe. PanelCraftIngredients pools and reuses these rows.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game.Craft
{
	public class PanelCraftIngredientTemplate : MonoBehaviour
	{
		public PanelCraft panelCraft;
		public PanelCraftBuyItem panelBuyItem;
		public Image imgIcon;
		public Text textName;
		public Text textCount;
		public Image imgCount;
		public Sprite spCountGray;
		public Sprite spCountRed;
		public Button BtnBuy;

		private Ingredients ingredient;
		private ItemTemplate itemTemplate;
		private ShopTemplate shopTemplate;
		/// <summary>
		/// Last multiplier applied; the parameterless UpdateCount reuses it.
		/// </summary>
		private short multiply;

		public void SetIngredient (Ingredients ingredient, short multiply)
		{
			gameObject.SetActive (true);
			this.ingredient = ingredient;
			// The template must be resolved before counting, because the row's icon and buy state
			// come from it.
			UpdateTemplate ();
			UpdateCount (multiply);
		}

		public void Hide ()
		{
			imgIcon.sprite = null;
			gameObject.SetActive (false);
		}

		private void UpdateTemplate ()
		{
			itemTemplate = ParseObjects.instance.items.GetTemplate (ingredient.item_name);
			// An unknown item keeps the row's previous name and icon.
			if (itemTemplate != null)
			{
				textName.text = itemTemplate.GetNameLocalization ();
				imgIcon.sprite = itemTemplate.GetIcon ();
			}

			BtnBuy.interactable = ParseObjects.instance.shop.HasItem (ingredient.item_name);
		}

		private void UpdateCount ()
		{
			UpdateCount (multiply);
		}

		private void UpdateCount (short multiply)
		{
			this.multiply = multiply;

			int count_have = MyPlayer.instance.items.GetItemCountByTemplateId (ingredient.item_name);
			// The needed count scales with the craft multiplier: 2 per craft at multiply 3 needs
			// 6, and holding 5 shows "5/6" with the red sprite.
			int count_need = ingredient.item_count * multiply;

			imgCount.sprite = (count_have >= count_need) ? spCountGray : spCountRed;
			textCount.text = count_have + "/" + count_need;
		}

		public void ClickItem ()
		{
			if (panelCraft != null && itemTemplate != null)
			{
				panelCraft.FindRecipe (itemTemplate);
			}
		}

		public void ClickBuyItem ()
		{
			// Always asks the shop for a need of one unit.
			panelBuyItem.ClickItem (ingredient.item_name, 1);
		}
	}
}
