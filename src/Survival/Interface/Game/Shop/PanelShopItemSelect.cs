using System.Collections.Generic;
using Survival.Interface.Game.Sales;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game.Shop
{
	/// <summary>
	/// The item shop's list of a category (an entry toggle per shop template) and the details of
	/// the selected entry; a bundle lists its items in panelIngredients instead of the details page.
	/// </summary>
	public class PanelShopItemSelect : MonoBehaviour
	{
		public PanelShop panelShop;
		public Image imgIcon;
		public Text textName;
		public Text textDescription;
		public Text textCost;
		/// <summary>The details page; hidden while the ingredient list shows.</summary>
		public GameObject panelInfo;
		public PanelShopItemIngredients panelIngredients;
		public RectTransform panelContentRectTransform;
		/// <summary>The entry template: a slot with a toggle, the icon and the count.</summary>
		public SlotTemplate entryTemplate;

		private ShopTemplate _select;
		private List<ShopTemplate> _templates = new List<ShopTemplate>();
		private List<SlotTemplate> _entries = new List<SlotTemplate>();

		/// <summary>Shows the category's entries and selects the first.</summary>
		public void Set(List<ShopTemplate> templates)
		{
			_templates = templates;
			for (int i = 0; i < templates.Count; i++)
			{
				SlotTemplate entry = GetEntry(i);
				entry.Show();
				entry.SetSprite(templates[i].GetIcon());
				entry.SetCount(templates[i].GetCount());
			}
			for (int i = templates.Count; i < _entries.Count; i++)
			{
				_entries[i].Hide();
			}
			Set(templates.Count > 0 ? templates[0] : null);
		}

		/// <summary>Shows the entry's details and marks its toggle.</summary>
		public void Set(ShopTemplate template)
		{
			_select = template;
			for (int i = 0; i < _templates.Count && i < _entries.Count; i++)
			{
				_entries[i].SetToogleIsOn(_templates[i] == template);
			}
			if (template == null)
			{
				imgIcon.sprite = null;
				return;
			}
			imgIcon.sprite = template.GetIcon();
			textName.text = template.GetName();
			textDescription.text = template.GetItemDescription();
			int cost, amount;
			SalesChecker.Instance.GetCurrentCostAmount(template, out cost, out amount);
			textCost.text = cost.ToString();
			if (template.items.Length > 1)
			{
				panelInfo.SetActive(false);
				panelIngredients.SetTemplate(template);
			}
			else
			{
				panelIngredients.Hide();
			}
		}

		/// <summary>The buy button: buys the selected entry for gold.</summary>
		public void Buy()
		{
			if (_select != null)
			{
				panelShop.BuyItem(_select, "Shop");
			}
		}

		private SlotTemplate GetEntry(int i)
		{
			while (i >= _entries.Count)
			{
				int index = _entries.Count;
				SlotTemplate entry = Instantiate(entryTemplate);
				entry.name = "Item_" + index;
				entry.transform.SetParent(panelContentRectTransform);
				entry.transform.localScale = Vector3.one;
				entry._thisToogle.onValueChanged.AddListener(on =>
				{
					if (on && index < _templates.Count && _templates[index] != _select)
					{
						Set(_templates[index]);
					}
				});
				_entries.Add(entry);
			}
			return _entries[i];
		}
	}
}
