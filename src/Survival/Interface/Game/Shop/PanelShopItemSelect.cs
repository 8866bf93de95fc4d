using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game.Shop
{
	/// <summary>
	/// The item shop's list of a category and the details of the selected entry.
	/// </summary>
	public class PanelShopItemSelect : MonoBehaviour
	{
		public Image imgIcon;
		public Text textName;
		public Text textDescription;
		public Text textCost;
		/// <summary>The details page; hidden while the ingredient list shows.</summary>
		public GameObject panelInfo;

		private ShopTemplate _select;

		/// <summary>Shows the category's entries and selects the first.</summary>
		public void Set(List<ShopTemplate> templates)
		{
			// FILL: fill the entry list (icons, costs) from templates; an entry click calls
			// Set(template).
			Set(templates.Count > 0 ? templates[0] : null);
		}

		/// <summary>Shows the entry's details.</summary>
		public void Set(ShopTemplate template)
		{
			_select = template;
			if (template == null)
			{
				imgIcon.sprite = null;
				return;
			}
			imgIcon.sprite = template.GetIcon();
			if (textName != null)
			{
				textName.text = template.GetName();
			}
			if (textDescription != null)
			{
				textDescription.text = template.GetItemDescription();
			}
			if (textCost != null)
			{
				textCost.text = template.cost.ToString();
			}
			// FILL: the buy button buys _select through PanelShopItem.Buy(_select, "Shop").
		}
	}
}
