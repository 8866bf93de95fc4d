using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game.Shop
{
	/// <summary>
	/// One pack of the gold/sapphire shop.
	/// </summary>
	public class PanelShopSlotTemplate : MonoBehaviour
	{
		public Image imgIcon;
		public Text textName;
		public Text textCost;

		private ShopTemplate _template;

		public void SetTemplate(ShopTemplate template)
		{
			_template = template;
			gameObject.SetActive(true);
			if (imgIcon != null)
			{
				imgIcon.sprite = template.GetShopIcon();
			}
			if (textName != null)
			{
				textName.text = template.GetName();
			}
			if (textCost != null)
			{
				textCost.text = template.cost.ToString();
			}
			// FILL: the buy button calls PanelShopGold.BuyItem(_template); show ribbon and sale.
		}

		public void Hide()
		{
			_template = null;
			if (imgIcon != null)
			{
				imgIcon.sprite = null;
			}
			gameObject.SetActive(false);
		}
	}
}
